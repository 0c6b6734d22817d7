/*
 * Drives the about panel from main-form events. It shows on MainShowAboutInfo and hides when the
 * form switches to detailed info or the no-endpoint indication; other event types have no effect.
 * Link, minimize and close clicks are passed on, the last two to the main form.
 */
using NexusUeDesktop.view;
using System;
using System.Reactive.Linq;

namespace NexusUeDesktop.viewmodel
{
    public class ViewModelAboutInfo : IViewModel
    {
        private ViewAboutInfo view;
        private ViewManageEndpointDialog mainform;
        public ViewModelAboutInfo(ViewManageEndpointDialog mainform, ViewAboutInfo view)
        {
            this.mainform = mainform;
            this.view = view;

            mainform.MainFormEventSource.Subscribe(OnMainformEvent);
        }

        public void OnLinkClicked(string link)
        {
            // Hands the link text to Process.Start unchanged.
            System.Diagnostics.Process.Start(link);
        }

        public void OnMainformEvent(IViewEvent evt)
        {
            switch (evt.type)
            {
                case ViewEventType.MainShowAboutInfo:
                    view.Show();
                    break;
                case ViewEventType.MainShowDetailedInfo:
                case ViewEventType.MainShowNoEndpointIndication:
                    view.Hide();
                    break;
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
    }
}
