/*
 * Reads form field data from a file or stream and flattens it into a list of CommandContext
 * entries. A parser reads the input, then the FDF dictionary's Fields tree is walked depth first.
 * Only fields without kids become entries, each holding its fully joined name, its value or
 * values, and six flag entries. A string from the FDF dictionary is kept in AddBuilder. Instances
 * come only from the static factories, and the stream is disposed afterwards only when a file name
 * was supplied.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using Core;
    using Core.Cos;
    using System.IO;

    internal class BookmarkDictionary
    {
        /// <summary>
        /// Filled by CleanProcess, in tree order.
        /// </summary>
        private DockingPaneDictionary fields;
        /// <summary>
        /// Empty when loading from a caller's stream. A non-empty value tells LoadFields to dispose
        /// the stream.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Stays null when the parsed data has no FDF dictionary.
        /// </summary>
        private string sourceFile;

        protected BookmarkDictionary()
        {
            this.fileName = "";
            this.fields = new DockingPaneDictionary();
        }

        internal string ToggleFunction
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public DockingPaneDictionary SaveConfig
        {
            get
            {
                return this.fields;
            }
        }

        internal string AddBuilder
        {
            get
            {
                return this.sourceFile;
            }
        }

        /// <summary>
        /// Opens the file read-only while still allowing other readers. Because the file name is
        /// non-empty, LoadFields disposes this stream.
        /// </summary>
        public static BookmarkDictionary CleanMemory(string fileName)
        {
            FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            return ReduceFunction(fileName, stream);
        }

        internal static BookmarkDictionary ReduceFunction(Stream stream)
        {
            // Passes an empty file name, so the caller's stream is left open.
            return ReduceFunction("", stream);
        }

        internal static BookmarkDictionary ReduceFunction(string fileName, Stream stream)
        {
            BookmarkDictionary dictionary = new BookmarkDictionary();
            dictionary.ToggleFunction = fileName;
            try
            {
                dictionary.LoadFields(stream);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fileName != null)
                {
                    dictionary.EditPath();
                }
            }
            return dictionary;
        }

        internal void EditPath()
        {
        }

        private void LoadFields(Stream stream)
        {
            // The stream's current position is handed to the header test, so reading can start
            // partway into a stream.
            long position = stream.Position;
            ConditionAttribute parser = new ConditionAttribute(stream);
            bool headerResult = parser.TestXmlFile(position);
            // The parser steps run in this order before its EnableDockingPane dictionary is read.
            parser.DisposeMemory();
            parser.RebuildPartition();
            parser.DeleteForm();
            PDFCosDictionary fdfDictionary = parser.EnableDockingPane[PDFNames.FDF] as PDFCosDictionary;
            if (fdfDictionary != null)
            {
                PDFCosArray array = fdfDictionary[PDFNames.Fields] as PDFCosArray;
                if (array != null)
                {
                    this.CleanProcess(array, "", this.fields);
                }
                // Defaults to the empty string when the key from TreeNodeStack.SortEmulator(14) is
                // absent.
                this.sourceFile = fdfDictionary.UpdateDevice(TreeNodeStack.SortEmulator(14), "");
            }
            // Only streams opened by CleanMemory carry a file name, so only those are closed here.
            if (this.fileName != "")
            {
                stream.Dispose();
            }
        }

        /// <summary>
        /// Recurses through nested Kids arrays, joining each name piece to its parent's with the
        /// separator from TreeNodeStack.SortEmulator(24328). For example, "a" with child "b" gives
        /// "a", then the separator, then "b". A field with a non-empty Kids array is not added
        /// itself; an empty Kids array counts as a leaf.
        /// </summary>
        internal void CleanProcess(PDFCosArray fieldArray, string parentName, DockingPaneDictionary fieldList)
        {
            for (int i = 0; i < fieldArray.Length; i++)
            {
                PDFCosDictionary fieldDictionary = fieldArray[i] as PDFCosDictionary;
                string field = fieldDictionary.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
                // Top-level fields keep their bare name with no separator.
                if (parentName != "")
                {
                    field = parentName + TreeNodeStack.SortEmulator(24328) + field;
                }
                PDFCosArray array = fieldDictionary[PDFNames.Kids] as PDFCosArray;
                if ((array != null) && (array.Length != 0))
                {
                    this.CleanProcess(array, field, fieldList);
                }
                else
                {
                    CommandContext item = new CommandContext();
                    item.CleanProcess = field;
                    // An array value fills TestPartition and leaves InsertDisk null. Otherwise
                    // InsertDisk receives the value as a string and TestPartition stays null.
                    PDFCosArray array2 = fieldDictionary[PDFNames.V] as PDFCosArray;
                    if (array2 != null)
                    {
                        item.TestPartition = new string[array2.Length];
                        for (int j = 0; j < array2.Length; j++)
                        {
                            item.TestPartition[j] = array2[j].ToString();
                        }
                    }
                    else
                    {
                        item.InsertDisk = fieldDictionary.GetKeyValueAsString(PDFNames.V, "");
                    }
                    // Each missing flag entry defaults to long.MaxValue, which is also
                    // CommandContext's initial value, so that number marks an absent entry.
                    item.HideReference = fieldDictionary.ResolveServer(PDFNames.Ff, 9223372036854775807L);
                    item.DetachQueue = fieldDictionary.ResolveServer(PDFNames.SetFf, 9223372036854775807L);
                    item.DeleteToolbar = fieldDictionary.ResolveServer(PDFNames.ClrFf, 9223372036854775807L);
                    item.OrderNetwork = fieldDictionary.ResolveServer(PDFNames.F, 9223372036854775807L);
                    item.SearchAssembly = fieldDictionary.ResolveServer(PDFNames.SetF, 9223372036854775807L);
                    item.BuildForm = fieldDictionary.ResolveServer(PDFNames.ClrF, 9223372036854775807L);
                    fieldList.Add(item);
                }
            }
        }
    }
}
