using System;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a collection of <see cref="PDFFlowContent"/> border lines, defined 
	/// as individual <see cref="PDFPen"/> objects.
	/// </summary>
	public class PDFFlowContentBorders
	{
		/// <summary>
		/// Member variable backing <see cref="Top"/> property.
		/// </summary>
		private PDFPen topBorder;
		
		/// <summary>
		/// Flag indicating weather top border exists.
		/// </summary>
		private bool topBorderExists;
		
		/// <summary>
		/// Member variable backing <see cref="Right"/> property.
		/// </summary>
		private PDFPen rightBorder;
		
		/// <summary>
		/// Flag indicating weather right border exists.
		/// </summary>
		private bool rightBorderExists;
		
		/// <summary>
		/// Member variable backing <see cref="Bottom"/> property.
		/// </summary>
		private PDFPen bottomBorder;
		
		/// <summary>
		/// Flag indicating weather bottom border exists.
		/// </summary>
		private bool bottomBorderExists;
		
		/// <summary>
		/// Member variable backing <see cref="Left"/> property.
		/// </summary>
		private PDFPen leftBorder;

		/// <summary>
		/// Flag indicating weather left border exists.
		/// </summary>
		private bool leftBorderExists;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowContentBorders"/> class.
		/// </summary>
		public PDFFlowContentBorders()
		{
			//empty
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowContentBorders"/> class,
		/// that is fully populated from source. 
		/// </summary>
		/// <param name="source">Object to read property values from.</param>
		public PDFFlowContentBorders(PDFFlowContentBorders source)
		{
			// Pens are shared by reference with the source, not copied.
			this.topBorder = source.topBorder;
			this.topBorderExists = source.topBorderExists;

			this.bottomBorder = source.bottomBorder;
			this.bottomBorderExists = source.bottomBorderExists;

			this.leftBorder = source.leftBorder;
			this.leftBorderExists = source.leftBorderExists;

			this.rightBorder = source.rightBorder;
			this.rightBorderExists = source.rightBorderExists;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFFlowContentBorders" />. 
		/// All borders are initialized with the specified border.
		/// </summary>
		/// <param name="border">PDFPen object used to specify the border of the all four sides of the border box.</param>
		public PDFFlowContentBorders(PDFPen border)
		{
			// Setting through the properties marks all four sides as existing, even when the pen
			// is null.
			this.Top = border;
			this.Right = border;
			this.Bottom = border;
			this.Left = border;
		}

		// Whether each side was set explicitly, under the names the table cells use.
		internal bool AddProcess { get { return TopBorderExistsv; } set { TopBorderExistsv = value; } }
		internal bool ConnectQueue { get { return RightBorderExists; } set { RightBorderExists = value; } }
		internal bool BuildTextFile { get { return BottomBorderExists; } set { BottomBorderExists = value; } }
		internal bool ConnectResource { get { return LeftBorderExists; } set { LeftBorderExists = value; } }
		/// <summary>
		/// Gets or sets the color of the top border.
		/// </summary>
		/// <remarks>
		/// Default element's top border isn't specified (<b>null</b> reference). You can explicitely 
		/// use the <see cref="GARSALIX.Components.PDF4NET.Graphics.PDFPen.Empty" /> pen in order to visibly specify top border.
		/// </remarks>
		public PDFPen Top
		{
			get
			{
				return this.topBorder;
			}
			set
			{
				// Any assignment, including null, marks the side as existing, which is how an
				// explicit choice differs from the default.
				this.topBorder = value;
				this.topBorderExists = true;
			}
		}

		/// <summary>
		/// Gets or sets if the top border exist.
		/// </summary>
		/// <remarks>
		/// This property is provided for internal purposes only.
		/// </remarks>
		internal bool TopBorderExistsv
		{
			get
			{
				return this.topBorderExists;
			}
			// Setting the flag alone lets a side be marked existing or not without changing its
			// pen.
			set
			{
				this.topBorderExists = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the right border.
		/// </summary>
		/// <remarks>
		/// Element's right border isn't specified (<b>null</b> reference) by default.
		/// You can explicitly use the <see cref="GARSALIX.Components.PDF4NET.Graphics.PDFPen.Empty" /> pen in order to visibly specify right border.
		/// </remarks>
		public PDFPen Right
		{
			get
			{
				return this.rightBorder;
			}
			set
			{
				this.rightBorder = value;
				this.rightBorderExists = true;
			}
		}

		/// <summary>
		/// Gets or sets if the right border exist.
		/// </summary>
		/// <remarks>
		/// This property is provided for internal purposes only.
		/// </remarks>
		internal bool RightBorderExists
		{
			get
			{
				return this.rightBorderExists;
			}
			set
			{
				this.rightBorderExists = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the bottom border.
		/// </summary>
		/// <remarks>
		/// Element's bottom border isn't specified (<b>null</b> reference) by default.
		/// You can explicitly use the <see cref="GARSALIX.Components.PDF4NET.Graphics.PDFPen.Empty" /> pen in order to visibly specify bottom border.
		/// </remarks>
		public PDFPen Bottom
		{
			get
			{
				return this.bottomBorder;
			}
			set
			{
				this.bottomBorder = value;
				this.bottomBorderExists = true;
			}
		}

		/// <summary>
		/// Gets or sets if the bottom border exist.
		/// </summary>
		/// <remarks>
		/// This property is provided for internal purposes only.
		/// </remarks>
		internal bool BottomBorderExists
		{
			get
			{
				return this.bottomBorderExists;
			}
			set
			{
				this.bottomBorderExists = value;
			}
		}

		/// <summary>
		/// Gets or sets the color of the left border.
		/// </summary>
		/// <remarks>
		/// Default element's left border isn't specified (<b>null</b> reference). You can explicitly 
		/// specify the<see cref="GARSALIX.Components.PDF4NET.Graphics.PDFPen.Empty" /> pen in order to visibly specify left border.
		/// </remarks>
		public PDFPen Left
		{
			get
			{
				return this.leftBorder;
			}
			set
			{
				this.leftBorder = value;
				this.leftBorderExists = true;
			}
		}

		/// <summary>
		/// Gets or sets if the left border exist.
		/// </summary>
		/// <remarks>
		/// This property is provided for internal purposes only.
		/// </remarks>
		internal bool LeftBorderExists
		{
			get
			{
				return this.leftBorderExists;
			}
			set
			{
				this.leftBorderExists = value;
			}
		}
	}
}
