using System;

namespace App.Toolkit
{
    /// <summary>A time of day (hour 0-23, minute).</summary>
    public struct ClockTime
    {
        public int Hour;

        public int Minute;

        /// <summary>The time now (local).</summary>
        public static ClockTime a()
        {
            DateTime now = DateTime.Now;
            return new ClockTime { Hour = now.Hour, Minute = now.Minute };
        }
    }
}
