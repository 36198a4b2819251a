/*
 * Loads settings XML from a file or stream and keeps what MethodEditor extracts from it: a
 * flattened list of entries, the raw filter nodes and a trimmed attribute string. LoadOutline
 * opens the file and hands it to ToggleBitmap, which builds an empty instance and then fills it
 * through ListActivity. The three result properties stay null until ListActivity has run. Any
 * section missing from the XML leaves its property null.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class DockingPaneInfo
    {
        private bool LimitReference;
        private string SComments;
        private string Sexclude;
        private ConnectionResolver Doptions;
        private List<XmlNode> xmldataoptimization;

        internal DockingPaneInfo()
        {
            LimitReference =  QueueHelper.SearchFile(24125) != 0;
            SComments = "";
        }

        /// <summary>
        /// Parses the stream at once but, unlike ToggleBitmap, never disposes it, so the caller
        /// keeps ownership.
        /// </summary>
        internal DockingPaneInfo(Stream helpergenerator)
        {
            this.LimitReference =  QueueHelper.SearchFile(24129) != 0;
            SComments = "";

            ListActivity(helpergenerator);
        }
        #region Internal Members
        internal string ToggleAssistant
        {
            get
            {
                return SComments;
            }

            set
            {
                SComments = value;
            }
        }

        internal string BuildFile
        {
            get
            {
                return Sexclude;
            }
        }

        internal ConnectionResolver DeleteDomain
        {
            get
            {
                return Doptions;
            }
        }

        internal List<XmlNode> DeployEditor
        {
            get
            {
                return xmldataoptimization;
            }
        }

        internal static DockingPaneInfo LoadOutline(string helperAction)
        {
            // Mode, access and share flags come from QueueHelper lookups. ToggleBitmap closes the
            // stream because the path passed along is non-null.
            System.IO.FileStream helperIgnorePlacement = new System.IO.FileStream(helperAction, ( FileMode)QueueHelper.SearchFile(24101), ( FileAccess)QueueHelper.SearchFile(24105), ( FileShare)QueueHelper.SearchFile(24109));
            return ToggleBitmap(helperAction, helperIgnorePlacement);
        }

        internal static DockingPaneInfo ToggleBitmap(Stream helperGenerator)
        {
            return ToggleBitmap("", helperGenerator);
        }

        /// <summary>
        /// The stream is disposed whenever settingsAssistant is non-null, including the empty
        /// string passed by the one-argument overload, so only a direct call with null leaves it
        /// open. The rethrow keeps the original exception while the finally block still runs.
        /// </summary>
        internal static DockingPaneInfo ToggleBitmap(string settingsAssistant, Stream helperGenerator)
        {
            DockingPaneInfo settingsLayout = new DockingPaneInfo();
            try
            {
                settingsLayout.ListActivity(helperGenerator);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (settingsAssistant != null)
                {
                    helperGenerator.Dispose();
                }
            }

            return settingsLayout;
        }
        #endregion
        #region Public Members
        public void IncreaseXmlFile()
        {
            OpenNetwork(QueueHelper.SearchFile(24113) != 0);
        }
        #endregion
        #region "Protected Methods"
        protected void ListActivity(Stream helperGenerator)
        {
            GARSALIX.Components.PDF4NET.Core.Xml.XmlDocument helperVisitor = new GARSALIX.Components.PDF4NET.Core.Xml.XmlDocument();
            helperVisitor.Load(helperGenerator);
            MethodEditor helperManager = new MethodEditor(helperVisitor);
            helperManager.DeleteDomain();
            // Copies the editor's results; each stays null when DeleteDomain found no matching
            // section.
            this.Doptions = helperManager.ToggleDialog;
            this.xmldataoptimization = helperManager.ToggleAssistant;
            this.Sexclude = helperManager.BuildFile;
            helperVisitor = null;
        }
        #endregion
    }

}
