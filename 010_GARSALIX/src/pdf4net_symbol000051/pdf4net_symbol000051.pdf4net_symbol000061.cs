/*
 * Holds the data and parameters of a PDF sound object and writes it as a /Type /Sound stream
 * dictionary followed by its data. Sentinel values decide which keys appear: -1 for the numeric
 * fields and an empty string for the text fields mean the key is left out. WriteToStream and
 * SaveObject emit the same bytes. SaveObject also measures how many bytes it wrote and passes that
 * count to the document.
 */
using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphic.Image;
using System.Text;
using System.IO;
using System.Globalization;

namespace pdf4net_symbol000051
{
    internal class pdf4net_symbol000061 : PDFImportedObject
    {
        /// <summary>
        /// The array is stored by reference, so changes made to it before saving appear in the
        /// output.
        /// </summary>
        private byte[] soundData = null;
        private string filter = "";
        /// <summary>
        /// For samplingRate, channels and bitsPerSample, -1 means "not set" and leaves out /R, /C
        /// and /B respectively.
        /// </summary>
        private float samplingRate = -1;
        private int channels = -1;
        private int bitsPerSample = -1;
        /// <summary>
        /// For the string fields, "" means "not set". Any other value is inserted into the
        /// dictionary as-is, so it must already be valid PDF syntax, such as a name with its
        /// leading slash.
        /// </summary>
        private string soundEncoding = "";
        private string compressionFormat = "";

        #region public properties
        public byte[] SoundData
        {
            get { return this.soundData; } 
            set { this.soundData = value; } 
        }
        public string Filter
        {
            get { return this.filter; }
            set { this.filter = value; }
        }

        public float SamplingRate
        {
            get { return this.samplingRate; }
            set { this.samplingRate = value; }
        }

        public int Channels
        {
            get { return this.channels; }
            set { this.channels = value; }
        }

        public int BitsPerSample
        {
            get { return this.bitsPerSample; }
            set { this.bitsPerSample = value; }
        }

        public string SoundEncoding
        {
            get { return this.soundEncoding; }
            set { this.soundEncoding = value; }
        }

        public string CompressionFormat
        {
            get { return this.compressionFormat; }
            set { this.compressionFormat = value; }
        }	

        #endregion

        internal override void WriteToStream(Stream stream, ref int objectIndex)
        {   
            // The guard skips the write if this object was already written to the same stream, so
            // it appears only once in that output.
            if (isObjectSaved && lastSaveObjectStream == stream) return;
            base.WriteToStream(stream, ref objectIndex);
            // The data is passed through
            // pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001 with the document's
            // SecurityManager, this object's number and generation 0. What gets written is the
            // result of that call.
            byte[] prstream = soundData;
            if (prstream != null)
                prstream = pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, prstream);
            StringBuilder str = new StringBuilder();
            str.AppendFormat("{0} 0 obj\n<</Type /Sound\n", objectID);
            // With the "0.000" format and invariant culture, 44100 becomes "/R 44100.000" and
            // 8000.5 becomes "/R 8000.500".
            if (samplingRate != -1)
                str.AppendFormat(CultureInfo.InvariantCulture, "/R {0:0.000}\n", samplingRate);
            
            if (channels != -1)
                str.AppendFormat("/C {0}\n", channels);
            
            if (bitsPerSample != -1)
                str.AppendFormat("/B {0}\n", bitsPerSample);            
            
            if (soundEncoding != "")
                str.AppendFormat("/E {0}\n", soundEncoding);
            
            if (compressionFormat != "")
                str.AppendFormat("/CO {0}\n", compressionFormat);

            if (filter != "")
                 str.AppendFormat("/Filter {0}\n", filter);
            
            // /Length is taken from the processed bytes, so it matches what is actually written
            // even if processing changed the size. Without data, /Length is left out.
            if (prstream != null)
                str.AppendFormat("/Length {0}\n",  prstream.Length);

            
            // The stream and endstream keywords are written even when there is no data.
            str.Append(">>\nstream\n");
            writeStringToStream(stream, str.ToString());
            if (prstream != null)
                stream.Write(prstream,	0, prstream.Length);
            
            writeStringToStream(stream, "\nendstream\nendobj\n");
        }   
        
        
        /// <summary>
        /// Writes the same object as WriteToStream, but it also reports the object's byte size to
        /// the document after writing.
        /// </summary>
        protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
        {			
            //save the resource object before being referenced 
            if (IsSaved(doc.pdf4net_symbol00001()))
                return;

            // The base save runs first, before objectID is used for the data processing and the
            // "obj" header.
            base.SaveObject(doc, pdfStream);
            byte[] prstream = soundData;
            if (prstream != null)
                prstream = pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)objectID, 0, prstream);
            StringBuilder str = new StringBuilder();
            str.AppendFormat("{0} 0 obj\n<</Type /Sound\n", objectID);
            if (samplingRate != -1)
                str.AppendFormat(CultureInfo.InvariantCulture, "/R {0:0.000}\n", samplingRate);
            
            if (channels != -1)
                str.AppendFormat("/C {0}\n", channels);
            
            if (bitsPerSample != -1)
                str.AppendFormat("/B {0}\n", bitsPerSample);            
            
            if (soundEncoding != "")
                str.AppendFormat("/E {0}\n", soundEncoding);
            
            if (compressionFormat != "")
                str.AppendFormat("/CO {0}\n", compressionFormat);

            if (filter != "")
                str.AppendFormat("/Filter {0}\n", filter);
            
            if (prstream != null)
                str.AppendFormat("/Length {0}\n", prstream.Length);

            
            str.Append(">>\nstream\n");

            // The start position is taken before the dictionary text is written, so the measured
            // span covers the whole object from "obj" to "endobj".
            long startsection = pdfStream.Position;
            
            //write the string part on the pdf stream
            WriteObjectToStream(pdfStream, str);

            if (prstream != null)
                pdfStream.Write(prstream, 0, prstream.Length);

            
            WriteObjectToStream(pdfStream, "\nendstream\nendobj\n");
            // For example, a 60-byte header plus 1000 data bytes plus the 18-byte trailer
            // "\nendstream\nendobj\n" gives a recorded length of 1078.
            long endsection = pdfStream.Position;

            //update the cross reference table with each objects position and length
            doc.pdf4net_symbol00001(objectID, endsection - startsection);
        }

    }
}
