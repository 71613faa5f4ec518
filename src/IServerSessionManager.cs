using System;

namespace PELDEBEX.ServerCluster.Login;

/// <summary>
/// 服务端的会话管理方法定义
/// </summary>
public interface IServerSessionManager : ISessionManager
{
    /// <summary>
    /// 供登录服务器使用的暂存会话期间的用户数据接口。
    /// </summary>
    /// <param name="sessionId">登录会话ID</param>
    /// <param name="userId">用户ID</param>
    /// <param name="clientType">客户端类别</param>
    /// <param name="serverUrl">登录服务器URL。</param>
    void StoreSession(Guid sessionId, Guid userId, string clientType, string serverUrl);

    /// <summary>
    /// 通过登录成功返回的HostUri获取会话信息的方法定义。
    /// </summary>
    /// <param name="hostUri">客户端HostUri信息</param>
    /// <returns>会话数据实体类。</returns>
    SessionInfo GetSessionFromHostUri(string hostUri);
}
