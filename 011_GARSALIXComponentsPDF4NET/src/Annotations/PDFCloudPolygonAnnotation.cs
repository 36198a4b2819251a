using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	/// <summary>
	/// cloud polygon annotation.
	/// </summary>
	public class PDFCloudPolygonAnnotation : PDFPolygonAnnotation
	{
		/// <summary>
		/// construct.
		/// </summary>
		public PDFCloudPolygonAnnotation()
		{
			annotationType = PDFAnnotationType.CloudPolygon;
			// Style C with intensity 2 marks the border as cloudy, and these entries must exist
			// before ProcessStub runs because it reads Intensity from them.
			PDFCosDictionary borderEffect = new PDFCosDictionary();
			borderEffect[PDFNames.S] = PDFNames.C;
			borderEffect[PDFNames.I] = new PDFCosNumber( 2 );
			FindFunction[PDFNames.BE] = borderEffect;
			FindFunction["/IT"] = new PDFCosName( "/PolygonCloud" );

			ProcessStub();
		}

		internal PDFCloudPolygonAnnotation( PDFCosDictionary cosDictionary )
			: base( cosDictionary )
		{
			annotationType = PDFAnnotationType.CloudPolygon;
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
				// Out-of-range values are clamped, not rejected: 0 becomes 1 and 7 becomes 2.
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
			// Only an opacity in [0, 1) adds an ExtGState named GS with equal stroke (CA) and fill
			// (ca) alpha and the "/GS gs" operator; 1, anything above it or a negative value adds
			// neither.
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

			appearanceN.InternalStream = new PDFBlockStream();
			AspectType.CloneServer( appearanceN.InternalStream, provider );

			PDFStandardRectangle r = ClearConnection;
			double docWidth = r.Width;
			double docHeight = r.Height;
 
			int rotation = Rotation;
			// Quarter turns swap the box's width and height. For example, a 100 by 50 rectangle
			// rotated 90 gives docWidth 50, docHeight 100, scaleX 2 and scaleY 0.5, passed as {
			// 0.5, 0, 0, 2 }.
			if( rotation == 90 || rotation == -90 || rotation == 270 || rotation == -270 )
			{
				docWidth = r.Height;
				docHeight = r.Width;
				double scaleX = r.Width / docWidth;
				double scaleY = r.Height / docHeight;
				AspectType.ResolvePartition( appearanceN.InternalStream, new double[] { scaleY, 0, 0, scaleX } );
				AspectType.CloneServer( appearanceN.InternalStream, "0 0 cm\n" );
			}

			double[] BBox = new double[] { 0, 0, docWidth, docHeight };
			appearanceN[PDFNames.BBox] = new PDFCosArray( BBox );
			double[] matrix = SelectionLoader.AddAddin( BBox, rotation );
			appearanceN[PDFNames.Matrix] = new PDFCosArray( matrix );

			PDFFormXObject NXObject = new PDFFormXObject( appearanceN );
			NXObject.AddConnection();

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
			PDFColor clr = LineColor;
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

			PDFCosArray pdfPoints = FindFunction[ PDFNames.Vertices ] as PDFCosArray;
			if( pdfPoints != null )
			{
				if( pdfPoints.Length > 0 )
				{
					double[] points = pdfPoints.AllocateBuilder();
					int intensity = Intensity;
					// Intensity 2 or unset gives radius 10 and intensity 1 gives 5, then the
					// radius is capped at a fifth of the smaller box side; a 30 by 100 box at
					// intensity 2 gets min(6, 20, 10) = 6.
					double radius = ( intensity == -1 || intensity == 2 )? 10 : 5;
					radius = Math.Min( Math.Min( docWidth / 5, docHeight / 5 ), radius );
					PDFPoint[] plyPoints = new PDFPoint[ points.Length / 2 ];
					for( int i = 0; i < plyPoints.Length; i++ )
					{
						// Each vertex is shifted into box space and its y is flipped about
						// docHeight. With LLX 100, LLY 200 and docHeight 50, the vertex (120, 230)
						// becomes (20, 20).
						plyPoints[i] = new PDFPoint( points[2 * i ] - r.LLX, docHeight - ( points[2 * i + 1] - r.LLY ) );
					}
					NXObject.Canvas.DrawCloud( pen, brush, plyPoints, radius, 25, true );
				}
			}

			// The stream from Filter.ConnectQueue replaces the content and is marked FlateDecode;
			// it then becomes both the AP N entry and the appearance field, replacing any earlier
			// one.
			appearanceN.InternalStream = Filter.ConnectQueue( appearanceN.InternalStream );
			appearanceN[PDFNames.Filter] = PDFNames.FlateDecode;
			PDFCosDictionary appearance = new PDFCosDictionary();
			appearance[ PDFNames.N ] = appearanceN;
			FindFunction[ PDFNames.AP ] = appearance;
			this.appearance = new PDFAnnotationAppearance( appearanceN );
		}
	}
}
