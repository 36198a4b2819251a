/*
 * Holds document-wide settings and the header and footer descriptions that a flow document is laid
 * out with. Each class is a plain container. Its constructor creates the owned objects (page
 * defaults, content collections) once, and the getters return those same instances, so callers
 * edit them in place instead of replacing them. Numeric settings start at zero and are stored
 * without checks.
 */
using GARSALIX.Components.PDF4NET.FlowDocument;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;


namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowDocumentDefaults
	{
		/// <summary>
		/// Created in the constructor and exposed without a setter, so it is never null and changes
		/// go through its own properties.
		/// </summary>
		private PDFFlowPageDefaults pageDefaults;

		/// <summary>
		/// Stays false until set.
		/// </summary>
		private bool enableAutomaticTagging;

		public PDFFlowDocumentDefaults()
		{
			this.pageDefaults = new PDFFlowPageDefaults();
		}

		public PDFFlowPageDefaults PageDefaults
		{
			get
			{
				return this.pageDefaults;
			}
		}

		public bool EnableAutomaticTagging
		{
			get
			{
				return this.enableAutomaticTagging;
			}
			set
			{
				this.enableAutomaticTagging = value;
			}
		}
	}

	public class PDFFlowDocumentFooter
	{
		/// <summary>
		/// Created once in the constructor and never replaced; footer content is added to this
		/// collection.
		/// </summary>
		private PDFFlowContentCollection content;

		private double bottomMargin;

		private double extendLeft;

		private double extendRight;

		public PDFFlowDocumentFooter()
		{
			this.content = new PDFFlowContentCollection();
		}

		public PDFFlowContentCollection Content
		{
			get
			{
				return this.content;
			}
		}

		public double BottomMargin
		{
			get
			{
				return this.bottomMargin;
			}
			set
			{
				this.bottomMargin = value;
			}
		}

		public double ExtendLeft
		{
			get
			{
				return this.extendLeft;
			}
			set
			{
				this.extendLeft = value;
			}
		}

		public double ExtendRight
		{
			get
			{
				return this.extendRight;
			}
			set
			{
				this.extendRight = value;
			}
		}
	}

	public class PDFFlowDocumentHeader
	{
		/// <summary>
		/// As with the footer, this collection is created once and handed out by reference for
		/// callers to fill.
		/// </summary>
		private PDFFlowContentCollection content;

		private double topMargin;

		private double extendLeft;

		private double extendRight;

		public PDFFlowDocumentHeader()
		{
			this.content = new PDFFlowContentCollection();
		}

		public PDFFlowContentCollection Content
		{
			get
			{
				return this.content;
			}
		}

		public double TopMargin
		{
			get
			{
				return this.topMargin;
			}
			set
			{
				this.topMargin = value;
			}
		}

		public double ExtendLeft
		{
			get
			{
				return this.extendLeft;
			}
			set
			{
				this.extendLeft = value;
			}
		}

		public double ExtendRight
		{
			get
			{
				return this.extendRight;
			}
			set
			{
				this.extendRight = value;
			}
		}
	}
}
