/*
 * Converts page points and rectangles to and from a display coordinate system. That system is
 * measured from the crop box, or the media box when the page has none, and turned by the page
 * rotation. It also walks a resource dictionary, and the form resources it reaches, to write
 * embedded font data into each font's descriptor. It can build one resource dictionary by merging
 * two others, and it finds page attributes inherited through the Parent chain. The point
 * conversions DisconnectAssistant and RemoveWindow invert each other for every rotation they
 * handle, and the rectangle helpers are built on them.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class MemoryCollection
    {
        /// <summary>
        /// Works on a new PDFPoint with the same coordinates, so the caller's point is not changed
        /// by the in-place overload below.
        /// </summary>
        internal static PDFPoint DisconnectAssistant(PDFPoint menuFlowAddress, PDFPage alarmName)
        {
            PDFStandardRectangle cropBox = alarmName.CropBox;
            if (cropBox == null) 
			{
                cropBox = alarmName.MediaBox;
			}
            PDFPoint reducePrintable = new PDFPoint(menuFlowAddress.X, menuFlowAddress.Y);
            DisconnectAssistant(reducePrintable, (double)cropBox.LLX, (double)cropBox.LLY, (double)cropBox.URX, (double)cropBox.URY, alarmName.Rotation);
            return reducePrintable;
        }

        /// <summary>
        /// Rewrites the point in place as offsets inside the box. At rotation 0, x is measured from
        /// the left edge and y downward from the top edge. At 90 the axes swap; at 180 x runs from
        /// the right edge; at 270 both run from the top and right. Each negative angle behaves like
        /// the positive one 360 degrees away. Example: box 0,0,612,792 at rotation 0 maps (100,
        /// 700) to (100, 92).
        /// </summary>
        internal static void DisconnectAssistant(PDFPoint menuFlowAddress, double function, double trackPinTimer, double resizePage, double toolBoxBottom, int shellState)
        {
            double num = 0.0;
            double num1 = 0.0;
            switch (shellState)
            {
                case -270:
                {
                    num = menuFlowAddress.Y - trackPinTimer;
                    num1 = menuFlowAddress.X - function;
                    break;
                }
                case -180:
                {
                    num = resizePage - menuFlowAddress.X;
                    num1 = menuFlowAddress.Y - trackPinTimer;
                    break;
                }
                case -90:
                {
                    num = toolBoxBottom - menuFlowAddress.Y;
                    num1 = resizePage - menuFlowAddress.X;
                    break;
                }
                case 0:
                {
                    num = menuFlowAddress.X - function;
                    num1 = toolBoxBottom - menuFlowAddress.Y;
                    break;
                }
                case 90:
                {
                    num = menuFlowAddress.Y - trackPinTimer;
                    num1 = menuFlowAddress.X - function;
                    break;
                }
                case 180:
                {
                    num = resizePage - menuFlowAddress.X;
                    num1 = menuFlowAddress.Y - trackPinTimer;
                    break;
                }
                case 270:
                {
                    num = toolBoxBottom - menuFlowAddress.Y;
                    num1 = resizePage - menuFlowAddress.X;
                    break;
                }
                // Any other rotation leaves both values at 0, so the point becomes (0, 0).
                default:
                {
                    break;
                }
            }
            menuFlowAddress.X = num;
            menuFlowAddress.Y = num1;
        }

        /// <summary>
        /// The reverse of DisconnectAssistant, using the same crop box or media box fallback and
        /// the same page rotation.
        /// </summary>
        internal static PDFPoint RemoveWindow(PDFPoint menuFlowAddress, PDFPage alarmName)
        {
            PDFStandardRectangle cropBox = alarmName.CropBox;
            if (cropBox == null) 
			{
                cropBox = alarmName.MediaBox;
			}    

                var lLX = (double)cropBox.LLX;
                var lLY = (double)cropBox.LLY;
                var uRX = (double)cropBox.URX;
                var uRY = (double)cropBox.URY;
                var rotation = alarmName.Rotation;

                return RemoveWindow(menuFlowAddress, lLX, lLY, uRX, uRY, rotation);
            }

        /// <summary>
        /// Undoes each DisconnectAssistant case exactly. For example, at rotation 0 with box
        /// 0,0,612,792, the point (100, 92) becomes (100, 700) again. At rotation 90, (y − LLY, x −
        /// LLX) becomes (x, y) again. Any other rotation returns (0, 0).
        /// </summary>
        internal static PDFPoint RemoveWindow(PDFPoint menuFlowAddress, double function, double trackPinTimer, double resizePage, double toolBoxBottom, int shellState)
        {
            double x;
            double y;
            switch (shellState)
            {
                case -270:
                {
                    x = menuFlowAddress.Y + function;
                    y = menuFlowAddress.X + trackPinTimer;
                    break;
                }
                case -180:
                {
                    x = resizePage - menuFlowAddress.X;
                    y = menuFlowAddress.Y + trackPinTimer;
                    break;
                }
                case -90:
                {
                    x = resizePage - menuFlowAddress.Y;
                    y = toolBoxBottom - menuFlowAddress.X;
                    break;
                }
                case 0:
                {
                    x = menuFlowAddress.X + function;
                    y = toolBoxBottom - menuFlowAddress.Y;
                    break;
                }
                case 90:
                {
                    x = menuFlowAddress.Y + function;
                    y = menuFlowAddress.X + trackPinTimer;
                    break;
                }
                case 180:
                {
                    x = resizePage - menuFlowAddress.X;
                    y = menuFlowAddress.Y + trackPinTimer;
                    break;
                }
                case 270:
                {
                    x = resizePage - menuFlowAddress.Y;
                    y = toolBoxBottom - menuFlowAddress.X;
                    break;
                }
                default:
                {
                    x = 0.0;
                    y = 0.0;
                    break;
                }
            }
            PDFPoint pDFPoint = new PDFPoint(x, y);
            return pDFPoint;
        }

        /// <summary>
        /// Converts both corners to display space and then orders them with Min and Abs. The
        /// display rectangle therefore always has its left and top at the smaller values and a
        /// width and height of 0 or more, whichever way rotation flips the corners.
        /// </summary>
        internal static PDFDisplayRectangle UnregisterSolution(PDFStandardRectangle menuFlowAddress, PDFPage alarmName)
        {
            PDFPoint lL = MemoryCollection.DisconnectAssistant(menuFlowAddress.LL, alarmName);
            PDFPoint uR = MemoryCollection.DisconnectAssistant(menuFlowAddress.UR, alarmName);
            var d = Math.Min(lL.X, uR.X);
            var top = Math.Min(lL.Y, uR.Y);
            var width = Math.Abs(uR.X - lL.X);
            var height = Math.Abs(uR.Y - lL.Y);

            return new PDFDisplayRectangle(d, top, width, height);
        }

        /// <summary>
        /// Converts the display top-left and bottom-right corners back to page space and uses them
        /// as the two corners as they come, without ordering them by size.
        /// </summary>
        internal static PDFStandardRectangle ReduceGroup(PDFDisplayRectangle menuFlowAddress, PDFPage alarmName)
        {
            PDFPoint pDFPoint = MemoryCollection.RemoveWindow(new PDFPoint(menuFlowAddress.Left, menuFlowAddress.Top), alarmName);
            PDFPoint pDFPoint1 = MemoryCollection.RemoveWindow(new PDFPoint(menuFlowAddress.Left + menuFlowAddress.Width, menuFlowAddress.Top + menuFlowAddress.Height), alarmName);
            PDFStandardRectangle pDFStandardRectangle = new PDFStandardRectangle(pDFPoint.X, pDFPoint.Y, pDFPoint1.X, pDFPoint1.Y);
            return pDFStandardRectangle;
        }

        /// <summary>
        /// The visited map is filled before anything else is done, so a resource dictionary reached
        /// twice, including through a form resource that points back to it, is handled only once
        /// and the recursion ends.
        /// </summary>
        internal static void FindMenu(PDFCosDictionary menuFlowAddress, Dictionary<PDFCosDictionary, PDFCosDictionary> alarmName)
        {
            if (alarmName.ContainsKey(menuFlowAddress))
            {
                return;
            }
            alarmName[menuFlowAddress] = menuFlowAddress;
            PDFCosDictionary item1 = menuFlowAddress[PDFNames.Font] as PDFCosDictionary;
            if (item1 != null)
            {
                foreach (var key in item1.Keys)
                {
                    PDFCosName matchingName = PDFNames.GetMatchingName(key);
                    PDFCosDictionary pDFCosDictionaries1 = item1[matchingName] as PDFCosDictionary;
                    if (pDFCosDictionaries1 == null)
                    {
                        continue;
                    }
                    // Only font dictionaries that carry an AspectEditor under
                    // SolutionFactory.versionEnabled are processed; every other font is left
                    // untouched.
                    AspectEditor fontAccessor = pDFCosDictionaries1[SolutionFactory.versionEnabled] as AspectEditor;
                    if (fontAccessor == null)
                    {
                        continue;
                    }
                    SelectionEventArgs fontAccessor1 = fontAccessor.ExitPage as SelectionEventArgs;
                    // When one entry of the font dictionary equals a fixed string, another entry
                    // is set from IncreaseView.
                    if (pDFCosDictionaries1.UpdateServer(TextFileType.RemoveWindow(25056), "") == TextFileType.RemoveWindow(25075))
                    {
                        pDFCosDictionaries1[TextFileType.RemoveWindow(25098)] = fontAccessor1.IncreaseView();
                    }
                    // Font data is written only when UpdateMemory is set. A null ExitPage result
                    // is not guarded against before this line.
                    if (fontAccessor1.UpdateMemory)
                    {
                        PDFBlockStream pDFBlockStream = fontAccessor1.ReduceToolbar();
                        bool generateServer = fontAccessor1.GenerateServer;
                        PDFBlockStream join = fontAccessor1.Join;
                        string str = pDFCosDictionaries1.UpdateServer(TextFileType.RemoveWindow(25119), "");
                        // When GenerateServer is false and the name contains a fixed marker, the
                        // first 8 characters are replaced by a fixed prefix, and the new name is
                        // stored as BaseFont and later as FontName.
                        if (!generateServer && str.IndexOf(TextFileType.RemoveWindow(25138)) != -1)
                        {
                            str = string.Concat(TextFileType.RemoveWindow(177), str.Substring(8));
                            pDFCosDictionaries1[PDFNames.BaseFont] = new PDFCosName(str);
                        }
                        PDFCosDictionary fontDescriptor = pDFCosDictionaries1[PDFNames.FontDescriptor] as PDFCosDictionary;
                        // A font with no FontDescriptor of its own is looked up through the first
                        // DescendantFonts entry. If neither is found, no font data is written.
                        if (fontDescriptor == null)
                        {
                            PDFCosArray item2 = pDFCosDictionaries1[PDFNames.DescendantFonts] as PDFCosArray;
                            if (item2 != null)
                            {
                                PDFCosDictionary descendantFont = item2[0] as PDFCosDictionary;
                                if (descendantFont != null)
                                {
                                    fontDescriptor = descendantFont[PDFNames.FontDescriptor] as PDFCosDictionary;
                                }
                            }
                        }
                        if (fontDescriptor != null)
                        {
                            fontDescriptor[PDFNames.FontName] = new PDFCosName(str);
                            // The font data becomes FontFile2. Filter is set to FlateDecode, and
                            // Length1 holds the block stream's length as it was before
                            // PathStream.TestIcon.
                            PDFCosStream pDFCosStream = new PDFCosStream()
                            {
                                InternalStream = PathStream.TestIcon(pDFBlockStream)
                            };
                            pDFCosStream[PDFNames.Filter] = PDFNames.FlateDecode;
                            pDFCosStream[PDFNames.Length1] = new PDFCosNumber((double)pDFBlockStream.Length);
                            fontDescriptor[PDFNames.FontFile2] = pDFCosStream;
                            // CIDSet is written only when the font supplies a Join stream.
                            if (join != null)
                            {
                                PDFCosStream pDFCosStream1 = new PDFCosStream()
                                {
                                    InternalStream = PathStream.TestIcon(join)
                                };
                                pDFCosStream1[PDFNames.Filter] = PDFNames.FlateDecode;
                                fontDescriptor[PDFNames.CIDSet] = pDFCosStream1;
                            }
                        }
                        // The marker entry is cleared after the descriptor has been handled, and
                        // also when no descriptor was found.
                        pDFCosDictionaries1[SolutionFactory.versionEnabled] = null;
                    }
                }
            }
            // For each XObject whose checked entry equals a fixed string, its own Resources
            // dictionary is processed with the same visited map.
            PDFCosDictionary pDFCosDictionaries2 = menuFlowAddress[PDFNames.XObject] as PDFCosDictionary;
            if (pDFCosDictionaries2 != null)
            {
                string[] keys = pDFCosDictionaries2.Keys;
                PDFCosName pDFCosName = null;
                for (int i = 0; i < (int)keys.Length; i++)
                {
                    pDFCosName = PDFNames.GetMatchingName(keys[i]);
                    PDFCosDictionary item3 = pDFCosDictionaries2[pDFCosName] as PDFCosDictionary;
                    if (item3 != null)
                    {
                        string str1 = item3.UpdateServer(TextFileType.RemoveWindow(484), "");
                        if (str1 == TextFileType.RemoveWindow(14029))
                        {
                            PDFCosDictionary pDFCosDictionaries3 = item3[PDFNames.Resources] as PDFCosDictionary;
                            if (pDFCosDictionaries3 != null)
                            {
                                MemoryCollection.FindMenu(pDFCosDictionaries3, alarmName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new resource dictionary from the same seven named sub-dictionaries of both
        /// inputs. The second input is merged after the first, so its entries replace same-named
        /// entries from the first. Last, it stores an array of four fixed names under a fixed key.
        /// </summary>
        internal static PDFCosDictionary GenerateStub(PDFCosDictionary menuFlowAddress, PDFCosDictionary alarmName)
        {
            PDFCosDictionary pDFCosDictionaries = new PDFCosDictionary();
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25141), pDFCosDictionaries, menuFlowAddress);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25152), pDFCosDictionaries, menuFlowAddress);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25169), pDFCosDictionaries, menuFlowAddress);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25190), pDFCosDictionaries, menuFlowAddress);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(13982), pDFCosDictionaries, menuFlowAddress);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25207), pDFCosDictionaries, menuFlowAddress);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(1185), pDFCosDictionaries, menuFlowAddress);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25141), pDFCosDictionaries, alarmName);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25152), pDFCosDictionaries, alarmName);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25169), pDFCosDictionaries, alarmName);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25190), pDFCosDictionaries, alarmName);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(13982), pDFCosDictionaries, alarmName);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(25207), pDFCosDictionaries, alarmName);
            MemoryCollection.GenerateStub(TextFileType.RemoveWindow(1185), pDFCosDictionaries, alarmName);
            PDFCosArray pDFCosArray = new PDFCosArray();
            pDFCosArray.Add(new PDFCosName(TextFileType.RemoveWindow(25230)));
            pDFCosArray.Add(new PDFCosName(TextFileType.RemoveWindow(15102)));
            pDFCosArray.Add(new PDFCosName(TextFileType.RemoveWindow(25239)));
            pDFCosArray.Add(new PDFCosName(TextFileType.RemoveWindow(25254)));
            pDFCosDictionaries[TextFileType.RemoveWindow(25269)] = pDFCosArray;
            return pDFCosDictionaries;
        }

        /// <summary>
        /// Copies the entries of the source's sub-dictionary named by the key into the target's
        /// sub-dictionary of that name, creating the target's one if needed. If the source lacks
        /// the key, nothing happens. If the source's value is not a dictionary, only an empty
        /// sub-dictionary is created.
        /// </summary>
        private static void GenerateStub(string menuFlowAddress, PDFCosDictionary alarmName, PDFCosDictionary viewOptions)
        {
            if (viewOptions == null || viewOptions[menuFlowAddress] == null)
            {
                return;
            }
            PDFCosName matchingName = PDFNames.GetMatchingName(menuFlowAddress);
            PDFCosDictionary item = alarmName[matchingName] as PDFCosDictionary;
            if (item == null) 
			{
                item = new PDFCosDictionary();
                alarmName[menuFlowAddress] = item;
			}
            PDFCosDictionary pDFCosDictionaries = viewOptions[matchingName] as PDFCosDictionary;
            if (pDFCosDictionaries != null)
            {
                foreach (string key in pDFCosDictionaries.Keys)
                {
                    item[key] = pDFCosDictionaries[key];
                }
            }
        }

        /// <summary>
        /// Returns the value of the key from the dictionary itself or from the nearest ancestor
        /// along Parent that has it, or null when none has it. A Parent entry that points to the
        /// same dictionary ends the walk with null.
        /// </summary>
        internal static PDFCosObject HideAssistant(PDFCosDictionary menuFlowAddress, PDFCosName alarmName)
        {
            PDFCosDictionary item = null;
            PDFCosObject pDFCosObject = menuFlowAddress[alarmName];
            if (pDFCosObject == null)
            {
                item = menuFlowAddress[PDFNames.Parent] as PDFCosDictionary;
                while (item != null)
                {
                    pDFCosObject = item[alarmName];
                    if (pDFCosObject != null)
                    {
                        break;
                    }

                    PDFCosDictionary pDFCosDictionaries = item[PDFNames.Parent] as PDFCosDictionary;
                    if (pDFCosDictionaries == item)
                    {
                        pDFCosObject = null;
                        break;
                    }
                    item = pDFCosDictionaries;
                }
            }
            return pDFCosObject;
        }

        /// <summary>
        /// Returns the CropBox array, inherited through Parent if needed, and otherwise the
        /// MediaBox array. Null is returned when neither is found as an array.
        /// </summary>
        internal static PDFCosArray ExtractPciture(PDFCosDictionary menuFlowAddress)
        {
            PDFCosArray pDFCosArrays = HideAssistant(menuFlowAddress, PDFNames.CropBox) as PDFCosArray;
            if (pDFCosArrays == null)
            {
                pDFCosArrays = HideAssistant(menuFlowAddress, PDFNames.MediaBox) as PDFCosArray;
            }
            return pDFCosArrays;
        }
    }
}
