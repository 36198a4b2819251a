/*
 * Wraps one PdfDictionary and exposes its entries as typed properties, with every change written
 * straight back into that dictionary. The public constructor builds a new ViewEditor dictionary
 * with fixed starting entries. The internal constructor adopts an existing dictionary and fills in
 * the uriCollection array if it is absent. Companion objects (a WindowInfo over that array, an
 * optional MenuQueue, an IconDictionary and a ServerInvoker) are cached in fields. Setting one of
 * them also stores its dictionary, or an entry taken from it, under a fixed key, and clearing it
 * stores null there.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    #region Attribute Editor
    public class AddinProvider
    {
        private PdfDictionary keywordsID;
        private ServerInvoker windowAvailable;
        private WindowInfo firstCategory;
        private IconDictionary lastHandler;
        private MenuQueue previousLock;

        /// <summary>
        /// Starts a fresh dictionary with dataCount and logDisposed set and an empty array under
        /// uriCollection. The WindowInfo is built over that same array instance, so the
        /// collection's edits act on the array the dictionary holds.
        /// </summary>
        public AddinProvider()
        {
            keywordsID = new ViewEditor();
            keywordsID[AspectSettings.dataCount] = AspectSettings.childContainer;
            keywordsID[AspectSettings.logDisposed] = AspectSettings.generatorHandle;
            PdfArray rc1 = new PdfArray();
            keywordsID[AspectSettings.uriCollection] = rc1;
            firstCategory = new WindowInfo(rc1);
        }

        /// <summary>
        /// If uriCollection is missing or not an array, an empty array is stored there first, so
        /// LoadOutline is never null. ListActivity stays null unless childColor holds a dictionary.
        /// The ServerInvoker and IconDictionary fields start null even when the dictionary already
        /// has matching entries.
        /// </summary>
        internal AddinProvider(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
            PdfArray rc1 = keywordsID[AspectSettings.uriCollection] as PdfArray;
            if (rc1 == null)
            {
                rc1 = new PdfArray();
                keywordsID[AspectSettings.uriCollection] = rc1;
            }
            firstCategory = new WindowInfo(rc1);
            PdfDictionary rc2 = keywordsID[AspectSettings.childColor] as PdfDictionary;
            if (rc2 != null)
                previousLock = new MenuQueue(rc2);
        }

        /// <summary>
        /// Assigning replaces only the dictionary reference; the cached companion fields keep
        /// pointing at objects built over the old one.
        /// </summary>
        internal PdfDictionary ToggleAssistant
        {
            get
            {
                return keywordsID;
            }
            set
            {
                keywordsID = value;
            }
        }

        /// <summary>
        /// The initial lookup result is the fallback, and only two specific strings in logDisposed
        /// select the other two results. The setter accepts just two values and writes the matching
        /// string. Any other value raises ArgumentException before the dictionary changes.
        /// </summary>
        public AssistantLoader BuildFile
        {
            get
            {
                AssistantLoader result = (AssistantLoader)QueueHelper.SearchFile(2643774);
                string ga = keywordsID.BuildEmulator(AspectSettings.logDisposed, LineManager.ExtractControl(1999));
                if (ga == LineManager.ExtractControl(505183))
                    result = (AssistantLoader)QueueHelper.SearchFile(2643778);
                else if (ga == LineManager.ExtractControl(627024))
                    result = (AssistantLoader)QueueHelper.SearchFile(2643782);
                return result;
            }
            set
            {
                if ((int)value == QueueHelper.SearchFile(2643786))
                {
                    keywordsID[AspectSettings.logDisposed] = new GroupEditor(LineManager.ExtractControl(505183));
                }
                else if ((int)value == QueueHelper.SearchFile(2643790))
                {
                    keywordsID[AspectSettings.logDisposed] = new GroupEditor(LineManager.ExtractControl(627024));
                }
                else
                {
                    throw new System.ArgumentException(LineManager.ExtractControl(627033));
                }
            }
        }

        /// <summary>
        /// The getter needs the wrapped dictionary to be a ViewEditor whose Enable is a
        /// BitmapEventArgs. A dictionary of another type, passed to the internal constructor, makes
        /// the as-cast yield null and the read throw.
        /// </summary>
        public byte[] DeleteDomain
        {
            get
            {
                return ((keywordsID as ViewEditor).Enable as BitmapEventArgs).DisconnectBitmap();

            }
            set
            {
                // Null is rejected up front. Otherwise the bytes are read through a MemoryStream
                // by TemplateResolver.ToggleBitmap, the result becomes UnregisterActivator, and
                // outputInitialized is set to fontMap.
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(627082), LineManager.ExtractControl(627097));
                }
                (keywordsID as ViewEditor).UnregisterActivator = TemplateResolver.ToggleBitmap(new System.IO.MemoryStream(value));
                keywordsID[AspectSettings.outputInitialized] = AspectSettings.fontMap;
            }
        }

        /// <summary>
        /// Keeps the ServerInvoker and copies the dictionary found under activeColor in its
        /// SearchFile into reasonCount. If that entry is missing or not a dictionary, reasonCount
        /// receives null, the same as when the invoker itself is null.
        /// </summary>
        public ServerInvoker DeployEditor
        {
            get
            {
                return windowAvailable;
            }
            set
            {
                windowAvailable = value;
                if (windowAvailable != null)
                {
                    PdfDictionary rc1 = windowAvailable.SearchFile[AspectSettings.activeColor] as PdfDictionary;
                    keywordsID[AspectSettings.reasonCount] = rc1;
                }
                else
                {
                    keywordsID[AspectSettings.reasonCount] = null;
                }
            }
        }

        /// <summary>
        /// Get-only: the collection is created once in a constructor, so callers change it through
        /// its methods rather than by replacing it.
        /// </summary>
        public WindowInfo LoadOutline
        {
            get
            {
                return firstCategory;
            }
        }

        /// <summary>
        /// Setting an IconDictionary stores its dictionary under sessionPosition. IncreaseXmlFile
        /// and OpenNetwork write the same key, so whichever of the three setters runs last decides
        /// the stored entry.
        /// </summary>
        public IconDictionary ToggleBitmap
        {
            get
            {
                return lastHandler;
            }
            set
            {
                lastHandler = value;
                if (lastHandler != null)
                {
                    keywordsID[AspectSettings.sessionPosition] = lastHandler.DeleteDomain;
                }
                else
                {
                    keywordsID[AspectSettings.sessionPosition] = null;
                }
            }
        }

        /// <summary>
        /// Reading goes through ToggleMemory with a LineManager key name, while writing stores a
        /// PdfNumber directly under sessionPosition.
        /// </summary>
        public int IncreaseXmlFile
        {
            get
            {
                return keywordsID.ToggleMemory(LineManager.ExtractControl(28804), QueueHelper.SearchFile(2643794));
            }
            set
            {
                keywordsID[AspectSettings.sessionPosition] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// A null string sets sessionPosition to null. Any other string, including an empty one, is
        /// wrapped in a SolutionService.
        /// </summary>
        public string OpenNetwork
        {
            get
            {
                return keywordsID.BuildEmulator(LineManager.ExtractControl(28804), null);
            }
            set
            {
                if (value != null)
                {
                    keywordsID[AspectSettings.sessionPosition] = new SolutionService(value);
                }
                else
                {
                    keywordsID[AspectSettings.sessionPosition] = null;
                }
            }
        }

        /// <summary>
        /// Setting a MenuQueue stores its ExtractControl dictionary under childColor, the same
        /// entry the internal constructor reads to rebuild this field.
        /// </summary>
        public MenuQueue ListActivity
        {
            get
            {
                return previousLock;
            }
            set
            {
                previousLock = value;
                if (previousLock != null)
                {
                    keywordsID[AspectSettings.childColor] = previousLock.ExtractControl;
                }
                else
                {
                    keywordsID[AspectSettings.childColor] = null;
                }
            }
        }
    }
    #endregion
}
