// Stand-in for the maker's kernel library: only the members this project calls.
using System;

namespace DraririxKernel.Extensions
{
    /// <summary>A moment as whole numbers: Date counts days since 1 January of year 1, Time is the hour of the day.</summary>
    public struct IntDateTime
    {
        public int Date;
        public int Time;
    }

    public static class DateTimeExtensions
    {
        public static IntDateTime ToIntDateTime(this DateTime value)
        {
            return new IntDateTime { Date = (int)(value.Date.Ticks / TimeSpan.TicksPerDay), Time = value.Hour };
        }
    }
}
