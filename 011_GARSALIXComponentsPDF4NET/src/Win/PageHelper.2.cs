/*
 * Converts points and rectangles between PDF page space and a display space whose origin is the
 * top-left of the page box, using the page's crop box (or media box) and rotation. It also
 * prepares resource dictionaries for output. For rotations 0, ±90, ±180 and ±270, the display and
 * standard point conversions undo each other, and the rectangle methods are built on them.
 * EmbedFonts walks a resource dictionary and recurses into the resources of XObjects that pass a
 * comparison, sharing one visited map across the recursion. MergeResources combines two resource
 * dictionaries category by category, and GetInheritedAttribute and GetPageBox read page attributes
 * through the Parent chain.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Colors;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Core.Security;


namespace GARSALIX.Components.PDF4NET.Win
	{
	/// <summary>
	/// Converts coordinates between page space and display space and prepares page resources.
	/// </summary>
	internal class PageHelper
		{
        /// <summary>
        /// Picks the crop box, or the media box when the page has none, and converts a copy of the
        /// point so the caller's point keeps its page coordinates.
        /// </summary>
        internal static PDFPoint ToDisplayPoint( PDFPoint point, PDFPage page )
            {
            PDFStandardRectangle pdfPageRectangle = page.CropBox;

			if ( pdfPageRectangle == null ) 
				pdfPageRectangle = page.MediaBox;
            // The copy is needed because the overload below writes its result back into the point
            // it receives.
            PDFPoint pdfPointAux = new PDFPoint( point.lastTimer, point.reasonCount );
            ToDisplayPoint( pdfPointAux, pdfPageRectangle.LLX, pdfPageRectangle.LLY, pdfPageRectangle.URX, pdfPageRectangle.URY, page.Rotation );
            return pdfPointAux;
            }

        /// <summary>
        /// Rewrites the point in place, relative to the box. At rotation 0, x is measured from the
        /// left edge and y downward from the top edge; e.g. box 0,0,612,792 and point (100,700)
        /// give (100,92). The other cases swap axes and edges for quarter turns and accept both the
        /// positive and negative form of each angle.
        /// </summary>
        internal static void ToDisplayPoint( PDFPoint point, double llx, double lly, double urx, double ury, int rotation )
            {
            double x = 0;
            double y = 0;
            // A rotation that matches no case, such as 360 or 45, leaves x and y at 0, so the
            // point becomes (0,0).
            switch ( rotation )
                {
                case 0:
                    x = point.lastTimer - llx;
                    y = ury - point.reasonCount;
                    break;
                case 90:
                case -270:
                    x = point.reasonCount - lly;
                    y = point.lastTimer - llx;
                    break;
                case 180:
                case -180:
                    x = urx - point.lastTimer;
                    y = point.reasonCount - lly;
                    break;
                case 270:
                case -90:
                    x = ury - point.reasonCount;
                    y = urx - point.lastTimer;
                    break;
                }
            point.lastTimer = x;
            point.reasonCount = y;
            }

        /// <summary>
        /// Uses the same crop-box-or-media-box choice and rotation as ToDisplayPoint. The overload
        /// below returns a new point and leaves the input unchanged.
        /// </summary>
        internal static PDFPoint ToStandardPoint( PDFPoint point, PDFPage page)
            {
            PDFStandardRectangle pdfPageRectangle = page.CropBox;
            if (pdfPageRectangle == null)
                pdfPageRectangle = page.MediaBox;
            double LLX = pdfPageRectangle.LLX;
            double LLY = pdfPageRectangle.LLY;
            double URX = pdfPageRectangle.URX;
            double URY = pdfPageRectangle.URY;
            int rotation = page.Rotation;

            return ToStandardPoint(point, LLX, LLY, URX, URY, rotation);
            }

        /// <summary>
        /// Undoes each case of the in-place display conversion. E.g. rotation 90 maps display (X,Y)
        /// to (llx+Y, lly+X), which gives back the original point from (py-lly, px-llx). At
        /// rotation 0 with box 0,0,612,792, display (100,92) gives back (100,700).
        /// </summary>
        internal static PDFPoint ToStandardPoint( PDFPoint point, double llx, double lly, double urx, double ury, int rotation )
            {
            double x = 0;
            double y = 0;
            // As in the display conversion, a rotation not listed here yields (0,0).
            switch ( rotation )
                {
                case 0:
                    x = llx + point.X;
                    y = ury - point.Y;
                    break;
                case 90:
                case -270:
                    x = llx + point.Y;
                    y = lly + point.X;
                    break;
                case 180:
                case -180:
                    x = urx - point.X;
                    y = lly + point.Y;
                    break;
                case 270:
                case -90:
                    x = urx - point.Y;
                    y = ury - point.X;
                    break;
                }
            return new PDFPoint( x, y );
            }

        /// <summary>
        /// Converts both corners, then rebuilds a top-left-plus-size rectangle with Min and Abs,
        /// because rotation can make either corner the smaller one. E.g. at rotation 0 on a
        /// 792-high box, LL (10,20) and UR (110,70) become (10,772) and (110,722), giving x 10, y
        /// 722, width 100 and height 50.
        /// </summary>
        internal static PDFDisplayRectangle ToDisplayRectangle( PDFStandardRectangle rectangle, PDFPage page )
            {
            PDFPoint pdfPointLL = ToDisplayPoint( rectangle.LL, page );
            PDFPoint pdfPointUR = ToDisplayPoint( rectangle.UR, page );
            double valueX = Math.Min(pdfPointLL.X, pdfPointUR.X );
            double valueY = Math.Min(pdfPointLL.Y, pdfPointUR.Y );
            double valueWidth = Math.Abs(pdfPointUR.X - pdfPointLL.X);
            double valueHeight = Math.Abs(pdfPointUR.Y - pdfPointLL.Y);
            PDFDisplayRectangle pdfValidRectangle = new PDFDisplayRectangle(valueX, valueY, valueWidth, valueHeight);
            return pdfValidRectangle;
            }

        /// <summary>
        /// Maps the (Left, Top) corner and the opposite corner back to page space and passes them
        /// to the constructor as they are, without the Min/Abs step ToDisplayRectangle uses. Which
        /// converted point fills the LL slot therefore depends on rotation; at rotation 0 the
        /// (Left, Top) point is the one with the larger y.
        /// </summary>
        internal static PDFStandardRectangle ToStandardRectangle( PDFDisplayRectangle rectangle, PDFPage page )
            {
            PDFPoint pdfPointLL = ToStandardPoint( new PDFPoint( rectangle.Left, rectangle.Top ), page );
            PDFPoint pdfPointUR = ToStandardPoint( new PDFPoint( rectangle.Left + rectangle.Width, rectangle.Top + rectangle.Height ), page );
            return new PDFStandardRectangle( pdfPointLL.X, pdfPointLL.Y, pdfPointUR.X, pdfPointUR.Y );
            }

        /// <summary>
        /// Embeds font programs for the fonts of a resource dictionary and of the XObject resources
        /// it reaches. processedResources is the visited set shared by the whole recursion.
        /// </summary>
        internal static void EmbedFonts( PDFCosDictionary resources, Dictionary<PDFCosDictionary, PDFCosDictionary> processedResources)
            {
            // Marking the dictionary before any work means a dictionary reached again, including
            // through XObject resources that lead back to it, returns here instead of recursing
            // without end.
            if (processedResources.ContainsKey( resources ) )
                return;
            processedResources[ resources ] = resources;
            PDFCosDictionary pdfCosDictionaryFonts = resources[ PDFNames.Font ] as PDFCosDictionary;
            if ( pdfCosDictionaryFonts != null )
                {
                String[] keysFonts = pdfCosDictionaryFonts.Keys;
                for (int i = 0; i < keysFonts.Length; i++ ) 
                    {
                        // Keys come back as strings, so each is turned into a name object before
                        // the lookup.
                        PDFCosName fontPDFName = PDFNames.GetMatchingName(keysFonts[i]);
                    PDFCosDictionary pdfCosDictionaryFonts2 = pdfCosDictionaryFonts[ fontPDFName ] as PDFCosDictionary;
                    if ( pdfCosDictionaryFonts2 != null )
                        {
                        // Only fonts that carry a converter object under this key are processed.
                        // Once the font is handled below, the key is set to null, so a later call
                        // finds nothing to do for that font.
                        AddinConverter type0 = pdfCosDictionaryFonts2[ ControlResolver.sessionList ] as AddinConverter;
                        if ( type0 != null )
                            {
                            OtfFont otf = type0.ReduceDeployment as OtfFont;
                            // When the font dictionary's entry equals the compared value, another
                            // entry is replaced with the value otf.DeleteBitmap returns.
                            if ( pdfCosDictionaryFonts2.CheckDrive( FileAttribute.DisablePackage( 25232 ), "" ) == FileAttribute.DisablePackage( 25251 ) )
                                {
                                pdfCosDictionaryFonts2[ FileAttribute.DisablePackage( 25274 ) ] = otf.DeleteBitmap();
                                }
                            // When AddAspect is set, EnableReference fills the CIDSet stream it
                            // receives and returns the font program stream to embed.
                            if ( otf.AddAspect )
                                {
                                PDFBlockStream pdfBlockStreamCIDSet = new PDFBlockStream();
                                PDFBlockStream pdfBlockStreamOTF = otf.EnableReference( pdfBlockStreamCIDSet );
                                bool subsetFont = otf.IncreaseMenu;
                                String nameFont = pdfCosDictionaryFonts2.CheckDrive( FileAttribute.DisablePackage( 25295 ), "" );
                                // For a non-subset font whose name contains the searched text, the
                                // first eight characters are replaced by a fixed prefix and
                                // BaseFont is rewritten. Substring(8) needs the name to be at
                                // least eight characters long. nameFont keeps the new value, so
                                // the descriptor's FontName matches BaseFont.
                                if ( ! subsetFont)
                                    {
                                    if ( nameFont.IndexOf( FileAttribute.DisablePackage( 25314 ) ) != -1 )
                                        {
                                        nameFont = FileAttribute.DisablePackage( 177 ) + nameFont.Substring( 8 );
                                        pdfCosDictionaryFonts2[ PDFNames.BaseFont ] = new PDFCosName( nameFont );
                                        }
                                    }
                                // The descriptor may sit on the font itself or, for a font with
                                // DescendantFonts, on the first descendant; other entries of that
                                // array are not examined.
                                PDFCosDictionary pdfCosDictionaryFD = pdfCosDictionaryFonts2[PDFNames.FontDescriptor] as PDFCosDictionary;
                                if( pdfCosDictionaryFD == null )
                                    {
                                    PDFCosArray pdfCosArray = pdfCosDictionaryFonts2[PDFNames.DescendantFonts] as PDFCosArray;
                                    if(pdfCosArray != null)
                                        {
                                        // The descendant font is held separately, so the marker
                                        // below is cleared on the font that carries it.
                                        PDFCosDictionary pdfCosDictionaryDescendant = pdfCosArray[0] as PDFCosDictionary;
                                        if(pdfCosDictionaryDescendant != null)
                                            pdfCosDictionaryFD = pdfCosDictionaryDescendant[PDFNames.FontDescriptor] as PDFCosDictionary;
                                        }
                                    }
                                // Without a descriptor nothing is embedded, but the converter
                                // entry is still cleared below.
                                if(pdfCosDictionaryFD != null)
                                    {
                                    pdfCosDictionaryFD[ PDFNames.FontName ] = new PDFCosName( nameFont );
                                    PDFCosStream pdfCosStreamTTFDecode = new PDFCosStream();
                                    // The font program is stored Flate-compressed, while Length1
                                    // records the length of the uncompressed program.
                                    pdfCosStreamTTFDecode.InternalStream = Filter.ConnectForm( pdfBlockStreamOTF );
                                    pdfCosStreamTTFDecode[PDFNames.Filter] = PDFNames.FlateDecode;
                                    pdfCosStreamTTFDecode[PDFNames.Length1] = new PDFCosNumber( pdfBlockStreamOTF.Length );
                                    pdfCosDictionaryFD[ PDFNames.FontFile2 ] = pdfCosStreamTTFDecode;
                                    // A CIDSet stream is written only when EnableReference put
                                    // bytes into it.
                                    if ( pdfBlockStreamCIDSet.Length > 0 )
                                        {
                                        PDFCosStream pdfCosStreamCIDSetDecode = new PDFCosStream();
                                        pdfCosStreamCIDSetDecode.InternalStream = Filter.ConnectForm(pdfBlockStreamCIDSet);
                                        pdfCosStreamCIDSetDecode[PDFNames.Filter] = PDFNames.FlateDecode;
                                        pdfCosDictionaryFD[ PDFNames.CIDSet ] = pdfCosStreamCIDSetDecode;
                                        }
                                    }
                                // This is cleared whether or not a descriptor was found, so the
                                // font is not processed twice.
                                pdfCosDictionaryFonts2[ ControlResolver.sessionList ] = null;
                                }
                            }
                        }
                    }
                }
            // XObjects can carry their own resources. Those that pass the comparison are descended
            // into with the same visited map, so resources shared by several XObjects are handled
            // once.
            PDFCosDictionary pdfCosDictionaryXObject = resources[PDFNames.XObject] as PDFCosDictionary;
            if ( pdfCosDictionaryXObject != null )
                {
                String[] keysXObject = pdfCosDictionaryXObject.Keys;
                PDFCosName keyXObject = null;
                for (int i = 0; i < keysXObject.Length; i++ ) {
                    keyXObject = PDFNames.GetMatchingName( keysXObject[ i ] );
                    PDFCosDictionary xObjectDictionary = pdfCosDictionaryXObject[ keyXObject ] as PDFCosDictionary;
                    if ( xObjectDictionary != null )
                        {
                        if ( xObjectDictionary.CheckDrive( FileAttribute.DisablePackage( 484 ), "" ) == FileAttribute.DisablePackage( 14008 ) )
                            {
                            PDFCosDictionary resourcesObjectDictionary = xObjectDictionary[ PDFNames.Resources ] as PDFCosDictionary;
                            if ( resourcesObjectDictionary != null )
                                {
                                EmbedFonts( resourcesObjectDictionary, processedResources );
                                }
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Builds a new resource dictionary holding seven categories from both inputs, then sets a
        /// fixed four-name array under its own key; either input may be null. The first resources
        /// are copied before the second, so when both hold the same key in a category, the second's
        /// entry wins. E.g. a font key F1 present in both ends up pointing to the second's font.
        /// </summary>
        internal static PDFCosDictionary MergeResources(PDFCosDictionary firstResources, PDFCosDictionary secondResources)
            {
            PDFCosDictionary resources = new PDFCosDictionary();
            MergeResources(FileAttribute.DisablePackage( 25317 ), resources, firstResources );
            MergeResources(FileAttribute.DisablePackage( 25328 ), resources, firstResources );
            MergeResources(FileAttribute.DisablePackage( 25345 ), resources, firstResources );
            MergeResources(FileAttribute.DisablePackage( 25366 ), resources, firstResources );
            MergeResources(FileAttribute.DisablePackage( 14112 ), resources, firstResources );
            MergeResources(FileAttribute.DisablePackage( 25383 ), resources, firstResources );
            MergeResources(FileAttribute.DisablePackage( 1185 ), resources, firstResources );
            MergeResources(FileAttribute.DisablePackage( 25317 ), resources, secondResources );
            MergeResources(FileAttribute.DisablePackage( 25328 ), resources, secondResources );
            MergeResources(FileAttribute.DisablePackage( 25345 ), resources, secondResources );
            MergeResources(FileAttribute.DisablePackage( 25366 ), resources, secondResources );
            MergeResources(FileAttribute.DisablePackage( 14112 ), resources, secondResources );
            MergeResources(FileAttribute.DisablePackage( 25383 ), resources, secondResources );
            MergeResources(FileAttribute.DisablePackage( 1185 ), resources, secondResources );
            // This is set after all merges, so nothing copied from the inputs can replace it.
            PDFCosArray pdfCosArrayProcSet = new PDFCosArray();
            pdfCosArrayProcSet.Add( new PDFCosName( FileAttribute.DisablePackage( 25406 ) ) );
            pdfCosArrayProcSet.Add( new PDFCosName( FileAttribute.DisablePackage( 15221 ) ) );
            pdfCosArrayProcSet.Add( new PDFCosName( FileAttribute.DisablePackage( 25415 ) ) );
            pdfCosArrayProcSet.Add( new PDFCosName( FileAttribute.DisablePackage( 25430 ) ) );
            resources[ FileAttribute.DisablePackage( 25445 ) ] = pdfCosArrayProcSet;
            return resources;
            }

        /// <summary>
        /// Copies every entry of one category from fromResources into the matching category of
        /// toResources, creating that category on first use and overwriting keys the target already
        /// has. An entry that exists but is not a dictionary still leaves an empty category
        /// dictionary in the target.
        /// </summary>
        private static void MergeResources( String name, PDFCosDictionary toResources, PDFCosDictionary fromResources )
            {
            if ( fromResources == null || fromResources[ name ] == null ) 
                return;
            PDFCosName nameCos = PDFNames.GetMatchingName( name );
            PDFCosDictionary dic = toResources[ nameCos ] as PDFCosDictionary;
            if(dic == null)
                {
                dic = new PDFCosDictionary();
                toResources[ name ] = dic;
                }
            
            PDFCosDictionary fromDic = fromResources[ nameCos ] as PDFCosDictionary;
            if(fromDic != null)
                {
                String[] keys = fromDic.Keys;
                foreach(string strCat in keys)
                    {
                    dic[strCat] = fromDic[strCat];
                    }
                }
            }

        /// <summary>
        /// Looks the key up on the dictionary, then on each Parent in turn, returning the first
        /// value found or null when the chain ends without one. A dictionary that names itself as
        /// Parent ends the walk with null instead of looping.
        /// </summary>
        internal static PDFCosObject GetInheritedAttribute(PDFCosDictionary dictionary, PDFCosName key)
            {
            PDFCosDictionary actualDic = null;
            PDFCosObject obj = dictionary[key];
            if(obj == null)
                {
                actualDic = dictionary[PDFNames.Parent] as PDFCosDictionary;
                while(actualDic != null)
                    {
                    obj = actualDic[key];
                    if(obj != null)
                        {
                        break;
                        }
                    
                    PDFCosDictionary parentDic = actualDic[PDFNames.Parent] as PDFCosDictionary;
                    if(parentDic == actualDic)
                        {
                        obj = null;
                        break;
                        }
                    else
                        actualDic = parentDic;
                    }

                }
            return obj;
            }


        /// <summary>
        /// Returns the inherited CropBox, or the inherited MediaBox when there is none or the
        /// CropBox found is not an array. Returns null if neither yields an array.
        /// </summary>
        internal static PDFCosArray GetPageBox(PDFCosDictionary page)
            {
            PDFCosArray rectangleObj = GetInheritedAttribute( page, PDFNames.CropBox ) as PDFCosArray;
            if ( rectangleObj == null )
                rectangleObj = GetInheritedAttribute( page, PDFNames.MediaBox ) as PDFCosArray;
            return rectangleObj;
            }

    }

}
