/*
 * Holds the size, rotation and margins used for new flow pages. The parameterless constructor uses
 * 612 by 792 with 36 on every margin, and rotation starts at 0. Width and height are stored
 * without checks.
 */
using System;
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;


namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowPageDefaults
	{
		private double width;

		private double height;

		private int rotation;

		private PDFFlowContentMargins margins;

		public PDFFlowPageDefaults() : this(612.0, 792.0)
		{
		}

		public PDFFlowPageDefaults(double width, double height)
		{
			this.width = width;
			this.height = height;
			this.rotation = 0;
			this.margins = new PDFFlowContentMargins(36.0);
		}

		/// <summary>
		/// Width, height and rotation are value copies, and the margins are a new object built from
		/// the source's. Editing this object's margins therefore leaves the source's margins object
		/// untouched.
		/// </summary>
		public PDFFlowPageDefaults(PDFFlowPageDefaults source)
		{
			this.width = source.width;
			this.height = source.height;
			this.rotation = source.rotation;
			this.margins = new PDFFlowContentMargins(source.margins);
		}

		public double Width
		{
			get
			{
				return this.width;
			}
			set
			{
				this.width = value;
			}
		}

		public double Height
		{
			get
			{
				return this.height;
			}
			set
			{
				this.height = value;
			}
		}

		public int Rotation
		{
			get
			{
				return this.rotation;
			}
			// Only 0, 90, 180 or 270 are stored; any other value throws
			// ArgumentOutOfRangeException and keeps the old rotation.
			set
			{
				if (value == 0 || value == 90 || value == 180 || value == 270)
				{
					this.rotation = value;
					return;
				}
				throw new ArgumentOutOfRangeException("Rotation");
			}
		}

		public PDFFlowContentMargins Margins
		{
			get
			{
				return this.margins;
			}
		}
	}
}
