/*
 * Converts attributes of a parsed XML graphics tree into PDF4NET drawing objects: colours,
 * gradients, pens and brushes, images with soft masks, transform matrices, lengths and
 * elliptical-arc parameters. Three look-ups drive most of it. BatchBuildVector resolves a property
 * through the node's own attribute, its inline style, the document's CSS rules and then its
 * ancestors. CleanVector, DisablePackage, ConnectBuilder and ReduceStore resolve an identifier
 * reference by searching the referring node's ancestors and their definition containers.
 * ExtractPackage combines these look-ups with the parsers to build a pen and a brush for one node.
 * Some look-ups copy attributes onto the node they find, so found nodes are changed in place and
 * the change is visible to every later caller.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
	using System.Collections.Generic;
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Xml;
    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.PDFFunctions;

    /// <summary>
    /// Every member is static and no fields exist, so an instance made through the public
    /// constructor holds no state and all calls are independent apart from the XML nodes they
    /// modify.
    /// </summary>
    internal class AddinResolver
	{
		/// <summary>
		/// Has no body. The class carries no state, so nothing needs initialising.
		/// </summary>
		public AddinResolver()
		{
		}

		/// <summary>
		/// Resolves the reference held in attributeName to a node inside a definitions container
		/// found among the node's ancestors. It then copies two attributes from the referring node
		/// onto the node it finds. The result is null when the attribute is absent or no identifier
		/// matches, and in that case nothing is copied.
		/// </summary>
		internal static XmlNode CleanVector(XmlNode node, XmlName attributeName)
		{
			 XmlNode result = null;
			 // Each candidate's identifier is read through this name. A candidate without that
			 // attribute gets a null id, which can only match a null reference.
			 XmlName idName = new XmlName(FileAttribute.DisablePackage(80807));
			 string reference = null;
			 XmlNode ancestor;
			 int childIndex;
			 XmlNode definitions;
			 int definitionIndex;
			 string id;
			// TryGetValue is the only source here, so a reference that is set only through style
			// or CSS is not seen by this method, unlike DisablePackage.
			if (node.Attributes.TryGetValue(attributeName, out reference))
			{
				// When the reference starts with this marker, Substring(4, Length - 5) drops the
				// first four characters and the last one. For example, a 10-character reference
				// keeps characters 4 to 8, which is five characters.
				if (reference.StartsWith(FileAttribute.DisablePackage(80812)))
				{
					reference = reference.Substring(4, reference.Length - 5);
				}
				// A leading marker character is also removed. This runs after the previous step,
				// so both forms reduce to the bare identifier before the comparison.
				if (reference.StartsWith(FileAttribute.DisablePackage(80821)))
				{
					reference = reference.Substring(1);
				}
				// The search starts at the parent. The referring node's own children are never
				// examined, and nearer ancestors are searched before farther ones.
				ancestor = node.ParentNode;
				while (ancestor != null)
				{
					for (childIndex = 0; childIndex < ancestor.ChildNodes.Count; childIndex++)
					{
						// Only children whose element name equals this container name are opened.
						// Identifiers are compared on the container's direct children, not on
						// deeper descendants.
						if (ancestor.ChildNodes[childIndex].Name.Value == FileAttribute.DisablePackage(79852))
						{
							definitions = ancestor.ChildNodes[childIndex];
							for (definitionIndex = 0; definitionIndex < definitions.ChildNodes.Count; definitionIndex++)
							{
								 id = null;
								 definitions.ChildNodes[definitionIndex].Attributes.TryGetValue(idName, out id);
								if (id == reference)
								{
									result = definitions.ChildNodes[definitionIndex];
									// This break leaves only the loop over one container's
									// children. The outer loop keeps scanning the same ancestor's
									// later children, so a matching entry in a later container of
									// that ancestor replaces this result.
									break;
								}
							}
						}
					}
					// The climb stops at the first ancestor level that produced a match. Farther
					// ancestors with the same identifier are ignored.
					if (result != null)
					{
						break;
					}
					ancestor = ancestor.ParentNode;
				}
			}
			 XmlName firstCopiedName = new XmlName(FileAttribute.DisablePackage(80824));
			// Writing into result.Attributes changes the shared definition node itself. Every
			// other node that resolves to the same definition afterwards sees the values copied
			// here, and the last caller's values win.
			if (result != null && node.Attributes.ContainsKey(firstCopiedName))
			{
				result.Attributes[firstCopiedName] = node.Attributes[firstCopiedName];
			}
			 XmlName secondCopiedName = new XmlName(FileAttribute.DisablePackage(79987));
			if (result != null && node.Attributes.ContainsKey(secondCopiedName))
			{
				result.Attributes[secondCopiedName] = node.Attributes[secondCopiedName];
			}
			return result;
		}

		/// <summary>
		/// Works like CleanVector but matches a caller-given element name. It accepts a match
		/// either as a direct child of an ancestor or inside a definitions container, and it copies
		/// no attributes.
		/// </summary>
		internal static XmlNode DisablePackage(XmlNode node, XmlName attributeName, string elementName)
		{
			 XmlNode result = null;
			 XmlName idName = new XmlName(FileAttribute.DisablePackage(80807));
			 // The reference comes through BatchBuildVector, so it may come from inline style, CSS
			 // or an ancestor. That method returns an empty string rather than null when nothing
			 // is found, which the IsNullOrEmpty check below covers.
			 string reference = BatchBuildVector(node, attributeName);
			if (!string.IsNullOrEmpty(reference))
			{
				if (reference.StartsWith(FileAttribute.DisablePackage(80812)))
				{
					reference = reference.Substring(4, reference.Length - 5);
				}
				if (reference.StartsWith(FileAttribute.DisablePackage(80821)))
				{
					reference = reference.Substring(1);
				}
				 XmlNode ancestor = node.ParentNode;
				while (ancestor != null)
				{
					for (int childIndex = 0; childIndex < ancestor.ChildNodes.Count; childIndex++)
					{
						// A direct child of the ancestor matches when its element name equals
						// elementName and its identifier equals the cleaned reference.
						if (ancestor.ChildNodes[childIndex].Name.Value == elementName)
						{
							string id = null;
							 ancestor.ChildNodes[childIndex].Attributes.TryGetValue(idName, out id);
							if (id == reference)
							{
								result = ancestor.ChildNodes[childIndex];
								// The break ends the scan of this ancestor's children only after a
								// direct-child match. Matches found inside a container end just
								// the inner while loop, so later siblings are still checked and
								// can replace the result.
								break;
							}
						}
						// A definitions container may sit beside direct candidates. Its children
						// are checked in the same pass, in document order.
						if (ancestor.ChildNodes[childIndex].Name.Value == FileAttribute.DisablePackage(79852))
						{
							 XmlNode definitions = ancestor.ChildNodes[childIndex];
							int definitionIndex = 0;
							while (definitionIndex < definitions.ChildNodes.Count)
							{
								string childId = null;
								 definitions.ChildNodes[definitionIndex].Attributes.TryGetValue(idName, out childId);
								// Inside a container, both the element name and the identifier
								// must agree. A same-id entry of another element type is skipped.
								if (definitions.ChildNodes[definitionIndex].Name.Value == elementName && childId == reference)
								{
									result = definitions.ChildNodes[definitionIndex];
									break;
								}
								definitionIndex++;
							}
						}
					}
					// As in CleanVector, the nearest ancestor level with any match wins.
					if (result != null)
					{
						break;
					}
					ancestor = ancestor.ParentNode;
				}
			}
			return result;
		}

		/// <summary>
		/// Follows the same two-place search as DisablePackage, but the element name is fixed to
		/// one string. The reference is read directly from the node's attributes rather than
		/// through the style cascade.
		/// </summary>
		internal static XmlNode ConnectBuilder(XmlNode node, XmlName attributeName)
		{
			 XmlNode result = null;
			 XmlName idName = new XmlName(FileAttribute.DisablePackage(80807));
			 string reference = null;
			// A missing attribute leaves result null, and the method returns null without climbing
			// the tree.
			if (node.Attributes.TryGetValue(attributeName, out reference))
			{
				if (reference.StartsWith(FileAttribute.DisablePackage(80812)))
				{
					reference = reference.Substring(4, reference.Length - 5);
				}
				if (reference.StartsWith(FileAttribute.DisablePackage(80821)))
				{
					reference = reference.Substring(1);
				}
				 XmlNode ancestor = node.ParentNode;
				while (ancestor != null)
				{
					for (int childIndex = 0; childIndex < ancestor.ChildNodes.Count; childIndex++)
					{
						if (ancestor.ChildNodes[childIndex].Name.Value == FileAttribute.DisablePackage(79861))
						{
							string id = null;
							 ancestor.ChildNodes[childIndex].Attributes.TryGetValue(idName, out id);
							if (id == reference)
							{
								result = ancestor.ChildNodes[childIndex];
								break;
							}
						}
						if (ancestor.ChildNodes[childIndex].Name.Value == FileAttribute.DisablePackage(79852))
						{
							 XmlNode definitions = ancestor.ChildNodes[childIndex];
							int definitionIndex = 0;
							while (definitionIndex < definitions.ChildNodes.Count)
							{
								string childId = null;
								 definitions.ChildNodes[definitionIndex].Attributes.TryGetValue(idName, out childId);
								// The element name is tested before the identifier, so same-id
								// entries of other element types are never returned.
								if (definitions.ChildNodes[definitionIndex].Name.Value == FileAttribute.DisablePackage(79861))
								{
									if (childId == reference)
									{
										result = definitions.ChildNodes[definitionIndex];
										break;
									}
								}
								definitionIndex++;
							}
						}
					}
					if (result != null)
					{
						break;
					}
					ancestor = ancestor.ParentNode;
				}
			}
			return result;
		}

		/// <summary>
		/// Loads a PDF image from either inline encoded data or a file path held in attributeName,
		/// then attaches a soft mask if a mask element is referenced. It returns null when the
		/// attribute is absent, the data kind is not recognised or the file does not exist.
		/// </summary>
		internal static PDFImage FindConnection(XmlNode node, XmlName attributeName, string basePath)
		{
			 PDFImage result = null;
			 XmlName idName = new XmlName(FileAttribute.DisablePackage(80807));
			 string value = null;
			if (node.Attributes.TryGetValue(attributeName, out value))
			{
				// This branch handles inline data. Everything before the first comma is the
				// header, which selects the decoding and the image type. Everything after it is
				// the payload.
				if (value.StartsWith(FileAttribute.DisablePackage(80833)))
				{
					 int commaIndex = value.IndexOf(',');
					// A value with the inline prefix but no comma yields no image.
					if (commaIndex != -1)
					{
						string header = value.Substring(0, commaIndex);
						string data = value.Substring(commaIndex + 1);
						// Only headers containing this token are base64-decoded. Any other inline
						// header leaves result null.
						if (header.IndexOf(FileAttribute.DisablePackage(80842)) != -1)
						{
							 // Convert.FromBase64String throws a FormatException for a malformed
							 // payload. Nothing here catches it, so the exception reaches the
							 // caller.
							 System.IO.MemoryStream dataStream = new System.IO.MemoryStream(Convert.FromBase64String(data));
							if (header.IndexOf(FileAttribute.DisablePackage(80855)) != -1)
							{
								result = new PDFPngImage(dataStream);
							}
							// This test runs after the first type test. A header containing both
							// type tokens therefore ends with the JPEG image.
							if (header.IndexOf(FileAttribute.DisablePackage(80874)) != -1 || header.IndexOf(FileAttribute.DisablePackage(80893)) != -1)
							{
								result = new PDFJpegImage(dataStream);
							}
						}
					}
				}
				else if (!value.StartsWith(FileAttribute.DisablePackage(80914)))
				{
					// basePath is joined by plain concatenation, so it must already end with
					// whatever separator the path needs.
					if (basePath != null)
					{
						value = basePath + value;
					}
					// A path that does not exist returns null rather than throwing.
					if (System.IO.File.Exists(value))
					{
						 // The whole file is read into memory before decoding, so the image object
						 // works from a memory stream and not from the open file.
						 System.IO.MemoryStream fileStream = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(value));
						// EndsWith here is case-sensitive. A file whose extension differs only in
						// letter case matches neither test and yields null.
						if (value.EndsWith(FileAttribute.DisablePackage(80923)))
						{
							result = new PDFPngImage(fileStream);
						}
						if (value.EndsWith(FileAttribute.DisablePackage(80932)) || value.EndsWith(FileAttribute.DisablePackage(80941)))
						{
							result = new PDFJpegImage(fileStream);
						}
					}
				}
			}
			// A mask is looked up only after the main image has loaded. Attaching a mask to a null
			// image is never tried.
			if (result != null)
			{
				 // The same string is used both as the referring attribute name and as the
				 // required element name of the target. The look-up goes through DisablePackage,
				 // so the reference may also come from style or CSS.
				 XmlNode maskNode = DisablePackage(node, new XmlName(FileAttribute.DisablePackage(80824)), FileAttribute.DisablePackage(80824));
				if (maskNode != null)
				{
					if (maskNode.ChildNodes.Count > 0)
					{
						// Only the mask element's first child is considered, and only when it has
						// this element name. Any other content leaves the image unmasked.
						if (maskNode.ChildNodes[0].Name.Value == FileAttribute.DisablePackage(71760))
						{
							 // The recursive call reads the same attributeName on the mask child.
							 // It resolves that child's own mask in the same way before returning.
							 PDFImage maskImage = FindConnection(maskNode.ChildNodes[0], attributeName, basePath);
							// The mask is kept only when it has 8 bits per component and exactly
							// one colour component. Any other mask image is dropped and the main
							// image is returned unmasked.
							if (maskImage != null && maskImage.BitsPerComponent == 8)
							{
								if (maskImage.ColorSpace.ColorComponentCount == 1)
								{
									result.Mask = new PDFSoftMask(maskImage);
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Resolves a reference to either of two gradient element types, using the same two-place
		/// ancestor search as ConnectBuilder. It then follows that element's own reference
		/// attribute, if any, and returns the element at the end of the chain.
		/// </summary>
		internal static XmlNode ReduceStore(XmlNode node, XmlName attributeName)
		{
			 XmlNode result = null;
			 XmlName idName = new XmlName(FileAttribute.DisablePackage(80807));
			 string reference = null;
			if (node.Attributes.TryGetValue(attributeName, out reference))
			{
				if (reference.StartsWith(FileAttribute.DisablePackage(80812)))
				{
					reference = reference.Substring(4, reference.Length - 5);
				}
				if (reference.StartsWith(FileAttribute.DisablePackage(80821)))
				{
					reference = reference.Substring(1);
				}
				 XmlNode ancestor = node.ParentNode;
				while (ancestor != null)
				{
					for (int childIndex = 0; childIndex < ancestor.ChildNodes.Count; childIndex++)
					{
						// Either of two element names is accepted. Which one was found is read
						// later from result.Name, for example by QuoteAssistant.
						if (ancestor.ChildNodes[childIndex].Name.Value == FileAttribute.DisablePackage(80952) || ancestor.ChildNodes[childIndex].Name.Value == FileAttribute.DisablePackage(80981))
						{
							string id = null;
							ancestor.ChildNodes[childIndex].Attributes.TryGetValue(idName, out id);
							if (id == reference)
							{
								result = ancestor.ChildNodes[childIndex];
								break;
							}
						}
						if (ancestor.ChildNodes[childIndex].Name.Value == FileAttribute.DisablePackage(79852))
						{
							 XmlNode definitions = ancestor.ChildNodes[childIndex];
							int definitionIndex = 0;
							while (definitionIndex < definitions.ChildNodes.Count)
							{
								string childId = null;
								 definitions.ChildNodes[definitionIndex].Attributes.TryGetValue(idName, out childId);
								if (definitions.ChildNodes[definitionIndex].Name.Value == FileAttribute.DisablePackage(80952) || definitions.ChildNodes[definitionIndex].Name.Value == FileAttribute.DisablePackage(80981))
								{
									if (childId == reference)
									{
										result = definitions.ChildNodes[definitionIndex];
										break;
									}
								}
								definitionIndex++;
							}
						}
					}
					if (result != null)
					{
						break;
					}
					ancestor = ancestor.ParentNode;
				}
			}
			// A found element that itself references another element is treated as an override
			// layer on top of that element.
			if (result != null)
			{
				 XmlName referenceName = new XmlName(FileAttribute.DisablePackage(79885));
				if (result.Attributes.ContainsKey(referenceName))
				{
					 // The recursion follows chains of any length. Each step layers the nearer
					 // element's attributes over the farther one.
					 XmlNode referenced = ReduceStore(result, referenceName);
					if (referenced != null)
					{
						// Only the listed attribute names are copied, and only those present on
						// the referring element. Each copied value overwrites the target's own
						// value, and because the target is a shared node, other users of it see
						// the change.
						CopyAttributes(result, referenced, new string[] {
							FileAttribute.DisablePackage(81010),
							FileAttribute.DisablePackage(80297),
							FileAttribute.DisablePackage(80302),
							FileAttribute.DisablePackage(80307),
							FileAttribute.DisablePackage(80312),
							FileAttribute.DisablePackage(80284),
							FileAttribute.DisablePackage(80289),
							FileAttribute.DisablePackage(80294),
							FileAttribute.DisablePackage(81037),
							FileAttribute.DisablePackage(81042)
						});
					}
					// The caller receives the end of the chain, already carrying the overrides,
					// and not the element that was found first.
					result = referenced;
				}
			}
			return result;
		}

		/// <summary>
		/// Copies each named attribute from source to target when source has it. Missing names
		/// leave the target's value untouched, and an existing value on the target is overwritten.
		/// </summary>
		private static void CopyAttributes(XmlNode source, XmlNode target, string[] names)
		{
			for (int nameIndex = 0; nameIndex < names.Length; nameIndex++)
			{
				 XmlName name = new XmlName(names[nameIndex]);
				if (source.Attributes.ContainsKey(name))
				{
					target.Attributes[name] = source.Attributes[name];
				}
			}
		}

		/// <summary>
		/// Turns a gradient reference into a PDF pattern colour sized to bounds. When the reference
		/// cannot be resolved, or resolves to an element of neither gradient type, defaultColor is
		/// returned unchanged.
		/// </summary>
		internal static PDFColor QuoteAssistant(XmlNode node, XmlName attributeName, PDFDisplayRectangle bounds, PDFColor defaultColor)
		{
			PDFColor color = defaultColor;
			XmlNode gradient = ReduceStore(node, attributeName);
			if (gradient != null)
			{
				// The two name tests are independent, and an element can match at most one of
				// them.
				if (gradient.Name.Value == FileAttribute.DisablePackage(80952))
				{
					color = CreateLinearGradientColor(gradient, bounds);
				}
				if (gradient.Name.Value == FileAttribute.DisablePackage(80981))
				{
					color = CreateRadialGradientColor(gradient, bounds);
				}
			}
			return color;
		}

		/// <summary>
		/// Builds an axial shading between two points read from the gradient element and wraps it
		/// in a pattern colour.
		/// </summary>
		private static PDFColor CreateLinearGradientColor(XmlNode gradient, PDFDisplayRectangle bounds)
		{
			 bool isPercent = false;
			 // Coordinates default to a start of 0,0 and an end of 1,1. A value marked as percent
			 // is divided by 100, so 50 with the percent suffix becomes 0.5.
			 double startX = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(80297)), 0, out isPercent) / (isPercent ? 100 : 1);
			 double startY = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(80302)), 0, out isPercent) / (isPercent ? 100 : 1);
			 double endX = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(80307)), 1, out isPercent) / (isPercent ? 100 : 1);
			 double endY = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(80312)), 1, out isPercent) / (isPercent ? 100 : 1);
			string units = FileAttribute.DisablePackage(81047);
			if (!gradient.Attributes.TryGetValue(new XmlName(FileAttribute.DisablePackage(81010)), out units))
			{
				units = FileAttribute.DisablePackage(81047);
			}
			// In this unit mode the coordinates are fractions of bounds. With Left 10 and Width
			// 200, a startX of 0.25 becomes 10 + 200 × 0.25 = 60. In any other unit mode the
			// values are used as absolute coordinates.
			if (units == FileAttribute.DisablePackage(81047))
			{
				startX = bounds.Left + bounds.Width * startX;
				startY = bounds.Top + bounds.Height * startY;
				endX = bounds.Left + bounds.Width * endX;
				endY = bounds.Top + bounds.Height * endY;
			}
			 // The colour function is shared by both gradient types. It always works in RGB,
			 // matching the colour space set on the shading.
			 PDFFunction function = CreateGradientFunction(gradient);
			// ExtendStart and ExtendEnd are both set, so the area before the start point and after
			// the end point is painted with the first and last colours.
			return new PDFPatternColor(new PDFPatternColorSpace(new PDFShadingPattern(new PDFAxialShading()
			{
				ExtendStart = true,
				ExtendEnd = true,
				ColorSpace = new PDFRgbColorSpace(),
				Function = function,
				StartPoint = new PDFPoint(startX, startY),
				EndPoint = new PDFPoint(endX, endY)
			})));
		}

		/// <summary>
		/// Builds a radial shading that runs from a zero-radius circle at the focus point out to
		/// the full circle at the centre, wrapped in a pattern colour.
		/// </summary>
		private static PDFColor CreateRadialGradientColor(XmlNode gradient, PDFDisplayRectangle bounds)
		{
			 double centerX = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(80284)), 0);
			 double centerY = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(80289)), 0);
			 // The defaults are a centre of 0,0, a radius of 0.5 and a focus of 1,1, as read by
			 // CleanDrive from the element's attributes.
			 double radius = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(80294)), .5);
			 double focusX = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(81037)), 1);
			 double focusY = CleanDrive(gradient, new XmlName(FileAttribute.DisablePackage(81042)), 1);
			string units = FileAttribute.DisablePackage(81047);
			if (!gradient.Attributes.TryGetValue(new XmlName(FileAttribute.DisablePackage(81010)), out units))
			{
				units = FileAttribute.DisablePackage(81047);
			}
			if (units == FileAttribute.DisablePackage(81047))
			{
				centerX = bounds.Left + bounds.Width * centerX;
				centerY = bounds.Top + bounds.Height * centerY;
				// The radius is scaled by bounds.Width only. With bounds 200 wide and 100 high, a
				// radius of 0.5 becomes 100 regardless of the height.
				radius = bounds.Width * radius;
				focusX = bounds.Left + bounds.Width * focusX;
				focusY = bounds.Top + bounds.Height * focusY;
			}
			 PDFFunction function = CreateGradientFunction(gradient);
			// The start circle sits at the focus with radius 0 and the end circle sits at the
			// centre with the scaled radius. With both ends extended, colour spreads beyond the
			// outer circle.
			return new PDFPatternColor(new PDFPatternColorSpace(new PDFShadingPattern(new PDFRadialShading()
			{
				ExtendStart = true,
				ExtendEnd = true,
				ColorSpace = new PDFRgbColorSpace(),
				Function = function,
				StartCircleCenter = new PDFPoint(focusX, focusY),
				StartCircleRadius = 0,
				EndCircleCenter = new PDFPoint(centerX, centerY),
				EndCircleRadius = radius
			})));
		}

		/// <summary>
		/// Builds a PDF colour function from the gradient's stop children. Two stops produce a
		/// single linear exponential function, and more produce a stitching function with one
		/// linear segment per adjacent pair of stops.
		/// </summary>
		private static PDFFunction CreateGradientFunction(XmlNode gradient)
		{
			PDFFunction function = null;
			 List<double> offsets = new List<double>();
			 List<PDFColor> colors = new List<PDFColor>();
			 bool isPercent = false;
			int stopIndex = 0;
			// Every child of the gradient is read as a stop. Element names are not checked, so any
			// child contributes an offset and a colour.
			while (stopIndex < gradient.ChildNodes.Count)
			{
				 XmlNode stop = gradient.ChildNodes[stopIndex];
				 // The offset defaults to 0, and a percent offset is divided by 100. The list
				 // keeps document order and is not sorted.
				 double offset = CleanDrive(stop, new XmlName(FileAttribute.DisablePackage(81082)), 0, out isPercent);
				if (isPercent)
				{
					offset /= 100;
				}
				offsets.Add(offset);
				 // A stop without a readable colour attribute contributes black.
				 PDFColor color = AddAspect(stop, new XmlName(FileAttribute.DisablePackage(81095)), PDFRgbColor.Black);
				colors.Add(color);
				stopIndex++;
			}
			// When the first offset is above 0, a copy of the first colour is placed at 0. This
			// makes the function cover the whole 0 to 1 domain with a flat start.
			if (offsets[0] > 0)
			{
				offsets.Insert(0, 0);
				colors.Insert(0, colors[0]);
			}
			// Likewise, a copy of the last colour is appended at 1 when the last offset is below
			// 1.
			if (offsets[offsets.Count - 1] < 1)
			{
				offsets.Add(1);
				colors.Add(colors[colors.Count - 1]);
			}
			// After padding, exactly two entries means one interpolation from C0 to C1 across 0 to
			// 1. An exponent of 1 makes it linear.
			if (offsets.Count == 2)
			{
				PDFExponentialFunction single = new PDFExponentialFunction();
				single.Exponent = 1;
				single.Domain = new double[] {
					0,
					1
				};
				single.C0 = colors[0].FreeComponent;
				single.C1 = colors[1].FreeComponent;
				function = single;
			}
			else
			{
				 // For example, stops at 0.3 (colour A) and 0.7 (colour B) pad to offsets 0, 0.3,
				 // 0.7 and 1 with colours A, A, B and B. That gives three segments: A to A, A to
				 // B, and B to B.
				 PDFStitchingFunction stitching = new PDFStitchingFunction();
				stitching.Domain = new double[] {
					0,
					1
				};
				 List<double> encode = new List<double>();
				for (int segmentIndex = 0; segmentIndex < colors.Count - 1; segmentIndex++)
				{
					 PDFExponentialFunction segment = new PDFExponentialFunction();
					segment.Exponent = 1;
					segment.Domain = new double[] {
						0,
						1
					};
					segment.C0 = colors[segmentIndex].FreeComponent;
					segment.C1 = colors[segmentIndex + 1].FreeComponent;
					stitching.Functions.Add(segment);
					// Each segment's Encode pair is 0,1, so every sub-range is mapped onto the
					// full input range of its segment.
					encode.Add(0);
					encode.Add(1);
				}
				stitching.Encode = encode.ToArray();
				// Dropping the first and last offsets leaves only the inner breakpoints. k
				// segments need k - 1 bounds; in the example above the Bounds are 0.3 and 0.7.
				offsets.RemoveAt(offsets.Count - 1);
				offsets.RemoveAt(0);
				stitching.Bounds = offsets.ToArray();
				function = stitching;
			}
			return function;
		}

		/// <summary>
		/// Builds the pen and brush for one node from cascaded properties. Stroke colour, width,
		/// cap, join, dash offset and dash pattern go into the pen, and fill colour and opacity
		/// decide the brush. Either output is null when there is nothing to paint.
		/// </summary>
		internal static void ExtractPackage(XmlNode node, XmlName strokeName, XmlName fillName, PDFDisplayRectangle bounds, out PDFPen pen, out PDFBrush brush)
		{
			PDFColor strokeColor = null;
			 // BatchBuildVector returns an empty string, never null, when nothing is set, so
			 // StartsWith is safe to call here.
			 string strokeValue = BatchBuildVector(node, strokeName);
			// A value starting with this marker is read as a gradient reference and resolved
			// through QuoteAssistant. If it cannot be resolved, the stroke colour is null.
			if (strokeValue.StartsWith(FileAttribute.DisablePackage(81116)))
			{
				strokeColor = QuoteAssistant(node, strokeName, bounds, null);
			}
			else
			{
				// The default here is null, so an unset stroke (an empty string) gives no stroke
				// colour and, later, no pen.
				strokeColor = ReduceAction(strokeValue, null);
			}
			 string widthValue = BatchBuildVector(node, new XmlName(FileAttribute.DisablePackage(81123)));
			 double width = 1;
			// An unset width keeps 1. A width that resolves to 0 later suppresses the pen
			// entirely.
			if (widthValue.Length > 0)
			{
				width = LoadBookmark(widthValue, width);
			}
			 string capValue = BatchBuildVector(node, new XmlName(FileAttribute.DisablePackage(81148)));
			 PDFLineCap lineCap = PDFLineCap.Flat;
			if (capValue.Length > 0)
			{
				lineCap = ViewRegistry(capValue, lineCap);
			}
			 string joinValue = BatchBuildVector(node, new XmlName(FileAttribute.DisablePackage(81177)));
			 PDFLineJoin lineJoin = PDFLineJoin.Miter;
			if (joinValue.Length > 0)
			{
				lineJoin = ListPciture(joinValue, lineJoin);
			}
			 string dashOffsetValue = BatchBuildVector(node, new XmlName(FileAttribute.DisablePackage(81208)));
			 double dashOffset = 0;
			if (dashOffsetValue.Length > 0)
			{
				 // A value that does not parse leaves dashOffset at 0, because TryParse writes 0
				 // on failure.
				 double.TryParse(dashOffsetValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dashOffset);
			}
			 string dashArrayValue = BatchBuildVector(node, new XmlName(FileAttribute.DisablePackage(81243)));
			double[] dashPattern = null;
			if (dashArrayValue.Length > 0)
			{
				 List<double> dashValues = new List<double>(8);
				 // The dash list is split on commas only. Entries that do not parse are skipped,
				 // so an entry list of 4, x and 2 gives the pattern 4, 2. An attribute that is set
				 // but has no valid entries gives an empty array rather than null.
				 string[] dashParts = dashArrayValue.Split(',');
				 double dashValue = 0;
				for (int dashIndex = 0; dashIndex < dashParts.Length; dashIndex++)
				{
					if (double.TryParse(dashParts[dashIndex], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dashValue))
					{
						dashValues.Add(dashValue);
					}
				}
				dashPattern = dashValues.ToArray();
			}
			 // Unlike the stroke, the fill falls back to black when the value is unset or not a
			 // recognised colour.
			 PDFColor fillColor = PDFRgbColor.Black;
			 string fillValue = BatchBuildVector(node, fillName);
			if (fillValue.StartsWith(FileAttribute.DisablePackage(81116)))
			{
				fillColor = QuoteAssistant(node, fillName, bounds, null);
			}
			else
			{
				// ReduceAction returns null for its special keyword, which is how a fill is
				// explicitly switched off.
				fillColor = ReduceAction(fillValue, PDFRgbColor.Black);
			}
			 string opacityValue = BatchBuildVector(node, new XmlName(FileAttribute.DisablePackage(80346)));
			 double opacity = 1;
			if (opacityValue.Length > 0)
			{
				// An opacity that does not parse falls back to 1.
				if (!double.TryParse(opacityValue, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out opacity))
				{
					opacity = 1;
				}
			}
			// Only an opacity of exactly 0 has an effect here: it removes the fill. Other opacity
			// values are not applied to the pen or the brush by this method.
			if (opacity == 0)
			{
				fillColor = null;
			}
			// A colour in a pattern colour space needs a pattern brush. Any other colour space
			// uses a plain brush, and a null fill colour gives no brush.
			brush = fillColor != null ? fillColor.ColorSpace.Type != PDFColorSpaceType.Pattern ? new PDFBrush(fillColor) : new PDFPatternBrush(fillColor as PDFPatternColor) : null;
			// A pen is made only when there is a stroke colour and a non-zero width. Pattern
			// stroke colours get a pattern pen.
			pen = strokeColor != null && width != 0 ? strokeColor.ColorSpace.Type != PDFColorSpaceType.Pattern ? new PDFPen(strokeColor, width) : new PDFPatternPen(strokeColor as PDFPatternColor, width) : null;
			// Cap, join and dash settings are applied only after the pen exists, so they are
			// discarded when there is no stroke.
			if (pen != null)
			{
				pen.LineCap = lineCap;
				pen.LineJoin = lineJoin;
				pen.DashOffset = dashOffset;
				pen.DashPattern = dashPattern;
			}
		}

		/// <summary>
		/// Maps a line-cap keyword to a PDFLineCap. The first keyword, and any unrecognised text,
		/// returns the incoming value unchanged. The comparisons are exact and case-sensitive.
		/// </summary>
		internal static PDFLineCap ViewRegistry(string value, PDFLineCap lineCap)
		{
			if (value != FileAttribute.DisablePackage(81276))
			{
				// The same keyword string is used here and in ListPciture for the round style.
				if (value == FileAttribute.DisablePackage(81285))
				{
					lineCap = PDFLineCap.Round;
				}
				else if (value == FileAttribute.DisablePackage(81296))
				{
					lineCap = PDFLineCap.Square;
				}
			}
			return lineCap;
		}

		/// <summary>
		/// Maps a line-join keyword to a PDFLineJoin in the same way as ViewRegistry. Unrecognised
		/// text keeps the caller's value.
		/// </summary>
		internal static PDFLineJoin ListPciture(string value, PDFLineJoin lineJoin)
		{
			if (value != FileAttribute.DisablePackage(81309))
			{
				if (value == FileAttribute.DisablePackage(81285))
				{
					lineJoin = PDFLineJoin.Round;
				}
				else if (value == FileAttribute.DisablePackage(81320))
				{
					lineJoin = PDFLineJoin.Bevel;
				}
			}
			return lineJoin;
		}

		/// <summary>
		/// Convenience overload that discards the percent flag. ExtractPackage uses it for stroke
		/// width.
		/// </summary>
		internal static double LoadBookmark(string value, double defaultValue)
		{
			 bool isPercent;
			return LoadBookmark(value, 0, out isPercent);
		}

		/// <summary>
		/// Parses a length that may carry a one-character percent suffix and then a two-character
		/// unit suffix. It returns the number times the unit scale and reports through isPercent
		/// whether the percent suffix was present. Callers such as CreateLinearGradientColor divide
		/// by 100 themselves when the flag is set.
		/// </summary>
		internal static double LoadBookmark(string value, double defaultValue, out bool isPercent)
		{
			isPercent = false;
			 double result = defaultValue;
            double scale = 1;
			// Surrounding whitespace is removed first, so the suffix tests see the real last
			// characters.
			value = value.Trim();
			// The percent suffix is stripped before the unit tests run, so a value carrying both
			// suffixes only has its unit recognised if the unit comes before the percent sign.
			if (value.EndsWith(FileAttribute.DisablePackage(81331)))
			{
				isPercent = true;
				value = value.Substring(0, value.Length - 1);
			}
			if (value.EndsWith(FileAttribute.DisablePackage(81334)))
			{
				scale = 28.346456692913385;
				value = value.Substring(0, value.Length - 2);
			}
			else if (value.EndsWith(FileAttribute.DisablePackage(81339)))
			{
				scale = 2.834645669291339;
				value = value.Substring(0, value.Length - 2);
			}
			else if (value.EndsWith(FileAttribute.DisablePackage(81344)))
			{
				scale = 72;
				value = value.Substring(0, value.Length - 2);
			}
			else if (value.EndsWith(FileAttribute.DisablePackage(81349)) || value.EndsWith(FileAttribute.DisablePackage(81354)) || value.EndsWith(FileAttribute.DisablePackage(81359)))
			{
				value = value.Substring(0, value.Length - 2);
			}
			 // Parsing uses the invariant culture, so the decimal separator is always a dot. Text
			 // that still does not parse makes TryParse write 0, and the method then returns 0.
			 double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result);
			return result * scale;
		}

		/// <summary>
		/// Reads a length attribute, discarding the percent flag. A missing attribute returns
		/// defaultValue.
		/// </summary>
		internal static double CleanDrive(XmlNode node, XmlName attributeName, double defaultValue)
		{
			 bool isPercent = false;
			return CleanDrive(node, attributeName, defaultValue, out isPercent);
		}

		/// <summary>
		/// A missing attribute returns defaultValue with isPercent false. A present attribute is
		/// parsed by LoadBookmark, including its unit scaling.
		/// </summary>
		internal static double CleanDrive(XmlNode node, XmlName attributeName, double defaultValue, out bool isPercent)
		{
			isPercent = false;
			 double result = defaultValue;
			 string value = null;
			if (node.Attributes.TryGetValue(attributeName, out value))
			{
				result = LoadBookmark(value, defaultValue, out isPercent);
			}
			return result;
		}

		/// <summary>
		/// Reads a colour attribute. A missing attribute returns defaultColor, and a present one is
		/// parsed by ReduceAction with the same fallback.
		/// </summary>
		internal static PDFColor AddAspect(XmlNode node, XmlName attributeName, PDFColor defaultColor)
		{
			PDFColor color = defaultColor;
			string value = null;
			if (node.Attributes.TryGetValue(attributeName, out value))
			{
				color = ReduceAction(value, color);
			}
			return color;
		}

		/// <summary>
		/// Parses a colour string into a PDFRgbColor. It handles a special keyword that yields
		/// null, hexadecimal notation, a three-number functional form and a fixed table of
		/// keywords. Empty or unrecognised text returns defaultColor.
		/// </summary>
		internal static PDFColor ReduceAction(string value, PDFColor defaultColor)
		{
			PDFColor color = defaultColor;
			value = value.Trim();
			// Returning null here, rather than the default, lets callers tell an explicit "no
			// colour" apart from an unset one.
			if (value == FileAttribute.DisablePackage(80064))
			{
				color = null;
			}
			else if (value != "")
			{
				// This is the same marker character that is stripped from references. Here it
				// introduces hexadecimal digits.
				if (value.StartsWith(FileAttribute.DisablePackage(80821)))
				{
					 int red = 0;
					 int green = 0;
					 int blue = 0;
					// Only a total length of 7 selects two hex digits per channel. Every other
					// length reads one digit per channel.
					int digits = value.Length == 7 ? 2 : 1;
					 int.TryParse(value.Substring(1, digits), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out red);
					 int.TryParse(value.Substring(1 + digits, digits), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out green);
					 int.TryParse(value.Substring(1 + 2 * digits, digits), System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out blue);
					// A single hex digit d becomes d × 16 + d. Digit F (15) becomes 255, and digit
					// 8 becomes 136.
					if (digits == 1)
					{
						red = red * 16 + red;
						green = green * 16 + green;
						blue = blue * 16 + blue;
					}
					color = new PDFRgbColor((byte)red, (byte)green, (byte)blue);
				}
				else if (value.StartsWith(FileAttribute.DisablePackage(81364)))
				{
					// The three-character prefix is removed, then two further strings are deleted,
					// leaving only the comma-separated numbers.
					value = value.Substring(3);
					value = value.Replace(FileAttribute.DisablePackage(32602), "");
					value = value.Replace(FileAttribute.DisablePackage(32605), "");
					string[] parts = value.Split(new char[] {
						','
					}, StringSplitOptions.RemoveEmptyEntries);
					// Exactly three non-empty parts are required. Any other count keeps
					// defaultColor, and a part that does not parse as an integer becomes 0.
					if (parts.Length == 3)
					{
						 int red = 0;
						 int green = 0;
						 int blue = 0;
						 int.TryParse(parts[0], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out red);
						 int.TryParse(parts[1], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out green);
						 int.TryParse(parts[2], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out blue);
						color = new PDFRgbColor((byte)red, (byte)green, (byte)blue);
					}
				}
				else if (value == FileAttribute.DisablePackage(81371)) { color = new PDFRgbColor(240,248,255); }
				else if (value == FileAttribute.DisablePackage(81390)) { color = new PDFRgbColor(250,235,215); }
				else if (value == FileAttribute.DisablePackage(81415)) { color = new PDFRgbColor(0,255,255); }
				else if (value == FileAttribute.DisablePackage(81424)) { color = new PDFRgbColor(127,255,212); }
				else if (value == FileAttribute.DisablePackage(81445)) { color = new PDFRgbColor(240,255,255); }
				else if (value == FileAttribute.DisablePackage(81456)) { color = new PDFRgbColor(245,245,220); }
				else if (value == FileAttribute.DisablePackage(81467)) { color = new PDFRgbColor(255,228,196); }
				else if (value == FileAttribute.DisablePackage(81480)) { color = new PDFRgbColor(0,0,0); }
				else if (value == FileAttribute.DisablePackage(81491)) { color = new PDFRgbColor(255,235,205); }
				else if (value == FileAttribute.DisablePackage(81520)) { color = new PDFRgbColor(0,0,255); }
				else if (value == FileAttribute.DisablePackage(81529)) { color = new PDFRgbColor(138,43,226); }
				else if (value == FileAttribute.DisablePackage(81550)) { color = new PDFRgbColor(165,42,42); }
				else if (value == FileAttribute.DisablePackage(81561)) { color = new PDFRgbColor(222,184,135); }
				else if (value == FileAttribute.DisablePackage(81580)) { color = new PDFRgbColor(95,158,160); }
				else if (value == FileAttribute.DisablePackage(81599)) { color = new PDFRgbColor(127,255,0); }
				else if (value == FileAttribute.DisablePackage(81620)) { color = new PDFRgbColor(210,105,30); }
				else if (value == FileAttribute.DisablePackage(81639)) { color = new PDFRgbColor(255,127,80); }
				else if (value == FileAttribute.DisablePackage(81650)) { color = new PDFRgbColor(100,149,237); }
				else if (value == FileAttribute.DisablePackage(81679)) { color = new PDFRgbColor(255,248,220); }
				else if (value == FileAttribute.DisablePackage(81696)) { color = new PDFRgbColor(220,20,60); }
				else if (value == FileAttribute.DisablePackage(81711)) { color = new PDFRgbColor(0,255,255); }
				else if (value == FileAttribute.DisablePackage(81720)) { color = new PDFRgbColor(0,0,139); }
				else if (value == FileAttribute.DisablePackage(81737)) { color = new PDFRgbColor(0,139,139); }
				else if (value == FileAttribute.DisablePackage(81754)) { color = new PDFRgbColor(184,134,11); }
				else if (value == FileAttribute.DisablePackage(81781)) { color = new PDFRgbColor(169,169,169); }
				else if (value == FileAttribute.DisablePackage(81798)) { color = new PDFRgbColor(0,100,0); }
				else if (value == FileAttribute.DisablePackage(81817)) { color = new PDFRgbColor(169,169,169); }
				else if (value == FileAttribute.DisablePackage(81834)) { color = new PDFRgbColor(189,183,107); }
				else if (value == FileAttribute.DisablePackage(81853)) { color = new PDFRgbColor(139,0,139); }
				else if (value == FileAttribute.DisablePackage(81876)) { color = new PDFRgbColor(85,107,47); }
				else if (value == FileAttribute.DisablePackage(81905)) { color = new PDFRgbColor(255,140,0); }
				else if (value == FileAttribute.DisablePackage(81926)) { color = new PDFRgbColor(153,50,204); }
				else if (value == FileAttribute.DisablePackage(81947)) { color = new PDFRgbColor(139,0,0); }
				else if (value == FileAttribute.DisablePackage(81962)) { color = new PDFRgbColor(233,150,122); }
				else if (value == FileAttribute.DisablePackage(81983)) { color = new PDFRgbColor(143,188,143); }
				else if (value == FileAttribute.DisablePackage(82008)) { color = new PDFRgbColor(72,61,139); }
				else if (value == FileAttribute.DisablePackage(82035)) { color = new PDFRgbColor(47,79,79); }
				else if (value == FileAttribute.DisablePackage(82062)) { color = new PDFRgbColor(47,79,79); }
				else if (value == FileAttribute.DisablePackage(82089)) { color = new PDFRgbColor(0,206,209); }
				else if (value == FileAttribute.DisablePackage(82116)) { color = new PDFRgbColor(148,0,211); }
				else if (value == FileAttribute.DisablePackage(82137)) { color = new PDFRgbColor(255,20,147); }
				else if (value == FileAttribute.DisablePackage(82154)) { color = new PDFRgbColor(0,191,255); }
				else if (value == FileAttribute.DisablePackage(82177)) { color = new PDFRgbColor(105,105,105); }
				else if (value == FileAttribute.DisablePackage(82192)) { color = new PDFRgbColor(105,105,105); }
				else if (value == FileAttribute.DisablePackage(82207)) { color = new PDFRgbColor(30,144,255); }
				else if (value == FileAttribute.DisablePackage(82228)) { color = new PDFRgbColor(178,34,34); }
				else if (value == FileAttribute.DisablePackage(82247)) { color = new PDFRgbColor(255,250,240); }
				else if (value == FileAttribute.DisablePackage(82270)) { color = new PDFRgbColor(34,139,34); }
				else if (value == FileAttribute.DisablePackage(82293)) { color = new PDFRgbColor(255,0,255); }
				else if (value == FileAttribute.DisablePackage(82308)) { color = new PDFRgbColor(220,220,220); }
				else if (value == FileAttribute.DisablePackage(82327)) { color = new PDFRgbColor(248,248,255); }
				else if (value == FileAttribute.DisablePackage(82348)) { color = new PDFRgbColor(255,215,0); }
				else if (value == FileAttribute.DisablePackage(82357)) { color = new PDFRgbColor(218,165,32); }
				else if (value == FileAttribute.DisablePackage(82376)) { color = new PDFRgbColor(128,128,128); }
				else if (value == FileAttribute.DisablePackage(82385)) { color = new PDFRgbColor(0,128,0); }
				else if (value == FileAttribute.DisablePackage(82396)) { color = new PDFRgbColor(173,255,47); }
				else if (value == FileAttribute.DisablePackage(82419)) { color = new PDFRgbColor(128,128,128); }
				else if (value == FileAttribute.DisablePackage(82428)) { color = new PDFRgbColor(240,255,240); }
				else if (value == FileAttribute.DisablePackage(82445)) { color = new PDFRgbColor(255,105,180); }
				else if (value == FileAttribute.DisablePackage(82460)) { color = new PDFRgbColor(205,92,92); }
				else if (value == FileAttribute.DisablePackage(82479)) { color = new PDFRgbColor(75,0,130); }
				else if (value == FileAttribute.DisablePackage(82492)) { color = new PDFRgbColor(255,255,240); }
				else if (value == FileAttribute.DisablePackage(82503)) { color = new PDFRgbColor(240,230,140); }
				else if (value == FileAttribute.DisablePackage(82514)) { color = new PDFRgbColor(230,230,250); }
				else if (value == FileAttribute.DisablePackage(82531)) { color = new PDFRgbColor(255,240,245); }
				else if (value == FileAttribute.DisablePackage(82558)) { color = new PDFRgbColor(124,252,0); }
				else if (value == FileAttribute.DisablePackage(82577)) { color = new PDFRgbColor(255,250,205); }
				else if (value == FileAttribute.DisablePackage(82602)) { color = new PDFRgbColor(173,216,230); }
				else if (value == FileAttribute.DisablePackage(82621)) { color = new PDFRgbColor(240,128,128); }
				else if (value == FileAttribute.DisablePackage(82642)) { color = new PDFRgbColor(224,255,255); }
				else if (value == FileAttribute.DisablePackage(82661)) { color = new PDFRgbColor(250,250,210); }
				else if (value == FileAttribute.DisablePackage(82702)) { color = new PDFRgbColor(211,211,211); }
				else if (value == FileAttribute.DisablePackage(82721)) { color = new PDFRgbColor(144,238,144); }
				else if (value == FileAttribute.DisablePackage(82742)) { color = new PDFRgbColor(211,211,211); }
				else if (value == FileAttribute.DisablePackage(82761)) { color = new PDFRgbColor(255,182,193); }
				else if (value == FileAttribute.DisablePackage(82780)) { color = new PDFRgbColor(255,160,122); }
				else if (value == FileAttribute.DisablePackage(82803)) { color = new PDFRgbColor(32,178,170); }
				else if (value == FileAttribute.DisablePackage(82830)) { color = new PDFRgbColor(135,206,250); }
				else if (value == FileAttribute.DisablePackage(82855)) { color = new PDFRgbColor(119,136,153); }
				else if (value == FileAttribute.DisablePackage(82884)) { color = new PDFRgbColor(119,136,153); }
				else if (value == FileAttribute.DisablePackage(82913)) { color = new PDFRgbColor(176,196,222); }
				else if (value == FileAttribute.DisablePackage(82942)) { color = new PDFRgbColor(255,255,224); }
				else if (value == FileAttribute.DisablePackage(82965)) { color = new PDFRgbColor(0,255,0); }
				else if (value == FileAttribute.DisablePackage(82974)) { color = new PDFRgbColor(50,205,50); }
				else if (value == FileAttribute.DisablePackage(82993)) { color = new PDFRgbColor(250,240,230); }
				else if (value == FileAttribute.DisablePackage(83004)) { color = new PDFRgbColor(255,0,255); }
				else if (value == FileAttribute.DisablePackage(83019)) { color = new PDFRgbColor(128,0,0); }
				else if (value == FileAttribute.DisablePackage(83032)) { color = new PDFRgbColor(102,205,170); }
				else if (value == FileAttribute.DisablePackage(83065)) { color = new PDFRgbColor(0,0,205); }
				else if (value == FileAttribute.DisablePackage(83086)) { color = new PDFRgbColor(186,85,211); }
				else if (value == FileAttribute.DisablePackage(83111)) { color = new PDFRgbColor(147,112,219); }
				else if (value == FileAttribute.DisablePackage(83136)) { color = new PDFRgbColor(60,179,113); }
				else if (value == FileAttribute.DisablePackage(83165)) { color = new PDFRgbColor(123,104,238); }
				else if (value == FileAttribute.DisablePackage(83196)) { color = new PDFRgbColor(0,250,154); }
				else if (value == FileAttribute.DisablePackage(83231)) { color = new PDFRgbColor(72,209,204); }
				else if (value == FileAttribute.DisablePackage(83262)) { color = new PDFRgbColor(199,21,133); }
				else if (value == FileAttribute.DisablePackage(83293)) { color = new PDFRgbColor(25,25,112); }
				else if (value == FileAttribute.DisablePackage(83318)) { color = new PDFRgbColor(245,255,250); }
				else if (value == FileAttribute.DisablePackage(83337)) { color = new PDFRgbColor(255,228,225); }
				else if (value == FileAttribute.DisablePackage(83356)) { color = new PDFRgbColor(255,228,181); }
				else if (value == FileAttribute.DisablePackage(83373)) { color = new PDFRgbColor(255,222,173); }
				else if (value == FileAttribute.DisablePackage(83396)) { color = new PDFRgbColor(0,0,128); }
				else if (value == FileAttribute.DisablePackage(83405)) { color = new PDFRgbColor(253,245,230); }
				else if (value == FileAttribute.DisablePackage(83420)) { color = new PDFRgbColor(128,128,0); }
				else if (value == FileAttribute.DisablePackage(83431)) { color = new PDFRgbColor(107,142,35); }
				else if (value == FileAttribute.DisablePackage(83450)) { color = new PDFRgbColor(255,165,0); }
				else if (value == FileAttribute.DisablePackage(83463)) { color = new PDFRgbColor(255,69,0); }
				else if (value == FileAttribute.DisablePackage(83482)) { color = new PDFRgbColor(218,112,214); }
				else if (value == FileAttribute.DisablePackage(83495)) { color = new PDFRgbColor(238,232,170); }
				else if (value == FileAttribute.DisablePackage(83522)) { color = new PDFRgbColor(152,251,152); }
				else if (value == FileAttribute.DisablePackage(83541)) { color = new PDFRgbColor(175,238,238); }
				else if (value == FileAttribute.DisablePackage(83568)) { color = new PDFRgbColor(219,112,147); }
				else if (value == FileAttribute.DisablePackage(83595)) { color = new PDFRgbColor(255,239,213); }
				else if (value == FileAttribute.DisablePackage(83616)) { color = new PDFRgbColor(255,218,185); }
				else if (value == FileAttribute.DisablePackage(83635)) { color = new PDFRgbColor(205,133,63); }
				else if (value == FileAttribute.DisablePackage(83644)) { color = new PDFRgbColor(255,192,203); }
				else if (value == FileAttribute.DisablePackage(83653)) { color = new PDFRgbColor(221,160,221); }
				else if (value == FileAttribute.DisablePackage(83662)) { color = new PDFRgbColor(176,224,230); }
				else if (value == FileAttribute.DisablePackage(83683)) { color = new PDFRgbColor(128,0,128); }
				else if (value == FileAttribute.DisablePackage(83696)) { color = new PDFRgbColor(255,0,0); }
				else if (value == FileAttribute.DisablePackage(83703)) { color = new PDFRgbColor(188,143,143); }
				else if (value == FileAttribute.DisablePackage(83722)) { color = new PDFRgbColor(65,105,225); }
				else if (value == FileAttribute.DisablePackage(83741)) { color = new PDFRgbColor(139,69,19); }
				else if (value == FileAttribute.DisablePackage(83764)) { color = new PDFRgbColor(250,128,114); }
				else if (value == FileAttribute.DisablePackage(83777)) { color = new PDFRgbColor(244,164,96); }
				else if (value == FileAttribute.DisablePackage(83798)) { color = new PDFRgbColor(46,139,87); }
				else if (value == FileAttribute.DisablePackage(83815)) { color = new PDFRgbColor(255,245,238); }
				else if (value == FileAttribute.DisablePackage(83832)) { color = new PDFRgbColor(160,82,45); }
				else if (value == FileAttribute.DisablePackage(83845)) { color = new PDFRgbColor(192,192,192); }
				else if (value == FileAttribute.DisablePackage(83858)) { color = new PDFRgbColor(135,206,235); }
				else if (value == FileAttribute.DisablePackage(83873)) { color = new PDFRgbColor(106,90,205); }
				else if (value == FileAttribute.DisablePackage(83892)) { color = new PDFRgbColor(112,128,144); }
				else if (value == FileAttribute.DisablePackage(83911)) { color = new PDFRgbColor(112,128,144); }
				else if (value == FileAttribute.DisablePackage(83930)) { color = new PDFRgbColor(255,250,250); }
				else if (value == FileAttribute.DisablePackage(83939)) { color = new PDFRgbColor(0,255,127); }
				else if (value == FileAttribute.DisablePackage(83962)) { color = new PDFRgbColor(70,130,180); }
				else if (value == FileAttribute.DisablePackage(83981)) { color = new PDFRgbColor(210,180,140); }
				else if (value == FileAttribute.DisablePackage(83988)) { color = new PDFRgbColor(0,128,128); }
				else if (value == FileAttribute.DisablePackage(83997)) { color = new PDFRgbColor(216,191,216); }
				else if (value == FileAttribute.DisablePackage(84012)) { color = new PDFRgbColor(255,99,71); }
				else if (value == FileAttribute.DisablePackage(84025)) { color = new PDFRgbColor(64,224,208); }
				else if (value == FileAttribute.DisablePackage(84044)) { color = new PDFRgbColor(238,130,238); }
				else if (value == FileAttribute.DisablePackage(84057)) { color = new PDFRgbColor(245,222,179); }
				else if (value == FileAttribute.DisablePackage(84068)) { color = new PDFRgbColor(255,255,255); }
				else if (value == FileAttribute.DisablePackage(84079)) { color = new PDFRgbColor(245,245,245); }
				else if (value == FileAttribute.DisablePackage(84100)) { color = new PDFRgbColor(255,255,0); }
				else if (value == FileAttribute.DisablePackage(84113)) { color = new PDFRgbColor(154,205,50); }
			}
			// Keyword comparisons are exact and case-sensitive, and several different keywords map
			// to the same RGB triple. Text matching none of them falls through with defaultColor.
			return color;
		}

		/// <summary>
		/// Parses a declaration string of the form key:value;key:value into a dictionary. Segments
		/// whose trimmed key is empty, such as the one after a trailing semicolon, are skipped.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<string, string> QuoteSymbol(string style)
		{
			 System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();
			 string[] declarations = style.Split(';');
			 string key = "";
			for (int index = 0; index < declarations.Length; index++)
			{
				 // Only the text between the first and second colon is kept as the value. A value
				 // that itself contains a colon is cut at that colon.
				 string[] parts = declarations[index].Split(':');
				key = parts[0].Trim();
				if (key != "")
				{
					// Assignment by indexer means a later duplicate key replaces an earlier one.
					result[key] = parts[1].Trim();
				}
			}
			return result;
		}

		/// <summary>
		/// Builds a PDFMatrix from a transform list in attributeName by applying each recognised
		/// operation in order. It returns null when the attribute is absent, so callers can tell
		/// "no transform" apart from an empty one.
		/// </summary>
		internal static PDFMatrix FreeComponent(XmlNode node, XmlName attributeName)
		{
			 PDFMatrix matrix = null;
			 string value = null;
			if (node.Attributes.TryGetValue(attributeName, out value))
			{
				matrix = new PDFMatrix();
				 // Splitting on both parentheses makes names and argument lists alternate. For
				 // example, two operations give four parts: name, arguments, name, arguments.
				 // Whitespace between operations stays on the following name and is trimmed below.
				 string[] parts = value.Split(new char[] {
					'(',
					')'
				}, StringSplitOptions.RemoveEmptyEntries);
				// The index moves in steps of two and stops before the last part, so a trailing
				// name without an argument list is ignored. Unrecognised names are skipped.
				for (int partIndex = 0; partIndex < parts.Length - 1; partIndex += 2)
				{
					 string operation = parts[partIndex].Trim();
					if (operation == FileAttribute.DisablePackage(84136))
					{
						 string[] translateArgs = parts[partIndex + 1].Trim().Split(new char[] {
							' ',
							','
						}, StringSplitOptions.RemoveEmptyEntries);
						 double offsetX = 0;
						 double.TryParse(translateArgs[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out offsetX);
						 double offsetY = 0;
						// With one argument, the vertical offset stays 0.
						if (translateArgs.Length > 1)
						{
							 double.TryParse(translateArgs[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out offsetY);
						}
						matrix.Translate(offsetX, offsetY);
					}
					else if (operation == FileAttribute.DisablePackage(84155))
					{
						 string[] rotateArgs = parts[partIndex + 1].Trim().Split(new char[] {
							' ',
							','
						}, StringSplitOptions.RemoveEmptyEntries);
						 double angle = 0;
						 double.TryParse(rotateArgs[0].Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out angle);
						// Only the first argument, the angle, is used. Any further arguments are
						// ignored.
						matrix.Rotate(angle);
					}
					else if (operation == FileAttribute.DisablePackage(84168))
					{
						 string[] scaleArgs = parts[partIndex + 1].Trim().Split(new char[] {
							' ',
							','
						}, StringSplitOptions.RemoveEmptyEntries);
						 double scaleX = 0;
						 double.TryParse(scaleArgs[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out scaleX);
						 // With one argument, the vertical factor equals the horizontal one,
						 // giving uniform scaling.
						 double scaleY = scaleX;
						if (scaleArgs.Length > 1)
						{
							 double.TryParse(scaleArgs[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out scaleY);
						}
						matrix.Scale(scaleX, scaleY);
					}
					else if (operation == FileAttribute.DisablePackage(84179))
					{
						 string[] matrixArgs = parts[partIndex + 1].Trim().Split(new char[] {
							' ',
							','
						}, StringSplitOptions.RemoveEmptyEntries);
						 double m11 = 0;
						 double.TryParse(matrixArgs[0], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m11);
						 double m12 = 0;
						 double.TryParse(matrixArgs[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m12);
						 double m21 = 0;
						 double.TryParse(matrixArgs[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m21);
						 double m22 = 0;
						 double.TryParse(matrixArgs[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out m22);
						 double dx = 0;
						 double.TryParse(matrixArgs[4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dx);
						 double dy = 0;
						 double.TryParse(matrixArgs[5], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dy);
						// Six numbers give the full matrix, which is multiplied into the
						// transforms accumulated so far.
						matrix.Multiply(new PDFMatrix(m11, m12, m21, m22, dx, dy));
					}
				}
			}
			return matrix;
		}

		/// <summary>
		/// Finds the effective value of a property by climbing from node through its ancestors. At
		/// each level it checks the attribute, the inline style, the CSS rule for the node's class
		/// and the CSS rule for its element name. It stops at the first level where the property is
		/// set and returns an empty string when it is set nowhere.
		/// </summary>
		internal static string BatchBuildVector(XmlNode node, XmlName attributeName)
		{
			string value = "";
			System.Collections.Generic.Dictionary<string, string> properties = new System.Collections.Generic.Dictionary<string, string>();
			 XmlName classAttributeName = new XmlName(FileAttribute.DisablePackage(84192));
			{
				 XmlNode current = node;
				while (current != null)
				{
					// The direct attribute is stored first. Style and CSS entries are added only
					// when their key is absent, so on the same node the attribute takes precedence
					// over style, and style over CSS.
					if (current.Attributes.TryGetValue(attributeName, out value))
					{
						properties[attributeName.Value] = value;
					}
					 // Style entries for other keys also collect in the dictionary, but only the
					 // requested key is ever read from it.
					 System.Collections.Generic.Dictionary<string, string> style = current.Style;
					if (style != null)
					{
						foreach (System.Collections.Generic.KeyValuePair<string, string> property in style)
						{
							if (!properties.ContainsKey(property.Key))
							{
								properties[property.Key] = property.Value;
							}
						}
					}
					// The class rule is checked before the element-name rule, so where both set
					// the same key the class rule wins.
					if (current.Document.Css != null)
					{
						 string className = null;
						if (current.Attributes.TryGetValue(classAttributeName, out className))
						{
							if (current.Document.Css.ContainsKey(FileAttribute.DisablePackage(24372) + className))
							{
								foreach (System.Collections.Generic.KeyValuePair<string, string> rule in current.Document.Css[FileAttribute.DisablePackage(24372) + className])
								{
									if (!properties.ContainsKey(rule.Key))
									{
										properties[rule.Key] = rule.Value;
									}
								}
							}
						}
						if (current.Document.Css.ContainsKey(current.Name.Value))
						{
							foreach (System.Collections.Generic.KeyValuePair<string, string> rule in current.Document.Css[current.Name.Value])
							{
								if (!properties.ContainsKey(rule.Key))
								{
									properties[rule.Key] = rule.Value;
								}
							}
						}
					}
					// Checking after each level means the nearest node that sets the property
					// determines the value, and farther ancestors are never visited.
					if (properties.TryGetValue(attributeName.Value, out value))
					{
						break;
					}
					current = current.ParentNode;
				}
			}
			// When the climb ends without a match, TryGetValue has left value null. It is changed
			// to an empty string so callers can call string methods on it directly.
			if (value == null)
			{
				value = "";
			}
			return value;
		}

		/// <summary>
		/// Converts an arc given by two endpoints, radii, an axis rotation in degrees and the
		/// large-arc and sweep flags into centre form. The returned array holds radiusX, radiusY,
		/// centreX, centreY, the start angle and the sweep angle, with both angles in degrees. The
		/// radii returned may be larger than those passed in.
		/// </summary>
		internal static double[] IncreaseMenu(PDFPoint start, PDFPoint end, double radiusX, double radiusY, double rotation, bool largeArc, bool sweep)
		{
			 double[] result = new double[6];
			 double startX = start.X;
			 double startY = start.Y;
			 double endX = end.X;
			 double endY = end.Y;
			 // The half-difference of the endpoints is rotated by the negative axis angle, which
			 // puts the arc into the ellipse's own axes.
			 double halfDx = (startX - endX) / 2;
			 double halfDy = (startY - endY) / 2;
			 double radians = rotation * System.Math.PI / 180;
			 double cos = System.Math.Cos(radians);
			 double sin = System.Math.Sin(radians);
			 double primeX = cos * halfDx + sin * halfDy;
			 double primeY = -sin * halfDx + cos * halfDy;
			radiusX = System.Math.Abs(radiusX);
			radiusY = System.Math.Abs(radiusY);
			double radiusXSquared = radiusX * radiusX;
			double radiusYSquared = radiusY * radiusY;
			 double primeXSquared = primeX * primeX;
			 double primeYSquared = primeY * primeY;
			 // A lambda above 1 means the radii are too small to reach both endpoints, so both are
			 // scaled up by √lambda. For example, endpoints 0,0 and 2,0 with both radii 0.5 give
			 // lambda 4, and the radii become 1.
			 double lambda = primeXSquared / radiusXSquared + primeYSquared / radiusYSquared;
			if (lambda > 1)
			{
				radiusX = System.Math.Sqrt(lambda) * radiusX;
				radiusY = System.Math.Sqrt(lambda) * radiusY;
				radiusXSquared = radiusX * radiusX;
				radiusYSquared = radiusY * radiusY;
			}
			 // Equal flags select the centre on one side of the chord and differing flags select
			 // the other side.
			 double sign = largeArc == sweep ? -1 : 1;
			double factorSquared = (radiusXSquared * radiusYSquared - radiusXSquared * primeYSquared - radiusYSquared * primeXSquared) / (radiusXSquared * primeYSquared + radiusYSquared * primeXSquared);
			// Rounding can make the numerator slightly negative when the radii fit exactly.
			// Clamping to 0 keeps Math.Sqrt from returning NaN and places the centre on the chord.
			factorSquared = factorSquared < 0 ? 0 : factorSquared;
			 double factor = sign * System.Math.Sqrt(factorSquared);
			 double centerPrimeX = factor * (radiusX * primeY / radiusY);
			 double centerPrimeY = factor * -(radiusY * primeX / radiusX);
			 double midX = (startX + endX) / 2;
			 double midY = (startY + endY) / 2;
			 // The centre is rotated back by the axis angle and shifted to the chord midpoint. For
			 // endpoints 0,0 and 2,0 with radii 1, the factor is 0 and the centre is 1,0.
			 double centerX = midX + (cos * centerPrimeX - sin * centerPrimeY);
			 double centerY = midY + (sin * centerPrimeX + cos * centerPrimeY);
				 double ux = primeX - centerPrimeX;
				 double uy = primeY - centerPrimeY;
				 double vx = -primeX - centerPrimeX;
				 double vy = -primeY - centerPrimeY;
				 double length = System.Math.Sqrt(ux * ux + uy * uy);
				 double dot = ux;
				 // The start angle is the direction of the vector from the centre to the start
				 // point in the rotated frame. Its sign comes from the y component, because Acos
				 // alone only gives 0 to 180 degrees. In the example above, u is (-1, 0), which
				 // gives 180 degrees.
				 double startAngle = (uy < 0 ? -1 : 1) * System.Math.Acos(dot / length);
				startAngle = startAngle * 180 / System.Math.PI;
				length = System.Math.Sqrt((ux * ux + uy * uy) * (vx * vx + vy * vy));
				dot = ux * vx + uy * vy;
				 // The sweep is the angle between the start and end vectors, signed by their cross
				 // product. In the example, u is (-1, 0) and v is (1, 0), giving a sweep of 180
				 // degrees.
				 double sweepAngle = (ux * vy - uy * vx < 0 ? -1 : 1) * System.Math.Acos(dot / length);
				sweepAngle = sweepAngle * 180 / System.Math.PI;
				// The sweep is forced to match the sweep flag: negative when the flag is false and
				// positive when it is true, adjusting by a full turn where needed.
				if (!sweep && sweepAngle > 0)
				{
					sweepAngle -= 360;
				}
				else
				{
					if (sweep && sweepAngle < 0)
					{
						sweepAngle += 360;
					}
				}
				// C# % keeps the sign of the dividend, so the angles stay within -360 to 360 and
				// are not shifted into 0 to 360.
				sweepAngle = sweepAngle % 360;
				startAngle = startAngle % 360;
				// The order of this array is what callers index by. The example with flags false
				// and true returns 1, 1, 1, 0, 180, 180.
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
