using System;
using PELDEBEX.ServerCluster.License;

namespace PELDEBEX.ServerCluster.Login;

/// <summary>
/// 用户license管理接口。
/// </summary>
public interface IUserLicense
{
    /// <summary>
    /// 获取用户的License。
    /// </summary>
    ClientLicense GetUserLicense(Guid userId);

    /// <summary>
    /// 获取当前数据库中的License文件。
    /// </summary>
    LicenseFileItem GetLicenseFileItem();
}
