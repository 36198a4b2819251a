/*
 * Turns the paint, stroke, length, colour and transform settings of vector drawing elements, held
 * as an XmlNode tree, into PDF pens, brushes, colours and matrices. SelectFunction finds a
 * property by walking from a node up through its ancestors and checking, at each node, its
 * attributes, its inline style, its class rule and its element-name rule in the document's Css
 * table. CheckOutline uses it to build a pen and a brush, parsing colours with ReplaceProject and
 * lengths with CleanDisk. A url(#id) paint is resolved by searching siblings and defs children
 * from the node upward, and the gradient found becomes an axial or radial shading whose colour
 * function QuoteDirectory builds from the stop children. FreeDirectory reads transform lists into
 * a matrix, and ExtractComponent converts arc endpoints into centre form; every member is static,
 * and the class holds no fields.
 */
using System;
using System.Globalization;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.PDFFunctions;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Utility functions used to resolve references, paints, styles and geometry of vector drawing elements.
	/// </summary>
	internal class ContextSettings
	{
	/// <summary>
	/// Searches the defs elements for a node by its ID attribute, starting from the parent of the specified node and moving upwards in the tree.
	/// </summary>
	internal static XmlNode ExitWindow(XmlNode pathDisposed, XmlName dataHeader)
	{
		XmlNode result = null;
		XmlName idName = new XmlName("ID");
		string reference = null;
		// When the node lacks the attribute, nothing is searched and null is returned. Otherwise
		// the reference is reduced to a bare ID, for example "url(#grad1)" becomes "#grad1" and
		// then "grad1".
		if (pathDisposed.Attributes.TryGetValue(dataHeader, out reference))
		{
			if (reference.StartsWith("url("))
			{
				// Substring(4, Length - 5) drops the four characters of "url(" and the last
				// character, taken to be ")": "url(#a)" has length 7, so Substring(4, 2) gives
				// "#a".
				reference = reference.Substring(4, reference.Length - 5);
			}
			if (reference.StartsWith("#"))
			{
				reference = reference.Substring(1);
			}
			// The search starts at the parent, so defs elements that are children of the node
			// itself are never examined. Each step up examines every child of that ancestor.
			XmlNode parent = pathDisposed.ParentNode;
			while (parent != null)
			{
				for (int index = 0; index < parent.ChildNodes.Count; ++index)
				{
					// Only the direct children of a defs element are compared, and IDs are read
					// from the attribute named "ID" created above. Elements of any name are
					// accepted here.
					if (parent.ChildNodes[index].Name.Value == "defs")
					{
						XmlNode defs = parent.ChildNodes[index];
						int defIndex = 0;
						while (defIndex < defs.ChildNodes.Count)
						{
							string id = null;
							defs.ChildNodes[defIndex].Attributes.TryGetValue(idName, out id);
							if (id == reference)
							{
								result = defs.ChildNodes[defIndex];
								// This break leaves only the inner while loop. The for loop goes
								// on over the remaining children of the same ancestor, so a match
								// in a later defs element at this level replaces this one.
								break;
							}
							++defIndex;
						}
					}
				}
				// Once any defs element at this level has produced a match, no further ancestors
				// are searched, so the nearest level that has the ID wins.
				if (result != null)
				{
					break;
				}
				parent = parent.ParentNode;
			}
		}
		return result;
	}
	/// <summary>
	/// Searches a marker element by its ID attribute, among the siblings and inside defs elements, moving upwards in the tree.
	/// </summary>
	internal static XmlNode PrintReference(XmlNode pathDisposed, XmlName dataHeader)
	{
		XmlNode result = null;
		XmlName idName = new XmlName("ID");
		string reference = null;
		if (pathDisposed.Attributes.TryGetValue(dataHeader, out reference))
		{
			if (reference.StartsWith("url("))
			{
				reference = reference.Substring(4, reference.Length - 5);
			}
			if (reference.StartsWith("#"))
			{
				reference = reference.Substring(1);
			}
			// A marker is accepted both as a direct child of each ancestor and as a child of that
			// ancestor's defs elements. Elements with other names never match, even when their ID
			// is equal.
			XmlNode parent = pathDisposed.ParentNode;
			while (parent != null)
			{
				for (int index = 0; index < parent.ChildNodes.Count; ++index)
				{
					if (parent.ChildNodes[index].Name.Value == "marker")
					{
						string id = null;
						parent.ChildNodes[index].Attributes.TryGetValue(idName, out id);
						if (id == reference)
						{
							result = parent.ChildNodes[index];
							// This break ends the scan of this ancestor's children, so a matching
							// marker sibling that comes before any defs element is returned at
							// once.
							break;
						}
					}
					if (parent.ChildNodes[index].Name.Value == "defs")
					{
						XmlNode defs = parent.ChildNodes[index];
						int defIndex = 0;
						while (defIndex < defs.ChildNodes.Count)
						{
							string defId = null;
							// The ID is read before the name test, but it is compared only when
							// the child is named marker. A match here breaks only the inner loop,
							// and later children at the same level are still scanned.
							defs.ChildNodes[defIndex].Attributes.TryGetValue(idName, out defId);
							if (defs.ChildNodes[defIndex].Name.Value == "marker")
							{
								if (defId == reference)
								{
									result = defs.ChildNodes[defIndex];
									break;
								}
							}
							++defIndex;
						}
					}
				}
				if (result != null)
				{
					break;
				}
				parent = parent.ParentNode;
			}
		}
		return result;
	}
		/// <summary>
		/// Searches a gradient element by its ID attribute and follows its href reference.
		/// </summary>
		internal static XmlNode DetachIcon(XmlNode pathDisposed, XmlName dataHeader)
		{
			// Starts each top-level lookup with an empty visited list. The private overload adds
			// every gradient it reaches to this list, so an href chain that loops back is cut off.
			return DetachIcon(pathDisposed, dataHeader, new List<XmlNode>());
		}
		/// <summary>
		/// Resolves a gradient reference and follows href chains to the gradient that is returned.
		/// Each call searches upward from the parent of the node it is given, so an href is
		/// resolved relative to the referring gradient.
		/// </summary>
		private static XmlNode DetachIcon(XmlNode pathDisposed, XmlName dataHeader, List<XmlNode> visited)
		{
			XmlNode selection = null;
			XmlName idName = new XmlName("ID");
			// SelectFunction is used instead of a plain attribute read, so the reference can come
			// from an ancestor, an inline style or a CSS rule. Its empty-string result for a
			// missing property skips the search and leads to a null return.
			string reference = SelectFunction(pathDisposed, dataHeader);
			if (reference.Length > 0)
			{
				if (reference.StartsWith("url("))
				{
					reference = reference.Substring(4, reference.Length - 5);
				}
				if (reference.StartsWith("#"))
				{
					reference = reference.Substring(1);
				}
				XmlNode parent = pathDisposed.ParentNode;
				while (parent != null)
				{
					for (int index = 0; index < parent.ChildNodes.Count; ++index)
					{
						// Gradients of both kinds are matched directly among an ancestor's
						// children and among the children of its defs elements. The first direct
						// match ends the scan of that ancestor.
						if (parent.ChildNodes[index].Name.Value == "linearGradient" || parent.ChildNodes[index].Name.Value == "radialGradient")
						{
							string id = null;
							parent.ChildNodes[index].Attributes.TryGetValue(idName, out id);
							if (id == reference)
							{
								selection = parent.ChildNodes[index];
								break;
							}
						}
						if (parent.ChildNodes[index].Name.Value == "defs")
						{
							XmlNode defs = parent.ChildNodes[index];
							int defIndex = 0;
							while (defIndex < defs.ChildNodes.Count)
							{
								string defId = null;
								defs.ChildNodes[defIndex].Attributes.TryGetValue(idName, out defId);
								if (defs.ChildNodes[defIndex].Name.Value == "linearGradient" || defs.ChildNodes[defIndex].Name.Value == "radialGradient")
								{
									if (defId == reference)
									{
										selection = defs.ChildNodes[defIndex];
										break;
									}
								}
								++defIndex;
							}
						}
					}
					if (selection != null)
					{
						break;
					}
					parent = parent.ParentNode;
				}
			}
			if (selection != null)
			{
				// A gradient already seen in this chain ends the lookup with null. For example, A
				// with href to B, and B with href to A, gives null instead of endless recursion.
				if (visited.Contains(selection))
				{
					return null;
				}
				visited.Add(selection);
				XmlName hrefName = new XmlName("href");
				// When the gradient has an href, the node returned is the one it refers to. The
				// listed geometry attributes that this gradient sets are first written onto that
				// node, so the nearer gradient's coordinates win. An href that cannot be resolved
				// makes the whole result null.
				if (selection.Attributes.ContainsKey(hrefName))
				{
					XmlNode referenced = DetachIcon(selection, hrefName, visited);
					if (referenced != null)
					{
						// The copy writes into the referenced node's own attribute table. That
						// node therefore keeps these values for any later lookup that reaches it,
						// including lookups from other gradients.
						CloneFile(selection, referenced, new string[] { "gradientUnits", "x1", "y1", "x2", "y2", "cx", "cy", "r", "fx", "fy" });
					}
					selection = referenced;
				}
			}
			return selection;
		}
		/// <summary>
		/// For each listed name the first node has, its value overwrites the second node's value.
		/// Names missing on the first node leave the second node unchanged.
		/// </summary>
		private static void CloneFile(XmlNode pathDisposed, XmlNode dataHeader, string[] uriHeader)
		{
			for (int index = 0; index < uriHeader.Length; ++index)
			{
				XmlName attributeName = new XmlName(uriHeader[index]);
				if (pathDisposed.Attributes.ContainsKey(attributeName))
				{
					dataHeader.Attributes[attributeName] = pathDisposed.Attributes[attributeName];
				}
			}
		}
		/// <summary>
		/// Resolves a url() paint into a gradient colour. The given fallback is returned when no
		/// gradient is found or the gradient has no child nodes, because the stops are read from
		/// the children and QuoteDirectory needs at least one.
		/// </summary>
		internal static PDFColor PrintPlugin(XmlNode pathDisposed, XmlName dataHeader, PDFDisplayRectangle uriHeader, PDFColor fontEnabled)
		{
			PDFColor color = fontEnabled;
			XmlNode gradient = DetachIcon(pathDisposed, dataHeader);
			if (gradient != null && gradient.ChildNodes.Count > 0)
			{
				if (gradient.Name.Value == "linearGradient")
				{
					color = DetachDeployment(gradient, uriHeader);
				}
				if (gradient.Name.Value == "radialGradient")
				{
					color = ViewSelection(gradient, uriHeader);
				}
			}
			return color;
		}
		/// <summary>
		/// Builds an axial shading pattern colour from a linearGradient node. The fourth argument
		/// is the painted element's bounding rectangle.
		/// </summary>
		private static PDFColor DetachDeployment(XmlNode pathDisposed, PDFDisplayRectangle dataHeader)
		{
			double x1 = ViewBookmark(pathDisposed, new XmlName("x1"), 0.0);
			double y1 = ViewBookmark(pathDisposed, new XmlName("y1"), 0.0);
			// Defaults are applied when an attribute is absent: 0,0 to 1,0, which runs horizontally
			// across the box.
			double x2 = ViewBookmark(pathDisposed, new XmlName("x2"), 1.0);
			double y2 = ViewBookmark(pathDisposed, new XmlName("y2"), 0.0);
			// TryGetValue writes null into units when the attribute is missing, so the initial
			// text is always replaced. An absent gradientUnits therefore means objectBoundingBox.
			string units = "userSpaceOnUse";
			if (!pathDisposed.Attributes.TryGetValue(new XmlName("gradientUnits"), out units))
			{
				units = "objectBoundingBox";
			}
			// Only objectBoundingBox coordinates are mapped through the bounding rectangle here. Any
			// other gradientUnits value leaves x1..y2 exactly as parsed.
			if (units == "objectBoundingBox")
			{
				// Example: with Left 10, Width 200 and x1 0.25, the start x becomes 10 + 200 ·
				// 0.25 = 60.
				x1 = dataHeader.Left + dataHeader.Width * x1;
				y1 = dataHeader.Top + dataHeader.Height * y1;
				x2 = dataHeader.Left + dataHeader.Width * x2;
				y2 = dataHeader.Top + dataHeader.Height * y2;
			}
			PDFFunction function = QuoteDirectory(pathDisposed);
			// Both extend flags are set, so the end colours continue beyond the start and end
			// points and do not leave those areas unpainted.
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
		/// Builds a radial shading pattern colour from a radialGradient node. Centre, radius and
		/// focus default to 0.5, 0.5, 0.5 and the centre.
		/// </summary>
		private static PDFColor ViewSelection(XmlNode pathDisposed, PDFDisplayRectangle dataHeader)
		{
			double cx = ViewBookmark(pathDisposed, new XmlName("cx"), 0.5);
			double cy = ViewBookmark(pathDisposed, new XmlName("cy"), 0.5);
			double radius = ViewBookmark(pathDisposed, new XmlName("r"), 0.5);
			// The focus defaults to the centre values just read. With no fx or fy, the start
			// circle therefore sits at the centre.
			double fx = ViewBookmark(pathDisposed, new XmlName("fx"), cx);
			double fy = ViewBookmark(pathDisposed, new XmlName("fy"), cy);
			string units = "userSpaceOnUse";
			if (!pathDisposed.Attributes.TryGetValue(new XmlName("gradientUnits"), out units))
			{
				units = "objectBoundingBox";
			}
			// Coordinates are mapped into the rectangle as Left + Width·v and Top + Height·v, and
			// the radius as Width·v, when the units are objectBoundingBox.
			if (units == "objectBoundingBox")
			{
				cx = dataHeader.Left + dataHeader.Width * cx;
				cy = dataHeader.Top + dataHeader.Height * cy;
				// Example: Width 200, Height 100 and r 0.5 give a radius of 100, because Height is
				// not used for the radius.
				radius = dataHeader.Width * radius;
				fx = dataHeader.Left + dataHeader.Width * fx;
				fy = dataHeader.Top + dataHeader.Height * fy;
			}
			PDFFunction function = QuoteDirectory(pathDisposed);
			return new PDFPatternColor(new PDFPatternColorSpace(new PDFShadingPattern(new PDFRadialShading()
			{
				ExtendStart = true,
				ExtendEnd = true,
				ColorSpace = new PDFRgbColorSpace(),
				Function = function,
				StartCircleCenter = new PDFPoint(fx, fy),
				StartCircleRadius = 0,
				EndCircleCenter = new PDFPoint(cx, cy),
				EndCircleRadius = radius
			})));
		}
		/// <summary>
		/// Builds the RGB colour function of a gradient from its children. Every child node is
		/// treated as a stop, whatever its element name.
		/// </summary>
		private static PDFFunction QuoteDirectory(XmlNode pathDisposed)
		{
			PDFFunction function = null;
			List<double> offsets = new List<double>();
			List<PDFColor> colors = new List<PDFColor>();
			bool isPercent = false;
			int index = 0;
			while (index < pathDisposed.ChildNodes.Count)
			{
				XmlNode stop = pathDisposed.ChildNodes[index];
				// Percentage offsets are divided by 100: "50%" comes back from CleanDisk as 50
				// with the flag set and becomes 0.5. Offsets are kept in the order given and are
				// neither sorted nor clamped.
				double offset = ViewBookmark(stop, new XmlName("offset"), 0.0, out isPercent);
				if (isPercent == true)
				{
					offset /= 100.0;
				}
				offsets.Add(offset);
				// The colour comes only from the stop's own stop-color attribute, not from inline
				// styles or ancestors. A missing attribute gives black.
				PDFColor stopColor = ConnectCommand(stop, new XmlName("stop-color"), PDFRgbColor.Black);
				colors.Add(stopColor);
				++index;
			}
			// Reading offsets[0] needs at least one stop, which PrintPlugin ensures by checking
			// the child count. A first offset above 0 gets a copy of the first colour at 0, so the
			// function covers the whole domain from its start.
			if (offsets[0] > 0.0)
			{
				offsets.Insert(0, 0.0);
				colors.Insert(0, colors[0]);
			}
			// Likewise, a last offset below 1 is padded with a copy of the last colour at 1.
			// Example: red at 0.2 and blue at 0.8 become offsets 0, 0.2, 0.8, 1 with colours red,
			// red, blue, blue.
			if (offsets[offsets.Count - 1] < 1.0)
			{
				offsets.Add(1.0);
				colors.Add(colors[colors.Count - 1]);
			}
			// Exactly two offsets after padding give a single linear blend from C0 to C1 over
			// 0..1. A single stop at 0.5 reaches this case as two copies of the same colour, which
			// gives a flat fill.
			if (offsets.Count == 2)
			{
				PDFExponentialFunction exponential = new PDFExponentialFunction();
				exponential.Exponent = 1;
				exponential.Domain = new double[] { 0, 1 };
				exponential.C0 = colors[0].ExtractComponent;
				exponential.C1 = colors[1].ExtractComponent;
				function = exponential;
			}
			else
			{
				// Three or more offsets give one linear segment for each adjacent pair of colours,
				// each encoded over 0..1. Example: offsets 0, 0.2, 0.8, 1 give three segments,
				// Encode [0,1,0,1,0,1] and Bounds [0.2, 0.8].
				PDFStitchingFunction stitching = new PDFStitchingFunction();
				stitching.Domain = new double[] { 0, 1 };
				List<double> encode = new List<double>();
				for (int colorIndex = 0; colorIndex < colors.Count - 1; colorIndex++)
				{
					PDFExponentialFunction segment = new PDFExponentialFunction();
					segment.Exponent = 1;
					segment.Domain = new double[] { 0, 1 };
					segment.C0 = colors[colorIndex].ExtractComponent;
					segment.C1 = colors[colorIndex + 1].ExtractComponent;
					stitching.Functions.Add(segment);
					encode.Add(0);
					encode.Add(1);
				}
				stitching.Encode = encode.ToArray();
				// Removing the first and last offsets leaves one bound fewer than there are
				// segments, which is the number of inner boundaries a stitching function divides
				// its domain by.
				offsets.RemoveAt(offsets.Count - 1);
				offsets.RemoveAt(0);
				stitching.Bounds = offsets.ToArray();
				function = stitching;
			}
			return function;
		}
	/// <summary>
	/// Builds the stroke pen and the fill brush of the specified element.
	/// </summary>
	internal static void CheckOutline(XmlNode pathDisposed, XmlName dataHeader, XmlName uriHeader, PDFDisplayRectangle fontEnabled, out PDFPen childWrapper, out PDFBrush variableHeader)
	{
		PDFColor strokeColor = null;
		// The stroke is found with inheritance through SelectFunction. An empty result or "none"
		// gives a null colour through the null default, so an element has no stroke unless one is
		// set.
		string stroke = SelectFunction(pathDisposed, dataHeader);
		if (stroke.StartsWith("url("))
		{
			// A gradient stroke uses null as its fallback, so a url() that does not resolve also
			// gives no pen.
			strokeColor = PrintPlugin(pathDisposed, dataHeader, fontEnabled, null);
		}
		else
		{
			strokeColor = ReplaceProject(stroke, null);
		}
		string strokeWidthText = SelectFunction(pathDisposed, new XmlName("stroke-width"));
		// The width is 1 only when no stroke-width is found anywhere. Text that does not parse
		// yields 0 from CleanDisk, and a width of 0 suppresses the pen below.
		double strokeWidth = 1;
		if (strokeWidthText.Length > 0)
		{
			strokeWidth = CleanDisk(strokeWidthText, strokeWidth);
		}
		string lineCapText = SelectFunction(pathDisposed, new XmlName("stroke-linecap"));
		PDFLineCap lineCap = PDFLineCap.Flat;
		if (lineCapText.Length > 0)
		{
			// Keywords other than round and square, and any difference in case, keep the Flat cap.
			lineCap = ChangeNetwork(lineCapText, lineCap);
		}
		string lineJoinText = SelectFunction(pathDisposed, new XmlName("stroke-linejoin"));
		PDFLineJoin lineJoin = PDFLineJoin.Miter;
		if (lineJoinText.Length > 0)
		{
			// Keywords other than round and bevel keep the Miter join.
			lineJoin = CloseWindow(lineJoinText, lineJoin);
		}
		string dashOffsetText = SelectFunction(pathDisposed, new XmlName("stroke-dashoffset"));
		double dashOffset = 0;
		if (dashOffsetText.Length > 0)
		{
			// A failed parse writes 0, so an unreadable offset means no offset.
			double.TryParse(dashOffsetText, NumberStyles.Float, CultureInfo.InvariantCulture, out dashOffset);
		}
		string dashArrayText = SelectFunction(pathDisposed, new XmlName("stroke-dasharray"));
		double[] dashPattern = null;
		if (dashArrayText.Length > 0)
		{
			List<double> dashes = new List<double>(8);
			// The dash array is split on commas and spaces. Entries that fail to parse are
			// dropped.
			string[] dashParts = dashArrayText.Split(new char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			double dash = 0;
			for (int partIndex = 0; partIndex < dashParts.Length; ++partIndex)
			{
				if (double.TryParse(dashParts[partIndex], NumberStyles.Float, CultureInfo.InvariantCulture, out dash))
				{
					dashes.Add(dash);
				}
			}
			// Without a dasharray the pattern stays null. When no entry parses, it is an empty
			// array.
			dashPattern = dashes.ToArray();
		}
		// The fill defaults to black, and an empty lookup result also gives black through the
		// default. Only "none" or an unresolved gradient url gives a null fill.
		PDFColor fillColor = PDFRgbColor.Black;
		string fill = SelectFunction(pathDisposed, uriHeader);
		if (fill.StartsWith("url("))
		{
			fillColor = PrintPlugin(pathDisposed, uriHeader, fontEnabled, null);
		}
		else
		{
			fillColor = ReplaceProject(fill, PDFRgbColor.Black);
		}
		string fillOpacityText = SelectFunction(pathDisposed, new XmlName("fill-opacity"));
		double fillOpacity = 1d;
		if (fillOpacityText.Length > 0)
		{
			// Unparsable opacity text falls back to 1. Only an opacity of exactly 0 affects the
			// result, by removing the fill; other values are not applied to the brush.
			if (!double.TryParse(fillOpacityText, NumberStyles.Float, CultureInfo.InvariantCulture, out fillOpacity))
			{
				fillOpacity = 1d;
			}
		}
		if(fillOpacity == 0){
			fillColor = null;
		}
		// A colour whose colour space is Pattern, as the gradient colours built above are, needs a
		// PDFPatternBrush. Any other colour gets a plain PDFBrush, and a null fill gives no brush.
		variableHeader = fillColor != null ? fillColor.ColorSpace.Type != PDFColorSpaceType.Pattern ? new PDFBrush(fillColor) : new PDFPatternBrush(fillColor as PDFPatternColor) : null;
		// No pen is made when the stroke colour is null or the width is exactly 0. A negative
		// width still produces a pen.
		childWrapper = strokeColor != null && strokeWidth != 0 ? strokeColor.ColorSpace.Type != PDFColorSpaceType.Pattern ? new PDFPen(strokeColor, strokeWidth) : new PDFPatternPen(strokeColor as PDFPatternColor, strokeWidth) : null;
		// The cap, join and dash settings parsed above are applied only when a pen exists. A null
		// DashPattern is passed through as it is.
		if (childWrapper != null)
		{
			childWrapper.LineCap = lineCap;
			childWrapper.LineJoin = lineJoin;
			childWrapper.DashOffset = dashOffset;
			childWrapper.DashPattern = dashPattern;
		}
	}
	/// <summary>
	/// Converts a line cap keyword into a line cap value.
	/// </summary>
	internal static PDFLineCap ChangeNetwork(string pathDisposed, PDFLineCap dataHeader)
	{
		// Matching is exact and case-sensitive. Any other text, including "butt", returns the
		// supplied default.
		switch (pathDisposed)
		{
			case "round":
				dataHeader = PDFLineCap.Round;
				break;
			case "square":
				dataHeader = PDFLineCap.Square;
				break;
		}
		return dataHeader;
	}
	/// <summary>
	/// Converts a line join keyword into a line join value.
	/// </summary>
	internal static PDFLineJoin CloseWindow(string pathDisposed, PDFLineJoin dataHeader)
	{
		// Matching is exact and case-sensitive. "miter" and any unknown keyword return the
		// supplied default.
		switch (pathDisposed)
		{
			case "round":
				dataHeader = PDFLineJoin.Round;
				break;
			case "bevel":
				dataHeader = PDFLineJoin.Bevel;
				break;
		}
		return dataHeader;
	}
	/// <summary>
	/// Parses a length value into points.
	/// </summary>
	internal static double CleanDisk(string pathDisposed, double dataHeader)
	{
		bool isPercent = false;
		// Passes 0 as the fallback and discards the percentage flag. The result is the same number
		// the three-argument form computes.
		return CleanDisk(pathDisposed, 0, out isPercent);
	}
	/// <summary>
	/// Parses a length value into points and reports whether it is a percentage.
	/// </summary>
	internal static double CleanDisk(string pathDisposed, double dataHeader, out bool uriHeader)
	{
		uriHeader = false;
		double value = dataHeader;
		double scale = 1.0;
		pathDisposed = pathDisposed.Trim();
		// The percent sign is stripped first and only reported, not applied: "50%" returns 50 with
		// the flag set, and the caller divides by 100.
		if (pathDisposed.EndsWith("%"))
		{
			uriHeader = true;
			pathDisposed = pathDisposed.Substring(0, pathDisposed.Length - 1);
		}
		if (pathDisposed.EndsWith("cm"))
		{
			// 72 / 2.54 points per centimetre: "2cm" gives 2 · 28.35 ≈ 56.69.
			scale = 28.346456692913385;
			pathDisposed = pathDisposed.Substring(0, pathDisposed.Length - 2);
		}
		else if (pathDisposed.EndsWith("mm"))
		{
			// 72 / 25.4 points per millimetre: "10mm" gives about 28.35.
			scale = 2.834645669291339;
			pathDisposed = pathDisposed.Substring(0, pathDisposed.Length - 2);
		}
		else if (pathDisposed.EndsWith("in"))
		{
			// 72 points per inch: "0.5in" gives 36.
			scale = 72;
			pathDisposed = pathDisposed.Substring(0, pathDisposed.Length - 2);
		}
		else if (pathDisposed.EndsWith("pt") || pathDisposed.EndsWith("px") || pathDisposed.EndsWith("em"))
		{
			// pt, px and em are stripped with a scale of 1, so "12px" and "12em" both give 12.
			pathDisposed = pathDisposed.Substring(0, pathDisposed.Length - 2);
		}
		// TryParse writes 0 on failure, so unparsable text such as "auto" returns 0. Suffixes are
		// case-sensitive, so "2CM" keeps its letters, fails to parse and gives 0.
		double.TryParse(pathDisposed, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return (value) * (scale);
	}

	/// <summary>
	/// Reads a length attribute of the specified node.
	/// </summary>
	internal static double ViewBookmark(XmlNode pathDisposed, XmlName dataHeader, double uriHeader)
	{
		bool isPercent = false;
		return ViewBookmark(pathDisposed, dataHeader, uriHeader, out isPercent);
	}
	/// <summary>
	/// Reads a length attribute of the specified node and reports whether it is a percentage.
	/// </summary>
	internal static double ViewBookmark(XmlNode pathDisposed, XmlName dataHeader, double uriHeader, out bool fontEnabled)
	{
		fontEnabled = false;
		double value = uriHeader;
		string text = null;
		// Only the node's own attribute is read, not styles or ancestors. A missing attribute
		// returns the default with the flag false, while a present but unparsable value returns 0
		// through CleanDisk.
		if (pathDisposed.Attributes.TryGetValue(dataHeader, out text))
		{
			value = CleanDisk(text, uriHeader, out fontEnabled);
		}
		return value;
	}
	/// <summary>
	/// Reads a color attribute of the specified node.
	/// </summary>
	internal static PDFColor ConnectCommand(XmlNode pathDisposed, XmlName dataHeader, PDFColor uriHeader)
	{
		PDFColor color = uriHeader;
		string text = null;
		// A missing attribute keeps the default. "none" gives null, and unknown text keeps the
		// default, both through ReplaceProject.
		if (pathDisposed.Attributes.TryGetValue(dataHeader, out text))
		{
			color = ReplaceProject(text, color);
		}
		return color;
	}
	/// <summary>
	/// Parses a color given as hex value, rgb() function or color keyword.
	/// </summary>
	internal static PDFColor ReplaceProject(string pathDisposed, PDFColor dataHeader)
	{
		PDFColor color = dataHeader;
		pathDisposed = pathDisposed.Trim();
		// "none" gives null, meaning no paint. Text that is empty after trimming, or matches no
		// branch below, returns the default unchanged.
		if (pathDisposed == "none")
		{
			color = null;
		}
		else if (pathDisposed != "")
		{
			if (pathDisposed.StartsWith("#"))
			{
				int red = 0;
				int green = 0;
				int blue = 0;
				// Length 7 means two hex digits per channel; any other length is read as one digit
				// per channel. Text shorter than four characters makes Substring throw.
				int digits = pathDisposed.Length == 7 ? 2 : 1;
				// A channel whose digits do not parse as hex stays 0, so "#zz0000" gives black.
				int.TryParse(pathDisposed.Substring(1, digits), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out red);
				int.TryParse(pathDisposed.Substring(1 + digits, digits), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out green);
				int.TryParse(pathDisposed.Substring(1 + 2 * digits, digits), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out blue);
				if (digits == 1)
				{
					// Short form doubles each digit: "#f80" gives 15·16+15 = 255, 8·16+8 = 136 and
					// 0, that is (255, 136, 0).
					red = red * 16 + red;
					green = green * 16 + green;
					blue = blue * 16 + blue;
				}
				color = new PDFRgbColor((byte)red, (byte)green, (byte)blue);
			}
			else if (pathDisposed.StartsWith("rgb"))
			{
				// "rgb(255, 0, 128)" becomes "255, 0, 128" after "rgb" and the parentheses are
				// removed. NumberStyles.Integer allows the spaces around each part.
				pathDisposed = pathDisposed.Substring(3);
				pathDisposed = pathDisposed.Replace("(", "");
				pathDisposed = pathDisposed.Replace(")", "");
				string[] components = pathDisposed.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
				// A component count other than three keeps the default. Percentage components such
				// as "50%" fail to parse and give 0.
				if (components.Length == 3)
				{
					int red = 0;
					int green = 0;
					int blue = 0;
					int.TryParse(components[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out red);
					int.TryParse(components[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out green);
					int.TryParse(components[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out blue);
					color = new PDFRgbColor((byte)red, (byte)green, (byte)blue);
				}
			}
			else if (pathDisposed == "aliceblue")
			{
				// Named colours are matched by exact, case-sensitive comparison after trimming, so
				// "Red" keeps the default. Spelling variants such as gray and grey give the same
				// values.
				color = new PDFRgbColor(240, 248, 255);
			}
			else if (pathDisposed == "antiquewhite")
			{
				color = new PDFRgbColor(250, 235, 215);
			}
			else if (pathDisposed == "aqua")
			{
				color = new PDFRgbColor(0, 255, 255);
			}
			else if (pathDisposed == "aquamarine")
			{
				color = new PDFRgbColor(127, 255, 212);
			}
			else if (pathDisposed == "azure")
			{
				color = new PDFRgbColor(240, 255, 255);
			}
			else if (pathDisposed == "beige")
			{
				color = new PDFRgbColor(245, 245, 220);
			}
			else if (pathDisposed == "bisque")
			{
				color = new PDFRgbColor(255, 228, 196);
			}
			else if (pathDisposed == "black")
			{
				color = new PDFRgbColor(0, 0, 0);
			}
			else if (pathDisposed == "blanchedalmond")
			{
				color = new PDFRgbColor(255, 235, 205);
			}
			else if (pathDisposed == "blue")
			{
				color = new PDFRgbColor(0, 0, 255);
			}
			else if (pathDisposed == "blueviolet")
			{
				color = new PDFRgbColor(138, 43, 226);
			}
			else if (pathDisposed == "brown")
			{
				color = new PDFRgbColor(165, 42, 42);
			}
			else if (pathDisposed == "burlywood")
			{
				color = new PDFRgbColor(222, 184, 135);
			}
			else if (pathDisposed == "cadetblue")
			{
				color = new PDFRgbColor(95, 158, 160);
			}
			else if (pathDisposed == "chartreuse")
			{
				color = new PDFRgbColor(127, 255, 0);
			}
			else if (pathDisposed == "chocolate")
			{
				color = new PDFRgbColor(210, 105, 30);
			}
			else if (pathDisposed == "coral")
			{
				color = new PDFRgbColor(255, 127, 80);
			}
			else if (pathDisposed == "cornflowerblue")
			{
				color = new PDFRgbColor(100, 149, 237);
			}
			else if (pathDisposed == "cornsilk")
			{
				color = new PDFRgbColor(255, 248, 220);
			}
			else if (pathDisposed == "crimson")
			{
				color = new PDFRgbColor(220, 20, 60);
			}
			else if (pathDisposed == "cyan")
			{
				color = new PDFRgbColor(0, 255, 255);
			}
			else if (pathDisposed == "darkblue")
			{
				color = new PDFRgbColor(0, 0, 139);
			}
			else if (pathDisposed == "darkcyan")
			{
				color = new PDFRgbColor(0, 139, 139);
			}
			else if (pathDisposed == "darkgoldenrod")
			{
				color = new PDFRgbColor(184, 134, 11);
			}
			else if (pathDisposed == "darkgray")
			{
				color = new PDFRgbColor(169, 169, 169);
			}
			else if (pathDisposed == "darkgreen")
			{
				color = new PDFRgbColor(0, 100, 0);
			}
			else if (pathDisposed == "darkgrey")
			{
				color = new PDFRgbColor(169, 169, 169);
			}
			else if (pathDisposed == "darkkhaki")
			{
				color = new PDFRgbColor(189, 183, 107);
			}
			else if (pathDisposed == "darkmagenta")
			{
				color = new PDFRgbColor(139, 0, 139);
			}
			else if (pathDisposed == "darkolivegreen")
			{
				color = new PDFRgbColor(85, 107, 47);
			}
			else if (pathDisposed == "darkorange")
			{
				color = new PDFRgbColor(255, 140, 0);
			}
			else if (pathDisposed == "darkorchid")
			{
				color = new PDFRgbColor(153, 50, 204);
			}
			else if (pathDisposed == "darkred")
			{
				color = new PDFRgbColor(139, 0, 0);
			}
			else if (pathDisposed == "darksalmon")
			{
				color = new PDFRgbColor(233, 150, 122);
			}
			else if (pathDisposed == "darkseagreen")
			{
				color = new PDFRgbColor(143, 188, 143);
			}
			else if (pathDisposed == "darkslateblue")
			{
				color = new PDFRgbColor(72, 61, 139);
			}
			else if (pathDisposed == "darkslategray")
			{
				color = new PDFRgbColor(47, 79, 79);
			}
			else if (pathDisposed == "darkslategrey")
			{
				color = new PDFRgbColor(47, 79, 79);
			}
			else if (pathDisposed == "darkturquoise")
			{
				color = new PDFRgbColor(0, 206, 209);
			}
			else if (pathDisposed == "darkviolet")
			{
				color = new PDFRgbColor(148, 0, 211);
			}
			else if (pathDisposed == "deeppink")
			{
				color = new PDFRgbColor(255, 20, 147);
			}
			else if (pathDisposed == "deepskyblue")
			{
				color = new PDFRgbColor(0, 191, 255);
			}
			else if (pathDisposed == "dimgray")
			{
				color = new PDFRgbColor(105, 105, 105);
			}
			else if (pathDisposed == "dimgrey")
			{
				color = new PDFRgbColor(105, 105, 105);
			}
			else if (pathDisposed == "dodgerblue")
			{
				color = new PDFRgbColor(30, 144, 255);
			}
			else if (pathDisposed == "firebrick")
			{
				color = new PDFRgbColor(178, 34, 34);
			}
			else if (pathDisposed == "floralwhite")
			{
				color = new PDFRgbColor(255, 250, 240);
			}
			else if (pathDisposed == "forestgreen")
			{
				color = new PDFRgbColor(34, 139, 34);
			}
			else if (pathDisposed == "fuchsia")
			{
				color = new PDFRgbColor(255, 0, 255);
			}
			else if (pathDisposed == "gainsboro")
			{
				color = new PDFRgbColor(220, 220, 220);
			}
			else if (pathDisposed == "ghostwhite")
			{
				color = new PDFRgbColor(248, 248, 255);
			}
			else if (pathDisposed == "gold")
			{
				color = new PDFRgbColor(255, 215, 0);
			}
			else if (pathDisposed == "goldenrod")
			{
				color = new PDFRgbColor(218, 165, 32);
			}
			else if (pathDisposed == "gray")
			{
				color = new PDFRgbColor(128, 128, 128);
			}
			else if (pathDisposed == "green")
			{
				color = new PDFRgbColor(0, 128, 0);
			}
			else if (pathDisposed == "greenyellow")
			{
				color = new PDFRgbColor(173, 255, 47);
			}
			else if (pathDisposed == "grey")
			{
				color = new PDFRgbColor(128, 128, 128);
			}
			else if (pathDisposed == "honeydew")
			{
				color = new PDFRgbColor(240, 255, 240);
			}
			else if (pathDisposed == "hotpink")
			{
				color = new PDFRgbColor(255, 105, 180);
			}
			else if (pathDisposed == "indianred")
			{
				color = new PDFRgbColor(205, 92, 92);
			}
			else if (pathDisposed == "indigo")
			{
				color = new PDFRgbColor(75, 0, 130);
			}
			else if (pathDisposed == "ivory")
			{
				color = new PDFRgbColor(255, 255, 240);
			}
			else if (pathDisposed == "khaki")
			{
				color = new PDFRgbColor(240, 230, 140);
			}
			else if (pathDisposed == "lavender")
			{
				color = new PDFRgbColor(230, 230, 250);
			}
			else if (pathDisposed == "lavenderblush")
			{
				color = new PDFRgbColor(255, 240, 245);
			}
			else if (pathDisposed == "lawngreen")
			{
				color = new PDFRgbColor(124, 252, 0);
			}
			else if (pathDisposed == "lemonchiffon")
			{
				color = new PDFRgbColor(255, 250, 205);
			}
			else if (pathDisposed == "lightblue")
			{
				color = new PDFRgbColor(173, 216, 230);
			}
			else if (pathDisposed == "lightcoral")
			{
				color = new PDFRgbColor(240, 128, 128);
			}
			else if (pathDisposed == "lightcyan")
			{
				color = new PDFRgbColor(224, 255, 255);
			}
			else if (pathDisposed == "lightgoldenrodyellow")
			{
				color = new PDFRgbColor(250, 250, 210);
			}
			else if (pathDisposed == "lightgray")
			{
				color = new PDFRgbColor(211, 211, 211);
			}
			else if (pathDisposed == "lightgreen")
			{
				color = new PDFRgbColor(144, 238, 144);
			}
			else if (pathDisposed == "lightgrey")
			{
				color = new PDFRgbColor(211, 211, 211);
			}
			else if (pathDisposed == "lightpink")
			{
				color = new PDFRgbColor(255, 182, 193);
			}
			else if (pathDisposed == "lightsalmon")
			{
				color = new PDFRgbColor(255, 160, 122);
			}
			else if (pathDisposed == "lightseagreen")
			{
				color = new PDFRgbColor(32, 178, 170);
			}
			else if (pathDisposed == "lightskyblue")
			{
				color = new PDFRgbColor(135, 206, 250);
			}
			else if (pathDisposed == "lightslategray")
			{
				color = new PDFRgbColor(119, 136, 153);
			}
			else if (pathDisposed == "lightslategrey")
			{
				color = new PDFRgbColor(119, 136, 153);
			}
			else if (pathDisposed == "lightsteelblue")
			{
				color = new PDFRgbColor(176, 196, 222);
			}
			else if (pathDisposed == "lightyellow")
			{
				color = new PDFRgbColor(255, 255, 224);
			}
			else if (pathDisposed == "lime")
			{
				color = new PDFRgbColor(0, 255, 0);
			}
			else if (pathDisposed == "limegreen")
			{
				color = new PDFRgbColor(50, 205, 50);
			}
			else if (pathDisposed == "linen")
			{
				color = new PDFRgbColor(250, 240, 230);
			}
			else if (pathDisposed == "magenta")
			{
				color = new PDFRgbColor(255, 0, 255);
			}
			else if (pathDisposed == "maroon")
			{
				color = new PDFRgbColor(128, 0, 0);
			}
			else if (pathDisposed == "mediumaquamarine")
			{
				color = new PDFRgbColor(102, 205, 170);
			}
			else if (pathDisposed == "mediumblue")
			{
				color = new PDFRgbColor(0, 0, 205);
			}
			else if (pathDisposed == "mediumorchid")
			{
				color = new PDFRgbColor(186, 85, 211);
			}
			else if (pathDisposed == "mediumpurple")
			{
				color = new PDFRgbColor(147, 112, 219);
			}
			else if (pathDisposed == "mediumseagreen")
			{
				color = new PDFRgbColor(60, 179, 113);
			}
			else if (pathDisposed == "mediumslateblue")
			{
				color = new PDFRgbColor(123, 104, 238);
			}
			else if (pathDisposed == "mediumspringgreen")
			{
				color = new PDFRgbColor(0, 250, 154);
			}
			else if (pathDisposed == "mediumturquoise")
			{
				color = new PDFRgbColor(72, 209, 204);
			}
			else if (pathDisposed == "mediumvioletred")
			{
				color = new PDFRgbColor(199, 21, 133);
			}
			else if (pathDisposed == "midnightblue")
			{
				color = new PDFRgbColor(25, 25, 112);
			}
			else if (pathDisposed == "mintcream")
			{
				color = new PDFRgbColor(245, 255, 250);
			}
			else if (pathDisposed == "mistyrose")
			{
				color = new PDFRgbColor(255, 228, 225);
			}
			else if (pathDisposed == "moccasin")
			{
				color = new PDFRgbColor(255, 228, 181);
			}
			else if (pathDisposed == "navajowhite")
			{
				color = new PDFRgbColor(255, 222, 173);
			}
			else if (pathDisposed == "navy")
			{
				color = new PDFRgbColor(0, 0, 128);
			}
			else if (pathDisposed == "oldlace")
			{
				color = new PDFRgbColor(253, 245, 230);
			}
			else if (pathDisposed == "olive")
			{
				color = new PDFRgbColor(128, 128, 0);
			}
			else if (pathDisposed == "olivedrab")
			{
				color = new PDFRgbColor(107, 142, 35);
			}
			else if (pathDisposed == "orange")
			{
				color = new PDFRgbColor(255, 165, 0);
			}
			else if (pathDisposed == "orangered")
			{
				color = new PDFRgbColor(255, 69, 0);
			}
			else if (pathDisposed == "orchid")
			{
				color = new PDFRgbColor(218, 112, 214);
			}
			else if (pathDisposed == "palegoldenrod")
			{
				color = new PDFRgbColor(238, 232, 170);
			}
			else if (pathDisposed == "palegreen")
			{
				color = new PDFRgbColor(152, 251, 152);
			}
			else if (pathDisposed == "paleturquoise")
			{
				color = new PDFRgbColor(175, 238, 238);
			}
			else if (pathDisposed == "palevioletred")
			{
				color = new PDFRgbColor(219, 112, 147);
			}
			else if (pathDisposed == "papayawhip")
			{
				color = new PDFRgbColor(255, 239, 213);
			}
			else if (pathDisposed == "peachpuff")
			{
				color = new PDFRgbColor(255, 218, 185);
			}
			else if (pathDisposed == "peru")
			{
				color = new PDFRgbColor(205, 133, 63);
			}
			else if (pathDisposed == "pink")
			{
				color = new PDFRgbColor(255, 192, 203);
			}
			else if (pathDisposed == "plum")
			{
				color = new PDFRgbColor(221, 160, 221);
			}
			else if (pathDisposed == "powderblue")
			{
				color = new PDFRgbColor(176, 224, 230);
			}
			else if (pathDisposed == "purple")
			{
				color = new PDFRgbColor(128, 0, 128);
			}
			else if (pathDisposed == "red")
			{
				color = new PDFRgbColor(255, 0, 0);
			}
			else if (pathDisposed == "rosybrown")
			{
				color = new PDFRgbColor(188, 143, 143);
			}
			else if (pathDisposed == "royalblue")
			{
				color = new PDFRgbColor(65, 105, 225);
			}
			else if (pathDisposed == "saddlebrown")
			{
				color = new PDFRgbColor(139, 69, 19);
			}
			else if (pathDisposed == "salmon")
			{
				color = new PDFRgbColor(250, 128, 114);
			}
			else if (pathDisposed == "sandybrown")
			{
				color = new PDFRgbColor(244, 164, 96);
			}
			else if (pathDisposed == "seagreen")
			{
				color = new PDFRgbColor(46, 139, 87);
			}
			else if (pathDisposed == "seashell")
			{
				color = new PDFRgbColor(255, 245, 238);
			}
			else if (pathDisposed == "sienna")
			{
				color = new PDFRgbColor(160, 82, 45);
			}
			else if (pathDisposed == "silver")
			{
				color = new PDFRgbColor(192, 192, 192);
			}
			else if (pathDisposed == "skyblue")
			{
				color = new PDFRgbColor(135, 206, 235);
			}
			else if (pathDisposed == "slateblue")
			{
				color = new PDFRgbColor(106, 90, 205);
			}
			else if (pathDisposed == "slategray")
			{
				color = new PDFRgbColor(112, 128, 144);
			}
			else if (pathDisposed == "slategrey")
			{
				color = new PDFRgbColor(112, 128, 144);
			}
			else if (pathDisposed == "snow")
			{
				color = new PDFRgbColor(255, 250, 250);
			}
			else if (pathDisposed == "springgreen")
			{
				color = new PDFRgbColor(0, 255, 127);
			}
			else if (pathDisposed == "steelblue")
			{
				color = new PDFRgbColor(70, 130, 180);
			}
			else if (pathDisposed == "tan")
			{
				color = new PDFRgbColor(210, 180, 140);
			}
			else if (pathDisposed == "teal")
			{
				color = new PDFRgbColor(0, 128, 128);
			}
			else if (pathDisposed == "thistle")
			{
				color = new PDFRgbColor(216, 191, 216);
			}
			else if (pathDisposed == "tomato")
			{
				color = new PDFRgbColor(255, 99, 71);
			}
			else if (pathDisposed == "turquoise")
			{
				color = new PDFRgbColor(64, 224, 208);
			}
			else if (pathDisposed == "violet")
			{
				color = new PDFRgbColor(238, 130, 238);
			}
			else if (pathDisposed == "wheat")
			{
				color = new PDFRgbColor(245, 222, 179);
			}
			else if (pathDisposed == "white")
			{
				color = new PDFRgbColor(255, 255, 255);
			}
			else if (pathDisposed == "whitesmoke")
			{
				color = new PDFRgbColor(245, 245, 245);
			}
			else if (pathDisposed == "yellow")
			{
				color = new PDFRgbColor(255, 255, 0);
			}
			else if (pathDisposed == "yellowgreen")
			{
				color = new PDFRgbColor(154, 205, 50);
			}

		}
		return color;
	}
	/// <summary>
	/// Splits a style declaration list into property names and values.
	/// </summary>
	internal static Dictionary<string, string> SelectVector(string pathDisposed)
	{
		Dictionary<string, string> properties = new Dictionary<string, string>();
		// "fill:red; stroke:blue;" gives fill → red and stroke → blue. The empty segment after the
		// last semicolon has an empty name and is skipped, and a later duplicate name overwrites
		// an earlier one.
		string[] declarations = pathDisposed.Split(new char[] { ';' });
		string propertyName = "";
		for (int index = 0; index < declarations.Length; ++index)
		{
			// Text is split at every colon and only the first two pieces are used, so a value that
			// contains a colon is cut there. A non-empty declaration without a colon makes pair[1]
			// throw.
			string[] pair = declarations[index].Split(new char[] { ':' });
			propertyName = pair[0].Trim();
			if (propertyName != "")
			{
				properties[propertyName] = pair[1].Trim();
			}
		}
		return properties;
	}
	/// <summary>
	/// Parses a transform attribute into a matrix.
	/// </summary>
	internal static PDFMatrix FreeDirectory(XmlNode pathDisposed, XmlName dataHeader)
	{
		PDFMatrix matrix = null;
		string transform = null;
		// The result is null when the attribute is missing, which lets callers tell "no transform"
		// apart from an identity matrix.
		if (pathDisposed.Attributes.TryGetValue(dataHeader, out transform))
		{
			matrix = new PDFMatrix();
			// "translate(10,20) scale(2)" splits into "translate", "10,20", " scale", "2". Names
			// and arguments alternate, which is why the index steps by 2 and names are trimmed; a
			// trailing name without arguments is ignored by the loop bound.
			string[] parts = transform.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
			for (int index = 0; index < parts.Length - 1; index += 2)
			{
				// Unknown operations such as skewX match no branch but still use up their argument
				// piece, so later operations stay aligned.
				string operation = parts[index].Trim();
				if (operation == "translate")
				{
					string[] values = parts[index + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
					double translateX = 0;
					// A translate with one value moves along x only, because translateY stays 0.
					double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out translateX);
					double translateY = 0;
					if (values.Length > 1)
					{
						double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out translateY);
					}
					matrix.Translate(translateX, translateY);
				}
				else if (operation == "rotate")
				{
					double angle = 0;
					// A rotate angle given with a centre point, as in "30 5 5", turns about that
					// point.
					string[] values = parts[index + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
					if (values.Length > 0)
					{
						double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out angle);
					}
					// With exactly two values the second is ignored and a plain rotation is
					// applied.
					if (values.Length > 2)
					{
						double centerX = 0;
						double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out centerX);
						double centerY = 0;
						double.TryParse(values[2], NumberStyles.Float, CultureInfo.InvariantCulture, out centerY);
						matrix.Translate(centerX, centerY);
						matrix.Rotate(angle);
						matrix.Translate(-centerX, -centerY);
					}
					else
					{
						matrix.Rotate(angle);
					}
				}
				else if (operation == "scale")
				{
					string[] values = parts[index + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
					double scaleX = 0;
					double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out scaleX);
					// A single scale value applies to both axes: "scale(2)" scales x and y by 2.
					double scaleY = scaleX;
					if (values.Length > 1)
					{
						double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out scaleY);
					}
					matrix.Scale(scaleX, scaleY);
				}
				else if (operation == "matrix")
				{
					// matrix needs six values, read in the order m11, m12, m21, m22, offsetX,
					// offsetY. Fewer values make the indexing below throw.
					string[] values = parts[index + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
					double m11 = 0;
					double.TryParse(values[0], NumberStyles.Float, CultureInfo.InvariantCulture, out m11);
					double m12 = 0;
					double.TryParse(values[1], NumberStyles.Float, CultureInfo.InvariantCulture, out m12);
					double m21 = 0;
					double.TryParse(values[2], NumberStyles.Float, CultureInfo.InvariantCulture, out m21);
					double m22 = 0;
					double.TryParse(values[3], NumberStyles.Float, CultureInfo.InvariantCulture, out m22);
					double offsetX = 0;
					double.TryParse(values[4], NumberStyles.Float, CultureInfo.InvariantCulture, out offsetX);
					double offsetY = 0;
					double.TryParse(values[5], NumberStyles.Float, CultureInfo.InvariantCulture, out offsetY);
					matrix.Multiply(new PDFMatrix(m11, m12, m21, m22, offsetX, offsetY));
				}
			}
		}
		return matrix;
	}
	/// <summary>
	/// Gets the value of a property from attributes, inline styles or style sheet rules, searching the node and its ancestors.
	/// </summary>
	internal static string SelectFunction(XmlNode pathDisposed, XmlName dataHeader)
	{
		string value = "";
		// Collects properties across the whole climb, keyed by name. Style and CSS entries are
		// added only when the key is absent, so within one node the order of precedence is
		// attribute, inline style, class rule, then element rule.
		Dictionary<string, string> properties = new Dictionary<string, string>();
		XmlName className = new XmlName("class");
		{
			XmlNode node = pathDisposed;
			while (node != null)
			{
				// The attribute is written without a presence check. This cannot hide a nearer
				// value, because the loop leaves as soon as the requested key is present.
				if (node.Attributes.TryGetValue(dataHeader, out value))
				{
					properties[dataHeader.Value] = value;
				}
				// The inline style is a name-to-value table and may be null when the node has
				// none.
				Dictionary<string, string> style = node.Style;
				Dictionary<string, string>.Enumerator enumerator;
				if (style != null)
				{
					enumerator = style.GetEnumerator();
					// An explicit enumerator with Dispose in finally does the same work as a
					// foreach loop.
					try
					{
						while (enumerator.MoveNext())
						{
							KeyValuePair<string, string> styleEntry = enumerator.Current;
							if (!properties.ContainsKey(styleEntry.Key))
							{
								properties[styleEntry.Key] = styleEntry.Value;
							}
						}
					}
					finally
					{
						enumerator.Dispose();
					}
				}
				// The Css table is keyed by selector text: "." plus the class attribute, and the
				// element name. The class attribute is matched as a whole, so class="a b" looks up
				// ".a b".
				if (node.Document.Css != null)
				{
					string cssClass = null;
					if (node.Attributes.TryGetValue(className, out cssClass))
					{
						if (node.Document.Css.ContainsKey("." + cssClass))
						{
							enumerator = node.Document.Css["." + cssClass].GetEnumerator();
							try
							{
								while (enumerator.MoveNext())
								{
									KeyValuePair<string, string> classEntry = enumerator.Current;
									if (!properties.ContainsKey(classEntry.Key))
									{
										properties[classEntry.Key] = classEntry.Value;
									}
								}
							}
							finally
							{
								enumerator.Dispose();
							}
						}
					}
					if (node.Document.Css.ContainsKey(node.Name.Value))
					{
						enumerator = node.Document.Css[node.Name.Value].GetEnumerator();
						try
						{
							while (enumerator.MoveNext())
							{
								KeyValuePair<string, string> elementEntry = enumerator.Current;
								if (!properties.ContainsKey(elementEntry.Key))
								{
									properties[elementEntry.Key] = elementEntry.Value;
								}
							}
						}
						finally
						{
							enumerator.Dispose();
						}
					}
				}
				// The climb stops at the first node where any of the four sources supplies the
				// property. For example, a parent's class rule setting fill is used only when the
				// child sets no fill in any way.
				if (properties.TryGetValue(dataHeader.Value, out value))
				{
					break;
				}
				node = node.ParentNode;
			}
		}
		// The value is null when nothing was found, because TryGetValue writes null on a miss. It
		// is turned into "" so callers can use Length and StartsWith without a null check.
		if (value == null)
		{
			value = "";
		}
		return value;
	}
	/// <summary>
	/// Converts an elliptical arc from endpoint form into radii, center, start angle and sweep angle.
	/// </summary>
	internal static double[] ExtractComponent(PDFPoint pathDisposed, PDFPoint dataHeader, double uriHeader, double fontEnabled, double childWrapper, bool variableHeader, bool firstColor)
	{
		// Takes the start point, end point, the two radii, the x-axis rotation in degrees, the
		// large-arc flag and the sweep flag. It returns [radius x, radius y, centre x, centre y,
		// start angle, sweep angle], with the radii possibly enlarged and the angles in degrees.
		double[] result = new double[6];
		double startX = pathDisposed.X;
		double startY = pathDisposed.Y;
		double endX = dataHeader.X;
		double endY = dataHeader.Y;
		double halfDeltaX = (startX - endX) / 2;
		double halfDeltaY = (startY - endY) / 2;
		double rotation = childWrapper * Math.PI / 180d;
		double cosRotation = Math.Cos(rotation);
		double sinRotation = Math.Sin(rotation);
		// Rotates half the start-to-end difference by minus the rotation into the ellipse's own
		// axes. The centre is solved in this frame and rotated back further down.
		double rotatedX = cosRotation * halfDeltaX + sinRotation * halfDeltaY;
		double rotatedY = -sinRotation * halfDeltaX + cosRotation * halfDeltaY;
		// Negative radii are used by their absolute values.
		uriHeader = Math.Abs(uriHeader);
		fontEnabled = Math.Abs(fontEnabled);
		double radiusXSquared = uriHeader * uriHeader;
		double radiusYSquared = fontEnabled * fontEnabled;
		double rotatedXSquared = rotatedX * rotatedX;
		double rotatedYSquared = rotatedY * rotatedY;
		// A value above 1 means the ellipse cannot reach both endpoints, so both radii are scaled
		// up by its square root. Example: (0,0) to (10,0) with radii 2 and rotation 0 gives 25 / 4
		// = 6.25, and the radii become 2 · 2.5 = 5.
		double radiiCheck = rotatedXSquared / radiusXSquared + rotatedYSquared / radiusYSquared;
		if (radiiCheck > 1)
		{
			uriHeader = Math.Sqrt(radiiCheck) * uriHeader;
			fontEnabled = Math.Sqrt(radiiCheck) * fontEnabled;
			radiusXSquared = uriHeader * uriHeader;
			radiusYSquared = fontEnabled * fontEnabled;
		}
		// Of the two centres that fit, this sign picks one: negative when the large-arc flag
		// equals the sweep flag, positive otherwise.
		double sign = variableHeader == firstColor ? -1 : 1;
		double factor = (radiusXSquared * radiusYSquared - radiusXSquared * rotatedYSquared - radiusYSquared * rotatedXSquared) / (radiusXSquared * rotatedYSquared + radiusYSquared * rotatedXSquared);
		// After the radii have been enlarged the factor is ideally 0, and rounding can push it
		// slightly below zero. Clamping keeps the square root real; in the example the centre
		// offset is 0, so the centre is the midpoint (5, 0).
		factor = factor < 0 ? 0 : factor;
		double coefficient = sign * Math.Sqrt(factor);
		double rotatedCenterX = coefficient * (uriHeader * rotatedY / fontEnabled);
		double rotatedCenterY = coefficient * -(fontEnabled * rotatedX / uriHeader);
		double middleX = (startX + endX) / 2;
		double middleY = (startY + endY) / 2;
		// Rotates the centre offset back by the rotation and adds the midpoint of the two
		// endpoints.
		double centerX = middleX + (cosRotation * rotatedCenterX - sinRotation * rotatedCenterY);
		double centerY = middleY + (sinRotation * rotatedCenterX + cosRotation * rotatedCenterY);
		double startVectorX = rotatedX - rotatedCenterX;
		double startVectorY = rotatedY - rotatedCenterY;
		double endVectorX = -rotatedX - rotatedCenterX;
		double endVectorY = -rotatedY - rotatedCenterY;
		double dotProduct;
		double length = Math.Sqrt(startVectorX * startVectorX + startVectorY * startVectorY);
		dotProduct = startVectorX;
		// The start angle is the angle of the vector from the centre to the start point in the
		// rotated frame, signed by its y part. In the example the vector (-5, 0) gives acos(-1) =
		// 180°.
		double startAngle = (startVectorY < 0 ? -1d : 1d) * Math.Acos(dotProduct / length);
		startAngle = startAngle * 180 / Math.PI;
		length = Math.Sqrt((startVectorX * startVectorX + startVectorY * startVectorY) * (endVectorX * endVectorX + endVectorY * endVectorY));
		dotProduct = startVectorX * endVectorX + startVectorY * endVectorY;
		// The sign of the cross product sets the direction. In the example the end vector (5, 0)
		// gives a dot product of -25 over a length of 25, so 180° with a positive sign.
		double sweepAngle = (startVectorX * endVectorY - startVectorY * endVectorX < 0 ? -1d : 1d) * Math.Acos(dotProduct / length);
		sweepAngle = sweepAngle * 180 / Math.PI;
		// Forces the direction to agree with the sweep flag: negative when it is false, positive
		// when it is true. The example gives -180° without the sweep flag and 180° with it.
		if (!firstColor && sweepAngle > 0)
		{
			sweepAngle -= 360;
		}
		else if (firstColor && sweepAngle < 0)
		{
			sweepAngle += 360;
		}
		// The remainder keeps the sign of the angle, so both angles stay in the open range from
		// -360 to 360 and a full 360° sweep becomes 0.
		sweepAngle %= 360;
		startAngle %= 360;
		result[0] = uriHeader;
		result[1] = fontEnabled;
		result[2] = centerX;
		result[3] = centerY;
		result[4] = startAngle;
		result[5] = sweepAngle;
		return result;
	}
	}
}
