/*
 * Defines the immutable event objects that the connection provider publishes to subscribers such
 * as the endpoint navigator and the add-endpoint view model. Each class implements
 * IConnectionEvent and reports one fixed ConnectionEventType through its type getter. It also
 * carries the endpoint id plus any extra data the event needs: a host id, a failure reason, a
 * status or an enabled flag. Subscribers switch on type and then cast to the matching class, so
 * each type value must stay paired with exactly one class here or those casts fail. Setters are
 * private and used only by the constructors, so values cannot change after an event is created.
 */
using System;

namespace NexusUeDesktop
{
    /// <summary>
    /// Raised when activation succeeds; the add-endpoint dialog copies hostId into the new
    /// endpoint's display info before saving it.
    /// </summary>
    public class ConnectionActivatedEvent : IConnectionEvent
    {
        private uint _hostId = 0U;
        private string _endpointId = null;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionActivated; }
        }
        public uint hostId { get => _hostId; private set => _hostId = value; }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }

        public ConnectionActivatedEvent(string endpointId, uint hostId)
        {
            this.endpointId = endpointId;
            this.hostId = hostId;
        }
    }

    /// <summary>
    /// Activation failure; the add-endpoint dialog checks endpointId against its current attempt
    /// before passing reason to its view.
    /// </summary>
    public class ConnectionActivateFailedEvent : IConnectionEvent
    {
        private string _endpointId = null;
        private string _reason = null;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionActivateFailed; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }
        public string reason { get => _reason; private set => _reason = value; }

        public ConnectionActivateFailedEvent(string endpointId, string reason)
        {
            this.endpointId = endpointId;
            this.reason = reason;
        }
    }

    /// <summary>
    /// Signals an established connection; the navigator forwards it to its view unchanged.
    /// </summary>
    public class ConnectionEstablishEvent : IConnectionEvent
    {
        private string _endpointId = null;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionEstablished; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }

        public ConnectionEstablishEvent(string endpointId)
        {
            this.endpointId = endpointId;
        }
    }

    /// <summary>
    /// Forwarded by the navigator to the view's dropped handler; unlike ConnectionFailedEvent it
    /// carries no reason.
    /// </summary>
    public class ConnectionDroppedEvent : IConnectionEvent
    {
        private string _endpointId = null;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionDropped; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }

        public ConnectionDroppedEvent(string endpointId)
        {
            this.endpointId = endpointId;
        }
    }

    /// <summary>
    /// Connection failure with a reason string; both values are whatever the publisher supplied,
    /// null included.
    /// </summary>
    public class ConnectionFailedEvent : IConnectionEvent
    {
        private string _endpointId = null;
        private string _reason = null;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionFailed; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }
        public string reason { get => _reason; private set => _reason = value; }

        public ConnectionFailedEvent(string endpointId, string reason)
        {
            this.endpointId = endpointId;
            this.reason = reason;
        }
    }

    /// <summary>
    /// Carries a CsSlimStatus snapshot; the add-endpoint dialog forwards it to its view without
    /// comparing endpointId, so status for any endpoint reaches that view.
    /// </summary>
    public class ConnectionStatusUpdateEvent : IConnectionEvent
    {
        private string _endpointId = null;
        private CsSlimStatus _status;

        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionStatusUpdate; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }
        public CsSlimStatus status { get => _status; private set => _status = value; }

        public ConnectionStatusUpdateEvent(string endpointId, CsSlimStatus status) 
        {
            this.endpointId = endpointId;
            this.status = status;
        }
    }

    /// <summary>
    /// Activation in progress; the add-endpoint dialog throws ArgumentException if endpointId
    /// differs from the id of its latest attempt.
    /// </summary>
    public class ConnectionActivatingEvent : IConnectionEvent
    {
        private string _endpointId = null;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionActivating; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }

        public ConnectionActivatingEvent(string endpointId)
        {
            this.endpointId = endpointId;
        }
    }

    /// <summary>
    /// Forwarded by the navigator to the view's connecting handler.
    /// </summary>
    public class ConnectionConnectingEvent : IConnectionEvent
    {
        private string _endpointId = null;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionConnecting ; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }

        public ConnectionConnectingEvent(string endpointId)
        {
            this.endpointId = endpointId;
        }
    }

    /// <summary>
    /// Forwarded by the navigator to the view's stopping handler.
    /// </summary>
    public class ConnectionStoppingEvent : IConnectionEvent
    {
        private string _endpointId = null;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionStopping; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }

        public ConnectionStoppingEvent(string endpointId)
        {
            this.endpointId = endpointId;
        }
    }

    /// <summary>
    /// Carries an enabled flag alongside the endpoint id; neither view model shown here has a case
    /// for this type, so both ignore it.
    /// </summary>
    public class ConnectionByPassQuicL1Event : IConnectionEvent
    {
        private string _endpointId = null;
        private Boolean _enabled = false;
        public ConnectionEventType type
        {
            get { return ConnectionEventType.ConnectionByPassQuicL1; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }
        public Boolean enabled { get => _enabled; private set => _enabled = value; }

        public ConnectionByPassQuicL1Event(string endpointId, Boolean enabled)
        {
            this.endpointId = endpointId;
            this.enabled = enabled;
        }
    }
}
