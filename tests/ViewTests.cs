/*
 * Drives the main window through the shared "app" fixture, running every control access through
 * app.Ui and finding controls by name. The tests select endpoints in the navigator, rename one and
 * check the navigator, tray and saved settings, open About from both navigator and tray, and hide
 * the window with minimise or close on each page. The fixture is shared, so each test first brings
 * the window back from the tray and puts back any name it changes.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NexusUeDesktop.view;
using Xunit;

namespace NexusUeDesktop.Tests
{
    /// <summary>
    /// The main window's pages, as the main form joins their view models and views.
    /// </summary>
    [Collection("app")]
    public class ViewTests
    {
        private readonly App app;

        public ViewTests(App app)
        {
            this.app = app;
        }

        /// <summary>
        /// Control.Visible is false while any parent is hidden, so this only tells pages apart once
        /// the form itself is shown.
        /// </summary>
        private bool Shown(string view) => app.Ui(() => app.Find<Control>(view).Visible);

        [Fact]
        public void SelectingAnEndpointShowsItsDetailsAndMovesTheMark()
        {
            app.ShowMainFromTray();

            app.Ui(() => app.Find<Button>("home").PerformClick());
            Assert.True(Shown("DetailedEndpointInfoView"));
            Assert.False(Shown("AboutInfoView") || Shown("NoEndpointIndicationView"));
            // The name box holds the display name, "HOME", while the host name label shows the key
            // "home".
            Assert.Equal("HOME", app.Ui(() => app.Find<TextBox>("TextBoxName").Text));
            Assert.Equal("home", app.Ui(() => app.Find<Label>("LabelHostNameValue").Text));

            app.Ui(() => app.Find<Button>("lab").PerformClick());
            Assert.Equal("LAB", app.Ui(() => app.Find<TextBox>("TextBoxName").Text));
            Assert.Equal("102", app.Ui(() => app.Find<Label>("LabelHostIdValue").Text));
            // Only the selected navigator button is light blue, and the one selected before it
            // goes back to dark blue.
            Assert.Equal(ColorPalette.LightBlue, app.Ui(() => app.Find<Button>("lab").BackColor));
            Assert.Equal(ColorPalette.DarkBlue, app.Ui(() => app.Find<Button>("home").BackColor));
        }

        [Fact]
        public void RenamingReachesTheNavigatorTheTrayAndTheSettings()
        {
            app.ShowMainFromTray();
            app.Ui(() => app.Find<Button>("lab").PerformClick());

            app.Ui(() =>
            {
                app.Find<TextBox>("TextBoxName").Text = "Lab 2";
                app.Find<Button>("ButtonSave").PerformClick();
            });

            // Navigator entries put two spaces before the display name, while tray entries start
            // with the name itself.
            Assert.StartsWith("  Lab 2", app.NavigatorText("lab"));
            Assert.StartsWith("Lab 2", app.TrayText("lab"));
            Assert.Equal("Lab 2", app.Saved().endpoints["lab"].displayName);

            // The name goes back to "LAB" so that tests expecting it still pass whichever order
            // xUnit runs them in.
            app.Ui(() =>
            {
                app.Find<TextBox>("TextBoxName").Text = "LAB";
                app.Find<Button>("ButtonSave").PerformClick();
            });
            Assert.StartsWith("LAB", app.TrayText("lab"));
        }

        [Fact]
        public void AboutShowsFromTheNavigatorAndFromTheTray()
        {
            app.ShowMainFromTray();

            app.Ui(() => app.Find<Button>("ButtonAbout").PerformClick());
            Assert.True(Shown("AboutInfoView"));
            Assert.False(Shown("DetailedEndpointInfoView") || Shown("NoEndpointIndicationView"));

            app.Ui(() => app.Find<Button>("home").PerformClick());
            // A PictureBox has no PerformClick, so app.Click is used, and the lookup stays inside
            // the details page because each page has its own close picture.
            app.Click(app.Find<PictureBox>(app.Find<Control>("DetailedEndpointInfoView"), "PictureClose"));
            Assert.False(app.Ui(() => app.Form.Visible));
            // The tray's About item both shows the hidden form again and switches it to the About
            // page.
            app.Ui(() => app.TrayMenuItem("MenuItemAbout").PerformClick());
            Assert.True(app.Ui(() => app.Form.Visible));
            Assert.True(Shown("AboutInfoView"));
        }

        [Fact]
        public void MinimiseAndCloseHideToTheTrayWhichBringsTheWindowBack()
        {
            // Three pages and two buttons give six rounds, and each starts from a window shown
            // from the tray.
            foreach (string page in new[] { "DetailedEndpointInfoView", "AboutInfoView", "NoEndpointIndicationView" })
            {
                foreach (string button in new[] { "PictureMinimize", "PictureClose" })
                {
                    app.ShowMainFromTray();
                    Assert.True(app.Ui(() => app.Form.Visible));
                    app.Click(app.Find<PictureBox>(app.Find<Control>(page), button));
                    // The page and button names in the message tell which of the six rounds
                    // failed.
                    Assert.False(app.Ui(() => app.Form.Visible), page + " " + button);
                }
            }

            // The tray is a private field, so its double-click handler is reached by reflection
            // and invoked with a null sender and a left-button, two-click event.
            var tray = App.Field<ViewTray>(app.Form, "tray");
            app.Ui(() => tray.GetType().GetMethod("TrayIcon_MouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tray, new object[] { null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) }));
            Assert.True(app.Ui(() => app.Form.Visible));
        }
    }
}
