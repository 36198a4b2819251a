/*
 * Writes the stored raw bytes as a PDF hexadecimal string and ignores the text value inherited
 * from PDFString.
 */
using System;
using PdfEncryption;
using Fonts.Parsing;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace App.Resources
{
	internal class HexString : PDFString
	{
		internal HexString()
		{
			this.cosKind = CosKind.String;
		}

		internal HexString(byte[] data) : this()
		{
			this.binaryData = data;
		}

		public override void Write(int sessionId, StandardSecurityHandler securityHandler, global::System.IO.Stream stream, long objectNumber)
		{
			byte[] array = this.binaryData;
			// Writes <, then two uppercase hex digits per byte with the high nibble first (0x3A
			// becomes 3A), then >. The security handler is not applied here.
			stream.WriteByte(60);
			for (int i = 0; i < array.Length; i++)
			{
				stream.WriteByte((byte)hexDigits[(array[i] >> 4) & 15]);
				stream.WriteByte((byte)hexDigits[array[i] & 15]);
			}
			stream.WriteByte(62);
		}

		private const string hexDigits = "0123456789ABCDEF";
	}
}
