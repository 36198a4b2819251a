/*
 * Models an embedded file stored as a PDF file specification dictionary. /EF/F holds a compressed
 * stream, and its /Params carry /Size, /CreationDate and /ModDate. Data decodes the stream through
 * its /Filter on read and compresses it on write, which also refreshes the size and both dates.
 * The date properties read and write the same /Params entries and create any missing /EF, /F or
 * /Params level on write. For a loaded attachment, Load replaces an indirect reference under /EF
 * or /EF/F with the object the document's file resolves, which needs Document set first; Save then
 * writes the decoded bytes.
 */
using System;
using App.Pdf.PageMerging;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;

using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// An object that represents a file attached in the document.
	/// </summary>
    public class PDFFileAttachment : INotifyPropertyChanged
	{
		/// <summary>
		/// Assigned through the internal Document property. Load dereferences it, so it must be set
		/// before Load has to resolve a reference.
		/// </summary>
		PDFDocument document;

        string displayName;

        PDFCosObject cosObject;

		/// <summary>
		/// Constructs a new PDFFileAttachment.
		/// </summary>
		public PDFFileAttachment()
		{
            // Builds the chain from the inside out: /Params first, then the embedded stream that
            // holds it, then /EF naming that stream under /F, then the /Filespec dictionary. /Size
            // starts at 0 and both dates at the creation time. The stream holds no data until Data
            // is set.
            System.Collections.Generic.Dictionary<string, PDFObject> hashtable1 = new System.Collections.Generic.Dictionary<string, PDFObject>();
            hashtable1["/Size"] = new PDFNumber(0);
            hashtable1["/CreationDate"] = new PDFString(PdfStringUtilities.FormatPdfDate(DateTime.Now));
            hashtable1["/ModDate"] = new PDFString(PdfStringUtilities.FormatPdfDate(DateTime.Now));
            PDFDictionary param = new PDFDictionary(hashtable1);

            System.Collections.Generic.Dictionary<string, PDFObject> hashtable0 = new System.Collections.Generic.Dictionary<string, PDFObject>();
            hashtable0["/Params"] = param;
            hashtable0["/Filter"] = new PDFName("/FlateDecode");
            PDFDictionary ef = new PDFDictionary(hashtable0);

            // The embedded file must be a PDFCosObject, because Data finds it with an as-cast; a
            // plain dictionary under /F would not be found.
            PDFCosObject embeddedFile = new PDFCosObject(ef);
            
            System.Collections.Generic.Dictionary<string, PDFObject> hashtable2 = new System.Collections.Generic.Dictionary<string, PDFObject>();
            hashtable2["/F"] = embeddedFile;
            PDFDictionary efTable = new PDFDictionary(hashtable2);

            System.Collections.Generic.Dictionary<string, PDFObject> hashtable = new System.Collections.Generic.Dictionary<string, PDFObject>();
            hashtable["/Type"] = new PDFName("/Filespec");
            hashtable["/EF"] = efTable;
            PDFDictionary fileSpec = new PDFDictionary(hashtable);
            
            this.cosObject = new PDFCosObject(fileSpec);
		}

		internal PDFFileAttachment(PDFCosObject cosObject)
		{
			this.cosObject = cosObject;
		}

		internal PDFDocument Document
		{
			set { document = value; }
		}

		internal PDFCosObject GetCosObject()
		{
			return cosObject;
		}

		/// <summary>
		/// Gets or sets the data for the attached file.
		/// </summary>
		public byte[] Data
		{
			get
			{
                // A null result here is what Load and Save test to decide that the data still has
                // to be loaded.
                PDFDictionary ef = cosObject.Dictionary.GetDictionary("/EF", null);

                if (ef != null)
                {
                    PDFCosObject stream = ef["/F"] as PDFCosObject;

                    if (stream != null)
                    {
                    	// The /Filter text chooses the decoding, and an empty string is passed
                    	// when the stream has no filter.
                    	string filter = stream.Dictionary.GetText("/Filter", "");
                        return FilterHelpers.ApplyFilters(stream.Stream, filter);
					}
				}

                return null;
			}

			set
			{
                // Each missing level is created on the way down, so setting Data on a bare file
                // specification still yields /EF, /F and /Params.
                PDFDictionary ef = cosObject.Dictionary.GetDictionary("/EF", null); 
				
				if (ef == null)
				{
                    ef = new PDFDictionary();
					cosObject.Dictionary["/EF"] = ef;
				}

				PDFCosObject stream = ef["/F"] as PDFCosObject; 
				
				if (stream == null)
				{
                    System.Collections.Generic.Dictionary<string, PDFObject> hashtable = new System.Collections.Generic.Dictionary<string, PDFObject>();
                    hashtable["/Filter"] = new PDFName("/FlateDecode");
                    PDFDictionary streamDictionary = new PDFDictionary(hashtable);

                    stream = new PDFCosObject(streamDictionary);
					ef["/F"] = stream;
				}

                PDFDictionary parameters = stream.Dictionary.GetDictionary("/Params", null);

                if (parameters == null)
                {
                    parameters = new PDFDictionary();
                    stream.Dictionary["/Params"] = parameters;
                }

                // The bytes are stored compressed with no cipher. /Filter is then reset to
                // /FlateDecode, replacing any filter the loaded stream had.
                stream.Stream = FilterHelpers.CompressWithCipher(value, null, 0);

                stream.Dictionary["/Filter"] = new PDFName("/FlateDecode");

                PDFNumber size = parameters["/Size"] as PDFNumber;

				if (size == null)
				{
					size = new PDFNumber();
					parameters["/Size"] = size;
				}
				
				// /Size records the uncompressed length: 1000 input bytes give /Size 1000,
				// whatever the length of the compressed stream.
				size.Value = value.Length;

                PDFString creationDate = parameters["/CreationDate"] as PDFString;

                if (creationDate == null)
                {
                    creationDate = new PDFString();
                    parameters["/CreationDate"] = creationDate;
                }

                // Both dates are reset to now on every write, so a CreationDate set before Data is
                // overwritten.
                creationDate.Value = PdfStringUtilities.FormatPdfDate(DateTime.Now);

                PDFString modDate = parameters["/ModDate"] as PDFString;
                
                if (modDate == null)
                {
                    modDate = new PDFString();
                    parameters["/ModDate"] = modDate;
                }

                modDate.Value = PdfStringUtilities.FormatPdfDate(DateTime.Now);

                // Only "Data" is announced, although Size, CreationDate and ModDate changed as
                // well.
                NotifyPropertyChanged("Data");
			}
        }

		public string FileName
		{
			get
			{
                // /UF takes precedence over /F when present. The setter writes both keys so they
                // agree.
                if (cosObject.Dictionary["/UF"] != null)
                {
                    return cosObject.Dictionary.GetText("/UF", "");
                }

                return cosObject.Dictionary.GetText("/F", "");
			}
			
			set
			{
                cosObject.Dictionary.SetString("/F", value);
                cosObject.Dictionary.SetString("/UF", value);
				NotifyPropertyChanged("FileName");
			}
		}

		public int Size
		{
			get
			{
                // Decompresses the whole stream to count its bytes instead of reading /Size, and
                // gives 0 when Data is null.
                byte[] data = this.Data;

				if (data != null)
				{
					return data.Length;
				}

                return 0;
			}
		}

		public string Description
		{
			get
			{
                return cosObject.Dictionary.GetText("/Desc", "");
			}

			set
			{
                cosObject.Dictionary.SetString("/Desc", value);
                NotifyPropertyChanged("Description");
			}
		}

		internal void SetDisplayName(string name)
		{
			displayName = name;
		}

		/// <summary>
		/// Read from /EF/F/Params, not from the file specification itself.
		/// </summary>
		public DateTime CreationDate
		{
			get 
			{
				return GetPDFDate("/CreationDate");
			}
			set
			{
				SetPDFDate("/CreationDate", value);
                NotifyPropertyChanged("CreationDate");
			}
		}

		public DateTime ModDate
		{
			get
			{
                return GetPDFDate("/ModDate");
			}
			set
			{
                SetPDFDate("/ModDate", value);
                NotifyPropertyChanged("ModDate");
			}
		}

        /// <summary>
        /// Walks /EF, /F and /Params without creating anything. A missing level, or an entry not
        /// stored as a PDFString, leaves DateTime.MinValue.
        /// </summary>
        private DateTime GetPDFDate(string key)
        {
            DateTime date = DateTime.MinValue;

            PDFDictionary dictionary = cosObject.Dictionary.GetDictionary("/EF", null);

            if (dictionary != null)
            {
                PDFCosObject stream = dictionary["/F"] as PDFCosObject;
                
                if (stream != null)
                {
                    PDFDictionary dictionary2 = stream.Dictionary.GetDictionary("/Params", null);
                    
                    if (dictionary2 != null)
                    {
                        PDFString dateString = dictionary2[key] as PDFString;

                        if (dateString != null)
                        {
                            date = PdfStringUtilities.ParsePdfDate(dateString.Value); 
                        }
                    }
                }
            }

            return date;
        }

        /// <summary>
        /// Creates missing levels the same way the Data setter does, but writes only the one date
        /// and leaves the stream data untouched.
        /// </summary>
        private void SetPDFDate(string key, DateTime date)
		{
            PDFDictionary dictionary = cosObject.Dictionary.GetDictionary("/EF", null); 
			
			if (dictionary == null)
			{
                dictionary = new PDFDictionary();
                cosObject.Dictionary["/EF"] = dictionary;
			}

            PDFCosObject stream = dictionary["/F"] as PDFCosObject; 
			
			if (stream == null)
			{
                System.Collections.Generic.Dictionary<string, PDFObject> hashtable = new System.Collections.Generic.Dictionary<string, PDFObject>();
                hashtable["/Filter"] = new PDFName("/FlateDecode");
                PDFDictionary streamDictionary = new PDFDictionary(hashtable);

                stream = new PDFCosObject(streamDictionary);
                
                dictionary["/F"] = stream;
			}

            PDFDictionary dictionary2 = stream.Dictionary.GetDictionary("/Params", null);

			if (dictionary2 == null)
			{
                dictionary2 = new PDFDictionary();
                stream.Dictionary["/Params"] = dictionary2;
			}

            PDFString dateString = dictionary2[key] as PDFString;

			if (dateString == null)
			{
                dateString = new PDFString();
                dictionary2[key] = dateString;
			}

            dateString.Value = PdfStringUtilities.FormatPdfDate(date);
		}

		/// <summary>
		/// Loads attachment data.
		/// </summary>
		public void Load()
		{
			// Does nothing when Data already decodes. Otherwise it resolves one level: either an
			// indirect /EF, or the /F reference when /EF is a direct dictionary.
			if (Data == null)
			{
				PDFObject ef = cosObject.Dictionary["/EF"];

				PDFIndirectReference reference = ef as PDFIndirectReference;
				
				if (reference != null)
				{
                    PDFObject efTable = document.GetPdfFile().LoadReference(reference, true);

                    if (efTable != null)
                    {
                        // The resolved object replaces the reference in place, so later reads of
                        // Data find it directly.
                        cosObject.Dictionary["/EF"] = efTable;
                        NotifyPropertyChanged("Data");
                    }
                }
                else
                {
                    PDFDictionary efTable = ef as PDFDictionary;

                    if (efTable != null)
                    {
                        reference = efTable["/F"] as PDFIndirectReference; 
                        PDFObject stream = document.GetPdfFile().LoadReference(reference, true);

                        if (stream != null)
                        {
                            efTable["/F"] = stream;
                            NotifyPropertyChanged("Data");
                        }
                    }
                }
			}
        }

		/// <summary>
		/// Saves the attachment to a file.
		/// </summary>
		/// <param name="fileName">The destination file name.</param>
		public void Save(string fileName)
		{
			// FileMode.Create replaces the contents of any existing file at this path.
			Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
			this.Save(stream);
			stream.Flush();
			stream.Close();
		}

        /// <summary>
        /// Saves the attachment to a stream.
        /// </summary>
        /// <param name="stream">The destination stream</param>
        public void Save(Stream stream)
		{
			byte[] data = this.Data;

			if (data == null)
			{
				// Load is tried only once, after the first read of Data gives null.
				Load();
				data = this.Data;
			}

			stream.Write(data, 0, data.Length);
		}

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
