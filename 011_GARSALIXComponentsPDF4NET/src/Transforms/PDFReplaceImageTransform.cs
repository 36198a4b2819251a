/*
 * Replaces or removes images drawn by a page's content by raising ReplaceImage for each
 * image-drawing operator and acting on what the handler sets. PDFReplaceImageEventArgs brings the
 * old image and name in and takes the new image and name out. The transform then edits the XObject
 * resources and decides which operator is written back.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Imaging;
using GARSALIX.Components.PDF4NET.Win;
using System;
namespace GARSALIX.Components.PDF4NET.Transforms {
public class PDFReplaceImageEventArgs : EventArgs {
 private PDFVisualImage oldImage;
 private PDFCosName oldImageID;
 private bool isModified;
 private PDFImage newImage;
 private PDFCosName newImageID;
 /// <summary>
 /// The new name starts as the old one, so setting only NewImage stores the replacement under the
 /// original name.
 /// </summary>
 internal PDFReplaceImageEventArgs(PDFVisualImage oldImage, PDFCosName oldImageID) {
  this.oldImage = oldImage;
  this.oldImageID = oldImageID;
  newImageID = oldImageID;
  isModified = false;
 }

 public PDFVisualImage OldImage {
  get {
   return oldImage;
  }
 }

 public PDFCosName OldImageID {
  get {
   return oldImageID;
  }
 }

 internal bool IsModified {
  get {
   return isModified;
  }
  set {
   isModified = value;
  }
 }

 /// <summary>
 /// Setting either NewImage or NewImageID, even to the value it already has, marks the arguments as
 /// modified.
 /// </summary>
 public PDFImage NewImage {
  get {
   return newImage;
  }
  set {
   newImage = value;
   isModified = true;
  }
 }

 public PDFCosName NewImageID {
  get {
   return newImageID;
  }
  set {
   if (value == null) {
    throw new ArgumentNullException(TreeNodeStack.SortEmulator(14099));
   }
   newImageID = value;
   isModified = true;
  }
 }
}

public class PDFReplaceImageTransform : PDFPageTransform {
 private bool decodeOldImage;
 public PDFReplaceImageTransform() {
  decodeOldImage = false;
 }

 public event EventHandler < PDFReplaceImageEventArgs > ReplaceImage;

 public bool DecodeOldImage {
  get {
   return decodeOldImage;
  }
  set {
   decodeOldImage = value;
  }
 }

 protected override void TransformOperator(PDFContentStreamOperator input, List < PDFContentStreamOperator > output) {
  PDFDisplayImageXObjectOperator imageOperator = input as PDFDisplayImageXObjectOperator;
  if (imageOperator != null) {
   // Only the current container's own Resources/XObject dictionary is consulted; if either is
   // missing, the operator passes through unchanged.
   PDFCosDictionary resourceList = Context.ContentStreamContainer[PDFNames.Resources ] as PDFCosDictionary;
   if (resourceList != null) {
    PDFCosDictionary store = resourceList[PDFNames.XObject ] as PDFCosDictionary;
    if (store != null) {
     PDFCosStream imageStream = null;
     // A name with no stream behind it drops the operator unless the handler supplies a
     // replacement.
     if ((imageStream = store[imageOperator .ImageID ] as PDFCosStream) == null) {
      input = null;
     }
     // The old image is decoded only when DecodeOldImage is true and its stream was found;
     // otherwise the handler sees null.
     PDFVisualImage oldImage = imageStream != null ? decodeOldImage ? PDFImageDecoder.ShowPane(imageStream) : null : null;
     EventHandler < PDFReplaceImageEventArgs > handler = ReplaceImage;
     if (handler != null) {
      PDFReplaceImageEventArgs replaceImageArgs = new PDFReplaceImageEventArgs(oldImage, imageOperator .ImageID );
      handler(this, replaceImageArgs);
      if (replaceImageArgs.IsModified) {
       if (replaceImageArgs.NewImage != null) {
        // Stores NewImage.OrderNetwork under NewImageID, overwriting the old entry when the name
        // was left unchanged.
        store[replaceImageArgs.NewImageID ] = replaceImageArgs.NewImage.OrderNetwork ;
        input = new PDFDisplayImageXObjectOperator(replaceImageArgs.NewImageID );
       } else {
        input = null;
        store[imageOperator .ImageID ] = null;
       }
      }
     }
    }
   }
  }
  if (input != null) {
   output.Add(input);
  }
 }
}

}
