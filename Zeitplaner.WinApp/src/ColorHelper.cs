using System.Drawing;

namespace Zeitplaner.WinApp
{
    public static class ColorHelper
    {
        /// <summary>
        /// Komplementärfarbe: jeder Kanal 255 minus Wert, Alpha bleibt.
        /// </summary>
        public static Color Invert(Color color)
        {
            return Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
        }
    }
}
