/*
 * Turns the endpoint provider's no-endpoint notice into a ToggleVisibleEvent on its own stream;
 * every other endpoint event is ignored.
 */
using System;

namespace NexusUeDesktop.viewmodel
{
    public class ViewModelManageEndpointDialog : IViewModel
    {
        System.Reactive.Subjects.Subject<IViewEvent> vmEventSource = new System.Reactive.Subjects.Subject<IViewEvent>();
        public System.IObservable<IViewEvent> VMEventSource
        {
            get { return vmEventSource; }
        }

        public void BindView(view.IView v) { }

        /// <summary>
        /// Subscribes in the constructor, so it has to be built before
        /// NocEndpointProvider.Initialize runs to see the notice sent during loading.
        /// </summary>
        public ViewModelManageEndpointDialog() {
            NocEndpointProvider.GetInstance().eventSource.Subscribe(
                (IEndpointEvent evt) => {
                    OnEndpointLoadEvent(evt);
                }
                );
        }

        public void OnEndpointLoadEvent(IEndpointEvent evt) {
			if(evt.type == EndpointEventType.NoEndpointLoadedEvent)
            {
				vmEventSource.OnNext(new ToggleVisibleEvent());
            }
        }
    }
}
