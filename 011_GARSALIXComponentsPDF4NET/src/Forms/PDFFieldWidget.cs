using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Actions;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
  /// <summary>
  /// Represents a widget that holds a field annotation used to display a form field.
  /// </summary>
  public class PDFFieldWidget: PDFAnnotation
  {
    #region fields
    /// <summary>
    /// Specifies the parent form field of this widget.
    /// </summary>
    private PDFField parentField;
    /// <summary>
    /// Specifies the actions associated with a form field where an action is performed when a widget annotation gains the input focus.
    /// </summary>
    private PDFAction focusAction;
    /// <summary>
    /// Specifies the actions associated with a form field where an action is performed when a widget annotation losses the input focus.
    /// </summary>
    private PDFAction blurAction;
    /// <summary>
    /// Specifies the font associated with this widget.
    /// </summary>
    private PDFFont font;
    /// <summary>
    /// Specifies the appearance font associated with this widget.
    /// </summary>
    protected PDFFont appearanceFont;
    #endregion

    #region constructors
    /// <summary>
    /// Overloaded constructor.
    /// </summary>
    internal PDFFieldWidget( ): base()
    {
      // A new widget starts with a border style dictionary of width 1, matching the BorderWidth
      // default.
      CosObject[PDFNames.Subtype] = PDFNames.Widget;

      //A border style dictionary containing border style information.
      PDFCosDictionary cosObject = new PDFCosDictionary();

      //The border style; The border is drawn as a solid line.
      cosObject[PDFNames.S] = PDFNames.S;
      //The border width in points. If this value is 0, no border is drawn (default 1).
      cosObject[PDFNames.W] = new PDFCosNumber(1);
      CosObject[PDFNames.BS] = cosObject;

      annotationType = PDFAnnotationType.Widget;
    } //PDFFieldWidget

    /// <summary>
    /// Initialize a new instance of the <see cref="PDFFieldWidget" /> class with its internal, the <see cref="PDFCosDictionary" />.
    /// </summary>
    /// <param name="cosObject"> The <see cref="PDFCosObject" /> used in the new instance. </param>
    internal PDFFieldWidget( PDFCosDictionary cosObject ): base( cosObject )
    {
      annotationType = PDFAnnotationType.Widget;
      // The focus and blur actions are read back from an existing dictionary here. The
      // parameterless constructor does not do this.
      LoadFromCosObject();
    } //PDFFieldWidget
    #endregion

    #region public properties
    /// <summary>
    /// Gets or sets the parent form field of this widget.
    /// </summary>
    public PDFField Field
    {
      get
      {
        return parentField;
      } //get

      internal set
      {
        parentField = value;
      } //set
    } //Field

    /// <summary>
    /// Gets or sets the focus action of this form field.
    /// </summary>
    public PDFAction Focus
    {
      get
      {
        return focusAction;
      } //get

      set
      {
        focusAction = value;
        // Besides the field, the action is stored under the Fo key of the additional-actions
        // dictionary, so it persists in the file.
        SetAdditionalAction( PDFNames.Fo, focusAction );
      } //set
    } //Focus

    /// <summary>
    /// Gets or sets the blur action of this form field.
    /// </summary>
    public PDFAction Blur
    {
      get
      {
        return blurAction;
      } //get

      set
      {
        blurAction = value;
        // Stored under the Bl key of the additional-actions dictionary.
        SetAdditionalAction( PDFNames.Bl, blurAction );
      } //set
    } //Blur

    /// <summary>
    /// Gets or sets the border color of this widget. If this value is null, no border is drawn.
    /// </summary>
    public PDFColor BorderColor
    {
      get
      {
        PDFColor borderColor = null;

        PDFCosDictionary mkDict = CosObject[PDFNames.MK] as PDFCosDictionary;
        if ( mkDict != null )
        {
          PDFCosArray colorArray = mkDict.GetArray( PDFNames.BC, null );
          if ( colorArray != null )
          {
            // The number of components selects the colour space. Counts other than 1, 3 or 4 give
            // null. RGB components in 0..1 are scaled to bytes with rounding, e.g. 0.5 gives 127.5
            // + 0.5 = 128.
            double[] components = colorArray.ToDoubleArray();
            switch( components.Length )
            {
              case 1:
                borderColor = new PDFGrayColor( components[0] );
                break;
              case 3:
                borderColor = new PDFRgbColor( ( byte ) ( 255 * components[0] + 0.5 ), ( byte ) ( 255 * components[1] + 0.5 ), ( byte ) ( 255 * components[2] + 0.5 ) );
                break;
              case 4:
                borderColor = new PDFCmykColor( components[0], components[1], components[2], components[3] );
                break;
            }
          }
        }

        return borderColor;
      } //get

      set
      {
        if ( value != null )
        {
          if ( value.ColorSpace.Type != PDFColorSpaceType.Gray
            && value.ColorSpace.Type != PDFColorSpaceType.Rgb
            && value.ColorSpace.Type != PDFColorSpaceType.Cmyk )
            throw new ArgumentOutOfRangeException( "Value", "Border color must belong to color space DeviceGray, DeviceRGB or DeviceCMYK." );

          PDFCosDictionary mkDictionary = CosObject[PDFNames.MK] as PDFCosDictionary;
          if ( mkDictionary == null )
          {
            mkDictionary = new PDFCosDictionary();
            CosObject[PDFNames.MK] = mkDictionary;
          }
          PDFCosArray colorArray = new PDFCosArray( value.ColorComponents );
          mkDictionary[PDFNames.BC] = colorArray;
        }
        else
        {
          // Removing the colour also removes MK once nothing is left in it, so no empty MK
          // dictionary is written.
          PDFCosDictionary mkDictionary = CosObject[PDFNames.MK] as PDFCosDictionary;
          if ( mkDictionary != null )
          {
            mkDictionary[PDFNames.BC] = null;
            if ( mkDictionary.Count == 0 )
              CosObject[PDFNames.MK] = null;
          }
        }

        RegenerateAppearance();
      } //set
    } //BorderColor

    /// <summary>
    /// Gets or sets the border width of this form field in points. Default to 1.
    /// </summary>
    public double BorderWidth
    {
      get
      {
        // A missing BS dictionary or W entry means a width of 1.
        double borderWidth = 1;

        PDFCosDictionary bsDictionary = CosObject[PDFNames.BS] as PDFCosDictionary;
        if ( bsDictionary != null )
          borderWidth = bsDictionary.GetDouble( PDFNames.W, 1.0 );

        return borderWidth;
      } //get

      set
      {
        if ( value < 0 )
          throw new ArgumentOutOfRangeException( "Value" );

        // An unchanged width leaves the dictionary and appearance untouched.
        if ( value != BorderWidth )
        {
          PDFCosDictionary bsDictionary = CosObject[PDFNames.BS] as PDFCosDictionary;
          if ( bsDictionary == null )
          {
            // A recreated border style gets its S entry back along with the new width.
            bsDictionary = new PDFCosDictionary();
            CosObject[PDFNames.BS] = bsDictionary;
            bsDictionary[PDFNames.S] = PDFNames.S;
          }
          bsDictionary[PDFNames.W] = new PDFCosNumber( value );

          RegenerateAppearance( );
        }
      } //set
    } //BorderWidth

    /// <summary>
    /// Gets or sets the background color of this widget. If this value is null, no background is drawn.
    /// </summary>
    public PDFColor BackgroundColor
    {
      get
      {
        PDFColor borderColor = null;

        PDFCosDictionary mkDict = CosObject[PDFNames.MK] as PDFCosDictionary;
        if ( mkDict != null )
        {
          PDFCosArray colorArray = mkDict.GetArray( PDFNames.BG, null );
          if ( colorArray != null )
          {
            // Decoded the same way as the border colour: the component count picks the space, and
            // other counts give null.
            double[] components = colorArray.ToDoubleArray();
            switch( components.Length )
            {
              case 1:
                borderColor = new PDFGrayColor( components[0] );
                break;
              case 3:
                borderColor = new PDFRgbColor( ( byte ) ( 255 * components[0] + 0.5 ), ( byte ) ( 255 * components[1] + 0.5 ), ( byte ) ( 255 * components[2] + 0.5 ) );
                break;
              case 4:
                borderColor = new PDFCmykColor( components[0], components[1], components[2], components[3] );
                break;
            }
          }
        }

        return borderColor;
      } //get

      set
      {
        if ( value != null )
        {
          if ( value.ColorSpace.Type != PDFColorSpaceType.Gray
            && value.ColorSpace.Type != PDFColorSpaceType.Rgb
            && value.ColorSpace.Type != PDFColorSpaceType.Cmyk )
            throw new ArgumentOutOfRangeException( "Value", "Background color must belong to color space DeviceGray, DeviceRGB or DeviceCMYK." );

          PDFCosDictionary mkDictionary = CosObject[PDFNames.MK] as PDFCosDictionary;
          if ( mkDictionary == null )
          {
            mkDictionary = new PDFCosDictionary();
            CosObject[PDFNames.MK] = mkDictionary;
          }

          PDFCosArray colorArray = new PDFCosArray( value.ColorComponents );
          mkDictionary[PDFNames.BG] = colorArray;
        }
        else
        {
          // MK is dropped when BG was its last entry.
          PDFCosDictionary mkDictionary = CosObject[PDFNames.MK] as PDFCosDictionary;
          if ( mkDictionary != null )
          {
            mkDictionary[PDFNames.BG] = null;
            if ( mkDictionary.Count == 0 )
              CosObject[PDFNames.MK] = null;
          }
        }

        RegenerateAppearance();
      } //set
    } //BackgroundColor

    /// <summary>
    /// Gets or sets the text color of this form field.
    /// </summary>
    public PDFColor TextColor
    {
      get
      {
        PDFColor textColor = null;

        string appearance = PDFCosUtility.FindString( CosObject );
        // An empty default appearance gives a null text colour.
        if ( appearance != "" )
        {
          string[] components = appearance.Split( new char[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries );
          // The default appearance string is scanned from the end, so the last colour operator in
          // it determines the result.
          for ( int i = components.Length - 1; i >= 0; i-- )
          {
            string component = components[i];
            if ( component == "g"  )
            {
              //gray scale
              textColor = new PDFGrayColor( double.Parse( components[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture ) );
              break;
            }
            else if ( component == "rg" )
            {
              //RGB
              double b = double.Parse( components[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture );
              double g = double.Parse( components[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture );
              double r = double.Parse( components[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture );
              textColor = new PDFRgbColor( ( byte ) ( r * 255 + 0.5 ), ( byte ) ( g * 255 + 0.5 ), ( byte ) ( b * 255 + 0.5 ) );
              break;
            }
            else if ( component == "k" )
            {
              //CMYK
              double k = double.Parse( components[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture );
              double y = double.Parse( components[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture );
              double m = double.Parse( components[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture );
              double c = double.Parse( components[i - 4], NumberStyles.Float, CultureInfo.InvariantCulture );
              textColor = new PDFCmykColor( c, m, y, k );
              break;
            }
            else if ( component == "sc" )
            {
              //get the number of ColorSpace
              List<double> nums = new List<double>();
              for ( int j = i - 1; j >= 0 ; j-- )
              {
                double num = 0;
                if ( double.TryParse( components[j], out num ) )
                  nums.Insert( 0, num );
                else
                  break;
              }
              switch( nums.Count )
              {
                case 1:
                  textColor = new PDFGrayColor( nums[0] );
                  break;
                case 3:
                  textColor = new PDFRgbColor( ( byte ) ( nums[0] * 255 + 0.5 ), ( byte ) ( nums[1] * 255 + 0.5 ), ( byte ) ( nums[2] * 255 + 0.5 ) );
                  break;
                case 4:
                  textColor = new PDFCmykColor( nums[0], nums[1], nums[2], nums[3] );
                  break;
              }
              if ( textColor != null )
                break;
            }
          }
        }
        
        return textColor;
      } //get

      set
      {
        if ( value != null )
        {
          if ( value.ColorSpace.Type != PDFColorSpaceType.Gray
            && value.ColorSpace.Type != PDFColorSpaceType.Rgb
            && value.ColorSpace.Type != PDFColorSpaceType.Cmyk )
            throw new ArgumentOutOfRangeException( "Value", "Text color must belong to color space DeviceGray, DeviceRGB or DeviceCMYK." );
        }

        // The current font is passed along so that DA keeps its font part while the colour
        // changes. A null value removes the colour operator from DA.
        SetupResourceDictionary( font, value );

        RegenerateAppearance();
      } //set
    } //TextColor

    /// <summary>
    /// Gets or sets the rotation of this form field in degrees.
    /// </summary>
    public override int Rotation
    {
      get
      {
        int rotation = 0;

        PDFCosDictionary mkDictionary = CosObject[PDFNames.MK] as PDFCosDictionary;
        if ( mkDictionary != null )
          rotation = mkDictionary.GetInt( PDFNames.R, 0 );

        return rotation;
      } //get

      set
      {
        // Only quarter turns are accepted. Any other value throws before the dictionary is
        // touched.
        if ( value != 0
          && value != 90
          && value != 180
          && value != 270 )
          throw new ArgumentOutOfRangeException( "Value" );

        // Setting the current rotation again does not regenerate the appearance.
        if ( value != Rotation )
        {
          PDFCosDictionary mkDictionary = CosObject[PDFNames.MK] as PDFCosDictionary;
          if ( mkDictionary == null )
          {
            mkDictionary = new PDFCosDictionary();
            CosObject[PDFNames.MK] = mkDictionary;
          }
          mkDictionary[PDFNames.R] = new PDFCosNumber( value );

          RegenerateAppearance();
        }
      } //set
    } //Rotation

    /// <summary>
    /// Gets or sets the font of this widget.
    /// </summary>
    public PDFFont Font
    {
      get
      {
        return font;
      }//get

      set
      {
        font = value;
        if ( font is PDFTrueTypeFont )
          ( ( PDFTrueTypeFont ) font ).SavePath = false;

        // The text colour is read back from DA before DA is rewritten, so changing the font keeps
        // the existing colour.
        SetupResourceDictionary( font, TextColor );
        RegenerateAppearance();
      } //set
    } //Font

    /// <summary>
    /// Gets or sets the appearance font of this widget.
    /// </summary>
    public PDFFont AppearanceFont
    {
      get
      {
        return appearanceFont;
      }//get
      set
      {
        appearanceFont = value;
      }//set
    }//AppearanceFont

    /// <summary>
    /// Gets or sets the form field visibility method. Default to PDFFieldWidgetVisibility.Visible
    /// </summary>
    public PDFFieldWidgetVisibility Visibility
    {
      get
      {
        PDFFieldWidgetVisibility visibility = PDFFieldWidgetVisibility.Visible;
        int state = 0x00;

        // Checks go in order Hidden, NoView, Print, so Hidden wins when several flags are set. A
        // widget with none of them set reads as VisibleNonPrintable.
        if ( Hidden )
          state = 0x00;
        else if ( NoView )
          state = 0x01;
        else if ( Print )
          state = 0x03;
        else
          state = 0x02;

        switch( state )
        {
          case 0x03:
            visibility = PDFFieldWidgetVisibility.Visible;
            break;
          case 0x02:
            visibility = PDFFieldWidgetVisibility.VisibleNonPrintable;
            break;
          case 0x01:
            visibility = PDFFieldWidgetVisibility.HiddenPrintable;
            break;
          case 0x00:
            visibility = PDFFieldWidgetVisibility.Hidden;
            break;
          default:
            break;
        }

        return visibility;
      } //get

      set
      {
        // The enum value is written as the whole F entry, replacing any other annotation flags
        // held there.
        CosObject[PDFNames.F] = new PDFCosNumber( ( int ) value );
      } //set
    } //Visibility
    /// <summary>
    /// Gets or sets the tabOrder in current structure.
    /// </summary>        
    public int TabOrder
    {
      get
      {
        int order = -1;
        if ( page != null )
        {
          // Counting starts at -1 so the first widget on the page gets order 0. Only widget
          // annotations are counted, and counting stops at this one, so the result is this
          // widget's position among the page's widgets. Without a page the order is -1.
          for ( int i = 0; i < page.Annotations.Count; i++ )
          {
            if ( page.Annotations[i].Type == PDFAnnotationType.Widget )
              order++;
            if ( page.Annotations[i] == this )
              break;
          }
        }
        return order;
      }//get
      set
      {
        // Negative orders are clamped to 0 instead of rejected.
        if ( value < 0 )
          value = 0;
        int current = TabOrder;
        if ( current != value && page != null )
        {
          // delta is measured in widgets but move is measured in annotation slots. The loops walk
          // past non-widget annotations, counting each slot, until enough widgets have been
          // passed. Example: annotations [W0, Link, this] with order 1 and a target of 0 give
          // delta -1; the walk passes Link (move -1) and W0 (move -2, delta 0), so this is moved
          // two slots back.
          int delta = value - current;
          int move = 0;
          int widgetDelta = page.Annotations.IndexOf( this );
          if ( delta < 0 )
          {
            for ( int i = widgetDelta - 1; i >= 0; i-- )
            {
              move--;
              if ( page.Annotations[i].Type == PDFAnnotationType.Widget )
                delta++;
              if ( delta == 0 )
                break;
            }
          }
          else
          {
            for ( int i = widgetDelta + 1; i < page.Annotations.Count; i++ )
            {
              move++;
              if ( page.Annotations[i].Type == PDFAnnotationType.Widget )
                delta--;
              if ( delta == 0 )
                break;
            }
          }

          bool bl = page.Annotations.MoveAnnotation( this, move );
        }
      }//set
    }//TabOrder
    #endregion
    

    /// <summary>
    /// Flattens this annotation in the underlying page using the specifed structure element. If the structureElement is null and the document is tagged, the annotation is added to any pending structure.
    /// </summary>
    /// <param name="structureElement"> A <see cref="PDFStructureElement" />. </param>
    public override void Flatten( PDFStructureElement structureElement )
    {
      // The page is read before base.Flatten and assigned again afterwards, so the field cleanup
      // below still has the page to work with. It is cleared once that cleanup is done.
      PDFPage tPage = Page;
      base.Flatten( structureElement );
      page = tPage;

      bool ok;
      // When this is the field's only widget, the whole field is removed from the page. Otherwise
      // only this widget is detached from its field, so the field keeps its other widgets.
      if ( Field.Widgets.Count == 1 )
        ok = tPage.Fields.Remove( Field );
      else
        ok = Field.Widgets.Remove( this ); 
      page = null;

    } //Flatten

    #region internal methods
    /// <summary>
    /// Loads the font of this widget from its default appearance.
    /// </summary>
    internal override void LoadDefaultAppearance()
    {
      base.LoadDefaultAppearance();

      string fontName = "";
      double fontSize = 0;
      string appearance = PDFCosUtility.FindString( CosObject );
      if ( appearance != "" )
      {
        // '/' is a separator here, so the font name token comes out without its slash, and the
        // slash is added back before the resource lookup.
        string[] components = appearance.Split( new char[] { ' ', '\r', '\n', '/' }, StringSplitOptions.RemoveEmptyEntries );
        // The loop does not break, so when the string holds several Tf operators, the earliest one
        // is the one whose name and size are kept.
        for ( int i = components.Length - 1; i >= 0; i-- )
        {
          if ( components[i] == "Tf" )
          {
            if ( i - 2 >= 0 )
              fontName = "/" + components[i - 2];
            // If the size does not parse, fontSize becomes 0 and the font is given size 0.
            double.TryParse( components[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out fontSize );
          }
        }
      }
      if ( fontName != "" )
      {
        PDFCosDictionary fontDict = PDFCosUtility.FindFontDictionary( CosObject, fontName );
        if ( fontDict != null )
        {
          font = PDFFont.CreateFrom( fontDict );
          if ( font != null )
            font.Size = fontSize;
        }
      }
    } //LoadDefaultAppearance

    /// <summary>
    /// Loads the widget properties from the underlying dictionary.
    /// </summary>
    internal override void LoadFromCosObject()
    {
      base.LoadFromCosObject();

      // Without an AA dictionary, the focus and blur actions stay null.
      PDFCosDictionary aaDict = CosObject[PDFNames.AA] as PDFCosDictionary;
      if ( aaDict != null )
      {
        InitAdditionalAction( aaDict, PDFNames.Fo, ref focusAction );
        InitAdditionalAction( aaDict, PDFNames.Bl, ref blurAction );
      }
    } //LoadFromCosObject

    /// <summary>
    /// Creates string that represents the default appearance of the annotation.
    /// </summary>
    /// <param name="font"> A <see cref="PDFFont" />. </param>
    /// <param name="textColor"> The text <see cref="PDFColor" />. </param>    
    /// <returns> A string representing the default appearance of the annotation. </returns>
    internal virtual string GetResourceString( PDFFont font, PDFColor textColor )
    {
      string fontString = "";
      if ( font != null )
      {
        // The font part ends with a space so the colour part can be appended directly. Example:
        // "/F1 12 Tf 0 0 1 rg".
        fontString = string.Format( CultureInfo.InvariantCulture, "/{0} {1:0.###} Tf ", font.ResourceName, font.Size );
      }
      string colorString = "";
      if ( textColor != null )
      {
        // Components are written with at most two decimals, so 0.333 is stored as 0.33. A
        // component count other than 1, 3 or 4 writes no colour operator.
        int count = textColor.GetComponents( doubleBuffer, 0 );
        switch ( count )
        {
          case 0x01:
            colorString = string.Format( CultureInfo.InvariantCulture, "{0:0.##} g", doubleBuffer[0] );
            break;
          case 0x03:
            colorString = string.Format( CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} {2:0.##} rg", doubleBuffer[0], doubleBuffer[1], doubleBuffer[2] );
            break;
          case 0x04:
            colorString = string.Format( CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} {2:0.##} {3:0.##} k", doubleBuffer[0], doubleBuffer[1], doubleBuffer[2], doubleBuffer[3] );
            break;
        }
      }

      return fontString + colorString;
    }//GetResourceString

    /// <summary>
    /// Finishes setting the internal dictionary for the text field.
    /// </summary>
    /// <param name="font"> The <see cref="PDFFont" />. </param>
    /// <param name="textColor"> The text <see cref="PDFColor" />. </param>    
    internal void SetupResourceDictionary( PDFFont font, PDFColor textColor )
    {
      // DA is always rewritten, even when both font and colour are null, in which case it becomes
      // an empty string.
      string defaultAppearance = GetResourceString( font, textColor );
      CosObject[PDFNames.DA] = new PDFCosString( defaultAppearance );

      if ( font != null )
      {
        PDFCosDictionary drDictionary = CosObject[PDFNames.DR] as PDFCosDictionary;
        if ( drDictionary == null )
        {
          drDictionary = new PDFCosDictionary();
          CosObject[PDFNames.DR] = drDictionary;
        }
        // The DR font entry is replaced by a new dictionary holding only this font, so any fonts
        // listed there before are dropped.
        PDFCosDictionary fontDictionary = new PDFCosDictionary();
        fontDictionary[font.ResourceName] = font.FontDictionary;
        drDictionary[PDFNames.Font] = fontDictionary;
      }
    }//SetupResourceDictionary

    /// <summary>
    /// Draws the background of this form field.
    /// </summary>
    /// <param name="appearance"> A <see cref="PDFAnnotationAppearance" />. </param>
    internal virtual void DrawBackground( PDFAnnotationAppearance appearance )
    {
      PDFColor backgroundColor = BackgroundColor;
      if ( backgroundColor != null )
      {
        double width = appearance.Width;
        double height = appearance.Height;

        // The fill covers the full appearance box from the origin. The border drawn afterwards is
        // painted over its edge.
        CosUtils.MoveTo( appearance.Canvas.ContentStream.InternalStream, 0, 0 );
        CosUtils.LineTo( appearance.Canvas.ContentStream.InternalStream, width, 0 );
        CosUtils.LineTo( appearance.Canvas.ContentStream.InternalStream, width, height );
        CosUtils.LineTo( appearance.Canvas.ContentStream.InternalStream, 0, height );
        CosUtils.ClosePath( appearance.Canvas.ContentStream.InternalStream );
        CosUtils.SetFillColorSpace( appearance.Canvas.ContentStream.InternalStream, backgroundColor.ColorSpace.CosName );
        int count = backgroundColor.GetComponents( doubleBuffer, 0 );
        CosUtils.SetFillColor( appearance.Canvas.ContentStream.InternalStream, backgroundColor.ColorSpace, doubleBuffer, 0, count );
        CosUtils.Fill( appearance.Canvas.ContentStream.InternalStream );
      }
    } //DrawBackground

    /// <summary>
    /// Draws the border of this form field and returns the inner rectangle of the border (the rectangle inside of the border width).
    /// </summary>
    /// <param name="appearance"> A <see cref="PDFAnnotationAppearance" />. </param>
    /// <param name="onlyForTransformation"> True indicates that the border will be drawn only for transformations purposes. False indicates that the border will be created and its color and width will be taken from the widget. </param>
    /// <returns> An array containing 4 elements representing the left, top, right and bottom distance from outside rectangle to the inner rectangle. </returns>
    internal virtual double[] DrawBorder( PDFAnnotationAppearance appearance, bool onlyForTransformation )
    {
      PDFColor borderColor = BorderColor;
      double borderWidth = BorderWidth;
      double left = 0;
      double top = 0;
      double right = 0;
      double bottom = 0;

      // A null border colour means no border is drawn, whatever the width.
      if ( borderColor != null )
      {
        if ( borderWidth > 0 )
        {
          double width = appearance.Width;
          double height = appearance.Height;

          // The stroke is centred on the path, so the path is inset by half the width to keep the
          // whole stroke inside the box. Example: a width of 2 puts the path at 1 and the stroke
          // covers 0..2.
          CosUtils.MoveTo( appearance.Canvas.ContentStream.InternalStream, borderWidth / 2, borderWidth / 2 );
          CosUtils.LineTo( appearance.Canvas.ContentStream.InternalStream, width - borderWidth / 2, borderWidth / 2 );
          CosUtils.LineTo( appearance.Canvas.ContentStream.InternalStream, width - borderWidth / 2, height - borderWidth / 2 );
          CosUtils.LineTo( appearance.Canvas.ContentStream.InternalStream, borderWidth / 2, height - borderWidth / 2 );
          CosUtils.ClosePath( appearance.Canvas.ContentStream.InternalStream );
          CosUtils.SetStrokeColorSpace( appearance.Canvas.ContentStream.InternalStream, borderColor.ColorSpace.CosName );
          int count = borderColor.GetComponents( doubleBuffer, 0 );
          CosUtils.SetStrokeColor( appearance.Canvas.ContentStream.InternalStream, borderColor.ColorSpace, doubleBuffer, 0, count );
          CosUtils.SetLineWidth( appearance.Canvas.ContentStream.InternalStream, borderWidth );
          CosUtils.Stroke( appearance.Canvas.ContentStream.InternalStream );

          // Each inset equals the full border width. The insets stay 0 when there is no border
          // colour or the width is 0, so callers then use the whole box.
          double borderColorWidth = borderWidth;
          bottom = borderColorWidth;
          right = borderColorWidth;
          top = borderColorWidth;
          left = borderColorWidth;
        }
      }

      return new double[]{ left, top, right, bottom };
    } //DrawBorder
    #endregion
  }
}
