using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfCore;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// This class represents an Adobe Form Data Format (FDF) file.
    /// </summary>
    public class FDFFile
    {
        private string _fileName;
        private FDFFieldCollection _fdfFields;
        private string _pdfFileName;

        protected FDFFile()
        {
            _fileName = "";
            _fdfFields = new FDFFieldCollection(this);
        }

        internal string FileName
        {
            set
            {
                _fileName = value;
            }
        }

        /// <summary>
        /// Gets the collection of fields stored in an FDF file.
        /// </summary>
        public FDFFieldCollection Fields
        {
            get
            {
                return _fdfFields;
            }
        }

        /// <summary>
        /// Gets the name of the PDF file associated with the FDF file.
        /// </summary>
        public string PDFFileName
        {
            get
            {
                return _pdfFileName;
            }
        }

        /// <summary>
        /// Creates a new instance of the <b>FDFFile</b> class from a certain path.
        /// </summary>
        /// <param name="fileName">The name of the file for which to read the contents.</param>
        /// <returns>An instance of <b>FDFFile</b> class.</returns>
        public static FDFFile FromFile(string fileName)
        {
            // FileShare.Read lets other readers keep the file open while it is parsed.
            FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            return FromStream(fileName, fileStream);
        }

        /// <summary>
        /// Creates a new instance of the <b>FDFFile</b> class from a certain stream.
        /// </summary>
        /// <param name="stream">The stream for which to read the contents.</param>
        /// <returns>An instance of <b>FDFFile</b> class.</returns>
        public static FDFFile FromStream(Stream stream)
        {
            return FromStream("", stream);
        }

        /// <summary>
        /// The file name decides whether the stream is closed: Parse closes it only when the name
        /// is not empty, so FromStream(Stream) leaves the caller's stream open.
        /// </summary>
        internal static FDFFile FromStream(string fileName, Stream fileStream)
        {
            FDFFile fdfFile = new FDFFile();
            fdfFile.FileName = fileName;

            try
            {
                fdfFile.Parse(fileStream);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fileName != null)
                    fdfFile.Close();
            }
            return fdfFile;
        }

        public void Close()
        {
        }

        private void Parse(Stream fileStream)
        {
            PdfDocument document = new PdfDocument();
            document.Parse(fileStream, null);

            // The catalog of an FDF document holds its data under /FDF; the fields and the target
            // PDF name are read from there.
            PDFDictionary fdfDict = document.GetCatalog().Dictionary.GetDictionary("/FDF", null);

            PDFArray fields = fdfDict.GetArray("/Fields", null);
            // An FDF file with no /Fields array gives an empty collection.
            if (fields != null)
                AddFields(fields, "", _fdfFields);

            // /F names the PDF the data belongs to; an empty string means none was given.
            _pdfFileName = fdfDict.GetText("/F", "");

            if (_fileName != "")
            {
                fileStream.Close();
            }
        }

        /// <summary>
        /// Walks the field tree depth first, joining partial names with dots, so kid "b" under "a"
        /// becomes "a.b"; only leaves become fields.
        /// </summary>
        internal void AddFields(PDFArray fieldArray, string baseName, FDFFieldCollection fields)
        {
            for (int i = 0; i < fieldArray.Length; i++)
            {
                PDFDictionary fieldDict = fieldArray.GetDictionary(i);

                string sName = fieldDict.GetText("/T", "");
                if (baseName != "")
                    sName = baseName + "." + sName;

                PDFArray kids = fieldDict.GetArray("/Kids", null);
                // An empty /Kids array counts as a leaf, so the node itself is added as a field.
                if (kids != null && kids.Length != 0)
                {
                    AddFields(kids, sName, fields);
                }
                else
                {
                    FDFField fdfField = new FDFField();
                    fdfField.Name = sName;
                    fdfField.Value = fieldDict.GetText("/V", "");

                    fdfField.SetFieldFlags(fieldDict.GetLong("/Ff", long.MaxValue));
                    fdfField.SetSetFieldFlags(fieldDict.GetLong("/SetFf", long.MaxValue));
                    fdfField.SetClearFieldFlags(fieldDict.GetLong("/ClrFf", long.MaxValue));

                    // Here /F is read from the field dictionary as the annotation flags, unlike
                    // the file-level /F read as the PDF name.
                    fdfField.SetAnnotationFlags(fieldDict.GetLong("/F", long.MaxValue));
                    fdfField.SetSetAnnotationFlags(fieldDict.GetLong("/SetF", long.MaxValue));
                    fdfField.SetClearAnnotationFlags(fieldDict.GetLong("/ClrF", long.MaxValue));

                    fields.Add(fdfField);
                }
            }
        }
    }
}
