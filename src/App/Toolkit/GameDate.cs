using System;
using System.Runtime.InteropServices;

namespace App.Toolkit
{
    /// <summary>
    /// A calendar day (year, month 1-12, day 1-31) as the statistics, scores and options store it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GameDate
    {
        public int Year;

        public sbyte Month;

        public sbyte Day;

        public GameDate(int year, sbyte month, sbyte day)
        {
            Year = year;
            Month = month;
            Day = day;
        }

        private GameDate(DateTime date)
            : this(date.Year, (sbyte)date.Month, (sbyte)date.Day)
        {
        }

        /// <summary>Today (local time).</summary>
        public static GameDate f()
        {
            return new GameDate(DateTime.Today);
        }

        public static GameDate G() => f();

        public static GameDate GetCurrent() => f();

        /// <summary>The day as a DateTime (midnight); the date must be valid.</summary>
        public DateTime Apply()
        {
            return new DateTime(Year, Month, Day);
        }

        /// <summary>The day the given number of days later (earlier when negative).</summary>
        public GameDate a(int days)
        {
            return new GameDate(Apply().AddDays(days));
        }

        /// <summary>The day before.</summary>
        public GameDate E()
        {
            return a(-1);
        }

        /// <summary>Same day.</summary>
        public bool A(GameDate other)
        {
            return Year == other.Year && Month == other.Month && Day == other.Day;
        }

        /// <summary>
        /// True for a real calendar day in minYear or later; a day after today passes only when
        /// allowFuture is set.
        /// </summary>
        public bool A(int minYear, bool allowFuture)
        {
            if (Year < Math.Max(minYear, 1) || Year > 9999 || Month < 1 || Month > 12 || Day < 1 || Day > DateTime.DaysInMonth(Year, Month))
            {
                return false;
            }
            return allowFuture || CompareTo(f()) <= 0;
        }

        public bool Check(int minYear, bool allowFuture) => A(minYear, allowFuture);

        /// <summary>The century of a year (2024 gives 20).</summary>
        public static int B(int year)
        {
            return year / 100;
        }

        /// <summary>The last two digits of a year ("24" for 2024).</summary>
        public static string b(int year)
        {
            return (year % 100).ToString("00");
        }

        private int CompareTo(GameDate other)
        {
            if (Year != other.Year)
            {
                return Year.CompareTo(other.Year);
            }
            if (Month != other.Month)
            {
                return Month.CompareTo(other.Month);
            }
            return Day.CompareTo(other.Day);
        }

        public static bool operator ==(GameDate left, GameDate right) => left.A(right);

        public static bool operator !=(GameDate left, GameDate right) => !left.A(right);

        public override bool Equals(object obj) => obj is GameDate other && A(other);

        public override int GetHashCode() => (Year * 16 + Month) * 32 + Day;

        public static bool operator >(GameDate left, GameDate right) => left.CompareTo(right) > 0;

        public static bool operator <(GameDate left, GameDate right) => left.CompareTo(right) < 0;

        public static bool operator >=(GameDate left, GameDate right) => left.CompareTo(right) >= 0;

        public static bool operator <=(GameDate left, GameDate right) => left.CompareTo(right) <= 0;

        /// <summary>yyyy-mm-dd.</summary>
        public override string ToString()
        {
            return Year.ToString("0000") + "-" + Month.ToString("00") + "-" + Day.ToString("00");
        }
    }
}
