/*
 * Lets ReplaceImage subscribers swap or drop the images drawn with Do in each content stream the
 * transform walks. Each image Do is looked up in the current container's XObject resources and, if
 * asked, decoded. It is then offered to the event, and the operator is kept, replaced with a Do
 * for the new name, or removed.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Imaging;

namespace GARSALIX.Components.PDF4NET.Transforms
{
    public class PDFReplaceImageTransform : PDFPageTransform
    {
        #region Events

        public event EventHandler<PDFReplaceImageEventArgs> ReplaceImage;

        #endregion

        #region Private Fields

        /// <summary>
        /// When true, PDFImageDecoder.GenerateContext decodes the image stream for OldImage; the
        /// default of false leaves OldImage null.
        /// </summary>
        private bool decodeOldImage;

        #endregion

        public PDFReplaceImageTransform()
        {
            this.decodeOldImage = false;
        }


        public bool DecodeOldImage
        { get { return decodeOldImage; }
            set { decodeOldImage = value; }
        }


        protected override void TransformOperator(PDFContentStreamOperator input, List<PDFContentStreamOperator> output)
        {
            PDFDisplayImageXObjectOperator imageOperator = input as PDFDisplayImageXObjectOperator;
            if (imageOperator != null)
            {
                // Only the current container's own Resources are searched; without Resources or an
                // XObject dictionary the operator passes through unchanged and no event fires.
                PDFCosDictionary pageResource = Context.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
                if (pageResource != null)
                {
                    PDFCosDictionary xdictionary = pageResource[PDFNames.XObject] as PDFCosDictionary;
                    if (xdictionary != null)
                    {
                        PDFCosStream imageStream = xdictionary[imageOperator.ImageID] as PDFCosStream;
                        if (imageStream == null)
                        {
                            // A name that is not a stream drops the operator, yet the event still
                            // fires with a null OldImage, and a handler may still supply a
                            // replacement.
                            input = null;
                        }
                        PDFVisualImage visualImage = (imageStream != null) ? (this.decodeOldImage ? PDFImageDecoder.GenerateContext(imageStream) : null) : null;
                        // The handler is copied to a local before the null check and the call, so
                        // an unsubscribe in between cannot leave a null delegate to invoke.
                        EventHandler<PDFReplaceImageEventArgs> handler = ReplaceImage;
                        if (handler != null)
                        {
                            PDFReplaceImageEventArgs e = new PDFReplaceImageEventArgs(visualImage, imageOperator.ImageID);
                            handler(this, e);
                            if (e.Modified)
                            {
                                if (e.NewImage != null)
                                {
                                    // The new image is stored under NewImageID and overwrites any
                                    // entry already there. For example, if /Im1 gets only a
                                    // NewImage, /Im1 is replaced and Do /Im1 is emitted.
                                    xdictionary[e.NewImageID] = e.NewImage.HideActivator;
                                    input = new PDFDisplayImageXObjectOperator(e.NewImageID);
                                }
                                else
                                {
                                    // A modified event with no NewImage, such as one where only
                                    // NewImageID was set, removes both the operator and the old
                                    // resource entry.
                                    input = null;
                                    xdictionary[imageOperator.ImageID] = null;
                                }
                            }
                        }
                    }
                }
            }
            if (input != null)
            {
                output.Add(input);
            }
        }

    }
}
