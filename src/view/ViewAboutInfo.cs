/*
 * A user control that shows the product name, the running version and a link, and forwards
 * title-bar button and link clicks to ViewModelAboutInfo.
 */
using System.Windows.Forms;
using NexusUeDesktop.viewmodel;

namespace NexusUeDesktop.view
{
    /// <summary>
    /// The product's name, version and link.
    /// </summary>
    public partial class ViewAboutInfo : UserControl, IView
    {
        private ViewModelAboutInfo vm;

        public ViewAboutInfo()
        {
            InitializeComponent();
            TitleBar.ApplyMinimizeButtonBehavior(this.PictureMinimize);
            TitleBar.ApplyCloseButtonBehavior(this.PictureClose);
            this.LabelVersion.Text = "版本 " + Application.ProductVersion;
        }

        /// <summary>
        /// Must be called before any click, since every handler calls into vm.
        /// </summary>
        public void SetVm(ViewModelAboutInfo vm)
        {
            this.vm = vm;
        }

        /// <summary>
        /// Dragging starts only from the top strip, the panel that holds the title buttons.
        /// </summary>
        public void SetDragHandler(MouseEventHandler handler)
        {
            this.PanelTop.MouseDown += handler;
        }

        private void LinkHome_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the label's displayed text, so the view model receives exactly the link text
            // that is shown.
            vm.OnLinkClicked(this.LinkHome.Text);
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
