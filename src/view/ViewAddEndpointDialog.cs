/*
 * Runs the dialog that activates a new endpoint from a name, e-mail and activation code. Each edit
 * of the three text boxes goes to the view model, which answers through OnInputOk or
 * OnInputIllegal to switch the activate button. Clicking activate hands the same three texts on.
 * While activation runs, OnActivating locks the inputs and status updates are written to the
 * label. Success closes the form; failure shows the reason and unlocks the inputs. Closing is
 * reported back through vm.OnClose.
 */
using System.Windows.Forms;
using NexusUeDesktop.Defines;
using NexusUeDesktop.viewmodel;

namespace NexusUeDesktop.view
{
    /// <summary>
    /// Asks for the new endpoint's name and the account's e-mail and activation code, and shows
    /// the activation's progress. Calls from the connection provider come on the engine's thread.
    /// </summary>
    public partial class ViewAddEndpointDialog : Form, IView
    {
        /// <summary>
        /// Null until SetVm runs; the input, click and close handlers all dereference it, so SetVm
        /// has to come before the user can type.
        /// </summary>
        private ViewModelAddEndpointDialog vm;

        public ViewAddEndpointDialog()
        {
            InitializeComponent();
            TitleBar.AddTitleBar(this, "添加接入点", () => Close(), TitleBar.DragForm);
            FlatButtonBehavior.ApplyBlueBehavior(this.ButtonActivate);
        }

        public void SetVm(ViewModelAddEndpointDialog vm)
        {
            this.vm = vm;
        }

        /// <summary>
        /// These two change the button directly, without going through RunTask as the activation
        /// callbacks below do.
        /// </summary>
        public void OnInputIllegal()
        {
            this.ButtonActivate.Enabled = false;
        }

        public void OnInputOk()
        {
            this.ButtonActivate.Enabled = true;
        }

        public void OnActivating()
        {
            this.RunTask(() => SetInputsEnabled(false), false);
        }

        public void OnNplStatusUpdate(CsSlimStatus status)
        {
            this.RunTask(() => this.LabelStatus.Text = status.GetDetail(), false);
        }

        public void OnActivateSuccess()
        {
            this.RunTask(() => Close(), false);
        }

        public void OnActivateFailed(string reason)
        {
            this.RunTask(() =>
            {
                this.LabelStatus.Text = reason;
                // The texts were locked while activation ran, so they are the ones that already
                // passed validation and the button can come back on with them.
                SetInputsEnabled(true);
            }, false);
        }

        /// <summary>
        /// Locks every input together, so the user cannot edit or re-submit while an activation is
        /// in progress.
        /// </summary>
        private void SetInputsEnabled(bool enabled)
        {
            this.TextBoxName.Enabled = enabled;
            this.TextBoxEmail.Enabled = enabled;
            this.TextBoxCode.Enabled = enabled;
            this.ButtonActivate.Enabled = enabled;
        }

        private void Input_TextChanged(object sender, System.EventArgs e)
        {
            vm.OnUserInputChanged(this.TextBoxName.Text, this.TextBoxEmail.Text, this.TextBoxCode.Text);
        }

        private void ButtonActivate_Click(object sender, System.EventArgs e)
        {
            vm.OnActivateClicked(this.TextBoxName.Text, this.TextBoxEmail.Text, this.TextBoxCode.Text);
        }

        private void ViewAddEndpointDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            vm.OnClose();
        }
    }
}
