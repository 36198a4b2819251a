using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Represents 3D render mode specification
    /// </summary>
   public class PDF3DRenderMode
   {
      /// <summary>
      /// Backing dictionary; properties read and write it directly.
      /// </summary>
      PDFCosDictionary dictionary;
      /// <summary>
      /// Creates new 3D render mode
      /// </summary>
      public PDF3DRenderMode()
      {
         dictionary = new PDFCosDictionaryContainer();
         // write default render mode parameters
         dictionary[PDFNames.Type] = PDFNames._3DRenderMode;
         // Defaults are Solid mode, 0.5 opacity and a 45 degree crease value. The Opacity and
         // CreaseValue getters use the same fallbacks.
         dictionary[PDFNames.Subtype] = PDFNames.GetMatchingName("Solid");
         dictionary[PDFNames.O] = new PDFCosNumber(0.5);
         dictionary[PDFNames.CV] = new PDFCosNumber(45);
      }
      internal PDF3DRenderMode(PDFCosDictionary dictionary)
      {
         this.dictionary = dictionary;
      }
      /// <summary>
      /// Gets or sets dictionary object
      /// </summary>
      internal PDFCosDictionary DictionaryObject
      {
         get { return dictionary; }
         // Replacing the dictionary redirects all later property access to the new object.
         set { this.dictionary = value; }
      }
      /// <summary>
      /// Gets or sets a color that shall be used for drawing auxiliary scene elements, 
      /// such as lights and cameras. Value can be null.
      /// </summary>
      public PDFRgbColor AuxiliaryColor
      {
         get
         {
            PDFRgbColor color = null;
            PDFCosArray arr = dictionary[PDFNames.AC] as PDFCosArray;
            // Expects the four-element form with a colour space name at index 0 and components at
            // indices 1..3. Any other length reads back as null.
            if (arr != null && arr.Length == 4)
            {
               // Components are scaled from 0..1 to 0..255 and rounded, for example 0.5 * 255 +
               // 0.5 = 128.
               byte r = (byte)(arr.GetElementAsNumber(1) * 255 + 0.5);
               byte g = (byte)(arr.GetElementAsNumber(2) * 255 + 0.5);
               byte b = (byte)(arr.GetElementAsNumber(3) * 255 + 0.5);
               color = new PDFRgbColor(r, g, b);
            }
            return color;
         }
         set
         {
            if (value != null)
            {
               PDFCosArray arr = new PDFCosArray();
               // Always written as DeviceRGB, with each byte divided by 255, for example 128
               // becomes about 0.502.
               arr.Add(PDFNames.DeviceRGB);
               arr.Add(new PDFCosNumber(value.R / 255.0));
               arr.Add(new PDFCosNumber(value.G / 255.0));
               arr.Add(new PDFCosNumber(value.B / 255.0));
               dictionary[PDFNames.AC] = arr;
            }
            else
               dictionary[PDFNames.AC] = null;
         }
      }
      /// <summary>
      /// For other modes may be applied to the faces of the model.
      /// </summary>
      public PDFRgbColor FaceColor
      {
         get
         {
            PDFRgbColor color = null;
            PDFCosArray arr = dictionary[PDFNames.FC] as PDFCosArray;
            // Same four-element layout and rounding as AuxiliaryColor.
            if (arr != null && arr.Length == 4)
            {
               byte r = (byte)(arr.GetElementAsNumber(1) * 255 + 0.5);
               byte g = (byte)(arr.GetElementAsNumber(2) * 255 + 0.5);
               byte b = (byte)(arr.GetElementAsNumber(3) * 255 + 0.5);
               color = new PDFRgbColor(r, g, b);
            }
            return color;
         }
         set
         {
            if (value != null)
            {
               PDFCosArray arr = new PDFCosArray();
               arr.Add(PDFNames.DeviceRGB);
               arr.Add(new PDFCosNumber(value.R / 255.0));
               arr.Add(new PDFCosNumber(value.G / 255.0));
               arr.Add(new PDFCosNumber(value.B / 255.0));
               dictionary[PDFNames.FC] = arr;
            }
            else
               dictionary[PDFNames.FC] = null;
         }
      }
      /// <summary>
      /// Gets or sets rendering mode.
      /// </summary>
      public PDF3DRenderModeType Mode
      {
         get {
            PDF3DRenderModeType rendermode = PDF3DRenderModeType.Solid;
            // A missing entry and any unrecognised name both read back as Solid.
            string name = dictionary.GetKeyValueAsString(PDFNames.Subtype, "Solid").TrimStart('/');
            if (name == "Solid")
               rendermode = PDF3DRenderModeType.Solid;
            else if (name == "SolidWireframe")
               rendermode = PDF3DRenderModeType.SolidWireframe;
            else if (name == "Transparent")
               rendermode = PDF3DRenderModeType.Transparent;
            else if (name == "TransparentWireframe")
               rendermode = PDF3DRenderModeType.TransparentWireframe;
            else if (name == "BoundingBox")
               rendermode = PDF3DRenderModeType.BoundingBox;
            else if (name == "TransparentBoundingBox")
               rendermode = PDF3DRenderModeType.TransparentBoundingBox;
            else if (name == "TransparentBoundingBoxOutline")
               rendermode = PDF3DRenderModeType.TransparentBoundingBoxOutline;
            else if (name == "Wireframe")
               rendermode = PDF3DRenderModeType.Wireframe;
            else if (name == "ShadedWireframe")
               rendermode = PDF3DRenderModeType.ShadedWireframe;
            else if (name == "HiddenWireframe")
               rendermode = PDF3DRenderModeType.HiddenWireframe;
            else if (name == "Vertices")
               rendermode = PDF3DRenderModeType.Vertices;
            else if (name == "ShadedVertices")
               rendermode = PDF3DRenderModeType.ShadedVertices;
            else if (name == "Illustration")
               rendermode = PDF3DRenderModeType.Illustration;
            else if (name == "SolidOutline")
               rendermode = PDF3DRenderModeType.SolidOutline;
            else if (name == "ShadedIllustration")
               rendermode = PDF3DRenderModeType.ShadedIllustration;
            return rendermode;
         }
         set {
            // The enum member name becomes the PDF name, so the getter's strings must keep
            // matching the enum member names.
            dictionary[PDFNames.Subtype] = PDFNames.GetMatchingName("/" + value.ToString());
         }
      }
      /// <summary>
      /// Gets or sets the opacity used on transparent 3D drawing functions. 
      /// This property specifies the opacity (that is, alpha) of the 3DPDF when 
      /// drawing the object in a mode that uses a transparent material. 
      /// Applies to the TransparentWiremame, TransparentBoundingBox, 
      /// and TransparentBoundingBoxOutline rendering modes. 
      /// The range 0.0 to 1.0.
      /// </summary>
      public double Opacity
      {
         get { return dictionary.GetKeyValueAsNumber(PDFNames.O, 0.5); }
         set
         {
            // Clamped into 0..1, so 1.5 is stored as 1.
            if (value < 0)
               value = 0;
            if (value > 1)
               value = 1;
            dictionary[PDFNames.O] = new PDFCosNumber(value);
         }
      }
      /// <summary>
      /// Gets or sets crease angle in degrees. 
      /// If any pair of adjacent polygons have an angle greater than CreaseValue, 
      /// some extra edges will be drawn in the wireframe modes. 
      /// This helps give objects a more artistic/interpretive drawing. 
      /// Valid for all rendering modes but only has an effect on vector drawing.
      /// </summary>
      public double CreaseValue
      {
         get { return dictionary.GetKeyValueAsNumber(PDFNames.CV, 45); }
         set
         {
            // Clamped into 0..360 degrees.
            if (value < 0)
               value = 0;
            if (value > 360)
               value = 360;
            dictionary[PDFNames.CV] = new PDFCosNumber(value);
         }
      }
   }
}
