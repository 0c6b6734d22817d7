/*
 * Shows the empty-state page with a title bar. Its minimize and close pictures forward their
 * clicks to the view model. SetVm must supply that view model before any click, because both
 * handlers use it without a null check.
 */
using System.Windows.Forms;
using NexusUeDesktop.viewmodel;

namespace NexusUeDesktop.view
{
    /// <summary>
    /// Tells that no endpoint is set up yet and where to add one.
    /// </summary>
    public partial class ViewNoEndpointIndication : UserControl, IView
    {
        private ViewModelNoEndpointIndication vm;

        public ViewNoEndpointIndication()
        {
            InitializeComponent();
            TitleBar.ApplyMinimizeButtonBehavior(this.PictureMinimize);
            TitleBar.ApplyCloseButtonBehavior(this.PictureClose);
        }

        public void SetVm(ViewModelNoEndpointIndication vm)
        {
            this.vm = vm;
        }

        public void SetDragHandler(MouseEventHandler handler)
        {
            // Each call adds another subscriber, so every handler passed in runs when the title
            // bar panel is pressed.
            this.PanelTop.MouseDown += handler;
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
