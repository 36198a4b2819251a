/*
 * Wraps a PdfDictionary of handlers that callers address by plain string keys. The indexer encodes
 * each key before using it on the dictionary, and RebuildToolbar decodes the stored keys back into
 * plain ones. Assigning null is passed to ExitIcon instead of being stored. The empty constructor
 * tags a new dictionary; the other one adopts an existing dictionary as is.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

    /// <summary>
    /// Collection of handlers of a dialog.
    /// </summary>
    public class EditorProvider
    {

        #region Private Variable

        /// <summary>
        /// Container of handlers.
        /// </summary>
        private PdfDictionary cbtNode;
        #endregion

        #region Constructors
        /// <summary>
        /// Empty constructor.
        /// </summary>
        public EditorProvider()
        {
            this.cbtNode = new PdfDictionary();
            // Uses the same type-tag key as the empty constructors of PaneEditor and
            // ContextConverter.
            this.cbtNode[AspectSettings.dataCount] = AspectSettings.currentSession;
        }

        /// <summary>
        /// Deserializer.
        /// </summary>
        internal EditorProvider(PdfDictionary fileOptions)
        {
            this.cbtNode = fileOptions;
        }
        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets the collection's node.
        /// </summary>
        internal PdfDictionary ExtractControl
        {
            get
            {
                return cbtNode;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets a handler. By key.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("SearchFile")]
        public PdfObject this[string key]
        {
            get
            {
                // Both null and empty keys raise ArgumentNullException.
                if (string.IsNullOrEmpty(key))
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(24979),
                        LineManager.ExtractControl(25004));
                }

                // Keys are stored encoded: a LineManager prefix followed by
                // ToolboxSettings.ToggleAssistant of the key. RebuildToolbar reverses this.
                key = LineManager.ExtractControl(2002) + ToolboxSettings.ToggleAssistant(key);

                return this.cbtNode[key];
            }
            set
            {
                if (string.IsNullOrEmpty(key))
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(24979),
                        LineManager.ExtractControl(25004));
                }

                // One reserved key is refused for writing only. It is compared before encoding,
                // and the getter does not check it.
                if (key == LineManager.ExtractControl(2519))
                {
                    throw new ArgumentException(LineManager.ExtractControl(25081),
                        LineManager.ExtractControl(24979));
                }

                key = LineManager.ExtractControl(2002) + ToolboxSettings.ToggleAssistant(key);

                // Null is not stored; for that key it goes to the dictionary's ExitIcon instead.
                if (value != null)
                {
                    this.cbtNode[key] = value;
                }
                else
                {
                    this.cbtNode.ExitIcon(key);
                }
            }
        }

        /// <summary>
        /// Gets the keys.
        /// </summary>
        public string[] RebuildToolbar
        {
            get
            {
                System.Collections.Generic.List<string> KeyList =
                    new System.Collections.Generic.List<string>();

                string[] stringList = this.cbtNode.HideNode;

                for (int i = QueueHelper.SearchFile(13240); i < stringList.Length; i += QueueHelper.SearchFile(13248))
                {
                    // Stored keys equal to one LineManager string are skipped. The rest lose their
                    // leading characters, with the count taken from QueueHelper.SearchFile, and
                    // are decoded with ToolboxSettings.BuildFile.
                    if (stringList[i] != LineManager.ExtractControl(25211))
                    {
                        string TmpToken = ToolboxSettings.BuildFile
                            (stringList[i].Substring(QueueHelper.SearchFile(13244)));
                        KeyList.Add(TmpToken);
                    }
                }

                return KeyList.ToArray();
            }
        }
        #endregion
    }
}
