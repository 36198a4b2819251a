using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PageEventArgs
    {
        private String filePath;
        private ActivitySite fieldEntries;
        private String rootValue;

        /// <summary>
        /// The path starts out empty, and ConnectForm takes a non-empty path to mean that the
        /// stream is owned here and must be disposed.
        /// </summary>
        protected PageEventArgs()
        {
            filePath = "";
            fieldEntries = new ActivitySite();
        }


        /// <summary>
        /// The file path the FDF data was read from.
        /// </summary>
		internal String FindConnection
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
            }
        }

        /// <summary>
        /// The list of field entries.
        /// </summary>
        public ActivitySite ReduceStore
        {
            get
            {
                return fieldEntries;
            }
        }

        internal String ListBuilder
        {
            get
            {
                return rootValue;
            }
        }
		
		#region Constructor
        /// <summary>
        /// This method is used while reading FDF from a file.
        /// </summary>
        /// <param name="idPath">The file path. </param>
        /// <returns>PageEventArgs object.</returns>
        public static PageEventArgs QuoteAssistant(String idPath)
        {
            FileStream stream = new FileStream(idPath, FileMode.Open, FileAccess.Read, FileShare.Read);
            return PrintQueue(idPath, stream);
        }

        /// <summary>
        /// This method is used while reading FDF from a stream.
        /// </summary>
        /// <param name="stream">The Stream that contains FDF.</param>
        /// <returns>PageEventArgs object.</returns>
        internal static PageEventArgs PrintQueue(Stream stream)
        {
            // An empty path means the caller keeps ownership of the stream, and it is left open.
            return PrintQueue("", stream);
        }

        /// <summary>
        /// This method is used while reading FDF from a stream.
        /// </summary>
        /// <param name="idPath">The file path.</param>
        /// <param name="stream">The stream object.</param>
        /// <returns>PageEventArgs object.</returns>
        internal static PageEventArgs PrintQueue(String idPath, Stream stream)
        {
            PageEventArgs idHori = new PageEventArgs();
            idHori.FindConnection = idPath;
            try
            {
                idHori.ConnectForm(stream);
            }
            catch
            {
                throw;
            }
            finally
            {
                // This runs even when parsing throws, and the exception is still passed on to the
                // caller.
                if (idPath != null)
                    idHori.ConnectTemplate();
            }
            return idHori;
        }

        internal void ConnectTemplate()
        {
        }
		 #endregion
        /// <summary>
        ///  This method is used for parse the data and elements in FDF file 
        /// </summary>
        /// <param name="stream">This stream contains the form data.</param>
        private void ConnectForm(Stream stream)
        {
            long startPosition = stream.Position;
            NetworkCollection idLexer = new NetworkCollection(stream);

            // The lexer steps run in this order, and their results are read from SelectStub
            // afterwards; headerFound is not checked.
            Boolean headerFound = idLexer.UpdateStream(startPosition);
            idLexer.EnableReference();
            idLexer.ReduceDirectory();
            idLexer.ProcessPath();

            PDFCosDictionary idDict = idLexer.SelectStub[PDFNames.FDF] as PDFCosDictionary;
            if (idDict != null)
            {
                PDFCosArray idFields = idDict[PDFNames.Fields] as PDFCosArray;
                if (idFields != null)
                {
                    ExtractPackage(idFields, "", fieldEntries);
                }
            }

            // idDict is dereferenced here even when the FDF entry was missing, and the null check
            // above does not cover this line.
            rootValue = idDict.CheckDrive(FileAttribute.DisablePackage(14), "");

            // Disposal is skipped when an exception occurs earlier, so a stream opened from a path
            // is then not closed here.
            if (filePath != "") stream.Dispose();
        }

        /// <summary>
        /// This method is used for parsing the fields data.
        /// </summary>
        /// <param name="idFields">The array contains the fields information.</param>
        internal void ExtractPackage(PDFCosArray idFields, String idParentName, ActivitySite idStack)
        {
            int i = 0;
            while (i < idFields.Length)
            {
                // Every element of the array is assumed to be a dictionary.
                PDFCosDictionary idDict = idFields[i] as PDFCosDictionary;

                String idFieldName = idDict.CheckDrive(FileAttribute.DisablePackage(22723), "");
                if (idParentName != "")
                {
                    idFieldName = idParentName + FileAttribute.DisablePackage(24372) + idFieldName;
                }

                PDFCosArray idKids = idDict[PDFNames.Kids] as PDFCosArray;

                // An empty Kids array makes the field terminal, so it gets an entry like any leaf
                // field.
                if (idKids != null && idKids.Length != 0)
                {
                    ExtractPackage(idKids, idFieldName, idStack);
                }
                else
                {
                    DriveContext idDataObj = new DriveContext();
                    idDataObj.ExtractPackage = idFieldName;
                    PDFCosArray idArrayObj = idDict[PDFNames.V] as PDFCosArray;
                    if (idArrayObj != null)
                    {
                        idDataObj.ListPciture = new String[idArrayObj.Length];
                        for (int j = 0; j < idArrayObj.Length; j++)
                        {
                            // Array values are stored through their ToString form, so the text may
                            // include the PDF object's own formatting.
                            idDataObj.ListPciture[j] = idArrayObj[j].ToString();

                        }
                    }
                    else
                    {
                        idDataObj.ViewRegistry = idDict.GetKeyValueAsString(PDFNames.V, "");
                    }
                    // Entries that are missing keep long.MaxValue, which matches the defaults set
                    // in DriveContext.
                    idDataObj.LoadBookmark = (long)idDict.DeleteDevice(FileAttribute.DisablePackage(24401), long.MaxValue);
                    idDataObj.CleanDrive = (long)idDict.DeleteDevice(FileAttribute.DisablePackage(91630), long.MaxValue);
                    idDataObj.AddAspect = (long)idDict.DeleteDevice(FileAttribute.DisablePackage(91643), long.MaxValue);
                    idDataObj.ReduceAction = (long)idDict.DeleteDevice(FileAttribute.DisablePackage(14), long.MaxValue);
                    idDataObj.QuoteSymbol = (long)idDict.DeleteDevice(FileAttribute.DisablePackage(91656), long.MaxValue);
                    idDataObj.FreeComponent = (long)idDict.DeleteDevice(FileAttribute.DisablePackage(91667), long.MaxValue);

                    idStack.Add(idDataObj);
                }
                i++;
            }
        }
    }
}
