/*
 * Computes a one-character result from a text and a character-to-attribute map inherited from
 * SelectionStack, using values read through QueueHelper and LineManager lookups. ToggleXmlFile
 * loads the fields that DeleteProject reads, and DeleteProject returns null unless captionDisposed
 * is true.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using DevExpress.XtraTreeList;
    using System.Windows.Forms;

    public class PathDesigner : SelectionStack
    {
        /// <summary>
        /// The activeName flag.
        /// </summary>
        protected bool activeName;

        /// <summary>
        /// The messageInstance.
        /// </summary>
        private int messageInstance;

        /// <summary>
        /// Initializes a new instance of the <see cref="PathDesigner" /> class.
        /// </summary>
        public PathDesigner()
        {
            // Both DeleteQueue members receive the same looked-up value.
            DeleteQueue.ToggleDialog =
                DeleteQueue.ToggleAssistant = QueueHelper.ToggleAssistant(1305289);
            // Any nonzero lookup result selects the sum-plus-offset mode in DeleteProject.
            activeName = QueueHelper.SearchFile(1305297) != 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PathDesigner" /> class.
        /// </summary>
        /// <param name="keywordsID">The keywordID.</param>
        public PathDesigner(string keywordsID)
            : this()
        {
            ShowAction = keywordsID;
        }

        #region Methods

        protected override void ToggleXmlFile()
        {
            timerInstance = (char)QueueHelper.SearchFile(1304501);
            childNode = LineManager.ExtractControl(369385);
            parentNames = QueueHelper.ToggleAssistant(1304505);
            captionDisposed = QueueHelper.SearchFile(1304513) != 0;
            timerMap = QueueHelper.SearchFile(1304517) != 0;
        }

        protected internal override char[] DeleteProject()
        {
            if (captionDisposed)
            {
                var text = ExtractOptions(sessionCount);
                ControlAttribute attribute = variableMap[previousQuery];
                var sum = attribute.ToggleAssistant;
                // The seed comes from the previousQuery entry. Each character in the map adds its
                // weight times its index plus a looked-up offset, and characters not in the map
                // add nothing.
                for (int index = QueueHelper.SearchFile(1304521); index < text.Length; index += QueueHelper.SearchFile(1304529))
                {
                    if (variableMap.ContainsKey(text[index]))
                    {
                        sum += (variableMap[text[index]].ToggleAssistant * (index + QueueHelper.SearchFile(1304525)));
                    }
                }

                // The sum is reduced modulo a looked-up value before it becomes a character.
                sum %= QueueHelper.SearchFile(1304533);

                char result = (char)QueueHelper.SearchFile(1304537);

                if (activeName)
                {
                    result = (char)(sum + messageInstance);
                }
                else
                {
                    result = ConnectContext(sum);
                }

                // Only one looked-up position holds the result, and the other elements stay '\0'.
                char[] signature = new char[QueueHelper.SearchFile(1304541)];
                signature[QueueHelper.SearchFile(1304545)] = result;
                return signature;
            }

            return null;
        }
        private char UnregisterAssembly(char keywordsID)
        {
            // Steps the character by a looked-up increment until it is no longer a key in
            // variableMap.
            while (variableMap.ContainsKey(keywordsID))
            {
                keywordsID = (char)(keywordsID + QueueHelper.SearchFile(1305285));
            }

            return keywordsID;
        }
        #endregion
    }
}
