namespace PELDEBEX.ServerCluster.License
{
	/// <summary>
	/// A user's licence, as IUserLicense hands it back. Nothing here reads a member of it.
	/// </summary>
	public class ClientLicense
	{
	}

	/// <summary>
	/// The licence file stored in the database, as IUserLicense hands it back.
	/// </summary>
	public class LicenseFileItem
	{
	}
}
