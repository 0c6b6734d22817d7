/*
 * Connects the tray view to both providers. Endpoint and connection events are cast to their
 * concrete classes and passed to the matching view handlers, while tray clicks call back into the
 * providers or the main form. The constructor's GetInstance calls may be the first ones made; in
 * that case they create the providers, and the connection provider starts the engine.
 */
using System;
using System.Windows.Forms;


namespace NexusUeDesktop.viewmodel
{
    public class ViewModelTray : IViewModel
    {
        view.ViewManageEndpointDialog mainform;
        view.ViewTray view;
        public ViewModelTray(view.ViewManageEndpointDialog mainform, view.ViewTray view) {
            this.mainform = mainform;
            this.view = view;
            // Subscriptions begin here, so the tray must exist before
            // NocEndpointProvider.Initialize to receive the load events.
            NocEndpointProvider.GetInstance().eventSource.Subscribe(
                (IEndpointEvent evt) => {
                    OnEndpointEvent(evt);
                }
                );
            NocNplProvider.GetInstance().eventSource.Subscribe(
                (IConnectionEvent evt) => {
                    OnConnectionEvent(evt);
                }
                );
        }

        /// <summary>
        /// Each cast assumes the type field matches the event's class. Types without a case, such
        /// as selection or the no-endpoint notice, are ignored here.
        /// </summary>
        public void OnEndpointEvent(IEndpointEvent evt) {
            switch (evt.type) {
                case EndpointEventType.EndpointsLoaded: {
                    view.OnLoad((EndpointsLoadedEvent)evt);
                    break;
                }
                case EndpointEventType.EndpointAdded: {
                    view.OnEndpointAdded((EndpointAddedEvent)evt);
                    break;
                }
                case EndpointEventType.EndpointDeleted: {
                    view.OnEndpointDeleted((EndpointDeletedEvent)evt);
                    break;
                }
                case EndpointEventType.EndpointDisabled: {
                    view.OnEndpointDisabled((EndpointDisabledEvent)evt);
                    break;
                }
                case EndpointEventType.EndpointUpdated: {
                    view.OnEndpointUpdated((EndpointUpdateEvent)evt);
                    break;
                }
                case EndpointEventType.SetGlobalOptionsEvent:
                    {
                        view.OnSetGlobalOptionsEvent((SetGlobalOptionsEvent)evt);
                        break;
                    }
            }
        }

        /// <summary>
        /// Same cast rule as the endpoint events; connection event types without a case are
        /// ignored.
        /// </summary>
        public void OnConnectionEvent(IConnectionEvent evt) {
            switch (evt.type) {
                case ConnectionEventType.ConnectionEstablished: {
                    view.OnConnectionEstablished((ConnectionEstablishEvent)evt);
                    break;
                }
                case ConnectionEventType.ConnectionDropped: {
                    view.OnConnectionDropped((ConnectionDroppedEvent)evt);
                    break;
                }
                case ConnectionEventType.ConnectionFailed: {
                    view.OnConnectionFailed((ConnectionFailedEvent)evt);
                    break;
                }
                case ConnectionEventType.ConnectionConnecting: {
                    view.OnConnectionConnecting((ConnectionConnectingEvent)evt);
                    break;
                }
                case ConnectionEventType.ConnectionStopping: {
                    view.OnConnectionStopping((ConnectionStoppingEvent)evt);
                    break;
                }
                case ConnectionEventType.ConnectionByPassQuicL1: {
                    view.OnConnectionByPassQuicL1((ConnectionByPassQuicL1Event)evt);
                    break;
                }
            }
        }

        public void OnExitClick() {
            mainform.Exit();
        }
        /// <summary>
        /// The main form is restored before the about page is shown in it.
        /// </summary>
        public void OnAboutClick() {
            mainform.Restore();
            mainform.ShowAboutInfo();
        }


        public void OnRemoteDnsToggle(bool enabled) {
            NocEndpointProvider.GetInstance().ToggleRemoteDns(enabled);
        }


        internal void OnProxyLocalSubnetToggle(bool enabled)
        {
            NocEndpointProvider.GetInstance().ToggleProxyLocalSubnet(enabled);
        }

        /// <summary>
        /// The endpoint provider saves the setting and sends it to the engine. The connection
        /// provider then publishes an off event at once when disabling, while enabling waits for
        /// the engine's bypass result.
        /// </summary>
        internal void OnByPassQuicL1Toggle(bool enabled)
        {
            NocEndpointProvider.GetInstance().ToggleByPassQuicL1(enabled);
            NocNplProvider.GetInstance().ToggleByPassQuicL1(enabled);
        }

        /// <summary>
        /// Choosing an endpoint in the tray starts a connection to it through SwitchConnection,
        /// which looks up its stored info; the endpoint provider's SelectEndpoint is not called.
        /// </summary>
        public void OnEndpointSelect(string endpointId) {
            NocNplProvider.GetInstance().SwitchConnection(endpointId);
        }

        /// <summary>
        /// Reports the displayed endpoint dropped and hands a stop operation to the current state.
        /// </summary>
        internal void OnDisconnectClick()
        {
            NocNplProvider.GetInstance().StopConnection();
        }

        internal void ShowMainForm()
        {
            // Only restores the main form; unlike the about click, no page is chosen.
            mainform.Restore();
        }
    }

}
