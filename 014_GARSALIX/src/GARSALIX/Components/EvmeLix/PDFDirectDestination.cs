using System;

using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Represents a PDF direct destination.
    /// </summary>
    public class PDFDirectDestination : PDFDestination
    {
        /// <summary>
        /// PDFDirectDestination constructor
        /// </summary>
        public PDFDirectDestination()
            : base() { }

        internal PDFDirectDestination(PDFArray destinationArray)
            : base(destinationArray) { }

        /// <summary>
        /// Gets or sets the destination zoom mode.
        /// </summary>
        public PDFDestinationZoomMode ZoomMode
        {
            get
            {
                // Index 1 of the destination array holds the zoom name; index 0 is the page
                // reference.
                PDFName nameZoom = this.DestinationArray[1] as PDFName;
                // The leading slash of the PDF name is stripped before parsing, and case is
                // ignored, so "/FitH" maps to the FitH member.
                return (PDFDestinationZoomMode)Enum.Parse(typeof(PDFDestinationZoomMode), nameZoom.Value.Substring(1), true);
            }
            set
            {
                PDFName nameZoom = this.DestinationArray[1] as PDFName;
                // The slash is put back so the stored value stays a valid PDF name token.
                nameZoom.Value = "/" + value.ToString();
            }
        }
    }
}
