using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Forms
{
  /// <summary>
  /// Represents a widget associated with a text box field.
  /// </summary>
  /// <remarks>
  /// Widgets are normally included in the field dictionary unless there is one per field 
  /// (in which case they can be merged). This class presents a convenient way to retrieve a widget
  /// when adding an action to it.
  /// </remarks>
  public class PDFTextBoxWidget : PDFFieldWidget
	{
		#region CONSTRUCTORS
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFTextBoxWidget"/> class.
		/// </summary>
		public PDFTextBoxWidget()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFTextBoxWidget"/> class.
		/// </summary>
		/// <param name="fieldNode">Dictionary underlying this widget.</param>
		internal PDFTextBoxWidget( PDFCosDictionary fieldNode)
			: base( fieldNode)
		{

		}
		#endregion

		#region PROPERTIES

		/// <summary>
		/// Gets the field as a PDFTextBoxField.
		/// </summary>
		internal PDFTextBoxField TextBoxField
		{
			get
			{
				return this.Field as PDFTextBoxField;
			}
		}
		
    /// <summary>
    /// Sets the horizontal alignment of the text in the text box.
    /// </summary>
		public PDFStringHorizontalAlign Align
		{
			get
			{
				// Q (quadding) is inheritable, so the parent chain is walked until a value is
				// found. When none is found the default is 0, left alignment.
				PDFCosDictionary f = m_fieldNode[PDFNames.Parent] as PDFCosDictionary;
				int i = m_fieldNode.TryGetInt( PDFNames.Q, -1 );

				while ((i == -1) && (f != null))
				{
					i = f.TryGetInt( PDFNames.Q, -1 );
					f = f[PDFNames.Parent] as PDFCosDictionary;
				}

				if (i == -1)
					i = 0;

				return (PDFStringHorizontalAlign)i;
			}
			set
			{
				// Setting Q on this widget's own node stops further lookups up the parent chain,
				// and the appearance is redrawn.
				if (value != this.Align)
				{
					m_fieldNode[PDFNames.Q] = new PDFCosNumber( (int)value );
					this.ProcessStub();
				}
			}
		}
		#endregion
		#region 

    /// <summary>
    /// Processes a stub (mock) field, creating the appropriate representation for it.
    /// </summary>
    internal override void ProcessStub()
    {
      // null rectangle
      if (m_rectBounds.IsEmpty)
        return;

      double width = m_rectBounds.Width;
      double height = m_rectBounds.Height;

      // For a widget rotated by a quarter turn, the appearance is drawn in the rotated frame, so
      // width and height swap. For example, a 100x20 box becomes 20x100.
      switch (Rotation)
      {
          case 90:
          case 270:
          case -90:
          case -270:
              double temp = width;
              width = height;
              height = temp;
              break;
      }

      // create appearance
      NormalAppearance = new PDFAnnotationAppearance(width, height);
      NormalAppearance.Canvas.Init();

      PDFCosArray matrix = InitResources();
      appearance.ContentStreamDictionary[PDFNames.Matrix] = matrix;

      // paint background and border
      DrawBackground(appearance);

      // The text area is clipped to the box minus the padding on each side (left, bottom, right,
      // top), so text never draws over the border.
      double[] padding = DrawPadding(appearance, false);
      PathWriter.WriteRectangle(
          appearance.Canvas.ContentStream.InternalStream,
          padding[0],
          padding[1],
          width - padding[0] - padding[2],
          height - padding[1] - padding[3],
          0);
      PathWriter.WriteClip(appearance.Canvas.ContentStream.InternalStream);

      double segment = 0;

      if (TextBoxField.Comb)
      {
        // draw lines in combs
        segment = width / this.TextBoxField.MaxLength;

        if (this.TextBoxField.m_cosDictionary["/XFld"] != null && padding[0] > 0)
        {
          PDFPen pen = new PDFPen(this.BorderColor, 1);

          for (int i = 1; i < this.TextBoxField.MaxLength; i++)
            appearance.Canvas.DrawLine(pen, i * segment, 0, i * segment, height);
        }
      }

      // process text representation
      if (Font == null)
      {
        // Without a font only the background, border and comb lines are drawn, and no text block
        // is opened.
        return;
      }

      // Add font to fields resource dictionary
      PDFCosDictionary dr = m_fieldNode[PDFNames.DR] as PDFCosDictionary;
      if (dr == null)
      {
        dr = new PDFCosDictionary();
        m_fieldNode[PDFNames.DR] = dr;
      }

      // The font is merged into the existing fonts, so DR keeps the fonts already listed.
      PDFCosDictionary fonts = dr[PDFNames.Font] as PDFCosDictionary;
      if (fonts == null)
      {
        fonts = new PDFCosDictionary();
        dr[PDFNames.Font] = fonts;
      }
      fonts[this.Font.Name] = this.Font.Dictionary;
      // if need set font and color
      string setFontString = ResolveFontString(Font, this.TextColor);
      m_fieldNode[PDFNames.DA] = new PDFCosString(setFontString);

     // Add text

      string text = this.TextBoxField.Text == null ? "" : this.TextBoxField.Text;

      // Get appearance font
      PDFFont af = appearanceFont;

      // Create a subset font if needed.
      if (af == null)
      {
        af = Font;
        PDFTrueTypeFont tt = af as PDFTrueTypeFont;

        if (tt != null)
        {
          bool needsSubsetting = false;

          for (int i = 0; i < text.Length; i++)
          {
            // Characters above 255 fall outside a single-byte encoding, so the TrueType font is
            // subset and the text glyphs are registered.
            if (text[i] > 255)
            {
              needsSubsetting = true;
              break;
            }
          }

          if (needsSubsetting || !tt.BuildEmulator.CanEncode(text))
          {
            af = tt.EnableOutline();
            af.RegisterGlyphs(text);
          }
        }
      }
      else
        af.RegisterGlyphs(text);

      // Add font to resource if not already there
      PDFCosDictionary resources = appearance.ContentStreamDictionary[PDFNames.Resources] as PDFCosDictionary;

      if (resources == null)
      {        
        resources = new PDFCosDictionary();
        appearance.ContentStreamDictionary[PDFNames.Resources] = resources;
      }

      PDFCosDictionary fonts2 = resources[PDFNames.Font] as PDFCosDictionary;

      if (fonts2 == null)
      {       
        fonts2 = new PDFCosDictionary();
        resources[PDFNames.Font] = fonts2;
      }

      // Add font    
      fonts2[af.Name] = af.Dictionary;

      PDFCosArray procsets = new PDFCosArray();
      procsets.Add(PDFNames.PDF);
      procsets.Add(PDFNames.Text);
      procsets.Add(PDFNames.ImageC);
      procsets.Add(PDFNames.ImageB);
      procsets.Add(PDFNames.ImageI);
      // The ProcSet array is rebuilt on every redraw.
      resources[PDFNames.ProcSet] = procsets;

      // add text burst operators
      ContentWriter.WriteRaw(appearance.Canvas.ContentStream.InternalStream, "/Tx BMC\nBT\n0 Tr\n0 Tc\n");
      // if need set far and color
      string setFont = ResolveFontString(af, this.TextColor);

      // Calculate text matrix for text position
      bool calculateFontsize = (Font.Size == 0);

      // Need to first get the font size
      if (calculateFontsize)
      {
        af.Size = 10; // Default size for text

        // If single line fit text to textbox
        if (!TextBoxField.Multiline)
        {
          if (text != "")
          {
            double stringWith = af.GetStringWidth(text);  
            // The factor scales the 10-point trial size so the text fits the box width less 4
            // points. For example, 40 units of width in a 104-point box gives size 10 * 100/40 =
            // 25.
            double dif = (width - 4) / stringWith;
            af.Size = af.Size * dif;

            if (af.Size < 4)
            {
              af.Size = 4;
            }

            // Check that we fit in the textbox, if not fit to height
            double unitsHeight = (af.Metrics.BoundingBox.URY - af.Metrics.BoundingBox.LLY) * af.Size / 1000;
            // If the glyph bounding box is taller than the box, the size is cut to 80% of the box
            // height.
            if (unitsHeight >= height)
            {
              af.Size = af.Size * (0.8 * height) / unitsHeight;
            }
          }
        }

        setFont = ResolveFontString(af, this.TextColor);
      }

      ContentWriter.WriteRaw(appearance.Canvas.ContentStream.InternalStream, setFont);
      ContentWriter.WriteRaw(appearance.Canvas.ContentStream.InternalStream, "\n");

      bool useAA = (this.Field.Form != null ? this.Field.Form.CosDictionary[PDFNames.XFA] != null : false);

      List<string> lines = null;
      double y = 0;
      // Lines are spaced at 1.2 times the font size.
      double leadingFactor = 1.2f;

      if (TextBoxField.Multiline)
      {
        PDFStringLayoutOptions options = new PDFStringLayoutOptions();
        if (Field.Form == null || Field.Form.FormFillOptions.PaddingForMultilineTextBoxFields)
        {
          options.Width = width - 4d; // Allow for internal padding
        }
        else
        {
          options.Width = width - 4d; // Allow for internal padding
        }
        options.ForceLongWordsWrap = true;
        lines = DatabaseList.OpenIcon(text, af, options);
        if (!useAA)
        {
          if (Field.Form == null || Field.Form.FormFillOptions.PaddingForMultilineTextBoxFields)
            y = (height - 2) - af.Size * leadingFactor;
          else
            y = (height  - af.Size);
        }
        else
        {
          y = height - 1 - af.LineHeight;
        }
      }
      else
      {
        // Center
        lines = new List<string>();
        lines.Add(text);   
        // A single line is centred vertically. When the descent would fall below the bottom edge,
        // the baseline is raised to the descent. If ascent plus descent is taller than the box,
        // the baseline is set in proportion to the two.
        y = (height - af.LineHeight) / 2;   
        // if font is bigger than height adjust y 
        if (af.Metrics != null)
        {
          double descender = -af.Size * af.Metrics.Descent / 1000;
          if (descender > y)
          {
            y = descender;
            double ascender = af.Size * af.Metrics.Ascent / 1000;
            if (ascender + descender > height)
              y = height * descender / (ascender + descender);
          }
        }
      }

      // A negative baseline is clamped to 1 so the first line stays inside the box.
      if (y < 0)
        y = 1;

      double firstY = y;
      double startX = padding[0]*2;
      double finalX = 0;

      if (!TextBoxField.Comb)
      {
        for (int i = 0; i < lines.Count; i++)
        {
          switch (Align)
          {
            case PDFStringHorizontalAlign.Left:
            case PDFStringHorizontalAlign.Justified:
              startX = Math.Max(padding[0] * 2, 2);
              break;
            case PDFStringHorizontalAlign.Center:
              startX = (width - af.GetStringWidth(lines[i])) / 2;
              break;
            case PDFStringHorizontalAlign.Right:
              startX = width - (padding[2] + 2) - af.GetStringWidth(lines[i]);
              break;
          }
          // Td is relative to the previous line start. Subtracting finalX turns the absolute
          // startX into an offset, and from the second line on, y steps down by one leading.
          ContentWriter.WriteOperands(appearance.Canvas.ContentStream.InternalStream, new double[] { startX - finalX, firstY });
          ContentWriter.WriteRaw(appearance.Canvas.ContentStream.InternalStream, "Td\n");

          // show_text
          byte[] buf = af.BuildText(lines[i].TrimEnd('\r', '\n'), false);
          appearance.Canvas.ContentStream.InternalStream.Write(buf, 0, buf.Length);

          ContentWriter.WriteRaw(appearance.Canvas.ContentStream.InternalStream, " Tj\n");

          finalX = startX;
          firstY = -af.Size * leadingFactor;
        }
      }
      else
      {
        int startPos = 0;
        switch (Align)
        {
          case PDFStringHorizontalAlign.Left:
            startPos = 0;
            break;
          case PDFStringHorizontalAlign.Center:
            startPos = (this.TextBoxField.MaxLength - text.Length) / 2;
            break;
          case PDFStringHorizontalAlign.Right:
            // With right alignment, text that fills fewer than MaxLength cells starts in a later
            // cell. For example, 3 characters in 5 cells start at cell 2.
            startPos = this.TextBoxField.MaxLength - text.Length;
            break;
        }

        double prevX = 0;

        for (int i = 0; i < text.Length; i++)
        {
          string character = this.TextBoxField.Text.Substring(i, 1);
          double charWidth = af.GetStringWidth(character);
          // Each character is centred in its cell. The move is relative to the previous character,
          // and only the first Td carries the y offset.
          double currenCharX = (startPos + i) * segment + (segment - charWidth) / 2;
          double moveTextX = currenCharX - prevX;

          ContentWriter.WriteOperands(appearance.Canvas.ContentStream.InternalStream, new double[] { moveTextX, firstY });
          ContentWriter.WriteRaw(appearance.Canvas.ContentStream.InternalStream, "Td\n");

          byte[] buf = af.BuildText(text.Substring(i, 1), false);
          appearance.Canvas.ContentStream.InternalStream.Write(buf, 0, buf.Length);

          ContentWriter.WriteRaw(appearance.Canvas.ContentStream.InternalStream, " Tj\n");
          prevX = currenCharX;
          firstY = 0;
        }
      }

      if (calculateFontsize)
      {
        // Remove sizeable font 
        if (Font == af)
          Font.Size = 0;
      }

      ContentWriter.WriteRaw(appearance.Canvas.ContentStream.InternalStream, "ET\nEMC\n");

      appearance.Canvas.CompressAndClose();
    }
    #endregion
  }
}
