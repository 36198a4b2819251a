/*
 * Represents a barcode annotation whose appearance is a form drawn from a PDFBarcode. Setting
 * Barcode resizes the display rectangle to the barcode's size, and CreateAppearance draws the
 * barcode into a new appearance and assigns it through the Appearance setter. That setter writes
 * the /AP dictionary and copies the current rotation onto the appearance. When an appearance
 * exists, Rotation writes /Rotate and rotates the appearance; otherwise rotation is left to the
 * base class. Copy and paste stores the rotation relative to the page in a private dictionary key
 * and re-applies it against the target page's rotation.
 */
using System;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Runtime.Serialization;
using ColorSpaces;
using Annotations.Handles;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// Class representing barcode annotation.
	/// </summary>
	/// <seealso cref="PDFPolygonAnnotation"/>
	[Serializable]
	public class PDFBarcodeAnnotation  : PDFMarkupAnnotation, ISerializable
	{

		#region Local Variables		
		/// <summary>
		/// Barcode drawn by CreateAppearance; while it is null, CreateAppearance clears the
		/// appearance instead of building one.
		/// </summary>
		private PDFBarcode pdfbarcode = null;		
		#endregion

		#region PDFBarcodeAnnotation Methods
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFBarcodeAnnotation"/> class.
		/// </summary>
		public PDFBarcodeAnnotation() 
        {
            // New annotations get both /Subtype and /Name set to /Barcode; the Appearance setter
            // rewrites /Name on every change, so the name survives appearance swaps.
            InternalDictionary.SetNameEntry("/Subtype", "/Barcode");
            InternalDictionary.SetNameEntry("/Name", "/Barcode");           
            annotationType = PDFAnnotationType.Barcode;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFBarcodeAnnotation"/> class.
		/// </summary>
		/// <param name="dictionary">Annotation object dictionary.</param>
        internal PDFBarcodeAnnotation(PDFCosObject dictionary)
            : base(dictionary)
        {
            annotationType = PDFAnnotationType.Barcode;
            // An existing normal appearance (/AP /N) is loaded into the field directly rather than
            // through the Appearance setter, so /AP is not rewritten and hasAppearanceChanged
            // stays unset while loading.
            PDFDictionary apDict = InternalDictionary.GetDictionary("/AP", null);
            if (apDict != null)
            {
                PDFCosObject apStream = apDict["/N"] as PDFCosObject;
                if (apStream != null)
                {
                    appearance = new PDFAnnotationAppearance(apStream);
                }
            }
        }
		
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFBarcodeAnnotation"/> class.
		/// </summary>
		/// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> that contains contextual information about the source or destination.</param>
		protected PDFBarcodeAnnotation(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			 annotationType = PDFAnnotationType.Barcode;
		}
		
        public override PDFAnnotationAppearance Appearance
        {
            get
            {
                return appearance;
            }
            set
            {
                // Only a value that differs from the current appearance changes anything, so
                // assigning the same object again neither rewrites /AP nor raises a notification.
                if (appearance != value)
                {                    
                    appearance = value;
                    if (appearance != null)
                    {
                        PDFDictionary apDict = new PDFDictionary();
                        // /N and /D both refer to the same stream, so the normal and down
                        // appearances look identical.
                        apDict["/N"] = appearance.GetCosObject();
                        apDict["/D"] = appearance.GetCosObject();
                        InternalDictionary["/AP"] = apDict;
                        // The new appearance takes the annotation's current rotation so that it is
                        // drawn the same way as the previous one.
                        appearance.Rotation = this.Rotation;
                        InternalDictionary.SetNameEntry("/Name", "/Barcode");
                        isStandardAppearance = false;
                    }
                    else
                    {
                        // With no appearance, /AP is set to null and isStandardAppearance becomes
                        // true.
                        InternalDictionary["/AP"] = null;
                        InternalDictionary.SetNameEntry("/Name", "/Barcode");
                        isStandardAppearance = true;
                    }
                    hasAppearanceChanged = true;
                    NotifyPropertyChanged("Appearance", isStandardAppearance);
                }
            }
        }

        public override PDFRotationMode Rotation
        {
            get
            {
                return base.Rotation;
            }
            set
            {
                if (value != this.Rotation)
                {
                    // With an appearance, the rotation is written to /Rotate here and applied to
                    // the appearance, bypassing base.Rotation; without one, the base setter
                    // handles it.
                    if (appearance != null)
                    {
                        appearance.Rotation = value;
                        InternalDictionary.SetInt("/Rotate", (int)value);
                        hasAppearanceChanged = true;
                        NotifyPropertyChanged("Rotation", false);
                    }
                    else
                    {
                        base.Rotation = value;
                    }
                }
            }
        }

        public override PDFRectangle PDFRectangle
        {
            get
            {
                return base.PDFRectangle;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");
                }
                // Corners are normalised in place on the caller's rectangle: LLX 200 and URX 100
                // become LLX 100 and URX 200, and the Y values are swapped the same way.
                if (value.LLX > value.URX)
                {
                    double tmp = value.LLX;
                    value.LLX = value.URX;
                    value.URX = tmp;
                }
                if (value.LLY > value.URY)
                {
                    double tmp = value.LLY;
                    value.LLY = value.URY;
                    value.URY = tmp;
                }
                this.InternalDictionary["/Rect"] = value.RawRectArray;
                // Clears /GARSALIX:DisplayRect whenever /Rect is written from this setter.
                InternalDictionary["/GARSALIX:DisplayRect"] = null;
                hasAppearanceChanged = true;
                NotifyPropertyChanged("PDFRectangle", false);
            }
        }
		
		public PDFBarcode Barcode
		{
			get
			{
				return pdfbarcode;
			}
			set
			{
				pdfbarcode = value;
                // Keeps the current display rectangle's Left and Top and replaces its size with
                // the barcode's Width and Height; if the barcode or the display rectangle is null,
                // only the field is stored.
                DisplayRectangle rect = DisplayRectangle;
                if (pdfbarcode != null && rect != null)
                {
                    this.DisplayRectangle = new DisplayRectangle(
                        rect.Left,
                        rect.Top,
                        pdfbarcode.Width,
                        pdfbarcode.Height);
                }

                // The appearance is not rebuilt here; CreateAppearance has to be called to draw
                // the new barcode.
                NotifyPropertyChanged("Barcode", true);
			}
		}

        internal override void CreateAppearance()
        {
            if (pdfbarcode != null)
            {
                PDFAnnotationAppearance ap = new PDFAnnotationAppearance();
                // The appearance is sized exactly to the barcode, and the barcode is drawn at 0,0,
                // so it fills the appearance.
                ap.Width = pdfbarcode.Width;
                ap.Height = pdfbarcode.Height;
                ap.GetContentWriter().DrawBarcode(pdfbarcode, 0, 0);
                this.Appearance = ap;
            }
            else
            {
                this.Appearance = null;
            }
        }
        /// <summary>
        /// When overridden in a derived class, sets the 
        /// <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with
        /// information about the exception.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> that holds the serialized 
        /// object data about the exception being thrown.
        /// </param>
        /// <param name="context">The <see cref="T:System.Runtime.Serialization.StreamingContext"/> 
        /// that contains contextual information about the source or destination.
        /// </param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public override void PrepareForCopyPaste()
        {
            base.PrepareForCopyPaste();

            if (this.page != null)
            {
                // Stores the rotation relative to the page, wrapped into 0..359: an annotation at
                // 90 on a page at 270 gives -180, stored as 180.
                int ownRot = (int)this.Rotation;
                int pageRot = (int)this.page.Rotation;
                int diff = ownRot - pageRot;
                if (diff < 0)
                {
                    diff += 360;
                }
                InternalDictionary["/GARSALIX:DisplayRotation"] = new PDFNumber(diff);
            }
        }

        internal override void CopyPasteFinalize()
        {
            base.CopyPasteFinalize();

            // -1 means no relative rotation was stored by PrepareForCopyPaste, so the rotation is
            // left unchanged.
            int diff = InternalDictionary.GetInt("/GARSALIX:DisplayRotation", -1);

            if (diff != -1 && this.page != null)
            {
                int pageRot = (int)this.page.Rotation;
                // Adds the stored offset back to the target page's rotation, wrapping at 360: a
                // stored 180 on a page at 270 gives 450, which becomes 90. The result goes through
                // the Rotation setter, so /Rotate and the appearance are updated.
                int diffrot = pageRot + diff;
                if (diffrot >= 360)
                {
                    diffrot -= 360;
                }
                this.Rotation = (PDFRotationMode)diffrot;
            }
        }
        #endregion        
    }
}
