/*
 * Returns the local time zone's offset from UTC at the given moment, including any daylight saving
 * shift the system applies.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StoreLoader
    {
        public StoreLoader()
        {
        }

        internal static TimeSpan ExitWindow(DateTime dateTime)
        {
            return TimeZone.CurrentTimeZone.GetUtcOffset(dateTime);
        }
    }
}
