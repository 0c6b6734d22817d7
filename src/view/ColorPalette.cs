using System.Drawing;

namespace NexusUeDesktop.view
{
    /// <summary>
    /// The colours the views share; DarkBlue is the main form's own colour.
    /// </summary>
    static class ColorPalette
    {
        public static readonly Color Transparent = Color.Transparent;
        public static readonly Color White = Color.White;
        public static readonly Color SysRed = Color.FromArgb(232, 17, 35);
        public static readonly Color LightBlue = Color.FromArgb(110, 126, 214);
        public static readonly Color DarkBlue = Color.FromArgb(75, 92, 196);
        public static readonly Color DarkRed = Color.FromArgb(196, 43, 28);
    }
}
