/*
 * Drives the connection engine through a state machine and publishes connection events on an Rx
 * subject for the views. User requests and the engine's event, status and VPN callbacks all enter
 * under stateLock and are passed to the current state object, one per NplProviderStatesType. A
 * user request is stored as the pending operation and handed to the current state, then again to
 * every state entered through ChangeStateUnsafe until a state reports it processed; meanwhile
 * inner events are held back. displayActiveEndpointId is what the views show, while
 * innerActiveEndpointId is set by the states.
 */
using System;
using System.Collections.Generic;

namespace NexusUeDesktop
{
    public class NocNplProvider
    {
        static NocNplProvider provider = null;
        System.Reactive.Subjects.Subject<IConnectionEvent> subject = new System.Reactive.Subjects.Subject<IConnectionEvent>();
        public System.IObservable<IConnectionEvent> eventSource
        {
            get { return subject; }
        }
        /// <summary>
        /// Creates the only instance on first call; that first call also starts the engine and
        /// registers the three callbacks.
        /// </summary>
        public static NocNplProvider GetInstance() {
            if (provider == null)
            {
                provider = new NocNplProvider();
            }
            return provider;
        }

        /// <summary>
        /// Set only through SetInnerActiveEndpoint and read for the bypass events; kept apart from
        /// displayActiveEndpointId, which changes as soon as the user asks.
        /// </summary>
        private string innerActiveEndpointId;
        /// <summary>
        /// Set by start and activate requests, and cleared when the machine reaches idle with no
        /// pending operation.
        /// </summary>
        public string displayActiveEndpointId { get; private set; }

        /// <summary>
        /// Serializes user requests and engine callbacks so that only one of them at a time touches
        /// the current state and the pending operation.
        /// </summary>
        Object stateLock = new Object();

        /// <summary>
        /// User operation not yet reported processed; while set, BroadCastInnerConnectionEvent
        /// drops events and each state change hands it to the new state.
        /// </summary>
        INplOperation toBeProcessedOperation;

        /// <summary>
        /// The delegates are held in fields for the provider's lifetime, so they stay reachable
        /// after being registered with the engine.
        /// </summary>
        private SlimInterop.EventCallback eventCallback;
        private SlimInterop.StatusCallback statusCallback;
        private SlimInterop.VpnCallback vpnCallback;

        public Dictionary<NplProviderStatesType, INplProviderState> stateContainer;
        private INplProviderState state;
        public NplOperationType operation;
        public static string kDBPassword = "<DB_PASSWORD>";
        private NocNplProvider() {
            eventCallback = new SlimInterop.EventCallback(EngineEventCallback);
            statusCallback = new SlimInterop.StatusCallback(EngineStatusCallback);
            vpnCallback = new SlimInterop.VpnCallback(VpnStateCallback);
            toBeProcessedOperation = null;
            this.stateContainer = new Dictionary<NplProviderStatesType, INplProviderState> // 这里需要向全部的状态传递一个引用（也就是this）因为他们可能需要更新这个类的数据
            {
                {NplProviderStatesType.kIdle,new NplProviderStateIdle(this) },
                {NplProviderStatesType.kConnecting,new NplProviderStateConnecting(this) },
                {NplProviderStatesType.kActivating,new NplProviderStateActivating(this) },
                {NplProviderStatesType.kVpnStarting,new NplProviderStateVpnStarting(this) },
                {NplProviderStatesType.kConnected,new NplProviderStateConnected(this) },
                {NplProviderStatesType.kVpnStopping,new NplProviderStateVpnStopping(this) },
                {NplProviderStatesType.kStopping,new NplProviderStateStopping(this) }
            };

            // A state is in place before the callbacks are registered, so a callback that arrives
            // straight away finds one.
            this.state = this.stateContainer[NplProviderStatesType.kIdle];
            SlimInterop.InitEngine();
            SlimInterop.AddEventCallback(this.eventCallback);
            SlimInterop.AddStatusCallback(this.statusCallback);
            SlimInterop.AddVpnCallback(this.vpnCallback);
        }

        /// <summary>
        /// Publishes regardless of any pending operation.
        /// </summary>
        public void BroadCastDisplayConnectionEvent(IConnectionEvent evt) {
            this.subject.OnNext(evt);
        }

        /// <summary>
        /// Events raised while a user operation is pending are dropped, not queued, so the views
        /// only see the progress events sent for that request.
        /// </summary>
        public void BroadCastInnerConnectionEvent(IConnectionEvent evt) {
            if (this.toBeProcessedOperation == null)
            {
                BroadCastDisplayConnectionEvent(evt);
            }

        }

        /// <summary>
        /// Only the exact pending instance clears it; a stale or different operation is ignored.
        /// </summary>
        public void NotifyUserActionProcessed(INplOperation userAction) {
            if (this.toBeProcessedOperation != null && userAction == toBeProcessedOperation)
            {
                this.toBeProcessedOperation = null;
            }
        }

        public void SetInnerActiveEndpoint(string activeEndpoint) {
            this.innerActiveEndpointId = activeEndpoint;
        }

        public string GetInnerActiveEndpoint() {
            return this.innerActiveEndpointId;
        }

        /// <summary>
        /// A null or empty id, or null info, shows a message and sends nothing. Otherwise the
        /// previously displayed endpoint is reported dropped, the new one connecting, and then the
        /// start operation becomes pending and goes to the current state.
        /// </summary>
        public void StartConnection(string endpointId,SlimConfig170726 endpointInfo)
        {
            if (endpointId == null || endpointId.Length == 0|| endpointInfo==null)
            {
                System.Windows.Forms.MessageBox.Show("网络接入失败: 接入点信息为空！");
                return;
            }
            lock (this.stateLock)
            {
                
                if (this.displayActiveEndpointId != null)
                {
                    // Refresh the connection status display
                    this.BroadCastDisplayConnectionEvent(new ConnectionDroppedEvent(this.displayActiveEndpointId));
                }
                displayActiveEndpointId = endpointId;
                this.BroadCastDisplayConnectionEvent(new ConnectionConnectingEvent(endpointId));

                this.toBeProcessedOperation = new NplStartConnectionOperation(endpointId,endpointInfo);
                this.state.OnUserAction(this.toBeProcessedOperation);
            }
        }

        /// <summary>
        /// The displayed id is kept here; ChangeStateUnsafe clears it once the machine reaches idle
        /// with nothing pending.
        /// </summary>
        public void StopConnection() {
            
            lock (this.stateLock)
            {
                if (this.displayActiveEndpointId != null)
                {
                    // Refresh the connection status display
                    this.BroadCastDisplayConnectionEvent(new ConnectionDroppedEvent(this.displayActiveEndpointId));
                }
                this.toBeProcessedOperation = new NplStopConnectionOperation();
                this.state.OnUserAction(this.toBeProcessedOperation);
                
            }
        }

        /// <summary>
        /// The info comes from the endpoint provider; an unknown id yields null, which
        /// StartConnection turns into its error message.
        /// </summary>
        public void SwitchConnection(string newEndpointId) {
            SlimConfig170726 newEndpointInfo;
            lock (this.stateLock)
            {
                newEndpointInfo = NocEndpointProvider.GetInstance().GetEndpointInfo(newEndpointId);
            }
            StartConnection(newEndpointId, newEndpointInfo);
        }

        /// <summary>
        /// Same display sequence as StartConnection, but with an activating event and an operation
        /// carrying the email and code; the inputs are not checked for null here.
        /// </summary>
        public void ActivateEndpoint(string endpointId,SlimConfig170726 endpointInfo, string email, string activeCode) {
            lock (this.stateLock)
            {
                if (this.displayActiveEndpointId != null)
                {
                    // Refresh the connection status display
                    this.BroadCastDisplayConnectionEvent(new ConnectionDroppedEvent(this.displayActiveEndpointId));
                }
                displayActiveEndpointId = endpointId;
                this.BroadCastDisplayConnectionEvent(new ConnectionActivatingEvent(endpointId));

                this.toBeProcessedOperation = new NplActivateConnectionOperation(endpointId, endpointInfo, email, activeCode);
                this.state.OnUserAction(this.toBeProcessedOperation);
            }
        }

        /// <summary>
        /// Events the provider handles itself never reach the current state. An
        /// InvalidOperationException from either path is shown in a message box; other exceptions
        /// are not caught here.
        /// </summary>
        public void EngineEventCallback(CsSlimEvent evt)
        {
            
            lock (this.stateLock)
            {
                try {
                    bool handled = ProcessStateIrrelevantEvent(evt);
                    if (!handled)
                    {
                        this.state.OnEngineEvent(evt);
                    }
                } catch(System.InvalidOperationException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }

        public void EngineStatusCallback(CsSlimStatus status)
        {
            lock (this.stateLock)
            {
                try
                {
                    this.state.OnEngineStatesUpdate(status);
                }catch(System.InvalidOperationException ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Unlike the event and status callbacks, this one catches no exceptions.
        /// </summary>
        public void VpnStateCallback(CsVpnCallbackParam param)
        {
            
            lock (this.stateLock)
            {
                this.state.OnVpnStatesChange(param);
            }
        }

        /// <summary>
        /// Takes no lock itself, so the caller must hold stateLock. The new state is told which
        /// operation triggered the change and then gets the pending operation, if there is one.
        /// Reaching idle with nothing pending clears the displayed endpoint, for example once a
        /// stop has been reported processed and the machine lands in idle.
        /// </summary>
        public void ChangeStateUnsafe(NplProviderStatesType type, INplOperation trigger)
        {
            this.state = stateContainer[type];
            this.state.OnStateChanged(trigger);
            if (this.toBeProcessedOperation != null)
            {
                this.state.OnUserAction(this.toBeProcessedOperation);
            }
            else if (type == NplProviderStatesType.kIdle)
            {
                this.displayActiveEndpointId = null;
            }
        }

        public void ToggleByPassQuicL1(bool enabled)
        {
            // Only turning bypass off sends an event right away; turning it on waits for the
            // engine to confirm through the bypass result.
            if (!enabled)
            {
                lock (this.stateLock)
                {
                    // Goes through the inner path, so it is dropped while a user operation is
                    // pending.
                    BroadCastInnerConnectionEvent(new ConnectionByPassQuicL1Event(GetInnerActiveEndpoint(), false));
                }
            }
        }

        /// <summary>
        /// Returns true only for a bypass result, which is then published and kept from the current
        /// state; every other event goes on to the state.
        /// </summary>
        private bool ProcessStateIrrelevantEvent(CsSlimEvent evt) {
            bool ret = false;
            switch (evt.event_)
            {
                case (int)SlimEvent.DeviceCommonIndication:
                    {
                        try
                        {
                            var info = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(evt.details);
                            // Only the bypass result is handled; bad JSON or missing fields fall into
                            // the empty catch and go on to the current state.
                            if (int.Parse(info["type"].ToString()) == (int)DeviceCommonIndicationSubType.L1ProtocolBypassResult)
                            {
                                // Any details text that contains bypass:1 counts as on; every
                                // other text counts as off.
                                if (info["details"].ToString().Contains("bypass:1"))
                                {
                                    BroadCastInnerConnectionEvent(new ConnectionByPassQuicL1Event(GetInnerActiveEndpoint(), true));
                                }
                                else
                                {
                                    BroadCastInnerConnectionEvent(new ConnectionByPassQuicL1Event(GetInnerActiveEndpoint(), false));
                                }
                                ret = true;
                            }
                        }
                        catch
                        {
                        }
                        break;
                    }
            }
            return ret;
        }
    }
}
