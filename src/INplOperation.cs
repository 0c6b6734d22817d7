/*
 * Defines the kinds of operation and an interface exposing only an operation's kind; Null, value
 * 0, is the enum's default value.
 */
namespace NexusUeDesktop
{
    /// <summary>
    /// 操作接口
    /// </summary>
    public interface INplOperation
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        NplOperationType type { get; }
    }

    /// <summary>
    /// 操作类型
    /// </summary>
    public enum NplOperationType
    {
        Null,

        StartConnection,

        StopConnection,

        ActivateConnection,

        ActivateFailed,

        ConnectionLost,

        VpnStopped,

        VpnStartFailed,
    }
}
