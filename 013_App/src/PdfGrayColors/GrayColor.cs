/*
 * A single-channel gray colour in the 0–1 range. It converts to an equal-RGB GDI+ Color or writes
 * three equal bytes into a buffer.
 */
using App.Primitives;
using ColorCore;
using System;
using System.Drawing;
using System.Globalization;

namespace PdfGrayColors
{
	internal class GrayColor : ColorSpace
	{
		private double gray;

		public double Gray
		{
			get
			{
				return gray;
			}
			set
			{
				gray = value;
			}
		}

		public GrayColor()
			:this(0.0)
		{
		}

		/// <summary>
		/// Clamps out-of-range input, e.g. -0.3 becomes 0.0 and 1.7 becomes 1.0.
		/// </summary>
		public GrayColor(double grayLevel)
		{
			if (grayLevel < 0.0)
			{
				grayLevel = 0.0;
			}
			if (grayLevel > 1.0)
			{
				grayLevel = 1.0;
			}
			gray = grayLevel;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:0.######}", gray);
		}

		public override Color ToColor(double alpha)
		{
			// Each channel is round(255 × gray), e.g. gray 0.5 gives 127.5, which rounds to 128.
			byte red = (byte)Math.Round(255.0 * gray);
			byte green = (byte)Math.Round(255.0 * gray);
			byte blue = (byte)Math.Round(255.0 * gray);
			return Color.FromArgb((byte)Math.Round(255.0 * alpha), red, green, blue);
		}

		/// <summary>
		/// Writes three bytes starting at offset, so the buffer needs room for offset + 3.
		/// </summary>
		internal override void WriteBytes(byte[] buffer, int offset)
		{
			buffer[offset] = (byte)Math.Round(255.0 * gray);
			buffer[offset + 1] = (byte)Math.Round(255.0 * gray);
			buffer[offset + 2] = (byte)Math.Round(255.0 * gray);
		}

		internal override ColorSpace Clone()
		{
			return new GrayColor(gray);
		}
	}
}
