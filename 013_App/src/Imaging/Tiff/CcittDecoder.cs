using System;
using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;
using UglyToad.PdfPig.Filters;
using UglyToad.PdfPig.Tokens;

namespace Imaging.Tiff
{
	/// <summary>
	/// CCITT Group 3/4 fax decoding (written from TiffImage's call), handed on to the
	/// CCITTFaxDecode filter of the PdfPig package. k follows the PDF /K parameter (negative is
	/// Group 4, 0 one-dimensional Group 3, positive two-dimensional Group 3). Decode gives packed
	/// rows, (width + 7) / 8 bytes each, in which white is 1 unless reversed.
	/// </summary>
	internal class CcittDecoder
	{
		private readonly byte[] data;
		private readonly Dictionary<NameToken, IToken> parameters = new Dictionary<NameToken, IToken>();
		private readonly int height;

		internal CcittDecoder(byte[] data, int k, bool endOfLine, bool encodedByteAlign, int width, int height, bool endOfBlock, bool reversed)
		{
			this.data = data;
			this.height = height;
			this.parameters[NameToken.Create("K")] = new NumericToken(k);
			this.parameters[NameToken.Create("Columns")] = new NumericToken(width);
			this.parameters[NameToken.Create("Rows")] = new NumericToken(height);
			this.parameters[NameToken.Create("EndOfLine")] = endOfLine ? BooleanToken.True : BooleanToken.False;
			this.parameters[NameToken.Create("EncodedByteAlign")] = encodedByteAlign ? BooleanToken.True : BooleanToken.False;
			this.parameters[NameToken.Create("EndOfBlock")] = endOfBlock ? BooleanToken.True : BooleanToken.False;
			this.parameters[NameToken.Create("BlackIs1")] = reversed ? BooleanToken.True : BooleanToken.False;
		}

		/// <summary>The CCITTFaxDecode filter of FilterChainDecoder: the parameters of a /DecodeParms dictionary (null for the defaults).</summary>
		internal CcittDecoder(PDFDictionary decodeParms)
			: this(null, decodeParms == null ? 0 : decodeParms.GetInt("/K", 0), decodeParms != null && decodeParms.GetBool("/EndOfLine", false), decodeParms != null && decodeParms.GetBool("/EncodedByteAlign", false), decodeParms == null ? 1728 : decodeParms.GetInt("/Columns", 1728), decodeParms == null ? 0 : decodeParms.GetInt("/Rows", 0), decodeParms == null || decodeParms.GetBool("/EndOfBlock", true), decodeParms != null && decodeParms.GetBool("/BlackIs1", false))
		{
		}

		internal byte[] Decode()
		{
			return Decode(this.data);
		}

		internal byte[] Decode(byte[] encoded)
		{
			Dictionary<NameToken, IToken> stream = new Dictionary<NameToken, IToken>();
			stream[NameToken.Create("DecodeParms")] = new DictionaryToken(this.parameters);
			stream[NameToken.Create("Height")] = new NumericToken(this.height);
			stream[NameToken.Create("Filter")] = NameToken.Create("CCITTFaxDecode");
			return new CcittFaxDecodeFilter().Decode(new Memory<byte>(encoded), new DictionaryToken(stream), DefaultFilterProvider.Instance, 0).ToArray();
		}
	}
}
