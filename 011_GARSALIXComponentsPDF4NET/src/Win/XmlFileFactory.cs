/*
 * Converts SVG-style XML nodes into PDF4NET drawing objects. The reference helpers take an
 * attribute such as fill, mask or xlink:href and strip a url(#id) or #id wrapper. They then search
 * the referring node's ancestors, their direct children and their defs children for the element
 * with that id. Gradient elements found this way become axial or radial shading patterns whose
 * color function is stitched from the stop children, and ClonePackage combines these with parsed
 * colors, lengths and line styles into the pen and brush for a shape. Most property reads go
 * through RebuildProcess, which resolves a value from a node's own attribute, inline style and CSS
 * rules, then from each ancestor in turn, while smaller parsers handle lengths with units, color
 * keywords, style strings, transform lists and elliptical arcs.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Xml;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFunctions;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Has no fields; every member is static and works only on the nodes and values passed in,
	/// though JoinConnection writes attributes onto the node it finds.
	/// </summary>
	internal class XmlFileFactory
	{
		#region XmlHelper tools

		/// <summary>
		/// Resolves the element named by attributeName, read straight from node's own attributes
		/// with no inheritance, and looks for it only among the children of defs elements. For
		/// url(#grad), Substring(4, Length - 5) leaves #grad and the next step drops the hash,
		/// giving grad. The search starts at node's parent and climbs one ancestor at a time; null
		/// comes back when the attribute is absent or nothing matches.
		/// </summary>
		internal static XmlNode JoinConnection(XmlNode node, XmlName attributeName)
		{
			XmlNode returnNode = null;
			XmlName idName = new XmlName("id");

			string reference = null;
			if (node.Attributes.TryGetValue(attributeName, out reference))
			{
				if (reference.StartsWith("url(#"))
					reference = reference.Substring(4, reference.Length - 5);
				if (reference.StartsWith("#"))
					reference = reference.Substring(1);
				{
					XmlNode tmpCurrentNode = node.ParentNode;
					XmlNode tmpParentNode = (XmlNode)null;

					for (; tmpCurrentNode != null; tmpCurrentNode = tmpParentNode)
					{
						// Every child of the current ancestor is checked, but only those named
						// defs are searched, one level deep, so an element nested deeper inside
						// defs or standing outside any defs is not found.
						for (int i = 0; i < tmpCurrentNode.ChildNodes.Count; i++)
						{
							if ((string)tmpCurrentNode.ChildNodes[i].Name.Value == "defs")
							{
								XmlNode childNode = tmpCurrentNode.ChildNodes[i];
								for (int j = 0; j < childNode.ChildNodes.Count; j++)
								{
									string tmpId = null;
									childNode.ChildNodes[j].Attributes.TryGetValue(idName, out tmpId);
									if (tmpId == reference)
									{
										returnNode = childNode.ChildNodes[j];
										// This break leaves only the inner loop; the scan over the
										// ancestor's remaining children goes on, so a later defs
										// at the same level holding the same id replaces the
										// earlier match.
										break;
									}
								}
							}
						}
						// A match stops the climb only after a whole ancestor has been scanned, so
						// the nearest ancestor with a match wins over those further up.
						if (returnNode != null)
							break;
						tmpParentNode = (XmlNode)tmpCurrentNode.ParentNode;
					}
				}
			}

			// The referring node's mask and clip-rule are written onto the found element itself,
			// so they stay on it and are seen by every later user of that element.
			XmlName maskName = new XmlName("mask");
			if (returnNode != null && node.Attributes.ContainsKey(maskName))
				returnNode.Attributes[maskName] = node.Attributes[maskName];

			XmlName clipRuleName = new XmlName("clip-rule");
			if (returnNode != null && node.Attributes.ContainsKey(clipRuleName))
				returnNode.Attributes[clipRuleName] = node.Attributes[clipRuleName];

			return returnNode;
		}

		/// <summary>
		/// Works like JoinConnection, but the reference is read through RebuildProcess, so it may
		/// come from inline style, CSS or an ancestor, and an empty result means there is no
		/// reference. At each ancestor it accepts a direct child named elementName with the
		/// matching id, and also such a child inside a defs element. UncheckAssembly calls it with
		/// mask as both the attribute and the element name.
		/// </summary>
		internal static XmlNode ToggleFile(XmlNode node, XmlName attributeName, string elementName)
		{
			XmlNode returnNode = null;
			XmlName idName = new XmlName("id");

			string reference = RebuildProcess(node, attributeName);
			if (!string.IsNullOrEmpty(reference))
			{
				if (reference.StartsWith("url(#"))
					reference = reference.Substring(4, reference.Length - 5);
				if (reference.StartsWith("#"))
					reference = reference.Substring(1);
				{
					XmlNode tmpCurrentNode = node.ParentNode;
					XmlNode tmpParentNode = (XmlNode)null;

					for (; tmpCurrentNode != null; tmpCurrentNode = tmpParentNode)
					{
						for (int i = 0; i < tmpCurrentNode.ChildNodes.Count; i++)
						{
							// A matching direct child ends the child scan at once, because this
							// break leaves the i loop.
							if ((string)tmpCurrentNode.ChildNodes[i].Name.Value == elementName)
							{
								string tmpId = null;
								tmpCurrentNode.ChildNodes[i].Attributes.TryGetValue(idName, out tmpId);
								if (tmpId == reference)
								{
									returnNode = tmpCurrentNode.ChildNodes[i];
									break;
								}
							}

							if ((string)tmpCurrentNode.ChildNodes[i].Name.Value == "defs")
							{
								XmlNode defNode = tmpCurrentNode.ChildNodes[i];
								for (int j = 0; j < defNode.ChildNodes.Count; j++)
								{
									string tmpId = null;
									bool returnValue = defNode.ChildNodes[j].Attributes.TryGetValue(idName, out tmpId);
									// Inside defs both the element name and the id have to match,
									// so a child with the right id but another name is passed
									// over; its break leaves only the j loop.
									if ((string)defNode.ChildNodes[j].Name.Value == elementName)
									{
										if (tmpId == reference)
										{
											returnNode = defNode.ChildNodes[j];
											break;
										}
									}
								}
							}
						}
						if (returnNode != null)
							break;
						tmpParentNode = (XmlNode)tmpCurrentNode.ParentNode;
					}
				}
			}
			return returnNode;
		}

		/// <summary>
		/// Finds a mask element for the reference held directly in node's attributeName, without
		/// inheritance. At each ancestor it checks the direct mask children and the mask children
		/// of its defs elements. The url(#...) and # wrappers are stripped as in JoinConnection,
		/// and null comes back when the attribute is missing or no mask with that id exists.
		/// </summary>
		internal static XmlNode FreePciture(XmlNode node, XmlName attributeName)
		{
			XmlNode returnNode = null;
			XmlName idName = new XmlName("id");

			string reference = null;
			if (node.Attributes.TryGetValue(attributeName, out reference))
			{
				if (reference.StartsWith("url(#"))
					reference = reference.Substring(4, reference.Length - 5);
				if (reference.StartsWith("#"))
					reference = reference.Substring(1);
				{
					XmlNode tmpCurrentNode = node.ParentNode;
					XmlNode tmpParentNode = (XmlNode)null;

					for (; tmpCurrentNode != null; tmpCurrentNode = tmpParentNode)
					{
						for (int i = 0; i < tmpCurrentNode.ChildNodes.Count; i++)
						{
							if ((string)tmpCurrentNode.ChildNodes[i].Name.Value == "mask")
							{
								string tmpId = null;
								tmpCurrentNode.ChildNodes[i].Attributes.TryGetValue(idName, out tmpId);
								if (tmpId == reference)
								{
									returnNode = tmpCurrentNode.ChildNodes[i];
									break;
								}
							}

							if ((string)tmpCurrentNode.ChildNodes[i].Name.Value == "defs")
							{
								XmlNode defNode = tmpCurrentNode.ChildNodes[i];
								for (int j = 0; j < defNode.ChildNodes.Count; j++)
								{
									string tmpId = null;
									defNode.ChildNodes[j].Attributes.TryGetValue(idName, out tmpId);

									if ((string)defNode.ChildNodes[j].Name.Value == "mask" && tmpId == reference)
									{
										returnNode = defNode.ChildNodes[j];
										break;
									}
								}
							}
						}
						if (returnNode != null)
							break;
						tmpParentNode = (XmlNode)tmpCurrentNode.ParentNode;
					}
				}
			}
			return returnNode;
		}

		/// <summary>
		/// Loads the image that node's attributeName refers to, either inline from a data: URI or
		/// from a file. It returns null for #id references, missing files and formats other than
		/// PNG and JPEG. When an image loads, a mask on node is resolved, and if that mask wraps an
		/// svg element whose own image loads, the result becomes a soft mask. The call recurses
		/// once per nested mask level, passing the same attributeName and basePath down.
		/// </summary>
		internal static PDFImage UncheckAssembly(XmlNode node, XmlName attributeName, string basePath)
		{
			PDFImage returnNode = null;
			XmlName idName = new XmlName("id");

			string reference = null;
			if (node.Attributes.TryGetValue(attributeName, out reference))
			{
				if (reference.StartsWith("data:"))
				{
					// Splits at the first comma: for data:image/png;base64,<payload> the header is
					// data:image/png;base64, and the rest is always decoded as Base64 once the
					// header contains image/.
					int index = reference.IndexOf(',');
					if (index != -1)
					{
						string dataHeader = reference.Substring(0, index);
						string dataString = reference.Substring(index + 1);

						if (dataHeader.IndexOf("image/") != -1)
						{
							byte[] imageData = Convert.FromBase64String(dataString);
							MemoryStream stream = new MemoryStream(imageData);

							// The two format checks are independent substring tests; a header
							// naming neither png nor jpg/jpeg leaves returnNode null even though
							// the data was decoded.
							if (dataHeader.IndexOf("image/png") != -1)
							{
								returnNode = new PDFPngImage(stream);
							}
							if (dataHeader.IndexOf("image/jpg") != -1 || dataHeader.IndexOf("image/jpeg") != -1)
							{
								returnNode = new PDFJpegImage(stream);
							}
						}
					}
				}
				else if (!reference.StartsWith("#"))
				{
					// basePath is joined by plain string concatenation, so it must already end
					// with a directory separator for the reference to be appended as a path
					// segment. A null basePath leaves the reference relative to the process's
					// current directory.
					if (basePath != null)
						reference = basePath + reference;
					if (File.Exists(reference))
					{
						MemoryStream stream = new MemoryStream(File.ReadAllBytes(reference));

						// EndsWith is called without a case option, so a file ending in .PNG or
						// .JPG is read but produces no image.
						if (reference.EndsWith(".png"))
						{
							returnNode = new PDFPngImage(stream);
						}
						if (reference.EndsWith(".jpg") || reference.EndsWith(".jpeg"))
						{
							returnNode = new PDFJpegImage(stream);
						}
					}
				}
			}

			if (returnNode != null)
			{
				// The mask reference is looked up through ToggleFile, so it may be inherited from
				// an ancestor or set in style or CSS, not only on node itself.
				XmlNode maskNodeParent = ToggleFile(node, new XmlName("mask"), "mask");
				if (maskNodeParent != null)
				{
					if (maskNodeParent.ChildNodes.Count > 0)
					{
						// Only the mask's first child is considered, and only if it is an svg
						// element; that element is then loaded like an image node with the same
						// attribute name.
						if (maskNodeParent.ChildNodes[0].Name.Value == "svg")
						{
							XmlNode maskNode = maskNodeParent.ChildNodes[0];
							PDFImage image = UncheckAssembly(maskNode, attributeName, basePath);
							if (image != null)
							{
								// The mask is applied only when the loaded image has 8 bits per
								// component and a single color component; any other mask image is
								// dropped and the image is returned unmasked.
								if (image.BitsPerComponent == 8)
								{
									if (image.ColorSpace.ColorComponentCount == 1)
									{
										returnNode.Mask = new PDFSoftMask(image);
									}
								}
							}
						}
					}
				}
			}
			return returnNode;
		}

		/// <summary>
		/// Resolves a paint reference to a linearGradient or radialGradient, reading it through
		/// RebuildProcess and searching each ancestor's direct and defs children, nearest ancestor
		/// first. If the found gradient carries xlink:href, the method calls itself on it, so a
		/// chain A to B to C resolves from the far end: C's attributes are overlaid with B's
		/// geometry, then with A's. Stops come from the last gradient in the chain that resolves,
		/// and null is returned when nothing matches.
		/// </summary>
		internal static XmlNode HideAssistant(XmlNode node, XmlName attributeName)
		{
			XmlNode returnNode = null;
			XmlName idName = new XmlName("id");

			string reference = RebuildProcess(node, attributeName);
			if (!string.IsNullOrEmpty(reference))
			{
				if (reference.StartsWith("url(#"))
					reference = reference.Substring(4, reference.Length - 5);
				if (reference.StartsWith("#"))
					reference = reference.Substring(1);

				for (XmlNode tmpNode = node.ParentNode; tmpNode != null; tmpNode = (XmlNode)tmpNode.ParentNode)
				{
					for (int i = 0; i < tmpNode.ChildNodes.Count; i++)
					{
						// A direct child counts when it is either gradient type and its id
						// matches; this break ends the child scan for the current ancestor.
						if (((string)tmpNode.ChildNodes[i].Name.Value == "linearGradient") || (string)tmpNode.ChildNodes[i].Name.Value == "radialGradient")
						{
							string tmpId = null;
							tmpNode.ChildNodes[i].Attributes.TryGetValue(idName, out tmpId);
							if (tmpId == reference)
							{
								returnNode = tmpNode.ChildNodes[i];
								break;
							}
						}

						if ((string)tmpNode.ChildNodes[i].Name.Value == "defs")
						{
							XmlNode defNode = tmpNode.ChildNodes[i];
							for (int j = 0; j < defNode.ChildNodes.Count; j++)
							{
								string tmpId = null;
								bool returnValue = defNode.ChildNodes[j].Attributes.TryGetValue(idName, out tmpId);

								if ((string)defNode.ChildNodes[j].Name.Value == "linearGradient" || defNode.ChildNodes[j].Name.Value == "radialGradient")
								{
									if (tmpId == reference)
									{
										returnNode = defNode.ChildNodes[j];
										break;
									}
								}
							}
						}
					}
					// The climb stops at the first ancestor that produced a match.
					if (returnNode != null)
						break;
				}
			}

			if (returnNode != null)
			{
				XmlName refAttr = new XmlName("xlink:href");
				if (returnNode.Attributes.ContainsKey(refAttr))
				{
					XmlNode refNode = HideAssistant(returnNode, refAttr);
					if (refNode != null)
					{
						// The referenced gradient may be shared, so the referring gradient's
						// attributes go onto a copy of it, not onto the gradient itself.
						XmlNode merged = new XmlNode(refNode.Name);
						merged.Document = refNode.Document;
						merged.Attributes = new Dictionary<XmlName, string>(refNode.Attributes);
						merged.ChildNodes = refNode.ChildNodes;
						ConnectAssistant(returnNode, merged, new string[] { "gradientUnits", "x1", "y1", "x2", "y2", "cx", "cy", "r", "fx", "fy" });
						returnNode = merged;
					}
				}
			}
			return returnNode;
		}

		/// <summary>
		/// Copies each listed attribute that source has onto target, replacing target's value;
		/// names that source lacks keep target's value, which is how the referenced gradient's
		/// values act as fallbacks.
		/// </summary>
		private static void ConnectAssistant(XmlNode source, XmlNode target, string[] attributeNames)
		{
			for (int i = 0; i < attributeNames.Length; i++)
			{
				XmlName referenceName = new XmlName(attributeNames[i]);
				if (source.Attributes.ContainsKey(referenceName))
					target.Attributes[referenceName] = source.Attributes[referenceName];
			}
		}
		#endregion

		#region XmlGridView tools

		/// <summary>
		/// Returns the pattern color for a gradient paint reference, or defaultColor when the
		/// reference does not resolve or the gradient has no child nodes. The child-count check
		/// matters because NavigateProject reads the first boundary and needs at least one stop.
		/// HideAssistant only returns nodes named linearGradient or radialGradient, so one of the
		/// two branches runs once a node is found.
		/// </summary>
		internal static PDFColor ClearDatabase(XmlNode node, XmlName attributeName, PDFDisplayRectangle bounds, PDFColor defaultColor)
		{
			PDFColor returnColor = defaultColor;
			XmlNode refNode = HideAssistant(node, attributeName);
			if (refNode != null && refNode.ChildNodes.Count > 0)
			{
				if (refNode.Name.Value == "linearGradient")
					returnColor = TestDeployment(refNode, bounds);
				if (refNode.Name.Value == "radialGradient")
					returnColor = ConnectDisk(refNode, bounds);
			}
			return returnColor;
		}

		/// <summary>
		/// Builds an axial shading from (x1, y1) to (x2, y2), defaulting to 0, 0, 1, 0, a
		/// left-to-right gradient across the bounds. In objectBoundingBox units each coordinate is
		/// a fraction of the bounds: with Left 10 and Width 200, x2 = 1 maps to 10 + 200 * 1 = 210.
		/// Any other gradientUnits value leaves the numbers as read, in the same space as bounds.
		/// Both ends are extended, so the end colors continue past the two points.
		/// </summary>
		private static PDFColor TestDeployment(XmlNode gradientNode, PDFDisplayRectangle bounds)
		{
			double x1 = (double)ReadFraction(gradientNode, new XmlName("x1"), 0D);
			double y1 = (double)ReadFraction(gradientNode, new XmlName("y1"), (double)0);
			double x2 = (double)ReadFraction(gradientNode, new XmlName("x2"), 1D);
			double y2 = (double)ReadFraction(gradientNode, new XmlName("y2"), 0D);

			string gradientUnits = "objectBoundingBox";
			// TryGetValue resets gradientUnits to null when the attribute is missing, so the
			// default has to be assigned again here.
			if (!gradientNode.Attributes.TryGetValue(new XmlName("gradientUnits"), out gradientUnits))
				gradientUnits = "objectBoundingBox";

			if (gradientUnits == "objectBoundingBox")
			{
				x1 = (double)(bounds.Left) + (double)bounds.Width * x1;
				y1 = (double)(bounds.Top) + (double)bounds.Height * y1;
				x2 = (double)(bounds.Left) + (double)bounds.Width * x2;
				y2 = (double)(bounds.Top) + (double)bounds.Height * y2;
			}

			PDFFunction gradientFunction = NavigateProject(gradientNode);
			return new PDFPatternColor(new PDFPatternColorSpace(
				new PDFShadingPattern(
				new PDFAxialShading()
				{
					ExtendStart = true,
					ExtendEnd = true,
					ColorSpace = new PDFRgbColorSpace(),
					Function = gradientFunction,
					StartPoint = new PDFPoint(x1, y1),
					EndPoint = new PDFPoint(x2, y2)
				}
				))
			);
		}

		/// <summary>
		/// Reads a number or percentage attribute as a fraction: 50% gives 50 / 100 = 0.5, while
		/// 0.5 is returned unchanged, and a missing attribute gives defaultValue.
		/// </summary>
		private static double ReadFraction(XmlNode node, XmlName attributeName, double defaultValue)
		{
			bool isPerc;
			double value = SearchRegistry(node, attributeName, defaultValue, out isPerc);
			return isPerc ? value / 100 : value;
		}

		/// <summary>
		/// Builds a radial shading from a zero-radius circle at the focus to a circle of radius r
		/// at the center, with both ends extended. cx, cy and r default to 0.5, and fx and fy
		/// default to the cx and cy already read, so an absent focus sits on the center. In
		/// objectBoundingBox units the radius scales by the width only: for bounds at 0, 0 sized
		/// 100 by 50 with defaults, the center and focus are (50, 25) and the radius is 50.
		/// </summary>
		private static PDFColor ConnectDisk(XmlNode gradientNode, PDFDisplayRectangle bounds)
		{
			double centerX = SearchRegistry(gradientNode, new XmlName("cx"), 0.5D);
			double centerY = SearchRegistry(gradientNode, new XmlName("cy"), 0.5D);
			double radius = SearchRegistry(gradientNode, new XmlName("r"), 0.5D);
			double focusX = SearchRegistry(gradientNode, new XmlName("fx"), centerX);
			double focusY = SearchRegistry(gradientNode, new XmlName("fy"), centerY);

			string gradientUnits = "objectBoundingBox";
			if (!gradientNode.Attributes.TryGetValue(new XmlName("gradientUnits"), out gradientUnits))
				gradientUnits = "objectBoundingBox";

			if (gradientUnits == "objectBoundingBox")
			{
				centerX = (double)(bounds.Left) + (double)bounds.Width * centerX;
				centerY = (double)(bounds.Top) + (double)bounds.Height * centerY;
				radius = (double)bounds.Width * radius;
				focusX = (double)(bounds.Left) + (double)bounds.Width * focusX;
				focusY = (double)(bounds.Top) + (double)bounds.Height * focusY;
			}

			// construct function:
			PDFFunction gradientFunction = NavigateProject(gradientNode);
			return new PDFPatternColor(new PDFPatternColorSpace(
				new PDFShadingPattern(
				new PDFRadialShading()
				{
					ExtendStart = true,
					ExtendEnd = true,
					ColorSpace = new PDFRgbColorSpace(),
					Function = gradientFunction,
					StartCircleCenter = new PDFPoint(focusX, focusY),
					StartCircleRadius = 0,
					EndCircleCenter = new PDFPoint(centerX, centerY),
					EndCircleRadius = radius
				}
				))
			);
		}

		/// <summary>
		/// Turns the gradient's children into a PDF function that maps one input in 0..1 to a
		/// color. Each child contributes its offset, with a percentage divided by 100, and its
		/// stop-color, black when absent; children are not filtered by element name. The list is
		/// padded to start at 0 and end at 1, and exactly two entries give a single exponential
		/// function with exponent 1, a straight blend. More entries give a stitching function with
		/// one blend per neighboring pair.
		/// </summary>
		private static PDFFunction NavigateProject(XmlNode gradientNode)
		{
			PDFFunction gradientFunction = null;

			// calculate gradient function:
			List<double> boundaries = new List<double>();
			List<PDFColor> colors = new List<PDFColor>();
			bool isPerc = false;
			for (int i = 0; i < gradientNode.ChildNodes.Count; i++)
			{
				XmlNode currentNode = gradientNode.ChildNodes[i];
				double coordValue;

				coordValue = SearchRegistry(currentNode, new XmlName("offset"), 0D, out isPerc);
				if (isPerc)
					coordValue /= 100;
				boundaries.Add(coordValue);

				PDFColor color = ClearTreeNode(currentNode, new XmlName("stop-color"), PDFRgbColor.Black);
				colors.Add(color);
			}

			// Padding repeats the end colors: offsets 0.2 and 0.7 with colors A and B become
			// boundaries 0, 0.2, 0.7, 1 with colors A, A, B, B, so the area before the first stop
			// is solid A.
			if (boundaries[0] > 0)
			{
				boundaries.Insert(0, 0.0f);
				colors.Insert(0, colors[0]);
			}
			if (boundaries[boundaries.Count - 1] < 1)
			{
				boundaries.Add(1.0f);
				colors.Add(colors[colors.Count - 1]);
			}

			// A single stop at offset 0 is padded only at the end and also lands here, giving a
			// blend from its color to itself.
			if (boundaries.Count == 2)
			{
				PDFExponentialFunction exponentialFunction = new PDFExponentialFunction();
				exponentialFunction.Exponent = 1.0f;
				exponentialFunction.Domain = new double[] { 0.0f, 1.0f };
				exponentialFunction.C0 = colors[0].ExtractContext;
				exponentialFunction.C1 = colors[1].ExtractContext;
				gradientFunction = exponentialFunction;
			}
			else
			{
				// stitch functions
				PDFStitchingFunction stitchingFunction = new PDFStitchingFunction();
				stitchingFunction.Domain = new double[] { 0.0f, 1.0f };

				List<double> encodingBoundaries = new List<double>();
				// Continuing the example, three blends are added (A to A, A to B and B to B), and
				// Encode becomes 0, 1, 0, 1, 0, 1 so each blend runs over its whole own domain.
				for (int i = 0; i < colors.Count - 1; i++)
				{
					PDFExponentialFunction exponentialFunction = new PDFExponentialFunction();
					exponentialFunction.Exponent = 1.0f;
					exponentialFunction.Domain = new double[] { 0.0f, 1.0f };
					exponentialFunction.C0 = colors[i].ExtractContext;
					exponentialFunction.C1 = colors[i + 1].ExtractContext;
					stitchingFunction.Functions.Add(exponentialFunction);
					encodingBoundaries.Add(0.0f);
					encodingBoundaries.Add(1.0f);
				}
				stitchingFunction.Encode = encodingBoundaries.ToArray();

				// Bounds keeps only the inner split points, here 0.2 and 0.7, because the outer 0
				// and 1 are already the stitching Domain. Offsets are used in the order given,
				// without sorting or clamping.
				boundaries.RemoveAt(boundaries.Count - 1);
				boundaries.RemoveAt(0);
				stitchingFunction.Bounds = boundaries.ToArray();
				gradientFunction = stitchingFunction;
			}
			return gradientFunction;
		}

		/// <summary>
		/// Computes the pen and brush for a shape from its stroke and fill properties, all read
		/// through RebuildProcess so they inherit from ancestors, inline style and CSS. A stroke or
		/// fill given as url(#...) becomes a gradient pattern sized to bounds; any other value is
		/// parsed as a color. strokePen is null when there is no stroke color or the width is 0.
		/// fillBrush is null when fill is none, a gradient cannot be resolved or fill-opacity is 0,
		/// and pattern colors get the pattern pen and brush types.
		/// </summary>
		internal static void ClonePackage(XmlNode node, XmlName strokeName, XmlName fillName, PDFDisplayRectangle bounds, out PDFPen strokePen, out PDFBrush fillBrush)
		{
			PDFColor strokeColor = null;

			string valueAttr = RebuildProcess(node, strokeName);
			// Stroke has no default color: a missing stroke reads as an empty string,
			// RebuildDeployment keeps the null default, and no pen is made.
			if (valueAttr.StartsWith("url(#"))
				strokeColor = ClearDatabase(node, strokeName, bounds, null);
			else
				strokeColor = RebuildDeployment(valueAttr, null);

			string strokeWidthAttr = RebuildProcess(node, new XmlName("stroke-width"));
			double strokeWidth = 1;
			// The width goes through the two-argument ClearSymbol, which returns 0 for text it
			// cannot parse, and a zero width suppresses the pen; 2mm becomes about 5.67.
			if (strokeWidthAttr.Length > 0)
				strokeWidth = (double)ClearSymbol(strokeWidthAttr, strokeWidth);

			string strokeLinecapAttr = RebuildProcess(node, new XmlName("stroke-linecap"));
			PDFLineCap lineCap = PDFLineCap.Flat;
			if (strokeLinecapAttr.Length > 0)
				lineCap = InsertPackage(strokeLinecapAttr, lineCap);

			string strokeLinejoinAttr = RebuildProcess(node, new XmlName("stroke-linejoin"));
			PDFLineJoin lineJoin = PDFLineJoin.Miter;
			if (strokeLinejoinAttr.Length > 0)
				lineJoin = EnableForm(strokeLinejoinAttr, lineJoin);

			// An offset that fails to parse leaves dashphase at 0, because TryParse writes 0 on
			// failure.
			string dashoffsetAttr = RebuildProcess(node, new XmlName("stroke-dashoffset"));
			double dashphase = 0;
			if (dashoffsetAttr.Length > 0)
				double.TryParse(dashoffsetAttr, NumberStyles.Float, CultureInfo.InvariantCulture, out dashphase);

			string strokeDasharrayAttr = RebuildProcess(node, new XmlName("stroke-dasharray"));
			double[] dashpattern = null;
			if (strokeDasharrayAttr.Length > 0)
			{
				// The dash list is split on commas only: "5, 3" gives 5 and 3 because surrounding
				// spaces are allowed, but "5 3" or none parse to nothing and leave an empty
				// pattern, not a null one.
				List<double> dashes = new List<double>(8);
				string[] tmpDashValues = strokeDasharrayAttr.Split(',');
				double tmpNum = 0;
				for (int i = 0; i < tmpDashValues.Length; i++)
				{
					if (double.TryParse(tmpDashValues[i], NumberStyles.Float, CultureInfo.InvariantCulture, out tmpNum))
						dashes.Add(tmpNum);
				}
				dashpattern = dashes.ToArray();
			}


			// Unlike stroke, fill defaults to black, so a shape with no fill anywhere in its
			// ancestry is filled black; only none removes the fill.
			PDFColor fillColor = PDFRgbColor.Black;
			string fillValue = RebuildProcess(node, fillName);
			if (fillValue.StartsWith("url(#"))
				fillColor = ClearDatabase(node, fillName, bounds, null);
			else
				fillColor = RebuildDeployment(fillValue, PDFRgbColor.Black);

			string fillOpacityValue = RebuildProcess(node, new XmlName("fill-opacity"));
			double fillOpacity = 1;
			if (fillOpacityValue.Length > 0)
			{
				if (!double.TryParse(fillOpacityValue, NumberStyles.Float, CultureInfo.InvariantCulture, out fillOpacity))
					fillOpacity = 1;
			}

			// fill-opacity is not applied as transparency: only a value of exactly 0 has an
			// effect, and it drops the fill, while a value that fails to parse counts as 1.
			if (fillOpacity == 0)
				fillColor = null;

			fillBrush = fillColor != null ? (fillColor.ColorSpace.Type != PDFColorSpaceType.Pattern ? new PDFBrush(fillColor) : new PDFPatternBrush(fillColor as PDFPatternColor)) : null;
			strokePen = strokeColor != null && strokeWidth != 0 ? (strokeColor.ColorSpace.Type != PDFColorSpaceType.Pattern ? new PDFPen(strokeColor, strokeWidth) : new PDFPatternPen(strokeColor as PDFPatternColor, strokeWidth)) : null;

			// Line cap, join and dash settings are applied only to a pen that exists; when there
			// is no pen they are computed and discarded.
			if (strokePen != null)
			{
				strokePen.LineCap = lineCap;
				strokePen.LineJoin = lineJoin;
				strokePen.DashOffset = dashphase;
				strokePen.DashPattern = dashpattern;
			}
		}

		/// <summary>
		/// Maps the stroke-linecap keywords round and square; butt and any other value return
		/// defaultLineCap, which ClonePackage passes as Flat.
		/// </summary>
		internal static PDFLineCap InsertPackage(string value, PDFLineCap defaultLineCap)
		{
			if (value == "round")
				defaultLineCap = PDFLineCap.Round;
			if (value == "square")
				defaultLineCap = PDFLineCap.Square;
			return defaultLineCap;
		}

		/// <summary>
		/// Maps the stroke-linejoin keywords round and bevel; miter and anything else return
		/// defaultLineJoin, which is Miter in ClonePackage.
		/// </summary>
		internal static PDFLineJoin EnableForm(string value, PDFLineJoin defaultLineJoin)
		{
			if (value == "round")
				defaultLineJoin = PDFLineJoin.Round;
			if (value == "bevel")
				defaultLineJoin = PDFLineJoin.Bevel;

			return defaultLineJoin;
		}


		#endregion

		#region XmlParser tools

		/// <summary>
		/// Parses a length without reporting whether it was a percentage. defaultValue is not
		/// passed on; 0 goes to the three-argument overload instead, and callers get 0 for text
		/// that does not parse.
		/// </summary>
		internal static double ClearSymbol(string value, double defaultValue)
		{
			bool isPerc;
			return ClearSymbol(value, 0, out isPerc);
		}

		/// <summary>
		/// Parses a length such as 12, 2cm or 50% into points. A trailing % is removed and reported
		/// through isPercentage, but the number is not divided. Then one unit suffix is removed and
		/// sets the scale: cm 72 / 2.54, mm 7.2 / 2.54, in 72, pc 12, px and pt 1, so 2cm gives 2 *
		/// 28.35, about 56.69. A unit outside this list, such as em, stays on the text, the parse
		/// fails and 0 is returned.
		/// </summary>
		internal static double ClearSymbol(string value, double defaultValue, out bool isPercentage)
		{
			isPercentage = false;

			double result = defaultValue;
			double scale = 1;
			value = value.Trim();
			if (value.EndsWith("%"))
			{
				isPercentage = true;
				value = value.Substring(0, value.Length - 1);
			}

			if (value.EndsWith("cm"))
			{
				// Points per centimeter: 72 points per inch divided by 2.54 centimeters per inch.
				scale = 28.346456692913385;
				value = value.Substring(0, value.Length - 2);
			}
			else if (value.EndsWith("mm"))
			{
				// Points per millimeter, a tenth of the centimeter factor.
				scale = 2.834645669291339;
				value = value.Substring(0, value.Length - 2);
			}
			else if (value.EndsWith("in"))
			{
				scale = 72;
				value = value.Substring(0, value.Length - 2);
			}
			else if (value.EndsWith("pc"))
			{
				scale = 12;
				value = value.Substring(0, value.Length - 2);
			}
			else if (value.EndsWith("px") || value.EndsWith("pt"))
			{
				value = value.Substring(0, value.Length - 2);
			}

			// TryParse overwrites result with 0 on failure, so defaultValue is never returned from
			// here; an exponent such as 1.5e2 is accepted because NumberStyles.Float allows it.
			bool clearValue = double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result);

			return result * scale;
		}

		/// <summary>
		/// Reads a numeric attribute with units and returns defaultValue only when the attribute is
		/// absent; a present but unparseable value gives 0 through ClearSymbol.
		/// </summary>
		internal static double SearchRegistry(XmlNode node, XmlName attributeName, double defaultValue)
		{
			bool isPerc = false;
			return SearchRegistry(node, attributeName, defaultValue, out isPerc);
		}

		/// <summary>
		/// Same as the overload above, but also reports whether the value ended in %; the flag
		/// stays false when the attribute is missing.
		/// </summary>
		internal static double SearchRegistry(XmlNode node, XmlName attributeName, double defaultValue, out bool isPercentage)
		{
			isPercentage = false;
			double returnValue = defaultValue;

			string value = null;
			if (node.Attributes.TryGetValue(attributeName, out value))
			{
				returnValue = ClearSymbol(value, defaultValue, out isPercentage);
			}

			return returnValue;
		}

		/// <summary>
		/// Reads a color attribute, returning defaultColor when it is absent and null when its
		/// value is none.
		/// </summary>
		internal static PDFColor ClearTreeNode(XmlNode node, XmlName attributeName, PDFColor defaultColor)
		{
			PDFColor returnColor = defaultColor;

			string value = null;
			if (node.Attributes.TryGetValue(attributeName, out value))
			{
				returnColor = RebuildDeployment(value, returnColor);
			}

			return returnColor;
		}

		/// <summary>
		/// Parses a color value: none gives null, empty text gives defaultColor, and otherwise
		/// #hex, rgb(...) and the named keywords below are recognized. Matching is exact and
		/// case-sensitive after trimming, so Red or an unsupported form such as hsl(...) falls
		/// through to defaultColor.
		/// </summary>
		internal static PDFColor RebuildDeployment(string value, PDFColor defaultColor)
		{
			PDFColor returnColor = defaultColor;
			value = value.Trim();
			if (value == "none")
			{
				returnColor = null;
			}
			else if (value != "")
			{
				switch (value)
				{
					case var s when s.StartsWith("#"):
						{
							int r = 0, g = 0, b = 0;
							// A seven-character value holds two hex digits per channel and any
							// other length one digit each, so #ff8000 gives 255, 128, 0; digits
							// that fail to parse give 0 for that channel.
							int multiplier = value.Length == 7 ? 2 : 1;
							bool clearValue1 = int.TryParse(value.Substring(1, multiplier), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out r);
							bool clearValue2 = int.TryParse(value.Substring(1 + multiplier, multiplier), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out g);
							bool clearValue3 = int.TryParse(value.Substring(1 + multiplier * 2, multiplier), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out b);
							// A one-digit channel is copied into both nibbles, so #f80 gives 15 *
							// 16 + 15 = 255, 8 * 16 + 8 = 136, and 0.
							if (multiplier == 1)
							{
								r = r * 16 + r;
								g = g * 16 + g;
								b = b * 16 + b;
							}
							returnColor = new PDFRgbColor((byte)r, (byte)g, (byte)b);
							break;
						}
					case var s when s.StartsWith("rgb("):
						{
							// Drops the rgb prefix and both parentheses, then needs exactly three
							// comma-separated parts: rgb(255, 128, 0) gives 255, 128 and 0, and
							// any other part count returns defaultColor.
							string rgbValue = value.Substring(3);
							rgbValue = rgbValue.Replace(")", "");
							rgbValue = rgbValue.Replace("(", "");
							string[] tmpRgbValues = rgbValue.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
							if (tmpRgbValues.Length == 3)
							{
								int r = 0, g = 0, b = 0;
								// Parts are read as plain integers, so a percentage part fails to
								// parse and becomes 0; each value is cast to byte with no
								// clamping.
								bool clearValue1 = int.TryParse(tmpRgbValues[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out r);
								bool clearValue2 = int.TryParse(tmpRgbValues[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out g);
								bool clearValue3 = int.TryParse(tmpRgbValues[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out b);
								returnColor = new PDFRgbColor((byte)r, (byte)g, (byte)b);
							}
							break;
						}
					// Named colors are matched as exact lowercase keywords, and both the gray and
					// grey spellings are listed.
					case "aliceblue":
						returnColor = new PDFRgbColor(240, 248, 255);
						break;
					case "antiquewhite":
						returnColor = new PDFRgbColor(250, 235, 215);
						break;
					case "aqua":
						returnColor = new PDFRgbColor(0, 255, 255);
						break;
					case "aquamarine":
						returnColor = new PDFRgbColor(127, 255, 212);
						break;
					case "azure":
						returnColor = new PDFRgbColor(240, 255, 255);
						break;
					case "beige":
						returnColor = new PDFRgbColor(245, 245, 220);
						break;
					case "bisque":
						returnColor = new PDFRgbColor(255, 228, 196);
						break;
					case "black":
						returnColor = new PDFRgbColor(0, 0, 0);
						break;
					case "blanchedalmond":
						returnColor = new PDFRgbColor(255, 235, 205);
						break;
					case "blue":
						returnColor = new PDFRgbColor(0, 0, 255);
						break;
					case "blueviolet":
						returnColor = new PDFRgbColor(138, 43, 226);
						break;
					case "brown":
						returnColor = new PDFRgbColor(165, 42, 42);
						break;
					case "burlywood":
						returnColor = new PDFRgbColor(222, 184, 135);
						break;
					case "cadetblue":
						returnColor = new PDFRgbColor(95, 158, 160);
						break;
					case "chartreuse":
						returnColor = new PDFRgbColor(127, 255, 0);
						break;
					case "chocolate":
						returnColor = new PDFRgbColor(210, 105, 30);
						break;
					case "coral":
						returnColor = new PDFRgbColor(255, 127, 80);
						break;
					case "cornflowerblue":
						returnColor = new PDFRgbColor(100, 149, 237);
						break;
					case "cornsilk":
						returnColor = new PDFRgbColor(255, 248, 220);
						break;
					case "crimson":
						returnColor = new PDFRgbColor(220, 20, 60);
						break;
					case "cyan":
						returnColor = new PDFRgbColor(0, 255, 255);
						break;
					case "darkblue":
						returnColor = new PDFRgbColor(0, 0, 139);
						break;
					case "darkcyan":
						returnColor = new PDFRgbColor(0, 139, 139);
						break;
					case "darkgoldenrod":
						returnColor = new PDFRgbColor(184, 134, 11);
						break;
					case "darkgray":
						returnColor = new PDFRgbColor(169, 169, 169);
						break;
					case "darkgreen":
						returnColor = new PDFRgbColor(0, 100, 0);
						break;
					case "darkgrey":
						returnColor = new PDFRgbColor(169, 169, 169);
						break;
					case "darkkhaki":
						returnColor = new PDFRgbColor(189, 183, 107);
						break;
					case "darkmagenta":
						returnColor = new PDFRgbColor(139, 0, 139);
						break;
					case "darkolivegreen":
						returnColor = new PDFRgbColor(85, 107, 47);
						break;
					case "darkorange":
						returnColor = new PDFRgbColor(255, 140, 0);
						break;
					case "darkorchid":
						returnColor = new PDFRgbColor(153, 50, 204);
						break;
					case "darkred":
						returnColor = new PDFRgbColor(139, 0, 0);
						break;
					case "darksalmon":
						returnColor = new PDFRgbColor(233, 150, 122);
						break;
					case "darkseagreen":
						returnColor = new PDFRgbColor(143, 188, 143);
						break;
					case "darkslateblue":
						returnColor = new PDFRgbColor(72, 61, 139);
						break;
					case "darkslategray":
						returnColor = new PDFRgbColor(47, 79, 79);
						break;
					case "darkslategrey":
						returnColor = new PDFRgbColor(47, 79, 79);
						break;
					case "darkturquoise":
						returnColor = new PDFRgbColor(0, 206, 209);
						break;
					case "darkviolet":
						returnColor = new PDFRgbColor(148, 0, 211);
						break;
					case "deeppink":
						returnColor = new PDFRgbColor(255, 20, 147);
						break;
					case "deepskyblue":
						returnColor = new PDFRgbColor(0, 191, 255);
						break;
					case "dimgray":
						returnColor = new PDFRgbColor(105, 105, 105);
						break;
					case "dimgrey":
						returnColor = new PDFRgbColor(105, 105, 105);
						break;
					case "dodgerblue":
						returnColor = new PDFRgbColor(30, 144, 255);
						break;
					case "firebrick":
						returnColor = new PDFRgbColor(178, 34, 34);
						break;
					case "floralwhite":
						returnColor = new PDFRgbColor(255, 250, 240);
						break;
					case "forestgreen":
						returnColor = new PDFRgbColor(34, 139, 34);
						break;
					case "fuchsia":
						returnColor = new PDFRgbColor(255, 0, 255);
						break;
					case "gainsboro":
						returnColor = new PDFRgbColor(220, 220, 220);
						break;
					case "ghostwhite":
						returnColor = new PDFRgbColor(248, 248, 255);
						break;
					case "gold":
						returnColor = new PDFRgbColor(255, 215, 0);
						break;
					case "goldenrod":
						returnColor = new PDFRgbColor(218, 165, 32);
						break;
					case "gray":
						returnColor = new PDFRgbColor(128, 128, 128);
						break;
					case "green":
						returnColor = new PDFRgbColor(0, 128, 0);
						break;
					case "greenyellow":
						returnColor = new PDFRgbColor(173, 255, 47);
						break;
					case "grey":
						returnColor = new PDFRgbColor(128, 128, 128);
						break;
					case "honeydew":
						returnColor = new PDFRgbColor(240, 255, 240);
						break;
					case "hotpink":
						returnColor = new PDFRgbColor(255, 105, 180);
						break;
					case "indianred":
						returnColor = new PDFRgbColor(205, 92, 92);
						break;
					case "indigo":
						returnColor = new PDFRgbColor(75, 0, 130);
						break;
					case "ivory":
						returnColor = new PDFRgbColor(255, 255, 240);
						break;
					case "khaki":
						returnColor = new PDFRgbColor(240, 230, 140);
						break;
					case "lavender":
						returnColor = new PDFRgbColor(230, 230, 250);
						break;
					case "lavenderblush":
						returnColor = new PDFRgbColor(255, 240, 245);
						break;
					case "lawngreen":
						returnColor = new PDFRgbColor(124, 252, 0);
						break;
					case "lemonchiffon":
						returnColor = new PDFRgbColor(255, 250, 205);
						break;
					case "lightblue":
						returnColor = new PDFRgbColor(173, 216, 230);
						break;
					case "lightcoral":
						returnColor = new PDFRgbColor(240, 128, 128);
						break;
					case "lightcyan":
						returnColor = new PDFRgbColor(224, 255, 255);
						break;
					case "lightgoldenrodyellow":
						returnColor = new PDFRgbColor(250, 250, 210);
						break;
					case "lightgray":
						returnColor = new PDFRgbColor(211, 211, 211);
						break;
					case "lightgreen":
						returnColor = new PDFRgbColor(144, 238, 144);
						break;
					case "lightgrey":
						returnColor = new PDFRgbColor(211, 211, 211);
						break;
					case "lightpink":
						returnColor = new PDFRgbColor(255, 182, 193);
						break;
					case "lightsalmon":
						returnColor = new PDFRgbColor(255, 160, 122);
						break;
					case "lightseagreen":
						returnColor = new PDFRgbColor(32, 178, 170);
						break;
					case "lightskyblue":
						returnColor = new PDFRgbColor(135, 206, 250);
						break;
					case "lightslategray":
						returnColor = new PDFRgbColor(119, 136, 153);
						break;
					case "lightslategrey":
						returnColor = new PDFRgbColor(119, 136, 153);
						break;
					case "lightsteelblue":
						returnColor = new PDFRgbColor(176, 196, 222);
						break;
					case "lightyellow":
						returnColor = new PDFRgbColor(255, 255, 224);
						break;
					case "lime":
						returnColor = new PDFRgbColor(0, 255, 0);
						break;
					case "limegreen":
						returnColor = new PDFRgbColor(50, 205, 50);
						break;
					case "linen":
						returnColor = new PDFRgbColor(250, 240, 230);
						break;
					case "magenta":
						returnColor = new PDFRgbColor(255, 0, 255);
						break;
					case "maroon":
						returnColor = new PDFRgbColor(128, 0, 0);
						break;
					case "mediumaquamarine":
						returnColor = new PDFRgbColor(102, 205, 170);
						break;
					case "mediumblue":
						returnColor = new PDFRgbColor(0, 0, 205);
						break;
					case "mediumorchid":
						returnColor = new PDFRgbColor(186, 85, 211);
						break;
					case "mediumpurple":
						returnColor = new PDFRgbColor(147, 112, 219);
						break;
					case "mediumseagreen":
						returnColor = new PDFRgbColor(60, 179, 113);
						break;
					case "mediumslateblue":
						returnColor = new PDFRgbColor(123, 104, 238);
						break;
					case "mediumspringgreen":
						returnColor = new PDFRgbColor(0, 250, 154);
						break;
					case "mediumturquoise":
						returnColor = new PDFRgbColor(72, 209, 204);
						break;
					case "mediumvioletred":
						returnColor = new PDFRgbColor(199, 21, 133);
						break;
					case "midnightblue":
						returnColor = new PDFRgbColor(25, 25, 112);
						break;
					case "mintcream":
						returnColor = new PDFRgbColor(245, 255, 250);
						break;
					case "mistyrose":
						returnColor = new PDFRgbColor(255, 228, 225);
						break;
					case "moccasin":
						returnColor = new PDFRgbColor(255, 228, 181);
						break;
					case "navajowhite":
						returnColor = new PDFRgbColor(255, 222, 173);
						break;
					case "navy":
						returnColor = new PDFRgbColor(0, 0, 128);
						break;
					case "oldlace":
						returnColor = new PDFRgbColor(253, 245, 230);
						break;
					case "olive":
						returnColor = new PDFRgbColor(128, 128, 0);
						break;
					case "olivedrab":
						returnColor = new PDFRgbColor(107, 142, 35);
						break;
					case "orange":
						returnColor = new PDFRgbColor(255, 165, 0);
						break;
					case "orangered":
						returnColor = new PDFRgbColor(255, 69, 0);
						break;
					case "orchid":
						returnColor = new PDFRgbColor(218, 112, 214);
						break;
					case "palegoldenrod":
						returnColor = new PDFRgbColor(238, 232, 170);
						break;
					case "palegreen":
						returnColor = new PDFRgbColor(152, 251, 152);
						break;
					case "paleturquoise":
						returnColor = new PDFRgbColor(175, 238, 238);
						break;
					case "palevioletred":
						returnColor = new PDFRgbColor(219, 112, 147);
						break;
					case "papayawhip":
						returnColor = new PDFRgbColor(255, 239, 213);
						break;
					case "peachpuff":
						returnColor = new PDFRgbColor(255, 218, 185);
						break;
					case "peru":
						returnColor = new PDFRgbColor(205, 133, 63);
						break;
					case "pink":
						returnColor = new PDFRgbColor(255, 192, 203);
						break;
					case "plum":
						returnColor = new PDFRgbColor(221, 160, 221);
						break;
					case "powderblue":
						returnColor = new PDFRgbColor(176, 224, 230);
						break;
					case "purple":
						returnColor = new PDFRgbColor(128, 0, 128);
						break;
					case "red":
						returnColor = new PDFRgbColor(255, 0, 0);
						break;
					case "rosybrown":
						returnColor = new PDFRgbColor(188, 143, 143);
						break;
					case "royalblue":
						returnColor = new PDFRgbColor(65, 105, 225);
						break;
					case "saddlebrown":
						returnColor = new PDFRgbColor(139, 69, 19);
						break;
					case "salmon":
						returnColor = new PDFRgbColor(250, 128, 114);
						break;
					case "sandybrown":
						returnColor = new PDFRgbColor(244, 164, 96);
						break;
					case "seagreen":
						returnColor = new PDFRgbColor(46, 139, 87);
						break;
					case "seashell":
						returnColor = new PDFRgbColor(255, 245, 238);
						break;
					case "sienna":
						returnColor = new PDFRgbColor(160, 82, 45);
						break;
					case "silver":
						returnColor = new PDFRgbColor(192, 192, 192);
						break;
					case "skyblue":
						returnColor = new PDFRgbColor(135, 206, 235);
						break;
					case "slateblue":
						returnColor = new PDFRgbColor(106, 90, 205);
						break;
					case "slategray":
						returnColor = new PDFRgbColor(112, 128, 144);
						break;
					case "slategrey":
						returnColor = new PDFRgbColor(112, 128, 144);
						break;
					case "snow":
						returnColor = new PDFRgbColor(255, 250, 250);
						break;
					case "springgreen":
						returnColor = new PDFRgbColor(0, 255, 127);
						break;
					case "steelblue":
						returnColor = new PDFRgbColor(70, 130, 180);
						break;
					case "tan":
						returnColor = new PDFRgbColor(210, 180, 140);
						break;
					case "teal":
						returnColor = new PDFRgbColor(0, 128, 128);
						break;
					case "thistle":
						returnColor = new PDFRgbColor(216, 191, 216);
						break;
					case "tomato":
						returnColor = new PDFRgbColor(255, 99, 71);
						break;
					case "turquoise":
						returnColor = new PDFRgbColor(64, 224, 208);
						break;
					case "violet":
						returnColor = new PDFRgbColor(238, 130, 238);
						break;
					case "wheat":
						returnColor = new PDFRgbColor(245, 222, 179);
						break;
					case "white":
						returnColor = new PDFRgbColor(255, 255, 255);
						break;
					case "whitesmoke":
						returnColor = new PDFRgbColor(245, 245, 245);
						break;
					case "yellow":
						returnColor = new PDFRgbColor(255, 255, 0);
						break;
					case "yellowgreen":
						returnColor = new PDFRgbColor(154, 205, 50);
						break;
					// An unknown keyword leaves defaultColor in place.
					default:
						break;
				};
			}
			return returnColor;
		}

		/// <summary>
		/// Splits an inline style such as "fill:red; stroke:blue" into a map from trimmed property
		/// name to trimmed value. Empty segments, such as the one after a trailing semicolon, are
		/// skipped, and a property given twice keeps its last value. Only the text between the
		/// first and second colon becomes the value, so anything after a further colon is dropped.
		/// </summary>
		internal static Dictionary<string, string> Change(string style)
		{
			Dictionary<string, string> returnValue = new Dictionary<string, string>();
			string[] tmpValues = style.Split(new char[] { ';' });
			string tmpKey = "";
			for (int i = 0; i < tmpValues.Length; i++)
			{
				string[] tmpPair = tmpValues[i].Split(new char[] { ':' });
				tmpKey = tmpPair[0].Trim();
				if (tmpKey != "")
				{
					returnValue[tmpKey] = tmpPair[1].Trim();
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Builds a matrix from a transform attribute, or returns null when node lacks it.
		/// Splitting on both parentheses yields name and argument tokens in turn: "translate(10,20)
		/// scale(2)" gives translate, 10,20, scale and 2 after trimming, read two at a time. Each
		/// recognized entry is applied in written order through Translate, Rotate, Scale or
		/// Multiply, and other names such as skewX are skipped along with their arguments.
		/// </summary>
		internal static PDFMatrix ExtractContext(XmlNode node, XmlName attributeName)
		{
			PDFMatrix returnValue = null;
			string transformValue = null;
			if (node.Attributes.TryGetValue(attributeName, out transformValue))
			{
				returnValue = new PDFMatrix();

				string[] tmpArrayTransforms = transformValue.Split(new char[] { '(', ')' }, StringSplitOptions.RemoveEmptyEntries);
				// Stopping at Length - 1 ensures each name has an argument token after it; a
				// trailing name without one is ignored.
				for (int i = 0; i < tmpArrayTransforms.Length - 1; i += 2)
				{
					string tmpKey = tmpArrayTransforms[i].Trim();

					if (tmpKey == "translate")
					{
						string[] tmpTranslateValues = tmpArrayTransforms[i + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
						double tmpValue1 = 0;
						bool clearValue1 = double.TryParse(tmpTranslateValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out tmpValue1);
						double tmpValue2 = 0;
						// A translate with one number moves along x only, and y stays 0.
						if (tmpTranslateValues.Length > 1)
						{
							bool clearValue2 = double.TryParse(tmpTranslateValues[1], NumberStyles.Float, CultureInfo.InvariantCulture, out tmpValue2);
						}
						returnValue.Translate(tmpValue1, tmpValue2);
					}
					else
					if (tmpKey == "rotate")
					{
						string[] tmpRotateValues = tmpArrayTransforms[i + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
						double tmpValue = 0;
						// Only the first number, the angle, is used; any further numbers in the
						// argument list are ignored.
						bool clearValue = double.TryParse(tmpRotateValues[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out tmpValue);
						returnValue.Rotate(tmpValue);
					}
					else
					if (tmpKey == "scale")
					{
						string[] tmpScaleValues = tmpArrayTransforms[i + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
						double value1 = 0;
						bool clearValue1 = double.TryParse(tmpScaleValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value1);
						// A scale with one number applies it to both axes, so scale(2) gives 2 and
						// 2.
						double value2 = value1;
						if (tmpScaleValues.Length > 1)
						{
							bool clearValue2 = double.TryParse(tmpScaleValues[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value2);
						}
						returnValue.Scale(value1, value2);
					}
					else
					if (tmpKey == "matrix")
					{
						// The six numbers are passed to the PDFMatrix constructor in the order
						// written and multiplied onto the matrix built so far.
						string[] tmpMatrixValues = tmpArrayTransforms[i + 1].Trim().Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
						double value1 = 0;
						bool clearValue1 = double.TryParse(tmpMatrixValues[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value1);
						double value2 = 0;
						clearValue1 = double.TryParse(tmpMatrixValues[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value2);
						double value3 = 0;
						bool clearValue3 = double.TryParse(tmpMatrixValues[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value3);
						double value4 = 0;
						bool clearValue4 = double.TryParse(tmpMatrixValues[3], NumberStyles.Float, CultureInfo.InvariantCulture, out value4);
						double value5 = 0;
						bool clearValue5 = double.TryParse(tmpMatrixValues[4], NumberStyles.Float, CultureInfo.InvariantCulture, out value5);
						double value6 = 0;
						bool clearValue6 = double.TryParse(tmpMatrixValues[5], NumberStyles.Float, CultureInfo.InvariantCulture, out value6);
						returnValue.Multiply(new PDFMatrix(value1, value2, value3, value4, value5, value6));
					}
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Resolves a property for node the way inherited values work: starting at node and
		/// climbing its ancestors, it stops at the first node that supplies the property and
		/// returns that value, or an empty string when none does. On each node the attribute wins,
		/// then inline style, then the CSS rule for the class attribute, then the rule for the
		/// element name, because each later source only fills missing keys. For a path styled
		/// stroke:blue inside a group with fill red, asking for fill returns red from the group.
		/// </summary>
		internal static string RebuildProcess(XmlNode node, XmlName attributeName)
		{
			string value = "";

			Dictionary<string, string> tmpDictonary = new Dictionary<string, string>();
			XmlName css = new XmlName("class");
			for (XmlNode currentNode = node; currentNode != null; currentNode = (XmlNode)currentNode.ParentNode)
			{
				// TryGetValue also resets value to null on a miss, which is why the null check
				// after the loop is needed.
				if (currentNode.Attributes.TryGetValue(attributeName, out value))
					tmpDictonary[attributeName.Value] = value;

				Dictionary<string, string> tmpAttributes = currentNode.Style;
				if (tmpAttributes != null)
				{
					// Style entries for other properties collected along the way stay in the map
					// but do not affect the result, since only the requested key ends the climb.
					foreach (KeyValuePair<string, string> item in tmpAttributes)
					{
						if (!tmpDictonary.ContainsKey(item.Key))
							tmpDictonary[item.Key] = item.Value;
					}
				}

				if (currentNode.Document.Css != null)
				{
					string tmpClassNames = null;
					// The whole class attribute is used as one selector, so a value of "a b" is
					// looked up as ".a b" and matches only a rule stored under that exact key.
					if (currentNode.Attributes.TryGetValue(css, out tmpClassNames))
					{
						if (currentNode.Document.Css.ContainsKey("." + tmpClassNames))
						{
							foreach (KeyValuePair<string, string> item in currentNode.Document.Css["." + tmpClassNames])
							{
								if (!tmpDictonary.ContainsKey(item.Key))
									tmpDictonary[item.Key] = item.Value;
							}
						}
					}
					if (currentNode.Document.Css.ContainsKey(currentNode.Name.Value))
					{
						foreach (KeyValuePair<string, string> item in currentNode.Document.Css[currentNode.Name.Value])
						{
							if (!tmpDictonary.ContainsKey(item.Key))
								tmpDictonary[item.Key] = item.Value;
						}
					}
				}
				// As soon as the requested key is in the map, from any of the four sources, the
				// climb ends, so nearer nodes win over farther ones.
				if (tmpDictonary.TryGetValue(attributeName.Value, out value))
				{
					break;
				}
			}
			if (value == null)
				value = "";
			return value;
		}

		/// <summary>
		/// Converts an elliptical arc given by endpoints, radii, rotation in degrees and the
		/// large-arc and sweep flags into center form. It returns radiusX, radiusY, center x,
		/// center y, start angle and sweep angle, with angles in degrees. Radii too small to span
		/// the endpoints are enlarged first, so the returned radii can differ from the inputs. For
		/// start (0, 0), end (2, 0), radii 1 and 1, rotation 0, large-arc false and sweep true, the
		/// result is 1, 1, 1, 0, 180, 180.
		/// </summary>
		internal static double[] HideMenuItem(PDFPoint startPoint, PDFPoint endPoint, double radiusX, double radiusY, double rotationAngle, bool isLargeArc, bool isSweep)
		{
			double[] tmpResult = new double[6];

			double sx = startPoint.X;
			double sy = startPoint.Y;
			double ex = endPoint.X;
			double ey = endPoint.Y;
			double dx = (sx - ex) / 2;
			double dy = (sy - ey) / 2;

			double theta = rotationAngle * Math.PI / 180;
			double cosTheta = Math.Cos(theta);
			double sinTheta = Math.Sin(theta);
			// x1 and y1 are half the start-to-end offset rotated by the negative arc angle,
			// putting the ellipse axes on the coordinate axes; in the example they are -1 and 0.
			double x1 = cosTheta * dx + sinTheta * dy;
			double y1 = -sinTheta * dx + cosTheta * dy;

			radiusX = (Math.Abs(radiusX));
			radiusY = (Math.Abs(radiusY));

			// invRx and invRy hold the squared radii.
			double invRx = radiusX * radiusX;
			double invRy = radiusY * radiusY;

			double x1_2 = x1 * x1;
			double y1_2 = y1 * y1;

			// d above 1 means the ellipse cannot reach both points, and scaling both radii by
			// sqrt(d) makes d exactly 1; with radii 1 and 1 and endpoints 4 apart, x1 = 2, d = 4
			// and the radii become 2.
			double d = x1_2 / invRx + y1_2 / invRy;
			if (d > 1)
			{
				radiusX = Math.Sqrt(d) * radiusX;
				radiusY = Math.Sqrt(d) * radiusY;
				invRx = radiusX * radiusX;
				invRy = radiusY * radiusY;
			}

			// The sign picks which of the two possible centers is used; it is negative when the
			// large-arc and sweep flags are equal.
			double k1 = (isLargeArc == isSweep) ? -1 : 1;
			double tmpValue = (invRx * invRy - invRx * y1_2 - invRy * x1_2) / (invRx * y1_2 + invRy * x1_2);
			// After the radii are enlarged the radicand is mathematically 0, but rounding can push
			// it slightly below 0, where Math.Sqrt would return NaN, so it is clamped.
			tmpValue = tmpValue < 0 ? 0 : tmpValue;
			double factor = k1 * Math.Sqrt(tmpValue);

			double cx1 = factor * (radiusX * y1 / radiusY);
			double cy1 = factor * -(radiusY * x1 / radiusX);

			double cx = (sx + ex) / 2;
			double cy = (sy + ey) / 2;

			// The center found in the rotated frame is rotated back and shifted to the midpoint of
			// the endpoints.
			double x = cx + (cosTheta * cx1 - sinTheta * cy1);
			double y = cy + (sinTheta * cx1 + cosTheta * cy1);

			double dX1 = (x1 - cx1) / radiusX;
			double dY1 = (y1 - cy1) / radiusY;
			double dX2 = (-x1 - cx1) / radiusX;
			double dY2 = (-y1 - cy1) / radiusY;

			double len = Math.Sqrt(dX1 * dX1 + dY1 * dY1);
			double cosVal = dX1 / len;
			// Acos only covers 0 to 180 degrees, so the sign of the y component picks the upper or
			// lower half; in the example dX1 = -1 and dY1 = 0 give +180.
			double startAngle = (dY1 < 0 ? -1 : 1) * Math.Acos(cosVal);
			startAngle = startAngle * 180 / Math.PI;

			len = Math.Sqrt((dX1 * dX1 + dY1 * dY1) * (dX2 * dX2 + dY2 * dY2));
			cosVal = (dX1 * dX2 + dY1 * dY2) / len;
			// The sign of the cross product of the start and end vectors gives the turning
			// direction, and the acos of their normalized dot product gives its size.
			double extendAngle = (dX1 * dY2 - dY1 * dX2 < 0 ? -1 : 1) * Math.Acos(cosVal);
			extendAngle = extendAngle * 180 / Math.PI;
			// The sweep angle is then forced to the side the sweep flag asks for, negative when it
			// is false and positive when it is true, by adding or removing a full turn.
			if (!isSweep && extendAngle > 0)
				extendAngle -= 360;
			else if (isSweep && extendAngle < 0)
				extendAngle += 360;
			// C# % keeps the sign of the dividend, so these leave both angles strictly between
			// -360 and 360 with their direction intact.
			extendAngle %= 360;
			startAngle %= 360;

			tmpResult[0] = radiusX;
			tmpResult[1] = radiusY;
			tmpResult[2] = x;
			tmpResult[3] = y;
			tmpResult[4] = startAngle;
			tmpResult[5] = extendAngle;
			return tmpResult;
		}
		#endregion
	}
}
