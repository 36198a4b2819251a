using System;
using System.Security;
using System.Security.Permissions;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Provides time zone information for the current machine.
	/// </summary>
	internal class ClientFactory
    {
        //do not use
        public ClientFactory(){}

        /// <summary>
        /// Uses the machine's current time zone rules for the given date, daylight saving included.
        /// </summary>
        internal static TimeSpan JoinConnection(DateTime time)
        { 
            return System.TimeZone.CurrentTimeZone.GetUtcOffset(time);
        }
	}
}
