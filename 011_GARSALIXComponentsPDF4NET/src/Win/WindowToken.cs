/*
 * Maps points and rectangles between PDF page space and a top-left-origin display space that
 * follows the page Rotation, framed by the crop box or, if none, the media box. Each To transform
 * is undone by the matching From case. CopyResource embeds subset font programs found under a
 * resource dictionary and its form XObjects. ChangedResource merges two resource dictionaries, and
 * GetRecursive resolves attributes inherited through Parent links.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class WindowToken
	{
		/// <summary>
		/// Works on a copy, because the overload below changes its argument in place.
		/// </summary>
		internal static PDFPoint TransformToRotatedPoint(PDFPoint point, PDFPage page)
		{
			PDFStandardRectangle box = page.CropBox;
			if(box == null)
				box = page.MediaBox;
			PDFPoint result = new PDFPoint(point.X, point.Y);
			TransformToRotatedPoint(result, box.LLX, box.LLY, box.URX, box.URY, page.Rotation);
			return result;
		}

		/// <summary>
		/// Rotation 0 measures x from the left edge and y down from the top edge; the quarter-turn
		/// cases swap or mirror axes, and each negative angle acts like its positive equivalent.
		/// Example: box 0,0,612,792 and (100,700) at rotation 0 give (100,92). Any other rotation
		/// sets the point to (0,0).
		/// </summary>
		internal static void TransformToRotatedPoint(PDFPoint point, double minX, double minY, double maxX, double maxY, int rotation)
		{
			double xValue = 0;
			double yValue = 0;
			switch(rotation)
			{
				case 0:
					xValue = point.X - minX;
					yValue = maxY - point.Y;
					break;
				case 90:
				case - 270:
					xValue = point.Y - minY;
					yValue = point.X - minX;
					break;
				case 180:
				case - 180:
					xValue = maxX - point.X;
					yValue = point.Y - minY;
					break;
				case 270:
				case - 90:
					xValue = maxY - point.Y;
					yValue = maxX - point.X;
					break;
			}
			point.X = xValue;
			point.Y = yValue;
		}

		internal static PDFPoint TransformFromRotatedPoint(PDFPoint point, PDFPage page)
		{
			PDFStandardRectangle box = page.CropBox;
			if(box == null)
				box = page.MediaBox;
			double minX = box.LLX;
			double minY = box.LLY;
			double maxX = box.URX;
			double maxY = box.URY;
			int rotation = page.Rotation;
			return TransformFromRotatedPoint(point, minX, minY, maxX, maxY, rotation);
		}

		/// <summary>
		/// Returns a new point. Example: (100,92) at rotation 0 in box 0,0,612,792 gives (100,700);
		/// unlisted rotations give (0,0).
		/// </summary>
		internal static PDFPoint TransformFromRotatedPoint(PDFPoint point, double minX, double minY, double maxX, double maxY, int rotation)
		{
			double xValue = 0;
			double yValue = 0;
			switch(rotation)
			{
				case 0:
					xValue = minX + point.X;
					yValue = maxY - point.Y;
					break;
				case 90:
				case - 270:
					xValue = minX + point.Y;
					yValue = minY + point.X;
					break;
				case 180:
				case - 180:
					xValue = maxX - point.X;
					yValue = minY + point.Y;
					break;
				case 270:
				case - 90:
					xValue = maxX - point.Y;
					yValue = maxY - point.X;
					break;
			}
			return new PDFPoint(xValue, yValue);
		}

		/// <summary>
		/// Rotation can change which corner lands top-left, so Min and Abs sort the corners.
		/// Example: rotation 0, box height 792, LL (100,100) and UR (200,300) map to (100,692) and
		/// (200,492), giving left 100, top 492, width 100, height 200.
		/// </summary>
		internal static PDFDisplayRectangle ConvertToDisplayRectangle(PDFStandardRectangle rect, PDFPage page)
		{
			PDFPoint p1 = TransformToRotatedPoint(rect.LL, page);
			PDFPoint p2 = TransformToRotatedPoint(rect.UR, page);
			double left = Math.Min(p1.X, p2.X);
			double top = Math.Min(p1.Y, p2.Y);
			double width = Math.Abs(p2.X - p1.X);
			double height = Math.Abs(p2.Y - p1.Y);
			return new PDFDisplayRectangle(left, top, width, height);
		}

		/// <summary>
		/// Corners go back unsorted; at rotation 0 the first has the larger Y.
		/// </summary>
		internal static PDFStandardRectangle ConvertToStandardRectangle(PDFDisplayRectangle rect, PDFPage page)
		{
			PDFPoint p1 = TransformFromRotatedPoint(new PDFPoint(rect.Left, rect.Top), page);
			PDFPoint p2 = TransformFromRotatedPoint(new PDFPoint(rect.Left + rect.Width, rect.Top + rect.Height), page);
			return new PDFStandardRectangle(p1.X, p1.Y, p2.X, p2.Y);
		}

		/// <summary>
		/// For each font holding a PluginTree under ConfigManager.FontKey, updates BaseFont and,
		/// for subset fonts, writes the built program and CIDSet into the descriptor, then recurses
		/// into form XObjects. resHash marks visited dictionaries, so shared dictionaries, and
		/// forms that reach each other, are handled once.
		/// </summary>
		internal static void CopyResource(PDFCosDictionary resources, Dictionary<PDFCosDictionary, PDFCosDictionary> resHash)
		{
			if(resHash.ContainsKey(resources))
				return;
			resHash[resources]  = resources;
			PDFCosDictionary dict = resources[PDFNames.Font] as PDFCosDictionary;
			if(dict != null)
			{
				foreach(string key in dict.Keys)
				{
					PDFCosName cosKey = PDFNames.GetMatchingName(key);
					PDFCosDictionary font = dict[cosKey] as PDFCosDictionary;
					if(font != null)
					{
						PluginTree fontHolder = font[ConfigManager.FontKey] as PluginTree;
						if(fontHolder != null)
						{
							OtfFont otfFont = fontHolder.Font as OtfFont;
							// BaseFont is set before v2BaseFont is read, so the descriptor
							// FontName follows the GetBaseFontCosName name.
							if(font.GetNameString("Subtype", "") == "TrueType")
								font[PDFNames.BaseFont] = otfFont.GetBaseFontCosName();
							if(otfFont.IsSubset)
							{
								PDFBlockStream bo = new PDFBlockStream();
								// bo comes back from BuildCFF and, if non-empty, becomes the
								// CIDSet stream below.
								PDFBlockStream stm = otfFont.BuildCFF(bo);
								bool keepBaseFont =  otfFont.NameApples;
								string v2BaseFont = font.GetNameString("BaseFont", "");
								// Unless NameApples is set, everything through the first "+" is
								// replaced by "drop", so "AAAAAA+F1" becomes "dropF1"; names
								// without "+" stay as they are.
								if(!keepBaseFont)
								{
									// A subset prefix ends with "+", so the characters after
									// it are kept after the new prefix.
									if(v2BaseFont.IndexOf("+") != - 1)
									{
										v2BaseFont = "drop" + v2BaseFont.Substring(v2BaseFont.IndexOf("+") + 1);
										font[PDFNames.BaseFont] = new PDFCosName(v2BaseFont);
									}
								}
								PDFCosDictionary descriptor2 = font[PDFNames.FontDescriptor] as PDFCosDictionary;
								if(descriptor2 == null)
								{
									PDFCosArray v2DescendantFonts = font[PDFNames.DescendantFonts] as PDFCosArray;
									if(v2DescendantFonts != null)
									{
										// Type0 fonts keep their descriptor on the first
										// descendant font; the holder key is still cleared on
										// the Type0 font itself.
										PDFCosDictionary descendant = v2DescendantFonts[0] as PDFCosDictionary;
										if(descendant != null)
											descriptor2 = descendant[PDFNames.FontDescriptor] as PDFCosDictionary;
									}
								}
								if(descriptor2 != null)
								{
									// FontName matches BaseFont, renamed or not; Length1 is set to
									// the length of stm.
									descriptor2[PDFNames.FontName] = new PDFCosName(v2BaseFont);
									PDFCosStream fileStream = new PDFCosStream();
									fileStream.InternalStream = TextFileToken.CopyTo(stm);
									fileStream[PDFNames.Filter] = PDFNames.FlateDecode;
									fileStream[PDFNames.Length1] = new PDFCosNumber(stm.Length);
									descriptor2[PDFNames.FontFile2] = fileStream;
									if(bo.Length > 0)
									{
										PDFCosStream cidSet = new PDFCosStream();
										cidSet.InternalStream = TextFileToken.CopyTo(bo);
										cidSet[PDFNames.Filter] = PDFNames.FlateDecode;
										descriptor2[PDFNames.CIDSet] = cidSet;
									}
								}
								// With the holder cleared, a later visit finds no PluginTree and
								// skips this font.
								font[ConfigManager.FontKey] = null;
							}
						}
					}
				}
			}
			PDFCosDictionary xObject = resources[PDFNames.XObject] as PDFCosDictionary;
			if(xObject != null)
			{
				string[] xobjKeys = xObject.Keys;
				PDFCosName xCosKey = null;
				for(int i = 0; i < xobjKeys.Length ; i++)
				{
					xCosKey = PDFNames.GetMatchingName(xobjKeys[i]);
					PDFCosDictionary xStream = xObject[xCosKey] as PDFCosDictionary;
					if(xStream != null)
					{
						string typeStr = xStream.GetNameString("Subtype", "");
						// Only Form XObjects have resources to recurse into.
						if(typeStr == "Form")
						{
							PDFCosDictionary xResources = xStream[PDFNames.Resources]as PDFCosDictionary;
							if(xResources != null)
							{
								CopyResource(xResources, resHash);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Copies seven categories from resources and then from overrideResources, so on a shared
		/// key within a category the override wins; merging goes one level, key by key inside each
		/// category. ProcSet is always these four names, never taken from the inputs.
		/// </summary>
		internal static PDFCosDictionary ChangedResource(PDFCosDictionary resources, PDFCosDictionary overrideResources)
		{
			PDFCosDictionary ret = new PDFCosDictionary();

			ChangedResource("ExtGState", ret, resources);
			ChangedResource("ColorSpace", ret, resources);
			ChangedResource("Pattern", ret, resources);
			ChangedResource("Shading", ret, resources);
			ChangedResource("Font", ret, resources);
			ChangedResource("XObject", ret, resources);
			ChangedResource("Properties", ret, resources);

			ChangedResource("ExtGState", ret, overrideResources);
			ChangedResource("ColorSpace", ret, overrideResources);
			ChangedResource("Pattern", ret, overrideResources);
			ChangedResource("Shading", ret, overrideResources);
			ChangedResource("Font", ret, overrideResources);
			ChangedResource("XObject", ret, overrideResources);
			ChangedResource("Properties", ret, overrideResources);

			PDFCosArray procSet = new PDFCosArray();

			procSet.Add(new PDFCosName("PDF"));
			procSet.Add(new PDFCosName("Text"));
			procSet.Add(new PDFCosName("ImageB"));
			procSet.Add(new PDFCosName("ImageC"));
			ret[PDFNames.ProcSet] = procSet;

			return ret;
		}

		/// <summary>
		/// Skips a null dictionary or a missing category; otherwise creates the category in merged
		/// on first use and copies its entries over earlier ones. A non-dictionary entry still
		/// leaves an empty category.
		/// </summary>
		private static void ChangedResource(string key, PDFCosDictionary merged, PDFCosDictionary resource)
		{
			if (resource == null || resource[key] == null)
			{
				return;
			}

			PDFCosName cosKey = PDFNames.GetMatchingName(key);
			PDFCosDictionary mergedSubResource = merged[cosKey] as PDFCosDictionary;
			if (mergedSubResource == null)
			{
				mergedSubResource = new PDFCosDictionary();
				merged[key] = mergedSubResource;
			}
			resource = resource[cosKey] as PDFCosDictionary;
			if(resource != null)
			{
				foreach(string resKey in resource.Keys)
					mergedSubResource[resKey] = resource[resKey];
			}
		}

		/// <summary>
		/// Returns dict's own value or the first one found up the Parent chain; null if no ancestor
		/// has it, or when a dictionary is its own Parent.
		/// </summary>
		internal static PDFCosObject GetRecursive(PDFCosDictionary dict, PDFCosName key)
		{
			PDFCosDictionary curDict = null;
			PDFCosObject obj = dict[key];
			if(obj == null)
			{
				curDict = dict[PDFNames.Parent] as PDFCosDictionary;
				while(curDict != null)
				{
					obj = curDict[key];
					if(obj != null)
						break;
					PDFCosDictionary parent = curDict[PDFNames.Parent] as PDFCosDictionary;
					if(parent == curDict)
					{
						obj = null;
						break;
					}
					curDict = parent;
				}
			}
			return obj;
		}

		/// <summary>
		/// CropBox first, then MediaBox, as in the point transforms; null if neither resolves to an
		/// array.
		/// </summary>
		internal static PDFCosArray GetCascadedMediabox(PDFCosDictionary pageStream)
		{
			PDFCosArray crop = GetRecursive(pageStream, PDFNames.CropBox)as PDFCosArray;
			if(crop == null)
				crop = GetRecursive(pageStream, PDFNames.MediaBox)as PDFCosArray;
			return crop;
		}
	}
}
