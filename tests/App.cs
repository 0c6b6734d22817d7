/*
 * Starts the whole program once for a test collection and gives the tests helpers to drive it from
 * outside. The constructor writes a fresh working folder with an accounts file, one database
 * record per endpoint and config.cfg, then makes that folder the current directory. It then runs
 * the main form on an STA thread and blocks until the form's Shown event. Every UI read or action
 * goes through Ui, Post or WaitFor, which run on the form's thread, and private fields are reached
 * by reflection. Tests share this one running program and run one after another, so each test must
 * leave it in a state the next one can use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NexusUeDesktop.view;
using Newtonsoft.Json;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NexusUeDesktop.Tests
{
    /// <summary>
    /// The program as Program.Main joins it: the main form runs its message loop on a thread of
    /// its own, in a working folder that holds the engine stand-in's accounts and four stored
    /// endpoints, "home" (the active one), "lab", "gone", whose account is no longer listed, and
    /// "locked", whose record holds another database password. What the start showed, and the
    /// page that the tray's restore then shows, is kept for the start's own test.
    /// </summary>
    public class App : IDisposable
    {
        public const string Email = "user@example.com";
        public const string Code = "2468-1357";
        /// <summary>
        /// A new folder for each run, so files left by an earlier run cannot be read back as config
        /// or records.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "nexus-tests-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Assigned on the UI thread inside the thread lambda, and read by the test thread only
        /// after the ready event is set.
        /// </summary>
        public ViewManageEndpointDialog Form;
        public readonly string[] ListedAtStart;
        public readonly bool HiddenAtStart;
        public readonly string ConnectedAtStart;
        public readonly string DetailsShownOnRestore;

        public App()
        {
            Directory.CreateDirectory(Path.Combine(Dir, "db"));
            // One account line, email then code; AddEndpoint's default code is this one.
            File.WriteAllText(Path.Combine(Dir, "accounts.txt"), Email + " " + Code + "\n");
            var config = new SlimConfigContainer170818
            {
                revision = 170818,
                activeEndpoint = "home",
                endpoints = new Dictionary<string, EndpointDisplayInfo170726>(),
                endpointInfo = new Dictionary<string, SlimConfig170726>(),
            };
            // hostId is pre-incremented, so home, lab, gone and locked get 101, 102, 103 and 104,
            // and each record file repeats its endpoint's number.
            uint hostId = 100;
            foreach (var (id, email) in new[] { ("home", Email), ("lab", Email), ("gone", "removed@example.com"), ("locked", Email) })
            {
                config.endpoints[id] = new EndpointDisplayInfo170726 { id = id, hostId = ++hostId, displayName = id.ToUpper(), hostName = id, fgwPort = "4000" };
                config.endpointInfo[id] = new SlimConfig170726 { host_name_ = id, need_provision_ = 1, database_root_ = "./db" };
                // A record line holds hostId, email and database password. "locked" gets a
                // different password and "gone" an email missing from accounts.txt, and
                // ConnectionTests' failure cases depend on both.
                File.WriteAllText(Path.Combine(Dir, "db", id + ".rec"), hostId + " " + email + " " + (id == "locked" ? "another" : NocNplProvider.kDBPassword) + "\n");
            }
            File.WriteAllText(Path.Combine(Dir, "config.cfg"), JsonConvert.SerializeObject(config));
            // config.cfg and the "./db" database root are read relative to the current directory,
            // so it is set before the form is built.
            Environment.CurrentDirectory = Dir;

            var ready = new ManualResetEventSlim();
            Exception failure = null;
            // The form is created and run on the same thread, which owns its message loop. The
            // catch sets the event too, so a startup exception is reported instead of the wait
            // timing out.
            var thread = new Thread(() =>
            {
                try
                {
                    Form = new ViewManageEndpointDialog();
                    Form.Shown += (s, e) => ready.Set();
                    Application.Run(Form);
                }
                catch (Exception e)
                {
                    failure = e;
                    ready.Set();
                }
            });
            // Windows Forms needs an STA thread. IsBackground lets the test process end even while
            // the loop still runs.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // Waits up to 20 seconds. failure is checked only afterwards, because the catch path
            // also sets the event.
            Assert.True(ready.Wait(20000), "the main form did not start");
            Assert.Null(failure);
            HiddenAtStart = Ui(() => !Form.Visible);
            // An endpoint counts as listed when a navigator button with its id as name exists.
            ListedAtStart = config.endpoints.Keys.Where(id => NavigatorText(id) != null).ToArray();
            // Checks up to 200 times, 50 ms apart (about 10 s), for the first tray entry ending in
            // the connected suffix. ConnectedAtStart stays null if none connects in time.
            for (int i = 0; i < 200 && ConnectedAtStart == null; i++, Thread.Sleep(50))
            {
                ConnectedAtStart = config.endpoints.Keys.FirstOrDefault(id => TrayText(id).EndsWith("(已连接)"));
            }
            // Restores the main form from the tray and records whose details the form then shows,
            // or null if the details view is hidden.
            ShowMainFromTray();
            DetailsShownOnRestore = Ui(() => Find<Control>("DetailedEndpointInfoView").Visible ? Find<TextBox>("TextBoxName").Text : null);
        }

        /// <summary>
        /// Invoke runs f on the UI thread and blocks until it returns. The result comes back as
        /// object and is cast to T.
        /// </summary>
        public T Ui<T>(Func<T> f) => (T)Form.Invoke(f);

        public void Ui(Action a) => Form.Invoke(a);

        /// <summary>
        /// For a click that opens a modal window: the call returns while the window is open.
        /// </summary>
        public void Post(Action a) => Form.BeginInvoke(a);

        /// <summary>
        /// Runs the condition on the UI thread up to 300 times, 50 ms apart (about 15 s), then
        /// fails the test naming what it waited for.
        /// </summary>
        public void WaitFor(Func<bool> condition, string what)
        {
            for (int i = 0; i < 300; i++)
            {
                if (Ui(condition))
                {
                    return;
                }
                Thread.Sleep(50);
            }
            Assert.Fail("timed out waiting for " + what);
        }

        public static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name. With a wrong name GetField returns null and
            // the call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants by Name and returns the first match or null. A control of
            // another type makes the cast throw.
            return Ui(() => (T)parent.Controls.Find(name, true).FirstOrDefault());
        }

        public T Find<T>(string name) where T : Control => Find<T>(Form, name);

        /// <summary>
        /// Navigator buttons are named by endpoint id, so null means the endpoint is not listed.
        /// </summary>
        public string NavigatorText(string endpointId) => Ui(() => Find<Button>(endpointId)?.Text);

        public ToolStripMenuItem TrayItem(string endpointId)
        {
            // The private tray field of the form holds the per-endpoint menu items in its private
            // endpointItems dictionary. Only the lookup runs on the UI thread.
            var items = Field<Dictionary<string, ToolStripMenuItem>>(Field<ViewTray>(Form, "tray"), "endpointItems");
            return Ui(() => items.ContainsKey(endpointId) ? items[endpointId] : null);
        }

        public ToolStripMenuItem TrayMenuItem(string name) => Field<ToolStripMenuItem>(Field<ViewTray>(Form, "tray"), name);

        public string TrayText(string endpointId) => Ui(() => TrayItem(endpointId)?.Text);

        public SlimConfigContainer170818 Saved()
        {
            return JsonConvert.DeserializeObject<SlimConfigContainer170818>(File.ReadAllText(Path.Combine(Dir, "config.cfg")));
        }

        /// <summary>
        /// Waits for a window of the given type, such as a dialog or a message box.
        /// </summary>
        public Form OpenForm(Func<Form, bool> match, string what)
        {
            Form found = null;
            // found is assigned inside the condition, so the form matched by the last successful
            // check is kept.
            WaitFor(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(match)) != null, what);
            return found;
        }

        /// <summary>
        /// Waits for a message box, closes it and gives its text.
        /// </summary>
        public string CloseMessageBox()
        {
            Form box = OpenForm(f => f.GetType().Name == "MessageBoxForm", "a message box");
            // The text comes from the box's private msgbox_text field and is read before the box
            // is closed.
            string text = Field<string>(box, "msgbox_text");
            Ui(() => box.Close());
            return text;
        }

        /// <summary>
        /// A click on a control that has no PerformClick, such as a picture button.
        /// </summary>
        public void Click(Control control)
        {
            // Calls the protected Control.OnClick through reflection, which raises the Click event
            // with empty arguments.
            Ui(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty }));
        }

        public void ShowMainFromTray()
        {
            Ui(() => TrayMenuItem("MenuItemShowMain").PerformClick());
        }

        /// <summary>
        /// Adds an endpoint through the navigator's add dialog and waits until it is connected.
        /// </summary>
        public string AddEndpoint(string name, string code = Code)
        {
            // Endpoint ids stored before the add. The new id is the one key that appears
            // afterwards; Single fails the test if none or more than one was stored.
            var before = Saved().endpoints.Keys.ToList();
            ShowMainFromTray();
            // Posted rather than invoked: the click opens the dialog modally, and an Invoke would
            // not return until the dialog closed.
            Post(() => Find<Button>("ButtonAdd").PerformClick());
            Form dialog = OpenForm(f => f is ViewAddEndpointDialog, "the add dialog");
            Ui(() =>
            {
                Find<TextBox>(dialog, "TextBoxName").Text = name;
                Find<TextBox>(dialog, "TextBoxEmail").Text = Email;
                Find<TextBox>(dialog, "TextBoxCode").Text = code;
                Find<Button>(dialog, "ButtonActivate").PerformClick();
            });
            // Either disposal or hiding counts as the dialog closing.
            WaitFor(() => dialog.IsDisposed || !dialog.Visible, "the add dialog to close");
            string added = Saved().endpoints.Keys.Except(before).Single();
            WaitFor(() => NavigatorText(added)?.EndsWith("(已连接)") == true, name + " connected");
            return added;
        }

        public void ConnectFromTray(string endpointId)
        {
            Ui(() => TrayItem(endpointId).PerformClick());
            // Contains with only the opening parenthesis also matches longer suffixes, such as the
            // bypass form "(已连接,直连)".
            WaitFor(() => TrayItem(endpointId).Text.Contains("(已连接"), endpointId + " connected");
        }

        public void EnsureConnected(string endpointId)
        {
            // Clicks only when not connected, because a click on the connected entry disconnects
            // it, as DisconnectAndConnectAgain shows.
            if (!TrayText(endpointId).Contains("(已连接"))
            {
                ConnectFromTray(endpointId);
            }
        }

        public void WaitForEngineStop()
        {
            // The engine counts as stopped once the provider singleton reports no active endpoint
            // id.
            WaitFor(() => NocNplProvider.GetInstance().displayActiveEndpointId == null, "the engine to stop");
        }

        public void DisconnectFromTray()
        {
            // The menu item is clicked only when enabled; the wait for the engine to stop runs in
            // either case.
            if (Ui(() => TrayMenuItem("MenuItemDisconnect").Enabled))
            {
                Ui(() => TrayMenuItem("MenuItemDisconnect").PerformClick());
            }
            WaitForEngineStop();
        }

        public void Dispose()
        {
            // Shuts the program down through the form's Exit on the UI thread, after the
            // collection's last test.
            Ui(() => Form.Exit());
        }
    }

    /// <summary>
    /// Binds the name "app" used by [Collection("app")] to one shared App. xUnit creates it before
    /// the collection's first test and disposes it after the last.
    /// </summary>
    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<App>
    {
    }
}
