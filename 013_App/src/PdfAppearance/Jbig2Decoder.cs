using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using UglyToad.PdfPig.Filters;
using UglyToad.PdfPig.Filters.Jbig2.PdfboxJbig2;
using UglyToad.PdfPig.Tokens;

namespace PdfAppearance
{
	/// <summary>
	/// The JBIG2Decode filter (written from the calls in PdfImageReader and FilterChainDecoder),
	/// handed on to the JBIG2 filter package of PdfPig. The decoded data are packed rows of PDF
	/// 1-bit samples, 0 black and 1 white.
	/// </summary>
	internal class Jbig2Decoder
	{
		private readonly byte[] globals;

		internal Jbig2Decoder(byte[] globals)
		{
			this.globals = globals;
		}

		internal MemoryStream DecodeStream(MemoryStream encoded)
		{
			Dictionary<NameToken, IToken> parameters = new Dictionary<NameToken, IToken>();
			if (this.globals != null && this.globals.Length > 0)
			{
				parameters[NameToken.Create("JBIG2Globals")] = new StreamToken(new DictionaryToken(new Dictionary<NameToken, IToken>()), this.globals);
			}
			Dictionary<NameToken, IToken> stream = new Dictionary<NameToken, IToken>();
			stream[NameToken.Create("Filter")] = NameToken.Create("JBIG2Decode");
			stream[NameToken.Create("DecodeParms")] = new DictionaryToken(parameters);
			byte[] decoded = new PdfboxJbig2DecodeFilter().Decode(new Memory<byte>(encoded.ToArray()), new DictionaryToken(stream), DefaultFilterProvider.Instance, 0).ToArray();
			return new MemoryStream(decoded, 0, decoded.Length, false, true);
		}

		/// <summary>A 1-bit indexed bitmap (black, white palette) of the decoded rows.</summary>
		internal Bitmap CreateBitmap(MemoryStream decoded, int width, int height)
		{
			byte[] data = decoded.ToArray();
			int rowBytes = (width + 7) / 8;
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
			BitmapData bits = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
			for (int row = 0; row < height && (row + 1) * rowBytes <= data.Length; row++)
			{
				Marshal.Copy(data, row * rowBytes, new IntPtr(bits.Scan0.ToInt64() + (long)row * bits.Stride), rowBytes);
			}
			bitmap.UnlockBits(bits);
			ColorPalette palette = bitmap.Palette;
			palette.Entries[0] = Color.Black;
			palette.Entries[1] = Color.White;
			bitmap.Palette = palette;
			return bitmap;
		}
	}
}
