/*
 * Shows one endpoint's record, with its name editable, inside a control that has its own minimize
 * and close buttons and a drag strip. UpdateContent stores the record and fills the fields. Save
 * takes its id from that stored record and delete takes the whole record. UpdateDisplayName
 * applies a rename only when it concerns the endpoint currently shown.
 */
using System.Windows.Forms;
using NexusUeDesktop.viewmodel;

namespace NexusUeDesktop.view
{
    /// <summary>
    /// The selected endpoint's details, with its name editable, and the delete button.
    /// </summary>
    public partial class ViewDetailedEndpointInfo : UserControl, IView
    {
        private ViewModelDetailedEndpointInfo vm;
        /// <summary>
        /// The last record passed to UpdateContent; null before the first call, which
        /// UpdateDisplayName checks for.
        /// </summary>
        private EndpointDisplayInfo170726 cfg;

        public ViewDetailedEndpointInfo()
        {
            InitializeComponent();
            TitleBar.ApplyMinimizeButtonBehavior(this.PictureMinimize);
            TitleBar.ApplyCloseButtonBehavior(this.PictureClose);
            FlatButtonBehavior.ApplyBlueBehavior(this.ButtonSave);
            FlatButtonBehavior.ApplyRedBehavior(this.ButtonDelete);
        }

        public void SetVm(ViewModelDetailedEndpointInfo vm)
        {
            this.vm = vm;
        }

        /// <summary>
        /// Each call adds one more subscription to the top panel's MouseDown.
        /// </summary>
        public void SetDragHandler(MouseEventHandler handler)
        {
            this.PanelTop.MouseDown += handler;
        }

        public void UpdateContent(EndpointDisplayInfo170726 cfg)
        {
            this.cfg = cfg;
            this.TextBoxName.Text = cfg.displayName;
            this.LabelHostIdValue.Text = cfg.hostId.ToString();
            this.LabelHostNameValue.Text = cfg.hostName;
            // Port appended after a colon, e.g. fgwAddr "gw" and fgwPort 443 give "gw:443".
            this.LabelGatewayValue.Text = cfg.fgwAddr + ":" + cfg.fgwPort;
            this.LabelOtapValue.Text = cfg.otapAddr;
        }

        public void UpdateDisplayName(EndpointUpdateEvent evt)
        {
            // Renames for any other endpoint, or any that arrive before content is set, are
            // ignored.
            if (cfg != null && cfg.id == evt.endpointId)
            {
                this.TextBoxName.Text = evt.newName;
            }
        }

        private void ButtonSave_Click(object sender, System.EventArgs e)
        {
            // Sends whatever the text box holds now, together with the stored id; cfg.displayName
            // itself is left unchanged here.
            vm.OnSaveClicked(cfg.id, this.TextBoxName.Text);
        }

        private void ButtonDelete_Click(object sender, System.EventArgs e)
        {
            vm.OnDeleteClicked(cfg);
        }

        private void PictureMinimize_Click(object sender, System.EventArgs e)
        {
            vm.OnMinimizeClicked();
        }

        private void PictureClose_Click(object sender, System.EventArgs e)
        {
            vm.OnCloseClicked();
        }
    }
}
