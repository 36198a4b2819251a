using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	///     The <b>PDFAxialShading</b> class represents an axial shading (Type 2 shading).
	/// </summary>
	public class PDFAxialShading : PDFShading
	{
		#region Constructors
		/// <summary>
		///     Initializes a new instance of the PDFAxialShading class.
		/// </summary>
		public PDFAxialShading()
		: base ()
		{
			// The defaults are a linear exponential function over [0 1] running from black to
			// white. Function is assigned first because the StartColor and EndColor setters
			// require it to be a PDFExponentialFunction.
			ClearEditor[PDFNames.ShadingType] = new PDFCosNumber( 2.0 );
			PDFExponentialFunction exponentialFunction = new PDFExponentialFunction();
			exponentialFunction.Domain = new double[] {0,1};
			exponentialFunction.Exponent = 1;
			this.Function = exponentialFunction;
			this.StartColor = new PDFRgbColor(0,0,0);
			this.EndColor = new PDFRgbColor(255,255,255);
			// Both points start at the origin, so the axis has no length until StartPoint and
			// EndPoint are set.
			ClearEditor[PDFNames.Coords] = new PDFCosArray( new double[] { 0, 0, 0, 0 } );
		}

		internal PDFAxialShading(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary dictionary)
		: base ( dictionary  )
		{
			// A Function entry that is not a dictionary leaves mFunction null.
			GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary functionCosObject = dictionary[ PDFNames.Function] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			if ( functionCosObject != null )
				this.mFunction = GARSALIX.Components.PDF4NET.PDFFunctions.PDFFunction.CreateFromCosFunction( functionCosObject );
			if ( ( this.ColorSpace != null ) && ( this.mFunction != null ) )
			{
				GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction exponentialFunction = this.mFunction as GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction;
				if ( exponentialFunction != null )
				{
					// The colours are recovered only when there is a colour space and the function
					// is exponential. Otherwise StartColor and EndColor stay null.
					this.mStartColor = ColorSpace.CleanProject(exponentialFunction.C0);
					this.mEndColor = ColorSpace.CleanProject(exponentialFunction.C1);
				}
			}
		}
		#endregion
		
		#region Properties
		/// <summary>
		///     Gets or sets the 1-to-1 function that shall specify the color at every point along the axis between 
		/// the starting and ending points, mapping a parameter t in the range defined by the Domain entry into an 
		/// appropriate set of color component values.
		/// </summary>
		public GARSALIX.Components.PDF4NET.PDFFunctions.PDFFunction Function
		{
			get { return this.mFunction; }
			set 
			{
				// Replacing the function does not update the cached start and end colours.
				if ( value == null ) throw new ArgumentNullException("Function","Function cannot be null.");
				this.mFunction = value;
				this.ClearEditor[ PDFNames.Function ] = this.mFunction.ClearEditor;
			}
		}
		/// <summary>
		///     Gets or sets the starting point: (x0,y0) of the line.
		/// </summary>
		public PDFPoint StartPoint 
		{
			get 
			{ 
				PDFPoint returnValue = null;
				PDFCosArray coordsArray = ClearEditor[ PDFNames.Coords] as PDFCosArray;
				if ( coordsArray != null )
				{
					double[] coords = coordsArray.AllocateBuilder();
					returnValue = new PDFPoint( coords[0], coords[1] );
				}
				return returnValue;
			}
			set
			{
				if ( value == null ) throw new ArgumentNullException( "StartPoint cannot be null." );
				PDFCosArray coordsArray = ClearEditor[ PDFNames.Coords] as PDFCosArray;
				// This writes into the existing Coords array rather than replacing it.
				coordsArray[0] = new PDFCosNumber( value.X );
				coordsArray[1] = new PDFCosNumber( value.Y );
			}
		}
		/// <summary>
		///     Gets or sets the ending point: (x1,y1) of the line.
		/// </summary>
		public PDFPoint EndPoint 
		{
			get
			{ 
				PDFPoint returnValue = null;
				PDFCosArray coordsArray = ClearEditor[ PDFNames.Coords] as PDFCosArray;
				if ( coordsArray != null )
				{
					double[] coords = coordsArray.AllocateBuilder();
					returnValue = new PDFPoint( coords[2], coords[3] );
				}
				return returnValue;
			}
			set
			{
				if ( value == null ) throw new ArgumentNullException( "EndPoint cannot be null." );
				PDFCosArray coordsArray = ClearEditor[ PDFNames.Coords] as PDFCosArray;
				coordsArray[2] = new PDFCosNumber( value.X );
				coordsArray[3] = new PDFCosNumber( value.Y );
			}
		}
		/// <summary>
		///     Gets or sets the limiting values of a parameter t that shall be associated with the starting and 
		/// ending points:t0,t1 Initial value: [0.0 1.0]
		/// </summary>
		public double[] Domain
		{
			get 
			{
				double[] returnValue = null;
				PDFCosArray domainArray = ClearEditor[ PDFNames.Domain] as PDFCosArray;
				if ( domainArray != null )
					returnValue = domainArray.AllocateBuilder();
				return returnValue;
			}
			set
			{
				if ( value != null )
				{
					if ( value.Length != 2 ) throw new ArgumentOutOfRangeException( "Domain", "Domain array must have 2 elements." );
					// Each bound is clamped into [0 1] in the caller's own array, and the order of
					// the two bounds is not checked. For example, [-0.5 2] is stored as [0 1].
					// Setting null removes the entry.
					if ( value[0] < 0 ) value[0] = 0;
					if ( value[0] > 1 ) value[0] = 1;
					if ( value[1] < 0 ) value[1] = 0;
					if ( value[1] > 1 ) value[1] = 1;
					ClearEditor[ PDFNames.Domain] = new PDFCosArray( value );  
				}
				else ClearEditor[ PDFNames.Domain] = null;
			}
		}
		/// <summary>
		///     Gets or sets the start color of the axial shading.
		/// </summary>
		public PDFColor StartColor
		{
			get	{return this.mStartColor;}
			set
			{
				if ( value == null ) throw new ArgumentNullException( "StartColor", "StartColor cannot be null." );
				this.mStartColor = value;
				// The shading's colour space follows whichever colour was set last.
				this.ColorSpace = mStartColor.ColorSpace;
				GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction function = this.Function as GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction;
				if ( function == null ) throw new System.ArgumentException("StartColor can be set only when the shading function is a PDFExponentialFunction object.");
				function.C0 = this.mStartColor.InsertQueue;
			}
		}
		/// <summary>
		///     Gets or sets the end color of the axial shading.
		/// </summary>
		public PDFColor EndColor
		{
			get	{return this.mEndColor;}
			set
			{
				if ( value == null ) throw new ArgumentNullException( "EndColor", "EndColor cannot be null." );
				this.mEndColor = value;
				this.ColorSpace = mEndColor.ColorSpace;
				GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction function = this.Function as GARSALIX.Components.PDF4NET.PDFFunctions.PDFExponentialFunction;
				if ( function == null ) throw new System.ArgumentException("EndColor can be set only when the shading function is a PDFExponentialFunction object.");
				function.C1 = this.mEndColor.InsertQueue;
			}
		}
		/// <summary>
		///     Gets or sets a value indicating whether to extend the shading beyond the first end of the axis.
		/// </summary>
		public bool ExtendStart
		{
			get 
			{
				bool returnValue = false;
				// This getter reads Extend through PublishStore, while the setters and ExtendEnd
				// use the indexer.
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray extendArray = this.ClearEditor.PublishStore( "/Extend", null );
				if ( extendArray != null )
				{
					// An array with fewer than two elements reads as false.
					if ( extendArray.Length >= 2 )
					{
						PDFCosBoolean extendStart = extendArray[0] as PDFCosBoolean;
						if ( extendStart != null )
							returnValue = extendStart.Value;
					}
				}
				return returnValue;
			}
			set
			{
				PDFCosArray extendArray = ClearEditor[ PDFNames.Extend] as PDFCosArray;
				if ( extendArray == null )
				{
					extendArray = new PDFCosArray();
					extendArray.Add( new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(false) );
					extendArray.Add( new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(false) );
					ClearEditor[ PDFNames.Extend] = extendArray;
				}
				// A one-element array is padded to two so that both flags have a slot. The padded
				// second flag is false.
				if ( extendArray.Length == 1 ) extendArray.Add( new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(false) );
				if ( extendArray != null ) 
				{
					extendArray[0] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean( value );
				}
			}
		}
		/// <summary>
		///     Gets or sets a value indicating whether to extend the shading beyond the second end of the axis.
		/// </summary>
		public bool ExtendEnd
		{
			get 
			{
				bool returnValue = false;
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray extendArray = ClearEditor[ PDFNames.Extend] as PDFCosArray;
				if ( extendArray != null )
				{
					if ( extendArray.Length >= 2 )
					{
						PDFCosBoolean extendEnd = extendArray[1] as PDFCosBoolean;
						if ( extendEnd != null ) returnValue = extendEnd.Value;
					}
				}
				return returnValue;
			}
			set
			{
				PDFCosArray extendArray = ClearEditor[ PDFNames.Extend] as PDFCosArray;
				if ( extendArray == null )
				{
					extendArray = new PDFCosArray();
					extendArray.Add( new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(false) );
					extendArray.Add( new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(false) );
					ClearEditor[ PDFNames.Extend] = extendArray;
				}
				// The padding keeps index 1 valid when only one flag was stored.
				if ( extendArray.Length == 1 ) extendArray.Add( new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean(false) );
				if ( extendArray != null ) 
				{
					extendArray[1] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosBoolean( value );
				}
			}
		}
		#endregion

		/// <summary>
		/// This acts only for an Rgb colour space. The function is processed against the current
		/// colour space first, and the shading is switched to gray after that.
		/// </summary>
		internal override void ResolveDisk()
		{
			if ( this.ColorSpace.Type == PDFColorSpaceType.Rgb && mFunction != null )
			{
				mFunction.ResolveDisk( this.ColorSpace );
				this.ColorSpace = new PDFGrayColorSpace();
			}
		}

		#region Variables
		private GARSALIX.Components.PDF4NET.PDFFunctions.PDFFunction mFunction;
		private PDFColor mStartColor;
		private PDFColor mEndColor;
		#endregion
	}
}
