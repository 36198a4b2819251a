/*
 * Converts points and rectangles between PDF page space and a display space with its origin at the
 * top-left of the crop box, or of the media box when there is no crop box, taking page rotation
 * into account. GenerateContext and AddAddin convert toward display space, and CloneServer and
 * ResolvePartition convert back. OpenIcon walks a resource dictionary and the resources of nested
 * form XObjects to embed font data. ResolveDisk merges two resource dictionaries, and ClearEditor
 * with UncheckForm looks up attributes inherited through Parent links.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard {
  internal class NodeHelper {
		static internal PDFPoint GenerateContext( PDFPoint point, PDFPage page) {
			PDFStandardRectangle rect = page.CropBox;
			if(rect == null) rect = page.MediaBox;
			// Works on a copy, so the caller's point stays unchanged; the overload below changes
			// its argument in place.
			PDFPoint local = new PDFPoint(point.X, point.Y);
			GenerateContext(local, rect.LLX, rect.LLY, rect.URX, rect.URY, page.Rotation);
			return local;
		}

		static internal void GenerateContext(PDFPoint point, double llx, double lly, double urx, double ury, int rotation){
			double x = 0, y = 0;
			// Example: with rotation 0 and a box of 0 0 612 792, the point (100, 700) becomes
			// (100, 92). A rotation outside the listed cases leaves both coordinates at 0.
			switch(rotation){
				case 0 : x = point.X - llx; y= ury - point.Y; break;
				case 90: case -270: x = point.Y - lly; y= point.X - llx; break;
				case 180: case -180: x = urx - point.X; y= point.Y - lly; break;
				case 270: case -90: x = ury - point.Y; y= urx - point.X; break;
			}
			point.X = x;
			point.Y = y;
		}

		static internal PDFPoint CloneServer( PDFPoint point, PDFPage page) {
			PDFStandardRectangle rect = page.CropBox;
			if(rect == null) rect = page.MediaBox;
			double llx = rect.LLX;
			double lly = rect.LLY;
			double urx = rect.URX;
			double ury = rect.URY;
			int rotate = page.Rotation;
			return CloneServer(point , llx, lly, urx, ury, rotate);
		}
		internal static PDFPoint CloneServer(PDFPoint point, double llx, double lly, double urx, double ury, int rotation){
			double x = 0, y = 0;
			// Inverse of GenerateContext: on the same unrotated 612 by 792 box, the display point
			// (100, 92) returns to (100, 700). Rotations outside the cases give (0, 0).
			switch(rotation){
				case 0 : x = llx + point.X; y= ury - point.Y; break;
				case 90: case -270: x = llx + point.Y; y =  lly + point.X; break;
				case 180: case -180: x = urx - point.X; y =  lly + point.Y; break;
				case 270: case -90: x = urx - point.Y; y=ury - point.X; break;
			}
			return new PDFPoint(x,y);
		}

		static internal PDFDisplayRectangle AddAddin( PDFStandardRectangle rectangle, PDFPage page) {
			PDFPoint point1 = GenerateContext(rectangle.LL, page);
			PDFPoint point2 = GenerateContext(rectangle.UR, page);
			// Rotation can change which corner maps to the top-left, so the minimum and the
			// absolute difference rebuild the rectangle.
			double x = Math.Min(point1.X, point2.X);
			double y = Math.Min(point1.Y, point2.Y);
			double width = Math.Abs(point2.X - point1.X);
			double height = Math.Abs(point2.Y - point1.Y);
			return new PDFDisplayRectangle(x, y, width, height);
		}

		static internal PDFStandardRectangle ResolvePartition(PDFDisplayRectangle rectangle, PDFPage page) {
			PDFPoint point1 = CloneServer(new PDFPoint(rectangle.Left, rectangle.Top), page);
			PDFPoint point2 = CloneServer(new PDFPoint(rectangle.Left+rectangle.Width, rectangle.Top+rectangle.Height), page);
			// The converted corners are passed in order without min/max reordering, unlike
			// AddAddin.
			return new PDFStandardRectangle(point1.X, point1.Y, point2.X, point2.Y);
		}

		static internal void OpenIcon(PDFCosDictionary resources, Dictionary<PDFCosDictionary, PDFCosDictionary> visited){
			// visited keeps a resource dictionary that several forms share, or that is reached
			// again through a cycle, from being processed twice.
			if( visited.ContainsKey(resources) ) return;
			visited[resources] = resources;
			var fonts = resources[PDFNames.Font] as PDFCosDictionary;
			if(fonts!= null){
				foreach(string fontRef in fonts.Keys){
					var objKey = PDFNames.GetMatchingName(fontRef);
					var fontDic = fonts[objKey] as PDFCosDictionary;
					if( fontDic == null) continue;
					// Only fonts with an entry under ProcessService.currentHandler are handled.
					// Clearing that entry at the end makes the same font dictionary skip when it
					// is reached through other resources.
					var fontRes = fontDic[ProcessService.currentHandler] as ResourceOptions;
					if(fontRes == null) continue;
					var font = fontRes.UncheckAddin as PDF4NET.Graphics.Fonts.Otf.OtfFont;
					if(fontDic.QuoteContext("/Encoding", "") == "/Identity-H") fontDic["/ToUnicode"] = font.RemoveMenu();
					if(font.CleanProject){
						var cidSet = new PDFBlockStream();
						// CloseComponent fills cidSet and returns the data stored below as
						// FontFile2.
						var tt = font.CloseComponent(cidSet);
						var subset = font.WriterFlag;
						var name = fontDic.QuoteContext("/BaseFont", "");
						if(!subset){
							int i = name.IndexOf("+");
							if(i != -1) {
								// Substring(8) drops the slash, a six-character tag and the plus
								// sign, and the slash is then put back: /ABCDEF+Arial becomes
								// /Arial.
								name = "/" + name.Substring(8);
								fontDic[PDFNames.BaseFont] = new PDFCosName(name);
							}
						}
						var descFont = fontDic[PDFNames.FontDescriptor] as PDFCosDictionary;
						var descendant = fontDic;
						if(descFont == null){
							// Type0 fonts keep their descriptor on the first descendant font.
							// The handler cleared below stays on the original font dictionary.
							var descFonts = fontDic[PDFNames.DescendantFonts] as PDFCosArray;
							if(descFonts != null){
								descendant = descFonts[0] as PDFCosDictionary;
								if(descendant != null) descFont = descendant[PDFNames.FontDescriptor] as PDFCosDictionary;
							}
						}
						if( descFont != null){
							descFont[PDFNames.FontName]= new PDFCosName(name);
							PDFCosStream fontFile = new PDFCosStream();
							// The data is Flate-compressed, and Length1 records the length of tt
							// before compression.
							fontFile.InternalStream = Filter.ConnectQueue(tt);
							fontFile[PDFNames.Filter] = PDFNames.FlateDecode;
							fontFile[PDFNames.Length1] = new PDFCosNumber(tt.Length);
							descFont[PDFNames.FontFile2] = fontFile;
							// CIDSet belongs to CIDFonts only (the descendant of a Type0 font).
							if( cidSet.Length > 0 && descendant.QuoteContext("/Subtype", "") == "/CIDFontType2"){
								PDFCosStream cid = new PDFCosStream();
								cid.InternalStream = Filter.ConnectQueue(cidSet);
								cid[PDFNames.Filter] = PDFNames.FlateDecode;
								descFont[PDFNames.CIDSet] = cid;
							}
						}
						fontDic[ProcessService.currentHandler] = null;
					}
				}
			}
			var xObjs = resources[PDFNames.XObject] as PDFCosDictionary;
			if(xObjs != null){
				var keys = xObjs.Keys;
				PDFCosName objKey = null;
				for(int i = 0; i < keys.Length; i++){
					objKey = PDFNames.GetMatchingName(keys[i]);
					var dic = xObjs[objKey] as PDFCosDictionary;
					if(dic != null){
						// Only form XObjects carry resources to recurse into; images and other
						// subtypes are skipped.
						if(dic.QuoteContext("/Subtype", "") == "/Form" ){
							var r = dic[PDFNames.Resources] as PDFCosDictionary;
							if(r != null) OpenIcon(r, visited);
						}
					}
				}
			}
		}

		/// <summary>
		/// Primary categories are copied first and secondary ones after, so when a name is present
		/// in both, the secondary entry wins. ProcSet is always set to the same four names.
		/// </summary>
		internal static PDFCosDictionary ResolveDisk(PDFCosDictionary primary, PDFCosDictionary secondary) {
			PDFCosDictionary resources = new PDFCosDictionary();
			ResolveDisk("/Font", resources, primary);
			ResolveDisk("/XObject", resources, primary);
			ResolveDisk("/ExtGState", resources, primary);
			ResolveDisk("/Shading", resources, primary);
			ResolveDisk("/Pattern", resources, primary);
			ResolveDisk("/Properties", resources, primary);
			ResolveDisk("/ColorSpace", resources, primary);
			ResolveDisk("/Font", resources, secondary);
			ResolveDisk("/XObject", resources, secondary);
			ResolveDisk("/ExtGState", resources, secondary);
			ResolveDisk("/Shading", resources, secondary);
			ResolveDisk("/Pattern", resources, secondary);
			ResolveDisk("/Properties", resources, secondary);
			ResolveDisk("/ColorSpace", resources, secondary);
		    PDFCosArray procset = new PDFCosArray();
			procset.Add(new PDFCosName("/PDF"));
			procset.Add(new PDFCosName("/Text"));
			procset.Add(new PDFCosName("/ImageB"));
			procset.Add(new PDFCosName("/ImageC"));
			resources["/ProcSet"] = procset;
			return resources;
		}

		private static void ResolveDisk(string category, PDFCosDictionary target, PDFCosDictionary source) {
			// A category dictionary is created in target only when source has that category.
			// Entries are assigned one by one, so the category dictionaries of source are not
			// modified.
			if(source == null || source[category] == null) return;
			PDFCosName key = PDFNames.GetMatchingName(category);
			var targetDic = target[key] as PDFCosDictionary;
			if(targetDic == null){
				targetDic = new PDFCosDictionary();
				target[category] = targetDic;
			}
			source = source[key] as PDFCosDictionary;
			if(source != null){
				foreach(string name in source.Keys){
					targetDic[name] = source[name];
				}
			}
		}

		internal static PDFCosObject ClearEditor(PDFCosDictionary node, PDFCosName key){
			PDFCosDictionary dic = null;
			// The node's own value wins; otherwise the nearest ancestor through Parent links that
			// has the key supplies it. A Parent that points to its own dictionary ends the search
			// with null.
			PDFCosObject value = node[key];
			if(value == null){
				dic = node[PDFNames.Parent] as PDFCosDictionary;
				while(dic != null){
					value = dic[key];
					if(value != null) break;
					var aux = dic[PDFNames.Parent] as PDFCosDictionary;
					if(aux == dic){
						value = null;
						break;
					}
					dic = aux;
				}
			}
			return value;
		}

		internal static PDFCosArray UncheckForm(PDFCosDictionary page){
			// Tries CropBox first and then MediaBox, each possibly inherited. Returns null when
			// neither is found or the value is not an array.
			var box = ClearEditor(page, PDFNames.CropBox) as PDFCosArray;
			if( box == null) box = ClearEditor(page, PDFNames.MediaBox) as PDFCosArray;
			return box;
		}
	}
}
