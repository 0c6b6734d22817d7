/*
 * Styles WinForms buttons by setting their colors and hooking mouse handlers that swap the text
 * color as the pointer enters, leaves, presses and releases. The FlatAppearance colors only show
 * when the button's FlatStyle is Flat, which these methods do not set. The blue and red variants
 * pass palette colors into ApplyBehavior, while the two navigator variants set their colors and
 * handlers directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NexusUeDesktop.view
{
    class FlatButtonBehavior
    {

        /// <summary>
        /// Each call adds four more handlers and never removes any, so applying a behavior twice to
        /// one button leaves both sets attached, and they run in the order they were added.
        /// </summary>
        public static void ApplyBehavior(Button btn, Color BorderColor, Color ForeColor, Color ClickForeColor, Color BackColor, Color ClickBackColor) {
            btn.BackColor = BackColor;
            btn.ForeColor = ForeColor;
            btn.FlatAppearance.BorderColor = BorderColor;
            btn.FlatAppearance.CheckedBackColor = BackColor;
            btn.FlatAppearance.MouseOverBackColor = ClickBackColor;
            btn.FlatAppearance.MouseDownBackColor = ClickBackColor;
            // Press and hover show ClickForeColor; release and leave restore ForeColor.
            btn.MouseDown += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                btn.ForeColor = ClickForeColor;
            });
            btn.MouseUp += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                btn.ForeColor = ForeColor;
            });
            btn.MouseEnter += new System.EventHandler((object sender, EventArgs e) =>
            {
                btn.ForeColor = ClickForeColor;
            });
            btn.MouseLeave += new System.EventHandler((object sender, EventArgs e) =>
            {
                btn.ForeColor = ForeColor;
            });
            // Refresh repaints the button at once with the new colors.
            btn.Refresh();
        }

        public static void ApplyBlueBehavior(Button btn) {
            // At rest: dark blue text on white with a dark blue border; on hover or press: white
            // text on a dark blue background.
            ApplyBehavior(btn, ColorPalette.DarkBlue, ColorPalette.DarkBlue, ColorPalette.White, ColorPalette.White, ColorPalette.DarkBlue);
        }

        public static void ApplyRedBehavior(Button btn) {
            // Same scheme as the blue variant with dark red: dark red text on white, turning white
            // on a dark red background.
            ApplyBehavior(btn, ColorPalette.DarkRed, ColorPalette.DarkRed, ColorPalette.White, ColorPalette.White, ColorPalette.DarkRed);
        }

        /// <summary>
        /// Dark blue button with white text that turns dark blue on a white background under the
        /// pointer. MouseUp keeps the text dark blue, so after a click it still matches the white
        /// hover background.
        /// </summary>
        public static void ApplyNavigatorAboutBehavior(Button btn) {
            btn.BackColor = ColorPalette.DarkBlue;
            btn.ForeColor = ColorPalette.White;
            btn.FlatAppearance.BorderColor = ColorPalette.White;
            btn.FlatAppearance.CheckedBackColor = ColorPalette.White;
            btn.FlatAppearance.MouseOverBackColor = ColorPalette.White;
            btn.FlatAppearance.MouseDownBackColor = ColorPalette.White;
            btn.MouseDown += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                btn.ForeColor = ColorPalette.DarkBlue;
            });
            btn.MouseUp += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                btn.ForeColor = ColorPalette.DarkBlue;
            });
            btn.MouseEnter += new System.EventHandler((object sender, EventArgs e) =>
            {
                btn.ForeColor = ColorPalette.DarkBlue;
            });
            btn.MouseLeave += new System.EventHandler((object sender, EventArgs e) =>
            {
                btn.ForeColor = ColorPalette.White;
            });
            btn.Refresh();
        }

        /// <summary>
        /// Same colors as the about variant, except that MouseUp turns the text back to white even
        /// when the pointer is still over the button.
        /// </summary>
        public static void ApplyNavigatorAddBehavior(Button btn) {
            btn.BackColor = ColorPalette.DarkBlue;
            btn.ForeColor = ColorPalette.White;
            btn.FlatAppearance.BorderColor = ColorPalette.White;
            btn.FlatAppearance.CheckedBackColor = ColorPalette.White;
            btn.FlatAppearance.MouseOverBackColor = ColorPalette.White;
            btn.FlatAppearance.MouseDownBackColor = ColorPalette.White;
            btn.MouseDown += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                btn.ForeColor = ColorPalette.DarkBlue;
            });
            btn.MouseUp += new System.Windows.Forms.MouseEventHandler((object sender, MouseEventArgs e) => {
                btn.ForeColor = ColorPalette.White;
            });
            btn.MouseEnter += new System.EventHandler((object sender, EventArgs e) =>
            {
                btn.ForeColor = ColorPalette.DarkBlue;
            });
            btn.MouseLeave += new System.EventHandler((object sender, EventArgs e) =>
            {
                btn.ForeColor = ColorPalette.White;
            });
            btn.Refresh();
        }
    }
}
