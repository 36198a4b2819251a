using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Shading;


namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Provides helpers that convert coordinates between pdf page space and device space
    /// and that prepare the resources of pdf pages.
    /// </summary>
    internal class ImageManager
    {
		#region constructor

        public ImageManager()
        {
        }

		#endregion

		#region IncreaseForm method

        /// <summary>
        /// Gets the device point object that is based on the specified point object and the related page.
        /// </summary>
        /// <param name="point">
        /// Represents the pdf point object.
        /// </param>
        /// <param name="page">The pdf page.</param>
        /// <returns>Returns the device point object.</returns>
        internal static PDFPoint IncreaseForm(PDFPoint point, PDFPage page)
        {
            // A page without a crop box falls back to its media box, so both boxes are read in the
            // same page-space units.
            PDFStandardRectangle box = page.CropBox;

            // Check if the crop box is a null value
            if (box == null)
            {
                box = page.MediaBox;
            }

            // Clone the specified PDFPoint object
            PDFPoint newPoint = new PDFPoint(point.cancelToken, point.firstWrapper);

            // Change the clone PDFPoint object based on the pdf page
            IncreaseForm(newPoint, box.LLX, box.LLY, box.URX, box.URY, page.Rotation);

            return newPoint;
        }

        /// <summary>
        /// Gets the new location point based on the specified pdf coordinates and pdf rotation value.
        /// </summary>
        /// <param name="point">The point to be changed.</param>
        /// <param name="startX">Represents the x-axis location coordinates of the new point.</param>
        /// <param name="startY">Represents the y-axis location coordinates of the new point.</param>
        /// <param name="endX">Represents the x-axis location coordinates of the specified object.</param>
        /// <param name="endY">Represents the y-axis location coordinates of the specified object.</param>
        /// <param name="rotation">Represents the rotation value of the specified object.</param>		
        internal static void IncreaseForm(PDFPoint point, double startX, double startY, double endX, double endY, int rotation)
        {
            // Any rotation other than the listed multiples of 90 leaves both values at zero, so
            // the point collapses to (0,0).
            double x = 0;
            double y = 0;
            switch (rotation)
            {
                // With no rotation, x is measured from the box's left edge and y from its top
                // edge. For a box of (0,0)-(612,792), the page point (100,700) becomes (100,92).
                case 0:
                    x = point.cancelToken - startX;
                    y = endY - point.firstWrapper;
                    break;

                // For 90 degrees the axes swap. With the box's lower-left at (0,0), the page point
                // (100,700) becomes (700,100).
                case 90:
                case -270:
                    x = point.firstWrapper - startY;
                    y = point.cancelToken - startX;
                    break;

                // For 180 degrees x is measured back from the right edge and y up from the bottom
                // edge.
                case 180:
                case -180:
                    x = endX - point.cancelToken;
                    y = point.firstWrapper - startY;
                    break;

                // For 270 degrees the axes swap and both are measured back from the upper-right
                // corner.
                case 270:
                case -90:
                    x = endY - point.firstWrapper;
                    y = endX - point.cancelToken;
                    break;

                default:
                    break;
            }

            // The coordinates are written only after both are computed, because each case reads
            // both original values.
            point.cancelToken = x;
            point.firstWrapper = y;
        }


        /// <summary>
        /// Gets the device point object that is based on the specified point object and the related
        /// pdf page.
        /// </summary>
        /// <param name="point">
        /// Represents the pdf point object.
        /// </param>
        /// <param name="page">The pdf page.</param>
        /// <returns>Returns the device point object.</returns>
        internal static PDFPoint EnableReference(PDFPoint point, PDFPage page)
        {
            PDFStandardRectangle box = page.CropBox;

            // Check if the crop box is a null value
            if (box == null)
            {
                box = page.MediaBox;
            }

            // The box corners and rotation are read here so the overload below stays independent
            // of the page object.
            double startX = box.LLX;
            double startY = box.LLY;
            double endX = box.URX;
            double endY = box.URY;
            int rotation = page.Rotation;

            return EnableReference(point, startX, startY, endX, endY, rotation);
        }

        /// <summary>
        /// Gets the new location point based on the specified pdf coordinates and pdf 
        /// rotation value.
        /// </summary>
        /// <param name="point">
        /// The new pdf location.
        /// </param>
        /// <param name="startX">Represents the x-axis location coordinates of the new point.</param>
        /// <param name="startY">Represents the y-axis location coordinates of the new point.</param>
        /// <param name="endX">Represents the x-axis location coordinates of the specified object.</param>
        /// <param name="endY">Represents the y-axis location coordinates of the specified object.</param>
        /// <param name="rotation">Represents the rotation value of the object.</param>
        internal static PDFPoint EnableReference(PDFPoint point, double startX, double startY, double endX, double endY, int rotation)
        {
            // This is the inverse of IncreaseForm for the same box and rotation. Any unlisted
            // rotation returns (0,0).
            double x = 0;
            double y = 0;

            switch (rotation)
            {
                // The device point (100,92) in a (0,0)-(612,792) box with no rotation returns to
                // the page point (100,700).
                case 0:
                    x = startX + point.X;
                    y = endY - point.Y;
                    break;

                // This undoes the 90 degree swap: with the box's lower-left at (0,0), (700,100)
                // returns to (100,700).
                case 90:
                case -270:
                    x = startX + point.Y;
                    y = startY + point.X;
                    break;

                case 180:
                case -180:
                    x = endX - point.X;
                    y = startY + point.Y;
                    break;

                case 270:
                case -90:
                    x = endX - point.Y;
                    y = endY - point.X;
                    break;

                default:
                    break;
            }

            return new PDFPoint(x, y);
        }

		#endregion

        #region  UpdateLine method

        /// <summary>
        /// Converts the specified rectangle to a new device rectangle that is suitable
        /// for the scrollable canvas.
        /// </summary>
        /// <param name="rect">
        /// The pdf rectangle object.
        /// </param>
        /// <param name="page">
        /// The instance of the pdf page.
        /// </param>
        /// <returns>
        /// Returns the new device rectangle.
        /// </returns>
        internal static PDFDisplayRectangle UpdateLine(PDFStandardRectangle rect, PDFPage page)
        {
            // Both corners are converted separately because rotation can move either one to any
            // screen corner.
            PDFPoint p1 = ImageManager.IncreaseForm(rect.LL, page);
            PDFPoint p2 = ImageManager.IncreaseForm(rect.UR, page);
            // Min and Abs keep the width and height non-negative whatever the rotation. For
            // example, corners that map to (100,92) and (300,12) give a rectangle at (100,12)
            // sized 200 by 80.
            double startX = Math.Min(p1.X, p2.X);
            double startY = Math.Min(p1.Y, p2.Y);
            double width = Math.Abs(p2.X - p1.X);
            double height = Math.Abs(p2.Y - p1.Y);
            PDFDisplayRectangle deviceRect = new PDFDisplayRectangle(startX, startY, width, height);

            return deviceRect;
        }

        /// <summary>
        /// Converts the device rectangle to a pdf rectangle.
        /// </summary>
        /// <param name="deviceRect">
        /// Represents the device rectangle.
        /// </param>
        /// <param name="currPage">
        /// Represents the specified pdf page.
        /// </param>
        /// <returns>
        /// Returns a pdf rectangle.
        /// </returns>
        internal static PDFStandardRectangle RegisterPath(PDFDisplayRectangle deviceRect, PDFPage currPage)
        {
            // The corners are passed on in the order the conversion yields them, without taking a
            // minimum. The resulting rectangle is therefore not reordered here.
            PDFPoint ll = ImageManager.EnableReference(new PDFPoint(deviceRect.Left, deviceRect.Top), currPage);
            PDFPoint ur = ImageManager.EnableReference(new PDFPoint(deviceRect.Left + deviceRect.Width, deviceRect.Top + deviceRect.Height), currPage);
            PDFStandardRectangle rect = new PDFStandardRectangle(ll.X, ll.Y, ur.X, ur.Y);

            return rect;
        }

        #endregion

        #region AddFont method

        /// <summary>
		/// Adds the font to the pdf cos dictionary.
		/// </summary>
		/// <param name="pageDict">The pdf page dictionary.</param>
		internal static void PrintDatabase(PDFCosDictionary pageDict)
		{
			// A marker key is set while a dictionary is processed. A resource dictionary reached
			// again through nested form XObjects returns at once instead of recursing forever.
			if (pageDict[StubEventArgs.EnableReference(24870)] != null)
			{
				// Avoid unknown endless loop
				// In PDF specification, the dictionary should not have this key-value pair
				return;
			}
			// Add a property to avoid endless loop
			pageDict[StubEventArgs.EnableReference(24870)] = new PDFCosBoolean(true);
			// Embedd each font
			PDFCosDictionary fontDict = pageDict[PDFNames.Font] as PDFCosDictionary;
			if (fontDict != null)
			{
				foreach (string name in fontDict.Keys)
				{
					PDFCosName cosName = PDFNames.GetMatchingName(name);
					PDFCosDictionary aFontDict = fontDict[cosName] as PDFCosDictionary;
					if (aFontDict != null)
					{

						// Only fonts that carry pending data under this key are embedded. The key
						// is cleared at the end, so a later call skips fonts that are already
						// done.
						PluginLoader pluginLoader = aFontDict[ActivityEventArgs.containerSet] as PluginLoader;
						if (pluginLoader != null)
						{
							Queue queue = pluginLoader.LoadMemory as Queue;
							// The extra entry is written only when the entry read here has this
							// particular value.
							if (aFontDict.DetachIcon(StubEventArgs.EnableReference(24905), "") == StubEventArgs.EnableReference(24924))
							{
								aFontDict[StubEventArgs.EnableReference(24947)] = queue.LoadMemory();
							}

                            // Prepare the streams
                            PDFBlockStream stream = queue.GenerateClient();
                            bool useCidIdentity = queue.LoadLine;
                            PDFBlockStream setStream = queue.RegisterAssembly;

							// Font name
							string fontName = aFontDict.DetachIcon(StubEventArgs.EnableReference(24968), "");
                            if (!useCidIdentity)
                            {
                                // The first 8 characters of the name are replaced by a fixed
                                // prefix. The new name is then stored as the BaseFont.
                                if (fontName.IndexOf(StubEventArgs.EnableReference(24987)) != -1)
                                {
                                    fontName = StubEventArgs.EnableReference(177) + fontName.Substring(8);
                                    aFontDict[PDFNames.BaseFont] = new PDFCosName(fontName);
                                }
                            }

							// Create FontDescriptor
                            PDFCosDictionary fontDescDict = aFontDict[PDFNames.FontDescriptor] as PDFCosDictionary;
							// Composite fonts keep their descriptor on the first descendant font
							// rather than on the font dictionary itself.
							if (fontDescDict == null)
							{
								PDFCosArray descendantFontArr = aFontDict[PDFNames.DescendantFonts] as PDFCosArray;
								if (descendantFontArr != null)
								{
									PDFCosDictionary descendantFontDict = descendantFontArr[0] as PDFCosDictionary;
									if (descendantFontDict != null)
									{
										fontDescDict = descendantFontDict[PDFNames.FontDescriptor] as PDFCosDictionary;
									}
								}
							}
                            // Nothing is embedded when no descriptor is found. The pending data
                            // key is still cleared below.
                            if (fontDescDict != null)
                            {
                                fontDescDict[PDFNames.FontName] = new PDFCosName(fontName);
                                PDFCosStream fontFile2 = new PDFCosStream();
                                // The stored data is the ReduceWindow output marked FlateDecode,
                                // while Length1 records the length of the stream before that step.
                                fontFile2.InternalStream = OutlineEventArgs.ReduceWindow(stream);
                                fontFile2[PDFNames.Filter] = PDFNames.FlateDecode;
                                fontFile2[PDFNames.Length1] = new PDFCosNumber(stream.Length);
                                fontDescDict[PDFNames.FontFile2] = fontFile2;
                                // A CIDSet is written only when the pending data supplies one.
                                if (setStream != null)
                                {
                                    PDFCosStream cidSet = new PDFCosStream();
                                    cidSet.InternalStream = OutlineEventArgs.ReduceWindow(setStream);
                                    cidSet[PDFNames.Filter] = PDFNames.FlateDecode;
                                    fontDescDict[PDFNames.CIDSet] = cidSet;
                                }
                            }

							aFontDict[ActivityEventArgs.containerSet] = null;
						}
					}
				}
			}
			// Check the resource of the XObjects
			PDFCosDictionary xObjectDict = pageDict[PDFNames.XObject] as PDFCosDictionary;
			if (xObjectDict != null)
			{
				string[] xNames = xObjectDict.Keys;
				PDFCosName xName = null;
				for (int j = 0; j < xNames.Length; j++)
				{
					xName = PDFNames.GetMatchingName(xNames[j]);
					PDFCosDictionary xDict = xObjectDict[xName] as PDFCosDictionary;
					if (xDict != null)
					{
						// Only XObjects whose type entry matches this value have their own
						// resources searched, by a recursive call.
						if (xDict.DetachIcon(StubEventArgs.EnableReference(484), "") == StubEventArgs.EnableReference(13839))
						{
							PDFCosDictionary form = xDict[PDFNames.Resources] as PDFCosDictionary;
							if (form != null)
							{
								// Embedd the font in the form xObject
								PrintDatabase(form);
							}
						}
					}
				}
			}

			// The marker is removed once all fonts and forms are processed, so it is not left in
			// the written dictionary.
			pageDict.SplitTextFile(StubEventArgs.EnableReference(24870));
			pageDict.JoinActivity = false;
		}

        #endregion

        #region SortIcon method

        /// <summary>
        /// Combines dictionaries together.
        /// </summary>
        /// <param name="fontDict">The font dictionary.</param>
        /// <param name="resourceDict">The resource dictionary.</param>
        /// <returns>Returns the combined dictionary.</returns>
        internal static PDFCosDictionary SortIcon(PDFCosDictionary fontDict, PDFCosDictionary resourceDict)
        {
        	PDFCosDictionary cosDict = new PDFCosDictionary();
            // The first dictionary is merged first and the second one after it. Where both hold
            // the same key in a subdictionary, the entry from resourceDict wins.
            SortIcon(StubEventArgs.EnableReference(13258), cosDict, fontDict);
            SortIcon(StubEventArgs.EnableReference(24990), cosDict, fontDict);
            SortIcon(StubEventArgs.EnableReference(25007), cosDict, fontDict);
            SortIcon(StubEventArgs.EnableReference(25028), cosDict, fontDict);
            SortIcon(StubEventArgs.EnableReference(25045), cosDict, fontDict);
            SortIcon(StubEventArgs.EnableReference(25062), cosDict, fontDict);
            SortIcon(StubEventArgs.EnableReference(13719), cosDict, fontDict);
            SortIcon(StubEventArgs.EnableReference(13258), cosDict, resourceDict);
            SortIcon(StubEventArgs.EnableReference(24990), cosDict, resourceDict);
            SortIcon(StubEventArgs.EnableReference(25007), cosDict, resourceDict);
            SortIcon(StubEventArgs.EnableReference(25028), cosDict, resourceDict);
            SortIcon(StubEventArgs.EnableReference(25045), cosDict, resourceDict);
            SortIcon(StubEventArgs.EnableReference(25062), cosDict, resourceDict);
            SortIcon(StubEventArgs.EnableReference(13719), cosDict, resourceDict);
            // Build a new procedure set
            PDFCosArray procSet = new PDFCosArray();
            procSet.Add(new PDFCosName(StubEventArgs.EnableReference(25085)));
            procSet.Add(new PDFCosName(StubEventArgs.EnableReference(14912)));
            procSet.Add(new PDFCosName(StubEventArgs.EnableReference(25094)));
            procSet.Add(new PDFCosName(StubEventArgs.EnableReference(25109)));
            cosDict[StubEventArgs.EnableReference(25124)] = procSet;
            return cosDict;
        }

        /// <summary>
        /// Combines the two dictionary together.
        /// </summary>
        /// <param name="dictName">The dictionary name.</param>
        /// <param name="destination">The destination dictionary.</param>
        /// <param name="source">The source dictionary to be added to the destination dictionary.</param>
        private static void SortIcon(string dictName, PDFCosDictionary destination, PDFCosDictionary source)
        {
            // A missing source, or a source without this entry, leaves the destination unchanged.
            if (source == null || source[dictName] == null)
            {
                return;
            }
            // Add the dictionary if not contained in the destination
            PDFCosName cosName = PDFNames.GetMatchingName(dictName);
            // Get the destination subdictionary
            PDFCosDictionary toDict = destination[cosName] as PDFCosDictionary;
            // An empty subdictionary is created when the destination lacks one. This happens even
            // if the source entry turns out not to be a dictionary.
            if (toDict == null)
            {
                // Not contained
                toDict = new PDFCosDictionary();
                // Add it to the destination dictionary
                destination[dictName] = toDict;
            }
            PDFCosDictionary fromDict = source[cosName] as PDFCosDictionary;
            if (fromDict != null)
            {
                foreach (string key in fromDict.Keys)
                {
                    // Replace the original one
                    toDict[key] = fromDict[key];
                }
            }
        }

        #endregion

        #region RebuildControl method

        /// <summary>
        /// Gets the direct object associated with the name object.
        /// </summary>
        /// <param name="dict">
        /// The cos dictionary.
        /// </param>
        /// <param name="name">
        /// The key of the object.
        /// </param>
        /// <returns>
        /// Returns the direct object for the specified name.
        /// </returns>
        internal static PDFCosObject RebuildControl(PDFCosDictionary dict, PDFCosName name)
        {
            // Inheritable page attributes are looked up on the dictionary first, then up its
            // Parent chain. The nearest value found is returned, and null is returned when no
            // level holds it.
            PDFCosDictionary parentDict = null;
            PDFCosObject result = dict[name];
            if (result == null)
            {
                // Find from parent
                parentDict = dict[PDFNames.Parent] as PDFCosDictionary;
                while (parentDict != null)
                {
                    result = parentDict[name];
                    if (result != null)
                    {
                        break;
                    }
                    PDFCosDictionary tempDict = parentDict[PDFNames.Parent] as PDFCosDictionary;
                    // A parent that refers to itself ends the walk with null rather than looping
                    // forever.
                    if (tempDict == parentDict)
                    {
                        result = null;
                        break;
                    }
                    parentDict = tempDict;
                }
            }

            return result;
        }

        #endregion
    }
}
