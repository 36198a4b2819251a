/*
 * Data holder for one leaf field produced by GroupDesigner.ClonePackage. It holds the field's full
 * joined name, either a single string value or an array of string values, and six long values read
 * from the field dictionary.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DeploymentProvider
    {
        internal DeploymentProvider()
        {
        }

        /// <summary>
        /// The strings start null. GroupDesigner sets ClonePackage for every leaf, and sets exactly
        /// one of InsertPackage or EnableForm, depending on whether the value entry is an array.
        /// </summary>
        string currentSession = null;
        string valuesDisposed = null;
        string[] urlDisposed = null;

        /// <summary>
        /// All six long values start at long.MaxValue and keep it until they are assigned.
        /// </summary>
        long messageInitialized = long.MaxValue;
        long nextNames = long.MaxValue;
        long wrapperLength = long.MaxValue;
        long urlCache = long.MaxValue;
        long variableHeader = long.MaxValue;
        long sessionID = long.MaxValue;
        PDFCosArray nameCount = null;

        internal string ClonePackage
        {
            get { return currentSession; }
            set { currentSession = value; }
        }

        internal string InsertPackage
        {
            get { return valuesDisposed; }
            set { valuesDisposed = value; }
        }

        internal string[] EnableForm
        {
            get { return urlDisposed; }
            set { urlDisposed = value; }
        }

        internal long ClearSymbol
        {
            get { return messageInitialized; }
            set { messageInitialized = value; }
        }

        internal long SearchRegistry
        {
            get { return nextNames; }
            set { nextNames = value; }
        }

        internal long ClearTreeNode
        {
            get { return wrapperLength; }
            set { wrapperLength = value; }
        }

        internal long RebuildDeployment
        {
            get { return urlCache; }
            set { urlCache = value; }
        }

        internal long Change
        {
            get { return variableHeader; }
            set { variableHeader = value; }
        }
        internal long ExtractContext
        {
            get { return sessionID; }
            set { sessionID = value; }
        }


        internal PDFCosArray RebuildProcess
        {
            get { return nameCount; }
            set { nameCount = value; }
        }
    }
}
