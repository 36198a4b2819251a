using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents a PDF javascript block.
	/// </summary>
	public class PDFJavaScriptBlock
	{
		private PDFCosDictionary dictionary;
		private PDFCosString name;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFJavaScriptBlock"/> class.
        /// </summary>
		public PDFJavaScriptBlock()
		{
			// A new block always holds its script in a stream, so SourceCode can cast the JS entry
			// to a stream.
			PDFCosStream jsStream = new PDFCosStream();
			this.dictionary = new PDFCosDictionaryContainer();
			this.dictionary[PDFNames.S] = PDFNames.JavaScript;
			this.dictionary[PDFNames.JS] = jsStream;
			this.name = new PDFCosString();
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFJavaScriptBlock"/> class.
        /// </summary>
        /// <param name="javaScript">The Java Script.</param>
		public PDFJavaScriptBlock(string javaScript)
			: this()
		{
			this.SourceCode = javaScript;
		}
		/// <summary>
		/// Copies the script of an existing action into a fresh action dictionary; the passed
		/// dictionary is not kept, and a null argument throws here.
		/// </summary>
		internal PDFJavaScriptBlock(PDFCosDictionary dictionary)
			: this()
		{
			PDFCosObject jsObject = dictionary[PDFNames.JS];
			if (jsObject == null)
			{
				// With no script present the block starts with an empty stream.
				jsObject = new PDFCosStream();
                this.dictionary[PDFNames.JS] = jsObject;
				return;
			}
			PDFCosString jsString = jsObject as PDFCosString;
			if (jsString != null)
			{
				// A script stored as a string is moved into a new stream, because the SourceCode
				// accessors only handle streams.
				jsObject = new PDFCosStream();
				this.dictionary[PDFNames.JS] = jsObject;
				this.SourceCode = jsString.Value;
			}
			else
			{
                // Any other JS object is reused as is; if it is not a stream, SourceCode will fail
                // on it.
                this.dictionary[PDFNames.JS] = jsObject;
			}
		}

		internal PDFCosDictionary AddAddin
		{
			get { return dictionary; }
		}
		internal PDFCosString ResolvePartition
		{
			get { return this.name; }
			set { this.name = value; }
		}

		/// <summary>
		/// Gets or sets the name of the JavaScript block.
		/// </summary>
		/// <value>The name of the JavaScript block.</value>
		public string Name
		{
			get { return this.name.Value; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("Name");
				}
				else
				{
					this.name.Value = value;
				}
			}
		}

        /// <summary>
        /// Gets or sets the source code.
        /// </summary>
        /// <value>The source code.</value>
		public string SourceCode
		{
			get
			{
                PDFCosStream jsStream = this.dictionary[PDFNames.JS] as PDFCosStream;
                // Reads the decoded bytes, so a Flate-compressed script comes back as plain text.
                byte[] data = (jsStream.DecodedStream as PDFBlockStream).ToArray();
                return DomainFactory.CloneServer(data, 0, data.Length);
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Script", "script cannot be null.");
				}
				else
				{
					byte[] scriptBytes = CodePageEncoding.Shared.Encode(value);
					PDFBlockStream scriptStream = new PDFBlockStream();
					scriptStream.Write(scriptBytes, 0, scriptBytes.Length);
					scriptBytes = null;
                    PDFCosStream jsStream = this.dictionary[PDFNames.JS] as PDFCosStream;
					// Scripts of 32 bytes or fewer stay uncompressed; for example a 20-byte script
					// is stored raw, while a 100-byte one is Flate-encoded.
					if (scriptStream.Length > 32)
					{
						scriptStream = Filter.ConnectQueue(scriptStream);
						// The Filter entry is set for long scripts and cleared for short ones, so
						// the stream always matches how its bytes are stored.
						jsStream[PDFNames.Filter] = PDFNames.FlateDecode;
					}
					else
					{
						jsStream[PDFNames.Filter] = null;
					}
					jsStream.InternalStream = scriptStream;
				}
			}
		}
	}


}
