/*
 * Reads an FDF stream into a flat list of FdfField entries. A static ClearEditor or Open call
 * creates the document and stores the file name. ParseStream then hands the stream to a
 * PDFFileReader, looks up the FDF dictionary and its Fields array, and walks that array with
 * BuildTextFile. BuildTextFile recurses through Kids and adds only leaf fields, each under its
 * dotted full name. The /F entry of the FDF dictionary is kept and exposed through ResolveDisk.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;


namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// This class is to hold the acroform fields.
    /// </summary>
    class FdfDocument
    {
        #region Fields

        /// <summary>
        /// Name passed to Open; when it is non-empty, ParseStream disposes the input stream once
        /// parsing completes.
        /// </summary>
        string m_fileName;
        FdfFieldCollection m_Fields;
        /// <summary>
        /// Text of the FDF dictionary's /F entry, read with an empty-string fallback; it stays
        /// empty when there is no FDF dictionary.
        /// </summary>
        string m_FdfFileName;

        #endregion

        protected FdfDocument()
        {
            m_fileName = "";
            m_Fields = new FdfFieldCollection();
        }

        /// <summary>
        /// Gets and sets the file name.
        /// </summary>
        internal string ResolvePartition
        {
            get { return m_fileName; }
            set { m_fileName = value; }
        }
        /// <summary>
        /// Gets the parsed fields.
        /// </summary>
        public FdfFieldCollection OpenIcon
        {
            get { return m_Fields; }
        }
        internal string ResolveDisk
        {
            get { return m_FdfFileName; }
        }

        /// <summary>
        /// Open an FDF file according to its file name.
        /// </summary>
        /// <param name="fileName">The name of the file to open.</param>
        public static FdfDocument ClearEditor(string fileName)
        {
            // The FileStream is passed to Open together with the non-empty file name, so
            // ParseStream disposes it after a successful parse.
            FileStream inputStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            return FdfDocument.Open(fileName, inputStream);
        }
        internal static FdfDocument Open(Stream inputStream)
        {
            // Passing an empty name keeps ParseStream from disposing a stream that the caller
            // still owns.
            return FdfDocument.Open("", inputStream);
        }
        internal static FdfDocument Open(string fileName, Stream inputStream)
        {
            // create and instance of the class
            FdfDocument pdf = new FdfDocument();
            // initialize the PDF file name
            pdf.ResolvePartition = fileName;
            try
            {
                // parse the file
                pdf.ParseStream(inputStream);
            }
            catch
            {
                throw;
            }
            finally
            {
                // Because this sits in finally, AddProcess also runs when parsing throws, before
                // the exception leaves Open.
                if (fileName != null)
                {
                    pdf.AddProcess();
                }
            }
            return pdf;
        }

        internal void AddProcess()
        {
        }

        /// <summary>
        /// Parse an FDF file from its stream.
        /// </summary>
        /// <param name="inputStream">The stream to read.</param>
        private void ParseStream(Stream inputStream)
        {
            // The position is read before the reader is built and is handed to PublishIcon, so the
            // reader gets the offset at which the caller left the stream.
            long position = inputStream.Position;
            PDFFileReader erhandler = new PDFFileReader(inputStream);
            bool res = erhandler.PublishIcon(position);
            erhandler.CloseComponent();
            erhandler.DisposePartition();
            erhandler.OpenBookmark();
            PDFCosDictionary fdf = erhandler.CloneMethod[PDFNames.FDF] as PDFCosDictionary;
            if (fdf != null)
            {
                PDFCosArray cosFlds = fdf[PDFNames.Fields] as PDFCosArray;
                if (cosFlds != null)
                    BuildTextFile(cosFlds, "", m_Fields);
            }
            m_FdfFileName = fdf != null ? fdf.QuoteContext("/F", "") : "";
            // Only streams opened under a non-empty name are disposed here; a parse that throws
            // earlier leaves the stream open.
            if (m_fileName != "")
                inputStream.Dispose();
        }
        /// <summary>
        /// Get form fields from a PDFCosArray.
        /// </summary>
        /// <param name="arrFields">A PDFCosArray contains form fields</param>
        /// <param name="pNameTree">Parent partial name</param>
        /// <param name="fields">A collection of form fields</param>
        internal void BuildTextFile(PDFCosArray arrFields, string pNameTree, FdfFieldCollection fields)
        {
            // Every entry is cast to a dictionary, and its /T partial name is prefixed with the
            // parent name, so a parent "address" with a kid "city" gives "address.city", while a
            // top-level field keeps its bare name.
            for (int i = 0; i < arrFields.Length; i++)
            {
                PDFCosDictionary field = arrFields[i] as PDFCosDictionary;
                string name = field.QuoteContext("/T", "");
                if (pNameTree != "")
                    name = pNameTree + "." + name;
                PDFCosArray kids = field[PDFNames.Kids] as PDFCosArray;
                // A field with a non-empty Kids array is a container only and gets no entry of its
                // own; an empty Kids array is handled as a leaf.
                if (kids != null && kids.Length != 0)
                    BuildTextFile(kids, name, fields);
                else
                {
                    FdfField fi = new FdfField();
                    fi.ConnectResource = name;
                    // An array /V fills ResolveContext with each element's string form and leaves
                    // HideActivator null; any other /V is read into HideActivator as a string,
                    // with an empty-string fallback.
                    PDFCosArray vs = field[PDFNames.V] as PDFCosArray;
                    if (vs != null)
                    {
                        fi.ResolveContext = new string[vs.Length];
                        for (int j = 0; j < vs.Length; j++)
                            fi.ResolveContext[j] = vs[j].ToString();
                    }
                    else
                        fi.HideActivator = field.GetKeyValueAsString(PDFNames.V, "");
                    // Every flag entry is read with long.MaxValue as the second argument, which is
                    // also the initial value of each flag field in FdfField.
                    fi.ChangeMemory = (long)field.ProcessStub("/Ff", long.MaxValue);
                    fi.UnregisterDisk = (long)field.ProcessStub("/SetFf", long.MaxValue);
                    fi.CleanProject = (long)field.ProcessStub("/ClrFf", long.MaxValue);
                    fi.FindTreeNode = (long)field.ProcessStub("/F", long.MaxValue);
                    fi.IncreaseDirectory = (long)field.ProcessStub("/SetF", long.MaxValue);
                    fi.InsertQueue = (long)field.ProcessStub("/ClrF", long.MaxValue);

                    fields.Add(fi);
                }
            }
        }
    }
}
