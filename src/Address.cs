using System;

namespace PELDEBEX.Utils.Common
{
	public static class Address
	{
		/// <summary>
		/// The scheme, "://" and host[:port] of a URL; the path and what follows it are cut off.
		/// A URL with no path comes back whole.
		/// </summary>
		public static string GetUrlHead(string url)
		{
			int hostStart = url.IndexOf("://", StringComparison.Ordinal);
			int hostEnd = url.IndexOf('/', hostStart < 0 ? 0 : hostStart + 3);
			return hostEnd < 0 ? url : url.Substring(0, hostEnd);
		}
	}
}
