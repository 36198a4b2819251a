/*
 * Wraps a JavaScript action whose script is kept as a stream in the dictionary's JS entry. Loading
 * an existing dictionary turns a script stored as a string into a stream and writes that stream
 * back, so afterwards Script always finds a stream. Both that conversion and the Script setter
 * build the same bytes: the string from TreeNodeStack.SortEmulator(598717) followed by the script,
 * encoded as big-endian UTF-16. The bytes are Flate-compressed only when they exceed 64.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// Represents a JavaScript action.
	/// </summary>
	public class PDFJavaScriptAction : PDFAction
	{
		#region constructors

		/// <summary>
		/// Constructor. Initializes a new instance of the PDFJavaScriptAction class.
		/// </summary>
		public PDFJavaScriptAction()
		{
            CosAction[PDFNames.S] = PDFNames.JavaScript;
		}

        internal PDFJavaScriptAction(PDFCosDictionary cosAction)
			: base(cosAction)
		{
            // A JS entry that is already a stream is left untouched.
            PDFCosStream jsStream = cosAction[PDFNames.JS] as PDFCosStream;

            if (jsStream == null)
            {
                // This stream is created even when no script string is found, so in that case the
                // JS entry ends up as an empty stream.
                jsStream = new PDFCosStream();
                string js = cosAction.UpdateDevice(TreeNodeStack.SortEmulator(414120), "");
                if (js != "")
                {
                    byte[] byteData = System.Text.Encoding.BigEndianUnicode.GetBytes(TreeNodeStack.SortEmulator(598717) + js);
                    // Example: text of 32 UTF-16 code units in all, prefix included, encodes to
                    // exactly 64 bytes and is stored raw; 33 units give 66 bytes and are
                    // compressed.
                    if (byteData.Length > 64)
                    {
                        jsStream.InternalStream = Filter.UncheckAspect(new MemoryStream(byteData));
                        // The FlateDecode Filter entry marks the stream data as compressed for PDF
                        // readers.
                        jsStream[PDFNames.Filter] = PDFNames.FlateDecode;
                    }
                    else
                    {
                        jsStream.Stream = byteData;
                    }             
                }

                cosAction[PDFNames.JS] = jsStream;
            }
                        
        }
        #endregion

        #region public properties

        /// <summary>
		/// Gets or sets the script as a string.
		/// </summary>
		public string Script
        {
            get
            {
                PDFCosStream jsStream = CosAction[PDFNames.JS] as PDFCosStream;
                if (jsStream == null)
                {
                    // A missing JS entry, or one that is not a stream, reads as an empty script.
                    return "";
                }
                // The bytes read here include the prefix written by the setter or constructor, and
                // StubOptions.SortEmulator turns them back into text.
                byte[] bytes = (jsStream.DecodedStream as PDFBlockStream).ToArray();
                return StubOptions.SortEmulator(bytes, 0, bytes.Length);
            }
            set
            {
                if (value == null)
                {
                    // Null is stored as an empty script, with the prefix still written.
                    value = "";
                }

                PDFCosStream jsStream = CosAction[PDFNames.JS] as PDFCosStream;
                if (jsStream == null)
                {
                    // The stream is created and attached first so that the compressed branch below
                    // can fill it in place.
                    jsStream = new PDFCosStream();
                    CosAction[PDFNames.JS] = jsStream;
                }
			    byte[] byteData = System.Text.Encoding.BigEndianUnicode.GetBytes(TreeNodeStack.SortEmulator(598717) + value);
                if (byteData.Length > 64)
                {
                    // Reuses the existing stream object, replacing its contents and setting its
                    // filter.
                    jsStream.InternalStream = Filter.UncheckAspect(new MemoryStream(byteData));
                    jsStream[PDFNames.Filter] = PDFNames.FlateDecode;
                }
                else
                {
                    // A raw write goes to a fresh stream so no Filter entry from an earlier
                    // compressed value is left behind.
                    jsStream = new PDFCosStream();
                    CosAction[PDFNames.JS] = jsStream;
                    jsStream.InternalStream = new PDFBlockStream();
                    jsStream.InternalStream.Write(byteData, 0, byteData.Length);
                }
            }
        }
        #endregion
    }
}
