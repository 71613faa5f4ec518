namespace PELDEBEX.ServerCluster.Login;

/// <summary>
/// Client sessions add a request gate and relogin on top of the shared session store contract.
/// </summary>
public interface IClientSessionManager : ISessionManager
{
    /// <summary>
    /// 是否拒绝请求，当客户端收到其他地方登录的提示信息时置为true，当收到登录成功回调时置为false。
    /// </summary>
    bool IfRejectRequests { get; }

    /// <summary>
    /// 重登录
    /// </summary>
    /// <returns>上次登录成功信息。</returns>
    bool Relogin();
}
