/*
 * Implements the connection lifecycle as one object per state: each reacts to user requests,
 * engine events, engine status updates and VPN callbacks, drives SlimInterop, broadcasts
 * connection events through the provider and moves on with provider.ChangeStateUnsafe, passing the
 * operation that caused the move as the trigger. The forward path runs from idle to connecting or
 * activating after SetConfig and StartEngine, then to VPN starting once the engine is up and
 * running, then to connected once the tunnel runs. Going down runs the reverse: StopVpn leads to
 * VPN stopping, its stopped callback to StopEngine and stopping, and the engine's stopped status
 * back to idle.
 */
using System.Text;

namespace NexusUeDesktop
{
    /// <summary>
    /// What every state shares: the provider it acts through, and no reaction by default.
    /// Each state runs with the provider's state lock held.
    /// </summary>
    public abstract class NplProviderStateBase : INplProviderState
    {
        /// <summary>
        /// Shared by all states; every transition and broadcast goes through it, and no state keeps
        /// connection data of its own except the activating state's request.
        /// </summary>
        protected NocNplProvider provider;

        protected NplProviderStateBase(NocNplProvider provider)
        {
            this.provider = provider;
        }

        public virtual void OnUserAction(INplOperation operation) { }

        public virtual void OnEngineEvent(CsSlimEvent evt) { }

        public virtual void OnEngineStatesUpdate(CsSlimStatus status) { }

        public virtual void OnVpnStatesChange(CsVpnCallbackParam param) { }

        public virtual void OnStateChanged(INplOperation trigger) { }

        /// <summary>
        /// Read from the provider on each access, so it follows SetInnerActiveEndpoint and is null
        /// once idle has been entered again.
        /// </summary>
        protected string Endpoint
        {
            get { return provider.GetInnerActiveEndpoint(); }
        }

        /// <summary>
        /// A state that cannot take a request yet takes the engine down; the request is handed on
        /// until the idle state runs it.
        /// </summary>
        protected void StopEngine(INplOperation trigger)
        {
            SlimInterop.StopEngine();
            provider.ChangeStateUnsafe(NplProviderStatesType.kStopping, trigger);
        }

        /// <summary>
        /// On this path the tunnel goes down before the engine, because the VPN stopping state
        /// calls StopEngine only after the tunnel reports stopped.
        /// </summary>
        protected void StopVpn(INplOperation trigger)
        {
            SlimInterop.StopVpn();
            provider.ChangeStateUnsafe(NplProviderStatesType.kVpnStopping, trigger);
        }

        /// <summary>
        /// The raw error_ integer is cast to WinTunErrorCode to look up its text, and the event
        /// names the current endpoint.
        /// </summary>
        protected ConnectionFailedEvent VpnFailure(CsVpnCallbackParam param)
        {
            return new ConnectionFailedEvent(Endpoint, WinTunErrorCodeConventor.GetDeviceErrorStatusText((WinTunErrorCode)param.error_));
        }

        /// <summary>
        /// Wraps a string for the SlimInterop calls that take a StringBuilder; callers pass the
        /// length separately as the string's Length, a count of UTF-16 characters.
        /// </summary>
        protected static StringBuilder Text(string value)
        {
            return new StringBuilder(value);
        }
    }

    public class NplProviderStateIdle : NplProviderStateBase
    {
        public NplProviderStateIdle(NocNplProvider provider) : base(provider) { }

        public override void OnUserAction(INplOperation operation)
        {
            // Reported before any branch, so a stop request is acknowledged here as well as a
            // start.
            provider.NotifyUserActionProcessed(operation);
            if (operation.type == NplOperationType.StopConnection)
            {
                // Nothing runs; entering idle again clears the shown endpoint.
                provider.ChangeStateUnsafe(NplProviderStatesType.kIdle, operation);
                return;
            }
            // The cast also holds for activate requests, since NplActivateConnectionOperation
            // derives from NplStartConnectionOperation; every non-stop operation reaching idle
            // must be one of those two.
            NplStartConnectionOperation start = (NplStartConnectionOperation)operation;
            // Set before the engine starts, so Endpoint already names this endpoint when the next
            // state broadcasts its first status.
            provider.SetInnerActiveEndpoint(start.endpointId);
            SlimInterop.SetConfig(start.endpointInfo);
            SlimInterop.StartEngine();
            // operation.type reads ActivateConnection for an activate request because that class
            // re-lists INplOperation and hides type with new, so the interface call binds to its
            // own property; the same operation goes on as the trigger, which the activating state
            // keeps.
            provider.ChangeStateUnsafe(operation.type == NplOperationType.ActivateConnection
                ? NplProviderStatesType.kActivating : NplProviderStatesType.kConnecting, operation);
        }

        /// <summary>
        /// Also runs when stopping finishes, so after any disconnect Endpoint reads null until the
        /// next start sets it.
        /// </summary>
        public override void OnStateChanged(INplOperation trigger)
        {
            provider.SetInnerActiveEndpoint(null);
        }
    }

    /// <summary>
    /// A stored endpoint resumes.
    /// </summary>
    public class NplProviderStateConnecting : NplProviderStateBase
    {
        public NplProviderStateConnecting(NocNplProvider provider) : base(provider) { }

        public override void OnUserAction(INplOperation operation)
        {
            // Any request while the engine is starting, a stop or a new start, takes the engine
            // down first with the request as trigger; this state does not call
            // NotifyUserActionProcessed.
            StopEngine(operation);
        }

        public override void OnEngineEvent(CsSlimEvent evt)
        {
            // Only the locked-database event is answered, with the same constant the activating
            // state passes to SetPassword.
            if (evt.event_ == (int)SlimEvent.DatabaseLockedIndication)
            {
                SlimInterop.VerifyPassword(Text(NocNplProvider.kDBPassword), NocNplProvider.kDBPassword.Length);
            }
        }

        public override void OnEngineStatesUpdate(CsSlimStatus status)
        {
            // Every status, failing or not, is broadcast before it is classified.
            provider.BroadCastInnerConnectionEvent(new ConnectionStatusUpdateEvent(Endpoint, status));
            if (status.isProhibited() || status.isResumeFailure() || status.isActivateFailure())
            {
                // The failure goes first, so the views end on the disabled mark.
                provider.BroadCastInnerConnectionEvent(new ConnectionFailedEvent(Endpoint, status.GetDetail()));
                if (status.isProhibited())
                {
                    NocEndpointProvider.GetInstance().SetEndpointProhibited(Endpoint);
                }
                // A null trigger goes into stopping here, unlike the activating state's
                // ActivateFailed.
                StopEngine(null);
            }
            else if (status.isUpAndRunning())
            {
                // Unlike the activating path, no ConnectionActivatedEvent is sent before the
                // tunnel starts.
                SlimInterop.StartVpn();
                provider.ChangeStateUnsafe(NplProviderStatesType.kVpnStarting, null);
            }
        }
    }

    /// <summary>
    /// A new endpoint is activated with the request's account.
    /// </summary>
    public class NplProviderStateActivating : NplProviderStateBase
    {
        private NplActivateConnectionOperation request;

        public NplProviderStateActivating(NocNplProvider provider) : base(provider) { }

        public override void OnStateChanged(INplOperation trigger)
        {
            // Taken from the trigger with as, so it is null unless the state was entered with an
            // activate operation, as idle does; OnEngineEvent reads its email and code.
            request = trigger as NplActivateConnectionOperation;
        }

        public override void OnUserAction(INplOperation operation)
        {
            StopEngine(operation);
        }

        public override void OnEngineEvent(CsSlimEvent evt)
        {
            if (evt.event_ == (int)SlimEvent.DeviceProvisionReq)
            {
                SlimInterop.EnterProvisionInfo(Text(request.email), request.email.Length, Text(request.activeCode), request.activeCode.Length);
            }
            else if (evt.event_ == (int)SlimEvent.SetUserCredentialReq)
            {
                SlimInterop.SetPassword(Text(NocNplProvider.kDBPassword), NocNplProvider.kDBPassword.Length);
            }
        }

        public override void OnEngineStatesUpdate(CsSlimStatus status)
        {
            provider.BroadCastInnerConnectionEvent(new ConnectionStatusUpdateEvent(Endpoint, status));
            // Resume failure is not checked here, and this state does not mark the endpoint
            // prohibited.
            if (status.isActivateFailure() || status.isProhibited())
            {
                provider.BroadCastInnerConnectionEvent(new ConnectionActivateFailedEvent(Endpoint, status.GetDetail()));
                StopEngine(new NplEngineOperation(NplOperationType.ActivateFailed));
            }
            else if (status.isUpAndRunning())
            {
                // The host id is fetched once the engine runs and is sent before the tunnel
                // starts.
                provider.BroadCastInnerConnectionEvent(new ConnectionActivatedEvent(Endpoint, SlimInterop.GetHostId()));
                SlimInterop.StartVpn();
                provider.ChangeStateUnsafe(NplProviderStatesType.kVpnStarting, null);
            }
        }
    }

    public class NplProviderStateVpnStarting : NplProviderStateBase
    {
        public NplProviderStateVpnStarting(NocNplProvider provider) : base(provider) { }

        public override void OnUserAction(INplOperation operation)
        {
            StopVpn(operation);
        }

        public override void OnVpnStatesChange(CsVpnCallbackParam param)
        {
            // An error takes priority over the state value; the engine is stopped directly,
            // without StopVpn, so this path skips the VPN stopping state.
            if (param.error_ != (int)WinTunErrorCode.WIN_TUN_NO_ERROR)
            {
                provider.BroadCastInnerConnectionEvent(VpnFailure(param));
                StopEngine(new NplEngineOperation(NplOperationType.VpnStartFailed));
            }
            else if (param.state_ == (int)WinTunState.WIN_TUN_RUNNING)
            {
                provider.BroadCastInnerConnectionEvent(new ConnectionEstablishEvent(Endpoint));
                // Only a tunnel that reached running is recorded as the startup endpoint.
                NocEndpointProvider.GetInstance().UpdateStartupEndpoint(Endpoint);
                provider.ChangeStateUnsafe(NplProviderStatesType.kConnected, null);
            }
        }
    }

    public class NplProviderStateConnected : NplProviderStateBase
    {
        public NplProviderStateConnected(NocNplProvider provider) : base(provider) { }

        public override void OnUserAction(INplOperation operation)
        {
            StopVpn(operation);
        }

        /// <summary>
        /// The engine left the running state: the connection is lost and the VPN is taken down.
        /// </summary>
        public override void OnEngineStatesUpdate(CsSlimStatus status)
        {
            // A running status changes nothing here.
            if (status.isUpAndRunning())
            {
                return;
            }
            if (status.isStopping() || status.isStopped())
            {
                provider.BroadCastInnerConnectionEvent(new ConnectionDroppedEvent(Endpoint));
            }
            else
            {
                provider.BroadCastInnerConnectionEvent(new ConnectionFailedEvent(Endpoint, status.GetDetail()));
            }
            // Checked apart from the branch above, so a prohibited status is both reported and
            // marked.
            if (status.isProhibited())
            {
                NocEndpointProvider.GetInstance().SetEndpointProhibited(Endpoint);
            }
            // ConnectionLost is the trigger VPN stopping receives, though that state passes
            // VpnStopped when it stops the engine.
            StopVpn(new NplEngineOperation(NplOperationType.ConnectionLost));
        }

        /// <summary>
        /// The VPN stopped or failed under a running engine: the engine is taken down.
        /// </summary>
        public override void OnVpnStatesChange(CsVpnCallbackParam param)
        {
            if (param.error_ != (int)WinTunErrorCode.WIN_TUN_NO_ERROR)
            {
                provider.BroadCastInnerConnectionEvent(VpnFailure(param));
            }
            else if (param.state_ == (int)WinTunState.WIN_TUN_STOPED)
            {
                provider.BroadCastInnerConnectionEvent(new ConnectionDroppedEvent(Endpoint));
            }
            else
            {
                // Any other error-free tunnel state, such as running again, is ignored and the
                // engine stays up.
                return;
            }
            // The tunnel has already stopped or failed, so VPN stopping is skipped and the engine
            // is stopped directly.
            StopEngine(new NplEngineOperation(NplOperationType.ConnectionLost));
        }
    }

    public class NplProviderStateVpnStopping : NplProviderStateBase
    {
        public NplProviderStateVpnStopping(NocNplProvider provider) : base(provider) { }

        /// <summary>
        /// User requests fall through to the base and do nothing; only a stopped tunnel moves on,
        /// and an error reported without that state leaves this state waiting.
        /// </summary>
        public override void OnVpnStatesChange(CsVpnCallbackParam param)
        {
            if (param.state_ == (int)WinTunState.WIN_TUN_STOPED)
            {
                StopEngine(new NplEngineOperation(NplOperationType.VpnStopped));
            }
        }
    }

    public class NplProviderStateStopping : NplProviderStateBase
    {
        public NplProviderStateStopping(NocNplProvider provider) : base(provider) { }

        /// <summary>
        /// Statuses other than stopped, and all user requests, are ignored here; idle is entered
        /// with a null trigger.
        /// </summary>
        public override void OnEngineStatesUpdate(CsSlimStatus status)
        {
            if (status.isStopped())
            {
                provider.ChangeStateUnsafe(NplProviderStatesType.kIdle, null);
            }
        }
    }
}
