using System.Xml;
using System.IO;
using System.Collections;
using GARSALIX.Components.EvmeLix.Annotations;
using FormFieldBindings;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents a XFDF file.
    /// </summary>
    public class XFDFFile
    {
        /// <summary>
        /// Never assigned after construction, so it stays empty.
        /// </summary>
        private string fileName;
        private string pdfFileName;
        private XFDFFieldCollection fields;
        private ArrayList annotations;
        /// <summary>
        /// Starts as true, so Dispose does nothing on an instance created here.
        /// </summary>
        private bool isDisposed = true;

        /// <summary>
        /// Instances come only from FromFile or FromStream, which parse before returning.
        /// </summary>
        protected XFDFFile()
        {
            fileName = string.Empty;
        }

        /// <summary>
        /// Gets the PDF file path that this XFDF file refers to. 
        /// </summary>
        public string PDFFileName
        {
            get { return pdfFileName; }
        }

        /// <summary>
        /// Gets the collection of fields contained in the XFDF file. 
        /// </summary>
        public XFDFFieldCollection Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// Creates an instance of the XFDFFile class from a file path.
        /// </summary>
        /// <param name="fileName">The path to an XFDF file containing FDF data to open. 
        /// This value may not be empty or null.</param>
        /// <returns>The instance of the XFDFFile class containing the data from the specified file.</returns>
        /// <exception cref="PDFFormsException">The file indicated by fileName does not contain valid XFDF data.</exception>
        public static XFDFFile FromFile(string fileName)
        {
            // FileShare.Read lets other readers keep the file open while it is parsed; the stream
            // is closed after parsing.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            return XFDFFile.FromStream(fileName, fileStream);
        }

        /// <summary>
        /// Creates an instance of the XFDFFile class from a stream.
        /// </summary>
        /// <param name="stream">The stream indicating the memory location containing the XFDF file data. 
        /// This value may not be null.</param>
        /// <returns>The instance of the XFDFFile class containing the data from the specified stream.</returns>
        /// <exception cref="PDFFormsException">The stream indicated by stream does not contain valid XFDF data.</exception>
        public static XFDFFile FromStream(Stream stream)
        {
            // Passing null instead of a name keeps the caller's stream open when parsing
            // ends.
            return XFDFFile.FromStream(null, stream);
        }

        internal static XFDFFile FromStream(string streamName, Stream stream)
        {
            XFDFFile xfdfFile = new XFDFFile();

            try
            {
                xfdfFile.Parse(stream);
            }
            catch
            {
                throw;
            }
            finally
            {
                // A null name is the only way to keep the stream open; any string, even an empty
                // one, closes it.
                if (streamName != null)
                    stream.Close();
            }
            return xfdfFile;
        }

        /// <summary>
        /// Releases all resources used by this instance of the XFDFFile class. 
        /// </summary>
        public void Close()
        {
            this.Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            // Because isDisposed starts true and fileName stays empty, this branch changes
            // nothing.
            if (!isDisposed)
            {
                if (this.fileName != string.Empty)
                {
                    isDisposed = true;
                }
            }
        }

        protected void Parse(Stream xfdfStream)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // Without a resolver, external DTDs and entities in the XFDF are not fetched while
            // loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(xfdfStream);
            XfdfParser parser = new XfdfParser(xmlDocument);
            parser.ParseDocument();

            // Fields stay null when the document has no 'fields' element.
            this.fields = parser.Fields;
            this.annotations = parser.Annotations;
            this.pdfFileName = parser.PDFFileName;
            xmlDocument = null;
        }
    }
}
