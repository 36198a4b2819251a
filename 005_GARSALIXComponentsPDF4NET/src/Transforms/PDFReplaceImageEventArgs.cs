/*
 * Event data for one image Do. Handlers see the old image and its resource name and may set a new
 * image, a new name or both; any setter call marks the data as modified, and the transform reads
 * that flag to decide what to emit.
 */
using System;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Transforms
{
    public class PDFReplaceImageEventArgs : EventArgs
    {
        #region Private Variables

        private PDFVisualImage oldImage;
        private PDFCosName oldImageID;
        private bool modified;
        private PDFImage newImage;
        private PDFCosName newImageID;


        #endregion

        internal PDFReplaceImageEventArgs(PDFVisualImage oldImage, PDFCosName oldImageID)
        {
            this.oldImage = oldImage;
            this.oldImageID = oldImageID;
            // NewImageID defaults to the old name, so setting only NewImage replaces the image
            // under the same name.
            this.newImageID = oldImageID;
            this.modified = false;

        }

        /// <summary>
        /// OldImage is null unless the transform decodes old images and the named stream exists.
        /// </summary>
        public PDFVisualImage OldImage { get { return oldImage; } }
        public PDFCosName OldImageID { get { return oldImageID; } }
        internal bool Modified { get { return modified; } set { modified = value; } }

        /// <summary>
        /// Setting null here still marks the data as modified, and the transform treats a modified
        /// event with no NewImage as a removal.
        /// </summary>
        public PDFImage NewImage { get { return newImage; } 
            set
            {
                newImage = value;
                modified = true;
            }
        }

        public PDFCosName NewImageID { get { return newImageID; }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("NewImageID");
                }
                newImageID = value;
                modified = true;
            }
        }
    }
}
