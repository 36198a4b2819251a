/*
 * Gives the local time zone's offset from UTC at a given date, so any daylight saving in effect on
 * that date is counted.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Color;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AspectProvider
    {
        public AspectProvider()
        { }

        internal static TimeSpan CleanVector(DateTime dt)
        {
            return TimeZone.CurrentTimeZone.GetUtcOffset(dt);
        }
    }
}
