using System;
using System.Drawing;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	///  Represents the base PDF color space
	/// </summary>
	public class PDFColorSpace
	{
		/// <summary>
		/// Represents a buffe for RGB image conversion
		/// </summary>
		protected byte[] workBuffer; 

		/// <summary>
		/// Graphics state operators to set color space
		/// </summary>
		protected string strokeOperator;

		/// <summary>
		/// Graphics state operators to set color space
		/// </summary>
		protected string fillOperator;

		/// <summary>
		/// The color space dictionary
		/// </summary>
		private PDFCosObject cosObject;
		
		/// <summary>
		/// color space name
		/// </summary>
		protected string name;

		/// <summary>
		/// The color space type
		/// </summary>
		protected PDFColorSpaceType type;

		/// <summary>
		/// Initializes a new instance of a color space
		/// </summary>
		/// <param name="cosObject">The parsed  color space dictionary</param>
		internal PDFColorSpace(PDFCosObject cosObject)
		{
			this.cosObject = cosObject;
			this.type = PDFColorSpaceType.Unknown;
            // The GUID suffix keeps each new colour space's resource name distinct within a
            // document; upper-casing only normalises its hex digits.
            this.name = "PDF4NETColorSpace_" + Guid.NewGuid().ToString("D").ToUpper();
			this.strokeOperator = "CS";
			this.fillOperator = "cs";
			// Eight bytes leave room for the three RGB bytes that the single-colour ConvertToRgb
			// overload reads back from offsets 0 to 2.
			this.workBuffer = new byte[8];
		}


		#region PDF object Internal Properties
		/// <summary>
		/// Gets the operator that sets the stroking color space
		/// </summary>
		internal string StrokeOperator
		{
			get{return strokeOperator;}
		}

		/// <summary>
		/// Gets the operator that sets the filling color space
		/// </summary>
		internal string FillOperator
		{
			get{return fillOperator;}
		}

		/// <summary>
		/// Gets or sets the color space cos object
		/// </summary>
		internal PDFCosObject CosObjectInternal
		{
			get{return cosObject;}
			set{cosObject = value;}
		}

#endregion


#region PDF object Properties

		/// <summary>
		/// Gets parsed CosObject
		/// </summary>
		///
		public PDFCosObject CosObject
		{
			get{return cosObject;}
		}



		/// <summary>
		/// Gets color space name(within a document the name is unique)
		/// </summary>
		///
		internal virtual string Name
		{
			get{return name;}
            set { name = value; }
		}

		

        /// <summary>
        /// Return color space type.
        /// </summary>
        public PDFColorSpaceType Type
        {
            get { return this.type; }
        }

		/// <summary>
		/// Gets the number of color components
		/// </summary>
		public virtual int ColorComponentCount
		{
			get{return 1;}
		}


		/// <summary>
		/// Gets the base color space (for Indexedand Separation color space only)
		/// </summary>
		internal virtual PDFColorSpaceType BaseColorSpaceType
		{
			get{return PDFColorSpaceType.Gray;}
		}
		#endregion

		/// <summary>
		/// Converts a color to RGB space
		/// </summary>
		/// <param name="color">Color to be converted</param>
		/// <returns>Color in RGB space</returns>
		internal virtual PDFRgbColor ConvertToRgb(double[] color)
		{
			// The virtual array overload fills workBuffer, so this overload shares one buffer per
			// instance and its result is only valid until the next call on the same colour space.
			ConvertToRgb(color,0,workBuffer,0);
		
			// Only the first three bytes are read; the base ConvertToRgb leaves the buffer
			// untouched, so a plain PDFColorSpace returns whatever bytes are already there, zero
			// on first use.
			return new PDFRgbColor(workBuffer[0],workBuffer[1],workBuffer[2]);
		}

		/// <summary>
		/// Converts color from this color space to RGB color space
		/// </summary>
		/// <param name="color">Color in this color space</param>
		/// <param name="colorOffset">Color space offset</param>
		/// <param name="rgb">RGB color space</param>
		/// <param name="rgbOffset">RGB color space offset</param>

        [EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ConvertToRgb(double[] color, int colorOffset,byte[] rgb,int rgbOffset)
		{
		}

		/// <summary>
		/// Used to determine the minimum and maximum value components of any 
		/// color space that may be used to paint an image mask
		/// </summary>
		/// <param name="decode">Parameter decode</param>
		/// <param name="decodeOffset">Parameter decode array offset</param>
		/// <param name="color">Filling color</param>
		/// <param name="colorOffset">Parameter color array offset</param>
        internal virtual void ComputePaintableMinMax(double[] decode, int decodeOffset, double[] color, int colorOffset)
		{
		}




		/// <summary>
		/// Initializes color space resources
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Init()
		{

		}

		/// <summary>
		/// Creates from color
		/// </summary>
		/// <returns></returns>
		internal virtual PDFColor CreateFromColor(double[] color)
		{
			// The base class has no colour type of its own; callers receive null unless a subclass
			// overrides this.
			return null;
		}

        /// <summary>
        /// Creates a PDF color space from cos object
        /// </summary>
        /// <param name="cosColorSpace">The parsed PDF color space dictionary</param>
        /// <returns>The parsed PDF color space </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static PDFColorSpace CreateFromCosColorSpace(PDFCosObject cosColorSpace)
        {
            // Stays null when the input is neither a name nor a non-empty array, or when a name is
            // not one of the recognised device or pattern names.
            PDFColorSpace csp = null;
            PDFCosName name = cosColorSpace as PDFCosName;
            if (name != null)
            {
                // Names are compared with their leading slash; the short forms are also accepted
                // here.
                if (name.Value == "/DeviceRGB" || name.Value == "/RGB")
                {
                    csp = new PDFRgbColorSpace();
                }
                else if (name.Value == "/DeviceCMYK" || name.Value == "/CMYK")
                {
                    csp = new PDFCmykColorSpace();
                }
                else if (name.Value == "/DeviceGray" || name.Value == "/G")
                {
                    csp = new PDFGrayColorSpace();
                }
                else if (name.Value == "/Pattern")
                {
                    // A bare Pattern name carries no pattern, so the colour space is built with a
                    // null pattern.
                    csp = new PDFPatternColorSpace((PDFPattern)null);
                }
            }
            else
            {
                PDFCosArray array = cosColorSpace as PDFCosArray;
                // An empty array yields null rather than a colour space, since element 0 decides
                // the family.
                if (array != null && array.Length > 0)
                {
                    // In the array form only the Indexed family also accepts its short name; the
                    // device families need their full names.
                    string type = array.GetElementAsString(0);
                    if (type == "/DeviceRGB")
                    {
                        csp = new PDFRgbColorSpace();
                    }
                    else if (type == "/DeviceCMYK")
                    {
                        csp = new PDFCmykColorSpace();
                    }
                    else if (type == "/DeviceGray")
                    {
                        csp = new PDFGrayColorSpace();
                    }
                    else if (type == "/ICCBased")
                    {
                        csp = new PDFIccColorSpace(array);
                    }
                    else if (type == "/Indexed" || type == "/I")
                    {
                        csp = new PDFIndexedColorSpace(array);
                    }
                    else if (type == "/Separation")
                    {
                        csp = new PDFSeparationColorSpace(array);
                    }
                    else if (type == "/Lab")
                    {
                        csp = new PDFLabColorSpace(array);
                    }
                    else if (type == "/CalGray")
                    {
                        csp = new PDFCalGrayColorSpace(array);
                    }
                    else if (type == "/CalRGB")
                    {
                        csp = new PDFCalRgbColorSpace(array);
                    }
                    else if (type == "/DeviceN")
                    {
                        csp = new PDFDeviceNColorSpace(array);
                    }
                    else if (type == "/Pattern")
                    {
                        csp = new PDFPatternColorSpace(array);
                    }
                    else
                    {
                        // Unrecognised families still produce a base colour space that keeps the
                        // array, with type Unknown and one component.
                        csp = new PDFColorSpace(array);

                    }
                }
            }
            return csp;
        }
	}
}
