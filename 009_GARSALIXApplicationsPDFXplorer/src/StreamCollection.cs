/*
 * Base type for the pane objects. It owns the underlying PdfDictionary, exposed as JoinStub, and a
 * BitmapInvoker context whose setter mirrors that context into the dictionary. SortEmulator reads
 * a type number from a loaded dictionary and returns the matching subclass, or a plain
 * StreamCollection for any other number. Subclass properties read and write through JoinStub, and
 * ToggleAssistant is an empty hook that two subclasses override.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

    public class StreamCollection
    {
        private PdfDictionary lastHandler;
        /// <summary>
        /// Context behind FormatTextFile; it stays null after loading a dictionary that has no
        /// childPath entry.
        /// </summary>
        private BitmapInvoker previousLock;

        /// <summary>
        /// New objects get a fresh dictionary and a PaneContext. Because the context is assigned
        /// through the setter, its DisconnectBitmap is also written into the new dictionary.
        /// </summary>
        internal StreamCollection()
        {
            lastHandler = new ReferenceManager();
            FormatTextFile = new PaneContext();
        }

        internal StreamCollection(PdfDictionary keywordsID)
        {
            lastHandler = keywordsID;
            PdfObject eSetting = keywordsID[AspectSettings.childPath];
            // Assigned to the field directly, so loading does not rewrite the dictionary entry.
            if (eSetting != null) { previousLock = BitmapInvoker.DeleteEditor(eSetting); }
        }

        internal PdfDictionary JoinStub
        {
            get{return lastHandler;}
        }

        public BitmapInvoker FormatTextFile
        {
            get{return previousLock;}
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(416644),LineManager.ExtractControl(416665));
                }
                previousLock = value;
                lastHandler[LineManager.ExtractControl(3031)] = previousLock.DisconnectBitmap;
            }
        }

        public bool DisableOutline
        {
            get
            {
                // Falls back to a fixed default when the entry is absent.
                return lastHandler.SelectFile(LineManager.ExtractControl(416718), QueueHelper.SearchFile(1435958) != 0);
            }
            set
            {
                lastHandler[AspectSettings.childSession] = new PdfBoolean(value);
            }
        }

        internal static StreamCollection SortEmulator(PdfDictionary keywordsID)
        {
            StreamCollection aSettings = null;
            // The stored number is cast to int, which drops any fraction, and then shifted by a
            // fixed offset. A number equal to the offset selects ResourceStream, one above it
            // DockingPaneSet, two above it ViewLoader, and anything else the base type.
            int type = (int)keywordsID.LoadDeployment(AspectSettings.parentSyncObject, QueueHelper.ToggleAssistant(1435962));
            int e;
            int sv = type; e = sv;
            switch (e - QueueHelper.SearchFile(1435970))
            {
                case 0: aSettings = new ResourceStream(keywordsID);
                    break;
                case 1: aSettings = new DockingPaneSet(keywordsID);
                    break;
                case 2: aSettings = new ViewLoader(keywordsID);
                    break;
                default: aSettings = new StreamCollection(keywordsID);
                    break;
            }
            return aSettings;
        }

        /// <summary>
        /// Empty by default; DockingPaneSet and ViewLoader override it.
        /// </summary>
        internal virtual void ToggleAssistant()
        {
        }
    }
} //end of root namespace
