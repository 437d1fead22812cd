/*
 * Resolves one shared time zone from an id in the app settings, looking it up only when Default is
 * first read.
 */
using System;
using Lazy = System.Lazy<System.TimeZoneInfo>;

namespace Now.Business
{
    public static class TimeZoneHelper
    {
        /// <summary>
        /// If the id is unknown, the lookup throws on the first read, and this Lazy keeps
        /// rethrowing that error on later reads.
        /// </summary>
        private static readonly Lazy DefaultTimeZone = new Lazy(
            () => TimeZoneInfo.FindSystemTimeZoneById(
                Now.Entities.NowWebConfig.DefaultTimeZone(
                    DraririxKernel.DraririxConfig.AppSettings)));
        public static TimeZoneInfo Default {get{return DefaultTimeZone.Value ;}}
    }
}
