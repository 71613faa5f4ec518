using System;

namespace PELDEBEX.ServerCluster.Login;

/// <summary>
/// 登录服务。
/// </summary>
public interface ILoginService
{
    /// <summary>
    /// 握手请求。
    /// </summary>
    string Handshake(string publicKey, out string encryptedSharedKey, out bool useEncryptedChannel);

    /// <summary>
    /// 忽略用户版本进行登录。
    /// </summary>
    bool Login(ClientCredential credential, out ClientContext context);

    /// <summary>
    /// 用户存活或者状态更新。
    /// </summary>
    void Ping(Guid sessionId);

    /// <summary>
    /// Ends the session by ID. The contract gives no result, so callers cannot tell whether the
    /// session existed.
    /// </summary>
    void Logout(Guid sessionId);
}
