namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Defines the contract for types that have associated internal streams.
    /// </summary>
    internal interface StreamSet
    {
        long Number { get; set; }

        /// <summary>
        /// saveContext is typed as object, so each implementation casts it to the context type it
        /// expects.
        /// </summary>
        bool ProcessObject(object saveContext);

        long AssignObjectNumber(object saveContext, long objectNumber);

        /// <summary>
        /// Each numbering and writing operation has a checked form and a NoCheck form, and
        /// implementations must provide both.
        /// </summary>
        long AssignObjectNumberNoCheck(object saveContext, long objectNumber);

        /// <summary>
        /// Writes the object at the specified object number.
        /// </summary>
        /// <param name="objectNumber">The object number to write.</param>
        void Write(object saveContext, long objectNumber);

        /// <summary>
        /// Writes the object at the specified object number without performing a check.
        /// </summary>
        /// <param name="objectNumber">The object number to write.</param>
        void WriteNoCheck(object saveContext, long objectNumber);
    }
}
