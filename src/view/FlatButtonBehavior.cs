using System;
using System.Drawing;
using System.Windows.Forms;

namespace NexusUeDesktop.view
{
    class FlatButtonBehavior
    {

        /// <summary>
        /// Each call adds more handlers, so applying this twice to one button stacks duplicate
        /// handlers.
        /// </summary>
        public static void ApplyBehavior(Button btn, Color BorderColor, Color ForeColor, Color ClickForeColor, Color BackColor, Color ClickBackColor) {
            Color ForeC = ForeColor;
            Color ClickForeC = ClickForeColor;

            btn.BackColor = BackColor;
            btn.ForeColor = ForeC;
            btn.FlatAppearance.BorderColor = BorderColor;
            btn.FlatAppearance.CheckedBackColor = BackColor;
            btn.FlatAppearance.MouseOverBackColor = ClickBackColor;
            btn.FlatAppearance.MouseDownBackColor = ClickBackColor;
            // Press and hover both show the click colour; release and leave restore the normal
            // colour.
            btn.MouseDown += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                btn.ForeColor = ClickForeC;
            });
            btn.MouseUp += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                btn.ForeColor = ForeC;
            });
            btn.MouseEnter += new System.EventHandler((object sender, EventArgs e) =>
            {
                btn.ForeColor = ClickForeC;
            });
            btn.MouseLeave += new System.EventHandler((object sender, EventArgs e) =>
            {
                btn.ForeColor = ForeC;
            });
            btn.Refresh();
        }

        public static void ApplyBlueBehavior(Button btn) {
            ApplyBehavior(btn, ColorPalette.DarkBlue, ColorPalette.DarkBlue, ColorPalette.White, ColorPalette.White, ColorPalette.DarkBlue);
        }

        public static void ApplyRedBehavior(Button btn) {
            ApplyBehavior(btn, ColorPalette.DarkRed, ColorPalette.DarkRed, ColorPalette.White, ColorPalette.White, ColorPalette.DarkRed);
        }

        /// <summary>
        /// Release keeps dark blue, unlike the Add version, which goes back to white; the text
        /// turns white only when the pointer leaves.
        /// </summary>
        public static void ApplyNavigatorAboutBehavior(Button btn) {
            Button nBtn;
            nBtn = btn;
            nBtn.BackColor = ColorPalette.DarkBlue;
            nBtn.ForeColor = ColorPalette.White;
            nBtn.FlatAppearance.BorderColor = ColorPalette.White;
            nBtn.FlatAppearance.CheckedBackColor = ColorPalette.White;
            nBtn.FlatAppearance.MouseOverBackColor = ColorPalette.White;
            nBtn.FlatAppearance.MouseDownBackColor = ColorPalette.White;
            nBtn.MouseDown += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                nBtn.ForeColor = ColorPalette.DarkBlue;
            });
            nBtn.MouseUp += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                nBtn.ForeColor = ColorPalette.DarkBlue;
            });
            nBtn.MouseEnter += new System.EventHandler((object sender, EventArgs e) =>
            {
                nBtn.ForeColor = ColorPalette.DarkBlue;
            });
            nBtn.MouseLeave += new System.EventHandler((object sender, EventArgs e) =>
            {
                nBtn.ForeColor = ColorPalette.White;
            });
            nBtn.Refresh();
        }

        /// <summary>
        /// Same as the About button, except that releasing the mouse turns the text white again.
        /// </summary>
        public static void ApplyNavigatorAddBehavior(Button btn) {
            Button nBtn;
            nBtn = btn;
            nBtn.BackColor = ColorPalette.DarkBlue;
            nBtn.ForeColor = ColorPalette.White;
            nBtn.FlatAppearance.BorderColor = ColorPalette.White;
            nBtn.FlatAppearance.CheckedBackColor = ColorPalette.White;
            nBtn.FlatAppearance.MouseOverBackColor = ColorPalette.White;
            nBtn.FlatAppearance.MouseDownBackColor = ColorPalette.White;
            nBtn.MouseDown += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                nBtn.ForeColor = ColorPalette.DarkBlue;
            });
            nBtn.MouseUp += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                nBtn.ForeColor = ColorPalette.White;
            });
            nBtn.MouseEnter += new System.EventHandler((object sender, EventArgs e) =>
            {
                nBtn.ForeColor = ColorPalette.DarkBlue;
            });
            nBtn.MouseLeave += new System.EventHandler((object sender, EventArgs e) =>
            {
                nBtn.ForeColor = ColorPalette.White;
            });
            nBtn.Refresh();
        }
    }
}
