/*
 * Drives the add and delete dialogs of the main form. These dialogs open modally, so the click
 * that opens one is posted, and the test then waits for the window in Application.OpenForms.
 * Fields and buttons are reached by control name. Each test removes the endpoints it added, so the
 * stored list returns to the four the shared program started with; the five-endpoint test depends
 * on that.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NexusUeDesktop.view;
using Xunit;

namespace NexusUeDesktop.Tests
{
    /// <summary>
    /// Adding endpoints through the activation dialog and deleting them after the confirmation.
    /// </summary>
    [Collection("app")]
    public class DialogTests
    {
        private readonly App app;

        public DialogTests(App app)
        {
            this.app = app;
        }

        private Form OpenAddDialog()
        {
            app.ShowMainFromTray();
            app.Post(() => app.Find<Button>("ButtonAdd").PerformClick());
            return app.OpenForm(f => f is ViewAddEndpointDialog, "the add dialog");
        }

        private void Delete(string endpointId, bool confirm)
        {
            app.ShowMainFromTray();
            // Clicking the endpoint's navigator button selects it as the target of the delete
            // button.
            app.Ui(() => app.Find<Button>(endpointId).PerformClick());
            app.Post(() => app.Find<Button>("ButtonDelete").PerformClick());
            Form dialog = app.OpenForm(f => f is ViewDeleteConfirmation, "the confirmation");
            // The confirmation quotes the stored display name, read back from config.cfg.
            Assert.Equal("确定要删除接入点“" + app.Saved().endpoints[endpointId].displayName + "”吗？", app.Find<Label>(dialog, "LabelMessage").Text);
            app.Ui(() => app.Find<Button>(dialog, confirm ? "ButtonOk" : "ButtonCancel").PerformClick());
            // Waits until the confirmation leaves OpenForms, whichever button closed it.
            app.WaitFor(() => !Application.OpenForms.Cast<Form>().Contains(dialog), "the confirmation to close");
        }

        [Fact]
        public void AnActivatedEndpointIsStoredListedAndConnected()
        {
            string id = app.AddEndpoint("Office");

            var saved = app.Saved();
            Assert.Equal("Office", saved.endpoints[id].displayName);
            // The activation must have stored a nonzero hostId.
            Assert.NotEqual(0u, saved.endpoints[id].hostId);
            Assert.Equal(id, saved.activeEndpoint);
            Assert.Equal("  Office  (已连接)", app.NavigatorText(id));
            Assert.Equal("Office(已连接)", app.TrayText(id));
            Assert.True(app.Ui(() => app.Find<Control>("DetailedEndpointInfoView").Visible));

            // Disconnects before deleting, because the connected endpoint cannot be deleted (see
            // TheConnectedEndpointCannotBeDeleted).
            app.DisconnectFromTray();
            Delete(id, true);
        }

        [Fact]
        public void AFailedActivationShowsTheReasonAndStoresNothing()
        {
            int before = app.Saved().endpoints.Count;
            Form dialog = OpenAddDialog();

            app.Ui(() =>
            {
                app.Find<TextBox>(dialog, "TextBoxName").Text = "Wrong";
                app.Find<TextBox>(dialog, "TextBoxEmail").Text = App.Email;
                // 0000 is not the code in accounts.txt. Activation fails, and the dialog stays
                // open with its code field and button enabled for another try.
                app.Find<TextBox>(dialog, "TextBoxCode").Text = "0000";
                app.Find<Button>(dialog, "ButtonActivate").PerformClick();
            });

            app.WaitFor(() => app.Find<Label>(dialog, "LabelStatus").Text == "激活失败: 激活授权失败", "the failure");
            Assert.True(app.Ui(() => app.Find<TextBox>(dialog, "TextBoxCode").Enabled && app.Find<Button>(dialog, "ButtonActivate").Enabled));
            Assert.Equal(before, app.Saved().endpoints.Count);
            // Waits until no endpoint is active before closing, so the next test starts with the
            // engine stopped.
            app.WaitForEngineStop();
            app.Ui(() => dialog.Close());
        }

        [Fact]
        public void NothingIsActivatedWhenTheDatabaseFolderCannotBeMade()
        {
            app.EnsureConnected("home");
            string db = Path.Combine(app.Dir, "db");
            // The db folder is swapped for a plain file of the same name, so creating ./db fails.
            // The finally block puts the folder back even if an assertion throws.
            Directory.Move(db, db + ".kept");
            File.WriteAllText(db, "");
            try
            {
                Form dialog = OpenAddDialog();
                // Posted because the failure appears in a modal message box, which would block an
                // Invoke.
                app.Post(() =>
                {
                    app.Find<TextBox>(dialog, "TextBoxName").Text = "NoFolder";
                    app.Find<TextBox>(dialog, "TextBoxEmail").Text = App.Email;
                    app.Find<TextBox>(dialog, "TextBoxCode").Text = App.Code;
                    app.Find<Button>(dialog, "ButtonActivate").PerformClick();
                });

                Assert.Equal("创建文件夹./db失败！", app.CloseMessageBox());
                // The refused activation leaves the running home connection as it was.
                Assert.Equal("home", app.Ui(() => NocNplProvider.GetInstance().displayActiveEndpointId));
                Assert.True(app.Ui(() => app.Find<Button>(dialog, "ButtonActivate").Enabled));
                app.Ui(() => dialog.Close());
            }
            finally
            {
                File.Delete(db);
                Directory.Move(db + ".kept", db);
            }
        }

        [Fact]
        public void TheActivateButtonWaitsForThreeNonBlankFields()
        {
            Form dialog = OpenAddDialog();
            // Sets all three fields on the UI thread and returns whether the activate button is
            // then enabled.
            bool Ready(string name, string email, string code) => app.Ui(() =>
            {
                app.Find<TextBox>(dialog, "TextBoxName").Text = name;
                app.Find<TextBox>(dialog, "TextBoxEmail").Text = email;
                app.Find<TextBox>(dialog, "TextBoxCode").Text = code;
                return app.Find<Button>(dialog, "ButtonActivate").Enabled;
            });

            Assert.True(Ready("Name", App.Email, App.Code));
            Assert.False(Ready("Name", "", App.Code));
            // A code of spaces only counts as blank.
            Assert.False(Ready("Name", App.Email, "   "));
            app.Ui(() => dialog.Close());
        }

        [Fact]
        public void ADeleteIsConfirmedOrCancelledAndTheNextEndpointIsSelected()
        {
            string id = app.AddEndpoint("Spare");
            // AddEndpoint leaves Spare connected, so it is disconnected before the deletes.
            app.DisconnectFromTray();

            // Cancelling keeps the endpoint stored. Confirming removes it from config.cfg, from
            // the navigator and from the tray.
            Delete(id, false);
            Assert.True(app.Saved().endpoints.ContainsKey(id));

            Delete(id, true);
            Assert.False(app.Saved().endpoints.ContainsKey(id));
            Assert.Null(app.NavigatorText(id));
            Assert.Null(app.TrayItem(id));
            // After the delete, home's details are shown and its navigator button has the
            // LightBlue background.
            Assert.Equal("HOME", app.Ui(() => app.Find<TextBox>("TextBoxName").Text));
            Assert.Equal(ColorPalette.LightBlue, app.Ui(() => app.Find<Button>("home").BackColor));
        }

        [Fact]
        public void TheConnectedEndpointCannotBeDeleted()
        {
            app.EnsureConnected("home");
            app.ShowMainFromTray();
            app.Ui(() => app.Find<Button>("home").PerformClick());

            // Posted because the refusal appears in a modal message box.
            app.Post(() => app.Find<Button>("ButtonDelete").PerformClick());

            Assert.Equal("接入点“HOME”正在使用中，请先断开连接。", app.CloseMessageBox());
            Assert.True(app.Saved().endpoints.ContainsKey("home"));
        }

        [Fact]
        public void TheFifthEndpointDisablesAddingAndADeleteEnablesIt()
        {
            var added = new System.Collections.Generic.List<string>();
            // Adds endpoints until five are stored. The add button must be enabled before each add
            // and disabled once there are five.
            while (app.Saved().endpoints.Count < 5)
            {
                Assert.True(app.Ui(() => app.Find<Button>("ButtonAdd").Enabled));
                added.Add(app.AddEndpoint("Extra " + added.Count));
            }
            Assert.False(app.Ui(() => app.Find<Button>("ButtonAdd").Enabled));

            // The last added endpoint is left connected, so the program disconnects before every
            // added endpoint is deleted.
            app.DisconnectFromTray();
            foreach (string id in added)
            {
                Delete(id, true);
            }
            Assert.True(app.Ui(() => app.Find<Button>("ButtonAdd").Enabled));
        }
    }
}
