/*
 * Drives connections through the tray menu entries. The tests check the text that both the tray
 * and the navigator show, and what config.cfg keeps. The program is shared, so each test first
 * brings about the connection state it needs, since an earlier test may have left another endpoint
 * connected or none.
 */
using Xunit;

namespace NexusUeDesktop.Tests
{
    /// <summary>
    /// Connections made from the tray menu, through NocNplProvider's states and the engine
    /// stand-in.
    /// </summary>
    [Collection("app")]
    public class ConnectionTests
    {
        private readonly App app;

        public ConnectionTests(App app)
        {
            this.app = app;
        }

        [Fact]
        public void DisconnectAndConnectAgain()
        {
            app.EnsureConnected("home");

            // A click on the connected entry disconnects it. The tray text loses its suffix, and
            // the navigator text keeps its two leading spaces.
            app.Ui(() => app.TrayItem("home").PerformClick());
            app.WaitForEngineStop();
            Assert.Equal("HOME", app.TrayText("home"));
            Assert.False(app.Ui(() => app.TrayItem("home").Checked || app.TrayMenuItem("MenuItemDisconnect").Enabled));
            Assert.Equal("  HOME", app.NavigatorText("home"));

            app.ConnectFromTray("home");
            Assert.Equal("  HOME  (已连接)", app.NavigatorText("home"));
            // Reconnecting stores home as the active endpoint again.
            Assert.Equal("home", app.Saved().activeEndpoint);
        }

        [Fact]
        public void SwitchingStopsOneEndpointAndConnectsTheOther()
        {
            app.EnsureConnected("home");

            // Connecting lab while home runs stops home first, and the saved active endpoint
            // follows the switch.
            app.ConnectFromTray("lab");

            Assert.Equal("HOME", app.TrayText("home"));
            Assert.Equal("LAB(已连接)", app.TrayText("lab"));
            Assert.Equal("lab", app.Saved().activeEndpoint);
        }

        [Fact]
        public void AFailureIsShownWithItsReason()
        {
            // Disconnects first, so the failure is not mixed up with an endpoint that is still
            // running.
            app.DisconnectFromTray();

            app.Ui(() => app.TrayItem("locked").PerformClick());

            // The "locked" record holds another database password. The message box shows the
            // status detail for that failure, and CloseMessageBox waits for the box and closes it.
            Assert.Equal("网络接入失败: 解密数据库失败", app.CloseMessageBox());
            Assert.Equal("LOCKED(连接失败)", app.TrayText("locked"));
            Assert.Equal("  LOCKED  (连接失败)", app.NavigatorText("locked"));
            app.WaitForEngineStop();
        }

        [Fact]
        public void AnEndpointWhoseAccountWasRemovedIsDisabled()
        {
            app.EnsureConnected("home");

            // The "gone" record's email is not in accounts.txt. The connection is refused, the
            // engine stops, and the entry is marked disabled in the tray, in the navigator and in
            // config.cfg, and is not kept as active.
            app.Ui(() => app.TrayItem("gone").PerformClick());

            Assert.Equal("已删除", app.CloseMessageBox());
            app.WaitForEngineStop();
            Assert.False(app.Ui(() => app.TrayItem("gone").Enabled));
            Assert.Equal("GONE(已禁用)", app.TrayText("gone"));
            Assert.Equal("  GONE  (已禁用)", app.NavigatorText("gone"));
            var saved = app.Saved();
            Assert.True(saved.endpoints["gone"].disabled);
            Assert.NotEqual("gone", saved.activeEndpoint);
        }

        [Fact]
        public void AdvancedOptionsAreSavedAndTheBypassShowsOnTheConnectedEntry()
        {
            app.EnsureConnected("home");

            // Each click toggles the option and saves it. The bypass also changes the connected
            // entry's suffix, which appears only after the engine answers, hence the wait.
            app.Ui(() => app.TrayMenuItem("MenuItemByPassQuicL1").PerformClick());
            app.WaitFor(() => app.TrayItem("home").Text == "HOME(已连接,直连)", "the bypass answer");
            Assert.True(app.Saved().byPassQuicL1);
            app.Ui(() => app.TrayMenuItem("MenuItemByPassQuicL1").PerformClick());
            app.WaitFor(() => app.TrayItem("home").Text == "HOME(已连接)", "the bypass turned off");
            Assert.False(app.Saved().byPassQuicL1);

            // Remote DNS and the subnet proxy are read back straight after the clicks with no
            // wait, so their saves must finish within each click.
            app.Ui(() => app.TrayMenuItem("MenuItemRemoteDNS").PerformClick());
            app.Ui(() => app.TrayMenuItem("MenuItemProxyLocalSubnet").PerformClick());
            var saved = app.Saved();
            Assert.True(saved.forceRemoteDNS && saved.proxySameSubnet);
            app.Ui(() => app.TrayMenuItem("MenuItemRemoteDNS").PerformClick());
            app.Ui(() => app.TrayMenuItem("MenuItemProxyLocalSubnet").PerformClick());
            saved = app.Saved();
            Assert.False(saved.forceRemoteDNS || saved.proxySameSubnet);
        }
    }
}
