/*
 * View events, each reporting a fixed ViewEventType; only the details event carries data, the
 * endpoint display info to show. ToggleVisibleEvent sits in the root namespace while the others
 * sit in events, so callers need both namespaces.
 */
namespace NexusUeDesktop.events
{
    public class MainShowAboutInfoEvent : IViewEvent
    {
        public ViewEventType type
        {
            get { return ViewEventType.MainShowAboutInfo; }
        }
    }

    /// <summary>
    /// Shows the details page for the endpoint in cfg.
    /// </summary>
    public class MainShowDetailedInfoEvent : IViewEvent
    {
        private EndpointDisplayInfo170726 _cfg = null;
        public ViewEventType type
        {
            get { return ViewEventType.MainShowDetailedInfo; }
        }
        public EndpointDisplayInfo170726 cfg { get => _cfg; private set => _cfg = value; }

        public MainShowDetailedInfoEvent(EndpointDisplayInfo170726 cfg)
        {
            this.cfg = cfg;
        }
    }

    /// <summary>
    /// Carries nothing; the type alone asks for the no-endpoint indication.
    /// </summary>
    public class MainShowNoEndpointIndicationEvent : IViewEvent
    {
        public ViewEventType type
        {
            get { return ViewEventType.MainShowNoEndpointIndication; }
        }
    }
}

namespace NexusUeDesktop
{
    public class ToggleVisibleEvent : IViewEvent
    {
        public ViewEventType type
        {
            get { return ViewEventType.ToggleVisible; }
        }
    }

}
