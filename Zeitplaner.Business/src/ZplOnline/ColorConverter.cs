using System;
using System.Drawing;

namespace Zeitplaner.Business.ZplOnline
{
	/// <summary>
	/// Konvertiert System.Drawing Color in Web Color
	/// </summary>
    public static class ColorConverter
    {
		/// <summary>
		/// Konvertiert eine Zahl in einen zweistellinen Hex-Wert
		/// </summary>
		/// <param name="number"></param>
		/// <returns></returns>
        public static string ConvertToHex2Digits(int number)
        {
            // Pads to at least two digits; "X" gives upper-case hex, so 10 gives "0A" and 255
            // gives "FF". Values above 255 give three or more digits.
            return String.Format("{0:X}",number).PadLeft(2,'0');
        }

		/// <summary>
		/// Konvertiert ein C# Color zu einen Web-Color
		/// </summary>
		/// <param name="color">Color</param>
		/// <returns>Web-Color</returns>
        public static string ConvertToWebColor(Color color)
        {
            // Alpha is dropped, so a translucent colour comes back opaque from ConvertToColor.
            // Example: R=255, G=128, B=0 gives "#FF8000".
            return string.Format("#{0}{1}{2}", 
                ConvertToHex2Digits(color.R), 
                ConvertToHex2Digits(color.G), 
                ConvertToHex2Digits(color.B));
        }

		/// <summary>
		/// Konvertiert einen Web-Color in einen C#-Color
		/// </summary>
		/// <param name="webColor">Web-Color (#RRGGBB)</param>
		/// <returns>Color</returns>
		public static System.Drawing.Color ConvertToColor(string webColor)
        {
            int red=0;
            int green = 0;
            int blue = 0;

            // Trimming first lets " #FF8000 " still parse.
            if (webColor != null)
                webColor = webColor.Trim();

            // Anything other than seven characters after trimming gives black. The first character
            // is skipped without being checked to be '#'.
            if (!String.IsNullOrEmpty(webColor) && webColor.Length==7)
            {
                string redStr=webColor.Substring(1,2);
                string greenStr=webColor.Substring(3,2);
                string blueStr=webColor.Substring(5,2);

                // A non-hex pair such as "#GG0000" throws FormatException here instead of falling
                // back to black.
                red = Convert.ToInt32(redStr, 16);
                green = Convert.ToInt32(greenStr, 16);
                blue = Convert.ToInt32(blueStr, 16);
            }

            return Color.FromArgb(red, green, blue);
        }
    }
}
