/*
 * Turns the raw dictionaries of interactive form fields into a usable field model. LoadFields
 * walks a field array recursively, IsVisited guards it against cycles, and CreateField picks a
 * field class from the /FT type and /Ff flags. FlattenField and GetDefaultAppearance resolve
 * values that a field inherits from its /Parent chain, and FindFont searches appearance and /DR
 * resources for a font. CreateWidgetKid and BuildHierarchy restructure a field before it is
 * written: the first splits off a widget kid, the second builds parents from a dotted name.
 */
namespace GARSALIX.Components.PDF4NET.Forms
{
	using System;
	using System.Collections;

	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Forms;
	using GARSALIX.Components.PDF4NET.Graphics.Collections;
	using GARSALIX.Components.PDF4NET.Cos;
	using GARSALIX.Components.PDF4NET.IO;

	/// <exclude/>
	internal class PDFFormTools
	{
		/// <summary>
		/// Only acts when the /Kids lookup on the field yields null; otherwise it returns null and
		/// leaves the field untouched. The new widget is added to /Kids before the entries are
		/// handed over, and each of the nine keys below goes to the kid only if the field has it.
		/// </summary>
		internal static PDFCosObject CreateWidgetKid(PDFCosObject fieldObj)
		{
			PDFCosObject forceObj = null;
			PDFArray kids = fieldObj.Dictionary.pdf4net_symbol01("/Kids", (PDFArray) null);
			if (kids == null)
			{
				kids = new PDFArray();
				fieldObj.Dictionary.dyd("/Kids", kids);

				forceObj = new PDFCosObject();
				forceObj.Dictionary.dyh("/Type", "/Annot");
				forceObj.Dictionary.dyh("/Subtype", "/Widget");
				forceObj.Dictionary.dye("/Parent", fieldObj);

				kids.Add(forceObj);

				MoveEntry("/Type", fieldObj, forceObj);
				MoveEntry("/Subtype", fieldObj, forceObj);
				MoveEntry("/Rect", fieldObj, forceObj);
				MoveEntry("/AP", fieldObj, forceObj);
				MoveEntry("/AS", fieldObj, forceObj);
				MoveEntry("/F", fieldObj, forceObj);
				MoveEntry("/MK", fieldObj, forceObj);
				MoveEntry("/BS", fieldObj, forceObj);
				MoveEntry("/P", fieldObj, forceObj);
			}

			return forceObj;
		}

		/// <summary>
		/// A key the field lacks (dyb yields null) is skipped, so absent entries never reach the
		/// kid.
		/// </summary>
		private static void MoveEntry(string key, PDFCosObject paramPDFField, PDFCosObject paramKidField)
		{
			PDFObject prop = paramPDFField.Dictionary.dyb(key);
			if (prop != null)
			{
				paramPDFField.Dictionary.pdf4net_symbol04(key);
				paramKidField.Dictionary.pdf4net_symbol01(key, prop);
			}
		}

		/// <summary>
		/// /Parent, /Kids and /P are skipped, so the copy is not linked to the original hierarchy.
		/// One Hashtable is shared by every CloneObject call in the loop.
		/// </summary>
		internal static PDFCosObject CloneFieldObject(PDFCosObject fieldObj)
		{
			PDFDictionary dict = new PDFDictionary();
			Hashtable resource_collector = new Hashtable();

			string[] names = fieldObj.Dictionary.Keys;
			foreach (string prop_name in names)
			{
				if (prop_name != "/Parent" && prop_name != "/Kids" && prop_name != "/P")
				{
					PDFObject prop = fieldObj.Dictionary.dyb(prop_name);
					dict.pdf4net_symbol01(prop_name, prop.CloneObject(resource_collector));
				}
			}

			return new PDFCosObject(dict);
		}

		/// <summary>
		/// Climbs the /Parent chain until a non-empty /DA is found and returns "" if none is. The
		/// visited list is compared by reference, so a parent cycle ends the walk instead of
		/// looping forever.
		/// </summary>
		internal static string GetDefaultAppearance(PDFDictionary fieldDict)
		{
			PDFCosObject parent = fieldDict.pdf4net_symbol01("/Parent", (PDFCosObject) null);
			string tmp_DA = fieldDict.pdf4net_symbol01("/DA", "");
			ArrayList visited = new ArrayList();
			visited.Add(fieldDict);
			while (tmp_DA == "" && parent != null && !IsVisited(visited, parent))
			{
				visited.Add(parent.Dictionary);
				tmp_DA = parent.Dictionary.pdf4net_symbol01("/DA", "");
				parent = parent.Dictionary.pdf4net_symbol01("/Parent", (PDFCosObject) null);
			}
	
			return tmp_DA;
		}
		
		/// <summary>
		/// The normal appearance's /Resources are searched only for fontName. If that fails, each
		/// name in order (fontName, /Helv, /Helvetica) is searched in /DR along the whole parent
		/// chain before trying the next name. The result is null when nothing matches.
		/// </summary>
		internal static PDFCosObject FindFont(PDFCosObject fieldObj, string fontName)
		{
			PDFCosObject dr_font = null;

			PDFDictionary ap_dict = fieldObj.Dictionary.pdf4net_symbol01("/AP", (PDFDictionary) null);
			if (ap_dict != null)
			{
				PDFDictionary normal_app = ap_dict.pdf4net_symbol01("/N", (PDFDictionary) null);
				if (normal_app != null)
				{
					PDFDictionary res = normal_app.pdf4net_symbol01("/Resources", (PDFDictionary) null);
					if (res != null)
					{
						PDFDictionary font = res.pdf4net_symbol01("/Font", (PDFDictionary) null);
						if (font != null)
						{
							dr_font = font.pdf4net_symbol01(fontName, (PDFCosObject) null);
						}
					}
				}
			}

			string[] fonts = new string[] {fontName, "/Helv", "/Helvetica"};
			int i = 0;
			for (; i != fonts.Length; i++)
			{
				PDFCosObject parent = fieldObj;
				if (dr_font == null)
				{
					// Reset for each candidate name because each name starts a fresh walk from the
					// field.
					ArrayList visited = new ArrayList();
					for (; parent != null && !IsVisited(visited, parent); parent = parent.Dictionary.pdf4net_symbol01("/Parent", (PDFCosObject) null))
					{
						visited.Add(parent.Dictionary);
						PDFDictionary dr = parent.Dictionary.pdf4net_symbol01("/DR", (PDFDictionary) null);
						if (dr != null)
						{
							PDFDictionary font = dr.pdf4net_symbol01("/Font", (PDFDictionary) null);
							if (font != null)
							{
								dr_font = font.pdf4net_symbol01(fonts[i], (PDFCosObject) null);
							}
						}

						if (dr_font != null)
						{
							break;
						}
					}
				}

				if (dr_font != null)
				{
					break;
				}
			}

			return dr_font;
		}

		/// <summary>
		/// Resolves inherited values into a single dictionary. For a field "city" under "address"
		/// under "form", the loop builds "form.address.city". The walk stops at the first parent
		/// without /T. If no /FT is found on the field or on any parent it walks, the result is
		/// null.
		/// </summary>
		internal static PDFCosObject FlattenField(PDFCosObject fieldObj)
		{
			if (fieldObj == null)
			{
				return null;
			}

			PDFCosObject flatField = new PDFCosObject(fieldObj.Dictionary.pdf4net_symbol03() as PDFDictionary);
			// Inherited entries are copied in below, so the link to the parent is dropped from the
			// result.
			flatField.Dictionary.pdf4net_symbol04("/Parent");

			string partial_name = fieldObj.Dictionary.pdf4net_symbol01("/T", "");

			string ff = fieldObj.Dictionary.pdf4net_symbol01("/FT", ""); ;
			PDFCosObject parent = fieldObj.Dictionary.pdf4net_symbol01("/Parent", (PDFCosObject) null);
			ArrayList visited = new ArrayList();
			visited.Add(fieldObj.Dictionary);
			while (parent != null && !IsVisited(visited, parent))
			{
				visited.Add(parent.Dictionary);
				if (ff == "")
				{
					ff = parent.Dictionary.pdf4net_symbol01("/FT", "");
				}

				string parent_partial_name = parent.Dictionary.pdf4net_symbol01("/T", "");
				if (parent_partial_name == "")
				{
					break;
				}

				if (ff == "")
				{
					ff = parent.Dictionary.pdf4net_symbol01("/FT", "");
				}

				partial_name = (partial_name != "") ? parent_partial_name + "." + partial_name : parent_partial_name;

				string[] background = parent.Dictionary.Keys;
				foreach (string key in background)
				{
					if (key != "/Kids" && key != "/Parent")
					{
						// The field's own values, and values from nearer parents, are kept. Only
						// keys still missing are filled from this parent.
						if (flatField.Dictionary[key] == null)
						{
							flatField.Dictionary[key] = parent.Dictionary[key].pdf4net_symbol03();
						}
						else if (key == "/AA")
						{
							PDFDictionary o_add_actions = flatField.Dictionary.pdf4net_symbol01("/AA", (PDFDictionary) null);
							if (o_add_actions == null)
							{
								o_add_actions = new PDFDictionary();
							}
							PDFDictionary new_add_actions = parent.Dictionary.pdf4net_symbol01("/AA", (PDFDictionary) null);
							string[] aa_keys = new_add_actions.Keys;
							foreach (string aa_key in aa_keys)
							{
								if (o_add_actions[aa_key] == null)
								{
									o_add_actions[aa_key] = new_add_actions[aa_key].pdf4net_symbol03();
								}
							}
							if (o_add_actions.Count > 0)
							{
								flatField.Dictionary["/AA"] = o_add_actions;
							}
						}
					}
				}

				parent = parent.Dictionary.pdf4net_symbol01("/Parent", (PDFCosObject) null);
			}

			if (ff != "")
			{
				flatField.Dictionary.pdf4net_symbol04("/T", partial_name);
			}
			else
			{
				flatField = null;
			}

			return flatField;
		}

		internal static void LoadFields(PDFArray fieldArray, PDFFieldCollection fields)
		{
			LoadFields(fieldArray, fields, new ArrayList());
		}

		private static bool IsVisited(ArrayList visited, PDFCosObject obj)
		{
			foreach (object seen in visited)
			{
				if (object.ReferenceEquals(seen, obj.Dictionary))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// ancestors holds the dictionaries on the current path, so a kid that refers back to one
		/// of them is skipped. It is pushed before the recursive call and popped after it, so
		/// sibling branches do not see each other's entries.
		/// </summary>
		private static void LoadFields(PDFArray fieldArray, PDFFieldCollection fields, ArrayList ancestors)
		{
			for (int i = 0; i < fieldArray.Length; i++)
			{
				PDFCosObject kidObj = fieldArray.dxu(i);
				if (IsVisited(ancestors, kidObj))
				{
					continue;
				}
				PDFArray kids = kidObj.Dictionary.pdf4net_symbol01("/Kids", (PDFArray) null);
				// A node with non-empty /Kids counts as a branch unless its first kid is a widget
				// without /FT. In that case the node is itself the field and its kids are only
				// widgets. Only the first kid is checked.
				bool isFieldWidget = kids != null && kids.Length != 0;
				if (isFieldWidget)
				{
					PDFCosObject kidObj2 = kids.dxu(0);
					string kid2_subtype = kidObj2.Dictionary.pdf4net_symbol01("/Subtype", "");
					string kid2_ft = kidObj2.Dictionary.pdf4net_symbol01("/FT", "");
					if (kid2_subtype == "/Widget" && kid2_ft.Length == 0)
					{
						isFieldWidget = false;
					}
				}

				if (isFieldWidget) // Field with more children
				{
					ancestors.Add(kidObj.Dictionary);
					LoadFields(kids, fields, ancestors);
					ancestors.RemoveAt(ancestors.Count - 1);
				}
				else // Leaf node
				{
					PDFField field = CreateField(kidObj, false);
					fields.pdf4net_symbol02(field);
				}
			}

			return;
		}

		/// <summary>
		/// Splits a dotted /T into a parent chain and returns its root. For "a.b.c" the field gets
		/// /T "c" under a new "b" under a new root "a". A name with no dot leaves the loop unrun
		/// and returns fieldObj itself.
		/// </summary>
		internal static PDFCosObject BuildHierarchy(PDFCosObject fieldObj)
		{
			string full_name = fieldObj.Dictionary.pdf4net_symbol01("/T", "");
			string[] splitter = full_name.Split(new char[] {'.'});

			PDFCosObject hier = fieldObj;
			fieldObj.Dictionary.pdf4net_symbol04("/T", splitter[splitter.Length - 1]);
			for (int i = splitter.Length - 2; i >= 0; i--)
			{
				PDFCosObject new_hier = new PDFCosObject();
				new_hier.Dictionary.pdf4net_symbol04("/T", splitter[i]);
				hier.Dictionary.dye("/Parent", new_hier);

				PDFArray kid_array = new PDFArray();
				kid_array.Add(hier);
				new_hier.Dictionary.dyd("/Kids", kid_array);

				hier = new_hier;
			}

			return hier;
		}

		/// <summary>
		/// /Ff defaults to 0 when absent, so a /Btn without flags becomes a check box. Unknown
		/// types get a plain PDFField built from the name alone, without the dictionary.
		/// </summary>
		internal static PDFField CreateField(PDFCosObject fieldObj, bool isNew)
		{
			string partial_ft = fieldObj.Dictionary.pdf4net_symbol01("/FT", "");

			int ff = fieldObj.Dictionary.pdf4net_symbol01("/Ff", 0);

			PDFFieldType ft = GetFieldType(partial_ft, ff);

			string name = fieldObj.Dictionary.pdf4net_symbol01("/T", "");
			PDFField crer = null;
			PDFFieldType fieldType = ft;
			switch (fieldType)
			{
				case PDFFieldType.TextBox:
					crer = new PDFTextBoxField(name, fieldObj, isNew);
					break;
				case PDFFieldType.PushButton:
					crer = new PDFPushButtonField(name, fieldObj, isNew);
					break;
				case PDFFieldType.CheckBox:
					crer = new PDFCheckBoxField(name, fieldObj, isNew);
					break;
				case PDFFieldType.RadioButton:
					crer = new PDFRadioButtonListField(name, fieldObj, isNew);
					break;
				case PDFFieldType.DropDownList:
					crer = new PDFDropDownListField(name, fieldObj, isNew);
					break;
				case PDFFieldType.ListBox:
					crer = new PDFListBoxField(name, fieldObj, isNew);
					break;
				case PDFFieldType.Signature:
					crer = new PDFSignatureField(name, fieldObj, isNew);
					break;
				case PDFFieldType.Unknown:
					crer = new PDFField(name);
					break;
			}
	
			return crer;
		}

		/// <summary>
		/// The tests do not overlap, so at most one matches. For /Btn, flag 65536 wins over 32768:
		/// flags 98304 give PushButton and 32768 alone gives RadioButton. A /Ch field without
		/// 131072 is a ListBox. Any other type name stays Unknown.
		/// </summary>
		private static PDFFieldType GetFieldType(string fieldTypeName, int flags)
		{
			PDFFieldType ftr = PDFFieldType.Unknown;
			if (fieldTypeName == "/Tx")
			{
				ftr = PDFFieldType.TextBox;
			}
			if (fieldTypeName == "/Btn" && (flags & 65536) == 65536)
			{
				ftr = PDFFieldType.PushButton;
			}
			if (fieldTypeName == "/Btn" && (flags & 65536) != 65536 && (flags & 32768) != 32768)
			{
				ftr = PDFFieldType.CheckBox;
			}
			if (fieldTypeName == "/Btn" && (flags & 65536) != 65536 && (flags & 32768) == 32768)
			{
				ftr = PDFFieldType.RadioButton;
			}
			if (fieldTypeName == "/Ch" && (flags & 131072) == 131072)
			{
				ftr = PDFFieldType.DropDownList;
			}
			if (fieldTypeName == "/Ch" && (flags & 131072) != 131072)
			{
				ftr = PDFFieldType.ListBox;
			}
			if (fieldTypeName == "/Sig")
			{
				ftr = PDFFieldType.Signature;
			}
			return ftr;
		}
	}
}
