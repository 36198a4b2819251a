/*
 * Returns the local time zone's offset from UTC in effect at the given date and time.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System;

    internal class ViewTree
    {
        public ViewTree()
        {
        }
        
        internal static System.TimeSpan ShowPane(System.DateTime dateTime)
        {
            return TimeZone.CurrentTimeZone.GetUtcOffset(dateTime);
        }
    }
}
