/*
 * Extends TextFileOptions with typed access to entries of its firstCategory dictionary. Six
 * Directory properties each keep a cached object and store that object's ExtractControl in the
 * dictionary; three of them refuse null and three treat null as clearing the entry. The remaining
 * properties read the dictionary directly on each call, with a default when the entry is absent,
 * and write new PDF values through their setters.
 */
using System ;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ProjectType : TextFileOptions
    {
        #region Members

        private Directory           lastHandler ;
        private Directory           previousLock ;
        private Directory           uriSet ;
        private Directory           urlCollection ;
        private Directory           urlLength ;
        private Directory           firstPropStore ;
        #endregion // Members

        #region Initialization
        /// <summary>
        /// A new object only tags firstCategory with nodeCollection under logDisposed; the other
        /// entries are added by the setters.
        /// </summary>
        public ProjectType ()
        {
            firstCategory[AspectSettings.logDisposed] = AspectSettings.nodeCollection ;
        }
        /// <summary>
        /// Wraps an existing dictionary. The Directory fields are not filled from it, so their
        /// getters return null until a setter is called, even if the dictionary already holds those
        /// entries.
        /// </summary>
        internal ProjectType (PdfDictionary keywordsID)
        {
            firstCategory = keywordsID ;
        }
        #endregion // Initialization

        #region Properties.Serialized

        public string           JoinStub
        {
            get
            {
                return firstCategory.BuildEmulator (LineManager.ExtractControl (14985), null) ;
            }
            // Null is refused and the text is stored as a SolutionService under querySet; the
            // getter looks the value up by a string key, with null as the default.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException (LineManager.ExtractControl (24517)) ;
                }
                firstCategory[AspectSettings.querySet] = new SolutionService (value) ;
            }
        }
        public Directory       FormatTextFile
        {
            get
            {
                return lastHandler;
            }
            // FormatTextFile, SortEmulator and PublishReference are required: null throws
            // ArgumentNullException, and neither the field nor the dictionary changes.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(1311));
                }
                lastHandler = value;
                firstCategory[AspectSettings.currentId] = lastHandler.ExtractControl;
            }
        }
        public Directory       DisableOutline
        {
            get
            {
                return previousLock;
            }
            // DisableOutline, BatchBuildToolbar and BuildDevice accept null, which clears both the
            // cached object and the dictionary entry.
            set
            {
                previousLock = value;
                if (previousLock != null)
                {
                    firstCategory[AspectSettings.firstWrapper] = previousLock.ExtractControl;
                }
                else
                {
                    firstCategory[AspectSettings.firstWrapper] = null;
                }
            }
        }
        public Directory       SortEmulator
        {
            get
            {
                return uriSet;
            }
            set
            {
                if (value == null)
                {
                    throw (new ArgumentNullException(LineManager.ExtractControl(24538)));
                }
                uriSet = value;
                firstCategory[AspectSettings.generatorHeader] = uriSet.ExtractControl;
            }
        }
        public Directory       PublishReference
        {
            get
            {
                return urlCollection;
            }
            set
            {
                if (value == null)
                {
                    throw (new ArgumentNullException(LineManager.ExtractControl(24555)));
                }
                urlCollection = value;
                firstCategory[AspectSettings.idHeader] = urlCollection.ExtractControl;
            }
        }
        public Directory       BatchBuildToolbar
        {
            get
            {
                return urlLength;
            }
            set
            {
                urlLength = value;
                if (urlLength != null)
                {
                    firstCategory[AspectSettings.currentFilter] = urlLength.ExtractControl;
                }
                else
                {
                    firstCategory[AspectSettings.currentFilter] = null;
                }
            }
        }
        public Directory       BuildDevice
        {
            get
            {
                return firstPropStore;
            }
            set
            {
                firstPropStore = value;
                if (firstPropStore != null)
                {
                    firstCategory[AspectSettings.managerHeader] = firstPropStore.ExtractControl;
                }
                else
                {
                    firstCategory[AspectSettings.managerHeader] = null;
                }
            }
        }
        #endregion // Properties.Serialized

        #region Properties.NotSerialized
        /// <summary>
        /// Built fresh on each read from the array under userDataList. IncreaseDomain converts the
        /// array to doubles, and a PartitionCollection is made from two of them only when the count
        /// matches QueueHelper.SearchFile(12576). A missing entry, a non-array entry or any other
        /// count gives null.
        /// </summary>
        public PartitionCollection          IncreaseForm
        {
            get
            {
                PartitionCollection aRegion = null ;
                PdfArray        imageDomain = firstCategory[AspectSettings.userDataList] as PdfArray ;
                if (imageDomain != null)
                {
                    double[]    aDomain = imageDomain.IncreaseDomain () ;
                    if (aDomain.Length == QueueHelper.SearchFile (12576))
                    {
                        aRegion = new PartitionCollection (aDomain[QueueHelper.SearchFile (12580)], aDomain[QueueHelper.SearchFile (12584)]) ;
                    }
                }
                return aRegion ;
            }
        }
        /// <summary>
        /// The getter reads a number by string key, with the default from
        /// QueueHelper.ToggleAssistant(12588); the setter stores the value as a PdfNumber under
        /// nodePosition.
        /// </summary>
        public double                       SaveComponent
        {
            get
            {
                double  d = firstCategory.EnableSelection (LineManager.ExtractControl (24564), QueueHelper.ToggleAssistant (12588)) ;
                return d ;
            }
            set
            {
                firstCategory[AspectSettings.nodePosition] = new PdfNumber (value) ;
            }
        }
        #endregion // Properties.NotSerialized
    }
}
