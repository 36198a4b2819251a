using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Specifies the 3D projection.
    /// </summary>
    public class PDF3DProjection
    {
        // represents the underlying cos dictionary
        PDFCosDictionary _dic;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDF3DProjection"/> class.
        /// </summary>
        public PDF3DProjection()
        {
            // New projections default to perspective, automatic near/far clipping and a 90 degree
            // field of view.
            _dic = new PDFCosDictionaryContainer();
            _dic[PDFNames.Subtype] = PDFNames.GetMatchingName("/P");
            _dic[PDFNames.CS] = PDFNames.GetMatchingName("/ANF");
            _dic[PDFNames.FOV] = new PDFCosNumber(90);
        }

        internal PDF3DProjection(PDFCosDictionary dic)
        {
            _dic = dic;
        }

        internal PDFCosDictionary CloneServer
        {
            get { return _dic; }
        }
		
		/// <summary>
        /// Gets or sets the type of the projection.
        /// </summary>
        /// <value>The type of the projection.</value>
        public PDF3DProjectionType Type
		{
			get
			{
				// A missing /Subtype counts as orthographic, even though this class writes /P for
				// new projections.
				if (_dic.ReadString("/Subtype", "/O") == ("/O"))
				{
					return PDF3DProjectionType.Orthographic;
				}
				return PDF3DProjectionType.Perspective;
			}
			set
			{
				string str = value == PDF3DProjectionType.Orthographic ? "/O" : "/P";
				_dic[PDFNames.Subtype] = PDFNames.GetMatchingName(str);
			}
		}
		
		/// <summary>
        /// Gets or sets the clipping style.
        /// </summary>
        /// <value>The clipping style.</value>
        public PDF3DProjectionClippingStyle ClippingStyle
		{
			get
			{
				// A missing /CS reads as automatic; every other value reads as explicit near/far.
				if (_dic.ReadString("/CS", "/ANF") == "/ANF")
				{
					return PDF3DProjectionClippingStyle.AutomaticNearFar;
				}
				return	PDF3DProjectionClippingStyle.ExplicitNearFar;
			}
			set
			{
				string st = value == PDF3DProjectionClippingStyle.AutomaticNearFar ? "/ANF" : "/XNF";
				_dic[PDFNames.CS] = PDFNames.GetMatchingName(st);
			}
		}
		
		/// <summary>
        /// Gets or sets the far clipping distance.
        /// </summary>
        /// <value>The far clipping distance.</value>
        public double FarClippingDistance
		{
			get
			{
				return _dic.ReadDouble("/F", 0);
			}
			set
			{
				_dic[PDFNames.F] = new PDFCosNumber(value);
			}
		}
		
		/// <summary>
        /// Gets or sets the near clipping distance.
        /// </summary>
        /// <value>The near clipping distance.</value>
        public double NearClippingDistance
		{
			get
			{
                return _dic.ReadDouble("/N", 0);
			}
			set
			{
				_dic[PDFNames.N] = new PDFCosNumber(value);
			}
		}
		
		/// <summary>
        /// Gets or sets the field of view.
        /// </summary>
        /// <value>The field of view.</value>
        /// <remarks> Field of view must be in 0..180 interval.
        /// </remarks>
        public double FieldOfView
		{
			get
			{
                // The getter falls back to 0 when /FOV is absent, not to the 90 written by the
                // public constructor.
                return _dic.ReadDouble("/FOV", 0);
			}
			set
			{
				// Out-of-range values are clamped to 0..180 instead of rejected, so 200 is stored
				// as 180.
				if (value > 180)
				{
					value = 180;
				}
				if (value < 0)
				{
					value = 0;
				}
				_dic[PDFNames.FOV] = new PDFCosNumber(value);
			}
		}
		
		/// <summary>
        /// Gets or sets the perspective/orthographic scaling.
        /// </summary>
        /// <value>The scaling.</value>
        public double Scaling
		{
			get
			{
                // Scaling reads and writes /OS or /PS depending on the current Type, so set Type
                // before Scaling. Changing Type later leaves the old value in the other entry.
                if (Type == PDF3DProjectionType.Orthographic)
                {
                    return _dic.ReadDouble("/OS", 0);
                }
                return _dic.ReadDouble("/PS", 0);
			}
			set
			{
				// Negative scaling is clamped to 0.
				if (value < 0)
				{
					value = 0;
				}
				if (Type == PDF3DProjectionType.Orthographic)
				{
					_dic[PDFNames.OS] = new PDFCosNumber(value);
				}
				else
				{
					_dic[PDFNames.PS] = new PDFCosNumber(value);
				}
			}
		}
		
		/// <summary>
        /// Gets or sets the orthographic scale strategy.
        /// </summary>
        /// <value>The orthographic scale strategy.</value>
        public PDF3DProjectionOrthoScaleStrategy OrthoScaleStrategy
		{
			get
			{
                // A missing or unrecognised /OB reads as Absolute.
                PDF3DProjectionOrthoScaleStrategy str = PDF3DProjectionOrthoScaleStrategy.Absolute;
				string n = _dic.ReadString("/OB", "");
				switch (n)
				{
					case "/W":
						str = PDF3DProjectionOrthoScaleStrategy.Width;
						break;
					case "/H":
						str = PDF3DProjectionOrthoScaleStrategy.Height;
						break;
                    case "/Min":
						str = PDF3DProjectionOrthoScaleStrategy.Min;
						break;
                    case "/Max":
						str = PDF3DProjectionOrthoScaleStrategy.Max;
						break;
				}
				return str;
			}
			set
			{
				// Any value not matched below is written as /Absolute, which the getter also maps
				// back to Absolute.
				string name = "/Absolute";
				switch(value)
				{
					case PDF3DProjectionOrthoScaleStrategy.Width:
						name = "/W";
						break;
					case PDF3DProjectionOrthoScaleStrategy.Height:
						name = "/H";
						break;
					case PDF3DProjectionOrthoScaleStrategy.Min:
						name = "/Min";
						break;
					case PDF3DProjectionOrthoScaleStrategy.Max:
						name = "/Max";
						break;
				}
				_dic[PDFNames.OB] = PDFNames.GetMatchingName(name);
			}
		}
    }
}
