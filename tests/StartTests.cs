/*
 * Checks, through the shared app fixture, the state recorded at startup: the four saved endpoints
 * listed in order, the window hidden to the tray, "home" connected, and HOME's details shown on
 * restore.
 */
using Xunit;

namespace NexusUeDesktop.Tests
{
    [Collection("app")]
    public class StartTests
    {
        private readonly App app;

        public StartTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void SavedEndpointsAreListedTheWindowGoesToTheTrayAndTheLastActiveConnects()
        {
            Assert.Equal(new[] { "home", "lab", "gone", "locked" }, app.ListedAtStart);
            Assert.True(app.HiddenAtStart);
            Assert.Equal("home", app.ConnectedAtStart);
            Assert.Equal("HOME", app.DetailsShownOnRestore);
        }
    }
}
