/*
 * Gives a PDF font one of the standard faces and answers size-scaled metric queries for it. The
 * enum value of m_FontFace is also the index into the BuilderType tables. Values below 100 build a
 * Type1 dictionary and read their metrics from those tables. Higher values hand the dictionary,
 * widths and text encoding to a BitmapInfo held in m_FontMetrics. Every change of face goes
 * through the FontFace setter to GenerateWindow, which rebuilds the dictionary, resets or creates
 * m_FontMetrics and then calls AllocateStore, so all metric members follow the current face.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Core.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Standard Font consists of 14 base fonts.
	/// </summary>
	public class PDFStandardFont : PDFFont
	{     
		#region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="PDFStandardFont"/> class.
    /// </summary>
    /// <param name="baseFontDict">Base font dictionary.</param>
		internal PDFStandardFont(PDFCosDictionary baseFontDict) :
			base()
		{
      // An existing dictionary is kept as given and is not regenerated, so a font loaded this way
      // writes back exactly what it was read from.
      this.RebuildSolution = baseFontDict;

      // With no base font entry this is null. No branch below matches, and m_FontFace keeps its
      // default enum value.
      string baseFont = baseFontDict.UpdateDevice
          (WeightManager.DeleteAccount, default(string));
      
      if (baseFont == WeightManager.BeginFormat)
      {
        m_FontFace = PDFStandardFontFace.Helvetica;
      }
      else if (baseFont == WeightManager.KeepComment)
      {
        m_FontFace = PDFStandardFontFace.HelveticaBold;
      }
      else if (baseFont == WeightManager.OutputStorage)
      {
        m_FontFace = PDFStandardFontFace.HelveticaItalic;
      }
      else if (baseFont == WeightManager.SendResolver)
      {
        m_FontFace = PDFStandardFontFace.HelveticaBoldItalic;
      }
      else if (baseFont == WeightManager.QualityAttempt)
      {
        m_FontFace = PDFStandardFontFace.TimesRoman;
      }
      else if (baseFont == WeightManager.VariableAttempt)
      {
        m_FontFace = PDFStandardFontFace.TimesRomanBold;
      }
      else if (baseFont == WeightManager.ClipboardExtension)
      {
        m_FontFace = PDFStandardFontFace.TimesRomanItalic;
      }
      else if (baseFont == WeightManager.SelectedValue)
      {
        m_FontFace = PDFStandardFontFace.TimesRomanBoldItalic;
      }
      else if (baseFont == WeightManager.FindHandler)
      {
        m_FontFace = PDFStandardFontFace.Courier;
      }
      else if (baseFont == WeightManager.ServerSync)
      {
        m_FontFace = PDFStandardFontFace.CourierBold;
      }
      else if (baseFont == WeightManager.AllocateLog)
      {
        m_FontFace = PDFStandardFontFace.CourierItalic;
      }
      else if (baseFont == WeightManager.SelectedStore)
      {
        m_FontFace = PDFStandardFontFace.CourierBoldItalic;
      }
      else if (baseFont == WeightManager.VariablePath)
      {
        m_FontFace = PDFStandardFontFace.Symbol;
      }
      else if (baseFont == WeightManager.FormatActivity)
      {
        m_FontFace = PDFStandardFontFace.ZapfDingbats;
      }

        // m_FontMetrics is never set in this constructor, so AllocateStore always takes the table
        // branch here.
        AllocateStore();
	  }

    /// <summary>
    /// Initializes a new instance of the <see cref="PDFStandardFont"/> class.
    /// </summary>
		public PDFStandardFont() :
		this(PDFStandardFontFace.Helvetica, 10)
		{

		}

    /// <summary>
    /// Initializes a new instance of the <see cref="PDFStandardFont"/> class.
    /// </summary>
    /// <param name="fontFace">Font face of the new font.</param>
    /// <param name="size">Size of the new font.</param>
		public PDFStandardFont(PDFStandardFontFace fontFace, double size)
		{
			// Size must be set before GenerateWindow, because the TrueType branch passes Size into
			// the BitmapInfo it creates.
			Size = size;
      m_FontFace = fontFace;
      Underline = false;
      Strikethrough = false;      
      this.RebuildSolution = GenerateWindow();
		}


    /// <summary>
    /// Initializes a new instance of the <see cref="PDFStandardFont"/> class.
    /// </summary>
    /// <param name="font">Set the properties of the new font from an existing font.</param>
		public PDFStandardFont(PDFStandardFont font)
		{
			Size = font.Size;
      m_FontFace = font.FontFace;
			// The Italic and Bold setters compare against the face just copied. A matching face
			// yields no change, so in that case these lines only record the flags on the base
			// class before the dictionary is built below.
			Italic = font.Italic;
			Bold = font.Bold;
			Underline = font.Underline;
			Strikethrough = font.Strikethrough;
      this.RebuildSolution = GenerateWindow();
		}

		#endregion      

		#region Public members declaration

    /// <summary>
    /// Gets or sets font face.
    /// </summary>
    public PDFStandardFontFace FontFace
		{
			get{ return m_FontFace; }

			set
			{
				// Assigning the current face again does nothing, so the dictionary and metrics are
				// rebuilt only on a real change.
				if(m_FontFace != value)
				{
					m_FontFace = value;
                    this.RebuildSolution = GenerateWindow(); 
				}
			}
		}

    /// <summary>
    /// Gets/sets bold status of the font. 
    /// </summary>
    public override bool Bold
		{
			get
			{
				// Boldness is read from the face, not from a stored flag. Any face outside the
				// list below, including values at or above 100, reports true.
				bool bBold = true;
				switch(m_FontFace)
				{
          case PDFStandardFontFace.Helvetica:
          case PDFStandardFontFace.HelveticaItalic:
          case PDFStandardFontFace.TimesRoman:
          case PDFStandardFontFace.TimesRomanItalic:
          case PDFStandardFontFace.Courier:
          case PDFStandardFontFace.CourierItalic:
          case PDFStandardFontFace.Symbol:
          case PDFStandardFontFace.ZapfDingbats:
					  bBold = false;
					  break;
				}

				return bBold;
			}
			set
			{
				// The flag is recorded on the base class first. The face switch below is what
				// changes the output, and only when a bold or regular sibling exists.
				base.Bold = value;

				PDFStandardFontFace currFace = m_FontFace;
				switch(currFace)
				{
          case PDFStandardFontFace.Helvetica:
						if(value)
              currFace = PDFStandardFontFace.HelveticaBold;
						break;
          case PDFStandardFontFace.HelveticaBold:
						if(!value)
              currFace = PDFStandardFontFace.Helvetica;
					  break;
          case PDFStandardFontFace.HelveticaItalic:
						if(value)
              currFace = PDFStandardFontFace.HelveticaBoldItalic;
						break;
          case PDFStandardFontFace.HelveticaBoldItalic:
						if(!value)
              currFace = PDFStandardFontFace.HelveticaItalic;
						break;

          case PDFStandardFontFace.Courier:
            if (value)
              currFace = PDFStandardFontFace.CourierBold;
            break;
          case PDFStandardFontFace.CourierBold:
            if (!value)
              currFace = PDFStandardFontFace.Courier;
            break;
          case PDFStandardFontFace.CourierItalic:
            if (value)
              currFace = PDFStandardFontFace.CourierBoldItalic;
            break;
          case PDFStandardFontFace.CourierBoldItalic:
            if (!value)
              currFace = PDFStandardFontFace.CourierItalic;
            break;

          case PDFStandardFontFace.TimesRoman:
						if(value)
              currFace = PDFStandardFontFace.TimesRomanBold;
						break;
          case PDFStandardFontFace.TimesRomanBold:
						if(!value)
              currFace = PDFStandardFontFace.TimesRoman;
						break;
          case PDFStandardFontFace.TimesRomanItalic:
						if(value)
              currFace = PDFStandardFontFace.TimesRomanBoldItalic;
						break;
          case PDFStandardFontFace.TimesRomanBoldItalic:
						if(!value)
              currFace = PDFStandardFontFace.TimesRomanItalic;
						break;

          // Symbol and ZapfDingbats have no bold sibling, so the face stays as it is and only the
          // base flag changes.
          case PDFStandardFontFace.Symbol:
          case PDFStandardFontFace.ZapfDingbats:
            currFace = m_FontFace;
            break;

          default:
						break;
				}

				// For example, HelveticaItalic with Bold set to true becomes HelveticaBoldItalic.
				// That goes through the FontFace setter, which regenerates the dictionary and
				// metrics.
				if(currFace != m_FontFace)
				{
					this.FontFace = currFace;
				}
			}
		}

    /// <summary>
    /// Gets or sets italic status of the font. 
    /// </summary>
    public override bool Italic
		{
			get
			{
				// As with Bold, any face not listed reports true, so TrueType face values read as
				// italic.
				bool bItalic = true;
				switch(m_FontFace)
				{
        case PDFStandardFontFace.Helvetica:
        case PDFStandardFontFace.HelveticaBold:
        case PDFStandardFontFace.TimesRoman:
        case PDFStandardFontFace.TimesRomanBold:
        case PDFStandardFontFace.Courier:
        case PDFStandardFontFace.CourierBold:          
        case PDFStandardFontFace.Symbol:
        case PDFStandardFontFace.ZapfDingbats:            
					  bItalic = false;
					  break;
				}

				return bItalic;
			}
			set
			{
				// The base flag is stored before the face is mapped. For example, TimesRomanBold
				// with Italic set to true becomes TimesRomanBoldItalic.
				base.Italic = value;

				PDFStandardFontFace currFace = m_FontFace;
				switch(currFace)
				{
        case PDFStandardFontFace.Helvetica:
						if(value)
              currFace = PDFStandardFontFace.HelveticaItalic;
						break;
          case PDFStandardFontFace.HelveticaBold:
						if(value)
              currFace = PDFStandardFontFace.HelveticaBoldItalic;
						break;
          case PDFStandardFontFace.HelveticaItalic:
						if(!value)
              currFace = PDFStandardFontFace.Helvetica;
						break;
          case PDFStandardFontFace.HelveticaBoldItalic:
						if(!value)
              currFace = PDFStandardFontFace.HelveticaBold;
						break;

          case PDFStandardFontFace.Courier:
            if (value)
              currFace = PDFStandardFontFace.CourierItalic;
            break;
          case PDFStandardFontFace.CourierBold:
            if (value)
              currFace = PDFStandardFontFace.CourierBoldItalic;
            break;
          case PDFStandardFontFace.CourierItalic:
            if (!value)
              currFace = PDFStandardFontFace.Courier;
            break;
          case PDFStandardFontFace.CourierBoldItalic:
            if (!value)
              currFace = PDFStandardFontFace.CourierBold;
            break;

          case PDFStandardFontFace.TimesRoman:
						if(value)
              currFace = PDFStandardFontFace.TimesRomanItalic;
						break;
          case PDFStandardFontFace.TimesRomanBold:
						if(value)
              currFace = PDFStandardFontFace.TimesRomanBoldItalic;
						break;
          case PDFStandardFontFace.TimesRomanItalic:
						if(!value)
              currFace = PDFStandardFontFace.TimesRoman;
						break;
          case PDFStandardFontFace.TimesRomanBoldItalic:
						if(!value)
              currFace = PDFStandardFontFace.TimesRomanBold;
						break;

          // These two faces have no italic variant, so setting Italic leaves the face unchanged.
          case PDFStandardFontFace.Symbol:
          case PDFStandardFontFace.ZapfDingbats:
            currFace = m_FontFace;
            break;

          default:
						break;
				}

				if(currFace != m_FontFace)
				{
					this.FontFace = currFace;
				}
			}
		}

    /// <summary>
    /// Gets the with of a character prepresented with specified character code.
    /// </summary>
    /// <param name="charCode">Character code.</param>
    /// <returns>Width of the character.</returns>
    public override double GetCharWidth(char charCode)
    {
      double charWidth;
      if(m_FontMetrics == null)
      {
        // For standard faces the character is encoded with the shared ViewManager encoding. Only
        // the first resulting byte is used as the column in the width row for this face.
        byte[] encrypted = ViewManager.FormatActivity.DetachQueue(charCode.ToString());
        charWidth = (BuilderType.managerHeader[(int)m_FontFace][(int)encrypted[0]]);
      }
      else
      {
        // TrueType faces look up the width in their own metrics object.
        charWidth = m_FontMetrics.NavigateDomain(charCode); 
      }
      return charWidth;      
    }

    /// <summary>
    /// Gets the cap height scaled to the font size.
    /// </summary>
    internal override double PrintAssistant
    {
      get
      {
        if(m_FontMetrics == null)
        {
          // The table cap height is scaled to the font size. For example, a table value of 700 at
          // size 10 gives 10 * 700 / 1000 = 7.
          return (Size * BuilderType.colorAvailable[(int)m_FontFace])/1000;
        }
        
        return m_FontMetrics.PrintAssistant;      
      }
    }

    /// <summary>
    /// Gets the leading.
    /// </summary>
    internal override double ReplaceBuilder
    {
      get
      {
        if(m_FontMetrics == null)
        {
          // Standard faces have no leading entry, so the font size itself serves as the leading.
          return Size;
        }
        
        return m_FontMetrics.ReplaceBuilder;      
      }
    }

    internal override bool DisableQueue
    {
      get
      {
        if(m_FontMetrics == null)
        {
          // Standard faces report true; TrueType faces return whatever their metrics object
          // reports.
          return true;
        }
        
        return m_FontMetrics.DisableQueue;      
      }
    }

    /// <summary>
    /// Generats font dictionary using internal properties.
    /// </summary>
    /// <returns>Font dictionary.</returns>
    private PDFCosDictionaryContainer GenerateWindow()
    {
      PDFCosDictionaryContainer fontDict = null;
      // The enum value below 100 selects a row in the standard tables. The same index chooses the
      // base font name and, later, the metrics.
      int index = (int)m_FontFace;
      if (index < 100)
      {
        // Generate ordinary font dictionary 
        fontDict = new PDFCosDictionaryContainer();
        fontDict[PDFNames.Type] = PDFNames.Font;
        fontDict[PDFNames.Subtype] = PDFNames.Type1;
        // Only the first twelve indices get WinAnsiEncoding. Higher standard indices get no
        // Encoding entry, so under PDF rules they use the font's built-in encoding.
        if (index < 12)
        {
          fontDict[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
        }

        fontDict[PDFNames.BaseFont] =
          new PDFCosName(BuilderType.lastHandler[index]);

        encoding = new ViewManager();
        // Clearing the TrueType metrics matters when switching back from a TrueType face.
        // Otherwise width, cap height and encoding would keep using the old font.
        m_FontMetrics = null;
      }
      else
      {
        // TrueType font.
        m_FontMetrics = new BitmapInfo(m_FontFace, Size);
        // The dictionary comes from the metrics object. If it is not a PDFCosDictionaryContainer,
        // the cast yields null and null is returned.
        fontDict = m_FontMetrics.RebuildSolution as PDFCosDictionaryContainer;
        encoding = new EditorStack(false);
      }
      // This must run after m_FontMetrics is settled, because AllocateStore picks its branch from
      // whether that field is null.
      AllocateStore();

      return fontDict;
    }

    /// <summary>
    /// Allocates font metrics.
    /// </summary>
    private void AllocateStore()
    {
      // Init font metrics
      if (m_FontMetrics == null)
      {
        int fontIndex = (int)m_FontFace;
        // The first character of the table entry is dropped to form the metrics name.
        string standardFontName =
            BuilderType.lastHandler[fontIndex].Substring(1);

        double[] fontBox = BuilderType.query[fontIndex];
        
        double ascent = BuilderType.lastId[fontIndex];
        double descent = BuilderType.idLength[fontIndex];
        // Leading, stem widths and maximum width have no table source for standard faces and stay
        // zero. Only ascent, descent, cap height, x-height, average width and the box come from
        // the tables.
        double leading = 0;
        double capHeight = BuilderType.colorAvailable[fontIndex];
        double xHeight = BuilderType.rootVersion[fontIndex];
        double stemV = 0;
        double stemH = 0;
        double averageWidth = BuilderType.fontCache[fontIndex];
        double maxWidth = 0;

        fontMetrics = new PDFFontMetrics(standardFontName,
          ascent, descent, leading, capHeight, xHeight,
          stemV, stemH, averageWidth, maxWidth, fontBox);
      }
      else
        fontMetrics = m_FontMetrics.Metrics;
    }

    /// <summary>
    /// Gets the character codes of a text represented using current font encoding.
    /// </summary>
    /// <param name="text">Text to encode.</param>
    /// <param name="flag">Option passed to the TrueType font metrics.</param>
    /// <returns>Encoded character codes.</returns>
    internal override byte[] ReplaceStub(string text,
          bool flag)
    {
      if (m_FontMetrics == null)
      {
        // For standard faces the flag is ignored. The text is first passed through DisposeMemory,
        // then wrapped between two WeightManager strings, and the whole string is encoded with the
        // shared ViewManager encoding.
        text = WeightManager.AllocateFactory +  this.DisposeMemory(text) + WeightManager.ExtractContainer;
        return ViewManager.FormatActivity.DetachQueue(text);
      }

      // TrueType faces encode through their metrics object, which receives the flag unchanged.
      return m_FontMetrics.ReplaceStub
        (text, flag);
    }

		#endregion

		#region Private members declaration 

		/// <summary>
		/// TrueType font metrics.
		/// </summary>
		private BitmapInfo m_FontMetrics;

		/// <summary>
		/// Font face.
		/// </summary>
		private PDFStandardFontFace m_FontFace;

    #endregion

  }
}
