using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Represents 3D projection settings.
    /// </summary>
   public class PDF3DProjection
   {
      /// <summary>
      /// Backing dictionary; every property reads and writes it directly, so nothing is cached on
      /// this object.
      /// </summary>
      PDFCosDictionary dictionary;
      /// <summary>
      /// Creates new 3D projection settings.
      /// </summary>
      public PDF3DProjection()
      {
         dictionary = new PDFCosDictionaryContainer();
         // setup default values denoted in PDF spec
         dictionary[PDFNames.Subtype] = new PDFCosString("P"); // perspective projection type
         dictionary[PDFNames.CS] = new PDFCosString("A"); // automatic near and far clipping distance
         dictionary[PDFNames.FOV] = new PDFCosNumber(90); // default field of view
      }
      /// <summary>
      /// Wraps an existing dictionary as is, without adding the defaults written by the public
      /// constructor.
      /// </summary>
      internal PDF3DProjection(PDFCosDictionary dictionary)
      {
         this.dictionary = dictionary;
      }
      internal PDFCosDictionary DictionaryObject
      {
         get { return dictionary; }
      }

      /// <summary>
      /// Gets or sets projection type.
      /// </summary>
      public PDF3DProjectionType Type
      {
         get
         {
            // Any value other than "O", including an absent entry, reads back as Perspective.
            if (dictionary.GetKeyValueAsString(PDFNames.Subtype, "O") != "O")
               return PDF3DProjectionType.Perspective;
            else
               return PDF3DProjectionType.Orthographic;
         }
         set
         {
            string val = (value == PDF3DProjectionType.Orthographic) ? "O" : "P";
            dictionary[PDFNames.Subtype] = new PDFCosString(val);
         }
      }
      /// <summary>
      /// Gets or sets near and far clipping distance mode.
      /// </summary>
      public PDF3DProjectionClippingStyle ClippingStyle
      {
         get
         {
            // Any value other than "A" reads back as ExplicitNearFar; a missing entry reads back
            // as automatic.
            if (dictionary.GetKeyValueAsString(PDFNames.CS, "A") == "A")
               return PDF3DProjectionClippingStyle.AutomaticNearFar;
            else
               return PDF3DProjectionClippingStyle.ExplicitNearFar;
         }
         set
         {
            string val = (value == PDF3DProjectionClippingStyle.AutomaticNearFar) ? "A" : "U";
            dictionary[PDFNames.CS] = new PDFCosString(val);
         }
      }
      /// <summary>
      /// Gets or sets far clipping distance. 
      /// This property specifies the distance from the camera location to the far clipping plane 
      /// and it will be used only if the ClippingStyle property contains Explicit FarNear value.
      /// </summary>
      public double FarClippingDistance
      {
         get { return dictionary.GetKeyValueAsNumber(PDFNames.F, 0); }
         set
         {
            dictionary[PDFNames.F] = new PDFCosNumber(value);
         }
      }
      /// <summary>
      /// Gets or sets near clipping distance. 
      /// This property specifies the distance from the camera location to the near clipping plane 
      /// and it will be used only if the ClippingStyle property contains Explicit FarNear value.
      /// </summary>
      public double NearClippingDistance
      {
         get { return dictionary.GetKeyValueAsNumber(PDFNames.N, 0); }
         set
         {
            dictionary[PDFNames.N] = new PDFCosNumber(value);
         }
      }
      /// <summary>
      /// Gets or sets field of view value. 
      /// The field of view value specifies the field-of-view angle in degrees. 
      /// This angle specifies the extent of the view frustum, 
      /// defined by the boundaries of the viewport on the view plane.
      /// </summary>
      public double FieldOfView
      {
         // The getter falls back to 0 when the entry is missing, so it only reports 90 when the
         // public constructor wrote it.
         get { return dictionary.GetKeyValueAsNumber(PDFNames.FOV, 0); }
         set
         {
            // Clamps into 0..180 degrees, so 200 is stored as 180 and -5 as 0.
            if (value > 180)
               value = 180;
            else if (value < 0)
               value = 0;
            dictionary[PDFNames.FOV] = new PDFCosNumber(value);
         }
      }
      /// <summary>
      /// Gets or sets scaling factor.
      /// This value is used to scale the size of object along each axes.
      /// If value is greater than 1 object will be enlarged.
      /// </summary>
      public double Scaling
      {
         get {
            // Which key is used depends on Type at the moment of access, so set Type before
            // Scaling. A value stored under one projection is not visible after switching to the
            // other.
            if (Type == PDF3DProjectionType.Orthographic)
               return dictionary.GetKeyValueAsNumber(PDFNames.OS, 0);
            return dictionary.GetKeyValueAsNumber(PDFNames.PS, 0);
         }
         set
         {
            // Only negative values are clamped; there is no upper bound.
            if (value < 0)
               value = 0;
            if (Type == PDF3DProjectionType.Orthographic)
               dictionary[PDFNames.OS] = new PDFCosNumber(value);
            else
               dictionary[PDFNames.PS] = new PDFCosNumber(value);
         }
      }
      /// <summary>
      /// Gets or sets orthographic scalling strategy.
      /// If a model is reorientable (that is, if the NR entry of its 3D stream is absent or false) 
      /// and OrthographicScaling strategy is Width, position of the object will be adjusted.
      /// </summary>
      public PDF3DProjectionOrthoScaleStrategy OrthoScaleStrategy
      {
         get
         {
            PDF3DProjectionOrthoScaleStrategy os = PDF3DProjectionOrthoScaleStrategy.Absolute;
            // A missing or unrecognised entry reads back as Absolute.
            string val = dictionary.GetKeyValueAsString(PDFNames.OB, "");
            if (val == "W")
               os = PDF3DProjectionOrthoScaleStrategy.Width;
            else if (val == "H")
               os = PDF3DProjectionOrthoScaleStrategy.Height;
            else if (val == "MI")
               os = PDF3DProjectionOrthoScaleStrategy.Min;
            else if (val == "MA")
               os = PDF3DProjectionOrthoScaleStrategy.Max;
            return os;
         }
         set
         {
            // Absolute and any other unmatched value are written as "A".
            string val = "A";
            switch (value)
            {
               case PDF3DProjectionOrthoScaleStrategy.Width:
                  val = "W";
                  break;
               case PDF3DProjectionOrthoScaleStrategy.Height:
                  val = "H";
                  break;
               case PDF3DProjectionOrthoScaleStrategy.Min:
                  val = "MI";
                  break;
               case PDF3DProjectionOrthoScaleStrategy.Max:
                  val = "MA";
                  break;
            }
            // Unlike Subtype and CS in this class, this entry is stored as a name, not a string.
            dictionary[PDFNames.OB] = PDFNames.GetMatchingName(val);
         }
      }
   }
}
