/*
 * Static conversion helpers: parse comma-separated red,green,blue text into a Color, round-trip
 * strings through UTF-8 and Base64, and report the current local offset from UTC in hours.
 */
using System;
using System.Text;
using System.Drawing;

namespace Zeitplaner.Data
{
    public static class ConvertHelper
    {
        public static Color StringToColor(string value, IFormatProvider provider)
        {
            // Needs at least three comma-separated parts, and any beyond the third are ignored.
            // For example, "255,128,0" gives Color.FromArgb(255,128,0) with alpha 255. Fewer parts
            // throw IndexOutOfRangeException, and components outside 0–255 make FromArgb throw.
            string[] v = value.Split(',');
            int red = 0, green = 0, blue = 0;
            red = Convert.ToInt32(v[0], provider);
            green = Convert.ToInt32(v[1], provider);
            blue = Convert.ToInt32(v[2], provider);

            return Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Base64 of the string's UTF-8 bytes; Base64ToString reverses it exactly.
        /// </summary>
        public static string StringToBase64(string s)
        {
            return Convert.ToBase64String(StringToByteArray(s));
        }

        public static string Base64ToString(string s)
        {
            return ByteArrayToString(Convert.FromBase64String(s));
        }

        private static byte[] StringToByteArray(string str)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            return encoding.GetBytes(str);
        }

        private static string ByteArrayToString(byte[] arr)
        {
            System.Text.UTF8Encoding enc = new System.Text.UTF8Encoding();
            return enc.GetString(arr);
        }

        /// <summary>
        /// Get diff to UTC
        /// </summary>
        public static double GetTimeZoneDiffToUtc
        {
            get 
            { 
                DateTime now = DateTime.Now;
                // Local time minus its UTC equivalent, so a zone at UTC+2 yields 2.0; daylight
                // saving in effect at the moment of the call is included.
                return (now - now.ToUniversalTime()).TotalHours;
            }
        }
    }
}
