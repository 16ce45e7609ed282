/*
 * Formats dates and times with underscores as separators so the text can be used in file names.
 * Dates use dd_MM_yyyy and times use HH_mm_ss on a 24-hour clock, with each part zero-padded. The
 * Current helpers choose the UTC or local clock and feed the extension formatters.
 */
using System;
using Tech.General;

namespace StickCricket.Logic.Utility
{
    public static class DateTimeUtility
    {
        private const string DateFormat = "dd_MM_yyyy";
        private const string TimeFormat = "HH_mm_ss";

        public static string GetCurrentDateInFileSafeFormatForUTC() => ToFileSafeDateFormat(DateTime.UtcNow);
        public static string GetCurrentTimeInFileSafeFormatForUTC()=> ToFileSafeTimeFormat(DateTime.UtcNow);
        public static string GetCurrentDateInFileSafeFormatForLocalTime() => ToFileSafeDateFormat(DateTime.Now);
        public static string GetCurrentTimeInFileSafeFormatForLocalTime() => ToFileSafeTimeFormat(DateTime.Now);

        public static string ToFileSafeDateFormat(this DateTime dateTime) => dateTime.ToString(DateFormat);

        public static string ToFileSafeTimeFormat(this DateTime dateTime) => dateTime.ToString(TimeFormat);

        /// <summary>
        /// The double underscore separates the date half from the time half.
        /// </summary>
        public static string ToFileSafeDateTimeFormat(this DateTime dateTime) => dateTime.ToString("dd_MM_yyyy__HH_mm_ss");
        
    }
}
