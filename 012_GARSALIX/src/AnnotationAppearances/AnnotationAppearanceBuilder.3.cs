/*
 * Builds PDF appearance streams, as Form XObjects, for annotation dictionaries. CreateAppearance
 * reads the shared values /Rect, /C, /Rotate, /CA and /Subtype, then hands them to a builder
 * chosen by subtype. GetRotationMatrix supplies the /Matrix that maps a rotated bounding box back
 * onto the annotation rectangle. For /FreeText, CreateFreeTextAppearance picks a font and builds
 * the resources. BuildTextContent then writes the frame and the wrapped text, using
 * ParseDefaultAppearance to pull the font name, the size and a stroking copy of the fill colour
 * out of /DA. Icon offsets and icon stream templates are static fields of the class, shared by the
 * icon builders and GetIconPosition.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET;
using ns11;
using ns16;
using ns17;
using PdfImages;

namespace AnnotationAppearances
{
  internal partial class AnnotationAppearanceBuilder
  {
    /// <summary>
    /// Returns null when /Rect is missing or not an array, and also when no branch matches the
    /// subtype. Width and height come from the rectangle as stored, so a rectangle whose corners
    /// are swapped yields negative sizes. The subtype strings are distinct, so at most one branch
    /// assigns the result. Only the icon builders receive the /CA opacity.
    /// </summary>
    internal static PDFCosObject CreateAppearance(PDFDictionary annotation, PDFDictionary formDictionary, Hashtable resources)
    {
      PDFCosObject appearance = null;
      PDFArray rectArray = annotation["/Rect"] as PDFArray;
      if (rectArray == null)
        return null;
      double[] rect = rectArray.method_7();
      double width = rect[2] - rect[0];
      double height = rect[3] - rect[1];
      double[] color = null;
      PDFArray colorArray = annotation["/C"] as PDFArray;
      // A negative rotation is shifted once by 360, so -90 becomes 270. A value below -360, such
      // as -450, stays negative and gets no rotation matrix.
      int rotation = annotation.method_6("/Rotate", 0);
      if (rotation < 0)
        rotation = 360 + rotation;
      if (colorArray != null)
        color = colorArray.method_7();
      double opacity = annotation.method_5("/CA", 1.0);
      string subtype = annotation.method_8("/Subtype", "");
      if (subtype == "/Text")
      {
        string iconName = annotation.method_8("/Name", "/Note");
        appearance = AnnotationAppearanceBuilder.CreateIconAppearance(iconName, color, opacity, width, height, rotation);
      }
      if (subtype == "/Stamp")
      {
        string iconName = annotation.method_8("/Name", "/Draft");
        appearance = AnnotationAppearanceBuilder.smethod_3(iconName, color, opacity, width, height, rotation);
      }
      if (subtype == "/FileAttachment")
      {
        string iconName = annotation.method_8("/Name", "/PushPin");
        appearance = AnnotationAppearanceBuilder.CreateFileAttachmentAppearance(iconName, color, opacity, width, height, rotation);
      }
      if (subtype == "/Square" || subtype == "/Circle")
        appearance = AnnotationAppearanceBuilder.smethod_4(annotation, subtype, color, width, height, rotation);
      if (subtype == "/Line")
        appearance = AnnotationAppearanceBuilder.CreateLineAppearance(annotation, subtype, color, width, height, rotation);
      if (subtype == "/Link")
        appearance = AnnotationAppearanceBuilder.smethod_5(annotation, subtype, color, width, height, rotation);
      if (subtype == "/Ink")
        appearance = AnnotationAppearanceBuilder.BuildInkAppearance(annotation, subtype, color, width, height, rotation);
      if (subtype == "/Polygon")
        appearance = AnnotationAppearanceBuilder.BuildPolygonAppearance(annotation, subtype, color, width, height, rotation);
      if (subtype == "/PolyLine")
        appearance = AnnotationAppearanceBuilder.BuildPolylineAppearance(annotation, subtype, color, width, height, rotation);
      if (subtype == "/Highlight")
        appearance = AnnotationAppearanceBuilder.CreateHighlightAppearance(annotation, subtype, color, width, height, rotation);
      if (subtype == "/Underline")
        appearance = AnnotationAppearanceBuilder.CreateUnderlineAppearance(annotation, subtype, color, width, height, rotation);
      if (subtype == "/StrikeOut")
        appearance = AnnotationAppearanceBuilder.CreateLineMarkupAppearance(annotation, subtype, color, width, height, rotation);
      if (subtype == "/Squiggly")
        appearance = AnnotationAppearanceBuilder.CreateFixedOffsetMarkupAppearance(annotation, subtype, color, width, height, rotation);
      if (subtype == "/Widget")
        appearance = AnnotationAppearanceBuilder.CreateWidgetAppearance(annotation, formDictionary, resources);
      if (subtype == "/FreeText")
        appearance = AnnotationAppearanceBuilder.CreateFreeTextAppearance(annotation, resources, rotation);
      return appearance;
    }

    /// <summary>
    /// Callers must make sure /Rect is an array, because the result of the cast is used without a
    /// check. The rectangle is put into lower-left to upper-right order first, so the height is
    /// never negative. Example: [40 60 10 20] becomes [10 20 40 60], with height 40.
    /// </summary>
    internal static IconPosition GetIconPosition(PDFDictionary annotation)
    {
      double[] rect = (annotation["/Rect"] as PDFArray).method_7();
      if (rect[0] > rect[2])
      {
        double swap = rect[0];
        rect[0] = rect[2];
        rect[2] = swap;
      }
      if (rect[3] < rect[1])
      {
        double swap = rect[1];
        rect[1] = rect[3];
        rect[3] = swap;
      }
      double height = rect[3] - rect[1];
      // Icon names not listed below keep the lower-left corner of the rectangle.
      IconPosition position = new IconPosition(rect[0], rect[1]);
      string subtype = annotation.method_8("/Subtype", "");
      if (subtype == "/Text")
      {
        string iconName = annotation.method_8("/Name", "/Note");
        if (iconName == "/Comment")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.commentIconOffset);
        if (iconName == "/Check")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.checkIconOffset);
        if (iconName == "/Circle")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.circleIconOffset);
        if (iconName == "/Cross")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.crossIconOffset);
        if (iconName == "/Help")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.helpIconOffset);
        if (iconName == "/Insert")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.insertIconOffset);
        if (iconName == "/Key")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.keyIconOffset);
        if (iconName == "/NewParagraph")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.newParagraphIconOffset);
        if (iconName == "/Note")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.noteIconOffset);
        if (iconName == "/Paragraph")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.paragraphIconOffset);
        if (iconName == "/RightArrow")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.rightArrowIconOffset);
        if (iconName == "/RightPointer")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.rightPointerIconOffset);
        if (iconName == "/Star")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.starIconOffset);
        if (iconName == "/UpArrow")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.upArrowIconOffset);
        if (iconName == "/UpLeftArrow")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.upLeftArrowIconOffset);
      }
      if (subtype == "/FileAttachment")
      {
        string iconName = annotation.method_8("/Name", "/PushPin");
        if (iconName == "/Graph")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.graphIconOffset);
        if (iconName == "/Paperclip")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.paperclipIconOffset);
        if (iconName == "/PushPin")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.pushPinIconOffset);
        if (iconName == "/Tag")
          position.method_3(position.method_2() + height - AnnotationAppearanceBuilder.tagIconOffset);
      }
      return position;
    }

    /// <summary>
    /// Returns the six /Matrix numbers [a b c d e f], which map (x, y) to (a·x + c·y + e, b·x + d·y
    /// + f). Only 0 and the multiples of 90 between -270 and 270 are handled; any other value
    /// returns null.
    /// </summary>
    private static double[] GetRotationMatrix(double[] bbox, int rotation)
    {
      double[] matrix;
      switch (rotation)
      {
        // Maps (x, y) to (bbox[3] - y, x - bbox[0]). For bbox [0 0 20 30], the point (0,0) goes to
        // (30,0) and (20,30) goes to (0,20), so the result fills 0..30 by 0..20, with width and
        // height swapped.
        case -270:
        case 90:
          matrix = new double[6]
          {
            0.0,
            1.0,
            -1.0,
            0.0,
            bbox[3],
            -bbox[0]
          };
          break;
        // Maps (x, y) to (bbox[2] - x, bbox[3] - y), so a box at the origin is flipped in place.
        case -180:
        case 180:
          matrix = new double[6]
          {
            -1.0,
            0.0,
            0.0,
            -1.0,
            bbox[2],
            bbox[3]
          };
          break;
        // Maps (x, y) to (y - bbox[1], bbox[2] - x). For bbox [0 0 20 30], the point (0,0) goes to
        // (0,20).
        case -90:
        case 270:
          matrix = new double[6]
          {
            0.0,
            -1.0,
            1.0,
            0.0,
            -bbox[1],
            bbox[2]
          };
          break;
        // No rotation; the matrix only moves the bbox origin to (0,0).
        case 0:
          matrix = new double[6]
          {
            1.0,
            0.0,
            0.0,
            1.0,
            -bbox[0],
            -bbox[1]
          };
          break;
        default:
          matrix = null;
          break;
      }
      return matrix;
    }

    /// <summary>
    /// The form's BBox starts at the origin and takes the icon size from smethod_2, not the
    /// annotation size. Content is set only for the four names tested at the end. Any other name
    /// leaves the form without a content stream.
    /// </summary>
    private static PDFCosObject CreateFileAttachmentAppearance(string iconName, double[] color, double opacity, double width, double height, int rotation)
    {
      PDFSize iconSize = AnnotationAppearanceBuilder.smethod_2("/FileAttachment", iconName, width, height);
      PDFCosObject form = new PDFCosObject();
      form.method_0().method_17("/Type", "/XObject");
      form.method_0().method_17("/Subtype", "/Form");
      form.method_0().method_16("/FormType", 1);
      PDFArray procSet = new PDFArray();
      procSet.method_1(new PDFName("/PDF"));
      PDFDictionary formResources = new PDFDictionary();
      formResources["/ProcSet"] = procSet;
      string opacityOperator = "";
      // Opacity is applied only for values in [0, 1). An ExtGState named /Opacity sets both the
      // stroking alpha (/CA) and the non-stroking alpha (/ca), and "/Opacity gs" is put in front
      // of the drawing. Values of 1 or more, or below 0, draw fully opaque.
      if (opacity < 1.0 && opacity >= 0.0)
      {
        PDFCosObject graphicsState = new PDFCosObject();
        graphicsState.method_0().method_17("/Type", "/ExtGState");
        graphicsState.method_0().method_15("/CA", opacity);
        graphicsState.method_0().method_15("/ca", opacity);
        PDFDictionary graphicsStates = new PDFDictionary();
        graphicsStates["/Opacity"] = graphicsState;
        formResources["/ExtGState"] = graphicsStates;
        opacityOperator = "/Opacity gs\r\n";
      }
      form.method_0().method_20("/Resources", formResources);
      double[] bbox = new double[4]
      {
        0.0,
        0.0,
        iconSize.Width,
        iconSize.Height
      };
      form.method_0().method_22("/BBox", bbox);
      // The matrix depends on the BBox, so the BBox has to be built before the matrix.
      double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
      form.method_0().method_22("/Matrix", matrix);
      // These colour operators fill the {0} slot of the chosen icon's stream template.
      string colorOperators = AnnotationAppearanceBuilder.smethod_0(color);
      if (iconName == "/Graph")
        form.method_8(Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearanceBuilder.graphStreamFormat, colorOperators)));
      if (iconName == "/Paperclip")
        form.method_8(Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearanceBuilder.paperclipStreamFormat, colorOperators)));
      if (iconName == "/PushPin")
        form.method_8(Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearanceBuilder.pushPinStreamFormat, colorOperators)));
      if (iconName == "/Tag")
        form.method_8(Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearanceBuilder.tagStreamFormat, colorOperators)));
      return form;
    }

    /// <summary>
    /// Looks for a font in three places, in order. First, the font resources of an existing /N
    /// appearance stream. Second, the /DR fonts, using the name given in /DA. Last, a Type1 Courier
    /// dictionary built here. Whatever is chosen is registered in the new form under fontName, and
    /// BuildTextContent uses that same name.
    /// </summary>
    private static PDFCosObject CreateFreeTextAppearance(PDFDictionary annotation, Hashtable resources, int rotation)
    {
      string fontName = "/Courier";
      PDFCosObject font = null;
      PDFCosObject normalAppearance = null;
      PDFDictionary appearanceDictionary = annotation.method_11("/AP", null);
      if (appearanceDictionary != null)
      {
        normalAppearance = appearanceDictionary["/N"] as PDFCosObject;
        if (normalAppearance != null)
        {
          appearanceDictionary = normalAppearance.method_0();
          PDFDictionary streamResources = appearanceDictionary.method_11("/Resources", null);
          if (streamResources != null)
          {
            PDFDictionary fonts = streamResources.method_11("/Font", null);
            if (fonts != null)
            {
              // An empty font dictionary gets Courier, and the name stays "/Courier".
              if (fonts.method_0() == 0)
              {
                font = new PDFCosObject();
                font.method_0().method_17("/Type", "/Font");
                font.method_0().method_17("/Subtype", "/Type1");
                font.method_0().method_17("/Encoding", "/WinAnsiEncoding");
                font.method_0().method_17("/BaseFont", "/Courier");
              }
              else
              {
                // Only the first entry is used. If its value is not a PDFCosObject, font stays
                // null and the /DA search below runs.
                foreach (string key in fonts.method_1())
                {
                  fontName = key;
                  font = fonts[key] as PDFCosObject;
                  break;
                }
              }
            }
          }
        }
      }
      if (font == null)
      {
        string defaultAppearance = annotation.method_8("/DA", "");
        if (defaultAppearance != "")
        {
          double fontSize = 12.0;
          string strokeColor = null;
          // Only the font name from /DA is used here; the size and stroke colour found by the
          // parse are thrown away.
          AnnotationAppearanceBuilder.ParseDefaultAppearance(defaultAppearance, ref fontName, out fontSize, out strokeColor);
          PDFDictionary defaultResources = annotation.method_11("/DR", null);
          if (defaultResources != null)
          {
            PDFDictionary fonts = defaultResources.method_11("/Font", null);
            if (fonts != null)
            {
              font = fonts.method_12(fontName, null);
              if (font == null)
              {
                // If the /DA name is not present, the first /DR font and its key are used instead.
                foreach (string key in fonts.method_1())
                {
                  fontName = key;
                  font = fonts[key] as PDFCosObject;
                  break;
                }
                // The /DR font dictionary is empty, so Courier is registered under the name taken
                // from /DA.
                if (font == null)
                {
                  font = new PDFCosObject();
                  font.method_0().method_17("/Type", "/Font");
                  font.method_0().method_17("/Subtype", "/Type1");
                  font.method_0().method_17("/Encoding", "/WinAnsiEncoding");
                  font.method_0().method_17("/BaseFont", "/Courier");
                }
              }
            }
          }
        }
      }
      // This covers a missing /DA, a missing /DR and a missing /Font entry. Courier is then
      // registered under whatever fontName holds at this point, often the "/Courier" default.
      if (font == null)
      {
        font = new PDFCosObject();
        font.method_0().method_17("/Type", "/Font");
        font.method_0().method_17("/Subtype", "/Type1");
        font.method_0().method_17("/Encoding", "/WinAnsiEncoding");
        font.method_0().method_17("/BaseFont", "/Courier");
      }
      PDFDictionary formFonts = new PDFDictionary();
      formFonts.method_21(fontName, font);
      PDFArray procSet = new PDFArray();
      procSet.method_1(new PDFName("/PDF"));
      procSet.method_1(new PDFName("/Text"));
      PDFDictionary formResources = new PDFDictionary();
      formResources["/ProcSet"] = procSet;
      formResources.method_20("/Font", formFonts);
      string opacityOperator = "";
      double opacity = annotation.method_5("/CA", 1.0);
      // Uses the same [0, 1) opacity rule and /Opacity ExtGState name as the icon appearance.
      if (opacity < 1.0 && opacity >= 0.0)
      {
        PDFCosObject graphicsState = new PDFCosObject();
        graphicsState.method_0().method_17("/Type", "/ExtGState");
        graphicsState.method_0().method_14("/CA", opacity);
        graphicsState.method_0().method_14("/ca", opacity);
        PDFDictionary graphicsStates = new PDFDictionary();
        graphicsStates["/Opacity"] = graphicsState;
        formResources["/ExtGState"] = graphicsStates;
        opacityOperator = "/Opacity gs\r\n";
      }
      PDFCosObject form = new PDFCosObject();
      PDFDictionary formDictionary = form.method_0();
      formDictionary.method_17("/Type", "/XObject");
      formDictionary.method_17("/Subtype", "/Form");
      formDictionary.method_16("/FormType", 1);
      formDictionary.method_20("/Resources", formResources);
      double[] rect = (annotation["/Rect"] as PDFArray).method_8();
      double width = Math.Abs(rect[2] - rect[0]);
      double height = Math.Abs(rect[3] - rect[1]);
      // At a quarter turn, the BBox is built with width and height swapped. The rotation matrix
      // then turns the box back onto the unrotated rectangle. A half turn keeps the sizes.
      switch (rotation)
      {
        case 90:
        case 270:
        case -90:
          double swap = width;
          width = height;
          height = swap;
          break;
      }
      double[] bbox = new double[4]
      {
        0.0,
        0.0,
        width,
        height
      };
      formDictionary.method_22("/BBox", bbox);
      double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
      formDictionary.method_22("/Matrix", matrix);
      form.method_8(AnnotationAppearanceBuilder.BuildTextContent(annotation, font.method_0(), fontName, opacityOperator, rotation));
      return form;
    }

    /// <summary>
    /// Writes, in this order: the optional opacity operator, the /C fill colour, a frame rectangle,
    /// and the text lines inside a /Tx marked-content block. Sizes are read from /Rect and swapped
    /// at quarter turns, so they match the BBox that CreateFreeTextAppearance builds.
    /// </summary>
    private static byte[] BuildTextContent(PDFDictionary annotation, PDFDictionary fontDictionary, string fontName, string opacityOperator, int rotation)
    {
      FontProgram fontProgram = FontProgram.smethod_0(fontDictionary);
      StringBuilder content = new StringBuilder();
      content.Append(opacityOperator);
      double fontSize = 12.0;
      double borderWidth = 1.0;
      bool hasColor = false;
      // drawBorder is never set to false, so a frame is drawn whenever the border width is
      // positive or /C is present.
      bool drawBorder = true;
      AnnotationRect rect = (annotation["/Rect"] as PDFArray).method_9();
      double width = rect.method_4();
      double height = rect.method_5();
      switch (rotation)
      {
        case 90:
        case 270:
        case -90:
          width = rect.method_5();
          height = rect.method_4();
          break;
      }
      // A newline is appended so the /DA text can be copied into the stream as is. An empty /DA
      // has length 1 after that and is replaced by a black fill, "0 0 0 rg".
      string defaultAppearance = annotation.method_8("/DA", "") + "\n";
      if (defaultAppearance.Length == 1)
        defaultAppearance = "0 0 0 rg\n";
      string strokeColor = "";
      string daFontName = fontName;
      AnnotationAppearanceBuilder.ParseDefaultAppearance(defaultAppearance, ref daFontName, out fontSize, out strokeColor);
      PDFArray colorArray = annotation["/C"] as PDFArray;
      // /C is written as a fill colour: one component uses g, three use rg, and four use k. Any
      // other length writes no operator but still counts as having a colour.
      if (colorArray != null)
      {
        double[] color = colorArray.method_7();
        hasColor = true;
        if (color.Length == 1)
          content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} g\n", color[0]);
        if (color.Length == 3)
          content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", color[0], color[1], color[2]);
        if (color.Length == 4)
          content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} k\n", color[0], color[1], color[2], color[3]);
      }
      PDFDictionary borderStyle = annotation.method_11("/BS", null);
      if (borderStyle != null)
        borderWidth = borderStyle.method_5("/W", borderWidth);
      if (borderWidth > 0.0 && drawBorder || hasColor)
      {
        // The colour taken from /DA, converted to its stroking form, becomes the frame's stroke
        // colour.
        if (strokeColor.Length > 0)
          content.Append(strokeColor);
        // Paint choice: a zero border with /C gives f, a fill only. A positive border with /C
        // gives B, fill and stroke. A positive border without /C gives s, close and stroke.
        string paintOperator = "B";
        if (borderWidth == 0.0)
        {
          paintOperator = "f";
        }
        else
        {
          if (drawBorder)
          {
            content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
            if (!hasColor)
              paintOperator = "s";
          }
        }
        // The rectangle is pulled in by half the border width, so the stroke stays inside the
        // BBox. With width 100, height 50 and border 2, it writes "1 1 98 48 re".
        double left = borderWidth / 2.0;
        double bottom = borderWidth / 2.0;
        double boxWidth = width - borderWidth;
        double boxHeight = height - borderWidth;
        content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re {4}\n", left, bottom, boxWidth, boxHeight, paintOperator);
      }
      double lineSpacing = 1.2000000476837158;
      string contents = annotation.method_8("/Contents", "");
      // The available text width is the box width minus 2 and minus twice the border. Each string
      // returned by this call is drawn on its own row.
      List<string> lines = fontProgram.method_40(contents, width - 2.0 - 2.0 * borderWidth, fontSize);
      content.Append("/Tx BMC\nBT\n");
      // The /DA operators are repeated inside the text object, so the /DA fill colour, not /C,
      // paints the text. The Tf written next overrides the /DA font with the resource name and the
      // parsed size.
      content.Append(defaultAppearance);
      content.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} Tf\n", fontName, fontSize);
      // The first baseline is one fontSize times about 1.2 below a point 2 units under the top
      // edge. With height 50 and size 10, this writes "2 38 Td".
      content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", borderWidth + 1.0, height - 2.0 - fontSize * lineSpacing);
      for (int index = 0; index < lines.Count; ++index)
      {
        if (lines[index].Length > 0)
        {
          // Each line is converted to Windows-1252 bytes before PdfHexEncoder.smethod_3 encodes
          // it. Characters missing from that code page are replaced by the encoding's fallback
          // character.
          string encodedLine = PdfHexEncoder.smethod_3(Encoding.GetEncoding("windows-1252").GetBytes(lines[index]));
          content.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", encodedLine);
        }
        // Td is relative to the start of the previous line. Each row moves down by fontSize times
        // about 1.2, except after the last line. Empty lines write no Tj but still move down.
        if (lines.Count - index > 1)
          content.AppendFormat(CultureInfo.InvariantCulture, "0 {0:0.#####} Td\n", -fontSize * lineSpacing);
      }
      content.Append("ET\nEMC\n");
      return Encoding.ASCII.GetBytes(content.ToString());
    }

    /// <summary>
    /// The default font size is 12, and the default stroke colour is empty. fontName keeps the
    /// caller's value unless a Tf operator with two tokens before it is found. When /DA holds
    /// several colour operators, each one adds its stroking copy to strokeColor.
    /// </summary>
    private static void ParseDefaultAppearance(string defaultAppearance, ref string fontName, out double fontSize, out string strokeColor)
    {
      strokeColor = "";
      fontSize = 12.0;
      // Spaces, CR and LF all separate tokens. Empty entries are removed, so every token has at
      // least one character.
      string[] tokens = defaultAppearance.Split(new char[3]
      {
        ' ',
        '\r',
        '\n'
      }, StringSplitOptions.RemoveEmptyEntries);
      for (int index = 0; index < tokens.Length; ++index)
      {
        if (tokens[index] == "rg" || tokens[index] == "k" || (tokens[index] == "g" || tokens[index] == "sc"))
        {
          int operandIndex;
          // Walks back from the colour operator, collecting operands until it reaches a token
          // whose first character is a letter, which is the previous operator. If it reaches the
          // start, operandIndex ends at -1.
          for (operandIndex = index - 1; operandIndex >= 0; --operandIndex)
          {
            if (char.IsLetter(tokens[operandIndex][0]))
              break;
            strokeColor = tokens[operandIndex] + " " + strokeColor;
          }
          if (tokens[index] != "sc")
          {
            // rg, k and g become their stroking forms RG, K and G. Example: "1 0 0 rg" gives "1 0
            // 0 RG".
            strokeColor = strokeColor + tokens[index].ToUpper() + "\n";
          }
          else
          {
            // For sc, the operator is chosen from the index distance: 1 gives G, 3 gives RG, 4
            // gives K, and any other distance adds no operator. Example: "0 0 1 sc" at the start
            // of /DA has index 3 and stops at -1, so the distance is 4 and it writes "0 0 1 K".
            int distance = index - operandIndex;
            if (distance != 1)
            {
              if (distance != 3)
              {
                if (distance == 4)
                  strokeColor += "K\n";
              }
              else
                strokeColor += "RG\n";
            }
            else
              strokeColor += "G\n";
          }
        }
        if (tokens[index] == "Tf" && index > 1)
        {
          // If the size can't be parsed, TryParse leaves 0, and a size of 0 falls back to 12, the
          // same as an explicit "0 Tf".
          double.TryParse(tokens[index - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out fontSize);
          if (fontSize == 0.0)
            fontSize = 12.0;
          fontName = tokens[index - 2];
        }
      }
    }

    /// <summary>
    /// Line annotations whose /IT is /LineDimension get a measurement appearance. Every other
    /// /Line, including one with no /IT, gets the line-ending appearance.
    /// </summary>
    private static PDFCosObject CreateLineAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
    {
      return annotation.method_8("/IT", "") == "/LineDimension" ? AnnotationAppearanceBuilder.BuildMeasureAppearance(annotation, subtype, color, width, height, rotation) : AnnotationAppearanceBuilder.BuildLineEndingAppearance(annotation, subtype, color, width, height, rotation);
    }
  }
}
