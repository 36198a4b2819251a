/*
 * Builds XFA field objects from form-template XML nodes. For a "field" element, the entry point
 * dispatches on the kind string that pdf4net_symbol000041.pdf4net_symbol00002 reads from it,
 * calling one private parser per kind; any other element is read as a group of radio buttons. Each
 * parser creates the field, copies id and name, and walks the direct children for value, ui,
 * format or items data. Back in the entry point, a field built from a "field" element then
 * receives shared settings: access, position, size limits and margin insets.
 */
using System;

using GARSALIX.Components.PDF4NET.Forms.XFA;

using pdf4net_symbol000051;

using System.Xml;

namespace pdf4net_symbol00005
{
	internal class pdf4net_symbol00003
	{
		protected pdf4net_symbol00003()
		{ }

		/// <summary>
		/// Returns null for a "field" whose kind matches none of the nine handled strings; in that
		/// case none of the shared settings below are applied.
		/// </summary>
		public static XFAField pdf4net_symbol00001(XmlNode fieldNode)
		{
			XFAField field = null;
			if (fieldNode.Name == "field")
			{
				string s = pdf4net_symbol000041.pdf4net_symbol00002(fieldNode);

				// The checks are separate ifs rather than else-ifs, but s holds a single string,
				// so at most one parser runs.
				if (s == "textEdit")
				{
					field = ParseTextEdit(fieldNode);
				}
				if (s == "passwordEdit")
				{
					field = ParsePasswordEdit(fieldNode);
				}
				if (s == "numericEdit")
				{
					field = ParseNumericEdit(fieldNode);
				}
				if (s == "imageEdit")
				{
					field = ParseImageEdit(fieldNode);
				}
				if (s == "dateTimeEdit")
				{
					field = ParseDateTimeEdit(fieldNode);
				}
				if (s == "choiceList")
				{
					field = ParseChoiceList(fieldNode);
				}
				if (s == "checkButton")
				{
					field = ParseCheckButton(fieldNode, "");
				}
				if (s == "button")
				{
					field = ParseButton(fieldNode);
				}
				if (s == "barcode")
				{
					field = ParseBarcode(fieldNode);
				}
				// Reached only when a parser ran; the radio-group branch below never reaches this
				// block, so position, size and margins are not read for groups here.
				if (field != null)
				{
					field.Access = pdf4net_symbol000041.pdf4net_symbol00001(fieldNode);
					field.pdf4net_symbol00001(pdf4net_symbol000041.ese(fieldNode));
					((XFAElement)field).pdf4net_symbol00001(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode, "x"));
					((XFAElement)field).pdf4net_symbol00002(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode, "y"));
					((XFAElement)field).pdf4net_symbol00003(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode, "w"));
					((XFAElement)field).pdf4net_symbol00004(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode, "h"));
					field.pdf4net_symbol00001(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode, "minW"));
					field.pdf4net_symbol00002(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode, "maxW"));
					field.pdf4net_symbol00003(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode, "minH"));
					field.pdf4net_symbol00004(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode, "maxH"));
					field.pdf4net_symbol00002(pdf4net_symbol000041.pdf4net_symbol00003(fieldNode));
					// Every "margin" child is applied in order, so when several exist, the last
					// one's insets are the ones that remain.
					for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
					{
						if (fieldNode.ChildNodes[count].Name == "margin")
						{
							field.pdf4net_symbol00007(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode.ChildNodes[count], "leftInset"));
							field.pdf4net_symbol00005(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode.ChildNodes[count], "topInset"));
							field.pdf4net_symbol00008(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode.ChildNodes[count], "rightInset"));
							field.pdf4net_symbol00006(pdf4net_symbol000041.pdf4net_symbol00001(fieldNode.ChildNodes[count], "bottomInset"));
						}
					}
				}
			}
			else
			{
				// Any node not named "field" is treated as a radio-button group, and its own
				// "field" children become the buttons.
				field = ParseRadioButtonList(fieldNode);
			}
			return field;
		}

		private static XFATextEditField ParseTextEdit(XmlNode fieldNode)
		{
			XFATextEditField t = new XFATextEditField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));

			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "value")
				{
					t.Value = pdf4net_symbol000041.esg(node);
				}
				if (node.Name == "para")
				{
					string vAlign = pdf4net_symbol000041.esd(node, "vAlign");
					// A missing vAlign counts the same as "top"; any other value, such as
					// "middle", gives false.
					t.pdf4net_symbol00001(vAlign == "top" || vAlign.Length == 0);
				}
				if (node.Name == "ui")
				{
					for (int nodeCount = 0; nodeCount < node.ChildNodes.Count; nodeCount++)
					{
						if (node.ChildNodes[nodeCount].Name == "textEdit")
						{
							// Only the exact string "1" enables multi-line; "true" or a missing
							// attribute gives false.
							t.pdf4net_symbol00002(pdf4net_symbol000041.esd(node.ChildNodes[nodeCount], "multiLine") == "1");
						}
					}
				}
				if (node.Name == "format")
				{
					XmlNodeList childNodeList = node.ChildNodes;
					// Each "picture" child is applied in turn, so the last one inside format is
					// the one that stays set.
					for (int childNodeCount = 0; childNodeCount < childNodeList.Count; childNodeCount++)
					{
						if (childNodeList[childNodeCount].Name == "picture")
						{
							((XFAField)t).pdf4net_symbol00001(childNodeList[childNodeCount].InnerText);
						}
					}
				}
			}

			return t;
		}

		private static XFAPasswordEditField ParsePasswordEdit(XmlNode fieldNode)
		{
			XFAPasswordEditField t = new XFAPasswordEditField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));

			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "value")
				{
					t.Value = pdf4net_symbol000041.esg(node);
				}
			}
			return t;
		}

		private static XFANumericEditField ParseNumericEdit(XmlNode fieldNode)
		{
			XFANumericEditField t = new XFANumericEditField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));

			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "value")
				{
					// When esf returns XFAContentType.Null, the field's existing content type is
					// left unchanged rather than overwritten.
					XFAContentType cType = pdf4net_symbol000041.esf(node);
					if (cType != XFAContentType.Null)
					{
						t.pdf4net_symbol00001(cType);
					}
					string num = pdf4net_symbol000041.esg(node);
					t.SetCanonicalValue(num);
				}
				if (node.Name == "format")
				{
					XmlNodeList childNodeList = node.ChildNodes;
					for (int childNodeCount = 0; childNodeCount < childNodeList.Count; childNodeCount++)
					{
						if (childNodeList[childNodeCount].Name == "picture")
						{
							t.pdf4net_symbol00001(childNodeList[childNodeCount].InnerText);
						}
					}
				}
			}
			return t;
		}

		private static XFAImageEditField ParseImageEdit(XmlNode fieldNode)
		{
			XFAImageEditField t = new XFAImageEditField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));

			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "value")
				{
					((XFAField)t).pdf4net_symbol00001(pdf4net_symbol000041.esf(node));

					string s = pdf4net_symbol000041.esg(node);
					// An empty value leaves ImageData untouched. A non-empty value must be valid
					// Base64, because FromBase64String throws otherwise and nothing here catches
					// it.
					if (s != "")
					{
						t.ImageData = Convert.FromBase64String(s);
					}

					XmlNode cNode = node.FirstChild;
					if (cNode != null)
					{
						t.ContentType = pdf4net_symbol000041.esd(cNode, "contentType");
						string temp = pdf4net_symbol000041.esd(cNode, "aspect");
						// An aspect that Enum.Parse cannot map, including an empty string, is
						// ignored, and the field keeps its previous aspect.
						try
                        {
                            t.pdf4net_symbol00001((XFAImageAspect)Enum.Parse(typeof(XFAImageAspect), temp, true));
                        }
                        catch
                        {
                        }
					}
				}
				if (node.Name == "ui")
				{
					XmlNode cNode = node.FirstChild;
					string mode = pdf4net_symbol000041.esd(cNode, "data");
					// Any value other than "embed", including a missing attribute, selects
					// Reference.
					t.pdf4net_symbol00001(mode == "embed" ? XFAImageStorageMode.Embed : XFAImageStorageMode.Reference);
				}
			}
			return t;
		}

		private static XFADateTimeEditField ParseDateTimeEdit(XmlNode fieldNode)
		{
			XFADateTimeEditField t = new XFADateTimeEditField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));

			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "value")
				{
					XFAContentType cType = pdf4net_symbol000041.esf(node);
					if (cType != XFAContentType.Null)
					{
						t.pdf4net_symbol00001(cType);
					}
					// Whitespace around the date text is trimmed before the text is handed to
					// SetCanonicalValue.
					string value = pdf4net_symbol000041.esg(node).Trim();
					t.SetCanonicalValue(value);
				}
			}
			return t;
		}
	
		private static XFAChoiceListField ParseChoiceList(XmlNode fieldNode)
		{
			XFAChoiceListField t = new XFAChoiceListField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));

			// Held until after the loop so the selection is set after the items are built,
			// whatever the order of the value and items children.
			string selValue = null;
			bool firstItems = true;
			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "ui")
				{
					XmlNode cNode = node.FirstChild;
					string dk = pdf4net_symbol000041.esd(cNode, "open");
					// Enum.Parse ignores case here. An empty attribute keeps the default mode, and
					// a name that matches no member throws.
					if (dk.Length > 0)
					{
                        t.pdf4net_symbol00001((XFAChoiceListDisplayMode)Enum.Parse(typeof(XFAChoiceListDisplayMode), dk, true));
					}

					t.pdf4net_symbol00001(pdf4net_symbol000041.esd(cNode, "textEntry") == "1");
				}

				if (node.Name == "value")
				{
					selValue = pdf4net_symbol000041.esg(node);
				}

				if (node.Name == "items")
				{
					// The first items list creates one list item per child, passing the child's
					// text as both constructor arguments.
					if (firstItems)
					{
						for (int p = 0; p < node.ChildNodes.Count; p++)
						{
							string s = node.ChildNodes[p].InnerText;
							XFAListItem li = new XFAListItem(s, s);
							t.Items.Add(li);
						}
						firstItems = false;
					}
					else
					{
						// A later items list only updates items that already exist: save="1" sets
						// each item's Value, and otherwise sets its Name. For example, a first
						// list of A, B, C followed by a save="1" list of 1, 2 sets Values 1 and 2
						// on the first two items, while the third keeps its old Value.
						bool save = pdf4net_symbol000041.esd(node, "save") == "1";
						for (int p = 0; p < node.ChildNodes.Count; p++)
						{
							string s = node.ChildNodes[p].InnerText;
							// Children beyond the count of the first list are dropped.
							if (p < t.Items.Count)
							{
								if (save)
								{
									t.Items[p].Value = s;
								}
								else
								{
									t.Items[p].Name = s;
								}
							}
						}
					}
				}
			}
			t.SelectedValue = selValue;
			return t;
		}
	
		private static XFACheckButtonField ParseCheckButton(XmlNode fieldNode, string grName)
		{
			XFACheckButtonField t = new XFACheckButtonField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));
			// An unnamed button takes grName, which is how buttons inside a group get the group's
			// name; the entry point passes "", so a standalone unnamed button stays unnamed.
			if (t.Name.Length == 0)
			{
				((XFABasicContainer)t).pdf4net_symbol00003(grName);
			}
			string selValue = null;
			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "ui")
				{
					XmlNode cNode = node.FirstChild;
					t.pdf4net_symbol00001(pdf4net_symbol000041.esd(cNode, "allowNeutral") == "1");
				}

				if (node.Name == "value")
				{
					selValue = pdf4net_symbol000041.pdf4net_symbol00002(node, (string)null);
				}

				if (node.Name == "items")
				{
					// Only the first three children matter, and each goes to its own setter by
					// position. A fourth or later child is ignored, and with fewer children the
					// remaining setters are never called.
					for (int p = 0; p < node.ChildNodes.Count; p++)
					{
						string s = node.ChildNodes[p].InnerText;
						if (p == 0)
						{
							t.pdf4net_symbol00001(s);
						}
						if (p == 1)
						{
							t.pdf4net_symbol00002(s);
						}
						if (p == 2)
						{
							t.pdf4net_symbol00003(s);
						}
					}
				}

			}
			// Null when there is no value child.
			t.Value = selValue;
			return t;
		}
	
		private static XFAButtonField ParseButton(XmlNode fieldNode)
		{
			XmlNode submitNode = null;
			// Looks for the first "submit" element under a click event; the inner break ends the
			// child scan, and the outer break ends the event scan once one is found.
			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node1 = fieldNode.ChildNodes[count];
				if (node1.Name == "event")
				{
					string activity = pdf4net_symbol000041.esd(node1, "activity");
					// ToLower lets "Click" and "CLICK" match as well.
					if (activity.ToLower() == "click")
					{
						for (int childCount = 0; childCount < node1.ChildNodes.Count; childCount++)
						{
							if (node1.ChildNodes[childCount].Name == "submit")
							{
								submitNode = node1.ChildNodes[childCount];
								break;
							}
						}
						if (submitNode != null)
						{
							break;
						}
					}
				}
			}

			XFAButtonField t = null;
			// Without a submit action, the result is a plain button carrying id, name and the
			// relevant attribute.
			if (submitNode == null)
			{
				t = new XFAButtonField();
				((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
				((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));
				t.pdf4net_symbol00001(pdf4net_symbol000041.esd(fieldNode, "relevant"));
			}
			else
			{
				// With a submit action, the button's URL comes from the submit element's target
				// attribute.
				XFAHttpSubmitButtonField hb = new XFAHttpSubmitButtonField();
				hb.Url = pdf4net_symbol000041.esd(submitNode, "target");
				hb.pdf4net_symbol00001(pdf4net_symbol000041.esd(fieldNode, "relevant"));
				t = hb;
			}
			return t;
		}
	
		private static XFABarcodeField ParseBarcode(XmlNode fieldNode)
		{
			XFABarcodeField t = new XFABarcodeField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));

			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "ui")
				{
					XmlNode cNode = node.FirstChild;
					string barcodeType = pdf4net_symbol000041.esd(cNode, "type");
					// A type that is unrecognized or empty falls back to XFABarcodeType.Unknown
					// instead of failing the parse.
					try
                    {
                        t.pdf4net_symbol00001((XFABarcodeType)Enum.Parse(typeof(XFABarcodeType), barcodeType, true));
                    }
                    catch
                    {
                        t.pdf4net_symbol00001(XFABarcodeType.Unknown);
                    }
				}
				if (node.Name == "value")
				{
					t.Data = pdf4net_symbol000041.esg(node);
				}
			}

			return t;
		}

		private static XFARadioButtonListField ParseRadioButtonList(XmlNode fieldNode)
		{
			XFARadioButtonListField t = new XFARadioButtonListField();
			((XFABasicContainer)t).pdf4net_symbol00002(pdf4net_symbol000041.esd(fieldNode, "id"));
			((XFABasicContainer)t).pdf4net_symbol00003(pdf4net_symbol000041.esd(fieldNode, "name"));

			// The group's id and name are read first, so t.Name is ready to pass down as the
			// fallback name for each child button.
			for (int count = 0; count < fieldNode.ChildNodes.Count; count++)
			{
				XmlNode node = fieldNode.ChildNodes[count];
				if (node.Name == "field")
				{
					// Each child is parsed as a check button, converted, and added to the group's
					// items; children with other names are skipped.
					XFACheckButtonField rb = ParseCheckButton(node, t.Name);
					XFARadioButtonField d = rb.pdf4net_symbol00001();
					t.Items.pdf4net_symbol00001(d);
				}
			}
			return t;
		}
	}
}
