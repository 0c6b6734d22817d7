/*
 * Defines the endpoint change notices as small immutable objects, each implementing IEndpointEvent
 * and reporting a fixed EndpointEventType through its type getter, so a receiver can switch on
 * type and then cast. Every value comes in through the constructor and sits behind a private
 * setter, so nothing outside the class can change it after construction. Objects passed in are
 * stored by reference, so a dictionary or config handed to a constructor stays shared with the
 * sender rather than duplicated.
 */
using System.Collections.Generic;

namespace NexusUeDesktop
{
    /// <summary>
    /// All stored endpoints, sent once at start when the settings hold at least one.
    /// </summary>
    public class EndpointsLoadedEvent : IEndpointEvent
    {
        private string _activeEndpointId = null;
        /// <summary>
        /// Held as given: the constructor accepts a null dictionary and passes it on unchanged, so
        /// a receiver that enumerates it must allow for null.
        /// </summary>
        private Dictionary<string, EndpointDisplayInfo170726> _endpoints = null;
        /// <summary>
        /// The value is fixed per class, so it always matches the runtime class a receiver casts
        /// to.
        /// </summary>
        public EndpointEventType type
        {
            get { return EndpointEventType.EndpointsLoaded; }
        }
        public string activeEndpointId { get => _activeEndpointId; private set => _activeEndpointId = value; }
        public Dictionary<string, EndpointDisplayInfo170726> endpoints { get => _endpoints; private set => _endpoints = value; }

        public EndpointsLoadedEvent(string activeEndpointId, Dictionary<string, EndpointDisplayInfo170726> endpoints)
        {
            this.activeEndpointId = activeEndpointId;
            this.endpoints = endpoints;
        }
    }

    /// <summary>
    /// The settings hold no endpoint, or the last one was deleted.
    /// </summary>
    public class NoEndpointLoadedEvent : IEndpointEvent
    {
        /// <summary>
        /// Carries no data; the type alone is the message.
        /// </summary>
        public EndpointEventType type
        {
            get { return EndpointEventType.NoEndpointLoadedEvent; }
        }
    }

    /// <summary>
    /// The saved global options, sent at start before the endpoints.
    /// </summary>
    public class SetGlobalOptionsEvent : IEndpointEvent
    {
        private bool _enableRemoteDNS = false;
        private bool _enableProxyLocalSubnet = false;
        private bool _byPassQuicL1 = false;
        public EndpointEventType type
        {
            get { return EndpointEventType.SetGlobalOptionsEvent; }
        }
        public bool enableRemoteDNS { get => _enableRemoteDNS; private set => _enableRemoteDNS = value; }
        public bool enableProxyLocalSubnet { get => _enableProxyLocalSubnet; private set => _enableProxyLocalSubnet = value; }
        public bool byPassQuicL1 { get => _byPassQuicL1; private set => _byPassQuicL1 = value; }

        /// <summary>
        /// The parameter names differ from the properties: forceRemoteDNS fills enableRemoteDNS and
        /// proxySameSubnet fills enableProxyLocalSubnet, so call sites must pass the three flags in
        /// that order.
        /// </summary>
        public SetGlobalOptionsEvent(bool forceRemoteDNS, bool proxySameSubnet, bool byPassQuicL1)
        {
            this.enableRemoteDNS = forceRemoteDNS;
            this.enableProxyLocalSubnet = proxySameSubnet;
            this.byPassQuicL1 = byPassQuicL1;
        }
    }

    /// <summary>
    /// A new endpoint was stored; active means it is the one in use.
    /// </summary>
    public class EndpointAddedEvent : IEndpointEvent
    {
        private string _endpointId = null;
        private EndpointDisplayInfo170726 _endpointCfg = null;
        /// <summary>
        /// The engine form of the endpoint, the same SlimConfig170726 type that a start operation
        /// later hands to SlimInterop.SetConfig, kept beside the display form in endpointCfg.
        /// </summary>
        private SlimConfig170726 _endpointInfo = null;
        private bool _active = false;
        public EndpointEventType type
        {
            get { return EndpointEventType.EndpointAdded; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }
        public EndpointDisplayInfo170726 endpointCfg { get => _endpointCfg; private set => _endpointCfg = value; }
        public SlimConfig170726 endpointInfo { get => _endpointInfo; private set => _endpointInfo = value; }
        public bool active { get => _active; private set => _active = value; }

        public EndpointAddedEvent(string endpointId, EndpointDisplayInfo170726 endpointCfg, SlimConfig170726 endpointInfo, bool active)
        {
            this.endpointId = endpointId;
            this.endpointCfg = endpointCfg;
            this.endpointInfo = endpointInfo;
            this.active = active;
        }
    }

    /// <summary>
    /// Carries only the id, so a receiver must already hold whatever else it needs about the
    /// deleted endpoint.
    /// </summary>
    public class EndpointDeletedEvent : IEndpointEvent
    {
        private string _endpointId = null;
        public EndpointEventType type
        {
            get { return EndpointEventType.EndpointDeleted; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }

        public EndpointDeletedEvent(string endpointId)
        {
            this.endpointId = endpointId;
        }
    }

    /// <summary>
    /// The endpoint was renamed from oldName to newName.
    /// </summary>
    public class EndpointUpdateEvent : IEndpointEvent
    {
        private string _endpointId = null;
        private string _oldName = null;
        private string _newName = null;
        public EndpointEventType type
        {
            get { return EndpointEventType.EndpointUpdated; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }
        public string oldName { get => _oldName; private set => _oldName = value; }
        public string newName { get => _newName; private set => _newName = value; }

        /// <summary>
        /// There is no check that oldName and newName differ; an event with equal names is built as
        /// given.
        /// </summary>
        public EndpointUpdateEvent(string endpointId, string oldName, string newName)
        {
            this.endpointId = endpointId;
            this.oldName = oldName;
            this.newName = newName;
        }
    }

    /// <summary>
    /// Carries the previous selection, which may be empty or already deleted, and the new one.
    /// </summary>
    public class EndpointSelectedEvent : IEndpointEvent
    {
        private string _previousEndpointId = null;
        private string _endpointId = null;
        /// <summary>
        /// Display info for the new selection only; the previous selection travels as a bare id.
        /// </summary>
        private EndpointDisplayInfo170726 _cfg = null;
        public EndpointEventType type
        {
            get { return EndpointEventType.EndpointSelected; }
        }
        public string previousEndpointId { get => _previousEndpointId; private set => _previousEndpointId = value; }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }
        public EndpointDisplayInfo170726 cfg { get => _cfg; private set => _cfg = value; }

        public EndpointSelectedEvent(string previousEndpointId, string endpointId, EndpointDisplayInfo170726 cfg)
        {
            this.previousEndpointId = previousEndpointId;
            this.endpointId = endpointId;
            this.cfg = cfg;
        }
    }

    /// <summary>
    /// The engine reported the endpoint as prohibited.
    /// </summary>
    public class EndpointDisabledEvent : IEndpointEvent
    {
        /// <summary>
        /// Only the id is carried; the status detail that led to the prohibition is not part of
        /// this event.
        /// </summary>
        private string _endpointId = null;
        public EndpointEventType type
        {
            get { return EndpointEventType.EndpointDisabled; }
        }
        public string endpointId { get => _endpointId; private set => _endpointId = value; }

        public EndpointDisabledEvent(string endpointId)
        {
            this.endpointId = endpointId;
        }
    }
}
