namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    /// <summary>
    /// Provides time zone helpers.
    /// </summary>
    internal class AssistantType
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AssistantType" /> class.
        /// </summary>
        public AssistantType()
        {
        }

        /// <summary>
        /// Gets the local time zone's UTC offset for the specified date.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns>
        /// TimeSpan.
        /// </returns>
        internal static TimeSpan DisconnectBookmark(DateTime date)
        {
            // The offset comes from the machine's current time zone settings, including any
            // daylight-saving rule that applies on that date.
            return TimeZone.CurrentTimeZone.GetUtcOffset(date);
        }
    }
}
