using System;

namespace PELDEBEX.ServerCluster.Login;

/// <summary>
/// Session管理类，包括对Session增加，删除。
/// </summary>
public interface ISessionManager
{
    /// <summary>
    /// 增加一个Session
    /// </summary>
    void AddSession(SessionInfo session);

    /// <summary>
    /// 通过会话Uri删除会话
    /// </summary>
    /// <param name="sessionUri">会话Uri</param>
    void RemoveSessionByUri(string sessionUri);

    /// <summary>
    /// 通过会话ID删除会话
    /// </summary>
    /// <param name="sessionId">会话ID</param>
    void RemoveSessionBySessionId(Guid sessionId);

    /// <summary>
    /// 修改指定会话的会话最后状态。
    /// </summary>
    void UpdateSessionStatus(Guid sessionId);

    /// <summary>
    /// 为多点加密通信供应加密隧道密钥。（获取当前服务器当前会话消息协商的共享密钥）
    /// </summary>
    string GetSharedKey(Guid sessionId);

    /// <summary>
    /// 通过会话Uri获取会话
    /// </summary>
    /// <param name="sessionUri">会话Uri</param>
    SessionInfo GetSessionByUri(string sessionUri);

    /// <summary>
    /// 通过会话ID获取会话
    /// </summary>
    /// <param name="sessionId">会话ID</param>
    SessionInfo GetSessionBySessionId(Guid sessionId);
}
