/*
 * Lists one button per endpoint in the left column and keeps its label in step with engine events.
 * Four collections keyed by endpoint id hold each entry's button, display name, last state text
 * and whether it is disabled. Each event callback casts the event to its concrete type and does
 * its control work inside RunTask. SetState rebuilds a button's text from the stored name and
 * state, so renames and state changes both end there. Disabled endpoints keep their disabled label
 * whatever connection events arrive. Selection recolours the previous and the new entry.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NexusUeDesktop.Defines;

namespace NexusUeDesktop.view
{
    /// <summary>
    /// The left column: one entry per endpoint with its state, the add and about buttons.
    /// </summary>
    public partial class ViewEndpointNavigator : UserControl, IView
    {
        private ViewModelEndpointNavigator vm;
        /// <summary>
        /// Having a key in this dictionary is the test for "listed"; every other lookup is guarded
        /// by it.
        /// </summary>
        private Dictionary<string, Button> entries = new Dictionary<string, Button>();
        /// <summary>
        /// SetState reads this, so a name must be stored before the first SetState for that id, as
        /// AddEntry does.
        /// </summary>
        private Dictionary<string, string> names = new Dictionary<string, string>();
        /// <summary>
        /// The last state text, with "" meaning none; kept so that a rename can redraw the label
        /// without losing its state.
        /// </summary>
        private Dictionary<string, string> states = new Dictionary<string, string>();
        /// <summary>
        /// Ids whose label is fixed at the disabled text; SetConnectionState skips them.
        /// </summary>
        private HashSet<string> disabled = new HashSet<string>();

        public ViewEndpointNavigator()
        {
            InitializeComponent();
            FlatButtonBehavior.ApplyNavigatorAddBehavior(this.ButtonAdd);
            FlatButtonBehavior.ApplyNavigatorAboutBehavior(this.ButtonAbout);
        }

        public void SetVm(ViewModelEndpointNavigator vm)
        {
            this.vm = vm;
        }

        public void SetDragHandler(MouseEventHandler handler)
        {
            this.PictureLogo.MouseDown += handler;
        }

        public void OnEndpointLoaded(IEndpointEvent evt)
        {
            // The cast runs outside RunTask, so a wrong event type throws InvalidCastException on
            // the caller's thread.
            EndpointsLoadedEvent e = (EndpointsLoadedEvent)evt;
            this.RunTask(() =>
            {
                // Each pair is an id and its display record; AddEntry uses Dictionary.Add, so an
                // id that is already listed throws ArgumentException.
                foreach (var kv in e.endpoints)
                {
                    AddEntry(kv.Key, kv.Value);
                }
            }, false);
        }

        /// <summary>
        /// A new endpoint is listed and selected, so its details replace the page shown before.
        /// </summary>
        public void OnEndpointAdded(IEndpointEvent evt)
        {
            EndpointAddedEvent e = (EndpointAddedEvent)evt;
            this.RunTask(() =>
            {
                AddEntry(e.endpointId, e.endpointCfg);
                // Selecting right away makes the new endpoint's details the page shown.
                vm.OnViewEndpointClicked(e.endpointId);
            }, false);
        }

        public void OnEndpointDeleted(IEndpointEvent evt)
        {
            EndpointDeletedEvent e = (EndpointDeletedEvent)evt;
            this.RunTask(() =>
            {
                // Unknown ids are ignored. The button is taken out of the panel before it is
                // disposed, because a removed control is no longer disposed along with its parent.
                if (entries.ContainsKey(e.endpointId))
                {
                    this.PanelEntries.Controls.Remove(entries[e.endpointId]);
                    entries[e.endpointId].Dispose();
                    entries.Remove(e.endpointId);
                    names.Remove(e.endpointId);
                    states.Remove(e.endpointId);
                    this.Invalidate(true);
                }
            }, false);
        }

        public void OnEndpointDisabled(IEndpointEvent evt)
        {
            EndpointDisabledEvent e = (EndpointDisabledEvent)evt;
            this.RunTask(() =>
            {
                // Goes straight to SetState, because only SetConnectionState checks the disabled
                // set.
                disabled.Add(e.endpointId);
                SetState(e.endpointId, "已禁用");
            }, false);
        }

        public void OnEndpointUpdated(IEndpointEvent evt)
        {
            EndpointUpdateEvent e = (EndpointUpdateEvent)evt;
            this.RunTask(() =>
            {
                // For example, name "A" with state "已连接" renamed to "B" becomes "  B  (已连接)",
                // since the stored state is passed back in.
                if (names.ContainsKey(e.endpointId))
                {
                    names[e.endpointId] = e.newName;
                    SetState(e.endpointId, states[e.endpointId]);
                }
            }, false);
        }

        public void OnEndpointSelected(IEndpointEvent evt)
        {
            EndpointSelectedEvent e = (EndpointSelectedEvent)evt;
            this.RunTask(() =>
            {
                // The previous id is null on the first selection. Only two buttons change: the old
                // one goes back to dark blue and the new one turns light blue.
                if (e.previousEndpointId != null && entries.ContainsKey(e.previousEndpointId))
                {
                    entries[e.previousEndpointId].BackColor = ColorPalette.DarkBlue;
                }
                if (entries.ContainsKey(e.endpointId))
                {
                    entries[e.endpointId].BackColor = ColorPalette.LightBlue;
                }
            }, false);
        }

        public void OnConnectionDropped(IConnectionEvent evt)
        {
            // An empty state leaves only the name on the label.
            SetConnectionState(((ConnectionDroppedEvent)evt).endpointId, "");
        }

        public void OnConnectionEstablished(IConnectionEvent evt)
        {
            SetConnectionState(((ConnectionEstablishEvent)evt).endpointId, "已连接");
        }

        public void OnConnectionFailed(IConnectionEvent evt)
        {
            SetConnectionState(((ConnectionFailedEvent)evt).endpointId, "连接失败");
        }

        public void OnConnectionConnecting(IConnectionEvent evt)
        {
            SetConnectionState(((ConnectionConnectingEvent)evt).endpointId, "正在连接");
        }

        public void OnConnectionStopping(IConnectionEvent evt)
        {
            SetConnectionState(((ConnectionStoppingEvent)evt).endpointId, "正在断开");
        }

        public void forbidAddEndpoint()
        {
            this.RunTask(() => this.ButtonAdd.Enabled = false, false);
        }

        public void allowAddEndpoint()
        {
            this.RunTask(() => this.ButtonAdd.Enabled = true, false);
        }

        private void AddEntry(string endpointId, EndpointDisplayInfo170726 cfg)
        {
            Button entry = new Button();
            entry.Name = endpointId;
            entry.FlatStyle = FlatStyle.Flat;
            entry.FlatAppearance.BorderSize = 0;
            entry.BackColor = ColorPalette.DarkBlue;
            entry.ForeColor = ColorPalette.White;
            entry.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            entry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // Full panel width, 40 high, with zero margin so entries stack without gaps in the
            // top-down flow panel.
            entry.Size = new System.Drawing.Size(this.PanelEntries.Width, 40);
            entry.TabStop = false;
            entry.Margin = new Padding(0);
            // The lambda captures this endpointId, so each button reports its own id.
            entry.Click += (sender, e) => vm.OnViewEndpointClicked(endpointId);
            // Throws on a duplicate id before anything is added to the panel or the other
            // dictionaries.
            entries.Add(endpointId, entry);
            names.Add(endpointId, cfg.displayName);
            states.Add(endpointId, "");
            // The disabled flag comes from the stored config, so an endpoint that loads disabled
            // is locked from the start.
            if (cfg.disabled)
            {
                disabled.Add(endpointId);
                SetState(endpointId, "已禁用");
            }
            else
            {
                SetState(endpointId, "");
            }
            // Added to the panel last, once its text has been set.
            this.PanelEntries.Controls.Add(entry);
        }

        private void SetConnectionState(string endpointId, string state)
        {
            this.RunTask(() =>
            {
                // Events with a null id are dropped, and disabled endpoints ignore connection
                // changes.
                if (endpointId != null && !disabled.Contains(endpointId))
                {
                    SetState(endpointId, state);
                }
            }, false);
        }

        private void SetState(string endpointId, string state)
        {
            // Events for ids that are not listed, for example before loading or after deletion,
            // change nothing.
            if (!entries.ContainsKey(endpointId))
            {
                return;
            }
            states[endpointId] = state;
            // Name "Office" with state "正在连接" gives "  Office  (正在连接)"; with an empty state it
            // gives "  Office".
            entries[endpointId].Text = "  " + names[endpointId] + (state.Length > 0 ? "  (" + state + ")" : "");
        }

        private void ButtonAdd_Click(object sender, System.EventArgs e)
        {
            vm.OnViewAddClicked();
        }

        private void ButtonAbout_Click(object sender, System.EventArgs e)
        {
            vm.OnViewAboutClicked();
        }
    }
}
