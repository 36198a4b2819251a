using DevExpress.XtraEditors;
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents an error that occurs in a deployment context.
    /// </summary>
    public class DeploymentContext : DialogToken
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentContext"/> class with the specified message and inner exception.
        /// </summary>
        /// <param name="wrapperSet">The message that describes the error.</param>
        /// <param name="colorInitialized">The exception that is the cause of the current exception, or null.</param>
        internal DeploymentContext(string wrapperSet, Exception colorInitialized) : base(wrapperSet, colorInitialized) { }

        /// <summary>
        /// Initializes the new instance of the <see cref="DeploymentContext"/> class with the specified message.
        /// </summary>
        /// <param name="wrapperSet">The message that describes the error.</param>
        internal DeploymentContext(string wrapperSet) : this(wrapperSet, null) { }
        #endregion
    }
}
