/*
 * Reads an XML stream into an XmlDocument and hands it to ActionService, which extracts a trimmed
 * attribute string and a flattened list of named entries; the editor keeps both behind its
 * ConnectAssistant and ClearDatabase properties. Instances come either from the stream
 * constructor, which parses directly, or from static factories that open a file or take a stream
 * and dispose it afterwards.
 */
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ActionEditor
    {
        bool registryVector = true;
        string valuesDisposed = "";
        string urlDisposed = null;
        VectorFactory messageInitialized;


        internal ActionEditor()
        {
            valuesDisposed = "";
        }
        internal ActionEditor(Stream currentSession)
        {
            valuesDisposed = "";
            InsertPackage(currentSession);
        }

        internal string HideAssistant
        {
            get { return valuesDisposed; }
            set { valuesDisposed = value; }
        }

        internal string ConnectAssistant
        {
            get { return urlDisposed; }
        }

        internal VectorFactory ClearDatabase
        {
            get { return messageInitialized; }
        }

        /// <summary>
        /// Opens the file read-only with shared read access and passes the path on, so the
        /// FileStream is disposed once parsing ends, whether parsing succeeds or throws.
        /// </summary>
        internal static ActionEditor TestDeployment(string currentSession)
        {
            FileStream currentComponent = new FileStream(currentSession, FileMode.Open, FileAccess.Read, FileShare.Read);
            return ConnectDisk(currentSession, currentComponent);
        }
        internal static ActionEditor ConnectDisk(Stream currentSession)
        {
            return ConnectDisk("", currentSession);
        }
        /// <summary>
        /// The stream is disposed in the finally block whenever the name is not null. The
        /// Stream-only overload passes an empty name, which is not null, so the caller's stream is
        /// disposed there too. Parse errors are rethrown unchanged.
        /// </summary>
        internal static ActionEditor ConnectDisk(string currentSession, Stream valuesDisposed)
        {
            ActionEditor document = new ActionEditor();
            try
            {
                document.InsertPackage(valuesDisposed);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (currentSession != null)
                {
                    valuesDisposed.Dispose();
                }
            }
            return document;
        }
        public void NavigateProject()
        {
            ClonePackage(true);
        }

        protected void ClonePackage(bool currentSession)
        {
            if (!registryVector && valuesDisposed != "")
            {
                registryVector = true;
            }
        }

        /// <summary>
        /// ConnectAssistant has to run before the service's properties are read, because it is what
        /// fills them; either result stays null when the XML lacks the matching node.
        /// </summary>
        protected void InsertPackage(Stream currentSession)
        {
            XmlDocument document = new XmlDocument();
            document.Load(currentSession);
            ActionService service = new ActionService(document);
            service.ConnectAssistant();
            messageInitialized = service.UncheckAssembly;
            urlDisposed = service.HideAssistant;
        }
    }
}
