/*
 * Wraps a PDF JavaScript action dictionary, whose S entry is JavaScript and whose JS entry holds
 * the script, together with the name string that keys it in the document's JavaScript name tree.
 * Each constructor leaves a stream in JS, except that a loaded block keeps any other JS object as
 * it was. The SourceCode setter encodes the text to bytes and flate-compresses scripts over 32
 * bytes into that stream. The getter reads the decoded bytes back as text.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Win;
using System;
namespace GARSALIX.Components.PDF4NET
{
	public class PDFJavaScriptBlock
	{
		private PDFCosDictionary actionDictionary;
		private PDFCosString name;
		public PDFJavaScriptBlock()
		{
			// JS starts as an empty stream because SourceCode casts the JS entry to PDFCosStream.
			PDFCosStream dictionary = new PDFCosStream();
			this.actionDictionary = new PDFCosDictionaryContainer();
			this.actionDictionary[PDFNames.S] = PDFNames.JavaScript;
			this.actionDictionary[PDFNames.JS] = dictionary;
			this.name = new PDFCosString();
		}
		public PDFJavaScriptBlock(string javaScript) : this()
		{
			this.SourceCode = javaScript;
		}
		internal PDFJavaScriptBlock(PDFCosDictionary source) : this()
		{
			// Only the JS entry is taken from the source; S comes from the fresh dictionary built
			// by this().
			PDFCosObject pDFCosObject = source[PDFNames.JS];
			if (pDFCosObject == null)
			{
				pDFCosObject = new PDFCosStream();
				this.actionDictionary[PDFNames.JS] = pDFCosObject;
				return;
			}
			// A script stored as a plain string is moved into a new stream through SourceCode, so
			// later reads and writes see a stream.
			PDFCosString pDFCosString = pDFCosObject as PDFCosString;
			if (pDFCosString != null)
			{
				pDFCosObject = new PDFCosStream();
				this.actionDictionary[PDFNames.JS] = pDFCosObject;
				this.SourceCode = pDFCosString.Value;
				return;
			}
			this.actionDictionary[PDFNames.JS] = pDFCosObject;
		}
		internal PDFCosDictionary FindProject
		{
			get
			{
				return this.actionDictionary;
			}
		}
		internal PDFCosString ToggleFunction
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
		/// <summary>
		/// The setter changes the shared PDFCosString in place, so the same string object held in
		/// the collection's name array changes too.
		/// </summary>
		public string Name
		{
			get
			{
				return this.name.Value;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(536));
				}
				this.name.Value = value;
			}
		}
		public string SourceCode
		{
			get
			{
				PDFCosStream scriptStream = this.actionDictionary[PDFNames.JS] as PDFCosStream;
				PDFBlockStream pDFBlockStream = scriptStream.DecodedStream as PDFBlockStream;
				byte[] bytes = pDFBlockStream.ToArray();
				return StubOptions.SortEmulator(bytes, 0, bytes.Length);
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(545), TreeNodeStack.SortEmulator(558));
				}
				byte[] bytes = ViewManager.FormatActivity.DetachQueue(value);
				PDFBlockStream pDFBlockStream = new PDFBlockStream();
				pDFBlockStream.Write(bytes, 0, bytes.Length);
				bytes = null;
				PDFCosStream pDFCosStream = this.actionDictionary[PDFNames.JS] as PDFCosStream;
				// For example, a 40-byte script is compressed and Filter becomes FlateDecode,
				// while a 20-byte script is stored raw and any Filter entry is removed.
				if (pDFBlockStream.Length > 32L)
				{
					pDFBlockStream = Filter.UncheckAspect(pDFBlockStream);
					pDFCosStream[PDFNames.Filter] = PDFNames.FlateDecode;
				}
				else
				{
					pDFCosStream[PDFNames.Filter] = null;
				}
				pDFCosStream.InternalStream = pDFBlockStream;
			}
		}
	}
}
