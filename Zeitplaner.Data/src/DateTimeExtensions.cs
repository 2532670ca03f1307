/*
 * Truncates DateTime values, nullable ones included, to whole seconds while keeping their Kind, so
 * synchronised times compare without milliseconds.
 */
using System;

namespace Zeitplaner.Data
{
    /// <summary>
    /// Zeitvergleiche beim Synchronisieren ohne Millisekunden
    /// </summary>
    public static class DateTimeExtensions
    {
        public static DateTime RemoveMiSecs(this DateTime date)
        {
            // Example: 12:00:05.750 carries a 7,500,000-tick remainder, which is dropped to give
            // 12:00:05.
            return new DateTime(date.Ticks - date.Ticks % TimeSpan.TicksPerSecond, date.Kind);
        }

        public static DateTime? RemoveMiSecs(this DateTime? date)
        {
            return date.HasValue ? date.Value.RemoveMiSecs() : date;
        }
    }
}
