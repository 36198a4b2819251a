/*
 * Helpers that turn raw PDF form field dictionaries into the library's field objects and prepare
 * them for display. SortWindow walks a Kids tree depth first and builds a typed PDFField for each
 * terminal node through DisposeRegistry, which picks the class from the type string and flag bits
 * via GetFieldType. Other methods resolve inherited values by walking Parent links
 * (BatchBuildPath, DeployMenu, CheckPlugin), split a field from its widget (EditActivator), or
 * rebuild a parent chain from a dotted name (ExtractLine). CloseMemory swaps fonts for substitutes
 * and shares each one through a cache the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Holds only static helpers and no state, so callers use the methods without creating an
	/// instance.
	/// </summary>
	internal class PackageHelper
	{
		public PackageHelper ()
		{
		}
		/// <summary>
		/// Returns the widget annotation for a field. The field dictionary itself is returned only
		/// when it has no Kids, its kind entry matches the expected value and it has no field type.
		/// A field that already has Kids gives null. Otherwise a new widget is put in a new Kids
		/// array and the listed entries are moved onto it.
		/// </summary>
		internal static PDFCosDictionary EditActivator(PDFCosDictionary field)
		{
			// Both entries are read with an empty-string default, so a missing entry and an empty
			// one are treated alike in the tests below.
			string kind = field.AttachAspect (ConditionType.CloneToolbox (494), "");
			string fieldType = field.AttachAspect (ConditionType.CloneToolbox (22069), "");
			PDFCosDictionaryContainer widget = null;
			PDFCosArray kids = field [PDFNames.Kids] as PDFCosArray;
			if (kids == null) {
				if (kind == ConditionType.CloneToolbox (12743)) {
					if (fieldType == "") {
						widget = field as PDFCosDictionaryContainer;
						return widget;
					}
				}
			}
			// A field that already has Kids keeps them, and no widget is added under it.
			if (kids != null)
				return null;
			// From here the field had neither Kids nor the merged form. A one-element Kids array
			// is created, and the widget links back through Parent so the tree can be walked both
			// ways.
			kids = new PDFCosArray ();
			field [PDFNames.Kids] = kids;
			widget = new PDFCosDictionaryContainer ();
			widget [PDFNames.Type] = PDFNames.Annot;
			widget [PDFNames.Subtype] = PDFNames.Widget;
			widget [PDFNames.Parent] = field;
			kids.Add (widget);
			// Each listed entry moves only if the field has it; entries not listed stay on the
			// field dictionary.
			MoveEntry (ConditionType.CloneToolbox (23317), field, widget);
			MoveEntry (ConditionType.CloneToolbox (494), field, widget);
			MoveEntry (ConditionType.CloneToolbox (23856), field, widget);
			MoveEntry (ConditionType.CloneToolbox (23867), field, widget);
			MoveEntry (ConditionType.CloneToolbox (23874), field, widget);
			MoveEntry (ConditionType.CloneToolbox (23881), field, widget);
			MoveEntry (ConditionType.CloneToolbox (14), field, widget);
			MoveEntry (ConditionType.CloneToolbox (23888), field, widget);
			MoveEntry (ConditionType.CloneToolbox (23895), field, widget);
			MoveEntry (ConditionType.CloneToolbox (937), field, widget);
			return widget;
		}
		/// <summary>
		/// Copies the value to target and clears the key on source. A missing key leaves both
		/// dictionaries untouched, so it can be called for entries that may be absent.
		/// </summary>
		static private void MoveEntry(string key, PDFCosDictionary source, PDFCosDictionary target)
		{
			PDFCosObject value = source [key];
			if (value != null) {
				source [key] = null;
				target [key] = value;
			}
		}
		/// <summary>
		/// Returns the first non-empty value of one entry, checking the field and then each
		/// ancestor along Parent. For example, if the field and its parent lack it and the
		/// grandparent holds "x", the result is "x". An empty string comes back when no dictionary
		/// on the chain has it.
		/// </summary>
		internal static string BatchBuildPath(PDFCosDictionary field)
		{
			PDFCosDictionary parent = field [PDFNames.Parent] as PDFCosDictionary;
			string value = field.AttachAspect (ConditionType.CloneToolbox (23902), "");
			while (value == "" && parent != null) {
				value = parent.AttachAspect (ConditionType.CloneToolbox (23902), "");
				parent = parent [PDFNames.Parent] as PDFCosDictionary;
			}
			return value;
		}
		static internal PDFCosDictionary DeployMenu (PDFCosDictionary field, string fontName)
		{
			PDFCosDictionary font = null;
			// Looks first in the field's normal appearance resources for a font under fontName. A
			// font found there ends the search before any default resources are consulted.
			PDFCosDictionary appearance = field [PDFNames.AP] as PDFCosDictionary;
			if (appearance != null) {
				PDFCosDictionary normalAppearance = appearance [PDFNames.N] as PDFCosDictionary;
				if (normalAppearance != null) {
					PDFCosDictionary resources = normalAppearance [PDFNames.Resources] as PDFCosDictionary;
					if (resources != null) {
						PDFCosDictionary fonts = resources [PDFNames.Font] as PDFCosDictionary;
						if (fonts != null) {
							font = fonts [fontName] as PDFCosDictionary;
						}
					}
				}
			}
			// Fallback order is fontName and then two more names. Each name is tried against the
			// DR fonts of the field and every ancestor before the next name is tried. For example,
			// if fontName is missing everywhere but the second name is in the grandparent's DR,
			// the loop finds it at index 1 after walking up from the field.
			string[] candidateNames = new string[] { fontName, ConditionType.CloneToolbox (23909), ConditionType.CloneToolbox (23920) };
			int index = 0;
			do {
				PDFCosDictionary node = field;
				if (font == null) {
					while (node != null) {
						PDFCosDictionary defaultResources = node [PDFNames.DR] as PDFCosDictionary;
						if (defaultResources != null) {
							PDFCosDictionary fonts = defaultResources [PDFNames.Font] as PDFCosDictionary;
							if (fonts != null) {
								font = fonts.SortConnection (candidateNames [index], null);
							}
						}
						if (font != null) {
							break;
						}
						node = node [PDFNames.Parent] as PDFCosDictionary;
					}
				}
				if (font != null) {
					break;
				}
				index++;
			} while (index != candidateNames.Length);
			// When nothing is found in any resources, certain names get a standalone Type1 font
			// dictionary with WinAnsiEncoding: Helvetica for four names and Courier for two. The
			// dictionary is not stored in any resources, and other names give null.
			if (font == null && fontName != null) {
				if (fontName == ConditionType.CloneToolbox (23941) || fontName == ConditionType.CloneToolbox (23954) ||
					fontName == ConditionType.CloneToolbox (23909) || fontName == ConditionType.CloneToolbox (23920)) {
					font = new PDFCosDictionaryContainer ();
					font [PDFNames.Type] = PDFNames.Font;
					font [PDFNames.Subtype] = PDFNames.Type1;
					font [PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
					font [PDFNames.BaseFont] = PDFNames.Helvetica;
				} else if (fontName == ConditionType.CloneToolbox (23971) || fontName == ConditionType.CloneToolbox (23982)) {
					font = new PDFCosDictionaryContainer ();
					font [PDFNames.Type] = PDFNames.Font;
					font [PDFNames.Subtype] = PDFNames.Type1;
					font [PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
					font [PDFNames.BaseFont] = PDFNames.Courier;
				}
			}
			return font;
		}
		/// <summary>
		/// Builds a detached copy of the field with inherited entries merged in from its ancestors
		/// and gives it the full qualified name. Returns null for a null field, or when neither the
		/// field nor any visited ancestor supplies a field type.
		/// </summary>
		static internal PDFCosDictionary CheckPlugin(PDFCosDictionary field)
		{
			if (field == null) {
				return null;
			}
			PDFCosDictionaryContainer result = new PDFCosDictionaryContainer (field);
			// The copy is cut loose from the tree, so a later Parent walk on it stops at once.
			result [PDFNames.Parent] = null;
			string fullName = field.AttachAspect (ConditionType.CloneToolbox (22399), "");
			string fieldType = field.AttachAspect (ConditionType.CloneToolbox (22069), "");
			PDFCosDictionary parent = field [PDFNames.Parent] as PDFCosDictionary;
			while (parent != null) {
				if (fieldType == "") {
					fieldType = parent.AttachAspect (ConditionType.CloneToolbox (22069), "");
				}
				string parentName = parent.AttachAspect (ConditionType.CloneToolbox (22399), "");
				// An unnamed ancestor ends the walk, so its name and entries and everything above
				// it are not merged. Its field type is still taken by the check just above.
				if (parentName == "") {
					break;
				}
				if (fieldType == "") {
					fieldType = parent.AttachAspect (ConditionType.CloneToolbox (22069), "");
				}
				if (fullName != "") {
					// Names build outward with a separator, parent first: a field "c" under "b"
					// under "a" becomes b+sep+c and then a+sep+b+sep+c.
					fullName = parentName + ConditionType.CloneToolbox (23999) + fullName;
				} else {
					fullName = parentName;
				}
				// Entries the copy lacks are copied from the ancestor, so the nearest ancestor
				// wins, and two keys are never copied. When the copy already has a key, the
				// ancestor's additional actions are merged key by key into the copy's, and
				// ancestor entries overwrite existing ones.
				foreach (string key in parent.Keys) {
					if (key != ConditionType.CloneToolbox (24002)) {
						if (key != ConditionType.CloneToolbox (24013)) {
							if (result [key] == null) {
								result [key] = parent [key].BatchBuildTextFile ();
							} else {
								if (!(key == ConditionType.CloneToolbox (23874))) {
									if (parent [PDFNames.AA] == null) {
										continue;
									}
								}
								PDFCosDictionary actions = result [PDFNames.AA] as PDFCosDictionary;
								if (actions == null) {
									actions = new PDFCosDictionary ();
								}
								PDFCosDictionary parentActions = parent [PDFNames.AA] as PDFCosDictionary;
								foreach (string actionKey in parentActions.Keys) {
									actions [actionKey] = parentActions [actionKey].BatchBuildTextFile ();
								}
								if (actions.Count > 0) {
									result [PDFNames.AA] = actions;
								}
							}
						}
					}
				}
				parent = parent [PDFNames.Parent] as PDFCosDictionary;
			}
			if (fieldType != "") {
				// T holds the full name only on the returned copy; the source field keeps its own
				// partial name.
				result [PDFNames.T] = new PDFCosString (fullName);
			} else {
				result = null;
			}
			return result;
		}
		/// <summary>
		/// A node is terminal when its Kids array is missing or empty, or when its first kid has
		/// the kind value EditActivator checks for and an empty partial name, so its kids count as
		/// widgets rather than sub-fields. Non-dictionary entries are skipped.
		/// </summary>
		internal static void SortWindow(PDFCosArray kids, PDFFieldCollection fields)
		{
			int index = 0;
			while (index < kids.Length) {
				PDFCosDictionary node = kids [index] as PDFCosDictionary;
				if (node != null) {
					PDFCosArray childKids = node [PDFNames.Kids] as PDFCosArray;
					bool hasChildren = childKids != null && childKids.Length != 0;
					if (hasChildren) {
						PDFCosDictionary firstChild = childKids [0] as PDFCosDictionary;
						string kind = firstChild.AttachAspect (ConditionType.CloneToolbox (494), "");
						string partialName = firstChild.AttachAspect (ConditionType.CloneToolbox (22399), "");
						if (kind == ConditionType.CloneToolbox (12743) && partialName.Length == 0) {
							hasChildren = false;
						}
					}
					if (hasChildren) {
						SortWindow(childKids, fields);
					} else {
						PDFField field = DisposeRegistry(node, false);
						fields.DisposeRegistry(field);
					}
				}
				index++;
			}
		}
		/// <summary>
		/// Rebuilds the chain implied by a dotted name. For "a.b.c" the field gets T "c", a new
		/// node "b" gets Kids [field], a new node "a" gets Kids [b], and "a" is returned with no
		/// Parent. A name with no dots, or an empty one, only rewrites T and returns the field
		/// itself.
		/// </summary>
		static internal PDFCosDictionary ExtractLine(PDFCosDictionary field)
		{
			string[] nameParts = field.AttachAspect (ConditionType.CloneToolbox (22399), "").Split (new char[] { '.' });
			PDFCosDictionary current = field;
			field [PDFNames.T] = new PDFCosString (nameParts [nameParts.Length - 1]);
			for (int index = nameParts.Length - 2; index >= 0; index--) {
				PDFCosDictionaryContainer parent = new PDFCosDictionaryContainer ();
				parent [PDFNames.T] = new PDFCosString (nameParts [index]);
				current [PDFNames.Parent] = parent;
				PDFCosArray kids = new PDFCosArray ();
				kids.Add (current);
				parent [PDFNames.Kids] = kids;
				current = parent;
			}
			return current;
		}
		/// <summary>
		/// GetFieldType yields only the eight cases handled here, so a result always comes back.
		/// The Unknown case carries just the name and keeps no reference to the dictionary. Flags
		/// default to 0 when absent.
		/// </summary>
		static internal PDFField DisposeRegistry(PDFCosDictionary field, bool initialize)
		{
			string fieldType = field.AttachAspect (ConditionType.CloneToolbox (22069), "");
			int flags = field.UpdateTemplate (ConditionType.CloneToolbox (24028), 0);
			PDFFieldType type = GetFieldType(fieldType, flags);
			string name = field.AttachAspect (ConditionType.CloneToolbox (22399), "");
			PDFField result = null;
			switch (type) {
			case PDFFieldType.TextBox:
				result = new PDFTextBoxField(name, field, initialize);
				break;
			case PDFFieldType.PushButton:
				result = new PDFPushButtonField(name, field, initialize);
				break;
			case PDFFieldType.CheckBox:
				result = new PDFCheckBoxField(name, field, initialize);
				break;
			case PDFFieldType.RadioButton:
				result = new PDFRadioButtonField(name, field, initialize);
				break;
			case PDFFieldType.ComboBox:
				result = new PDFDropDownListField(name, field, initialize);
				break;
			case PDFFieldType.ListBox:
				result = new PDFListBoxField(name, field, initialize);
				break;
			case PDFFieldType.Signature:
				result = new PDFSignatureField(name, field, initialize);
				break;
			case PDFFieldType.Unknown:
				result = new PDFField(name);
				break;
			}
			return result;
		}
		/// <summary>
		/// With the button type, flags 32768 give RadioButton and 0 gives CheckBox. Flags 98304
		/// (65536 + 32768) give PushButton, because the radio test needs bit 65536 clear. With the
		/// choice type, bit 131072 set gives ComboBox and clear gives ListBox. An unmatched type
		/// string stays Unknown.
		/// </summary>
		static private PDFFieldType GetFieldType(string fieldType, int flags)
		{
			PDFFieldType type = PDFFieldType.Unknown;
			if (fieldType == ConditionType.CloneToolbox (24035)) {
				type = PDFFieldType.TextBox;
			}
			if (fieldType == ConditionType.CloneToolbox (24042) && (flags & 65536) == 65536) {
				type = PDFFieldType.PushButton;
			}
			if (fieldType == ConditionType.CloneToolbox (24042) && (flags & 65536) != 65536 && (flags & 32768) != 32768) {
				type = PDFFieldType.CheckBox;
			}
			if (fieldType == ConditionType.CloneToolbox (24042) && (flags & 65536) != 65536 && (flags & 32768) == 32768) {
				type = PDFFieldType.RadioButton;
			}
			if (fieldType == ConditionType.CloneToolbox (24051) && (flags & 131072) == 131072) {
				type = PDFFieldType.ComboBox;
			}
			if (fieldType == ConditionType.CloneToolbox (24051) && (flags & 131072) != 131072) {
				type = PDFFieldType.ListBox;
			}
			if (fieldType == ConditionType.CloneToolbox (24058)) {
				type = PDFFieldType.Signature;
			}
			return type;
		}
		/// <summary>
		/// Picks a branch from the integer kind computed from fontName. A null or empty name, or a
		/// kind outside 1 to 4, returns the input font unchanged. The caller owns the cache, so
		/// passing the same instance across calls lets each substitute be built once and reused.
		/// </summary>
		static internal PDFFont CloseMemory(PDFFont font, string fontName, Dictionary<string, object> cache)
		{
			PDFFont result = font;
			if (!string.IsNullOrEmpty(fontName)) {
				int fontKind = NodeOptions.EditActivator(fontName);
				switch (fontKind) {
				case 1:
					PDFStandardFont standardFont = font as PDFStandardFont;
					if (standardFont != null) {
						// Faces other than the three listed use the same file name as Helvetica.
						string fontFile = ConditionType.CloneToolbox (24067);
						switch (standardFont.FontFace) {
						case PDFStandardFontFace.Helvetica:
							fontFile = ConditionType.CloneToolbox (24067);
							break;
						case PDFStandardFontFace.Courier:
							fontFile = ConditionType.CloneToolbox (24078);
							break;
						case PDFStandardFontFace.TimesRoman:
							fontFile = ConditionType.CloneToolbox (24101);
							break;
						}
						if (cache.ContainsKey (ConditionType.CloneToolbox (24132) + fontFile)) {
							result = cache [ConditionType.CloneToolbox (24132) + fontFile] as PDFTrueTypeFont;
						} else {
							Stream fontStream = SymbolSerializer.RebuildDeployment (fontFile, 0);
							if (fontStream != null) {
								// The font is created at size 10 and then given the original size.
								// When no stream is found, the original font is returned.
								result = new PDFTrueTypeFont(fontStream, 10.0, true, true);
								result.Size = font.Size;
								cache [ConditionType.CloneToolbox (24132) + fontFile] = result;
							}
						}
					} else {
						PDFTrueTypeFont trueTypeFont = font as PDFTrueTypeFont;
						// A TrueType font is replaced only when ConnectOptions is true, and the
						// replacement is cached under its SearchDirectory.
						if (trueTypeFont != null && trueTypeFont.ConnectOptions) {
							if (cache.ContainsKey (ConditionType.CloneToolbox (24132) + trueTypeFont.SearchDirectory)) {
								result = cache [ConditionType.CloneToolbox (24132) + trueTypeFont.SearchDirectory] as PDFTrueTypeFont;
							} else {
								result = trueTypeFont.LoadForm ();
								cache [ConditionType.CloneToolbox (24132) + trueTypeFont.SearchDirectory] = result;
							}
						}
					}
					break;
				case 2:
					// Kinds 2 to 4 follow one pattern. A font whose ResolveContext is a
					// ClientManager is kept as is. Otherwise a single MenuTable for the kind is
					// built from its own EmulatorSerializer value at the font's size and is then
					// reused from the cache.
					if (font.ResolveContext != null && font.ResolveContext is ClientManager) {
						result = font;
					} else if (cache.ContainsKey (ConditionType.CloneToolbox (24235))) {
						result = cache [ConditionType.CloneToolbox (24235)] as MenuTable;
					} else {
						result = new MenuTable (EmulatorSerializer.lockAvailable, font.Size);
						cache [ConditionType.CloneToolbox (24235)] = result;
					}
					break;
				case 3:
					if (font.ResolveContext != null && font.ResolveContext is ClientManager) {
						result = font;
					} else if (cache.ContainsKey (ConditionType.CloneToolbox (24143))) {
						result = cache [ConditionType.CloneToolbox (24143)] as MenuTable;
					} else {
						result = new MenuTable (EmulatorSerializer.childManager, font.Size);
						cache [ConditionType.CloneToolbox (24143)] = result;
					}
					break;
				case 4:
					if (font.ResolveContext != null && font.ResolveContext is ClientManager) {
						result = font;
					} else if (cache.ContainsKey (ConditionType.CloneToolbox (24188))) {
						result = cache [ConditionType.CloneToolbox (24188)] as MenuTable;
					} else {
						result = new MenuTable (EmulatorSerializer.handlerPosition, font.Size);
						cache [ConditionType.CloneToolbox (24188)] = result;
					}
					break;
				}
			}
			return result;
		}
	}
}
