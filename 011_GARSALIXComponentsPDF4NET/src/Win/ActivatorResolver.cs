/*
 * Turns SVG attributes on an XmlNode tree into PDF drawing objects: colors, pens, brushes, axial
 * and radial shadings, masked images, transform matrices and arc parameters. Property values are
 * read either from a node's own attributes or through SplitWindow, which climbs the ancestors and
 * merges attributes, inline style and document CSS. References of the form url(#id) or #id are
 * resolved by scanning each ancestor's children and defs blocks. Gradient paint flows from
 * InsertDisk through ReduceFunction and AddBuilder to EditPath or UncheckAspect, which take their
 * colors from CleanProcess. ShowPane and AddBuilder write copied attributes into the definition
 * nodes they find, and those changes persist in the tree.
 */
namespace GARSALIX.Components.PDF4NET.Win {
    using System;
    using System.IO;
    using System.Collections.Generic;
    using GARSALIX.Components.PDF4NET.Core.Xml;
    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.PDFFunctions;
    using System.Globalization;

    /// <summary>
    /// Every member is static and works only on the nodes and values passed in; the only lasting
    /// effect is the attribute copies that some lookups write into shared definition nodes.
    /// </summary>
    internal class ActivatorResolver
    {
        /// <summary>
        /// Resolves a reference held in node's own attributeName attribute, with no style, CSS or
        /// inheritance lookup, to an element with that id inside a defs child of one of node's
        /// ancestors. The value loses a url( ... ) wrapper and a leading #, so "url(#grad1)"
        /// becomes "grad1". Elements outside defs are not considered. Returns null when the
        /// attribute is missing or no defs entry matches.
        /// </summary>
        internal static XmlNode ShowPane(XmlNode node,
                                        XmlName attributeName)
        {
            // Stays null until a matching defs entry is found, and that null is what the method
            // returns on failure.
            XmlNode messageForm = null;
            XmlName idName = new XmlName("id");
            string id = null;
            if (node.Attributes.TryGetValue(attributeName, out id))
            {
                // Substring(4, Length - 5) drops the four characters of "url(" and the final
                // character, which is taken to be the closing parenthesis: "url(#a1)" has length 8
                // and yields "#a1".
                if (id.StartsWith("url(")) { 
                    id = id.Substring(4, id.Length - 5); 
                }
                // The # is stripped in a separate step, so a bare "#id" and a wrapped "url(#id)"
                // both end up as the plain id.
                if (id.StartsWith("#")) { 
                    id = id.Substring(1); 
                }
                // The search starts at the parent, not at the node itself, and climbs toward the
                // root. The first level that yields a match ends the climb, so a nearer definition
                // hides a farther one with the same id.
                XmlNode parent = node.ParentNode;
                while (parent != null)
                {
                    for (int i = 0; i < parent.ChildNodes.Count; i++)
                    {
                        if (parent.ChildNodes[i].Name.Value == "defs")
                        {
                            XmlNode defsNode = parent.ChildNodes[i];
                            // The break below leaves only this defs scan. The outer loop keeps
                            // visiting siblings, so a matching entry in a later defs block under
                            // the same parent replaces this one.
                            for (int j = 0; j < defsNode.ChildNodes.Count; j++)
                            {
                                string tid = null;
                                // TryGetValue leaves tid null when an entry has no id, so such
                                // entries never equal the id that was read from the attribute.
                                defsNode.ChildNodes[j].Attributes.TryGetValue(idName, out tid);
                                if (tid == id)
                                {
                                    messageForm = defsNode.ChildNodes[j];
                                    break;
                                }
                            }
                        }
                    }
                    // Stops the climb at the first ancestor level whose defs blocks held a match.
                    if (messageForm != null) { break; }
                    parent = parent.ParentNode;
                }
            }
            // When the referencing node carries its own xlink:href or gradientTransform, that
            // value is written onto the found definition node and overwrites what it had. The
            // change stays in the tree, so every later lookup of the same id sees it as well.
            XmlName xName = new XmlName("xlink:href");
            if (messageForm != null && node.Attributes.ContainsKey(xName))
            {
                messageForm.Attributes[xName] = node.Attributes[xName];
            }
            XmlName transformName = new XmlName("gradientTransform");
            if (messageForm != null && node.Attributes.ContainsKey(transformName))
            {
                messageForm.Attributes[transformName] = node.Attributes[transformName];
            }
            return messageForm;
        }

        /// <summary>
        /// Finds the element named elementName whose id matches the reference in attributeName.
        /// Unlike ShowPane, the reference is read through SplitWindow, so it may come from inline
        /// style, CSS or an ancestor. Candidates are accepted both as direct children of an
        /// ancestor and inside that ancestor's defs blocks, as long as their element name equals
        /// elementName. SaveConfig calls it with clip-path and clipPath. Returns null when nothing
        /// resolves.
        /// </summary>
        internal static XmlNode SortEmulator(XmlNode node,
                                            XmlName attributeName,
                                            string elementName)
        {
            XmlNode messageForm = null;
            XmlName idName = new XmlName("id");

            // SplitWindow returns an empty string, never null, when the property is absent, so the
            // IsNullOrEmpty test covers the missing case.
            string from = SplitWindow(node, attributeName);
            if (!string.IsNullOrEmpty(from))
            {
                if (from.StartsWith("url(")) { 
                    from = from.Substring(4, from.Length - 5); 
                }
                if (from.StartsWith("#")) { 
                    from = from.Substring(1); 
                }
                XmlNode parent = node.ParentNode;
                while (parent != null)
                {
                    for (int i = 0; i < parent.ChildNodes.Count; i++)
                    {
                        // A direct child whose name and id both match ends the scan of this level
                        // at once through the break below.
                        if (parent.ChildNodes[i].Name.Value == elementName)
                        {
                            string tid = null;
                            parent.ChildNodes[i].Attributes.TryGetValue(idName, out tid);
                            if (tid == from)
                            {
                                messageForm = parent.ChildNodes[i];
                                break;
                            }
                        }
                        // A match inside defs breaks only the inner loop, so later siblings at
                        // this level are still scanned, and a later match replaces the earlier
                        // one.
                        if (parent.ChildNodes[i].Name.Value == "defs")
                        {
                            XmlNode defsNode = parent.ChildNodes[i];
                            for (int j = 0; j < defsNode.ChildNodes.Count; j++)
                            {
                                string tid = null;
                                defsNode.ChildNodes[j].Attributes.TryGetValue(idName, out tid);
                                // Both the element name and the id must match. An entry with the
                                // right id but a different element name is passed over.
                                if (defsNode.ChildNodes[j].Name.Value == elementName)
                                {
                                    if (tid == from)
                                    {
                                        messageForm = defsNode.ChildNodes[j];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (messageForm != null) { break; }
                    parent = parent.ParentNode;
                }
            }
            return messageForm;
        }

        /// <summary>
        /// Resolves a filter reference read from node's own attributeName attribute (not from
        /// styles) to a filter element with that id. It looks at each ancestor's direct children
        /// and inside its defs blocks, nearest ancestor first. Returns null when the attribute is
        /// missing or no filter matches.
        /// </summary>
        internal static XmlNode FindProject(XmlNode node,
                                XmlName attributeName)
        {
            XmlNode messageForm = null;

            XmlName idName = new XmlName("id");
            string id = null;
            if (node.Attributes.TryGetValue(attributeName, out id))
            {
                if (id.StartsWith("url("))
                {
                    id = id.Substring(4, id.Length - 5);
                }
                if (id.StartsWith("#"))
                {
                    id = id.Substring(1);
                }
                XmlNode parent = node.ParentNode;
                while (parent != null)
                {
                    for (int i = 0; i < parent.ChildNodes.Count; i++)
                    {
                        // A direct filter child is compared by id. Because of the else-if, a defs
                        // element is searched only when the child is not itself a filter.
                        if (parent.ChildNodes[i].Name.Value == "filter")
                        {
                            string tid = null;
                            parent.ChildNodes[i].Attributes.TryGetValue(idName, out tid);
                            if (tid == id)
                            {
                                messageForm = parent.ChildNodes[i];
                                break;
                            }
                        }
                        else if (parent.ChildNodes[i].Name.Value == "defs")
                        {
                            XmlNode defsNode = parent.ChildNodes[i];
                            // The defs scan stops at its first filter with the right id. The outer
                            // loop then goes on with the remaining siblings, and a later match can
                            // replace this one.
                            for (int j = 0; j < defsNode.ChildNodes.Count; j++)
                            {
                                string tid = null;
                                defsNode.ChildNodes[j].Attributes.TryGetValue(idName, out tid);
                                if (defsNode.ChildNodes[j].Name.Value == "filter" && tid == id)
                                {
                                    messageForm = defsNode.ChildNodes[j];
                                    break;
                                }
                            }
                        }
                    }
                    if (messageForm != null)
                    {
                        break;
                    }
                    parent = parent.ParentNode;
                }
            }
            return messageForm;
        }
        /// <summary>
        /// Reads an opacity-like number through SplitWindow and returns it as a fraction. A
        /// trailing % divides by 100, so "50%" gives 0.5 while "0.3" stays 0.3. A missing value, or
        /// text that does not parse as a float, gives 1.0. The result is not clamped, so "150%"
        /// gives 1.5.
        /// </summary>
        internal static double ToggleFunction(XmlNode node, XmlName attributeName)
        {
            double value = 1.0;
            string opacityStr = SplitWindow(node, attributeName);
            if (!string.IsNullOrEmpty(opacityStr))
            {
                double d = 1.0;
                if (opacityStr.EndsWith("%"))
                {
                    d = 100.0;
                    opacityStr = opacityStr.Substring(0, opacityStr.Length - 1);
                }
                // The invariant culture makes "0.5" parse the same whatever the thread culture. On
                // a failed parse TryParse writes 0 into value, so the fallback of 1.0 has to be
                // set again.
                if (!double.TryParse(opacityStr, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    value = 1.0;
                }
                else
                {
                    value /= d;
                }
            }
            return value;
        }
        /// <summary>
        /// Loads the image referenced by node's own attributeName attribute, either from an inline
        /// data URI or from a file. It then optionally attaches a soft mask taken from a clip-path
        /// whose first child is itself an image. Returns null when the reference is missing, when a
        /// data URI is not base64, when the file does not exist or lies outside the base folder, or
        /// when the type is not recognized as PNG or JPEG.
        /// </summary>
        internal static PDFImage SaveConfig(XmlNode node,
                                            XmlName attributeName,
                                            string basePath)
        {
            PDFImage image = null;

            string href = null;
            if (node.Attributes.TryGetValue(attributeName, out href))
            {
                // Everything before the first comma of a data URI is the header and the rest is
                // the payload. For "data:image/png;base64,AAA" the header is
                // "data:image/png;base64" and the payload is "AAA". Only base64 payloads are
                // decoded; any other data URI produces no image.
                if (href.StartsWith("data:"))
                {
                    int commaIndex = href.IndexOf(',');
                    if (commaIndex != -1)
                    {
                        string info = href.Substring(0, commaIndex);
                        string imageData = href.Substring(commaIndex + 1);
                        if (info.IndexOf("base64") != -1)
                        {
                            // Convert.FromBase64String throws a FormatException on a malformed
                            // payload. Nothing in this method catches it, so the exception reaches
                            // the caller.
                            MemoryStream imageStream = new MemoryStream(Convert.FromBase64String(imageData));
                            // The image type comes from substrings of the header. The JPEG check
                            // runs after the PNG check, so a header that contains both png and jpg
                            // or jpeg ends up as a JPEG image.
                            if (info.IndexOf("png") != -1)
                            {
                                image = new PDFPngImage(imageStream);
                            }
                            if (info.IndexOf("jpg") != -1 || info.IndexOf("jpeg") != -1)
                            {
                                image = new PDFJpegImage(imageStream);
                            }
                        }
                    }
                }
                else if (!href.StartsWith("&#"))
                {
                    if (basePath != null)
                    {
                        // This is plain string concatenation, so basePath must end with a
                        // directory separator for href to land inside that directory. "dir/" +
                        // "a.png" gives "dir/a.png", while "dir" + "a.png" gives "dira.png".
                        href = basePath + href;
                    }
                    // With a basePath, the combined path must resolve under the base folder before
                    // the file is read (see IsUnderBaseFolder). With no basePath, any path that
                    // exists is read.
                    if ((basePath == null || IsUnderBaseFolder(basePath, href)) && File.Exists(href))
                    {
                        MemoryStream imageStream = new MemoryStream(File.ReadAllBytes(href));
                        // The extension tests are case-sensitive. A file ending in .PNG is read,
                        // but no image is created from it and the method returns null.
                        if (href.EndsWith(".png"))
                        {
                            image = new PDFPngImage(imageStream);
                        }
                        if (href.EndsWith(".jpg") || href.EndsWith(".jpeg"))
                        {
                            image = new PDFJpegImage(imageStream);
                        }
                    }
                }
            }
            // Masking applies only after the main image has loaded. The clip-path property is
            // resolved to a clipPath element through SortEmulator.
            if (image != null)
            {
                XmlNode maskNode = SortEmulator(node, new XmlName("clip-path"), "clipPath");
                if (maskNode != null)
                {
                    // Only the first child of the clipPath is inspected. A clip path made of
                    // shapes, or one with its image in a later position, gives no mask.
                    if (maskNode.ChildNodes.Count > 0)
                    {
                        if (maskNode.ChildNodes[0].Name.Value == "image")
                        {
                            // The mask image is loaded recursively through this same method, using
                            // the same attribute name and basePath. It is therefore itself subject
                            // to the base-folder check and to its own clip-path lookup.
                            PDFImage maskImage = SaveConfig(maskNode.ChildNodes[0], attributeName, basePath);
                            if (maskImage != null)
                            {
                                // The mask is attached only when it is an 8-bit, single-component
                                // image. Any other mask image is ignored, and the main image is
                                // returned unmasked.
                                if (maskImage.BitsPerComponent == 8)
                                {
                                    if (maskImage.ColorSpace.ColorComponentCount == 1)
                                    {
                                        image.Mask = new PDFSoftMask(maskImage);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            return image;
        }

        /// <summary>
        /// Resolves a paint reference such as url(#g), read through SplitWindow, to a
        /// linearGradient or radialGradient element. It searches each ancestor's direct children
        /// and its defs blocks, nearest ancestor first. When the gradient it finds has its own
        /// xlink:href, the method follows that reference recursively and returns the end of the
        /// chain instead. Returns null when nothing matches.
        /// </summary>
        internal static XmlNode AddBuilder(XmlNode node,
                                        XmlName attributeName)
        {
            XmlNode gradient = null;

            XmlName idName = new XmlName("id");
            string id = null;

            id = SplitWindow(node, attributeName);
            if (!string.IsNullOrEmpty(id))
            {
                if (id.StartsWith("url("))
                {
                    id = id.Substring(4, id.Length - 5);
                }
                if (id.StartsWith("#"))
                {
                    id = id.Substring(1);
                }
                XmlNode parent = node.ParentNode;
                while (parent != null)
                {
                    for (int i = 0; i < parent.ChildNodes.Count; i++)
                    {
                        // Only the two gradient element names count here. A matching id on any
                        // other element is ignored.
                        if (parent.ChildNodes[i].Name.Value == "linearGradient" ||
                            parent.ChildNodes[i].Name.Value == "radialGradient")
                        {
                            string tid = null;
                            parent.ChildNodes[i].Attributes.TryGetValue(idName, out tid);
                            if (tid == id)
                            {
                                gradient = parent.ChildNodes[i];
                                break;
                            }
                        }
                        else if (parent.ChildNodes[i].Name.Value == "defs")
                        {
                            XmlNode defsNode = parent.ChildNodes[i];
                            for (int j = 0; j < defsNode.ChildNodes.Count; j++)
                            {
                                string tid = null;
                                defsNode.ChildNodes[j].Attributes.TryGetValue(idName, out tid);
                                if (defsNode.ChildNodes[j].Name.Value == "linearGradient" ||
                                    defsNode.ChildNodes[j].Name.Value == "radialGradient")
                                {
                                    if (tid == id)
                                    {
                                        gradient = defsNode.ChildNodes[j];
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (gradient != null)
                    {
                        break;
                    }
                    parent = parent.ParentNode;
                }
            }
            // Suppose A has an xlink:href to B, and B points to C. The recursive call on B returns
            // C with B's geometry copied in, and then A's geometry is copied onto C. The nearest
            // gradient's values therefore win, and C's stops are used. If an href does not
            // resolve, null is returned in place of the gradient that was found.
            if (gradient != null)
            {
                XmlName hrefName = new XmlName("xlink:href");
                if (gradient.Attributes.ContainsKey(hrefName))
                {
                    // The href is read with SplitWindow from the gradient node, so the search for
                    // its target starts at the gradient's own parent.
                    XmlNode refGradient = AddBuilder(gradient, hrefName);
                    if (refGradient != null)
                    {
                        // Only these geometry and unit attributes are copied, and only the ones
                        // the referencing gradient actually has. The write goes into the
                        // referenced node itself, so its values change for every later user of
                        // that node.
                        CleanMemory(gradient, refGradient, new[] {
                            "gradientUnits",
                            "x1",
                            "y1",
                            "x2",
                            "y2",
                            "fx",
                            "fy",
                            "r",
                            "cx",
                            "cy"
                        });
                    }
                    gradient = refGradient;
                }
            }
            return gradient;
        }

        /// <summary>
        /// Checks whether path resolves to a location inside the folder described by basePath. The
        /// base folder is the current directory when basePath is empty, basePath itself when it
        /// ends with a separator, and otherwise the directory part of basePath. For basePath
        /// "/data/svg/" and path "/data/svg/../x.png" the target resolves to "/data/x.png", which
        /// does not start with "/data/svg/", so the result is false. Any exception during path
        /// resolution also gives false.
        /// </summary>
        private static bool IsUnderBaseFolder(string basePath, string path)
        {
            try
            {
                char sep = Path.DirectorySeparatorChar;
                char alt = Path.AltDirectorySeparatorChar;
                string baseFull;
                if (basePath.Length == 0)
                {
                    baseFull = Path.GetFullPath(".");
                }
                else if (basePath.EndsWith(sep.ToString()) || basePath.EndsWith(alt.ToString()))
                {
                    baseFull = Path.GetFullPath(basePath);
                }
                else
                {
                    string full = Path.GetFullPath(basePath);
                    // Without a trailing separator, the last segment is treated as a file name or
                    // prefix, so "/data/svg/img_" gives "/data/svg". GetDirectoryName returns null
                    // for a root, and in that case the full path itself is kept.
                    baseFull = Path.GetDirectoryName(full) ?? full;
                }
                // Forcing exactly one trailing separator keeps "/data/svg" from matching a sibling
                // such as "/data/svg2/x.png".
                baseFull = baseFull.TrimEnd(sep, alt) + sep;
                string target = Path.GetFullPath(path);
                // The comparison is ordinal and ignores case, so "/Data/SVG/x.png" counts as
                // inside "/data/svg/".
                return target.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Copies each named attribute that source has onto target and overwrites target's value.
        /// Names that source lacks leave target unchanged. AddBuilder uses this to let a
        /// referencing gradient override the geometry of the gradient it points to.
        /// </summary>
        private static void CleanMemory(XmlNode source, XmlNode target, string[] attributeNames)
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
        /// Turns a paint reference into a shading-pattern color. The reference is resolved by
        /// AddBuilder; a linearGradient goes to EditPath and a radialGradient to UncheckAspect,
        /// both mapped onto bounds. When the reference does not resolve, defaultColor is returned
        /// unchanged. InsertDisk passes null as the default, so an unresolved gradient there means
        /// no pen or brush.
        /// </summary>
        internal static PDFColor ReduceFunction(XmlNode node,
                                                XmlName attributeName,
                                                PDFDisplayRectangle bounds,
                                                PDFColor defaultColor)
        {
            PDFColor messageForm = defaultColor;
            XmlNode gradientNode = AddBuilder(node, attributeName);
            if (gradientNode != null)
            {
                if (gradientNode.Name.Value == "linearGradient")
                {
                    messageForm = EditPath(gradientNode, bounds);
                }
                if (gradientNode.Name.Value == "radialGradient")
                {
                    messageForm = UncheckAspect(gradientNode, bounds);
                }
            }
            return messageForm;
        }

        /// <summary>
        /// Builds an axial shading. Coordinates default to 0,0 and 1,0.
        /// </summary>
        private static PDFColor EditPath(XmlNode node, PDFDisplayRectangle bounds)
        {
            bool pct;
            // Each coordinate is read together with its percent flag and divided by 100 when it
            // had a %, so x2="50%" becomes 0.5, the same as x2="0.5".
            double x1 = DeleteToolbar(node, new XmlName("x1"), 0, out pct) / (pct ? 100 : 1);
            double y1 = DeleteToolbar(node, new XmlName("y1"), 0, out pct) / (pct ? 100 : 1);
            double x2 = DeleteToolbar(node, new XmlName("x2"), 1, out pct) / (pct ? 100 : 1);
            double y2 = DeleteToolbar(node, new XmlName("y2"), 0, out pct) / (pct ? 100 : 1);
            string units = "objectBoundingBox";
            // TryGetValue sets units to null when the attribute is missing, so the default has to
            // be assigned again.
            if (!node.Attributes.TryGetValue(new XmlName("gradientUnits"), out units))
            {
                units = "objectBoundingBox";
            }
            // Bounding-box units map fractions onto the shape. With Left 10, Top 20, Width 100 and
            // Height 50, x1=0 and x2=1 give x values of 10 and 110, and y1=y2=0 gives y 20. Any
            // other units value, such as userSpaceOnUse, leaves the numbers as absolute
            // coordinates.
            if (units == "objectBoundingBox")
            {
                x1 = bounds.Left + bounds.Width * x1;
                y1 = bounds.Top + bounds.Height * y1;
                x2 = bounds.Left + bounds.Width * x2;
                y2 = bounds.Top + bounds.Height * y2;
            }

            PDFFunction function = CleanProcess(node);

            // Both extend flags are set, so the end colors continue past the start and end points.
            // The shading is wrapped in a pattern color so that it can serve as a pen or brush
            // color.
            return new PDFPatternColor(new PDFPatternColorSpace(new PDFShadingPattern(new PDFAxialShading()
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
        /// Builds a radial shading from a radialGradient node. r, cx and cy default to 0.5, and the
        /// focal point fx, fy defaults to the center values read just before it. The shading runs
        /// from a zero-radius circle at (cx, cy) to a circle of radius r centered at (fx, fy).
        /// </summary>
        private static PDFColor UncheckAspect(XmlNode node, PDFDisplayRectangle bounds)
        {
            double r = DeleteToolbar(node, new XmlName("r"), 0.5);
            double cx = DeleteToolbar(node, new XmlName("cx"), 0.5);
            double cy = DeleteToolbar(node, new XmlName("cy"), 0.5);
            double fx = DeleteToolbar(node, new XmlName("fx"), cx);
            double fy = DeleteToolbar(node, new XmlName("fy"), cy);

            string units = "objectBoundingBox";
            if (!node.Attributes.TryGetValue(new XmlName("gradientUnits"), out units))
            {
                units = "objectBoundingBox";
            }
            if (units == "objectBoundingBox")
            {
                // As a worked example, take Left 10, Top 20, Width 100, Height 50 and all
                // defaults. The center and the focal point both become (60, 45), and r becomes 50.
                fx = bounds.Left + bounds.Width * fx;
                fy = bounds.Top + bounds.Height * fy;
                // The radius is scaled by the box width, without the Left offset used for the x
                // coordinates.
                r = bounds.Width * r;
                cx = bounds.Left + bounds.Width * cx;
                cy = bounds.Top + bounds.Height * cy;
            }

            // Stop colors come from the children of the node passed in. When the gradient
            // references a template, this node is the end of the xlink:href chain, so the
            // template's stops are the ones used.
            PDFFunction function = CleanProcess(node);

            return new PDFPatternColor(new PDFPatternColorSpace(new PDFShadingPattern(new PDFRadialShading()
            {
                ExtendStart = true,
                ExtendEnd = true,
                ColorSpace = new PDFRgbColorSpace(),
                Function = function,
                StartCircleCenter = new PDFPoint(cx, cy),
                StartCircleRadius = 0,
                EndCircleCenter = new PDFPoint(fx, fy),
                EndCircleRadius = r
            })));
        }

        /// <summary>
        /// Builds the color function for a shading from the node's children, treating every child
        /// as a stop without checking its element name. Each offset may be a fraction or a
        /// percentage, and offsets are used in document order without sorting. At least one child
        /// is required: with none, reading stops[0] throws ArgumentOutOfRangeException.
        /// </summary>
        private static PDFFunction CleanProcess(XmlNode node)
        {
            PDFFunction function = null;

            List<double> stops = new List<double>();
            List<PDFColor> stopsColors = new List<PDFColor>();
            // This flag is reused for each stop. DeleteToolbar resets it to false first, so a stop
            // without a % is never divided.
            bool isPercentageValue = false;
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode stopNode = node.ChildNodes[i];
                double offset = DeleteToolbar(stopNode, new XmlName("offset"), 0.0, out isPercentageValue);
                if (isPercentageValue)
                {
                    offset /= 100;
                }
                stops.Add(offset);

                // Only the stop-color attribute is consulted, not inline style or CSS. A missing,
                // empty or unrecognized value yields black.
                PDFColor stopColor = OrderNetwork(stopNode, new XmlName("stop-color"), PDFRgbColor.Black);
                stopsColors.Add(stopColor);
            }
            // The stops are padded so the function covers the whole 0..1 domain. A first stop
            // above 0 is repeated at 0, and a last stop below 1 is repeated at 1. Offsets 0.2 and
            // 0.8 with colors A and B become 0, 0.2, 0.8, 1 with colors A, A, B, B.
            if (stops[0] > 0)
            {
                stops.Insert(0, 0);
                stopsColors.Insert(0, stopsColors[0]);

            }
            if (stops[stops.Count - 1] < 1)
            {
                stops.Add(1);
                stopsColors.Add(stopsColors[stopsColors.Count - 1]);
            }

            // Exactly two stops need no stitching, just a single linear function from the first
            // color to the second. A lone stop at offset 0 is padded to this case.
            if (stops.Count == 2)
            {
                PDFExponentialFunction funcInner = new PDFExponentialFunction();
                funcInner.Exponent = 1.0;//linear interpolation
                funcInner.Domain = new double[] { 0, 1 };
                funcInner.C0 = stopsColors[0].FormatActivity;
                funcInner.C1 = stopsColors[1].FormatActivity;
                function = funcInner;
            }
            else
            {
                // More stops become a stitching function with one linear piece per adjacent pair.
                // Each piece maps onto its own 0..1 input through the Encode pairs. The four stops
                // in the earlier example give three pieces, and Encode is 0,1,0,1,0,1.
                PDFStitchingFunction funcInner = new PDFStitchingFunction();
                funcInner.Domain = new double[] { 0, 1 };
                List<double> subDomains = new List<double>();
                for (int i = 0; i < stopsColors.Count - 1; i++)
                {
                    PDFExponentialFunction funcSub = new PDFExponentialFunction();
                    funcSub.Exponent = 1.0;//linear interpolation
                    funcSub.Domain = new double[] { 0, 1 };
                    funcSub.C0 = stopsColors[i].FormatActivity;
                    funcSub.C1 = stopsColors[i + 1].FormatActivity;
                    funcInner.Functions.Add(funcSub);
                    subDomains.Add(0);
                    subDomains.Add(1);
                }

                funcInner.Encode = subDomains.ToArray();

                // Bounds holds only the inner break points, so the first and last offsets are
                // dropped: 0, 0.2, 0.8, 1 gives Bounds 0.2, 0.8. Its length is always one less
                // than the number of pieces.
                stops.RemoveAt(stops.Count - 1);
                stops.RemoveAt(0);
                funcInner.Bounds = stops.ToArray();

                function = funcInner;
            }
            return function;
        }

        /// <summary>
        /// Builds the pen and brush for stroking and filling a shape from its inherited style
        /// properties. penColorName and brushColorName name the stroke and fill properties, and
        /// each may hold a plain color or a url() gradient mapped onto bounds. Either output is
        /// null when that part is not to be painted: no stroke or stroke "none", a zero stroke
        /// width, fill "none", an unresolved gradient, or an opacity of exactly 0 for the fill.
        /// </summary>
        internal static void InsertDisk(XmlNode node,
                                        XmlName penColorName,
                                        XmlName brushColorName,
                                        PDFDisplayRectangle bounds,
                                        out PDFPen pen,
                                        out PDFBrush brush)
        {
            PDFColor penColor = null;
            string f = SplitWindow(node, penColorName);
            // SplitWindow returns "" for a missing property, so f is never null here. Because the
            // default is null, an absent stroke produces no pen color.
            if (f.StartsWith("url("))
            {
                penColor = ReduceFunction(node, penColorName, bounds, null);
            }
            else
            {
                penColor = SearchAssembly(f, null);
            }

            // Stroke width is inherited like the colors and parsed as a length, so "2mm" becomes
            // about 5.67 points. An unparsable width gives 0, and therefore no pen.
            string sw = SplitWindow(node, new XmlName("stroke-width"));
            double strokeWidth = 1.0;
            if (sw.Length > 0)
            {
                strokeWidth = DetachQueue(sw, strokeWidth);
            }

            string lc = SplitWindow(node, new XmlName("stroke-linecap"));
            // A flat cap here and a miter join below are the values kept when the property is
            // absent or its keyword is not recognized.
            PDFLineCap lineCap = PDFLineCap.Flat;
            if (lc.Length > 0)
            {
                lineCap = TestPartition(lc, lineCap);
            }

            string lj = SplitWindow(node, new XmlName("stroke-linejoin"));
            PDFLineJoin lineJoin = PDFLineJoin.Miter;
            if (lj.Length > 0)
            {
                lineJoin = HideReference(lj, lineJoin);
            }

            string dashOffset = SplitWindow(node, new XmlName("stroke-dashoffset"));
            double doff = 0;
            // A dash offset that fails to parse stays 0, because TryParse writes 0 on failure.
            if (dashOffset.Length > 0)
            {
                double.TryParse(dashOffset, NumberStyles.Float, CultureInfo.InvariantCulture, out doff);
            }

            // Dash lengths are split on commas and spaces, and every piece that parses is kept.
            // "5, 3" splits into "5", "" and "3" and yields {5, 3}. When the property is absent,
            // darray stays null, and that null is what the pen receives.
            string dashArray = SplitWindow(node, new XmlName("stroke-dasharray"));
            double[] darray = null;
            if (dashArray.Length > 0)
            {
                List<double> ds = new List<double>(8);
                string[] strs = dashArray.Split(new char[] { ',', ' ' });
                double ddsrt = 0;
                for (int i = 0; i < strs.Length; i++)
                {
                    if (double.TryParse(strs[i], NumberStyles.Float, CultureInfo.InvariantCulture, out ddsrt))
                    {
                        ds.Add(ddsrt);
                    }
                }
                darray = ds.ToArray();
            }

            // The fill defaults to black. A missing or unrecognized fill gives black, "none" gives
            // null, and a url() that does not resolve gives null through ReduceFunction's null
            // default.
            PDFColor brushColor = PDFRgbColor.Black;
            string s = SplitWindow(node, brushColorName);
            if (s.StartsWith("url("))
            {
                brushColor = ReduceFunction(node, brushColorName, bounds, null);
            }
            else
            {
                brushColor = SearchAssembly(s, PDFRgbColor.Black);
            }

            // Opacity is read here as a plain number without percent handling, and only the value
            // 0 has an effect: it removes the fill. Other values, and the stroke, are left alone.
            // "0%" fails to parse and counts as 1.0.
            string opacity = SplitWindow(node, new XmlName("opacity"));
            double opacityValue = 1.0;
            if (opacity.Length > 0)
            {
                if (!double.TryParse(opacity, NumberStyles.Float, CultureInfo.InvariantCulture, out opacityValue))
                {
                    opacityValue = 1.0;
                }
            }
            if (opacityValue == 0)
            {
                brushColor = null;
            }

            // A pattern-space color, as produced for gradients, needs the pattern brush or pen
            // type; any other color space uses the plain type. The pen also requires a non-zero
            // stroke width.
            brush = brushColor != null ? (brushColor.ColorSpace.Type != PDFColorSpaceType.Pattern ?
                new PDFBrush(brushColor) : new PDFPatternBrush(brushColor as PDFPatternColor)) : null;
            pen = penColor != null && strokeWidth != 0 ? (penColor.ColorSpace.Type != PDFColorSpaceType.Pattern ?
                new PDFPen(penColor, strokeWidth) : new PDFPatternPen(penColor as PDFPatternColor, strokeWidth)) : null;
            // Cap, join and dash settings are applied only when a pen exists.
            if (pen != null)
            {
                pen.LineCap = lineCap;
                pen.LineJoin = lineJoin;
                pen.DashOffset = doff;
                pen.DashPattern = darray;
            }
        }
        /// <summary>
        /// Maps the keywords "round" and "square" to line caps. Any other text, including "butt",
        /// returns the lineCap that was passed in. Matching is exact and case-sensitive.
        /// </summary>
        internal static PDFLineCap TestPartition(string text, PDFLineCap lineCap)
        {
            if (text == "round")
            {
                lineCap = PDFLineCap.Round;
            }
            else if (text == "square")
            {
                lineCap = PDFLineCap.Square;
            }

            return lineCap;
        }
        /// <summary>
        /// Maps the keywords "round" and "bevel" to line joins. Any other text, including "miter",
        /// returns the lineJoin that was passed in. Matching is exact and case-sensitive.
        /// </summary>
        internal static PDFLineJoin HideReference(string text, PDFLineJoin lineJoin)
        {
            if (text == "round")
            {
                lineJoin = PDFLineJoin.Round;
            }
            else if (text == "bevel")
            {
                lineJoin = PDFLineJoin.Bevel;
            }

            return lineJoin;
        }
        /// <summary>
        /// Parses a length into points and discards the percentage flag, so "50%" returns 50. Text
        /// that does not parse returns 0.
        /// </summary>
        internal static double DetachQueue(string text, double defaultValue)
        {
            bool f;
            return DetachQueue(text, 0, out f);
        }

        /// <summary>
        /// Parses a length into points. 1in becomes 72, 1cm about 28.35 and 10mm about 28.35. For
        /// px, pt, ex, em and pc the suffix is stripped with no scaling, so "2px" gives 2.
        /// </summary>
        internal static double DetachQueue(string text, double defaultValue, out bool isPercentage)
        {
            isPercentage = false;
            double value = defaultValue;
            double scale = 1.0;
            // The text is trimmed once up front. A % is removed first and the flag set; then at
            // most one two-letter unit suffix is removed, checked in the order cm, mm, in, then
            // the unscaled ones. Suffix checks are case-sensitive, so "2PX" fails to parse.
            text = text.Trim();
            if (text.EndsWith("%"))
            {
                isPercentage = true;
                text = text.Substring(0, text.Length - 1);
            }
            if (text.EndsWith("cm"))
            {
                scale = 72.0 / 2.54;
                text = text.Substring(0, text.Length - 2);
            }
            else if (text.EndsWith("mm"))
            {
                scale = 72.0 / 25.4;
                text = text.Substring(0, text.Length - 2);
            }
            else if (text.EndsWith("in"))
            {
                scale = 72.0;
                text = text.Substring(0, text.Length - 2);
            }
            else if (text.EndsWith("ex") || text.EndsWith("em") || text.EndsWith("pc") || text.EndsWith("px") || text.EndsWith("pt"))
            {
                text = text.Substring(0, text.Length - 2);
            }
            // The parse result is not checked. On failure TryParse sets value to 0, so unparsable
            // text such as "auto" returns 0.
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

            return value * scale;
        }
        /// <summary>
        /// Reads a numeric length attribute and discards whether it carried a %.
        /// </summary>
        internal static double DeleteToolbar(XmlNode node,
                                            XmlName attributeName,
                                            double defaultValue)
        {
            bool isPercentage = false;
            return DeleteToolbar(node, attributeName, defaultValue, out isPercentage);
        }
        /// <summary>
        /// Reads attributeName from the node's own attributes only, with no style, CSS or
        /// inheritance. A missing attribute returns defaultValue with isPercentage false. A present
        /// one is parsed by DetachQueue, so "50%" returns 50 with isPercentage true, and "1in"
        /// returns 72.
        /// </summary>
        internal static double DeleteToolbar(XmlNode node,
                                            XmlName attributeName,
                                            double defaultValue,
                                            out bool isPercentage)
        {
            isPercentage = false;
            double value = defaultValue;
            string v = null;
            if (node.Attributes.TryGetValue(attributeName, out v))
            {
                value = DetachQueue(v, defaultValue, out isPercentage);
            }
            return value;
        }
        /// <summary>
        /// Reads a color from the node's own attribute only. A missing attribute returns
        /// defaultValue. A present one goes through SearchAssembly with the same default, so an
        /// empty or unrecognized value also returns the default, and "none" returns null.
        /// </summary>
        internal static PDFColor OrderNetwork(XmlNode node,
                                            XmlName attributeName,
                                            PDFColor defaultValue)
        {
            PDFColor value = defaultValue;
            string v = null;
            if (node.Attributes.TryGetValue(attributeName, out v))
            {
                value = SearchAssembly(v, value);
            }
            return value;
        }
        /// <summary>
        /// Parses a color string after trimming it. "none" returns null and the empty string
        /// returns defaultValue. A leading "#" starts a hex color, "rgb(" starts a decimal triple,
        /// and anything else is compared against a fixed set of lowercase color names. Matching is
        /// case-sensitive, so "Red" or "RGB(1,2,3)" fall through to defaultValue.
        /// </summary>
        internal static PDFColor SearchAssembly(string color, PDFColor defaultValue)
        {
            PDFColor value = defaultValue;
            color = color.Trim();
            switch (color)
            {
                case "none":
                    value = null;
                    break;
                case "":
                    break;
                default:
                    {
                        if (color.StartsWith("#"))
                        {
                            int red = 0;
                            int green = 0;
                            int blue = 0;
                            // A seven-character string means two hex digits per channel; every
                            // other length reads one digit per channel, so "#ff8800" gives 255,
                            // 136, 0. Strings shorter than four characters make Substring throw,
                            // and a digit that fails to parse leaves its channel at 0.
                            int count = color.Length == 7 ? 2 : 1;
                            int.TryParse(color.Substring(1, count), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out red);
                            int.TryParse(color.Substring(1 + count, count), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out green);
                            int.TryParse(color.Substring(1 + 2 * count, count), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out blue);
                            // The short form repeats each digit, so "#f80" gives 15*16+15 = 255,
                            // 8*16+8 = 136 and 0.
                            if (count == 1)
                            {
                                red = red * 0x10 + red;
                                green = green * 0x10 + green;
                                blue = blue * 0x10 + blue;
                            }
                            value = new PDFRgbColor(
                                (byte)red,
                                (byte)green,
                                (byte)blue);
                        }
                        else if (color.StartsWith("rgb("))
                        {
                            // Substring(3) keeps the opening parenthesis, and both parentheses are
                            // then removed, so "rgb(255, 128, 0)" becomes "255, 128, 0".
                            // NumberStyles.Integer accepts the spaces that the split leaves around
                            // each part.
                            color = color.Substring(3);
                            color = color.Replace("(", "");
                            color = color.Replace(")", "");
                            string[] rgbs = color.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            // Anything other than exactly three parts keeps defaultValue.
                            // Percentages such as "50%" fail to parse and give 0 for that channel.
                            if (rgbs.Length == 3)
                            {
                                int red = 0;
                                int green = 0;
                                int blue = 0;
                                int.TryParse(rgbs[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out red);
                                int.TryParse(rgbs[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out green);
                                int.TryParse(rgbs[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out blue);
                                value = new PDFRgbColor(
                                    (byte)red,
                                    (byte)green,
                                    (byte)blue);
                            }
                        }
                        else if (color == "aliceblue")
                        {
                            value = new PDFRgbColor(240, 248, 255);
                        }
                        //antique white#FAEBD7rgb(97.1 %, 92.2 %, 84.3 %)
                        else if (color == "antiquewhite")
                        {
                            value = new PDFRgbColor(250, 235, 215);
                        }
                        //aqua#00FFFFrgb(0, 255, 255)
                        else if (color == "aqua")
                        {
                            value = new PDFRgbColor(0, 255, 255);
                        }
                        //aquamarine #7FFFD4rgb(49.8 %, 100.0 %, 83.1 %)
                        else if (color == "aquamarine")
                        {
                            value = new PDFRgbColor(127, 255, 212);
                        }
                        //azure#F0FFFFrgb(94.1 %, 100.0 %, 100.0 %)
                        else if (color == "azure")
                        {
                            value = new PDFRgbColor(240, 255, 255);
                        }
                        //beige#F5F5DCrgb(96.1 %, 96.1 %, 86.3 %)
                        else if (color == "beige")
                        {
                            value = new PDFRgbColor(245, 245, 220);
                        }
                        //bisque#FFE4C4rgb(100.0 %, 89.4 %, 76.9 %)
                        else if (color == "bisque")
                        {
                            value = new PDFRgbColor(255, 228, 196);
                        }
                        //black #000000rgb(0, 0, 0)
                        else if (color == "black")
                        {
                            value = new PDFRgbColor(0, 0, 0);
                        }
                        //blanchedalmond#FFEBCDrgb(100.0 %, 92.2 %, 80.4 %)
                        else if (color == "blanchedalmond")
                        {
                            value = new PDFRgbColor(255, 235, 205);
                        }
                        //blue  #0000FFrgb(0, 0, 100.0 %)
                        else if (color == "blue")
                        {
                            value = new PDFRgbColor(0, 0, 255);
                        }
                        //blueviolet#8A2BE2rgb(53.8 %, 16.9 %, 88.6 %)
                        else if (color == "blueviolet")
                        {
                            value = new PDFRgbColor(138, 43, 226);
                        }
                        //brown #A52A2Argb(66.3 %, 16.5 %, 16.5 %)
                        else if (color == "brown")
                        {
                            value = new PDFRgbColor(165, 42, 42);
                        }
                        //burlywood#DEB887rgb(87.1 %, 72.2 %, 52.9 %)
                        else if (color == "burlywood")
                        {
                            value = new PDFRgbColor(222, 184, 135);
                        }
                        //cadetblue#5F9EA0rgb(37.3 %, 61.8 %, 62.7 %)
                        else if (color == "cadetblue")
                        {
                            value = new PDFRgbColor(95, 158, 160);
                        }
                        //chartreuse#7FFF00rgb(49.8 %, 100.0 %, 0)
                        else if (color == "chartreuse")
                        {
                            value = new PDFRgbColor(127, 255, 0);
                        }
                        //chocolate#D2691Ergb(82.4 %, 41.2 %, 12.2 %)
                        else if (color == "chocolate")
                        {
                            value = new PDFRgbColor(210, 105, 30);
                        }
                        //coral#FF7F50rgb(100.0 %, 49.8 %, 31.4 %)
                        else if (color == "coral")
                        {
                            value = new PDFRgbColor(255, 127, 80);
                        }
                        //cornflowerblue#6495EDrgb(39.2 %, 58.4 %, 92.9 %)
                        else if (color == "cornflowerblue")
                        {
                            value = new PDFRgbColor(100, 149, 237);
                        }
                        //cornsilk#FFF8DCrgb(100.0 %, 97.3 %, 86.3 %)
                        else if (color == "cornsilk")
                        {
                            value = new PDFRgbColor(255, 248, 220);
                        }
                        //crimson#DC143Crgb(86.3 %, 7.8 %, 23.5 %)
                        else if (color == "crimson")
                        {
                            value = new PDFRgbColor(220, 20, 60);
                        }
                        //cyan  #00FFFFrgb(0, 255, 255)
                        else if (color == "cyan")
                        {
                            value = new PDFRgbColor(0, 255, 255);
                        }
                        //darkblue#00008Brgb(0, 0, 54.5 %)
                        else if (color == "darkblue")
                        {
                            value = new PDFRgbColor(0, 0, 139);
                        }
                        //darkcyan#008B8Brgb(0, 54.5 %, 54.5 %)
                        else if (color == "darkcyan")
                        {
                            value = new PDFRgbColor(0, 139, 139);
                        }
                        //darkgoldenrod#B8860Brgb(72.2 %, 52.5 %, 4.3 %)
                        else if (color == "darkgoldenrod")
                        {
                            value = new PDFRgbColor(184, 134, 11);
                        }
                        else if (color == "darkgray")//darkgray
                        {
                            value = new PDFRgbColor(169, 169, 169);
                        }
                        //darkgreen #006400 rgb(0, 39.2 %, 0)
                        else if (color == "darkgreen")
                        {
                            value = new PDFRgbColor(0, 100, 0);
                        }
                        else if (color == "darkgrey")//darkgrey
                        {
                            value = new PDFRgbColor(169, 169, 169);
                        }
                        else if (color == "darkkhaki")
                        {
                            value = new PDFRgbColor(189, 183, 107);
                        }
                        //darkmagenta#8B008Brgb(54.5 %, 0, 54.5 %)
                        else if (color == "darkmagenta")
                        {
                            value = new PDFRgbColor(139, 0, 139);
                        }
                        else if (color == "darkolivegreen")
                        {
                            value = new PDFRgbColor(85, 107, 47);
                        }
                        //darkorange#FF8C00rgb(100.0 %, 54.9 %, 0)
                        else if (color == "darkorange")
                        {
                            value = new PDFRgbColor(255, 140, 0);
                        }
                        //darkorchid#9932CCrgb(60.0 %, 19.6 %, 80.0 %)
                        else if (color == "darkorchid")
                        {
                            value = new PDFRgbColor(153, 50, 204);
                        }
                        //darkred#8B0000rgb(54.5 %, 0, 0)
                        else if (color == "darkred")
                        {
                            value = new PDFRgbColor(139, 0, 0);
                        }
                        //darksalmon#E9967Argb(91.4 %, 58.8 %, 47.8 %)
                        else if (color == "darksalmon")
                        {
                            value = new PDFRgbColor(233, 150, 122);
                        }
                        //darkseagreen#8FBC8Frgb(56.1 %, 73.7 %, 56.1 %)
                        else if (color == "darkseagreen")
                        {
                            value = new PDFRgbColor(143, 188, 143);
                        }
                        //darkslateblue    #483D8Brgb(28.2 %, 23.9 %, 54.5 %)
                        else if (color == "darkslateblue")
                        {
                            value = new PDFRgbColor(72, 61, 139);
                        }
                        //darkslategray#2F4F4Frgb(18.4 %, 31.0 %, 31.0 %)
                        else if (color == "darkslategray")
                        {
                            value = new PDFRgbColor(47, 79, 79);
                        }
                        //darkslategrey#2F4F4Frgb(18.4 %, 31.0 %, 31.0 %)
                        else if (color == "darkslategrey")
                        {
                            value = new PDFRgbColor(47, 79, 79);
                        }
                        //darkturquoise#00CED1rgb(0, 80.8 %, 82.0 %)
                        else if (color == "darkturquoise")
                        {
                            value = new PDFRgbColor(0, 206, 209);
                        }
                        //darkviolet#9400D3rgb(58.0 %, 0, 82.7 %)
                        else if (color == "darkviolet")
                        {
                            value = new PDFRgbColor(148, 0, 211);
                        }
                        //deeppink #FF1493rgb(100.0 %, 7.8 %, 57.6 %)
                        else if (color == "deeppink")
                        {
                            value = new PDFRgbColor(255, 20, 147);
                        }
                        //deepskyblue#00BFFFrgb(0, 74.9 %, 100.0 %)
                        else if (color == "deepskyblue")
                        {
                            value = new PDFRgbColor(0, 191, 255);
                        }
                        //dimgray#696969rgb(41.2 %, 41.2 %, 41.2 %)
                        else if (color == "dimgray")
                        {
                            value = new PDFRgbColor(105, 105, 105);
                        }
                        //dimgrey#696969rgb(41.2 %, 41.2 %, 41.2 %)
                        else if (color == "dimgrey")
                        {
                            value = new PDFRgbColor(105, 105, 105);
                        }
                        //dodgerblue#1E90FFrgb(11.8 %, 56.5 %, 100.0 %)
                        else if (color == "dodgerblue")
                        {
                            value = new PDFRgbColor(30, 144, 255);
                        }
                        //firebrick#B22222rgb(69.8 %, 13.3 %, 13.3 %)
                        else if (color == "firebrick")
                        {
                            value = new PDFRgbColor(178, 34, 34);
                        }
                        //floralwhite#FFFAF0rgb(100.0 %, 98.0 %, 94.1 %)
                        else if (color == "floralwhite")
                        {
                            value = new PDFRgbColor(255, 250, 240);
                        }
                        //forestgreen#228B22rgb(13.3 %, 54.5 %, 13.3 %)
                        else if (color == "forestgreen")
                        {
                            value = new PDFRgbColor(34, 139, 34);
                        }
                        //fuchsia#FF00FFrgb(100.0 %, 0, 100.0 %)
                        else if (color == "fuchsia")
                        {
                            value = new PDFRgbColor(255, 0, 255);
                        }
                        //gainsboro#DCDCDCrgb(86.3 %, 86.3 %, 86.3 %)
                        else if (color == "gainsboro")
                        {
                            value = new PDFRgbColor(220, 220, 220);
                        }
                        //ghostwhite#F8F8FFrgb(97.3 %, 97.3 %, 100.0 %)
                        else if (color == "ghostwhite")
                        {
                            value = new PDFRgbColor(248, 248, 255);
                        }
                        //gold  #FFD700rgb(100.0 %, 84.3 %, 0)
                        else if (color == "gold")
                        {
                            value = new PDFRgbColor(255, 215, 0);
                        }
                        //goldenrod#DAA520rgb(85.5 %, 64.7 %, 12.5 %)
                        else if (color == "goldenrod")
                        {
                            value = new PDFRgbColor(218, 165, 32);
                        }
                        else if (color == "gray")//gray
                        {
                            value = new PDFRgbColor(128, 128, 128);
                        }
                        //green #008000rgb(0, 50.2 %, 0)
                        else if (color == "green")
                        {
                            value = new PDFRgbColor(0, 128, 0);
                        }
                        //greenyellow#ADFF2Frgb(67.8 %, 100.0 %, 18.4 %)
                        else if (color == "greenyellow")
                        {
                            value = new PDFRgbColor(173, 255, 47);
                        }
                        else if (color == "grey")//grey
                        {
                            value = new PDFRgbColor(128, 128, 128);
                        }
                        //honeydew#F0FFF0rgb(94.1 %, 100.0 %, 94.1 %)
                        else if (color == "honeydew")
                        {
                            value = new PDFRgbColor(240, 255, 240);
                        }
                        //hotpink #FF69B4rgb(100.0 %, 41.2 %, 70.6 %)
                        else if (color == "hotpink")
                        {
                            value = new PDFRgbColor(255, 105, 180);
                        }
                        //indianred#CD5C5Crgb(80.4 %, 36.1 %, 36.1 %)
                        else if (color == "indianred")
                        {
                            value = new PDFRgbColor(205, 92, 92);
                        }
                        //indigo#4B0082rgb(29.4 %, 0, 51.0 %)
                        else if (color == "indigo")
                        {
                            value = new PDFRgbColor(75, 0, 130);
                        }
                        //ivory#FFFFF0rgb(100.0 %, 100.0 %, 94.1 %)
                        else if (color == "ivory")
                        {
                            value = new PDFRgbColor(255, 255, 240);
                        }
                        //khaki#F0E68Crgb(94.1 %, 90.2 %, 54.9 %)
                        else if (color == "khaki")
                        {
                            value = new PDFRgbColor(240, 230, 140);
                        }
                        //lavender#E6E6FArgb(90.2 %, 90.2 %, 98.0 %)
                        else if (color == "lavender")
                        {
                            value = new PDFRgbColor(230, 230, 250);
                        }
                        //lavenderblush#FFF0F5rgb(100.0 %, 94.1 %, 96.1 %)
                        else if (color == "lavenderblush")
                        {
                            value = new PDFRgbColor(255, 240, 245);
                        }
                        //lawngreen#7CFC00rgb(48.6 %, 98.8 %, 0)
                        else if (color == "lawngreen")
                        {
                            value = new PDFRgbColor(124, 252, 0);
                        }
                        //lemonchiffon#FFFACDrgb(100.0 %, 98.0 %, 80.4 %)
                        else if (color == "lemonchiffon")
                        {
                            value = new PDFRgbColor(255, 250, 205);
                        }
                        //lightblue#ADD8E6rgb(67.8 %, 84.7 %, 90.2 %)
                        else if (color == "lightblue")
                        {
                            value = new PDFRgbColor(173, 216, 230);
                        }
                        //lightcoral#F08080rgb(94.1 %, 50.2 %, 50.2 %)
                        else if (color == "lightcoral")
                        {
                            value = new PDFRgbColor(240, 128, 128);
                        }
                        //lightcyan#E0FFFFrgb(87.8 %, 100.0 %, 100.0 %)
                        else if (color == "lightcyan")
                        {
                            value = new PDFRgbColor(224, 255, 255);
                        }
                        //lightgoldenrodyellow#FAFAD2rgb(98.0 %, 98.0 %, 82.4 %)
                        else if (color == "lightgoldenrodyellow")
                        {
                            value = new PDFRgbColor(250, 250, 210);
                        }
                        else if (color == "lightgray")//lightgray
                        {
                            value = new PDFRgbColor(211, 211, 211);
                        }
                        //lightgreen#90EE90rgb(56.5 %, 93.3 %, 56.5 %)
                        else if (color == "lightgreen")
                        {
                            value = new PDFRgbColor(144, 238, 144);
                        }
                        else if (color == "lightgrey")//lightgrey
                        {
                            value = new PDFRgbColor(211, 211, 211);
                        }
                        //lightpink#FFB6C1rgb(100.0 %, 71.4 %, 75.7 %)
                        else if (color == "lightpink")
                        {
                            value = new PDFRgbColor(255, 182, 193);
                        }
                        //lightsalmon#FFA07Argb(100.0 %, 62.7 %, 47.8 %)
                        else if (color == "lightsalmon")
                        {
                            value = new PDFRgbColor(255, 160, 122);
                        }
                        else if (color == "lightseagreen")
                        {
                            value = new PDFRgbColor(32, 178, 170);
                        }
                        //lightskyblue#87CEFArgb(52.9 %, 80.8 %, 98.0 %)
                        else if (color == "lightskyblue")
                        {
                            value = new PDFRgbColor(135, 206, 250);
                        }
                        //lightslategray#778899rgb(46.7 %, 53.3 %, 60.0 %)
                        else if (color == "lightslategray")
                        {
                            value = new PDFRgbColor(119, 136, 153);
                        }
                        //lightslategrey#778899rgb(46.7 %, 53.3 %, 60.0 %)
                        else if (color == "lightslategrey")
                        {
                            value = new PDFRgbColor(119, 136, 153);
                        }
                        //lightsteelblue#B0C4DErgb(69.0 %, 76.9 %, 87.1 %)
                        else if (color == "lightsteelblue")
                        {
                            value = new PDFRgbColor(176, 196, 222);
                        }
                        //lightyellow#FFFFE0rgb(100.0 %, 100.0 %, 87.8 %)
                        else if (color == "lightyellow")
                        {
                            value = new PDFRgbColor(255, 255, 224);
                        }
                        //lime#00FF00rgb(0, 100.0 %, 0)
                        else if (color == "lime")
                        {
                            value = new PDFRgbColor(0, 255, 0);
                        }
                        //limegreen#32CD32rgb(19.6 %, 80.4 %, 19.6 %)
                        else if (color == "limegreen")
                        {
                            value = new PDFRgbColor(50, 205, 50);
                        }
                        //linen#FAF0Ergb(98.0 %, 94.1 %, 90.2 %)
                        else if (color == "linen")
                        {
                            value = new PDFRgbColor(250, 240, 230);
                        }
                        //magenta #FF00FFrgb(100.0 %, 0, 100.0 %)
                        else if (color == "magenta")
                        {
                            value = new PDFRgbColor(255, 0, 255);
                        }
                        //maroon#800000rgb(50.2 %, 0, 0)
                        else if (color == "maroon")
                        {
                            value = new PDFRgbColor(128, 0, 0);
                        }
                        //mediumaquamarine #66CDAArgb(40 %,80 %,66.7 %)
                        else if (color == "mediumaquamarine")
                        {
                            value = new PDFRgbColor(102, 205, 170);
                        }
                        //mediumblue#0000CDrgb(0, 0, 80.4 %)
                        else if (color == "mediumblue")
                        {
                            value = new PDFRgbColor(0, 0, 205);
                        }
                        //mediumorchid#BA55D3rgb(72.9 %, 33.3 %, 82.7 %)
                        else if (color == "mediumorchid")
                        {
                            value = new PDFRgbColor(186, 85, 211);
                        }
                        //mediumpurple#9370DBrgb(57.6 %, 43.9 %, 85.9 %)
                        else if (color == "mediumpurple")
                        {
                            value = new PDFRgbColor(147, 112, 219);
                        }
                        //mediumseagreen#3CB371rgb(23.5 %, 70.2 %, 44.7 %)
                        else if (color == "mediumseagreen")
                        {
                            value = new PDFRgbColor(60, 179, 113);
                        }
                        //mediumslateblue#7B68EErgb(48.2 %, 40.8 %, 93.3 %)
                        else if (color == "mediumslateblue")
                        {
                            value = new PDFRgbColor(123, 104, 238);
                        }
                        //mediumspringgreen#00FA9Argb(0, 98.0 %, 60.4 %)
                        else if (color == "mediumspringgreen")
                        {
                            value = new PDFRgbColor(0, 250, 154);
                        }
                        //mediumturquoise#48D1CCrgb(28.2 %, 82.0 %, 80.0 %)
                        else if (color == "mediumturquoise")
                        {
                            value = new PDFRgbColor(72, 209, 204);
                        }
                        //mediumvioletred#C71585rgb(78.0 %, 8.2 %, 52.2 %)
                        else if (color == "mediumvioletred")
                        {
                            value = new PDFRgbColor(199, 21, 133);
                        }
                        //midnightblue#191970rgb(9.8 %, 9.8 %, 43.9 %)
                        else if (color == "midnightblue")
                        {
                            value = new PDFRgbColor(25, 25, 112);
                        }
                        //mintcream#F5FFFArgb(96.1 %, 100.0 %, 98.0 %)
                        else if (color == "mintcream")
                        {
                            value = new PDFRgbColor(245, 255, 250);
                        }
                        //mistyrose#FFE4E1rgb(100.0 %, 89.4 %, 88.2 %)
                        else if (color == "mistyrose")
                        {
                            value = new PDFRgbColor(255, 228, 225);
                        }
                        //moccasin#FFE4B5rgb(100.0 %, 89.4 %, 70.6 %)
                        else if (color == "moccasin")
                        {
                            value = new PDFRgbColor(255, 228, 181);
                        }
                        //navajowhite#FFDEADrgb(100.0 %, 87.1 %, 67.8 %)
                        else if (color == "navajowhite")
                        {
                            value = new PDFRgbColor(255, 222, 173);
                        }
                        //navy  #000080rgb(0, 0, 50.2 %)
                        else if (color == "navy")
                        {
                            value = new PDFRgbColor(0, 0, 128);
                        }
                        //oldlace#FDF5E6rgb(99.2 %, 96.1 %, 90.2 %)
                        else if (color == "oldlace")
                        {
                            value = new PDFRgbColor(253, 245, 230);
                        }
                        //olive #808000rgb(50.2 %, 50.2 %, 0)
                        else if (color == "olive")
                        {
                            value = new PDFRgbColor(128, 128, 0);
                        }
                        //olivedrab#6B8E23rgb(42.0 %, 55.70 %, 13.7 %)
                        else if (color == "olivedrab")
                        {
                            value = new PDFRgbColor(107, 142, 35);
                        }
                        //orange#FFA500rgb(100 %,64.7 %, 0)
                        else if (color == "orange")
                        {
                            value = new PDFRgbColor(255, 165, 0);
                        }
                        //orangered#FF4500rgb(100 %, 27.1 %, 0)
                        else if (color == "orangered")
                        {
                            value = new PDFRgbColor(255, 69, 0);
                        }
                        //orchid #DA70D6rgb(85.5 %, 43.9 %, 83.9 %)
                        else if (color == "orchid")
                        {
                            value = new PDFRgbColor(218, 112, 214);
                        }
                        //palegoldenrod#EEE8AArgb(93.3 %, 90.9 %, 66.7 %)
                        else if (color == "palegoldenrod")
                        {
                            value = new PDFRgbColor(238, 232, 170);
                        }
                        //palegreen#98FB98rgb(59.6 %, 98.4 %, 59.6 %)
                        else if (color == "palegreen")
                        {
                            value = new PDFRgbColor(152, 251, 152);
                        }
                        //paleturquoise#AFEEEErgb(68.6 %, 93.3 %, 93.3 %)
                        else if (color == "paleturquoise")
                        {
                            value = new PDFRgbColor(175, 238, 238);
                        }
                        //palevioletred#DB7093rgb(85.9 %, 43.9 %, 57.6 %)
                        else if (color == "palevioletred")
                        {
                            value = new PDFRgbColor(219, 112, 147);
                        }
                        //papayawhip#FFEFD5rgb(100.0 %, 93.7 %, 83.5 %)
                        else if (color == "papayawhip")
                        {
                            value = new PDFRgbColor(255, 239, 213);
                        }
                        //peachpuff#FFDAB9rgb(100.0 %, 85.5 %, 72.5 %)
                        else if (color == "peachpuff")
                        {
                            value = new PDFRgbColor(255, 218, 185);
                        }
                        //peru#CD853Frgb(80.4 %, 52.2 %, 24.7 %)
                        else if (color == "peru")
                        {
                            value = new PDFRgbColor(205, 133, 63);
                        }
                        //pink  #FFC0CBrgb(100.0 %, 75.3 %, 79.6 %)
                        else if (color == "pink")
                        {
                            value = new PDFRgbColor(255, 192, 203);
                        }
                        //plum#DDA0DDrgb(86.7 %, 62.7 %, 86.7 %)
                        else if (color == "plum")
                        {
                            value = new PDFRgbColor(221, 160, 221);
                        }
                        //powderblue#B0E0E6rgb(69.0 %, 87.8 %, 90.2 %)
                        else if (color == "powderblue")
                        {
                            value = new PDFRgbColor(176, 224, 230);
                        }
                        //purple #800080rgb(50.2 %, 0, 50.2 %)
                        else if (color == "purple")
                        {
                            value = new PDFRgbColor(128, 0, 128);
                        }
                        //red   #FF0000rgb(100.0 %, 0, 0)
                        else if (color == "red")
                        {
                            value = new PDFRgbColor(255, 0, 0);
                        }
                        //rosybrown#BC8F8Frgb(73.7 %, 56.1 %, 56.1 %)
                        else if (color == "rosybrown")
                        {
                            value = new PDFRgbColor(188, 143, 143);
                        }
                        else if (color == "royalblue")
                        {
                            value = new PDFRgbColor(65, 105, 225);
                        }
                        //saddlebrown#8B4513rgb(54.5 %, 27.1 %, 7.5 %)
                        else if (color == "saddlebrown")
                        {
                            value = new PDFRgbColor(139, 69, 19);
                        }
                        //salmon#FA8072rgb(98.0 %, 50.2 %, 44.7 %)
                        else if (color == "salmon")
                        {
                            value = new PDFRgbColor(250, 128, 114);
                        }
                        //sandybrown#F4A460rgb(95.7 %, 64.3 %, 37.6 %)
                        else if (color == "sandybrown")
                        {
                            value = new PDFRgbColor(244, 164, 96);
                        }
                        //seagreen#2E8B57rgb(18.2 %, 54.5 %, 34.1 %)
                        else if (color == "seagreen")
                        {
                            value = new PDFRgbColor(46, 139, 87);
                        }
                        //seashell#FFF5EErgb(100.0 %, 96.1 %, 93.3 %)
                        else if (color == "seashell")
                        {
                            value = new PDFRgbColor(255, 245, 238);
                        }
                        else if (color == "sienna")
                        {
                            value = new PDFRgbColor(160, 82, 45);
                        }
                        //silver#C0C0C0rgb(75.3 %, 75.3 %, 75.3 %)
                        else if (color == "silver")
                        {
                            value = new PDFRgbColor(192, 192, 192);
                        }
                        //skyblue#87CEEBrgb(52.9 %, 80.8 %, 92.2 %)
                        else if (color == "skyblue")
                        {
                            value = new PDFRgbColor(135, 206, 235);
                        }
                        else if (color == "slateblue")
                        {
                            value = new PDFRgbColor(106, 90, 205);
                        }
                        //slategray#708090rgb(43.9 %, 50.2 %, 56.5 %)
                        else if (color == "slategray")
                        {
                            value = new PDFRgbColor(112, 128, 144);
                        }
                        //slategrey#708090rgb(43.9 %, 50.2 %, 56.5 %)
                        else if (color == "slategrey")
                        {
                            value = new PDFRgbColor(112, 128, 144);
                        }
                        //snow#FFFAFArgb(100.0 %, 98.0 %, 98.0 %)
                        else if (color == "snow")
                        {
                            value = new PDFRgbColor(255, 250, 250);
                        }
                        //springgreen#00FF7Frgb(0, 100.0 %, 49.8 %)
                        else if (color == "springgreen")
                        {
                            value = new PDFRgbColor(0, 255, 127);
                        }
                        //steelblue#4682B4rgb(27.4 %, 51.0 %, 70.6 %)
                        else if (color == "steelblue")
                        {
                            value = new PDFRgbColor(70, 130, 180);
                        }
                        //tan   #D2B48Crgb(82.4 %, 70.6 %, 54.9 %)
                        else if (color == "tan")
                        {
                            value = new PDFRgbColor(210, 180, 140);
                        }
                        //teal  #008080rgb(0, 50.2 %, 50.2 %)
                        else if (color == "teal")
                        {
                            value = new PDFRgbColor(0, 128, 128);
                        }
                        else if (color == "thistle")
                        {
                            value = new PDFRgbColor(216, 191, 216);
                        }
                        //tomato#FF6347rgb(100 %, 38.8 %, 27.8 %)
                        else if (color == "tomato")
                        {
                            value = new PDFRgbColor(255, 99, 71);
                        }
                        //turquoise#40E0D0rgb(25.1 %, 87.8 %, 81.6 %)
                        else if (color == "turquoise")
                        {
                            value = new PDFRgbColor(64, 224, 208);
                        }
                        //violet#EE82EErgb(93.3 %,50.6 %, 93.3 %)
                        else if (color == "violet")
                        {
                            value = new PDFRgbColor(238, 130, 238);
                        }
                        //wheat#F5DEB3rgb(96.1 %, 87.1 %, 70.2 %)
                        else if (color == "wheat")
                        {
                            value = new PDFRgbColor(245, 222, 179);
                        }
                        //white #FFFFFFrgb(100 %, 100 %, 100 %)
                        else if (color == "white")
                        {
                            value = new PDFRgbColor(255, 255, 255);
                        }
                        //whitesmoke#F5F5F5rgb(96.1 %, 96.1 %, 96.1 %)
                        else if (color == "whitesmoke")
                        {
                            value = new PDFRgbColor(245, 245, 245);
                        }
                        //yellow#FFFF00rgb(100 %, 100 %, 0)
                        else if (color == "yellow")
                        {
                            value = new PDFRgbColor(255, 255, 0);
                        }
                        //yellowgreen#9ACD32rgb(60.4 %,80.4 %, 19.6 %)
                        else if (color == "yellowgreen")
                        {
                            value = new PDFRgbColor(154, 205, 50);
                        }
                        // Every non-empty string other than "none" reaches this point. When no
                        // prefix or name branch matched, value still holds defaultValue.
                        break;
                    }//end default
            }//end switch
            return value;
        }

        /// <summary>
        /// Splits an inline style string into a property map. Segments are separated by semicolons
        /// and split at colons, with the key before the first colon and the value after it, both
        /// trimmed. "fill:red; stroke : blue;" gives fill=red and stroke=blue; the empty segment
        /// after the final semicolon has an empty key and is skipped. A later duplicate key
        /// replaces an earlier one.
        /// </summary>
        internal static Dictionary<string, string> BuildForm(string style)
        {
            Dictionary<string, string> map = new Dictionary<string, string>();
            string[] strs = style.Split(new char[] { ';' });
            string key = "";
            for (int i = 0; i < strs.Length; i++)
            {
                // Only the text between the first and second colon becomes the value, so a value
                // that itself contains a colon is cut off there. A non-empty segment with no colon
                // has no second element, and reading kdtree[1] then throws
                // IndexOutOfRangeException.
                string[] kdtree = strs[i].Split(new char[] { ':' });
                key = kdtree[0].Trim();
                if (key != "")
                {
                    map[key] = kdtree[1].Trim();
                }
            }
            return map;
        }

        /// <summary>
        /// Parses a transform list such as "translate(10,20) rotate(45) scale(2)" into a single
        /// matrix. Each recognized operation is applied in text order through PDFMatrix's
        /// Translate, Rotate, Scale and Multiply. Returns null when the attribute is absent, and a
        /// matrix with nothing applied when the attribute holds no operations. Names other than
        /// translate, rotate, scale and matrix are skipped along with their arguments.
        /// </summary>
        internal static PDFMatrix FormatActivity(XmlNode node, XmlName attributeName)
        {
            PDFMatrix matrix = null;
            string v = null;
            if (node.Attributes.TryGetValue(attributeName, out v))
            {
                matrix = new PDFMatrix();
                // Splitting on both parentheses and dropping empty entries leaves alternating name
                // and argument entries. The example becomes "translate", "10,20", " rotate", "45",
                // " scale", "2". Names are trimmed below, so spaces between operations do no harm,
                // but a comma between operations stays in the name and causes that operation to be
                // skipped.
                string[] transforms = v.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
                // Stepping by two keeps name and argument pairs aligned. Because of the Length - 1
                // bound, a trailing name with no argument entry is never visited.
                for (int i = 0; i < transforms.Length - 1; i += 2)
                {
                    string transformName = transforms[i].Trim();
                    if (transformName == "translate")
                    {
                        // Arguments may be separated by spaces, commas or both. A single translate
                        // value means ty stays 0.
                        string[] vals = transforms[i + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        double tx = 0;
                        double.TryParse(vals[0], NumberStyles.Float, CultureInfo.InvariantCulture, out tx);
                        double ty = 0;
                        if (vals.Length > 1)
                        {
                            double.TryParse(vals[1], NumberStyles.Float, CultureInfo.InvariantCulture, out ty);
                        }
                        matrix.Translate(tx, ty);
                    }
                    else if (transformName == "rotate")
                    {
                        string[] vals = transforms[i + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        double angle = 0;
                        // Only the angle is read. Extra center values, as in "rotate(45 10 10)",
                        // are ignored.
                        double.TryParse(vals[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out angle);
                        matrix.Rotate(angle);
                    }
                    else if (transformName == "scale")
                    {
                        string[] vals = transforms[i + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        double sx = 0;
                        double.TryParse(vals[0], NumberStyles.Float, CultureInfo.InvariantCulture, out sx);
                        // A single scale value scales both axes equally, so "scale(2)" gives sx =
                        // sy = 2.
                        double sy = sx;
                        if (vals.Length > 1)
                        {
                            double.TryParse(vals[1], NumberStyles.Float, CultureInfo.InvariantCulture, out sy);
                        }
                        matrix.Scale(sx, sy);
                    }
                    else if (transformName == "matrix")
                    {
                        // All six values are read by index, so a matrix() with fewer than six
                        // numbers throws IndexOutOfRangeException. The six values go into a new
                        // PDFMatrix in the order given.
                        string[] vals = transforms[i + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                        double m1 = 0;
                        double.TryParse(vals[0], NumberStyles.Float, CultureInfo.InvariantCulture, out m1);
                        double m2 = 0;
                        double.TryParse(vals[1], NumberStyles.Float, CultureInfo.InvariantCulture, out m2);
                        double m3 = 0;
                        double.TryParse(vals[2], NumberStyles.Float, CultureInfo.InvariantCulture, out m3);
                        double m4 = 0;
                        double.TryParse(vals[3], NumberStyles.Float, CultureInfo.InvariantCulture, out m4);
                        double m5 = 0;
                        double.TryParse(vals[4], NumberStyles.Float, CultureInfo.InvariantCulture, out m5);
                        double m6 = 0;
                        double.TryParse(vals[5], NumberStyles.Float, CultureInfo.InvariantCulture, out m6);

                        matrix.Multiply(new PDFMatrix(m1, m2, m3, m4, m5, m6));
                    }
                }
            }
            return matrix;
        }
        /// <summary>
        /// Computes the value of one presentation property for a node by climbing from the node
        /// through its ancestors. At each level it gathers the node's own attribute, its inline
        /// Style entries, the CSS rule for its class and the CSS rule for its element name, and it
        /// stops at the first level that supplies the property. The result is the empty string when
        /// no level has it, so callers can test Length or StartsWith without a null check.
        /// </summary>
        internal static string SplitWindow(XmlNode node, XmlName attributeName)
        {
            string value = "";
            Dictionary<string, string> allStyles = new Dictionary<string, string>();
            XmlName classAttrName = new XmlName("class");
            XmlNode parent = node;
            while (parent != null)
            {
                // The attribute is written unconditionally, and the later sources only fill keys
                // that are still missing. Within one level, the attribute therefore beats inline
                // style, which beats the class rule, which beats the element rule.
                if (parent.Attributes.TryGetValue(attributeName, out value))
                {
                    allStyles[attributeName.Value] = value;
                }
                //save style
                var styleItems = parent.Style;
                if (styleItems != null)
                {
                    foreach (var item in styleItems)
                    {
                        if (!allStyles.ContainsKey(item.Key))
                        {
                            allStyles[item.Key] = item.Value;
                        }
                    }
                }
                //save from <class> node
                if (parent.Document.Css != null)
                {
                    // The whole class attribute is used as one selector key, so class="a" looks up
                    // ".a" and class="a b" looks up ".a b".
                    string classAttr = null;
                    if (parent.Attributes.TryGetValue(classAttrName, out classAttr))
                    {
                        if (parent.Document.Css.ContainsKey("." + classAttr))
                        {
                            foreach (var item in parent.Document.Css["." + classAttr])
                            {
                                if (!allStyles.ContainsKey(item.Key))
                                {
                                    allStyles[item.Key] = item.Value;
                                }
                            }
                        }
                    }
                    //save all tag attribute
                    if (parent.Document.Css.ContainsKey(parent.Name.Value))
                    {
                        foreach (var item in parent.Document.Css[parent.Name.Value])
                        {
                            if (!allStyles.ContainsKey(item.Key))
                            {
                                allStyles[item.Key] = item.Value;
                            }
                        }
                    }
                }
                // allStyles also collects unrelated keys, but only attributeName is checked.
                // Finding it at this level stops the climb, so an ancestor's value is used only
                // when every nearer level lacked the property.
                if (allStyles.TryGetValue(attributeName.Value, out value))
                {
                    break;
                }
                parent = parent.ParentNode;
            }
            // The last failed TryGetValue leaves value null, and this turns it back into the empty
            // string.
            if (value == null)
            {
                value = "";
            }
            return value;
        }
        /// <summary>
        /// Converts an elliptical arc, given by its end points, radii, x-axis rotation in degrees
        /// and the large-arc and sweep flags, into center form. The returned array holds radiusX,
        /// radiusY, center x, center y, start angle and angle extent, with both angles in degrees.
        /// Radii too small to span the two points are scaled up first, so the returned radii may
        /// differ from the inputs.
        /// </summary>
        internal static double[] PrintAssistant(PDFPoint start,
                                                PDFPoint end,
                                                double radiusX,
                                                double radiusY,
                                                double angle,
                                                bool largeArc,
                                                bool sweep)
        {
            double[] result = new double[6];
            double x1 = start.X;
            double y1 = start.Y;
            double x2 = end.X;
            double y2 = end.Y;
            // Half the chord, rotated by -angle below, gives the start point (x1_, y1_) in the
            // ellipse's own axes, with the chord midpoint as the origin.
            double dx = (x1 - x2) / 2;
            double dy = (y1 - y2) / 2;
            double angleInDegrees = angle;
            double angleInRadians = angleInDegrees * Math.PI / 180;

            double cosAngle = Math.Cos(angleInRadians);
            double sinAngle = Math.Sin(angleInRadians);
            double x1_ = cosAngle * dx + sinAngle * dy;
            double y1_ = -sinAngle * dx + cosAngle * dy;

            radiusX = Math.Abs(radiusX);
            radiusY = Math.Abs(radiusY);
            double Rx = radiusX;
            double Ry = radiusY;
            double Rx_sq = Rx * Rx;
            double Ry_sq = Ry * Ry;
            double x1_sq = x1_ * x1_;
            double y1_sq = y1_ * y1_;

            // A value above 1 means the ellipse cannot reach both points, so both radii grow by
            // its square root. Start (0,0), end (2,0) and radii of 0.5 give x1_ = -1 and a value
            // of 4, so both radii become 1, just enough to span the chord.
            double radiiCheck = x1_sq / Rx_sq + y1_sq / Ry_sq;
            if (radiiCheck > 1)
            {
                radiusX = Math.Sqrt(radiiCheck) * radiusX;
                radiusY = Math.Sqrt(radiiCheck) * radiusY;
                Rx_sq = radiusX * radiusX;
                Ry_sq = radiusY * radiusY;
            }

            // Two ellipses pass through both points. Taking the negative root when the two flags
            // agree selects the center on the side that yields the requested arc.
            double sign = (largeArc == sweep) ? -1.0 : 1.0;
            double sq = ((Rx_sq * Ry_sq) - (Rx_sq * y1_sq) - (Ry_sq * x1_sq)) / ((Rx_sq * y1_sq) + (Ry_sq * x1_sq));
            // Rounding after the radii are scaled can push the numerator slightly below zero.
            // Clamping it to 0 keeps the square root from returning NaN.
            sq = sq < 0 ? 0 : sq;
            double coef = sign * Math.Sqrt(sq);
            double cx_ = coef * ((radiusX * y1_) / radiusY);
            double cy_ = coef * -((radiusY * x1_) / radiusX);

            double sx2 = (x1 + x2) / 2.0;
            double sy2 = (y1 + y2) / 2.0;
            // The center is rotated back by angle and shifted to the chord midpoint to return to
            // the caller's coordinates.
            double cx = sx2 + (cosAngle * cx_ - sinAngle * cy_);
            double cy = sy2 + (sinAngle * cx_ + cosAngle * cy_);

            // u and v are the vectors from the center to the start and end points, divided by the
            // radii so that the ellipse becomes a unit circle.
            double ux = (x1_ - cx_) / radiusX;
            double uy = (y1_ - cy_) / radiusY;
            double vx = (-x1_ - cx_) / radiusX;
            double vy = (-y1_ - cy_) / radiusY;

            double n = Math.Sqrt(ux * ux + uy * uy);
            double p = ux;
            sign = (uy < 0) ? -1.0 : 1.0;
            // The start angle is the angle from the x-axis to u, negative when uy < 0. The extent
            // below is the angle from u to v, with its sign taken from their cross product.
            double angleStart = sign * Math.Acos(p / n);
            angleStart = angleStart * 180 / (Math.PI);

            n = Math.Sqrt((ux * ux + uy * uy) * (vx * vx + vy * vy));
            p = ux * vx + uy * vy;
            sign = (ux * vy - uy * vx < 0) ? -1.0 : 1.0;
            double angleExtent = sign * Math.Acos(p / n);
            angleExtent = angleExtent * 180 / (Math.PI);

            // The sweep flag fixes the direction: without sweep the extent is made negative, and
            // with sweep it is made positive, by adding or subtracting a full turn.
            if (!sweep && angleExtent > 0)
            {
                angleExtent -= 360;
            }
            else if (sweep && angleExtent < 0)
            {
                angleExtent += 360;
            }
            // C# % keeps the sign of the dividend, so -90 stays -90 and a full 360 becomes 0.
            angleExtent %= 360;
            angleStart %= 360;

            // As a worked example, take start (0,0), end (2,0), radii of 1, angle 0, largeArc
            // false and sweep true. This gives center (1,0), a start angle of 180 and an extent of
            // 180, so the array is 1, 1, 1, 0, 180, 180.
            result[0] = radiusX;
            result[1] = radiusY;
            result[2] = cx;
            result[3] = cy;
            result[4] = angleStart;
            result[5] = angleExtent;
            return result;
        }
    }
}
