using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Annotations
{
   /// <summary>
   /// Represents 3D scene stream
   /// </summary>
   public class PDF3DStream
   {
      /// <summary>
      /// Backing stream dictionary. The wrapper fields below are kept alongside the entries they
      /// write.
      /// </summary>
      PDFCosDictionary dictionary;
      PDFJavaScriptBlock jsMap;
      PDF3DViewCollection viewsColl;
      PDF3DView view;
      PDF3DAnimation animation;
      /// <summary>
      /// Creates new 3D stream
      /// </summary>
      public PDF3DStream()
      {
         dictionary = new PDFCosStream();
         dictionary[PDFNames.Type] = PDFNames._3D;
         dictionary[PDFNames.Subtype] = PDFNames.U3D;
         PDFCosArray va = new PDFCosArray();
         // VA is created up front so the view collection always wraps an array that is part of
         // this stream.
         dictionary[PDFNames.VA] = va;
         viewsColl = new PDF3DViewCollection(va);
      }
      internal PDF3DStream(PDFCosDictionary dictionary)
      {
         this.dictionary = dictionary;
         // A loaded stream without VA gets an empty array added, so Views is never null.
         PDFCosArray va = dictionary[PDFNames.VA] as PDFCosArray;
         if (va == null)
         {
            va = new PDFCosArray();
            dictionary[PDFNames.VA] = va;
         }
         viewsColl = new PDF3DViewCollection(va);
         // Only the animation is rebuilt from a loaded stream. OnInstantiate and DefaultView stay
         // null even when their entries exist.
         PDFCosDictionary an = dictionary[PDFNames.AN] as PDFCosDictionary;
         if (an != null)
         {
            animation = new PDF3DAnimation(an);
         }
      }
      internal PDFCosDictionary DictionaryObject
      {
         get { return dictionary; }
         set { this.dictionary = value; }
      }

      /// <summary>
      /// Gets or sets 3D data type of the annotation
      /// </summary>
      public PDF3DStreamFormat Format
      {
         get {
            PDF3DStreamFormat type = PDF3DStreamFormat.Unknown;
            string sub = dictionary.GetKeyValueAsString(PDFNames.Subtype, "");
            if (sub == "U3D")
               type = PDF3DStreamFormat.U3D;
            else if (sub == "PRC")
               type = PDF3DStreamFormat.PRC;
            return type;
         }
         set
         {
            if (value == PDF3DStreamFormat.U3D)
               dictionary[PDFNames.Subtype] = new PDFCosName("U3D");
            else if (value == PDF3DStreamFormat.PRC)
               dictionary[PDFNames.Subtype] = new PDFCosName("PRC");
            else
               throw new ArgumentException("Invalid format");
         }
      }
      /// <summary>
      /// Gets or sets the content of 3D stream. Note, that format of binary data should correspond to the format of the 3D stream.
      /// </summary>
      public byte[] Content
      {
         get
         {
            // Assumes the dictionary is a PDFCosStream and that its decoded form is a
            // PDFBlockStream.
            return (((this.dictionary as PDFCosStream).DecodedStream) as PDFBlockStream).ToArray();
         }
         set
         {
            if (value == null)
               throw new System.ArgumentNullException("Content", "Content of 3D document should be specified");
            (this.dictionary as PDFCosStream).InternalStream = Filter.Compress(new System.IO.MemoryStream(value));
            this.dictionary[PDFNames.Filter] = PDFNames.FlateDecode;
         }
      }
      /// <summary>
      /// Gets or sets the javascript which is executed prior to the first display of the associated 3D annotation.
      /// </summary>
      public PDFJavaScriptBlock OnInstantiate
      {
         get
         {
            return jsMap;
         }
         set
         {
            jsMap = value;
            if (jsMap != null)
            {
               // Only the JS entry of the block is stored. If that entry is not a dictionary, null
               // is written.
               PDFCosDictionary js = jsMap.DictionaryObject[PDFNames.JS] as PDFCosDictionary;
               dictionary[PDFNames.OnInstantiate] = js;
            }
            else
               dictionary[PDFNames.OnInstantiate] = null;
         }
      }
      /// <summary>
      /// Gets a collection of 3D views.
      /// </summary>
      public PDF3DViewCollection Views
      {
         get { return viewsColl; }
      }
      /// <summary>
      /// Gets or sets a 3D view that is default.
      /// </summary>
      public PDF3DView DefaultView
      {
         get { return view; }
         set {
            view = value;
            if (view != null)
               dictionary[PDFNames.DV] = view.Dictionary;
            else
               dictionary[PDFNames.DV] = null;
         }
      }
      /// <summary>
      /// Gets or sets a 3D view index within the Views collection.
      /// </summary>
      public int DefaultViewIndex
      {
         get
         {
            // Returns -1 when DV is missing.
            return dictionary.GetKeyValueAsNumber<int>("DV", -1);
         }
         set
         {
            dictionary[PDFNames.DV] = new PDFCosNumber(value);
         }
      }
      /// <summary>
      /// Gets or sets a 3D view name
      /// </summary>
      public string DefaultViewName
      {
         get {
            // Returns null when DV is missing.
            return dictionary.GetKeyValueAsString("DV", null);
         }
         set
         {
            if (value != null)
               dictionary[PDFNames.DV] = new PDFCosString(value);
            else
               dictionary[PDFNames.DV] = null;
         }
      }
      /// <summary>
      /// Gets or sets 3D animation. If null there is no animation
      /// </summary>
      public PDF3DAnimation Animation
      {
         get { return animation; }
         set
         {
            animation = value;
            if (animation != null)
               dictionary[PDFNames.AN] = animation.DictionaryObject;
            else
               dictionary[PDFNames.AN] = null;
         }
      }
   }
}
