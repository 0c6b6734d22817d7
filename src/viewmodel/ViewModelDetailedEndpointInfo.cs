/*
 * Backs the detailed endpoint panel: main-form events decide whether it is shown and with which
 * config, endpoint updates refresh the displayed name, and its buttons rename, delete, minimize or
 * close. Deleting takes two steps. OnDeleteClicked remembers the endpoint and asks the main form
 * for confirmation, then DeleteConfirmed removes it through the endpoint provider.
 */
using NexusUeDesktop.events;
using NexusUeDesktop.view;
using System;
using System.Windows.Forms;

namespace NexusUeDesktop.viewmodel
{
    public class ViewModelDetailedEndpointInfo : IViewModel
    {
        private ViewDetailedEndpointInfo view;
        private ViewManageEndpointDialog mainform;
        private EndpointDisplayInfo170726 pendingDelete;

        public ViewModelDetailedEndpointInfo(ViewManageEndpointDialog mainform, ViewDetailedEndpointInfo view)
        {
            this.mainform = mainform;
            this.view = view;
            NocEndpointProvider.GetInstance().eventSource.Subscribe(OnEndpointEvent);
            mainform.MainFormEventSource.Subscribe(OnMainformEvent);
        }

        public void OnSaveClicked(string endpointId, string newName)
        {
            NocEndpointProvider.GetInstance().UpdateEndpoint(endpointId, newName);
        }

        public void OnDeleteClicked(EndpointDisplayInfo170726 cfg)
        {
            // The endpoint currently shown as connected cannot be deleted; a null active id
            // matches nothing, so with no connection any endpoint passes.
            if (NocNplProvider.GetInstance().displayActiveEndpointId != null 
                && NocNplProvider.GetInstance().displayActiveEndpointId == cfg.id)
            {
                System.Windows.Forms.MessageBox.Show(String.Format("接入点“{0}”正在使用中，请先断开连接。", cfg.displayName));
                return;
            }

            // Only the latest request is kept; a second click before confirming replaces it.
            pendingDelete = cfg;
            mainform.ShowDeleteConfirmation(cfg.displayName);
        }

        public void OnMainformEvent(IViewEvent evt)
        {
            switch (evt.type)
            {
                case ViewEventType.MainShowAboutInfo:
                    view.Hide();
                    break;
                case ViewEventType.MainShowDetailedInfo:
                    MainShowDetailedInfoEvent e = (MainShowDetailedInfoEvent)evt;
                    view.UpdateContent(e.cfg);
                    view.Show();
                    break;
                case ViewEventType.MainShowNoEndpointIndication:
                    view.Hide();
                    break;
            }
        }

        /// <summary>
        /// Only EndpointUpdated matters here, and the view receives the whole update event.
        /// </summary>
        public void OnEndpointEvent(IEndpointEvent evt)
        {
            if (evt.type == EndpointEventType.EndpointUpdated)
            {
                EndpointUpdateEvent e = (EndpointUpdateEvent)evt;
                view.UpdateDisplayName(e);
            }
        }

        internal void OnMinimizeClicked()
        {
            mainform.OnMinimizeClicked();
        }

        internal void OnCloseClicked()
        {
            mainform.OnCloseClicked();
        }

        internal void DeleteConfirmed()
        {
            // Requires an earlier OnDeleteClicked that passed the active-endpoint check; until
            // then pendingDelete is null.
            NocEndpointProvider.GetInstance().DeleteEndpoint(pendingDelete.id);
        }

    }
}
