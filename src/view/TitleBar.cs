/*
 * Builds a custom title strip on a form: a logo at the left, a close image at the right edge, and
 * a white title centered between them. The logo and title pass mouse presses to the caller's drag
 * handler, which can be DragForm. DragForm moves the window as if its system caption were pressed.
 * The hover helpers color an image button's background while the pointer is over it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NexusUeDesktop.Properties;

namespace NexusUeDesktop.view
{
    class TitleBar
    {
        public static void AddTitleBar(Form form, string title, Action closeHandler, MouseEventHandler dragHandler)
        {
            var logo = new PictureBox();
            var closeBtn = new PictureBox();
            var titleLabel = new Label();

            logo.Size = new Size(24, 24);
            logo.SizeMode = PictureBoxSizeMode.CenterImage;
            logo.Image = Resources.ic_logo_status_on;
            logo.Location = new Point(1, 1);
            logo.BackColor = ColorPalette.Transparent;
            logo.MouseDown += dragHandler;

            closeBtn.Size = new Size(24, 24);
            closeBtn.SizeMode = PictureBoxSizeMode.CenterImage;
            closeBtn.Image = Resources.ic_x_white;
            // The position is computed once from the form's width at call time. For example, a
            // width of 400 puts the button at x 375, so its 24-pixel box ends at 399.
            closeBtn.Location = new Point(form.Width - 25, 1);
            closeBtn.BackColor = ColorPalette.Transparent;
            // A click anywhere on the image runs closeHandler, and the sender and event arguments
            // are ignored.
            closeBtn.MouseClick += (sender, e) => closeHandler();

            titleLabel.AutoSize = true;
            titleLabel.Name = "LabelTitle";
            titleLabel.Text = title;
            titleLabel.AutoSize = true;
            titleLabel.TextAlign = ContentAlignment.MiddleCenter;
            titleLabel.Font = new Font("Microsoft YaHei", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            titleLabel.ForeColor = ColorPalette.White;
            titleLabel.BackColor = ColorPalette.Transparent;
            // This centers the label across the form and vertically within the 24-pixel row the
            // icons use. For example, a form width of 400 and a label width of 100 give x 150.
            titleLabel.Location = new Point((form.Width - titleLabel.Width) / 2, (24 - titleLabel.Height) / 2);
            titleLabel.MouseDown += dragHandler;

            ApplyCloseButtonBehavior(closeBtn);

            form.Controls.Add(logo);
            form.Controls.Add(closeBtn);
            form.Controls.Add(titleLabel);
        }

        /// <summary>
        /// Drags the form that holds the pressed control, as a press on a caption would.
        /// </summary>
        public static void DragForm(object sender, MouseEventArgs e)
        {
            // Only a left press starts a drag.
            if (e.Button == MouseButtons.Left)
            {
                // Mouse capture is released first so that the caption press sent next reaches the
                // window. That press hands the move to the system's own window-drag loop.
                ViewManageEndpointDialog.ReleaseCapture();
                ViewManageEndpointDialog.SendMessage(((Control)sender).FindForm().Handle, ViewManageEndpointDialog.WM_NCLBUTTONDOWN, ViewManageEndpointDialog.HT_CAPTION, 0);
            }
        }

        public static void ApplyCloseButtonBehavior(PictureBox picbtn)
        {
            // Handlers are added, not replaced, so applying this twice to one button attaches a
            // second pair that sets the same colors.
            picbtn.MouseEnter += (sender, e) => picbtn.BackColor = ColorPalette.SysRed;
            picbtn.MouseLeave += (sender, e) => picbtn.BackColor = ColorPalette.Transparent;
        }

        public static void ApplyMinimizeButtonBehavior(PictureBox picbtn)
        {
            picbtn.MouseEnter += (sender, e) => picbtn.BackColor = ColorPalette.LightBlue;
            picbtn.MouseLeave += (sender, e) => picbtn.BackColor = ColorPalette.Transparent;
        }
    }
}
