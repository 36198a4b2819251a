/*
 * Wraps one PDF dictionary and exposes three optional parts of it as typed objects: a
 * DomainDesigner built from the array under sessionHandle, a TextFileOptions opened from the
 * dictionary under activeOutput, and a SelectionProvider built from the dictionary under
 * currentPropStore. The internal constructor reads those parts once from an existing dictionary.
 * After that, the property setters write each change back into the dictionary, so the cached
 * objects and the dictionary stay in step. BookmarkConverter reaches the raw dictionary through
 * ToggleDialog to keep its array aligned with its list.
 */
using System ;

namespace GARSALIX.Applications.PDFXplorer
{
    public class         BitmapHelper
    {
        #region Members

        /// <summary>
        /// Backing dictionary; every setter below writes into it, and ToggleDialog hands it out
        /// unchanged.
        /// </summary>
        PdfDictionary          keywordsID ;
        DomainDesigner             windowAvailable ;
        TextFileOptions          firstCategory ;
        SelectionProvider              lastHandler ;
        #endregion // Members

        #region Initialization
        /// <summary>
        /// Builds a fresh dictionary tagged with colorID under dataCount, plus a default
        /// DomainDesigner made from four numbers. Because the designer is assigned through the
        /// ToggleAssistant property rather than the field, its array is also stored under
        /// sessionHandle.
        /// </summary>
        public BitmapHelper ()
        {
            keywordsID = new ReferenceManager () ;
            keywordsID[AspectSettings.dataCount] = AspectSettings.colorID ;
            ToggleAssistant = new DomainDesigner (QueueHelper.ToggleAssistant (12596), QueueHelper.ToggleAssistant (12604), QueueHelper.ToggleAssistant (12612), QueueHelper.ToggleAssistant (12620)) ;
        }
        /// <summary>
        /// Wraps an existing dictionary; any of the three parts whose entry is missing or has
        /// another PDF type stays null rather than being created.
        /// </summary>
        internal BitmapHelper (PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID ;

            // Initialize viewport.
            //
            PdfArray   viewportID = keywordsID[AspectSettings.sessionHandle] as PdfArray ;
            if (viewportID != null)
            {
                windowAvailable = new DomainDesigner () ;
                windowAvailable.ExtractControl = viewportID ;
            }
            // Initialize text file.
            //
            PdfDictionary    textFileID = keywordsID[AspectSettings.activeOutput] as PdfDictionary ;
            if (textFileID != null)
            {
                firstCategory = TextFileOptions.OpenOutline (textFileID) ;
            }
            // Initialize prop store.
            //
            PdfDictionary    propStoreID = keywordsID[AspectSettings.currentPropStore] as PdfDictionary ;
            if (propStoreID != null)
            {
                lastHandler = new SelectionProvider (propStoreID) ;
            }
        }
        #endregion // Initialization

        #region Properties
        internal PdfDictionary     ToggleDialog
        {
            get
            {
                return keywordsID ;
            }
        }

        public DomainDesigner      ToggleAssistant
        {
            get
            {
                return windowAvailable ;
            }
            // Null is refused because the dictionary entry comes from value.ExtractControl; the
            // field and the sessionHandle entry are updated together.
            set
            {
                if (value == null)
                {
                    throw (new ArgumentNullException (LineManager.ExtractControl (24573))) ;
                }
                windowAvailable = value ;
                keywordsID[AspectSettings.sessionHandle] = value.ExtractControl ;
            }
        }
        public string           BuildFile
        {
            get
            {
                return keywordsID.BuildEmulator (LineManager.ExtractControl (24586), null) ;
            }
            // A null value stores null under userDataSet; otherwise the text is wrapped in a
            // SolutionService.
            set
            {
                if (value != null)
                {
                    keywordsID[AspectSettings.userDataSet] = new SolutionService (value) ;
                }
                else
                {
                    keywordsID[AspectSettings.userDataSet] = null ;
                }
            }
        }
        public TextFileOptions           DeleteDomain
        {
            get
            {
                return firstCategory ;
            }
            // Storing null clears activeOutput; otherwise that entry takes the object's
            // ResolvePane. DeployEditor below follows the same pattern under currentPropStore,
            // using ExtractControl.
            set
            {
                firstCategory = value ;
                if (firstCategory != null)
                {
                    keywordsID[AspectSettings.activeOutput] = firstCategory.ResolvePane ;
                }
                else
                {
                    keywordsID[AspectSettings.activeOutput] = null ;
                }
            }
        }
        public SelectionProvider       DeployEditor
        {
            get
            {
                return lastHandler ;
            }
            set
            {
                lastHandler = value ;
                if (lastHandler != null)
                {
                    keywordsID[AspectSettings.currentPropStore] = lastHandler.ExtractControl ;
                }
                else
                {
                    keywordsID[AspectSettings.currentPropStore] = null ;
                }
            }
        }
        #endregion // Properties
    }
}
