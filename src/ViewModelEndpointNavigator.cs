/*
 * Keeps the endpoint list panel in step with the two provider singletons: endpoint events drive
 * the list and the add button, and connection events drive per-endpoint connection state. It
 * counts endpoints itself, starting from the EndpointsLoaded total and adjusting by one on each
 * add or delete. That count is compared with kMaxEndpoints to enable or disable adding. User
 * clicks reach it through the OnView methods, which either open a dialog or ask a provider to act
 * and leave the view change to the event that follows.
 */
using NexusUeDesktop.events;
using NexusUeDesktop.view;
using NexusUeDesktop.viewmodel;
using System;

namespace NexusUeDesktop
{
    public class ViewModelEndpointNavigator : IViewModel
    {
        /// <summary>
        /// Cap on endpoints; with 5 stored, both the add button and OnViewAddClicked refuse a
        /// sixth.
        /// </summary>
        const int kMaxEndpoints = 5;

        private NocEndpointProvider endpointProvider;
        private NocNplProvider nplProvider;
        private ViewEndpointNavigator view;
        private ViewManageEndpointDialog mainform;
        /// <summary>
        /// Local count rather than a provider query; it stays accurate only if every add and delete
        /// event follows the EndpointsLoaded baseline.
        /// </summary>
        private int endpointCount = 0;

        public ViewModelEndpointNavigator(ViewManageEndpointDialog mainform, ViewEndpointNavigator view)
        {
            this.mainform = mainform;
            this.view = view;
            this.endpointProvider = NocEndpointProvider.GetInstance();
            this.nplProvider = NocNplProvider.GetInstance();
            this.endpointProvider.eventSource.Subscribe(OnEndpointEvent);
            this.nplProvider.eventSource.Subscribe(OnConnectionEvent);
        }

        public void OnEndpointEvent(IEndpointEvent evt)
        {
            switch (evt.type)
            {
               case EndpointEventType.EndpointAdded:
                    // Example: count 4 becomes 5, and since 5 < 5 is false, adding is forbidden
                    // right after the fifth endpoint appears.
                    ++endpointCount;
                    view.OnEndpointAdded(evt);
                    if (!(endpointCount < kMaxEndpoints))
                    {
                        view.forbidAddEndpoint();
                    }
                    break;
                case EndpointEventType.EndpointDeleted:
                    // Decrementing before the check means deleting from 5 gives 4, so adding is
                    // re-enabled before the view removes the entry.
                    --endpointCount;
                    if (endpointCount < kMaxEndpoints)
                    {
                        view.allowAddEndpoint();
                    }
                    view.OnEndpointDeleted(evt);
                    break;
                case EndpointEventType.EndpointDisabled:
                    view.OnEndpointDisabled(evt);
                    break;
                case EndpointEventType.EndpointUpdated:
                    view.OnEndpointUpdated(evt);
                    break;
                case EndpointEventType.EndpointsLoaded:
                    mainform.Minimize();
                    view.OnEndpointLoaded(evt);
                    EndpointsLoadedEvent e = (EndpointsLoadedEvent)evt;
                    // Replaces the running count with the loaded total, e.g. 3 loaded gives 3;
                    // this case only forbids adding and never re-enables it.
                    endpointCount = e.endpoints.Count;
                    if (!(endpointCount < kMaxEndpoints))
                    {
                        view.forbidAddEndpoint();
                    }
                    if (e.activeEndpointId != null)
                    {
                        // An endpoint recorded as active at load time is reconnected at once using
                        // its stored endpoint info.
                        NocNplProvider.GetInstance().StartConnection(e.activeEndpointId, NocEndpointProvider.GetInstance().GetEndpointInfo(e.activeEndpointId));
                    }
                    break;
                case EndpointEventType.NoEndpointLoadedEvent:
                    mainform.ShowNoEndpointIndication();
                    break;
                case EndpointEventType.EndpointSelected:
                    view.OnEndpointSelected(evt);
                    mainform.ShowDetailedEndpointInfo(evt);
                    break;
            }
        }

        public void OnConnectionEvent(IConnectionEvent evt)
        {
            // Only these five connection types reach the view; other types, such as activation and
            // status updates, are ignored here.
            switch (evt.type)
            {
                case ConnectionEventType.ConnectionDropped:
                    view.OnConnectionDropped(evt);
                    break;
                case ConnectionEventType.ConnectionEstablished:
                    view.OnConnectionEstablished(evt);
                    break;
                case ConnectionEventType.ConnectionFailed:
                    view.OnConnectionFailed(evt);
                    break;
                case ConnectionEventType.ConnectionConnecting:
                    view.OnConnectionConnecting(evt);
                    break;
                case ConnectionEventType.ConnectionStopping:
                    view.OnConnectionStopping(evt);
                    break;
            }
        }

        public void OnViewAddClicked()
        {
            // Same limit the view enforces with forbidAddEndpoint; at 5 or more the call throws
            // instead of opening the dialog.
            if (!(endpointCount < kMaxEndpoints))
            {
                throw new InvalidOperationException("ViewModelEndpointNavigator: AddEndpoint Button shouldn't be clicked when endpoints count exceed maxlimit");
            }
            ViewAddEndpointDialog endpointDialog = new ViewAddEndpointDialog();
            ViewModelAddEndpointDialog vm = new ViewModelAddEndpointDialog(endpointDialog);
            endpointDialog.SetVm(vm);
            // ShowDialog blocks until the dialog closes, and the form is disposed afterwards
            // because WinForms does not dispose modal forms when they close.
            endpointDialog.ShowDialog();
            endpointDialog.Dispose();
        }

        public void OnViewEndpointClicked(string endpointId)
        {
            // Leaves the view alone; the list and the detail panel change only when the
            // EndpointSelected case of OnEndpointEvent runs.
            endpointProvider.SelectEndpoint(endpointId);
        }

        public void OnViewAboutClicked()
        {
            mainform.ShowAboutInfo();
        }

    }
}
