/*
 * Converts points and rectangles between a page's standard coordinates and display coordinates,
 * using the crop box (or the media box when there is none) together with the page rotation. It
 * also walks a resource dictionary and its nested xobject resources to rewrite font entries for a
 * given packageType. A shared map of visited dictionaries ensures each resource dictionary is
 * handled once. Further helpers merge two resource dictionaries category by category and resolve
 * page values that are inherited through Parent links.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>  	
	/// PDF page graphical operations manager class.
    /// </summary>
	internal class PDFGraphicsAssistant
	{
		#region Construction
        public PDFGraphicsAssistant()
        {
        }
        #endregion
        #region Internal functions
        /// <summary>
        /// Picks the crop box, falling back to the media box, then runs the in-place overload on a
        /// fresh PDFPoint, so the caller's point is left unchanged.
        /// </summary>
        internal static PDFPoint StandardToDisplay(PDFPoint point, PDFPage page)
        {
            PDFStandardRectangle rec = page.CropBox;
            if (rec == null)
            {
                rec = page.MediaBox;
            }
            PDFPoint result = new PDFPoint(point.lastHandler, point.managerMap);
            StandardToDisplay(result, rec.LLX, rec.LLY, rec.URX, rec.URY, page.Rotation);
            return result;
        }
        /// <summary>
        /// Overwrites the point's lastHandler and managerMap fields in place. Rotation 90 is
        /// treated like -270, 180 like -180, and 270 like -90; any other value sets both fields to
        /// 0. Example for rotation 0 with box (0, 0, 612, 792): lastHandler 100 and managerMap 700
        /// become 100 and 92.
        /// </summary>
        internal static void StandardToDisplay(PDFPoint point, double llx, double lly,
            double urx, double ury, int rotation)
        {
            double x = 0;
            double y = 0;
            switch (rotation)
            {
                case -270:
                case 90:
                    x = point.managerMap - lly;
                    y = point.lastHandler - llx;
                    break;
                case 0:
                    x = point.lastHandler - llx;
                    y = ury - point.managerMap;
                    break;

                case -180:
                case 180:
                    x = urx - point.lastHandler;
                    y = point.managerMap - lly;
                    break;

                case -90:
                case 270:
                    x = ury - point.managerMap;
                    y = urx - point.lastHandler;
                    break;
            }
            point.lastHandler = x;
            point.managerMap = y;
        }

        /// <summary>
        /// Uses the same crop box then media box choice as StandardToDisplay, then delegates to the
        /// coordinate overload.
        /// </summary>
        internal static PDFPoint DisplayToStandard(PDFPoint point, PDFPage page)
        {
            PDFStandardRectangle rec = page.CropBox;
            if (rec == null)
            {
                rec = page.MediaBox;
            }
            double llx = rec.LLX;
            double lly = rec.LLY;
            double urx = rec.URX;
            double ury = rec.URY;
            int rotation = page.Rotation;
            return DisplayToStandard(point, llx, lly, urx, ury, rotation);
        }

        /// <summary>
        /// Unlike the in-place StandardToDisplay, this reads X and Y and returns a new point. For
        /// rotation 0 with box (0, 0, 612, 792), X 100 and Y 92 give (100, 700), which undoes the
        /// rotation-0 case above. Rotations outside the listed cases return (0, 0).
        /// </summary>
        internal static PDFPoint DisplayToStandard(PDFPoint point, double llx,  double lly,
            double urx, double ury, int rotation)
        {
            double x = 0;
            double y = 0;
            switch (rotation)
            {
                case -270:
                case 90:
                    x = llx + point.Y;
                    y = lly + point.X;
                    break;
                case 0:
                    x = llx + point.X;
                    y = ury - point.Y;
                    break;

                case -180:
                case 180:
                    x = urx - point.X;
                    y = lly + point.Y;
                    break;

                case -90:
                case 270:
                    x = urx - point.Y;
                    y = ury - point.X;
                    break;
            }
            return new PDFPoint(x, y);
        }

        /// <summary>
        /// Converts each corner on its own. A rotation can swap which corner ends up lower or
        /// further left, so the smaller coordinates become the origin and absolute differences
        /// become the size, which keeps width and height non-negative.
        /// </summary>
        internal static PDFDisplayRectangle StandardToDisplayRectangle(PDFStandardRectangle rectangle, PDFPage page)
        {
            PDFPoint ll = StandardToDisplay(rectangle.LL, page);
            PDFPoint ur = StandardToDisplay(rectangle.UR, page);
            double x = Math.Min(ll.X, ur.X);
            double y = Math.Min(ll.Y, ur.Y);
            double width = Math.Abs(ur.X - ll.X);
            double height = Math.Abs(ur.Y - ll.Y);
            return new PDFDisplayRectangle(x, y, width, height);
        }

        /// <summary>
        /// The display top-left maps to LL and the point offset by width and height maps to UR.
        /// Unlike the opposite conversion, the corners are not reordered, so under rotation the
        /// returned LL can lie above or right of UR.
        /// </summary>
        internal static PDFStandardRectangle DisplayToStandardRectangle(PDFDisplayRectangle rectangle, PDFPage page)
        {
            PDFPoint LL = DisplayToStandard(new PDFPoint(rectangle.Left, rectangle.Top), page);
            PDFPoint UR = DisplayToStandard(new PDFPoint(rectangle.Left + rectangle.Width, rectangle.Top + rectangle.Height), page);
            return new PDFStandardRectangle(LL.X, LL.Y, UR.X, UR.Y);
        }
        #region Remove fonts subset tags
        /// <summary>
        /// Rewrites qualifying font dictionaries in resources, then recurses into the resources of
        /// matching xobjects. The same processedResources map and packageType are passed down each
        /// level.
        /// </summary>
        internal static void UpdateFontSubsets(PDFCosDictionary resources, Dictionary<PDFCosDictionary, PDFCosDictionary> processedResources, int packageType)
        {
            //	Check if we already handled this page resources,
            //	if so, return.
            if (processedResources.ContainsKey(resources))
                return;
            // The dictionary is recorded before any recursion, so a resource dictionary shared by
            // several xobjects, or reachable from itself, is processed only once.
            processedResources[resources] = resources;
            //	Handle font resources
            PDFCosDictionary cosFontDict = resources[PDFNames.Font] as PDFCosDictionary;
            if (cosFontDict != null)
            {
                foreach (string fontName in cosFontDict.Keys)
                {
                    // Keys come back as strings; GetMatchingName supplies the name object used to
                    // index the font dictionary.
                    PDFCosName matchingName = PDFNames.GetMatchingName(fontName);
                    PDFCosDictionary fontDict = cosFontDict[matchingName] as PDFCosDictionary;
                    if (fontDict != null)
                    {
                        // Only fonts with a PackageType entry are touched. A font whose stored
                        // number already equals packageType is skipped, so repeating a call with
                        // the same value leaves it unchanged.
                        PackageType fontPackage = fontDict[OptionsEventArgs.messageCount] as PackageType;
                        if (fontPackage != null)
                        {
                            PDFCosNumber packageTypeNumber = fontDict[OptionsEventArgs.managerPosition] as PDFCosNumber;
                            if (packageTypeNumber != null)
                            {
                                if (packageTypeNumber.Value == packageType)
                                        continue;
                            }
                            OtfFont Otffont = fontPackage.AttachPage as OtfFont;
                            // When this entry has the fixed value, the result of SaveDirectory on
                            // the font is stored under a second fixed key.
                            if (fontDict.UpdateDevice(TreeNodeStack.SortEmulator(25188), "")
                                == TreeNodeStack.SortEmulator(25207))
                            {
                                fontDict[TreeNodeStack.SortEmulator(25230)] = Otffont.SaveDirectory();
                            }
                            if (Otffont.FormatActivity)
                            {
                                PDFBlockStream CIDSetStream = new PDFBlockStream();
                                // ExitTreeNode returns the font data and fills CIDSetStream as it
                                // goes. That is why CIDSetStream is created just before the call,
                                // and why its length is only tested afterwards.
                                PDFBlockStream fontStream = Otffont.ExitTreeNode(CIDSetStream);
                                bool useCIDToGIDMap = Otffont.ShowTextFile;
                                string fontBaseName = fontDict.UpdateDevice(TreeNodeStack.SortEmulator(25251), "");
                                // When ShowTextFile is false and the base name contains the
                                // marker, its first eight characters are replaced by a fixed
                                // prefix and the result is written back as BaseFont. fontBaseName
                                // is also used for FontName below.
                                if (false == useCIDToGIDMap)
                                {
                                    if (fontBaseName.IndexOf(TreeNodeStack.SortEmulator(25270)) != -1)
                                    {
                                        fontBaseName = TreeNodeStack.SortEmulator(177) + fontBaseName.Substring(8);
                                        fontDict[PDFNames.BaseFont] = new PDFCosName(fontBaseName);
                                    }
                                }
                                PDFCosDictionary fontDescriptor = fontDict[PDFNames.FontDescriptor] as PDFCosDictionary;
                                // A font without its own descriptor takes the one on its first
                                // DescendantFonts entry. fontDict is reassigned to that descendant
                                // for the rest of this branch.
                                if (fontDescriptor == null)
                                {
                                    PDFCosArray cosFontsArray = fontDict[PDFNames.DescendantFonts] as PDFCosArray;
                                    if (cosFontsArray != null)
                                    {
                                        fontDict = cosFontsArray[0] as PDFCosDictionary;
                                        if (fontDict != null)
                                        {
                                            fontDescriptor = fontDict[PDFNames.FontDescriptor] as PDFCosDictionary;
                                        }
                                    }
                                }
                                if (fontDescriptor != null)
                                {
                                    fontDescriptor[PDFNames.FontName] = new PDFCosName(fontBaseName);
                                    PDFCosStream FontFile2 = new PDFCosStream();
                                    // The stream content comes from Filter.UncheckAspect and is
                                    // tagged FlateDecode. Length1 records the length of fontStream
                                    // as ExitTreeNode returned it.
                                    FontFile2.InternalStream = Filter.UncheckAspect(fontStream);
                                    FontFile2[PDFNames.Filter] = PDFNames.FlateDecode;
                                    FontFile2[PDFNames.Length1] = new PDFCosNumber(fontStream.Length);
                                    fontDescriptor[PDFNames.FontFile2] = FontFile2;
                                    //	Add CIDSet stream entry
                                    if (CIDSetStream.Length > 0)
                                    {
                                        // An empty CIDSet produces no entry, so any CIDSet already
                                        // on the descriptor stays as it was.
                                        PDFCosStream cosCIDSetStream = new PDFCosStream();
                                        cosCIDSetStream.InternalStream = Filter.UncheckAspect(CIDSetStream);
                                        cosCIDSetStream[PDFNames.Filter] = PDFNames.FlateDecode;
                                        fontDescriptor[PDFNames.CIDSet] = cosCIDSetStream;
                                    }
                                }
                                //	Update font's subset setting key
                                fontDict[OptionsEventArgs.managerPosition] = new PDFCosNumber(packageType);
                            }
                        }
                    }
                }
            }
            //	Handle xobjects
            {
                // Xobjects are visited after the fonts. Only dictionaries whose entry matches the
                // fixed name and that have their own Resources dictionary are descended into.
                PDFCosDictionary cosXobjects = resources[PDFNames.XObject] as PDFCosDictionary;
                if (cosXobjects != null)
                {
                    string[] xobjectNames = cosXobjects.Keys;
                    PDFCosName matchingName = null;
                    for (int i = 0; i < xobjectNames.Length; ++i)
                    {
                        matchingName = PDFNames.GetMatchingName(xobjectNames[i]);
                       
                        PDFCosDictionary xobject = cosXobjects[matchingName] as PDFCosDictionary;
                        if (xobject != null)
                        {
                            if (xobject.UpdateDevice(TreeNodeStack.SortEmulator(484), "")
                                == TreeNodeStack.SortEmulator(13969))
                            {
                                PDFCosDictionary xobjectResources = xobject[PDFNames.Resources] as PDFCosDictionary;
                                if (xobjectResources != null)
                                {
                                    UpdateFontSubsets(xobjectResources, processedResources, packageType);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Borders auxiliary functions
        /// <summary>
        /// Copies seven fixed categories from first and then from second into a new dictionary, so
        /// an entry in second replaces one with the same key from first. Either argument may be
        /// null. A fixed four-name array is then stored under its own key.
        /// </summary>
        internal static PDFCosDictionary MergeResources(PDFCosDictionary first, PDFCosDictionary second)
        {
            PDFCosDictionary result = new PDFCosDictionary();
            MergeResourceCategory(TreeNodeStack.SortEmulator(25273), result, first);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25284), result, first);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25301), result, first);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25322), result, first);
            MergeResourceCategory(TreeNodeStack.SortEmulator(14073), result, first);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25339), result, first);
            MergeResourceCategory(TreeNodeStack.SortEmulator(1185), result, first);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25273), result, second);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25284), result, second);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25301), result, second);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25322), result, second);
            MergeResourceCategory(TreeNodeStack.SortEmulator(14073), result, second);
            MergeResourceCategory(TreeNodeStack.SortEmulator(25339), result, second);
            MergeResourceCategory(TreeNodeStack.SortEmulator(1185), result, second);
            PDFCosArray procSets = new PDFCosArray();
            procSets.Add(new PDFCosName(TreeNodeStack.SortEmulator(25362)));
            procSets.Add(new PDFCosName(TreeNodeStack.SortEmulator(15182)));
            procSets.Add(new PDFCosName(TreeNodeStack.SortEmulator(25371)));
            procSets.Add(new PDFCosName(TreeNodeStack.SortEmulator(25386)));
            result[TreeNodeStack.SortEmulator(25401)] = procSets;
            return result;
        }
        /// <summary>
        /// Returns early for a null source or one without the category. The target's category
        /// dictionary is created on demand, even when the source value is not a dictionary, in
        /// which case it stays empty. Entries are assigned key by key, so matching keys already in
        /// target are overwritten.
        /// </summary>
        private static void MergeResourceCategory(string category, PDFCosDictionary target, PDFCosDictionary source)
        {
            if (source == null || source[category] == null)
            {
                return;
            }
            PDFCosName matchingName = PDFNames.GetMatchingName(category);
            PDFCosDictionary cosDictionary = target[matchingName] as PDFCosDictionary;
            if (cosDictionary == null)
            {
                cosDictionary = new PDFCosDictionary();
                target[category] = cosDictionary;
            }
            source = source[matchingName] as PDFCosDictionary;
            if (source != null)
            {
                foreach (string key in source.Keys)
                {
                    cosDictionary[key] = source[key];
                }
            }
        }

        /// <summary>
        /// Returns the dictionary's own value for key if present, otherwise the value from the
        /// nearest ancestor along the Parent links. It returns null when no ancestor has the key or
        /// when a dictionary names itself as its Parent.
        /// </summary>
        internal static PDFCosObject GetInheritedValue(PDFCosDictionary dictionary, PDFCosName key)
        {
            PDFCosDictionary cosDictionary = null;
            PDFCosObject result = dictionary[key];
            if (result == null)
            {
                cosDictionary = dictionary[PDFNames.Parent] as PDFCosDictionary;
                while (cosDictionary != null)
                {
                    result = cosDictionary[key];
                    if (result != null)
                    {
                        break;
                    }
                    PDFCosDictionary cosDictionary2 = cosDictionary[PDFNames.Parent] as PDFCosDictionary;
                    if (cosDictionary2 == cosDictionary)
                    {
                        result = null;
                        break;
                    }
                    cosDictionary = cosDictionary2;
                }
            }
            return result;
        }
        /// <summary>
        /// Prefers an inherited CropBox over an inherited MediaBox. It returns null when neither
        /// resolves to an array.
        /// </summary>
        internal static PDFCosArray GetPageBox(PDFCosDictionary page)
        {
            PDFCosArray pDFCosArray = GetInheritedValue(page, PDFNames.CropBox) as PDFCosArray;
            if (pDFCosArray == null)
            {
                pDFCosArray = GetInheritedValue(page, PDFNames.MediaBox) as PDFCosArray;
            }
            return pDFCosArray;
        }
        #endregion
        #endregion
    }
}
