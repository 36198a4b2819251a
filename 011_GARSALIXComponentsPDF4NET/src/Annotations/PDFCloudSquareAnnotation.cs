/*
 * Builds the normal appearance of a cloudy rectangle annotation. The public constructor writes a
 * border effect with style C and intensity 2 but builds no appearance, while setting Intensity
 * stores the clamped value and calls ProcessStub. ProcessStub makes a form XObject sized to the
 * annotation rectangle, with its sides swapped for quarter-turn rotations. It draws a cloud around
 * four inset corners with the border pen and interior brush, then stores the result under AP N.
 */
using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Annotations 
{
	/// <summary>
	/// Cloud square annotation.
	/// </summary>
 
	public class PDFCloudSquareAnnotation : PDFSquareAnnotation
	{
		/// <summary>
		/// construct.
		/// </summary>
		public PDFCloudSquareAnnotation()
		{
			annotationType = PDFAnnotationType.CloudSquare;
			PDFCosDictionary borderEffect = new PDFCosDictionary();
			borderEffect[PDFNames.S] = PDFNames.C;
			borderEffect[PDFNames.I] = new PDFCosNumber( 2 );
			FindFunction[PDFNames.BE] = borderEffect;
		}

		/// <summary>
		/// Keeps whatever border effect and appearance the loaded dictionary already has.
		/// </summary>
		internal PDFCloudSquareAnnotation( PDFCosDictionary cosDictionary )
			: base( cosDictionary )
		{
			annotationType = PDFAnnotationType.CloudSquare;
		}

		/// <summary>
		/// Gets and sets intensity of effect of cloud ( 1-2 )
		/// </summary>
		public int Intensity
		{
			get
			{
				int result = -1;
				PDFCosDictionary dic = FindFunction[ PDFNames.BE ] as PDFCosDictionary;
				if( dic != null  )
				{
					result = dic.GetInt( PDFNames.I, -1 );
				}
				return result;
			}
			set
			{
				// Clamped so that 0 becomes 1 and 5 becomes 2, and a missing BE is recreated with
				// style C.
				if( value < 1 )
				{
					value = 1;
				}
				if( value > 2 )
				{
					value = 2;
				}
				PDFCosDictionary dic = FindFunction[ PDFNames.BE ] as PDFCosDictionary;
				if( dic == null )
				{
					dic = new PDFCosDictionary();
					dic[ PDFNames.S ] = PDFNames.C;
					FindFunction[ PDFNames.BE ] = dic;
				}
				dic[PDFNames.I] = new PDFCosNumber( value );
				ProcessStub();
			}
		}

		internal override void ProcessStub()
		{
			PDFCosStream appearanceN = new PDFCosStream();
			appearanceN[PDFNames.Type] = PDFNames.XObject;
			appearanceN[PDFNames.Subtype] = PDFNames.Form;
			appearanceN[PDFNames.FormType] = new PDFCosNumber(1);

			PDFCosArray procSet = new PDFCosArray();
			procSet.Add( PDFNames.PDF );

			PDFCosDictionary resource = new PDFCosDictionary();
			resource[PDFNames.ProcSet] = procSet;

			string provider = "";
			// An opacity in [0, 1) adds a GS ExtGState with matching stroke and fill alpha plus
			// the "/GS gs" operator; any other value adds neither.
			if (this.Opacity < 1)
			{
				if (this.Opacity >= 0)
				{
					PDFCosDictionary extGState = new PDFCosDictionaryContainer();
					extGState[PDFNames.Type] = PDFNames.ExtGState;
					extGState[PDFNames.CA] = new PDFCosNumber(this.Opacity);
					extGState[PDFNames.ca] = new PDFCosNumber(this.Opacity);
					PDFCosDictionary extGState4N = new PDFCosDictionary();
					extGState4N["GS"] = extGState;
					resource[PDFNames.ExtGState] = extGState4N;
					provider = "/" + "GS" + " gs\n";
				}
			}
			appearanceN[PDFNames.Resources] = resource;

			PDFStandardRectangle r = ClearConnection;
			double docWidth = r.Width;
			double docHeight = r.Height;
			int rotation = Rotation;
			// Quarter turns only swap width and height here, and no scale is written to the
			// stream.
			if( rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270 )
			{
				docWidth = r.Height;
				docHeight = r.Width;
			}
			double[] BBox = new double[] { 0, 0, docWidth, docHeight };
			appearanceN[PDFNames.BBox] = new PDFCosArray( BBox );
			double[] matrix = SelectionLoader.AddAddin( BBox, rotation );
			appearanceN[PDFNames.Matrix] = new PDFCosArray( matrix );
		
			appearanceN.InternalStream = new PDFBlockStream();
			AspectType.CloneServer( appearanceN.InternalStream, provider );
			PDFFormXObject NXObject = new PDFFormXObject( appearanceN );

			double borderWidth = 0;
			PDFAnnotationBorderStyle borderStyle = PDFAnnotationBorderStyle.Solid;
			double[] borderDashPattern = null;
			PDFAnnotationBorder border = Border;
			if( border != null )
			{
				borderWidth = border.Width;
				borderStyle = border.Style;
				borderDashPattern = border.DashPattern;
			}
            
			PDFPen pen = null;
			// The pen takes BorderColor and stays null when that color is null or the border width
			// is 0; a dashed border without its own pattern uses 3 on, 3 off.
			PDFColor clr = BorderColor;
			if( clr != null && borderWidth > 0  )
			{
				pen = new PDFPen( clr, borderWidth );
				if( borderStyle == PDFAnnotationBorderStyle.Dashed )
				{
					if( borderDashPattern == null )
					{
						borderDashPattern = new double[] { 3, 3 };
					}	
					pen.DashPattern = borderDashPattern;
				}
			}

			PDFBrush brush = null;
			if( InteriorColor != null )
			{
				brush = new PDFBrush( InteriorColor );
			}

			int intensity = Intensity;
			// Intensity 2 or unset gives 10 and intensity 1 gives 5, capped at a fifth of the
			// smaller side.
			double radius = ( intensity == -1 || intensity == 2 )? 10 : 5;
			radius = Math.Min( Math.Min( docWidth / 5, docHeight / 5 ), radius );
			
			// Corners are inset by radius plus half the border width from each edge. For example,
			// a 100 by 40 box at intensity 2 with border width 2 gets radius min(20, 8, 10) = 8
			// and inset 9, which gives (9,9), (91,9), (91,31) and (9,31).
			PDFPoint[] rect = new PDFPoint[] { new PDFPoint( radius + borderWidth / 2, radius + borderWidth / 2 ), 
											   new PDFPoint( docWidth - radius - borderWidth / 2, radius + borderWidth / 2 ),
											   new PDFPoint( docWidth - radius - borderWidth / 2, docHeight - radius - borderWidth / 2),
											   new PDFPoint( radius + borderWidth / 2, docHeight - radius - borderWidth / 2 ) };

			NXObject.Canvas.DrawCloud( pen, brush, rect, radius, 25, true );
			
			// Compressed content replaces the stream and is marked FlateDecode, then becomes both
			// the AP N entry and the appearance field.
			appearanceN.InternalStream = Filter.ConnectQueue( appearanceN.InternalStream );
			appearanceN[PDFNames.Filter] = PDFNames.FlateDecode;
			PDFCosDictionary appearance = new PDFCosDictionary();
			appearance[ PDFNames.N ] = appearanceN;
			FindFunction[ PDFNames.AP ] = appearance;
			this.appearance = new PDFAnnotationAppearance( appearanceN );
		}
	}
}
