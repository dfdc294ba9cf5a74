/*
 * Supplies the times that can be picked, in 15-minute steps from 00:00 to 11:45, which is 48
 * entries. Each entry pairs the display text with its parsed TimeSpan. The constructor is private,
 * so TimeOptions is the only place instances are made, and each call returns a new list.
 */
using System;
using System.Collections.Generic;

namespace Sandal.WASM.Models
{
    public class TimeOptionValue
    {
        /// <summary>
        /// Derived from timeString when the object is built, but both setters are public, so the
        /// two can later drift apart.
        /// </summary>
        public TimeSpan timeValue { get; set; }
        public string timeString { get; set; }
        /// <summary>
        /// TimeSpan.Parse reads "hh:mm" as hours and minutes, so "01:45" becomes 1 hour 45 minutes;
        /// malformed text throws FormatException.
        /// </summary>
        private TimeOptionValue(string time)
        {
            timeString = time;
            timeValue = TimeSpan.Parse(time);
        }

        /// <summary>
        /// The list is in ascending order, and the entry at index i is i × 15 minutes; for example,
        /// index 7 is 01:45. The last entry is 11:45, so a time of 12:00 or later has no matching
        /// option.
        /// </summary>
        public static List<TimeOptionValue> TimeOptions()
        {
            List<TimeOptionValue> timeOptions = new List<TimeOptionValue>();
            timeOptions.Add(new TimeOptionValue("00:00"));
            timeOptions.Add(new TimeOptionValue("00:15"));
            timeOptions.Add(new TimeOptionValue("00:30"));
            timeOptions.Add(new TimeOptionValue("00:45"));
            timeOptions.Add(new TimeOptionValue("01:00"));
            timeOptions.Add(new TimeOptionValue("01:15"));
            timeOptions.Add(new TimeOptionValue("01:30"));
            timeOptions.Add(new TimeOptionValue("01:45"));
            timeOptions.Add(new TimeOptionValue("02:00"));
            timeOptions.Add(new TimeOptionValue("02:15"));
            timeOptions.Add(new TimeOptionValue("02:30"));
            timeOptions.Add(new TimeOptionValue("02:45"));
            timeOptions.Add(new TimeOptionValue("03:00"));
            timeOptions.Add(new TimeOptionValue("03:15"));
            timeOptions.Add(new TimeOptionValue("03:30"));
            timeOptions.Add(new TimeOptionValue("03:45"));
            timeOptions.Add(new TimeOptionValue("04:00"));
            timeOptions.Add(new TimeOptionValue("04:15"));
            timeOptions.Add(new TimeOptionValue("04:30"));
            timeOptions.Add(new TimeOptionValue("04:45"));
            timeOptions.Add(new TimeOptionValue("05:00"));
            timeOptions.Add(new TimeOptionValue("05:15"));
            timeOptions.Add(new TimeOptionValue("05:30"));
            timeOptions.Add(new TimeOptionValue("05:45"));
            timeOptions.Add(new TimeOptionValue("06:00"));
            timeOptions.Add(new TimeOptionValue("06:15"));
            timeOptions.Add(new TimeOptionValue("06:30"));
            timeOptions.Add(new TimeOptionValue("06:45"));
            timeOptions.Add(new TimeOptionValue("07:00"));
            timeOptions.Add(new TimeOptionValue("07:15"));
            timeOptions.Add(new TimeOptionValue("07:30"));
            timeOptions.Add(new TimeOptionValue("07:45"));
            timeOptions.Add(new TimeOptionValue("08:00"));
            timeOptions.Add(new TimeOptionValue("08:15"));
            timeOptions.Add(new TimeOptionValue("08:30"));
            timeOptions.Add(new TimeOptionValue("08:45"));
            timeOptions.Add(new TimeOptionValue("09:00"));
            timeOptions.Add(new TimeOptionValue("09:15"));
            timeOptions.Add(new TimeOptionValue("09:30"));
            timeOptions.Add(new TimeOptionValue("09:45"));
            timeOptions.Add(new TimeOptionValue("10:00"));
            timeOptions.Add(new TimeOptionValue("10:15"));
            timeOptions.Add(new TimeOptionValue("10:30"));
            timeOptions.Add(new TimeOptionValue("10:45"));
            timeOptions.Add(new TimeOptionValue("11:00"));
            timeOptions.Add(new TimeOptionValue("11:15"));
            timeOptions.Add(new TimeOptionValue("11:30"));
            timeOptions.Add(new TimeOptionValue("11:45"));
            return timeOptions;
        }
    }
}
