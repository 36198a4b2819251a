/*
 * Wraps an Activator so that a BitmapInvoker field stays in step with the propStoreDisposed entry
 * of keywordsID, and exposes two boolean entries as properties. The public constructor writes
 * optionsMap under managerHeader. The internal constructor takes an already parsed dictionary and
 * rebuilds the BitmapInvoker from its propStoreDisposed entry.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class BookmarkType : Activator
    {
        BitmapInvoker observableEditor;

        public BookmarkType()
        {
            keywordsID[AspectSettings.managerHeader] = AspectSettings.optionsMap;
        }

        /// <summary>
        /// The base constructor runs first with objectMetadata. If propStoreDisposed is missing,
        /// observableEditor stays null and ToggleDialog returns null.
        /// </summary>
        internal BookmarkType(PdfDictionary objectMetadata)
            : base(objectMetadata)
        {
            PdfObject recorderOffset = objectMetadata[AspectSettings.propStoreDisposed];
            if (recorderOffset != null)
            {
                observableEditor = BitmapInvoker.DeleteEditor(recorderOffset);
            }
        }

        public BitmapInvoker ToggleDialog
        {
            get
            {
                return observableEditor;
            }

            set
            {
                // The field and the dictionary entry are written together, so the getter and the
                // propStoreDisposed entry agree. A null value writes null under that key.
                observableEditor = value;
                if (observableEditor != null)
                {
                    keywordsID[AspectSettings.propStoreDisposed] = observableEditor.DisconnectBitmap;
                }
                else
                {
                    keywordsID[AspectSettings.propStoreDisposed] = null;
                }
            }
        }

        public bool ToggleAssistant
        {
            get
            {
                return keywordsID.SelectFile(AspectSettings.filterHandle, QueueHelper.SearchFile(1430078) != 0);
            }

            set
            {
                keywordsID[AspectSettings.filterHandle] = new PdfBoolean(value);
            }
        }

        public bool BuildFile
        {
            get
            {
                return keywordsID.SelectFile(AspectSettings.queryCollection, QueueHelper.SearchFile(1430082) != 0);
            }

            set
            {
                keywordsID[AspectSettings.queryCollection] = new PdfBoolean(value);
            }
        }
    }
}
