/*
 * Reads a PDF-structured stream with PaneScope, takes the dictionary stored under the FDF key and
 * walks its Fields array. The walk produces one DeploymentProvider per leaf field in the
 * SolutionEventArgs list exposed by HideAssistant. Static factories open a file or take a stream.
 * NavigateProject parses the stream, then ClonePackage recurses through Kids arrays, building each
 * leaf's full name by joining the ancestors' names with the ToggleFile(24372) separator.
 */
using System.IO;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class GroupDesigner
    {
        string currentSession = "";
        SolutionEventArgs valuesDisposed;
        string urlDisposed = null;


        /// <summary>
        /// Protected, so instances are created through the static factories, which set the name
        /// before parsing starts.
        /// </summary>
        protected GroupDesigner()
        {
            currentSession = "";
            valuesDisposed = new SolutionEventArgs();
        }

        internal string UncheckAssembly
        {
            get { return currentSession; }
            set { currentSession = value; }
        }

        public SolutionEventArgs HideAssistant
        {
            get { return valuesDisposed; }
        }

        internal string ConnectAssistant
        {
            get { return urlDisposed; }
        }

        /// <summary>
        /// The FileStream opened here is handed on together with its path, and NavigateProject
        /// disposes it because that name is non-empty.
        /// </summary>
        public static GroupDesigner ClearDatabase(string currentSession)
        {
            FileStream currentComponent = new FileStream(currentSession, FileMode.Open, FileAccess.Read, FileShare.Read);
            return TestDeployment(currentSession, currentComponent);
        }

        internal static GroupDesigner TestDeployment(Stream currentSession)
        {
            return TestDeployment("", currentSession);
        }

        /// <summary>
        /// The name decides stream ownership. NavigateProject disposes the stream only when the
        /// name is non-empty, so the Stream-only overload, which passes an empty name, leaves the
        /// caller's stream open. Parse exceptions are rethrown unchanged.
        /// </summary>
        internal static GroupDesigner TestDeployment(string currentSession, Stream valuesDisposed)
        {
            GroupDesigner document = new GroupDesigner();
            document.UncheckAssembly = currentSession;
            try
            {
                document.NavigateProject(valuesDisposed);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (currentSession != null)
                {
                    document.ConnectDisk();
                }
            }
            return document;
        }

        internal void ConnectDisk()
        {
        }

        /// <summary>
        /// The stream's position before parsing is passed to AttachBitmap, and the four parser
        /// calls run before ToggleToolbox is read. When the Fields array is absent, no fields are
        /// added.
        /// </summary>
        private void NavigateProject(Stream currentSession)
        {
            long position = currentSession.Position;
            PaneScope parser = new PaneScope(currentSession);
            bool position2 = parser.AttachBitmap(position);
            parser.OpenToolbar();
            parser.ReduceDeployment();
            parser.ToggleDockingPane();
            PDFCosDictionary groupCreationEvent = parser.ToggleToolbox[PDFNames.FDF] as PDFCosDictionary;
            if (groupCreationEvent != null)
            {
                PDFCosArray acceleratorRunning = (groupCreationEvent[PDFNames.Fields]) as PDFCosArray;
                if (acceleratorRunning != null)
                {
                    ClonePackage(acceleratorRunning, AddinList.ToggleFile(15), valuesDisposed);
                }
            }
            urlDisposed = groupCreationEvent.AllocateVector(AddinList.ToggleFile(14), "");
            if (this.currentSession != "")
            {
                currentSession.Dispose();
            }
        }

        /// <summary>
        /// Recursive flattening. The root call passes ToggleFile(15) as the prefix, which marks
        /// top-level fields so their names are used without a prefix. Example: field "a" with kid
        /// "b" gives the leaf name "a"+separator+"b". A field with a missing or empty Kids array is
        /// a leaf; a parent's own values are not recorded.
        /// </summary>
        internal void ClonePackage(PDFCosArray currentSession, string valuesDisposed, SolutionEventArgs urlDisposed)
        {
            for (int i = 0; i < currentSession.Length; i++)
            {
                PDFCosDictionary dictionary = currentSession[i] as PDFCosDictionary;
                string keyValueAsString = dictionary.AllocateVector(AddinList.ToggleFile(22723), "");


                if (valuesDisposed != AddinList.ToggleFile(15))
                {
                    keyValueAsString = valuesDisposed + AddinList.ToggleFile(24372) + keyValueAsString;
                }

                var childrenArray = (dictionary[PDFNames.Kids]) as PDFCosArray;

                if ((childrenArray != null) && (childrenArray.Length != 0))
                {
                    ClonePackage(childrenArray, keyValueAsString, urlDisposed);
                }
                else
                {
                    DeploymentProvider fieldCreationEvent = new DeploymentProvider();
                    fieldCreationEvent.ClonePackage = keyValueAsString;
                    // When the V entry is an array, each element is stored via ToString in
                    // EnableForm and InsertPackage stays null; otherwise V is read as a string
                    // into InsertPackage.
                    PDFCosArray parentArray = (dictionary[PDFNames.V]) as PDFCosArray;
                    if (parentArray != null)
                    {
                        fieldCreationEvent.EnableForm = new string[parentArray.Length];
                        for (int j = 0; j < parentArray.Length; j++)
                        {
                            fieldCreationEvent.EnableForm[j] = parentArray[j].ToString();
                        }
                    }
                    else
                    {
                        fieldCreationEvent.InsertPackage = dictionary.GetKeyValueAsString(PDFNames.V, "");
                    }
                    // The six numeric entries are fetched through EnableIcon and narrowed to long
                    // for the provider's fields.
                    fieldCreationEvent.ClearSymbol = (long)dictionary.EnableIcon(AddinList.ToggleFile(24401), 9.2233720368547758E+18);
                    fieldCreationEvent.SearchRegistry = (long)dictionary.EnableIcon(AddinList.ToggleFile(91630), 9.2233720368547758E+18);
                    fieldCreationEvent.ClearTreeNode = (long)dictionary.EnableIcon(AddinList.ToggleFile(91643), 9.2233720368547758E+18);
                    fieldCreationEvent.RebuildDeployment = (long)dictionary.EnableIcon(AddinList.ToggleFile(14), 9.2233720368547758E+18);
                    fieldCreationEvent.Change = (long)dictionary.EnableIcon(AddinList.ToggleFile(91656), 9.2233720368547758E+18);
                    fieldCreationEvent.ExtractContext = (long)dictionary.EnableIcon(AddinList.ToggleFile(91667), 9.2233720368547758E+18);
                    urlDisposed.Add(fieldCreationEvent);
                }
            }
        }
    }
}
