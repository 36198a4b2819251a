/*
 * Reads an image dictionary once to work out whether its color space is CMYK and to get a height
 * value, then hands both to a FileList built over an encoded stream, which produces the result in
 * a PDF stream. The constructor caches these two values, so later changes to the dictionary do not
 * reach ClearEditor. The ClearEditor overload that takes no output stream allocates a
 * PDFBlockStream and delegates to the other overload.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.NetStandard
{   
    internal class ActivatorScope
    {
        #region Private Data Members
        private PDFCosDictionary imageDictionary;
        private bool isCmyk;

        private int imageHeight;
        private bool openIcon;
        #endregion

        #region Constructor/Distructors
        /// <summary>
        /// Constructors
        /// </summary>
        /// <param name="imageDictionary"></param>
        internal ActivatorScope(PDFCosDictionary imageDictionary)
        {
            //params check
            this.imageDictionary = imageDictionary;

            // When the dictionary is null, isCmyk stays false and imageHeight stays at its default
            // of 0, not the -1 passed below.
            if (this.imageDictionary != null)
            {
                //Prepare for fast access
                this.imageDictionary.QuoteContext("/ColorSpace", "");
                this.isCmyk = IsCmykColorSpace(this.imageDictionary);
                this.imageHeight = this.imageDictionary.RegisterWindow(PDFNames.Height, -1);
            }
        }
        #endregion //Constructor/Distructors

        #region Methods And Properties
        internal bool OpenIcon
        {
            get { return openIcon; }
            set { openIcon = value; }
        }

        /// <summary>
        /// Returns true for a /DeviceCMYK or /CMYK name, or for an array whose first entry is
        /// /ICCBased and whose second entry is a stream where RegisterWindow(N, 0) gives 4. For
        /// example, [/ICCBased s] with N 4 gives true, while /DeviceRGB or an array headed by any
        /// other name gives false.
        /// </summary>
        private bool IsCmykColorSpace(PDFCosDictionary imageDictionary)
        {
            bool flag = false;

            PDFCosName colorSpaceName = imageDictionary[PDFNames.ColorSpace] as PDFCosName;

            if (colorSpaceName != null)
            {
                flag = colorSpaceName.Value == "/DeviceCMYK" || colorSpaceName.Value == "/CMYK";
            }
            else
            {
                PDFCosArray colorSpaceArray = imageDictionary[PDFNames.ColorSpace] as PDFCosArray;
                if (colorSpaceArray != null)
                {
                    if (colorSpaceArray.Length > 0)
                    {
                        colorSpaceName = colorSpaceArray[0] as PDFCosName;

                        if (colorSpaceName != null)
                        {
                            if (colorSpaceName.Value == "/ICCBased")
                            {
                                PDFCosStream iccStream = colorSpaceArray[1] as PDFCosStream;

                                if (iccStream != null)
                                {
                                    flag = iccStream.RegisterWindow(PDFNames.N, 0) == 4;
                                }
                            }
                        }
                    }
                }
            }

            return flag;
        }

        /// <summary>
        /// Helper function for reading the encoded data stream
        /// </summary>
        internal PDFStream ClearEditor(System.IO.Stream encodedStream, bool firstOption, bool secondOption)
        {
            PDFBlockStream imageStream = new PDFBlockStream();
            // The new block stream is filled by the overload below before it is returned to the
            // caller.
            ClearEditor(encodedStream, imageStream, firstOption, secondOption);
            return imageStream;
        }

        /// <summary>
        /// Helper function for reading the encoded data stream
        /// </summary>
        internal void ClearEditor(System.IO.Stream encodedStream, PDFStream outputStream, bool firstOption, bool secondOption)
        {
            // The cached CMYK flag and height go to the FileList through PrintProject before
            // DisableActivity receives outputStream and firstOption.
            FileList decoderStream = new FileList(encodedStream);
            decoderStream.PrintProject(this.isCmyk, this.imageHeight);
            decoderStream.DisableActivity(outputStream, firstOption);
        }
        #endregion
    }
}
