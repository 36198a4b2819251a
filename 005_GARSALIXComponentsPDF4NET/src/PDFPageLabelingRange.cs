using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents a labeling range.
	/// </summary>
	public class PDFPageLabelingRange
	{
        #region Fields

        /// <summary>
        /// The page label dictionary.
        /// </summary>
        private PDFCosDictionary pageLabelDictionary;
		
        /// <summary>
		/// The index of the page labeling range.
		/// </summary>
		private int index;

        #endregion Fields

        #region Constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="PDFPageLabelingRange"/> class.
		/// </summary>
		public PDFPageLabelingRange()
		{
			this.pageLabelDictionary = new PDFCosDictionary();
			// DocumentPageNumber is held in a field and not in the dictionary. In the number tree
			// it becomes the key that comes before this dictionary.
			this.DocumentPageNumber = 0;
			this.LabelPageNumber = 1;
			this.Prefix = "";
			this.PageLabelNumberStyle = PDFPageLabelNumberStyle.Arabic;
		}

        /// <summary>
		/// Initializes a new instance of the <see cref="PDFPageLabelingRange"/> class.
		/// </summary>
		/// <param name="pageLabelDictionary">The page label dictionary.</param>
		internal PDFPageLabelingRange(PDFCosDictionary pageLabelDictionary)
		{
			this.pageLabelDictionary = pageLabelDictionary;
		}

        #endregion Constructors

        #region Private properties

        /// <summary>
        /// Gets or Sets the page label dictionary.
        /// </summary>
        internal PDFCosDictionary PageLabelDictionary
		{
			get
			{
				return this.pageLabelDictionary;
			}
			set
			{
				this.pageLabelDictionary = value;
			}
		}

        #endregion Private properties

        #region Public properties

        /// <summary>
        /// Gets or Sets the index of the document page number.
        /// </summary>
        public int DocumentPageNumber
		{
			get
			{
				// This value is written to the /Nums array only when the range is inserted or set
				// in the collection. Changing it later leaves the array as it was.
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}

        /// <summary>
        /// Gets or Sets the value of the label page number.
        /// </summary>
        public int LabelPageNumber
		{
			get
			{
				// A missing /St defaults to 1, so numbering starts at 1.
				return this.pageLabelDictionary.GetInteger("/St", 1);
			}
			set
			{
				this.pageLabelDictionary[PDFNames.St] = new PDFCosNumber(value);
			}
		}

        /// <summary>
        /// Gets or Sets the prefix.
        /// </summary>
        public string Prefix
		{
			get
			{
				return this.pageLabelDictionary.GetString("/P", "");
			}
			set
			{
				this.pageLabelDictionary[PDFNames.P] = new PDFCosString(value);
			}
		}

        /// <summary>
        /// Gets or Sets the page label number style.
        /// </summary>
        public PDFPageLabelNumberStyle PageLabelNumberStyle
		{
			get
			{
				// A missing or unrecognised /S, which means no numbering style, reads as None.
				PDFPageLabelNumberStyle style = PDFPageLabelNumberStyle.None;

				string type = this.pageLabelDictionary.GetString("/S", "");
				
                switch(type)
				{
					case "/D":
						style = PDFPageLabelNumberStyle.Arabic;
						break;
					case "/R":
						style = PDFPageLabelNumberStyle.UppercaseRoman;
						break;
					case "/r":
						style = PDFPageLabelNumberStyle.LowercaseRoman;
						break;
					case "/A":
						style = PDFPageLabelNumberStyle.UppercaseLetter;
						break;
					case "/a":
						style = PDFPageLabelNumberStyle.LowercaseLetter;
						break;
				}

				return style;
			}
			set
			{
				// A style with no mapping, such as None, writes an empty name.
				string name = "";
				switch(value)
				{
					case PDFPageLabelNumberStyle.Arabic:
						name = "/D";
						break;
					case PDFPageLabelNumberStyle.UppercaseRoman:
						name = "/R";
						break;
					case PDFPageLabelNumberStyle.LowercaseRoman:
						name = "/r";
						break;
					case PDFPageLabelNumberStyle.UppercaseLetter:
						name = "/A";
						break;
					case PDFPageLabelNumberStyle.LowercaseLetter:
						name = "/a";
						break;
				}

				this.pageLabelDictionary[PDFNames.S] = new PDFCosName(name);
			}
		}

        #endregion Public properties
    }
}
