/*
 * Shows or hides the no-endpoint indication view in step with the main form's page events, and
 * passes the view's minimize and close buttons on to the main form.
 */
using System;

namespace NexusUeDesktop.viewmodel
{
    public class ViewModelNoEndpointIndication : IViewModel
    {
        view.ViewNoEndpointIndication view;
        view.ViewManageEndpointDialog mainform;
        System.Reactive.Subjects.Subject<IViewEvent> vmEventSource = new System.Reactive.Subjects.Subject<IViewEvent>();
        public System.IObservable<IViewEvent> VMEventSource
        {
            get { return vmEventSource; }
        }

        /// <summary>
        /// The subscription starts here, so only main-form events raised after construction move
        /// the view.
        /// </summary>
        public ViewModelNoEndpointIndication(view.ViewManageEndpointDialog mainform, view.ViewNoEndpointIndication view) {
            this.mainform = mainform;
            this.view = view;
            this.mainform.MainFormEventSource.Subscribe(
                (IViewEvent evt) => {
                    OnMainformEvent(evt);
                }
                );
        }

        public void BindView(view.IView v) { }
        /// <summary>
        /// The about and detailed info pages hide the indication and the no-endpoint page shows it;
        /// any other event type leaves the view as it is.
        /// </summary>
        public void OnMainformEvent(IViewEvent evt) {
            switch (evt.type) {
                case ViewEventType.MainShowAboutInfo: {
                    view.Hide();
                    break;
                }
                case ViewEventType.MainShowDetailedInfo: {
                    view.Hide();
                    break;
                }
                case ViewEventType.MainShowNoEndpointIndication: {
                    view.Show();
                    break;
                }
            }
        }

        /// <summary>
        /// Both button handlers only delegate, so the window behavior lives in the main form.
        /// </summary>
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
