using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Specifies the mode of rendering a 3D node.
    /// </summary>
    public class PDF3DRenderMode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDF3DRenderMode"/> class.
        /// </summary>
        public PDF3DRenderMode()
        {
            // New render modes are Solid, with 0.5 opacity and a 45 degree crease value; the
            // getters fall back to the same numbers when the entries are missing.
            _dic = new PDFCosDictionaryContainer();
            _dic[PDFNames.Type] = PDFNames._3DRenderMode;
            _dic[PDFNames.Subtype] = PDFNames.GetMatchingName("/Solid");
            _dic[PDFNames.O] = new PDFCosNumber(0.5);
            _dic[PDFNames.CV] = new PDFCosNumber(45);
        }

        internal PDF3DRenderMode(PDFCosDictionary dic)
        {
            _dic = dic;
        }

        // represents the underlying cos dictionary
        PDFCosDictionary _dic;

        internal PDFCosDictionary CloneServer
        {
            get { return _dic; }
            set { _dic = value; }
        }
		
		/// <summary>
        /// Gets or sets the color of the auxiliary.
        /// </summary>
        /// <value>The color of the auxiliary.</value>
        /// <remarks> The auxiliary color is used by some rendering modes.
        /// It overrides AC entry set in 3D views.
        /// </remarks>
        public PDFRgbColor AuxiliaryColor
		{
			get
			{
                PDFRgbColor color = null;
				PDFCosArray arr = _dic[PDFNames.AC] as PDFCosArray;
				if (arr != null)
				{
					// Only a four-element array (a colour space name followed by three components)
					// is read as a colour; any other shape returns null.
					if (arr.Length == 4)
					{
						// Components are stored in 0..1 and scaled to bytes with rounding, so 0.5
						// gives 128 (0.5 * 255 + 0.5 = 128).
						byte r = (byte)(arr.GetElementAsNumber(1) * 255 + 0.5);
						byte g = (byte)(arr.GetElementAsNumber(2) * 255 + 0.5);
						byte b = (byte)(arr.GetElementAsNumber(3) * 255 + 0.5);
						color = new PDFRgbColor(r, g, b);
					}
				}
				return color;
			}
			set
			{
				if (value != null)
				{
					PDFCosArray arr = new PDFCosArray();
					// The written array is the colour space name followed by R, G and B divided by
					// 255, so R = 128 is stored as about 0.502.
					arr.Add(PDFNames.DeviceRGB);
					arr.Add(new PDFCosNumber(value.R / 255.0));
					arr.Add(new PDFCosNumber(value.G / 255.0));
					arr.Add(new PDFCosNumber(value.B / 255.0));
					_dic[PDFNames.AC] = arr;
				}
				else
				{
					_dic[PDFNames.AC] = null;
				}
			}
		}
		
		/// <summary>
        /// Gets or sets the color of the face.
        /// </summary>
        /// <value>The color of the face.</value>
        /// <remarks> The face color is used by some rendering modes.
        /// </remarks>
		public PDFRgbColor FaceColor
		{
			get
			{
                PDFRgbColor color = null;
				PDFCosArray arr = _dic[PDFNames.FC] as PDFCosArray;
				if (arr != null)
				{
					if (arr.Length == 4)
					{
						// Same layout and rounding as AuxiliaryColor: element 0 is the colour
						// space, elements 1 to 3 are R, G and B.
						byte r = (byte)(arr.GetElementAsNumber(1) * 255 + 0.5);
						byte g = (byte)(arr.GetElementAsNumber(2) * 255 + 0.5);
						byte b = (byte)(arr.GetElementAsNumber(3) * 255 + 0.5);
						color = new PDFRgbColor(r, g, b);
					}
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
					_dic[PDFNames.FC] = arr;
				}
				else
				{
					_dic[PDFNames.FC] = null;
				}
			}
		}
		
		/// <summary>
        /// Gets or sets the rendering mode.
        /// </summary>
        /// <value>The mode.</value>
        public PDF3DRenderModeType Mode
		{
            get
            {
                // A missing or unknown /Subtype reads as Solid.
                PDF3DRenderModeType mode = PDF3DRenderModeType.Solid;
                string str = _dic.ReadString("/Subtype", "/Solid");
                switch (str)
                {
                    case "/Solid":
                        mode = PDF3DRenderModeType.Solid;
                        break;
                    case "/SolidWireframe":
                        mode = PDF3DRenderModeType.SolidWireframe;
                        break;
                    case "/Transparent":
                        mode = PDF3DRenderModeType.Transparent;
                        break;
                    case "/TransparentWireframe":
                        mode = PDF3DRenderModeType.TransparentWireframe;
                        break;
                    case "/BoundingBox":
                        mode = PDF3DRenderModeType.BoundingBox;
                        break;
                    case "/TransparentBoundingBox":
                        mode = PDF3DRenderModeType.TransparentBoundingBox;
                        break;
                    case "/TransparentBoundingBoxOutline":
                        mode = PDF3DRenderModeType.TransparentBoundingBoxOutline;
                        break;
                    case "/Wireframe":
                        mode = PDF3DRenderModeType.Wireframe;
                        break;
                    case "/ShadedWireframe":
                        mode = PDF3DRenderModeType.ShadedWireframe;
                        break;
                    case "/HiddenWireframe":
                        mode = PDF3DRenderModeType.HiddenWireframe;
                        break;
                    case "/Vertices":
                        mode = PDF3DRenderModeType.Vertices;
                        break;
                    case "/ShadedVertices":
                        mode = PDF3DRenderModeType.ShadedVertices;
                        break;
                    case "/Illustration":
                        mode = PDF3DRenderModeType.Illustration;
                        break;
                    case "/SolidOutline":
                        mode = PDF3DRenderModeType.SolidOutline;
                        break;
                    case "/ShadedIllustration":
                        mode = PDF3DRenderModeType.ShadedIllustration;
                        break;
                }

                return mode;
            }
			set
			{		
				// The written name is built from the enum member name, so each member name must
				// match its PDF name exactly; the getter's switch relies on the same spelling.
				_dic[PDFNames.Subtype] = PDFNames.GetMatchingName("/" + value.ToString());

			}
		}
		
		/// <summary>
        /// Gets or sets the rendering opacity. Value must be within [0..1] boundaries. Default value is 50%.
        /// </summary>
        /// <value>The opacity.</value>
        public double Opacity
		{
			get
			{
				return _dic.ReadDouble("/O", 0.5);
			}
			set
			{
				// Out-of-range values are clamped to [0..1].
				if (value < 0)
				{
					value = 0;
				}
				if (value > 1)
				{
					value = 1;
				}
				_dic[PDFNames.O] = new PDFCosNumber(value);
			}
		}
		
		/// <summary>
        /// Gets or sets the crease value.
        /// </summary>
        /// <value>The crease value.</value>
        public double CreaseValue
		{
			get
			{
				return _dic.ReadDouble("/CV", 45);
			}
			set
			{
				// Crease values are clamped to 0..360 degrees.
				if (value < 0)
				{
					value = 0;
				}
				if (value > 360)
				{
					value = 360;
				}
				_dic[PDFNames.CV] = new PDFCosNumber(value);
			}
		}
    }
}
