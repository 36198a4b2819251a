/*
 * Converts points and rectangles between PDF user space and a device space whose origin is the
 * top-left of the page box, taking the page's rotation into account. It also works on PDF resource
 * dictionaries: it prepares fonts for embedding, merges inherited and local resources, and looks
 * up resources through a Parent chain. EditActivator and CloneToolbox are inverses of each other
 * for each quarter-turn rotation, and the two rectangle methods are built on them. CheckPlugin
 * handles fonts first and then recurses into form XObject resources. A temporary marker entry
 * guards that recursion and is removed at the end. A second class holds PNG chunk type codes.
 */
using System;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	///  This class is for internal use only
	/// </summary>
	internal class DeploymentManager
	{

		#region public method
		public DeploymentManager()
		{
		}		
		#endregion

        /// <summary>
        /// Translates a point from PDF user space to device space.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        internal static PDFPoint EditActivator(PDFPoint point, PDFPage page)
        {
            // The crop box takes priority; the media box is used only when the page has no crop
            // box.
            PDFStandardRectangle mediaBox = page.CropBox;

            if (mediaBox == null)
            {
                mediaBox = page.MediaBox;
            }

            // The overload below overwrites X and Y of the point it is given, so working on a
            // fresh point leaves the caller's point unchanged.
            PDFPoint p = new PDFPoint(point.X, point.Y); // clone

            EditActivator(p, mediaBox.LLX, mediaBox.LLY, mediaBox.URX, mediaBox.URY, page.Rotation);

            return p;
        }

        /// <summary>
        /// Rewrites the point in place as distances from box edges. Which edges are used depends on
        /// the rotation, and for 90 and 270 the axes swap. Negative rotations are treated like
        /// their positive equivalents, so -90 behaves as 270.
        /// </summary>
        internal static void EditActivator(
            PDFPoint point,
            double left,
            double bottom,
            double right,
            double top,
            int rotate)
        {
            double tX = 0;
            double tY = 0;

            // Only 0, ±90, ±180 and ±270 are matched. Any other value, such as 360 or 45, leaves
            // tX and tY at zero, so the point becomes (0,0).
            switch (rotate)
            {
                case 0:
                    {
                        // Example with box (0,0,612,792): the point (100,700) becomes (100,92),
                        // because y now runs down from the top edge.
                        tX = point.X - left;
                        tY = top - point.Y;
                    }
                    break;
                case 90:
                case -270:
                    {
                        // Example with the same box: the point (100,700) becomes (700,100), since
                        // X and Y trade places.
                        tX = point.Y - bottom;
                        tY = point.X - left;
                    }
                    break;
                case 180:
                case -180:
                    {
                        tX = right - point.X;
                        tY = point.Y - bottom;
                    }
                    break;
                case 270:
                case -90:
                    {
                        tX = top - point.Y;
                        tY = right - point.X;
                    }
                    break;
            }

            // Both results are computed before either field is written, because every branch reads
            // the original X and Y.
            point.X = tX;
            point.Y = tY;
        }

        /// <summary>
        /// Translates a point from device space to PDF user space.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        internal static PDFPoint CloneToolbox(PDFPoint point, PDFPage page)
        {
            // Uses the same box choice as EditActivator, so that converting a point there and back
            // uses matching edges.
            PDFStandardRectangle box = page.CropBox;

            if (box == null)
            {
                box = page.MediaBox;
            }

            double left = box.LLX;
            double bottom = box.LLY;
            double right = box.URX;
            double top = box.URY;

            int rotation = page.Rotation;

            return CloneToolbox(point, left, bottom, right, top, rotation);
        }

        /// <summary>
        /// Undoes EditActivator for the same box and rotation, and returns a new point. Example at
        /// rotation 0 with top 792: (100,92) gives (100,700). At rotation 90, (700,100) gives
        /// (100,700) again.
        /// </summary>
        internal static PDFPoint CloneToolbox(
            PDFPoint point,
            double left,
            double bottom,
            double right,
            double top,
            int rotate)
        {
            double pX = 0;
            double pY = 0;

            // As in EditActivator, any rotation outside the listed cases yields (0,0).
            switch (rotate)
            {
                case 0:
                    {
                        pX = left + point.X;
                        pY = top - point.Y;
                    }
                    break;
                case 90:
                case -270:
                    {
                        pX = left + point.Y;
                        pY = bottom + point.X;
                    }
                    break;
                case 180:
                case -180:
                    {
                        pX = right - point.X;
                        pY = bottom + point.Y;
                    }
                    break;
                case 270:
                case -90:
                    {
                        pX = right - point.Y;
                        pY = top - point.X;
                    }
                    break;
            }

            return new PDFPoint(pX, pY);
        }

        /// <summary>
        /// Translates a  rectangle from PDF user space to device space.
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        internal static PDFDisplayRectangle BatchBuildPath(PDFStandardRectangle rectangle, PDFPage page)
        {
            PDFPoint ll = EditActivator(rectangle.LL, page);
            PDFPoint ur = EditActivator(rectangle.UR, page);

            // After rotation the converted corners may be in either order, so Min and Abs give a
            // positive size. Example at rotation 0 with top 792: LL (100,100) and UR (200,300)
            // become (100,692) and (200,492). The result is left 100, top 492, width 100, height
            // 200.
            double left = Math.Min(ll.X, ur.X);
            double top = Math.Min(ll.Y, ur.Y);

            double width = Math.Abs(ur.X - ll.X);
            double height = Math.Abs(ur.Y - ll.Y);

            return new PDFDisplayRectangle(left, top, width, height);
        }
        
        /// <summary>
        /// Translates a  rectangle from  device space to PDF of PDF user space. 
        /// </summary>
        /// <param name="rectangle"></param>
        /// <param name="page"></param>
        /// <returns></returns>
        internal static PDFStandardRectangle DeployMenu(PDFDisplayRectangle rectangle, PDFPage page)
        {
            // The display top-left and bottom-right corners are converted and passed on as they
            // come, with no min or max. Example at rotation 0 with top 792: (100,492,100,200)
            // gives (100,300) and then (200,100).
            PDFPoint pLL = CloneToolbox(new PDFPoint(rectangle.Left, rectangle.Top), page);
            PDFPoint pRU = CloneToolbox(new
                PDFPoint(rectangle.Left + rectangle.Width, rectangle.Top + rectangle.Height), page);

            return new PDFStandardRectangle(pLL.X, pLL.Y, pRU.X, pRU.Y);
        }

        /// <summary>
        /// Prepares the fonts of the PDF resources, and of the form XObjects they hold, for embedding.
        /// </summary>
        /// <param name="resources"></param>
        internal static void CheckPlugin(PDFCosDictionary resources)
        {
            // The marker entry means this dictionary is already being handled further up the
            // recursion. Returning here stops a form XObject that refers back to these resources
            // from looping forever.
            if (resources[ConditionType.CloneToolbox(24825)] != null)
            {
                // already processed
                return;
            }
            else
            {
                resources[ConditionType.CloneToolbox(24825)] = new PDFCosBoolean(true);
            }

            // set actual font name
            PDFCosDictionary fonts = resources[PDFNames.Font] as PDFCosDictionary;

            if (fonts != null)
            {
                foreach (string name in fonts.Keys)
                {
                    // Keys come back as strings and are turned into name objects for indexing.
                    PDFCosName family = PDFNames.GetMatchingName(name);

                    PDFCosDictionary dictionary = fonts[family] as PDFCosDictionary;

                    if (dictionary != null)
                    {
                        // Only font dictionaries that carry an attached object under this key are
                        // processed. That object is cleared again at the end of the branch.
                        PathScope scope = dictionary[DirectoryEditor.currentNode] as PathScope;

                        if (scope != null)
                        {
                            SymbolSerializer font = scope.ViewConnection as SymbolSerializer;

                            // When this string entry equals a looked-up value, another entry is
                            // replaced with the result of the font's AllocateDatabase.
                            if (dictionary.AttachAspect(ConditionType.CloneToolbox(24860), "") == ConditionType.CloneToolbox(24879))
                            {
                                dictionary[ConditionType.CloneToolbox(24902)] = (PDFCosObject)font.AllocateDatabase();
                            }

                            PDFBlockStream fontStream = font.ResolveContext();

                            // When BatchBuildTextFile is true, the base font name is left as it
                            // is.
                            bool keepFontName = font.BatchBuildTextFile;

                            PDFBlockStream stream = font.UncheckDrive;

                            string fontName = dictionary.AttachAspect(ConditionType.CloneToolbox(24923), "");

                            if (keepFontName == false)
                            {
                                // If the name contains a looked-up substring, its first eight
                                // characters are replaced by another looked-up string. The result
                                // is written to BaseFont and also feeds the descriptor's FontName
                                // below.
                                if (fontName.IndexOf(ConditionType.CloneToolbox(24942)) != -1)
                                {
                                    fontName = ConditionType.CloneToolbox(177) + fontName.Substring(8);
                                    dictionary[PDFNames.BaseFont] = new PDFCosName(fontName);
                                }
                            }


                            PDFCosDictionary desc =
                                dictionary[PDFNames.FontDescriptor] as PDFCosDictionary;

                            // When the font has no FontDescriptor of its own, only the first
                            // element of DescendantFonts is searched for one.
                            if (desc == null)
                            {
                                PDFCosArray kids = dictionary[PDFNames.DescendantFonts] as PDFCosArray;

                                if (kids != null)
                                {
                                    PDFCosDictionary descendant = kids[0] as PDFCosDictionary;

                                    if (descendant != null)
                                    {
                                        desc = descendant[PDFNames.FontDescriptor] as PDFCosDictionary;
                                    }
                                }
                            }

                            if (desc != null)
                            {

                                desc[PDFNames.FontName] = new PDFCosName(fontName);

                                PDFCosStream stm = new PDFCosStream();
                                // Filter is set to FlateDecode for the wrapped data. Length1 takes
                                // the length of fontStream itself, which under the PDF rules for
                                // FontFile2 is the length before encoding.
                                stm.InternalStream = ToolboxAttribute.DisposeRegistry(fontStream);
                                stm[PDFNames.Filter] = PDFNames.FlateDecode;
                                stm[PDFNames.Length1] =
                                new PDFCosNumber(fontStream.Length);

                                desc[PDFNames.FontFile2] = stm;

                                // A CIDSet stream is added only when the font supplies one through
                                // UncheckDrive.
                                if (stream != null)
                                {
                                    PDFCosStream cidSetStm = new PDFCosStream();
                                    cidSetStm.InternalStream = ToolboxAttribute.DisposeRegistry(stream);
                                    cidSetStm[PDFNames.Filter] = PDFNames.FlateDecode;
                                    desc[PDFNames.CIDSet] = cidSetStm;
                                }

                            }

                            // The attached object is no longer needed once its data is written
                            // into the font and descriptor entries.
                            dictionary[DirectoryEditor.currentNode] = null; 

                        }
                    }
                }
            }

            // Form XObjects have their own resources, and they go through the same processing by
            // recursion.
            PDFCosDictionary xobjects = resources[PDFNames.XObject] as PDFCosDictionary;

            if (xobjects != null)
            {
                string[] keys = xobjects.Keys;

                PDFCosName family = null;

                for (int i = 0; i < keys.Length; i++)
                {
                    family = PDFNames.GetMatchingName(keys[i]);

                    PDFCosDictionary dictionary = xobjects[family] as PDFCosDictionary;

                    if (dictionary != null)
                    {
                        // Only XObjects whose string entry equals a looked-up value are recursed
                        // into.
                        if (dictionary.AttachAspect(ConditionType.CloneToolbox(494), "") == ConditionType.CloneToolbox(13794))
                        {
                            PDFCosDictionary formResources = dictionary[PDFNames.Resources] as PDFCosDictionary;

                            if (formResources != null)
                            {
                                CheckPlugin(formResources);
                            }
                        }
                    }
                }
            }

            // finally, remove the processed flag
            resources.DisposeResource(ConditionType.CloneToolbox(24825));
            // The marker is removed only after all recursion, so nested calls that reach this
            // dictionary again still see it. ProcessStream is then set to false.
            resources.ProcessStream = false;
        }
        
        /// <summary>
        /// Builds a new dictionary from seven categories. The inheritable resources are copied
        /// first and the local ones second, so a local item with the same name overwrites the
        /// inherited one. A null source is skipped by the helper.
        /// </summary>
        internal static PDFCosDictionary SortWindow(
            PDFCosDictionary inheritableResources, PDFCosDictionary localResources)
        {
            PDFCosDictionary resources = new PDFCosDictionary();

            SortWindow(ConditionType.CloneToolbox(13284), resources, inheritableResources);
            SortWindow(ConditionType.CloneToolbox(24945), resources, inheritableResources);
            SortWindow(ConditionType.CloneToolbox(24962), resources, inheritableResources);
            SortWindow(ConditionType.CloneToolbox(24983), resources, inheritableResources);
            SortWindow(ConditionType.CloneToolbox(25000), resources, inheritableResources);
            SortWindow(ConditionType.CloneToolbox(25017), resources, inheritableResources);
            SortWindow(ConditionType.CloneToolbox(13674), resources, inheritableResources);
            SortWindow(ConditionType.CloneToolbox(13284), resources, localResources);
            SortWindow(ConditionType.CloneToolbox(24945), resources, localResources);
            SortWindow(ConditionType.CloneToolbox(24962), resources, localResources);
            SortWindow(ConditionType.CloneToolbox(24983), resources, localResources);
            SortWindow(ConditionType.CloneToolbox(25000), resources, localResources);
            SortWindow(ConditionType.CloneToolbox(25017), resources, localResources);
            SortWindow(ConditionType.CloneToolbox(13674), resources, localResources);

            // The procedure set array is built fresh on every call with four names, rather than
            // being taken from either source.
            PDFCosArray procsets = new PDFCosArray();

            procsets.Add(new PDFCosName(ConditionType.CloneToolbox(25040)));
            procsets.Add(new PDFCosName(ConditionType.CloneToolbox(14867)));
            procsets.Add(new PDFCosName(ConditionType.CloneToolbox(25049)));
            procsets.Add(new PDFCosName(ConditionType.CloneToolbox(25064)));

            resources[ConditionType.CloneToolbox(25079)] = procsets;

            return resources;
        }

        static void SortWindow(string category, PDFCosDictionary resources, PDFCosDictionary container)
        {
            // When the source is null or lacks the category, no category entry is created. The
            // result therefore holds only categories found in at least one source.
            if (container == null || container[category] == null)
            {
                return;
            }

            PDFCosName pdfCategory = PDFNames.GetMatchingName(category);

            PDFCosDictionary catRes = resources[pdfCategory] as PDFCosDictionary;

            if (catRes == null)
            {
                catRes = new PDFCosDictionary();
                resources[category] = catRes;
            }

            // If the category value in the source is not a dictionary, the empty category
            // dictionary created above still stays in the result.
            container = container[pdfCategory] as PDFCosDictionary;

            if (container != null)
            {
                foreach (string itemName in container.Keys)
                {
                    // Later calls assign under the same item name again. This overwrite is what
                    // lets local resources win over inherited ones.
                    catRes[itemName] = container[itemName];
                }
            }
        }

        /// <summary>
        /// Lookup the value of a resource in the resource dictionary or
        /// its ancestors.
        /// </summary>
        /// <param name="resDict"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static PDFCosObject ExtractLine(PDFCosDictionary resDict, PDFCosName name)
        {
            // Checks the dictionary itself first, then each Parent in turn, and returns the first
            // non-null value or null.
            PDFCosDictionary parent = null;
            PDFCosObject resource = resDict[name];

            if (resource == null)
            {
                parent = resDict[PDFNames.Parent] as PDFCosDictionary;

                while (parent != null)
                {
                    resource = parent[name];
                    if (resource != null)
                    {
                        break;
                    }
                    else
                    {
                        PDFCosDictionary oldParent = parent;
                        parent = parent[PDFNames.Parent] as PDFCosDictionary;

                        // A Parent entry that points to the same dictionary ends the walk with
                        // null instead of looping.
                        if (oldParent == parent)
                        {
                            resource = null;
                            break;
                        }
                    }
                }
            }

            return resource;
        }
	}
}

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Holds PNG chunk type codes as integer constants, for comparison with chunk types read as
    /// 32-bit integers.
    /// </summary>
    internal class DockingPaneFactory
    {

        #region PNG chunk types:

        /// <summary>
        /// Each value is the chunk's four ASCII type bytes read as a big-endian integer. For
        /// example, IHDR is 0x49484452.
        /// </summary>
        internal const int ChunkIHDR = 1229472850;
        internal const int ChunkPLTE = 1347179589;
        internal const int ChunkIDAT = 1229209940;
        internal const int ChunkIEND = 1229278788;
        internal const int ChunkTRNS = 1951551059;

        #endregion
    }
}
