/*
 * Wraps a PDF JavaScript action and keeps its script in a /JS stream. The loading constructor
 * converts a string /JS into a stream, so Script only has to handle streams. Both the constructor
 * and the setter encode text as UTF-16 big-endian with a byte-order mark, and Flate-compress it
 * once it exceeds 64 bytes. The getter decodes the stream and turns its bytes back into text
 * through DomainFactory.CloneServer.
 */
namespace GARSALIX.Components.PDF4NET.Actions
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core.Filters;
    using GARSALIX.Components.PDF4NET.NetStandard;
    using System.IO;
    using System.Text;

    public class PDFJavaScriptAction : PDFAction
    {

        public PDFJavaScriptAction()
        {
            base.CosAction[PDFNames.S] = PDFNames.JavaScript;
        }

        internal PDFJavaScriptAction(PDFCosDictionary dictionary) : base(dictionary)
        {
            // A /JS that is already a stream is left as it is.
            PDFCosStream pDFCosStream = dictionary[PDFNames.JS] as PDFCosStream;
            if (pDFCosStream == null)
            {
                pDFCosStream = new PDFCosStream();
                // A missing or empty string still leaves an empty stream under /JS. For example,
                // "app.alert(1)" has 12 characters, so with the mark it encodes to 26 bytes and is
                // stored uncompressed.
                string str = dictionary.QuoteContext("/JS","");
                if (str != "")
                {
                    byte[] bytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + str);
                    if (bytes.Length <= 64)
                    {
                        pDFCosStream.Stream = bytes;
                    }
                    else
                    {
                        pDFCosStream.InternalStream = Filter.ConnectQueue(new MemoryStream(bytes));
                        pDFCosStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    }
                }
                dictionary[PDFNames.JS] = pDFCosStream;
            }
        }


        public string Script
        {
            get
            {
                PDFCosStream stream = base.CosAction[PDFNames.JS] as PDFCosStream;
                if (stream == null)
                {
                    // An action with no stream under /JS reads as an empty script.
                    return "";
                }
                byte[] bytes = (stream.DecodedStream as PDFBlockStream).ToArray();
                return DomainFactory.CloneServer(bytes, 0, bytes.Length);
            }
            set
            {
                // Null is stored as an empty script, which still writes the two-byte mark.
                if (value == null)
                {
                    value = "";
                }
                PDFCosStream stream = base.CosAction[PDFNames.JS] as PDFCosStream;
                if (stream == null)
                {
                    stream = new PDFCosStream();
                    base.CosAction[PDFNames.JS] = stream;
                }
                byte[] bytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + value);
                // Uses the same 64-byte threshold as the constructor; a stream that already carries
                // a /Filter entry is always compressed so the entry stays valid.
                if (bytes.Length > 64 || stream[PDFNames.Filter] != null)
                {
                    stream.InternalStream = Filter.ConnectQueue(new MemoryStream(bytes));
                    stream[PDFNames.Filter] = PDFNames.FlateDecode;
                }
                else
                {
                    // Replacing the stream drops the old content; no /Filter entry is present here.
                    stream.InternalStream = new PDFBlockStream();
                    stream.InternalStream.Write(bytes, 0, bytes.Length);
                }
            }
        }
    }
}
