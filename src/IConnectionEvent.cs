/*
 * Defines the kinds of connection event and an interface that exposes only which kind an event
 * object is.
 */
namespace NexusUeDesktop
{
    /// <summary>
    /// Connection event definition
    /// </summary>
    public enum ConnectionEventType
    {
        ConnectionActivated,
        ConnectionActivateFailed,
        ConnectionStatusUpdate,
        ConnectionEstablished,
        ConnectionDropped,
        ConnectionFailed,
        ConnectionActivating,
        ConnectionConnecting,
        ConnectionStopping,
        ConnectionByPassQuicL1
    }
    public interface IConnectionEvent
    {
        ConnectionEventType type { get; }
    }
}
