/*
 * Converts SVG markup held in XmlNode trees into PDF4NET drawing objects: paints, pens and
 * brushes, shadings, images, transforms and arc geometry. BuildTextFile is the main path for
 * paint. It reads cascaded properties through InsertQueue and turns colour text into PDFRgbColor
 * with CleanProject. It hands url(...) references to ClearEditor, which finds the gradient with
 * OpenIcon and builds an axial or radial shading whose colour function comes from ConnectQueue.
 * Each reference lookup, whether for defs entries, masks, clip paths or gradients, scans the
 * node's ancestors nearest first. The only shared state is a per-thread set that OpenIcon uses to
 * stop xlink:href cycles, and GenerateContext writes the referring node's mask and transform onto
 * the element it finds.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Holds only static helpers and one per-thread field; an instance carries no state of its own.
    /// </summary>
    internal class Network
    {
        // Gradients already entered while following one xlink:href chain on this thread.
        [ThreadStatic]
        private static HashSet<XmlNode> visitedGradients;
        
        public Network()
        {
        }
        
        /// <summary>
        /// Resolves a url(#id) or #id reference held directly in attributeName on node (the cascade
        /// is not consulted) to an element inside a defs block, scanning the defs children of each
        /// ancestor. Any element kind matches; only the id is compared. Returns null when the
        /// attribute is absent or nothing matches.
        /// </summary>
        internal static XmlNode GenerateContext(XmlNode node, XmlName attributeName)
        {
            XmlNode result = null;
            XmlName idName = new XmlName("id");
            string text = null;
            if (node.Attributes.TryGetValue(attributeName, out text))
            {
                // Strips the wrapper by dropping the first four characters and the last one, so
                // url(#clip1) becomes #clip1, and the next step turns that into clip1.
                if (text.StartsWith("url("))
                {
                    text = text.Substring(4, text.Length - 5);
                }
                if (text.StartsWith("#"))
                {
                    text = text.Substring(1);
                }
                // Nearer ancestors are searched first, so an id in an inner defs shadows the same
                // id further out; the outer loop stops at the first ancestor that yields a match.
                for (XmlNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    int k = 0;
                    while (k < parent.ChildNodes.Count)
                    {
                        if (parent.ChildNodes[k].Name.Value == "defs")
                        {
                            XmlNode defs = parent.ChildNodes[k];
                            int i = 0;
                            while (i < defs.ChildNodes.Count)
                            {
                                string value = null;
                                // A child without an id leaves value null, which never equals the
                                // non-null reference text, so it is passed over.
                                defs.ChildNodes[i].Attributes.TryGetValue(idName, out value);
                                if (value == text)
                                {
                                    result = defs.ChildNodes[i];
                                    // This break leaves only the defs scan; k keeps advancing, so
                                    // if a later defs sibling under the same parent also holds the
                                    // id, that later element replaces the result.
                                    break;
                                }
                                i++;
                            }
                        }
                        k++;
                    }
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            XmlName maskName = new XmlName("mask");
            // The referring node's mask and transform are written onto the found element itself,
            // not onto a copy, so every later user of that shared element sees them, and any value
            // the element had is replaced.
            if (result != null && node.Attributes.ContainsKey(maskName))
            {
                result.Attributes[maskName] = node.Attributes[maskName];
            }
            XmlName transformName = new XmlName("transform");
            if (result != null && node.Attributes.ContainsKey(transformName))
            {
                result.Attributes[transformName] = node.Attributes[transformName];
            }
            return result;
        }
        
        /// <summary>
        /// Like GenerateContext, but reads the reference through the cascade in InsertQueue
        /// (attribute, style, class or element CSS on the node or an ancestor). Accepts only
        /// elements named elementName, found either as a direct child of an ancestor or inside an
        /// ancestor's defs. The found element is returned unchanged; ResolvePartition uses this
        /// with mask to locate a mask element.
        /// </summary>
        internal static XmlNode CloneServer(XmlNode node, XmlName attributeName, string elementName)
        {
            XmlNode result = null;
            XmlName idName = new XmlName("id");
            string text = InsertQueue(node, attributeName);
            // InsertQueue returns an empty string when the property is set nowhere, so this test
            // skips the whole search.
            if (!string.IsNullOrEmpty(text))
            {
                if (text.StartsWith("url("))
                {
                    text = text.Substring(4, text.Length - 5);
                }
                if (text.StartsWith("#"))
                {
                    text = text.Substring(1);
                }
                for (XmlNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    int i = 0;
                    while (i < parent.ChildNodes.Count)
                    {
                        // Direct children are checked before their defs contents, and id equality
                        // is exact and case-sensitive.
                        if (parent.ChildNodes[i].Name.Value == elementName)
                        {
                            string id = null;
                            parent.ChildNodes[i].Attributes.TryGetValue(idName, out id);
                            if (id == text)
                            {
                                result = parent.ChildNodes[i];
                                // Leaves the sibling loop at once, so a direct child matched here
                                // wins over anything in later siblings of this ancestor.
                                break;
                            }
                        }
                        if (parent.ChildNodes[i].Name.Value == "defs")
                        {
                            XmlNode defs = parent.ChildNodes[i];
                            int j = 0;
                            while (j < defs.ChildNodes.Count)
                            {
                                string value = null;
                                defs.ChildNodes[j].Attributes.TryGetValue(idName, out value);
                                if (defs.ChildNodes[j].Name.Value == elementName)
                                {
                                    if (value == text)
                                    {
                                        result = defs.ChildNodes[j];
                                        // Leaves only the defs loop; later siblings of this
                                        // ancestor are still scanned, and a later match overwrites
                                        // the result.
                                        break;
                                    }
                                }
                                j++;
                            }
                        }
                        i++;
                    }
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Finds the clipPath element whose id matches the reference held directly in attributeName
        /// on node, without the cascade. Search order and tie rules match CloneServer: ancestors
        /// nearest first, with both direct children and defs children checked, and a later defs
        /// match under the same ancestor replacing an earlier one.
        /// </summary>
        internal static XmlNode AddAddin(XmlNode node, XmlName attributeName)
        {
            XmlNode result = null;
            XmlName idName = new XmlName("id");
            string text = null;
            if (node.Attributes.TryGetValue(attributeName, out text))
            {
                if (text.StartsWith("url("))
                {
                    text = text.Substring(4, text.Length - 5);
                }
                if (text.StartsWith("#"))
                {
                    text = text.Substring(1);
                }
                for (XmlNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    int i = 0;
                    while (i < parent.ChildNodes.Count)
                    {
                        if (parent.ChildNodes[i].Name.Value == "clipPath")
                        {
                            string value = null;
                            parent.ChildNodes[i].Attributes.TryGetValue(idName, out value);
                            if (value == text)
                            {
                                result = parent.ChildNodes[i];
                                break;
                            }
                        }
                        if (parent.ChildNodes[i].Name.Value == "defs")
                        {
                            XmlNode defs = parent.ChildNodes[i];
                            int j = 0;
                            while (j < defs.ChildNodes.Count)
                            {
                                string value = null;
                                defs.ChildNodes[j].Attributes.TryGetValue(idName, out value);
                                if (defs.ChildNodes[j].Name.Value == "clipPath" && value == text)
                                {
                                    result = defs.ChildNodes[j];
                                    break;
                                }
                                j++;
                            }
                        }
                        i++;
                    }
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Loads the image named by attributeName on node, either from a base64 data URI or from a
        /// local PNG or JPEG file. Attaches a soft mask when the node's cascaded mask refers to a
        /// mask whose first child is a suitable image. Returns null for http references,
        /// unsupported formats, missing files or paths that resolve outside basePath.
        /// </summary>
        internal static PDFImage ResolvePartition(XmlNode node, XmlName attributeName, string basePath)
        {
            PDFImage pdfimage = null;
            string text = null;
            if (node.Attributes.TryGetValue(attributeName, out text))
            {
                // Any value beginning with data is treated as a data URI: the part before the
                // first comma is the media header and the rest is the payload. For example,
                // data:image/png;base64,AAAA gives the header data:image/png;base64.
                if (text.StartsWith("data"))
                {
                    int num = text.IndexOf(',');
                    if (num != -1)
                    {
                        string header = text.Substring(0, num);
                        string data = text.Substring(num + 1);
                        // Only base64 payloads are read; a header without base64 leaves the image
                        // null. Convert.FromBase64String throws a FormatException on a malformed
                        // payload, and nothing here catches it.
                        if (header.IndexOf("base64") != -1)
                        {
                            MemoryStream stream = new MemoryStream(Convert.FromBase64String(data));
                            // The format comes only from the media type in the header. image/jpg
                            // and image/jpeg both give a JPEG, and any other type returns null
                            // whatever the bytes are.
                            if (header.IndexOf("image/png") != -1)
                            {
                                pdfimage = new PDFPngImage(stream);
                            }
                            if (header.IndexOf("image/jpg") != -1 || header.IndexOf("image/jpeg") != -1)
                            {
                                pdfimage = new PDFJpegImage(stream);
                            }
                        }
                    }
                }
                else if (!text.StartsWith("http"))
                {
                    // Any value not starting with data or http is read as a file path. basePath is
                    // joined by plain concatenation, so it must end with its own separator: a base
                    // of images/ and logo.png give images/logo.png, while a base of images gives
                    // imageslogo.png.
                    if (basePath != null)
                    {
                        text = basePath + text;
                    }
                    // With a base path, the joined path must resolve, after GetFullPath
                    // normalisation, to somewhere under the base, so a reference such as
                    // ../other/pic.png that climbs above it is skipped. With no base path, the
                    // text is used as given, relative to the process's current directory.
                    if ((basePath == null || Network.IsWithinBase(text, basePath)) && File.Exists(text))
                    {
                        // The whole file is read into memory first, so the file handle is already
                        // closed before the image classes see the stream.
                        MemoryStream fileStream = new MemoryStream(File.ReadAllBytes(text));
                        // The extension test is case-sensitive, so photo.PNG or photo.JPG loads
                        // nothing and returns null.
                        if (text.EndsWith(".png"))
                        {
                            pdfimage = new PDFPngImage(fileStream);
                        }
                        if (text.EndsWith(".jpg") || text.EndsWith(".jpeg"))
                        {
                            pdfimage = new PDFJpegImage(fileStream);
                        }
                    }
                }
            }
            // The mask is looked up only once an image exists. It is found through the cascaded
            // mask property and must be a mask element whose first child is an image element.
            if (pdfimage != null)
            {
                XmlNode maskNode = CloneServer(node, new XmlName("mask"), "mask");
                if (maskNode != null && maskNode.ChildNodes.Count > 0 && maskNode.ChildNodes[0].Name.Value == "image")
                {
                    // The recursive call reads the mask image with the same attribute name and
                    // basePath, so the mask image follows the same data URI and file rules, and
                    // any mask reference of its own is resolved too.
                    PDFImage maskImage = ResolvePartition(maskNode.ChildNodes[0], attributeName, basePath);
                    // Only an 8-bit, single-component image becomes a soft mask. A colour mask
                    // image, or one of another depth, is dropped, and the base image is returned
                    // without a mask.
                    if (maskImage != null && maskImage.BitsPerComponent == 8 && maskImage.ColorSpace.ColorComponentCount == 1)
                    {
                        pdfimage.Mask = new PDFSoftMask(maskImage);
                    }
                }
            }
            return pdfimage;
        }
        
        /// <summary>
        /// Reports whether path, once made absolute, begins with the absolute form of basePath; an
        /// empty basePath stands for the current directory. Any exception from path normalisation,
        /// such as one caused by illegal characters, gives false, so the caller treats the file as
        /// unavailable.
        /// </summary>
        private static bool IsWithinBase(string path, string basePath)
        {
            try
            {
                string root = Path.GetFullPath(basePath.Length == 0 ? "." : basePath);
                // For the current directory a trailing separator is appended, so that a sibling
                // such as /work2 does not pass as lying inside /work. A non-empty basePath is
                // compared in the form GetFullPath gives it, with or without a trailing separator
                // as written.
                if (basePath.Length == 0 && !root.EndsWith(Path.DirectorySeparatorChar.ToString()) && !root.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(path);
                // Ordinal comparison is exact and case-sensitive, so a path spelled with different
                // case than the base is rejected even where the file system ignores case.
                return full.StartsWith(root, StringComparison.Ordinal);
            }
            catch (Exception)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Finds a linear or radial gradient by reference. The reference is the cascaded property,
        /// so it can also be given in style or CSS. If the gradient itself points to another one
        /// through xlink:href, that chain is followed recursively.
        /// </summary>
        internal static XmlNode OpenIcon(XmlNode node, XmlName attributeName)
        {
            XmlNode result = null;
            XmlName idName = new XmlName("id");
            string text = Network.InsertQueue(node, attributeName);
            // InsertQueue never returns null, so an unset property is the empty string and skips
            // the search.
            if (text.Length > 0)
            {
                if (text.StartsWith("url("))
                {
                    text = text.Substring(4, text.Length - 5);
                }
                if (text.StartsWith("#"))
                {
                    text = text.Substring(1);
                }
                for (XmlNode parent = node.ParentNode; parent != null; parent = parent.ParentNode)
                {
                    int k = 0;
                    while (k < parent.ChildNodes.Count)
                    {
                        // Direct children of an ancestor are checked for either gradient element
                        // before its defs block is scanned.
                        if (parent.ChildNodes[k].Name.Value == "linearGradient" || parent.ChildNodes[k].Name.Value == "radialGradient")
                        {
                            string value = null;
                            parent.ChildNodes[k].Attributes.TryGetValue(idName, out value);
                            if (value == text)
                            {
                                result = parent.ChildNodes[k];
                                break;
                            }
                        }
                        if (parent.ChildNodes[k].Name.Value == "defs")
                        {
                            XmlNode defs = parent.ChildNodes[k];
                            for (int i = 0; i < defs.ChildNodes.Count; i++)
                            {
                                string value = null;
                                defs.ChildNodes[i].Attributes.TryGetValue(idName, out value);
                                if (defs.ChildNodes[i].Name.Value == "linearGradient" || defs.ChildNodes[i].Name.Value == "radialGradient")
                                {
                                    if (value == text)
                                    {
                                        result = defs.ChildNodes[i];
                                        // This break leaves only the defs loop; k continues, so a
                                        // matching gradient in a later sibling of the same
                                        // ancestor replaces this one.
                                        break;
                                    }
                                }
                            }
                        }
                        k++;
                    }
                    if (result != null)
                    {
                        break;
                    }
                }
            }
            if (result != null)
            {
                XmlName hrefName = new XmlName("xlink:href");
                if (result.Attributes.ContainsKey(hrefName))
                {
                    // Only the call that finds no set owns it; nested calls reuse it. Example:
                    // chain A to B to C, with C pointing back to A. A, B and C are added on the
                    // way down; when C's href leads back to A, adding A fails, so that innermost
                    // call returns A as found. Each level then overlays its own geometry on the
                    // way back up.
                    bool outermost = Network.visitedGradients == null;
                    if (outermost)
                    {
                        Network.visitedGradients = new HashSet<XmlNode>();
                    }
                    XmlNode referenced = null;
                    try
                    {
                        // Add returns false for a gradient already on the chain, which ends the
                        // recursion with no merge at that level.
                        referenced = Network.visitedGradients.Add(result) ? OpenIcon(result, hrefName) : null;
                    }
                    finally
                    {
                        // The finally clears the set even when the recursion throws, so the next
                        // lookup on this thread starts fresh.
                        if (outermost)
                        {
                            Network.visitedGradients = null;
                        }
                    }
                    if (referenced != null)
                    {
                        // Geometry and units set on the referring gradient are copied onto a copy
                        // of the referenced gradient, overriding its own. Its stops stay as they
                        // are. The shared target element itself is left unchanged.
                        XmlNode merged = new XmlNode(referenced.Name);
                        merged.Document = referenced.Document;
                        merged.Attributes = new Dictionary<XmlName, string>(referenced.Attributes);
                        // ChildNodes is the same list object as on the referenced gradient, so
                        // adding or removing stops through merged changes the referenced element's
                        // children as well.
                        merged.ChildNodes = referenced.ChildNodes;
                        // Only these geometry and unit attributes pass from the referring
                        // gradient. Any other attribute on it, and its own children, are not
                        // carried onto merged.
                        Network.ResolveDisk(result, merged, new string[]
                        {
                            "gradientUnits",
                            "x1",
                            "y1",
                            "x2",
                            "y2",
                            "cx",
                            "cy",
                            "r",
                            "fx",
                            "fy"
                        });
                        // The merged copy is returned, not the one first found. If the href
                        // cannot be resolved, the gradient first found is kept.
                        result = merged;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Copies each listed attribute that source has onto target, replacing target's value;
        /// names absent from source leave target's value, if any, in place. Example: source has
        /// only x1=0.2 and target has x1=0 and y1=0.5, giving x1=0.2 and y1=0.5.
        /// </summary>
        private static void ResolveDisk(XmlNode source, XmlNode target, string[] attributeNames)
        {
            for (int i = 0; i < attributeNames.Length; i++)
            {
                XmlName name = new XmlName(attributeNames[i]);
                if (source.Attributes.ContainsKey(name))
                {
                    target.Attributes[name] = source.Attributes[name];
                }
            }
        }
        
        /// <summary>
        /// Turns a gradient reference into a pattern colour. Returns defaultColor when nothing
        /// resolves, the gradient has no stops or the element is neither gradient type.
        /// </summary>
        internal static PDFColor ClearEditor(XmlNode node, XmlName attributeName, PDFDisplayRectangle bounds, PDFColor defaultColor)
        {
            PDFColor result = defaultColor;
            XmlNode gradient = Network.OpenIcon(node, attributeName);
            // The node may be a merged copy from OpenIcon, so its children are the stops of the
            // gradient reached at the end of an xlink:href chain. When nothing resolves, a null
            // defaultColor, as BuildTextFile passes, comes back as null, which later means no pen
            // or brush.
            if (gradient != null && gradient.ChildNodes.Count > 0)
            {
                if (gradient.Name.Value == "linearGradient")
                {
                    result = Network.UncheckForm(gradient, bounds);
                }
                if (gradient.Name.Value == "radialGradient")
                {
                    result = Network.AddProcess(gradient, bounds);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Builds an axial shading. The defaults place it on the horizontal from (0,0) to (1,0). In
        /// objectBoundingBox units, fractions map onto bounds, and a percentage is a hundredth of
        /// one. For example, with Left 10 and Width 100, an x2 of 0.5 or 50% becomes 60.
        /// </summary>
        private static PDFColor UncheckForm(XmlNode gradient, PDFDisplayRectangle bounds)
        {
            bool isPercent;
            // Each coordinate goes through ResolveContext, which applies any cm, mm, in or pc
            // scaling before the percent division. A missing attribute keeps its default, and
            // isPercent then comes back false.
            double x1 = Network.ChangeMemory(gradient, new XmlName("x1"), 0.0, out isPercent) / (isPercent ? 100.0 : 1.0);
            double y1 = Network.ChangeMemory(gradient, new XmlName("y1"), 0.0, out isPercent) / (isPercent ? 100.0 : 1.0);
            double x2 = Network.ChangeMemory(gradient, new XmlName("x2"), 1.0, out isPercent) / (isPercent ? 100.0 : 1.0);
            double y2 = Network.ChangeMemory(gradient, new XmlName("y2"), 0.0, out isPercent) / (isPercent ? 100.0 : 1.0);
            string units = "objectBoundingBox";
            // TryGetValue sets units to null on a miss, hence the reset to the default. Any other
            // value, such as userSpaceOnUse, leaves the coordinates as parsed.
            if (!gradient.Attributes.TryGetValue(new XmlName("gradientUnits"), out units))
            {
                units = "objectBoundingBox";
            }
            if (units == "objectBoundingBox")
            {
                x1 = bounds.Left + bounds.Width * x1;
                y1 = bounds.Top + bounds.Height * y1;
                x2 = bounds.Left + bounds.Width * x2;
                y2 = bounds.Top + bounds.Height * y2;
            }
            PDFFunction function = Network.ConnectQueue(gradient);
            // ExtendStart and ExtendEnd carry the end colours beyond the axis, so areas before the
            // start point and after the end point are painted flat in those colours.
            return new PDFPatternColor(new PDFPatternColorSpace(new PDFShadingPattern(new PDFAxialShading
            {
                ExtendStart = true,
                ExtendEnd = true,
                ColorSpace = new PDFRgbColorSpace(),
                Function = function,
                StartPoint = new PDFPoint(x1, y1),
                EndPoint = new PDFPoint(x2, y2)
            })));
        }
        
        /// <summary>
        /// Builds a radial shading in which a zero-radius start circle at the focal point grows
        /// into the end circle at the centre. The defaults put centre and focus at the middle of
        /// the box, with a radius of half its width.
        /// </summary>
        private static PDFColor AddProcess(XmlNode gradient, PDFDisplayRectangle bounds)
        {
            double cx = Network.ChangeMemory(gradient, new XmlName("cx"), 0.5);
            double cy = Network.ChangeMemory(gradient, new XmlName("cy"), 0.5);
            double radius = Network.ChangeMemory(gradient, new XmlName("r"), 0.5);
            // fx and fy default to the raw cx and cy before mapping, so an unset focus still
            // coincides with the centre after the shared objectBoundingBox mapping below.
            double fx = Network.ChangeMemory(gradient, new XmlName("fx"), cx);
            double fy = Network.ChangeMemory(gradient, new XmlName("fy"), cy);
            string units = "objectBoundingBox";
            if (!gradient.Attributes.TryGetValue(new XmlName("gradientUnits"), out units))
            {
                units = "objectBoundingBox";
            }
            if (units == "objectBoundingBox")
            {
                cx = bounds.Left + bounds.Width * cx;
                cy = bounds.Top + bounds.Height * cy;
                // The radius scales by Width alone, so on non-square bounds the circle follows the
                // width. With Width 200, Height 100 and r 0.5 it becomes 100, reaching past the
                // top and bottom edges.
                radius = bounds.Width * radius;
                fx = bounds.Left + bounds.Width * fx;
                fy = bounds.Top + bounds.Height * fy;
            }
            PDFFunction function = Network.ConnectQueue(gradient);
            return new PDFPatternColor(new PDFPatternColorSpace(new PDFShadingPattern(new PDFRadialShading
            {
                ExtendStart = true,
                ExtendEnd = true,
                ColorSpace = new PDFRgbColorSpace(),
                Function = function,
                StartCircleCenter = new PDFPoint(fx, fy),
                StartCircleRadius = 0.0,
                EndCircleCenter = new PDFPoint(cx, cy),
                EndCircleRadius = radius
            })));
        }
        
        /// <summary>
        /// Builds a 0..1 colour function from the gradient's children, which are treated as stops.
        /// Percent offsets are divided by 100, so "50%" becomes 0.5. ClearEditor passes only
        /// gradients with at least one child, so offsets[0] exists.
        /// </summary>
        private static PDFFunction ConnectQueue(XmlNode gradient)
        {
            PDFFunction result = null;
            List<double> offsets = new List<double>();
            List<PDFColor> colors = new List<PDFColor>();
            bool isPercent = false;
            // Every child is read as a stop, whatever its element name. Offsets are taken in
            // document order and are neither sorted nor clamped, and isPercent is refreshed for
            // each stop.
            for (int i = 0; i < gradient.ChildNodes.Count; i++)
            {
                XmlNode stop = gradient.ChildNodes[i];
                double offset = Network.ChangeMemory(stop, new XmlName("offset"), 0.0, out isPercent);
                if (isPercent)
                {
                    offset /= 100.0;
                }
                offsets.Add(offset);
                // stop-color is read from the stop's own attribute only, not from style or CSS; a
                // missing value or unrecognised keyword falls back to black.
                PDFColor color = Network.UnregisterDisk(stop, new XmlName("stop-color"), PDFRgbColor.Black);
                colors.Add(color);
            }
            // Padding makes the function cover the whole 0..1 domain. Stops at 0.2 and 0.8 become
            // offsets 0, 0.2, 0.8 and 1, with colours first, first, second and second, so both
            // ends are flat.
            if (offsets[0] > 0.0)
            {
                offsets.Insert(0, 0.0);
                colors.Insert(0, colors[0]);
            }
            if (offsets[offsets.Count - 1] < 1.0)
            {
                offsets.Add(1.0);
                colors.Add(colors[colors.Count - 1]);
            }
            // Exactly two offsets mean one colour run over the whole domain, so a single linear
            // function with exponent 1 is enough. This happens with stops at 0 and 1, or with one
            // stop at 0 padded out to 0 and 1.
            if (offsets.Count == 2)
            {
                PDFExponentialFunction function = new PDFExponentialFunction();
                function.Exponent = 1.0;
                function.Domain = new double[]
                {
                    0.0,
                    1.0
                };
                function.C0 = colors[0].InsertQueue;
                function.C1 = colors[1].InsertQueue;
                result = function;
            }
            else
            {
                // Otherwise, one linear piece is stitched for each adjacent pair of colours: n
                // colours give n-1 pieces, and each piece receives its own 0..1 input through the
                // encode pairs.
                PDFStitchingFunction stitching = new PDFStitchingFunction();
                stitching.Domain = new double[]
                {
                    0.0,
                    1.0
                };
                List<double> encode = new List<double>();
                for (int j = 0; j < colors.Count - 1; j++)
                {
                    PDFExponentialFunction segment = new PDFExponentialFunction();
                    segment.Exponent = 1.0;
                    segment.Domain = new double[]
                    {
                        0.0,
                        1.0
                    };
                    segment.C0 = colors[j].InsertQueue;
                    segment.C1 = colors[j + 1].InsertQueue;
                    stitching.Functions.Add(segment);
                    encode.Add(0.0);
                    encode.Add(1.0);
                }
                stitching.Encode = encode.ToArray();
                // The stitching bounds are the interior break points only. Dropping the padded 0
                // and 1 from 0, 0.2, 0.8, 1 leaves 0.2 and 0.8, one fewer than the three pieces,
                // as a stitching function requires.
                offsets.RemoveAt(offsets.Count - 1);
                offsets.RemoveAt(0);
                stitching.Bounds = offsets.ToArray();
                result = stitching;
            }
            return result;
        }
        
        /// <summary>
        /// Resolves cascaded paint and line style for node into a pen and brush; strokeName and
        /// fillName choose which properties hold the paint. Either output is null when its paint is
        /// none or unresolved. The brush is also null when fill-opacity is 0, and the pen when the
        /// width is 0. bounds is used only to place gradient paints.
        /// </summary>
        internal static void BuildTextFile(XmlNode node, XmlName strokeName, XmlName fillName, PDFDisplayRectangle bounds, out PDFPen pen, out PDFBrush brush)
        {
            PDFColor strokeColor = null;
            string strokeText = InsertQueue(node, strokeName);
            // A value starting with url is a gradient reference, and with a null default an
            // unresolved one leaves the stroke null. Anything else parses as a colour with a null
            // default, including an unset stroke, so only an explicit colour gives a pen.
            if (strokeText.StartsWith("url"))
            {
                strokeColor = ClearEditor(node, strokeName, bounds, null);
            }
            else
            {
                strokeColor = CleanProject(strokeText, null);
            }
            // stroke-width is read through the same cascade as the paint, so a width set on a
            // group applies to its children.
            string widthText = InsertQueue(node, new XmlName("stroke-width"));
            double strokeWidth = 1.0;
            if (widthText.Length > 0)
            {
                // The two-argument ResolveContext converts units such as 2mm or 1in to points;
                // unparseable text gives 0, which suppresses the pen below.
                strokeWidth = Network.ResolveContext(widthText, strokeWidth);
            }
            string capText = InsertQueue(node, new XmlName("stroke-linecap"));
            PDFLineCap lineCap = PDFLineCap.Flat;
            if (capText.Length > 0)
            {
                // Unknown keywords keep the default, and butt maps to Flat simply by keeping it.
                lineCap = Network.ConnectResource(capText, lineCap);
            }
            string joinText = InsertQueue(node, new XmlName("stroke-linejoin"));
            PDFLineJoin lineJoin = PDFLineJoin.Miter;
            if (joinText.Length > 0)
            {
                lineJoin = Network.HideActivator(joinText, lineJoin);
            }
            string dashOffsetText = InsertQueue(node, new XmlName("stroke-dashoffset"));
            double dashOffset = 0.0;
            if (dashOffsetText.Length > 0)
            {
                // Parsed as a bare number with no unit handling; on failure TryParse leaves 0.
                double.TryParse(dashOffsetText, NumberStyles.Float, CultureInfo.InvariantCulture, out dashOffset);
            }
            string dashArrayText = InsertQueue(node, new XmlName("stroke-dasharray"));
            double[] dashPattern = null;
            if (dashArrayText.Length > 0)
            {
                List<double> dashes = new List<double>(8);
                // Dash values are split on commas and spaces. Parts that fail to parse are dropped.
                // An input with no valid numbers gives an empty pattern.
                string[] parts = dashArrayText.Split(new char[]
                {
                    ',',
                    ' '
                }, StringSplitOptions.RemoveEmptyEntries);
                double dash = 0.0;
                for (int i = 0; i < parts.Length; i++)
                {
                    if (double.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out dash))
                    {
                        dashes.Add(dash);
                    }
                }
                dashPattern = dashes.ToArray();
            }
            PDFColor fillColor = PDFRgbColor.Black;
            string fillText = InsertQueue(node, fillName);
            // Fill starts from black: an unset fill parses to black, while none or an unresolved
            // url gives null and therefore no brush.
            if (fillText.StartsWith("url"))
            {
                fillColor = ClearEditor(node, fillName, bounds, null);
            }
            else
            {
                fillColor = CleanProject(fillText, PDFRgbColor.Black);
            }
            string opacityText = InsertQueue(node, new XmlName("fill-opacity"));
            double fillOpacity = 1.0;
            // An unparseable opacity counts as fully opaque. Only exactly 0 changes the result, by
            // dropping the brush; other values, such as 0.5, leave the brush as built.
            if (opacityText.Length > 0 && !double.TryParse(opacityText, NumberStyles.Float, CultureInfo.InvariantCulture, out fillOpacity))
            {
                fillOpacity = 1.0;
            }
            if (fillOpacity == 0.0)
            {
                fillColor = null;
            }
            // Pattern colours, which come from gradients, need the pattern brush type; a colour in
            // any other colour space takes a plain brush.
            brush = ((fillColor != null) ? ((fillColor.ColorSpace.Type != PDFColorSpaceType.Pattern) ? new PDFBrush(fillColor) : new PDFPatternBrush(fillColor as PDFPatternColor)) : null);
            PDFPen strokePen;
            // A zero stroke-width suppresses the pen just as a missing stroke colour does.
            if (strokeColor != null && strokeWidth != 0.0)
            {
                strokePen = ((strokeColor.ColorSpace.Type != PDFColorSpaceType.Pattern) ? new PDFPen(strokeColor, strokeWidth) : new PDFPatternPen(strokeColor as PDFPatternColor, strokeWidth));
            }
            else
            {
                strokePen = null;
            }
            pen = strokePen;
            // Line style settings apply only when a pen exists. dashPattern stays null when no
            // dash array was given, and is an empty array when one was given with no valid
            // numbers.
            if (pen != null)
            {
                pen.LineCap = lineCap;
                pen.LineJoin = lineJoin;
                pen.DashOffset = dashOffset;
                pen.DashPattern = dashPattern;
            }
        }
        
        /// <summary>
        /// Maps a stroke-linecap keyword onto PDFLineCap. butt and any unknown text return
        /// defaultCap unchanged, so the caller's default stands in for butt. Matching is exact and
        /// case-sensitive.
        /// </summary>
        internal static PDFLineCap ConnectResource(string value, PDFLineCap defaultCap)
        {
            if (!(value == "butt"))
            {
                if (!(value == "round"))
                {
                    if (value == "square")
                    {
                        defaultCap = PDFLineCap.Square;
                    }
                }
                else
                {
                    defaultCap = PDFLineCap.Round;
                }
            }
            return defaultCap;
        }
        
        /// <summary>
        /// Maps a stroke-linejoin keyword onto PDFLineJoin. miter and any unknown text return
        /// defaultJoin unchanged, and matching is exact and case-sensitive.
        /// </summary>
        internal static PDFLineJoin HideActivator(string value, PDFLineJoin defaultJoin)
        {
            if (!(value == "miter"))
            {
                if (!(value == "round"))
                {
                    if (value == "bevel")
                    {
                        defaultJoin = PDFLineJoin.Bevel;
                    }
                }
                else
                {
                    defaultJoin = PDFLineJoin.Round;
                }
            }
            return defaultJoin;
        }
        
        /// <summary>
        /// Short form that passes 0.0 as the fallback and drops the percent flag. The result does
        /// not depend on defaultValue, and 12 and 12% both give 12.
        /// </summary>
        internal static double ResolveContext(string value, double defaultValue)
        {
            bool flag;
            return Network.ResolveContext(value, 0.0, out flag);
        }
        
        /// <summary>
        /// Parses a length into points. cm, mm, in and pc are converted; pt, px and em are
        /// stripped and left unscaled. A "%" suffix is only reported, and the number is left
        /// unscaled. For example, "2.54cm" gives 72. Because TryParse zeroes its output on
        /// failure, bad input gives 0, not the default.
        /// </summary>
        internal static double ResolveContext(string value, double defaultValue, out bool isPercent)
        {
            isPercent = false;
            double result = defaultValue;
            double factor = 1.0;
            value = value.Trim();
            // The percent sign is stripped before unit suffixes, so 50% reads as 50 with isPercent
            // set, and callers divide by 100 themselves.
            if (value.EndsWith("%"))
            {
                isPercent = true;
                value = value.Substring(0, value.Length - 1);
            }
            if (value.EndsWith("cm"))
            {
                // 72 / 2.54 points per centimetre; 10cm gives about 283.46.
                factor = 28.346456692913385;
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("mm"))
            {
                // 72 / 25.4 points per millimetre; 25.4mm gives 72.
                factor = 2.834645669291339;
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("in"))
            {
                factor = 72.0;
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("pc"))
            {
                // One pica is 12 points, so 6pc gives 72.
                factor = 12.0;
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("pt") || value.EndsWith("px") || value.EndsWith("em"))
            {
                // These units count as one point each, so 16px and 16em both give 16, with no font
                // or resolution scaling.
                value = value.Substring(0, value.Length - 2);
            }
            // NumberStyles.Float with the invariant culture accepts a dot decimal point, an
            // exponent and surrounding whitespace; a comma decimal such as 1,5 fails and gives 0.
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);
            return result * factor;
        }
        
        /// <summary>
        /// Reads a length from node's own attribute, without the cascade, and discards the percent
        /// flag. A missing attribute returns defaultValue, while a present but unparseable one
        /// gives 0.
        /// </summary>
        internal static double ChangeMemory(XmlNode node, XmlName attributeName, double defaultValue)
        {
            bool flag = false;
            return Network.ChangeMemory(node, attributeName, defaultValue, out flag);
        }
        
        /// <summary>
        /// The attribute is parsed only when it exists, so isPercent stays false for a missing one,
        /// and callers divide by 100 only for an explicit percent value.
        /// </summary>
        internal static double ChangeMemory(XmlNode node, XmlName attributeName, double defaultValue, out bool isPercent)
        {
            isPercent = false;
            double result = defaultValue;
            string text = null;
            if (node.Attributes.TryGetValue(attributeName, out text))
            {
                result = Network.ResolveContext(text, defaultValue, out isPercent);
            }
            return result;
        }
        
        /// <summary>
        /// Parses a colour from node's own attribute, not the cascade. A missing attribute returns
        /// defaultColor. A present one goes through CleanProject with the same default, so none
        /// gives null and an unrecognised keyword gives defaultColor.
        /// </summary>
        internal static PDFColor UnregisterDisk(XmlNode node, XmlName attributeName, PDFColor defaultColor)
        {
            PDFColor result = defaultColor;
            string text = null;
            if (node.Attributes.TryGetValue(attributeName, out text))
            {
                result = Network.CleanProject(text, result);
            }
            return result;
        }
        
        /// <summary>
        /// Parses a colour value: none, #rgb or #rrggbb hex, rgb(r,g,b) integers, or an exact
        /// lowercase colour keyword. none returns null, while empty, whitespace-only or
        /// unrecognised text returns defaultColor. Prefix and keyword matching are case-sensitive,
        /// so Red or RGB(...) fall back to the default.
        /// </summary>
        internal static PDFColor CleanProject(string value, PDFColor defaultColor)
        {
            PDFColor result = defaultColor;
            value = value.Trim();
            if (value == "none")
            {
                result = null;
            }
            else if (value != "")
            {
                if (value.StartsWith("#"))
                {
                    int red = 0;
                    int green = 0;
                    int blue = 0;
                    int digits = 1;
                    // Only a seven-character value uses two digits per channel. Any other length
                    // reads one digit each from the first three after #, so #abcd reads a, b and c
                    // and ignores d.
                    if (value.Length == 7)
                    {
                        digits = 2;
                    }
                    // A channel that fails to parse as hex is left at 0 by TryParse, so #zz0000
                    // gives black.
                    int.TryParse(value.Substring(1, digits), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out red);
                    int.TryParse(value.Substring(1 + digits, digits), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out green);
                    int.TryParse(value.Substring(1 + 2 * digits, digits), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out blue);
                    // Single digits are doubled by n*16+n: #abc gives 0xAA, 0xBB and 0xCC, that is
                    // 170, 187 and 204.
                    if (digits == 1)
                    {
                        red = red * 16 + red;
                        green = green * 16 + green;
                        blue = blue * 16 + blue;
                    }
                    result = new PDFRgbColor((byte)red, (byte)green, (byte)blue);
                }
                else if (value.StartsWith("rgb"))
                {
                    // The rgb prefix and every parenthesis are removed before splitting on commas.
                    // rgb(255, 128, 0) yields 255, 128 and 0, because integer parsing allows the
                    // surrounding spaces.
                    value = value.Substring(3);
                    value = value.Replace("(", "");
                    value = value.Replace(")", "");
                    string[] array = value.Split(new char[]
                    {
                        ','
                    }, StringSplitOptions.RemoveEmptyEntries);
                    // Anything other than exactly three parts keeps defaultColor; rgba with four
                    // values is one example.
                    if (array.Length == 3)
                    {
                        int red = 0;
                        int green = 0;
                        int blue = 0;
                        // Integer parsing rejects percentages and decimals, leaving that channel
                        // at 0. The byte cast then wraps out-of-range values in unchecked context,
                        // so 256 becomes 0 and -1 becomes 255.
                        int.TryParse(array[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out red);
                        int.TryParse(array[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out green);
                        int.TryParse(array[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out blue);
                        result = new PDFRgbColor((byte)red, (byte)green, (byte)blue);
                    }
                }
                else if (value == "aliceblue")
                {
                    // The keyword chain from here is an exact-match lookup; a name not listed,
                    // such as transparent, leaves defaultColor. Alternate spellings like gray and
                    // grey, or aqua and cyan, map to identical values.
                    result = new PDFRgbColor(240, 248, byte.MaxValue);
                }
                else if (value == "antiquewhite")
                {
                    result = new PDFRgbColor(250, 235, 215);
                }
                else if (value == "aqua")
                {
                    result = new PDFRgbColor(0, byte.MaxValue, byte.MaxValue);
                }
                else if (value == "aquamarine")
                {
                    result = new PDFRgbColor(127, byte.MaxValue, 212);
                }
                else if (value == "azure")
                {
                    result = new PDFRgbColor(240, byte.MaxValue, byte.MaxValue);
                }
                else if (value == "beige")
                {
                    result = new PDFRgbColor(245, 245, 220);
                }
                else if (value == "bisque")
                {
                    result = new PDFRgbColor(byte.MaxValue, 228, 196);
                }
                else if (value == "black")
                {
                    result = new PDFRgbColor(0, 0, 0);
                }
                else if (value == "blanchedalmond")
                {
                    result = new PDFRgbColor(byte.MaxValue, 235, 205);
                }
                else if (value == "blue")
                {
                    result = new PDFRgbColor(0, 0, byte.MaxValue);
                }
                else if (value == "blueviolet")
                {
                    result = new PDFRgbColor(138, 43, 226);
                }
                else if (value == "brown")
                {
                    result = new PDFRgbColor(165, 42, 42);
                }
                else if (value == "burlywood")
                {
                    result = new PDFRgbColor(222, 184, 135);
                }
                else if (value == "cadetblue")
                {
                    result = new PDFRgbColor(95, 158, 160);
                }
                else if (value == "chartreuse")
                {
                    result = new PDFRgbColor(127, byte.MaxValue, 0);
                }
                else if (value == "chocolate")
                {
                    result = new PDFRgbColor(210, 105, 30);
                }
                else if (value == "coral")
                {
                    result = new PDFRgbColor(byte.MaxValue, 127, 80);
                }
                else if (value == "cornflowerblue")
                {
                    result = new PDFRgbColor(100, 149, 237);
                }
                else if (value == "cornsilk")
                {
                    result = new PDFRgbColor(byte.MaxValue, 248, 220);
                }
                else if (value == "crimson")
                {
                    result = new PDFRgbColor(220, 20, 60);
                }
                else if (value == "cyan")
                {
                    result = new PDFRgbColor(0, byte.MaxValue, byte.MaxValue);
                }
                else if (value == "darkblue")
                {
                    result = new PDFRgbColor(0, 0, 139);
                }
                else if (value == "darkcyan")
                {
                    result = new PDFRgbColor(0, 139, 139);
                }
                else if (value == "darkgoldenrod")
                {
                    result = new PDFRgbColor(184, 134, 11);
                }
                else if (value == "darkgray")
                {
                    result = new PDFRgbColor(169, 169, 169);
                }
                else if (value == "darkgreen")
                {
                    result = new PDFRgbColor(0, 100, 0);
                }
                else if (value == "darkgrey")
                {
                    result = new PDFRgbColor(169, 169, 169);
                }
                else if (value == "darkkhaki")
                {
                    result = new PDFRgbColor(189, 183, 107);
                }
                else if (value == "darkmagenta")
                {
                    result = new PDFRgbColor(139, 0, 139);
                }
                else if (value == "darkolivegreen")
                {
                    result = new PDFRgbColor(85, 107, 47);
                }
                else if (value == "darkorange")
                {
                    result = new PDFRgbColor(byte.MaxValue, 140, 0);
                }
                else if (value == "darkorchid")
                {
                    result = new PDFRgbColor(153, 50, 204);
                }
                else if (value == "darkred")
                {
                    result = new PDFRgbColor(139, 0, 0);
                }
                else if (value == "darksalmon")
                {
                    result = new PDFRgbColor(233, 150, 122);
                }
                else if (value == "darkseagreen")
                {
                    result = new PDFRgbColor(143, 188, 143);
                }
                else if (value == "darkslateblue")
                {
                    result = new PDFRgbColor(72, 61, 139);
                }
                else if (value == "darkslategray")
                {
                    result = new PDFRgbColor(47, 79, 79);
                }
                else if (value == "darkslategrey")
                {
                    result = new PDFRgbColor(47, 79, 79);
                }
                else if (value == "darkturquoise")
                {
                    result = new PDFRgbColor(0, 206, 209);
                }
                else if (value == "darkviolet")
                {
                    result = new PDFRgbColor(148, 0, 211);
                }
                else if (value == "deeppink")
                {
                    result = new PDFRgbColor(byte.MaxValue, 20, 147);
                }
                else if (value == "deepskyblue")
                {
                    result = new PDFRgbColor(0, 191, byte.MaxValue);
                }
                else if (value == "dimgray")
                {
                    result = new PDFRgbColor(105, 105, 105);
                }
                else if (value == "dimgrey")
                {
                    result = new PDFRgbColor(105, 105, 105);
                }
                else if (value == "dodgerblue")
                {
                    result = new PDFRgbColor(30, 144, byte.MaxValue);
                }
                else if (value == "firebrick")
                {
                    result = new PDFRgbColor(178, 34, 34);
                }
                else if (value == "floralwhite")
                {
                    result = new PDFRgbColor(byte.MaxValue, 250, 240);
                }
                else if (value == "forestgreen")
                {
                    result = new PDFRgbColor(34, 139, 34);
                }
                else if (value == "fuchsia")
                {
                    result = new PDFRgbColor(byte.MaxValue, 0, byte.MaxValue);
                }
                else if (value == "gainsboro")
                {
                    result = new PDFRgbColor(220, 220, 220);
                }
                else if (value == "ghostwhite")
                {
                    result = new PDFRgbColor(248, 248, byte.MaxValue);
                }
                else if (value == "gold")
                {
                    result = new PDFRgbColor(byte.MaxValue, 215, 0);
                }
                else if (value == "goldenrod")
                {
                    result = new PDFRgbColor(218, 165, 32);
                }
                else if (value == "gray")
                {
                    result = new PDFRgbColor(128, 128, 128);
                }
                else if (value == "green")
                {
                    result = new PDFRgbColor(0, 128, 0);
                }
                else if (value == "greenyellow")
                {
                    result = new PDFRgbColor(173, byte.MaxValue, 47);
                }
                else if (value == "grey")
                {
                    result = new PDFRgbColor(128, 128, 128);
                }
                else if (value == "honeydew")
                {
                    result = new PDFRgbColor(240, byte.MaxValue, 240);
                }
                else if (value == "hotpink")
                {
                    result = new PDFRgbColor(byte.MaxValue, 105, 180);
                }
                else if (value == "indianred")
                {
                    result = new PDFRgbColor(205, 92, 92);
                }
                else if (value == "indigo")
                {
                    result = new PDFRgbColor(75, 0, 130);
                }
                else if (value == "ivory")
                {
                    result = new PDFRgbColor(byte.MaxValue, byte.MaxValue, 240);
                }
                else if (value == "khaki")
                {
                    result = new PDFRgbColor(240, 230, 140);
                }
                else if (value == "lavender")
                {
                    result = new PDFRgbColor(230, 230, 250);
                }
                else if (value == "lavenderblush")
                {
                    result = new PDFRgbColor(byte.MaxValue, 240, 245);
                }
                else if (value == "lawngreen")
                {
                    result = new PDFRgbColor(124, 252, 0);
                }
                else if (value == "lemonchiffon")
                {
                    result = new PDFRgbColor(byte.MaxValue, 250, 205);
                }
                else if (value == "lightblue")
                {
                    result = new PDFRgbColor(173, 216, 230);
                }
                else if (value == "lightcoral")
                {
                    result = new PDFRgbColor(240, 128, 128);
                }
                else if (value == "lightcyan")
                {
                    result = new PDFRgbColor(224, byte.MaxValue, byte.MaxValue);
                }
                else if (value == "lightgoldenrodyellow")
                {
                    result = new PDFRgbColor(250, 250, 210);
                }
                else if (value == "lightgray")
                {
                    result = new PDFRgbColor(211, 211, 211);
                }
                else if (value == "lightgreen")
                {
                    result = new PDFRgbColor(144, 238, 144);
                }
                else if (value == "lightgrey")
                {
                    result = new PDFRgbColor(211, 211, 211);
                }
                else if (value == "lightpink")
                {
                    result = new PDFRgbColor(byte.MaxValue, 182, 193);
                }
                else if (value == "lightsalmon")
                {
                    result = new PDFRgbColor(byte.MaxValue, 160, 122);
                }
                else if (value == "lightseagreen")
                {
                    result = new PDFRgbColor(32, 178, 170);
                }
                else if (value == "lightskyblue")
                {
                    result = new PDFRgbColor(135, 206, 250);
                }
                else if (value == "lightslategray")
                {
                    result = new PDFRgbColor(119, 136, 153);
                }
                else if (value == "lightslategrey")
                {
                    result = new PDFRgbColor(119, 136, 153);
                }
                else if (value == "lightsteelblue")
                {
                    result = new PDFRgbColor(176, 196, 222);
                }
                else if (value == "lightyellow")
                {
                    result = new PDFRgbColor(byte.MaxValue, byte.MaxValue, 224);
                }
                else if (value == "lime")
                {
                    result = new PDFRgbColor(0, byte.MaxValue, 0);
                }
                else if (value == "limegreen")
                {
                    result = new PDFRgbColor(50, 205, 50);
                }
                else if (value == "linen")
                {
                    result = new PDFRgbColor(250, 240, 230);
                }
                else if (value == "magenta")
                {
                    result = new PDFRgbColor(byte.MaxValue, 0, byte.MaxValue);
                }
                else if (value == "maroon")
                {
                    result = new PDFRgbColor(128, 0, 0);
                }
                else if (value == "mediumaquamarine")
                {
                    result = new PDFRgbColor(102, 205, 170);
                }
                else if (value == "mediumblue")
                {
                    result = new PDFRgbColor(0, 0, 205);
                }
                else if (value == "mediumorchid")
                {
                    result = new PDFRgbColor(186, 85, 211);
                }
                else if (value == "mediumpurple")
                {
                    result = new PDFRgbColor(147, 112, 219);
                }
                else if (value == "mediumseagreen")
                {
                    result = new PDFRgbColor(60, 179, 113);
                }
                else if (value == "mediumslateblue")
                {
                    result = new PDFRgbColor(123, 104, 238);
                }
                else if (value == "mediumspringgreen")
                {
                    result = new PDFRgbColor(0, 250, 154);
                }
                else if (value == "mediumturquoise")
                {
                    result = new PDFRgbColor(72, 209, 204);
                }
                else if (value == "mediumvioletred")
                {
                    result = new PDFRgbColor(199, 21, 133);
                }
                else if (value == "midnightblue")
                {
                    result = new PDFRgbColor(25, 25, 112);
                }
                else if (value == "mintcream")
                {
                    result = new PDFRgbColor(245, byte.MaxValue, 250);
                }
                else if (value == "mistyrose")
                {
                    result = new PDFRgbColor(byte.MaxValue, 228, 225);
                }
                else if (value == "moccasin")
                {
                    result = new PDFRgbColor(byte.MaxValue, 228, 181);
                }
                else if (value == "navajowhite")
                {
                    result = new PDFRgbColor(byte.MaxValue, 222, 173);
                }
                else if (value == "navy")
                {
                    result = new PDFRgbColor(0, 0, 128);
                }
                else if (value == "oldlace")
                {
                    result = new PDFRgbColor(253, 245, 230);
                }
                else if (value == "olive")
                {
                    result = new PDFRgbColor(128, 128, 0);
                }
                else if (value == "olivedrab")
                {
                    result = new PDFRgbColor(107, 142, 35);
                }
                else if (value == "orange")
                {
                    result = new PDFRgbColor(byte.MaxValue, 165, 0);
                }
                else if (value == "orangered")
                {
                    result = new PDFRgbColor(byte.MaxValue, 69, 0);
                }
                else if (value == "orchid")
                {
                    result = new PDFRgbColor(218, 112, 214);
                }
                else if (value == "palegoldenrod")
                {
                    result = new PDFRgbColor(238, 232, 170);
                }
                else if (value == "palegreen")
                {
                    result = new PDFRgbColor(152, 251, 152);
                }
                else if (value == "paleturquoise")
                {
                    result = new PDFRgbColor(175, 238, 238);
                }
                else if (value == "palevioletred")
                {
                    result = new PDFRgbColor(219, 112, 147);
                }
                else if (value == "papayawhip")
                {
                    result = new PDFRgbColor(byte.MaxValue, 239, 213);
                }
                else if (value == "peachpuff")
                {
                    result = new PDFRgbColor(byte.MaxValue, 218, 185);
                }
                else if (value == "peru")
                {
                    result = new PDFRgbColor(205, 133, 63);
                }
                else if (value == "pink")
                {
                    result = new PDFRgbColor(byte.MaxValue, 192, 203);
                }
                else if (value == "plum")
                {
                    result = new PDFRgbColor(221, 160, 221);
                }
                else if (value == "powderblue")
                {
                    result = new PDFRgbColor(176, 224, 230);
                }
                else if (value == "purple")
                {
                    result = new PDFRgbColor(128, 0, 128);
                }
                else if (value == "red")
                {
                    result = new PDFRgbColor(byte.MaxValue, 0, 0);
                }
                else if (value == "rosybrown")
                {
                    result = new PDFRgbColor(188, 143, 143);
                }
                else if (value == "royalblue")
                {
                    result = new PDFRgbColor(65, 105, 225);
                }
                else if (value == "saddlebrown")
                {
                    result = new PDFRgbColor(139, 69, 19);
                }
                else if (value == "salmon")
                {
                    result = new PDFRgbColor(250, 128, 114);
                }
                else if (value == "sandybrown")
                {
                    result = new PDFRgbColor(244, 164, 96);
                }
                else if (value == "seagreen")
                {
                    result = new PDFRgbColor(46, 139, 87);
                }
                else if (value == "seashell")
                {
                    result = new PDFRgbColor(byte.MaxValue, 245, 238);
                }
                else if (value == "sienna")
                {
                    result = new PDFRgbColor(160, 82, 45);
                }
                else if (value == "silver")
                {
                    result = new PDFRgbColor(192, 192, 192);
                }
                else if (value == "skyblue")
                {
                    result = new PDFRgbColor(135, 206, 235);
                }
                else if (value == "slateblue")
                {
                    result = new PDFRgbColor(106, 90, 205);
                }
                else if (value == "slategray")
                {
                    result = new PDFRgbColor(112, 128, 144);
                }
                else if (value == "slategrey")
                {
                    result = new PDFRgbColor(112, 128, 144);
                }
                else if (value == "snow")
                {
                    result = new PDFRgbColor(byte.MaxValue, 250, 250);
                }
                else if (value == "springgreen")
                {
                    result = new PDFRgbColor(0, byte.MaxValue, 127);
                }
                else if (value == "steelblue")
                {
                    result = new PDFRgbColor(70, 130, 180);
                }
                else if (value == "tan")
                {
                    result = new PDFRgbColor(210, 180, 140);
                }
                else if (value == "teal")
                {
                    result = new PDFRgbColor(0, 128, 128);
                }
                else if (value == "thistle")
                {
                    result = new PDFRgbColor(216, 191, 216);
                }
                else if (value == "tomato")
                {
                    result = new PDFRgbColor(byte.MaxValue, 99, 71);
                }
                else if (value == "turquoise")
                {
                    result = new PDFRgbColor(64, 224, 208);
                }
                else if (value == "violet")
                {
                    result = new PDFRgbColor(238, 130, 238);
                }
                else if (value == "wheat")
                {
                    result = new PDFRgbColor(245, 222, 179);
                }
                else if (value == "white")
                {
                    result = new PDFRgbColor(byte.MaxValue, byte.MaxValue, byte.MaxValue);
                }
                else if (value == "whitesmoke")
                {
                    result = new PDFRgbColor(245, 245, 245);
                }
                else if (value == "yellow")
                {
                    result = new PDFRgbColor(byte.MaxValue, byte.MaxValue, 0);
                }
                else if (value == "yellowgreen")
                {
                    // Last keyword in the chain; text that matches none of the branches returns
                    // the default assigned at the top of the method.
                    result = new PDFRgbColor(154, 205, 50);
                }
            }
            return result;
        }
        
        /// <summary>
        /// Parses an inline style declaration list of the form name:value;name:value into a
        /// dictionary, trimming names and values. Empty declarations, such as the one after a
        /// trailing semicolon, are skipped, and a repeated name keeps its last value. Example:
        /// fill:red; stroke : blue; gives fill=red and stroke=blue.
        /// </summary>
        internal static Dictionary<string, string> FindTreeNode(string style)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            string[] declarations = style.Split(new char[]
            {
                ';'
            });
            string key = "";
            for (int i = 0; i < declarations.Length; i++)
            {
                string[] pair = declarations[i].Split(new char[]
                {
                    ':'
                });
                key = pair[0].Trim();
                if (key != "")
                {
                    // Only the text between the first and second colon is kept, so a value
                    // containing a colon, such as a:b, is cut to a.
                    dictionary[key] = pair[1].Trim();
                }
            }
            return dictionary;
        }
        
        /// <summary>
        /// Builds a matrix from a transform list such as translate(10,20) rotate(45), applying the
        /// operations in written order through PDFMatrix's Translate, Rotate, Scale and Multiply.
        /// Returns null when the attribute is absent, not an identity matrix, so callers can tell
        /// that no transform was given.
        /// </summary>
        internal static PDFMatrix IncreaseDirectory(XmlNode node, XmlName attributeName)
        {
            PDFMatrix matrix = null;
            string text = null;
            if (node.Attributes.TryGetValue(attributeName, out text))
            {
                matrix = new PDFMatrix();
                // Splitting on parentheses alternates names and argument text: translate(10,20)
                // rotate(45) gives translate, 10,20, rotate and 45, with the names trimmed below.
                // The loop takes the pieces in pairs and ignores an unpaired last piece.
                string[] array = text.Split(new char[]
                {
                    '(',
                    ')'
                }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < array.Length - 1; i += 2)
                {
                    string operation = array[i].Trim();
                    // Names other than translate, rotate, scale and matrix, such as skewX, are
                    // skipped without affecting the rest of the list.
                    if (operation == "translate")
                    {
                        string[] args = array[i + 1].Trim().Split(new char[]
                        {
                            ' ',
                            ','
                        }, StringSplitOptions.RemoveEmptyEntries);
                        double x = 0.0;
                        double.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x);
                        double y = 0.0;
                        // translate with one argument moves only along x; y stays 0.
                        if (args.Length > 1)
                        {
                            double.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
                        }
                        matrix.Translate(x, y);
                    }
                    else if (operation == "rotate")
                    {
                        string[] args = array[i + 1].Trim().Split(new char[]
                        {
                            ' ',
                            ','
                        }, StringSplitOptions.RemoveEmptyEntries);
                        double angle = 0.0;
                        double.TryParse(args[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out angle);
                        // Only the first argument is used, so rotate(45 10 10) rotates by 45
                        // degrees about the origin and its centre arguments have no effect.
                        matrix.Rotate(angle);
                    }
                    else if (operation == "scale")
                    {
                        string[] args = array[i + 1].Trim().Split(new char[]
                        {
                            ' ',
                            ','
                        }, StringSplitOptions.RemoveEmptyEntries);
                        double scaleX = 0.0;
                        double.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out scaleX);
                        // A single scale factor applies to both axes, so scale(2) equals
                        // scale(2,2).
                        double scaleY = scaleX;
                        if (args.Length > 1)
                        {
                            double.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out scaleY);
                        }
                        matrix.Scale(scaleX, scaleY);
                    }
                    else if (operation == "matrix")
                    {
                        string[] args = array[i + 1].Trim().Split(new char[]
                        {
                            ' ',
                            ','
                        }, StringSplitOptions.RemoveEmptyEntries);
                        double a = 0.0;
                        double.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out a);
                        double b = 0.0;
                        double.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out b);
                        double c = 0.0;
                        double.TryParse(args[2], NumberStyles.Float, CultureInfo.InvariantCulture, out c);
                        double d = 0.0;
                        double.TryParse(args[3], NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                        double e = 0.0;
                        double.TryParse(args[4], NumberStyles.Float, CultureInfo.InvariantCulture, out e);
                        double f = 0.0;
                        double.TryParse(args[5], NumberStyles.Float, CultureInfo.InvariantCulture, out f);
                        // The six values are passed in a, b, c, d, e, f order to the PDFMatrix
                        // constructor and multiplied into the running matrix.
                        matrix.Multiply(new PDFMatrix(a, b, c, d, e, f));
                    }
                }
            }
            return matrix;
        }
        
        /// <summary>
        /// Looks up a presentation property by walking from node up through its ancestors. At each
        /// level it consults the plain attribute, then the inline Style, then a .class rule, then a
        /// rule keyed by the element name in the document's Css. The first level that supplies the
        /// property ends the walk, so a nearer element beats one further up, and every property
        /// behaves as inherited. Returns an empty string, never null, when nothing sets it.
        /// </summary>
        internal static string InsertQueue(XmlNode node, XmlName attributeName)
        {
            string text = "";
            Dictionary<string, string> properties = new Dictionary<string, string>();
            XmlName classAttribute = new XmlName("class");
            for (XmlNode current = node; current != null; current = current.ParentNode)
            {
                // This assignment overwrites nothing, because earlier levels held no value for
                // this name. At the same level it outranks style and CSS, since those only fill
                // keys that are still missing.
                if (current.Attributes.TryGetValue(attributeName, out text))
                {
                    properties[attributeName.Value] = text;
                }
                // Style, class and element rules are merged key by key without overwriting, so
                // unrelated properties also accumulate, though only attributeName is read at the
                // end.
                Dictionary<string, string> style = current.Style;
                if (style != null)
                {
                    using (Dictionary<string, string>.Enumerator enumerator = style.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<string, string> keyValuePair = enumerator.Current;
                            if (!properties.ContainsKey(keyValuePair.Key))
                            {
                                properties[keyValuePair.Key] = keyValuePair.Value;
                            }
                        }
                    }
                }
                if (current.Document.Css != null)
                {
                    string className = null;
                    // The whole class attribute text is the selector key, so class="a b" looks up
                    // .a b rather than .a and .b separately.
                    if (current.Attributes.TryGetValue(classAttribute, out className) && current.Document.Css.ContainsKey("." + className))
                    {
                        using (Dictionary<string, string>.Enumerator enumerator = current.Document.Css["." + className].GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                KeyValuePair<string, string> keyValuePair2 = enumerator.Current;
                                if (!properties.ContainsKey(keyValuePair2.Key))
                                {
                                    properties[keyValuePair2.Key] = keyValuePair2.Value;
                                }
                            }
                        }
                    }
                    if (current.Document.Css.ContainsKey(current.Name.Value))
                    {
                        using (Dictionary<string, string>.Enumerator enumerator = current.Document.Css[current.Name.Value].GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                KeyValuePair<string, string> keyValuePair3 = enumerator.Current;
                                if (!properties.ContainsKey(keyValuePair3.Key))
                                {
                                    properties[keyValuePair3.Key] = keyValuePair3.Value;
                                }
                            }
                        }
                    }
                }
                // TryGetValue sets text to null on a miss, which is why the result is normalised
                // to an empty string after the loop. Example: a g with style fill:red containing a
                // rect with fill=blue gives blue for the rect, and red if the rect has no fill.
                if (properties.TryGetValue(attributeName.Value, out text))
                {
                    break;
                }
            }
            if (text == null)
            {
                text = "";
            }
            return text;
        }
        
        /// <summary>
        /// Converts an elliptical arc given by endpoints, radii, x-axis rotation in degrees and the
        /// large-arc and sweep flags into centre form. Returns radius x, radius y, centre x, centre
        /// y, start angle and sweep angle, with the angles in degrees. Example: (0,0) to (2,0) with
        /// radii 1, rotation 0, largeArc false and sweep true gives 1, 1, 1, 0, 180, 180; with
        /// sweep false the sweep is -180.
        /// </summary>
        internal static double[] SaveEditor(PDFPoint startPoint, PDFPoint endPoint, double radiusX, double radiusY, double angle, bool largeArc, bool sweep)
        {
            double[] result = new double[6];
            double x1 = startPoint.X;
            double y1 = startPoint.Y;
            double x2 = endPoint.X;
            double y2 = endPoint.Y;
            // Half the chord, rotated into the ellipse's own axes, gives the start point relative
            // to the chord midpoint; x1p and y1p hold that point in the ellipse's frame.
            double halfDx = (x1 - x2) / 2.0;
            double halfDy = (y1 - y2) / 2.0;
            double angleRad = angle * 3.1415926535897931 / 180.0;
            double cos = Math.Cos(angleRad);
            double sin = Math.Sin(angleRad);
            double x1p = cos * halfDx + sin * halfDy;
            double y1p = -sin * halfDx + cos * halfDy;
            radiusX = Math.Abs(radiusX);
            radiusY = Math.Abs(radiusY);
            double rx2 = radiusX * radiusX;
            double ry2 = radiusY * radiusY;
            double x1p2 = x1p * x1p;
            double y1p2 = y1p * y1p;
            // A lambda above 1 means the radii are too small to span the two endpoints, so both
            // are scaled by sqrt(lambda) until the ellipse just reaches them. Example: (0,0) to
            // (4,0) with radii 1 gives x1p -2, lambda 4 and radii 2.
            double lambda = x1p2 / rx2 + y1p2 / ry2;
            if (lambda > 1.0)
            {
                radiusX = Math.Sqrt(lambda) * radiusX;
                radiusY = Math.Sqrt(lambda) * radiusY;
                rx2 = radiusX * radiusX;
                ry2 = radiusY * radiusY;
            }
            // The two flags choose between the two possible centres; equal flags take the negative
            // root.
            double sign = (largeArc == sweep) ? -1 : 1;
            double factor = (rx2 * ry2 - rx2 * y1p2 - ry2 * x1p2) / (rx2 * y1p2 + ry2 * x1p2);
            // After radius scaling, the numerator can come out slightly negative from rounding.
            // Clamping it to 0 keeps Math.Sqrt from returning NaN and places the centre at the
            // chord midpoint.
            factor = ((factor >= 0.0) ? factor : 0.0);
            double coef = sign * Math.Sqrt(factor);
            double cxp = coef * (radiusX * y1p / radiusY);
            double cyp = coef * -(radiusY * x1p / radiusX);
            double midX = (x1 + x2) / 2.0;
            double midY = (y1 + y2) / 2.0;
            double centerX = midX + (cos * cxp - sin * cyp);
            double centerY = midY + (sin * cxp + cos * cyp);
            double ux = (x1p - cxp) / radiusX;
            double uy = (y1p - cyp) / radiusY;
            double vx = (-x1p - cxp) / radiusX;
            double vy = (-y1p - cyp) / radiusY;
            double length = Math.Sqrt(ux * ux + uy * uy);
            double dot = ux;
            // The start angle is the angle of vector u from the positive x axis, signed by uy; dot
            // equals ux because the reference vector is (1,0).
            double startAngle = ((uy < 0.0) ? -1.0 : 1.0) * Math.Acos(dot / length);
            startAngle = startAngle * 180.0 / 3.1415926535897931;
            length = Math.Sqrt((ux * ux + uy * uy) * (vx * vx + vy * vy));
            dot = ux * vx + uy * vy;
            // The sweep is the angle from u to v, signed by their cross product.
            double sweepAngle = ((ux * vy - uy * vx < 0.0) ? -1.0 : 1.0) * Math.Acos(dot / length);
            sweepAngle = sweepAngle * 180.0 / 3.1415926535897931;
            // Makes the sweep direction agree with the flag: a positive sweep with sweep false
            // loses 360, and a negative sweep with sweep true gains 360.
            if (!sweep && sweepAngle > 0.0)
            {
                sweepAngle -= 360.0;
            }
            else if (sweep && sweepAngle < 0.0)
            {
                sweepAngle += 360.0;
            }
            // The C# remainder keeps the sign of its left operand, so these angles stay within
            // -360..360 rather than 0..360; a start angle of -90 remains -90.
            sweepAngle %= 360.0;
            startAngle %= 360.0;
            // The radii returned are the possibly enlarged ones from the lambda step, so callers
            // should draw with these rather than with their inputs.
            result[0] = radiusX;
            result[1] = radiusY;
            result[2] = centerX;
            result[3] = centerY;
            result[4] = startAngle;
            result[5] = sweepAngle;
            return result;
        }
    }
}
