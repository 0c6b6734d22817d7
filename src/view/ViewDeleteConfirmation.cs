/*
 * Asks for confirmation before one endpoint is deleted, with SetEndpointDisplayName filling in the
 * question. Delete reports to the view model and then closes the form. Cancel and the title-bar
 * close only call vm.OnCancel; this code does not close the form on that path.
 */
using System.Windows.Forms;
using NexusUeDesktop.viewmodel;

namespace NexusUeDesktop.view
{
    /// <summary>
    /// Asks before an endpoint is deleted.
    /// </summary>
    public partial class ViewDeleteConfirmation : Form, IView
    {
        private ViewModelDeleteConfirmation vm;

        public ViewDeleteConfirmation()
        {
            InitializeComponent();
            // The title-bar close is routed through vm.OnCancel, the same as the cancel button,
            // instead of closing the form directly.
            TitleBar.AddTitleBar(this, "删除接入点", () => vm.OnCancel(), TitleBar.DragForm);
            FlatButtonBehavior.ApplyRedBehavior(this.ButtonOk);
            FlatButtonBehavior.ApplyBlueBehavior(this.ButtonCancel);
        }

        public void SetVm(ViewModelDeleteConfirmation vm)
        {
            this.vm = vm;
        }

        public void SetEndpointDisplayName(string displayName)
        {
            this.LabelMessage.Text = "确定要删除接入点“" + displayName + "”吗？";
        }

        private void ButtonOk_Click(object sender, System.EventArgs e)
        {
            vm.OnOk();
            Close();
        }

        private void ButtonCancel_Click(object sender, System.EventArgs e)
        {
            vm.OnCancel();
        }
    }
}
