/*
 * Holds one parsed record: a value, a flag set, a counted array of ushort values, and an optional
 * trailing value that is present only when the flag set has the nextNames bit. EditTreeNode fills
 * an existing instance from the stream's current position and reads the fields strictly in that
 * order.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ComponentLayout : OtfTable
    {
        internal ComponentLayout()
            : base()
        {
        }

        protected ushort nextLog;
        protected ClientSite syncObjectCollection;
        protected ushort url;
        protected ushort[] colorDisposed;
        protected ushort urlCollection;

        internal ushort GenerateAssistant
        {
            get { return nextLog; }
            set { nextLog = value; }
        }

        internal ClientSite BatchBuildWindow
        {
            get { return syncObjectCollection; }
            set { syncObjectCollection = value; }
        }

        internal ushort ChangeSymbol
        {
            get { return url; }
            set { url = value; }
        }
        internal ushort[] ShowStore
        {
            get { return colorDisposed; }
            set { colorDisposed = value; }
        }

        internal ushort CleanDirectory
        {
            get { return urlCollection; }
            set { urlCollection = value; }
        }

        /// <summary>
        /// Every read passes the instance's isValid field by ref so the reads can update it. The
        /// array length comes from the count read just before it, so a count of zero yields an
        /// empty array.
        /// </summary>
        internal static void EditTreeNode(ComponentLayout currentSession, Stream valuesDisposed)
        {
            currentSession.nextLog = OtfTable.ListMethod(valuesDisposed, ref currentSession.isValid);
            currentSession.syncObjectCollection = (ClientSite)OtfTable.ListMethod(valuesDisposed, ref currentSession.isValid);
            currentSession.url = OtfTable.ListMethod(valuesDisposed, ref currentSession.isValid);
            currentSession.colorDisposed = new ushort[currentSession.url];
            OtfTable.PrintGroup(valuesDisposed, currentSession.colorDisposed, ref currentSession.isValid);
            // Example: flags with the nextNames bit set cause one more value to be read into
            // CleanDirectory; otherwise CleanDirectory stays 0 and reading stops after the array.
            if ((currentSession.BatchBuildWindow & ClientSite.nextNames) == ClientSite.nextNames)
            {
                currentSession.urlCollection = OtfTable.ListMethod(valuesDisposed, ref currentSession.isValid);
            }
        }
    }
}
