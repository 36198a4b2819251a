/*
 * Static helpers for interactive form field dictionaries: they split widgets off fields, gather
 * names and inherited entries up the Parent chain, and find fonts in appearance and default
 * resources. They also turn a Kids tree into typed PDFField objects, swap fonts by the kind of
 * text, and draw a widget's appearance into page content. RebuildSymbol recurses through Kids
 * arrays and hands each terminal dictionary to TestTreeNode, which takes its type from
 * ReduceDatabase. OpenDialog gets its stream from ChangeEmulator, which may ask the annotation to
 * build the appearance first. SearchPage keeps substitute fonts only in the dictionary its caller
 * passes, and several methods change the dictionaries given to them in place.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Forms;

/// <summary>
/// The members shown keep no static state, so calls depend on one another only through the
/// dictionaries and the cache the caller passes in.
/// </summary>
internal class ProjectScope
{
    public ProjectScope()
    {
    }
        /// <summary>
        /// Returns the widget for a field. A field that has no kids and is itself a widget with no
        /// field type is returned as is. A field that already has kids keeps them, and null is
        /// returned. Otherwise a new widget is added as the only kid, and the listed keys are
        /// moved from the field onto it.
        /// </summary>
        internal static PDFCosDictionary SaveBookmark(PDFCosDictionary field)
        {
            string subtype = field.EditNetwork(BookmarkSet.UnregisterPartition(484), "");
            string fieldType = field.EditNetwork(BookmarkSet.UnregisterPartition(22140), "");
            PDFCosDictionaryContainer widget = null;
            PDFCosArray kids = (field[PDFNames.Kids] as PDFCosArray);
            // The early return needs all three conditions: no Kids array, a subtype equal to the
            // looked-up string, and no field type. The field is then cast with as to
            // PDFCosDictionaryContainer, so a plain PDFCosDictionary yields null here.
            if (kids == null)
            {
                if ((subtype == BookmarkSet.UnregisterPartition(12726)))
                {
                    if (fieldType == "")
                    {
                        widget = (field as PDFCosDictionaryContainer);
                        return widget;
                    }
                }
            }
            // Any existing kids array is kept, so prior kids stay on the field.
            if ((kids != null))
            {
                return null;
            }
            // From here the field has no Kids. A fresh array is stored on it first, and the new
            // widget's Parent points back at the field, so the two refer to each other.
            kids = new PDFCosArray();
            field[PDFNames.Kids] = kids;
            widget = new PDFCosDictionaryContainer();
            widget[PDFNames.Type] = PDFNames.Annot;
            widget[PDFNames.Subtype] = PDFNames.Widget;
            widget[PDFNames.Parent] = field;
            kids.Add(widget);
            // The moves run after the widget is linked. Each call copies one key's value to the
            // widget and clears it on the field, and keys the field lacks are skipped. The key
            // read as subtype above is among those moved.
            UnregisterPartition(BookmarkSet.UnregisterPartition(23388), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(484), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(23927), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(23938), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(23945), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(23952), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(14), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(23959), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(23966), field, widget);
            UnregisterPartition(BookmarkSet.UnregisterPartition(927), field, widget);
            return widget;
        }
        /// <summary>
        /// Moves one entry. A null value on source counts as absent, so nothing is written and
        /// target keeps whatever it already had. Otherwise source gets null and target gets the
        /// same object.
        /// </summary>
        private static void UnregisterPartition(string key, PDFCosDictionary source, PDFCosDictionary target)
        {
            PDFCosObject value = source[key];
            if ((value != null))
            {
                source[key] = null;
                target[key] = value;
            }
        }
        /// <summary>
        /// Returns the first non-empty string for the looked-up key, checking the field and then
        /// each Parent in turn. For example, an empty field under an empty parent under a
        /// grandparent holding "X" yields "X". An empty string comes back when no ancestor has one,
        /// and the walk also stops at a Parent that is not a dictionary.
        /// </summary>
        internal static string CleanServer(PDFCosDictionary field)
        {
            PDFCosDictionary parent = (field[PDFNames.Parent] as PDFCosDictionary);
            string value = field.EditNetwork(BookmarkSet.UnregisterPartition(23973), "");
            while ((value == "" && parent != null))
            {
                value = parent.EditNetwork(BookmarkSet.UnregisterPartition(23973), "");
                parent = (parent[PDFNames.Parent] as PDFCosDictionary);
            }
            return value;
        }
        /// <summary>
        /// Resolves a font dictionary in three stages: the normal appearance's own Font resources
        /// by exact name, then the DR Font dictionaries up the Parent chain, then a built-in Type1
        /// font for a few known names. Returns null when all three fail. A built dictionary is only
        /// returned and is not stored on the field.
        /// </summary>
        internal static PDFCosDictionary ExtractDevice(PDFCosDictionary field, string fontName)
        {
            PDFCosDictionary font = null;
            PDFCosDictionary appearance = (field[PDFNames.AP] as PDFCosDictionary);
            if ((appearance != null))
            {
                PDFCosDictionary normalAppearance = (appearance[PDFNames.N] as PDFCosDictionary);
                if ((normalAppearance != null))
                {
                    PDFCosDictionary resources = (normalAppearance[PDFNames.Resources] as PDFCosDictionary);
                    if ((resources != null))
                    {
                        PDFCosDictionary fonts = (resources[PDFNames.Font] as PDFCosDictionary);
                        if ((fonts != null))
                        {
                            font = (fonts[fontName] as PDFCosDictionary);
                        }
                    }
                }
            }
            // Candidates are tried in order, and for each one the whole Parent chain is searched
            // before the next candidate. So fontName on a distant ancestor beats the second
            // candidate on the field itself.
            string[] candidates = new string[] {fontName, BookmarkSet.UnregisterPartition(23980), BookmarkSet.UnregisterPartition(23991)};
            int index = 0;
            while ((index != candidates.Length))
            {
                PDFCosDictionary current = field;
                // The font == null test makes this loop do nothing when the appearance lookup
                // already found the font, and the outer loop then stops at its first check.
                while ((font == null && current != null))
                {
                    PDFCosDictionary defaultResources = (current[PDFNames.DR] as PDFCosDictionary);
                    if ((defaultResources != null))
                    {
                        PDFCosDictionary resourceFonts = (defaultResources[PDFNames.Font] as PDFCosDictionary);
                        if ((resourceFonts != null))
                        {
                            font = resourceFonts.CleanSymbol(candidates[index], null);
                        }
                    }
                    if ((font != null))
                    {
                        break;
                    }
                    current = (current[PDFNames.Parent] as PDFCosDictionary);
                }
                if ((font != null))
                {
                    break;
                }
                index++;
            }
            // Fallback: four names map to Helvetica and two map to Courier, both WinAnsi-encoded
            // Type1. Any other name leaves font null.
            if ((font == null))
            {
                if ((fontName == BookmarkSet.UnregisterPartition(24012)) || (fontName == BookmarkSet.UnregisterPartition(24025)) || (fontName == BookmarkSet.UnregisterPartition(23980)) || (fontName == BookmarkSet.UnregisterPartition(23991)))
                {
                    font = new PDFCosDictionaryContainer();
                    font[PDFNames.Type] = PDFNames.Font;
                    font[PDFNames.Subtype] = PDFNames.Type1;
                    font[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                    font[PDFNames.BaseFont] = PDFNames.Helvetica;
                }
                else if (fontName == BookmarkSet.UnregisterPartition(24042) || fontName == BookmarkSet.UnregisterPartition(24053))
                {
                    font = new PDFCosDictionaryContainer();
                    font[PDFNames.Type] = PDFNames.Font;
                    font[PDFNames.Subtype] = PDFNames.Type1;
                    font[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
                    font[PDFNames.BaseFont] = PDFNames.Courier;
                }
            }
            return font;
        }
        /// <summary>
        /// Builds a flattened view of a field. It starts from a dictionary built from field with
        /// Parent cleared, then climbs the Parent chain, prefixes each ancestor's name with the
        /// looked-up separator, and fills in keys the field lacks from the ancestors. Returns null
        /// for a null field, or when neither the field nor any named ancestor supplies a field
        /// type.
        /// </summary>
        internal static PDFCosDictionary ShowPage(PDFCosDictionary field)
        {
            if ((field == null))
            {
                return null;
            }
            PDFCosDictionaryContainer merged = new PDFCosDictionaryContainer(field);
            merged[PDFNames.Parent] = null;
            string name = field.EditNetwork(BookmarkSet.UnregisterPartition(22470), "");
            string fieldType = field.EditNetwork(BookmarkSet.UnregisterPartition(22140), "");
            PDFCosDictionary parent = (field[PDFNames.Parent] as PDFCosDictionary);
            // An ancestor with an empty name ends the walk before its keys are merged. Such an
            // ancestor can still supply a field type, because the type is read just before the
            // break.
            while ((parent != null))
            {
                if ((fieldType == ""))
                {
                    fieldType = parent.EditNetwork(BookmarkSet.UnregisterPartition(22140), "");
                }
                string parentName = parent.EditNetwork(BookmarkSet.UnregisterPartition(22470), "");
                if ((parentName == ""))
                {
                    break;
                }
                if ((fieldType == ""))
                {
                    fieldType = parent.EditNetwork(BookmarkSet.UnregisterPartition(22140), "");
                }
                // Example: a field named "b" under a parent "a" becomes "a", the separator, then
                // "b". If the field has no name, it simply takes "a". Each further named ancestor
                // is prefixed the same way.
                name = (name != "") ? (parentName + (BookmarkSet.UnregisterPartition(24070) + name)) : parentName;
                // Two looked-up keys are never inherited. A key missing on merged takes the
                // ancestor's value through ClearBuilder. Nearer ancestors are visited first, so
                // for such keys their values win.
                foreach (string key in parent.Keys)
                {
                    if (((key == BookmarkSet.UnregisterPartition(24073)) || (key == BookmarkSet.UnregisterPartition(24084))))
                    {
                        continue;
                    }
                    if (((merged[key]) == null))
                    {
                        merged[key] = parent[key].ClearBuilder();
                        continue;
                    }
                    // For a key merged already has, the actions are merged when the key is the
                    // looked-up one or when the ancestor has an AA dictionary. The ancestor's
                    // action entries then overwrite same-named entries already in merged's AA, so
                    // an entry from a farther ancestor replaces a nearer one.
                    if (!((key == BookmarkSet.UnregisterPartition(23945)) || ((parent[PDFNames.AA]) != null)))
                    {
                        continue;
                    }
                    PDFCosDictionary actions = (merged[PDFNames.AA] as PDFCosDictionary);
                    if ((actions == null))
                    {
                        actions = new PDFCosDictionary();
                    }
                    PDFCosDictionary parentActions = (parent[PDFNames.AA] as PDFCosDictionary);
                    foreach (string actionKey in parentActions.Keys)
                    {
                        actions[actionKey] = (parentActions[actionKey].ClearBuilder());
                    }
                    if ((actions.Count > 0))
                    {
                        merged[PDFNames.AA] = actions;
                    }
                }
                parent = (parent[PDFNames.Parent] as PDFCosDictionary);
            }
            // Only a resolved field type keeps the result. Its T is then set to the full name
            // built above.
            if ((fieldType != ""))
            {
                merged[PDFNames.T] = new PDFCosString(name);
            }
            else
            {
                merged = null;
            }
            return merged;
        }
        /// <summary>
        /// Walks a Kids array recursively and adds one PDFField to fields for each terminal entry.
        /// Entries that are not dictionaries are skipped.
        /// </summary>
        internal static void RebuildSymbol(PDFCosArray items, PDFFieldCollection fields)
        {
            int index = 0;
            while ((index < items.Length))
            {
                PDFCosDictionary item = (items[index] as PDFCosDictionary);
                if ((item != null))
                {
                    PDFCosArray kids = (item[PDFNames.Kids] as PDFCosArray);
                    // An entry is recursed into only if it has a non-empty Kids array whose first
                    // element is a dictionary. That first kid must also not combine the
                    // SaveBookmark subtype with an empty name. Otherwise the entry itself is built
                    // as one field. Only the first kid is examined.
                    bool hasChildFields = ((kids != null) && kids.Length != 0);
                    if ((hasChildFields))
                    {
                        PDFCosDictionary firstKid = (kids[0] as PDFCosDictionary);
                        if ((firstKid != null))
                        {
                            string subtype = firstKid.EditNetwork(BookmarkSet.UnregisterPartition(484), "");
                            string kidName = firstKid.EditNetwork(BookmarkSet.UnregisterPartition(22470), "");
                            if ((subtype == BookmarkSet.UnregisterPartition(12726)))
                            {
                                if (kidName.Length == 0)
                                {
                                    hasChildFields = false;
                                }
                            }
                        }
                        else
                        {
                            hasChildFields = false;
                        }
                    }
                    if ((hasChildFields))
                    {
                        RebuildSymbol(kids, fields);
                    }
                    else
                    {
                        PDFField field = TestTreeNode(item, false);
                        fields.TestTreeNode(field);
                    }
                }
                index = index + 1;
            }
        }
        /// <summary>
        /// Turns a field whose name holds '.'-separated parts into a chain of new parent
        /// dictionaries. For "a.b.c", the field's T becomes "c", a new dictionary with T "b" gets
        /// Kids [field], another with T "a" gets Kids [that one], and the "a" dictionary is
        /// returned. A name with no '.' only sets T to the whole name and returns field. The top
        /// new dictionary has no Parent of its own.
        /// </summary>
        internal static PDFCosDictionary EnablePartition(PDFCosDictionary field)
        {
            string[] parts = field.EditNetwork(BookmarkSet.UnregisterPartition(22470), "")
                .Split(new char[] {'.'});
            PDFCosDictionary current = field;
            field[PDFNames.T] = new PDFCosString(parts[parts.Length - 1]);
            for (int i = parts.Length - 2; i >= 0; i--)
            {
                PDFCosDictionaryContainer parent = new PDFCosDictionaryContainer();
                parent[PDFNames.T] = new PDFCosString(parts[i]);
                current[PDFNames.Parent] = parent;
                PDFCosArray kids = new PDFCosArray();
                kids.Add(current);
                parent[PDFNames.Kids] = kids;
                current = parent;
            }
            return current;
        }

        /// <summary>
        /// Creates the typed PDFField for a field dictionary. When the dictionary's own type and
        /// flags give Unknown, the Parent's name, type and flags are used instead. The Parent's
        /// name replaces the dictionary's even when it is empty.
        /// </summary>
        internal static PDFField TestTreeNode(PDFCosDictionary dict, bool flag)
        {
            string name = dict.EditNetwork(BookmarkSet.UnregisterPartition(22470), "");
            string fieldType = dict.EditNetwork(BookmarkSet.UnregisterPartition(22140), "");
            int flags = dict.DisconnectView(BookmarkSet.UnregisterPartition(24099), 0);
            PDFFieldType type = ReduceDatabase(fieldType, flags);
            if ((type == PDFFieldType.Unknown))
            {
                if ((dict[PDFNames.Parent]) != null)
                {
                    PDFCosDictionary parent = (dict[PDFNames.Parent] as PDFCosDictionary);
                    if ((parent != null))
                    {
                        name = parent.EditNetwork(BookmarkSet.UnregisterPartition(22470), "");
                        string parentFieldType = parent.EditNetwork(BookmarkSet.UnregisterPartition(22140), "");
                        flags = parent.DisconnectView(BookmarkSet.UnregisterPartition(24099), 0);
                        type = ReduceDatabase(parentFieldType, flags);
                    }
                }
            }
            // A nameless field gets a new GUID string, so unnamed fields end up with distinct
            // names.
            if ((name == ""))
            {
                System.Guid guid = System.Guid.NewGuid();
                name = guid.ToString();
            }
            PDFField field = null;
            switch (type)
            {
                case PDFFieldType.TextBox:
                    field = new PDFTextBoxField(name, dict, flag);
                    break;
                case PDFFieldType.PushButton:
                    field = new PDFPushButtonField(name, dict, flag);
                    break;
                case PDFFieldType.CheckBox:
                    field = new PDFCheckBoxField(name, dict, flag);
                    break;
                case PDFFieldType.RadioButton:
                    field = new PDFRadioButtonField(name, dict, flag);
                    break;
                case PDFFieldType.ComboBox:
                    field = new PDFDropDownListField(name, dict, flag);
                    break;
                case PDFFieldType.ListBox:
                    field = new PDFListBoxField(name, dict, flag);
                    break;
                case PDFFieldType.Signature:
                    field = new PDFSignatureField(name, dict, flag);
                    break;
                // Unknown types produce a bare PDFField built from the name alone; dict and flag
                // are not passed in this case.
                case PDFFieldType.Unknown:
                    field = new PDFField(name);
                    break;
            }
            return field;
        }
        /// <summary>
        /// Maps the field-type string and flag bits to a PDFFieldType through separate if
        /// statements. For one type string, the flag tests exclude one another. If nothing matches,
        /// the result stays Unknown.
        /// </summary>
        private static PDFFieldType ReduceDatabase(string fieldType, int flags)
        {
            PDFFieldType result = PDFFieldType.Unknown;
            if ((fieldType == BookmarkSet.UnregisterPartition(24106)))
            {
                result = PDFFieldType.TextBox;
            }
            // For the second type string, bit 65536 wins: flags 98304 (65536 + 32768) give
            // PushButton, because RadioButton needs 65536 clear. Flags 32768 give RadioButton, and
            // flags 0 give CheckBox.
            if ((fieldType == BookmarkSet.UnregisterPartition(24113) && (flags & 65536) == 65536))
            {
                result = PDFFieldType.PushButton;
            }
            if ((fieldType == BookmarkSet.UnregisterPartition(24113) && (flags & 65536) != 65536 && (flags & 32768) != 32768))
            {
                result = PDFFieldType.CheckBox;
            }
            if ((fieldType == BookmarkSet.UnregisterPartition(24113) && (flags & 65536) != 65536 && (flags & 32768) == 32768))
            {
                result = PDFFieldType.RadioButton;
            }
            // For the third type string, bit 131072 selects ComboBox; when the bit is clear the
            // result is ListBox.
            if ((fieldType == BookmarkSet.UnregisterPartition(24122) && (flags & 131072) == 131072))
            {
                result = PDFFieldType.ComboBox;
            }
            if ((fieldType == BookmarkSet.UnregisterPartition(24122) && (flags & 131072) != 131072))
            {
                result = PDFFieldType.ListBox;
            }
            if ((fieldType == BookmarkSet.UnregisterPartition(24129)))
            {
                result = PDFFieldType.Signature;
            }
            return result;
        }
        /// <summary>
        /// Returns the font to use for text, chosen by the kind AddinType.SaveBookmark reports for
        /// it. Null or empty text, kind 0, or any kind not listed keeps the given font. Substitutes
        /// are stored in the caller's cache under fixed keys, so a cache shared across calls builds
        /// each one once. A cache hit returns the stored object with the size it was created with.
        /// </summary>
        internal static PDFFont SearchPage(PDFFont font, string text, Dictionary<string, object> cache)
        {
            PDFFont result = font;
            if (!string.IsNullOrEmpty(text))
            {
                int kind = AddinType.SaveBookmark(text);
                switch (kind)
                {
                    case 0:
                        break;
                    case 1:
                        PDFStandardFont standardFont = (font as PDFStandardFont);
                        if ((standardFont != null))
                        {
                            // Kind 1 with a standard font loads a TrueType file chosen by face.
                            // Faces other than the three listed keep the file name set here.
                            string fontFileName = BookmarkSet.UnregisterPartition(24138);
                            PDFStandardFontFace fontFace = standardFont.FontFace;
                            switch (fontFace)
                            {
                                case PDFStandardFontFace.Helvetica:
                                    fontFileName = BookmarkSet.UnregisterPartition(24138);
                                    break;
                                case PDFStandardFontFace.Courier:
                                    fontFileName = BookmarkSet.UnregisterPartition(24149);
                                    break;
                                case PDFStandardFontFace.TimesRoman:
                                    fontFileName = BookmarkSet.UnregisterPartition(24172);
                                    break;
                            }
                            if ((cache.ContainsKey((BookmarkSet.UnregisterPartition(24203) + fontFileName))))
                            {
                                result = (cache[BookmarkSet.UnregisterPartition(24203) + fontFileName] as PDFTrueTypeFont);
                            }
                            else
                            {
                                // When the stream is null, nothing is cached and the standard font
                                // is returned, so the load is tried again on the next call.
                                Stream fontStream = FunctionContext.EditMenuItem(fontFileName, 0);
                                if ((fontStream != null))
                                {
                                    result = new PDFTrueTypeFont(fontStream, 10, true, true);
                                    result.Size = font.Size;
                                    fontStream = null;
                                    // The cache key is the looked-up prefix plus the file name, so
                                    // all standard fonts of one face share one TrueType instance.
                                    cache[BookmarkSet.UnregisterPartition(24203) + fontFileName] = result;
                                }
                            }
                        }
                        else
                        {
                            PDFTrueTypeFont trueTypeFont = (font as PDFTrueTypeFont);
                            // A TrueType font is substituted only when UnregisterNetwork is true.
                            // The ClearBuilder result is cached under the prefix plus CleanAddin,
                            // so later fonts with the same CleanAddin get this first instance.
                            if (((trueTypeFont) != null) && trueTypeFont.UnregisterNetwork)
                            {
                                if ((cache.ContainsKey(BookmarkSet.UnregisterPartition(24203) + trueTypeFont.CleanAddin)))
                                {
                                    result = (cache[BookmarkSet.UnregisterPartition(24203) + trueTypeFont.CleanAddin] as PDFTrueTypeFont);
                                }
                                else
                                {
                                    result = trueTypeFont.ClearBuilder();
                                    cache[BookmarkSet.UnregisterPartition(24203) + trueTypeFont.CleanAddin] = result;
                                }
                            }
                        }
                        break;
                    // Kinds 3, 4 and 2 follow one pattern. A font whose CleanStream is a
                    // ClientResolver is kept. Otherwise one Solution per kind is built from a
                    // StubManager field and the font's size, and cached under that kind's key.
                    case 3:
                        if ((font.CleanStream != null))
                        {
                            if (font.CleanStream is ClientResolver)
                            {
                                result = font;
                                break;
                            }
                        }
                        if ((cache.ContainsKey(BookmarkSet.UnregisterPartition(24214))))
                        {
                            result = (cache[BookmarkSet.UnregisterPartition(24214)] as Solution);
                        }
                        else
                        {
                            result = new Solution(StubManager.syncObjectInitialized, font.Size);
                            cache[BookmarkSet.UnregisterPartition(24214)] = result;
                        }
                        break;
                    case 4:
                        if ((font.CleanStream != null))
                        {
                            if (font.CleanStream is ClientResolver)
                            {
                                result = font;
                                break;
                            }
                        }
                        if ((cache.ContainsKey(BookmarkSet.UnregisterPartition(24259))))
                        {
                            result = (cache[BookmarkSet.UnregisterPartition(24259)] as Solution);
                        }
                        else
                        {
                            result = new Solution(StubManager.idAvailable, font.Size);
                            cache[BookmarkSet.UnregisterPartition(24259)] = result;
                        }
                        break;
                    case 2:
                        if ((font.CleanStream != null))
                        {
                            if (font.CleanStream is ClientResolver)
                            {
                                result = font;
                                break;
                            }
                        }
                        if ((cache.ContainsKey(BookmarkSet.UnregisterPartition(24306))))
                        {
                            result = (cache[BookmarkSet.UnregisterPartition(24306)] as Solution);
                        }
                        else
                        {
                            result = new Solution(StubManager.namesInstance, font.Size);
                            cache[BookmarkSet.UnregisterPartition(24306)] = result;
                        }
                        break;
                }
            }
            return result;
        }
        /// <summary>
        /// Finds the stream to draw for a widget: the normal appearance, or its entry for the AS
        /// state when AS is non-empty, so AS "On" selects N["On"]. If AP is missing and an
        /// annotation is given, BatchBuildPciture is called and AP is read again. The result is
        /// null when N, or the chosen state entry, is not a PDFCosStream.
        /// </summary>
        internal static PDFCosStream ChangeEmulator(PDFAnnotation annotation, PDFCosDictionary dict)
        {
            PDFCosStream result = null;
            PDFCosDictionary appearance = (dict[PDFNames.AP] as PDFCosDictionary);
            if ((appearance == null))
            {
                if ((annotation != null))
                {
                    annotation.BatchBuildPciture();
                    appearance = (dict[PDFNames.AP] as PDFCosDictionary);
                }
            }
            if ((appearance != null))
            {
                PDFCosDictionary normalAppearance = (appearance[PDFNames.N] as PDFCosDictionary);
                string state = dict.GetKeyValueAsString(PDFNames.AS, "");
                if ((state != "") && (normalAppearance != null))
                {
                    normalAppearance = (normalAppearance[state] as PDFCosDictionary);
                }
                result = (normalAppearance as PDFCosStream);
            }
            return result;
        }
        /// <summary>
        /// Appends drawing of a widget's appearance to the content stream and registers the
        /// appearance as an XObject of the page. Rect must have exactly four entries, or nothing
        /// happens.
        /// </summary>
        internal static void OpenDialog(PDFAnnotation annotation, PDFCosDictionary dict, Stream content)
        {
            PDFCosArray rect = (dict[PDFNames.Rect] as PDFCosArray);
            if ((rect == null || rect.Length != 4))
            {
                return;
            }
            double x1 = rect.GetElementAsNumber(0);
            double y1 = rect.GetElementAsNumber(1);
            double x2 = rect.GetElementAsNumber(2);
            double y2 = rect.GetElementAsNumber(3);
            // The corners may come in any order: Rect [100 200 50 180] gives left 50, bottom 180,
            // width 50 and height 20.
            double left = Math.Min(x1, x2);
            double bottom = Math.Min(y1, y2);
            double width = Math.Abs(x2 - x1);
            double height = Math.Abs(y2 - y1);
            PDFCosStream appearanceStream = ChangeEmulator(annotation, dict);
            // The page is taken from the widget's page reference, else from the annotation's page.
            PDFCosDictionary page = (dict[PDFNames.P] as PDFCosDictionary);
            if ((page == null) && (annotation != null) && (annotation.Page != null))
            {
                page = annotation.Page.ContentStreamContainer;
            }
            // A zero-area rectangle, a missing appearance stream or no page draws nothing; the
            // content is left untouched.
            if ((appearanceStream != null) && (width > 0 && height > 0) && (page != null))
            {
                double[] matrixValues = null;
                PDFMatrix matrix = new PDFMatrix();
                // Without a Matrix array, the default-constructed PDFMatrix is used; with one, its
                // first six numbers are read.
                PDFCosArray matrixArray = (appearanceStream[PDFNames.Matrix] as PDFCosArray);
                if ((matrixArray != null))
                {
                    matrixValues = matrixArray.BuildQueue();
                    matrix = new PDFMatrix(matrixValues[0], matrixValues[1], matrixValues[2],
                        matrixValues[3], matrixValues[4], matrixValues[5]);
                }
                PDFCosArray bbox = (appearanceStream[PDFNames.BBox] as PDFCosArray);
                if ((bbox == null))
                {
                    // A missing BBox is written back into the appearance stream as [0 0 1 1], so
                    // the stream is changed even though it is only being drawn.
                    bbox = new PDFCosArray(new double[] {0, 0, 1, 1});
                    appearanceStream[PDFNames.BBox] = bbox;
                }
                double[] bboxValues = bbox.BuildQueue();
                bboxValues = matrix.TransformRectangle(bboxValues[0], bboxValues[1], bboxValues[2],
                    bboxValues[3]);
                // The scale maps the transformed box onto the rectangle. Box [0 0 100 40] drawn
                // into a 50 by 20 rectangle at (50, 180) gives scales 0.5 and 0.5 and offsets 50
                // and 180. A box of zero width or height gives scale 0 on that axis instead of
                // dividing by zero.
                double scaleX = ((bboxValues[2] == bboxValues[0])
                    ? 0
                    : (width/(bboxValues[2] - bboxValues[0])));
                double scaleY = ((bboxValues[3] == bboxValues[1])
                    ? 0
                    : (height/(bboxValues[3] - bboxValues[1])));
                double offsetX = left - bboxValues[0]*scaleX;
                double offsetY = bottom - bboxValues[1]*scaleY;
                // Writing starts at the end of content so earlier drawing is kept. The sequence is
                // a looked-up text, the rectangle numbers, another text, the six transform
                // numbers, another text, the XObject name with a looked-up suffix, and a closing
                // text.
                content.Seek(0, SeekOrigin.End);
                StreamSet.UnregisterPartition(content, BookmarkSet.UnregisterPartition(12699));
                StreamSet.ExtractDevice(content, new double[] {left, bottom, width, height});
                StreamSet.UnregisterPartition(content, BookmarkSet.UnregisterPartition(24369));
                StreamSet.ExtractDevice(content, new double[] {scaleX, 0, 0, scaleY, offsetX, offsetY});
                StreamSet.UnregisterPartition(content, BookmarkSet.UnregisterPartition(24386));
                // The name is the looked-up prefix plus an upper-case GUID, so each call adds a
                // new XObject entry, even for the same widget. The same name is written to the
                // content and to the page resources.
                string namePrefix = BookmarkSet.UnregisterPartition(177);
                System.Guid guid = System.Guid.NewGuid();
                string xobjectName = namePrefix + guid.ToString().ToUpper();
                StreamSet.UnregisterPartition(content, xobjectName + BookmarkSet.UnregisterPartition(22710));
                StreamSet.UnregisterPartition(content, BookmarkSet.UnregisterPartition(12706));
                // Resources and XObject dictionaries are created on the page when missing, so the
                // name written above resolves on this page.
                PDFCosDictionary resources = (page[PDFNames.Resources] as PDFCosDictionary);
                if ((resources == null))
                {
                    resources = new PDFCosDictionary();
                    page[PDFNames.Resources] = resources;
                }
                PDFCosDictionary xobjects = (resources[PDFNames.XObject] as PDFCosDictionary);
                if ((xobjects == null))
                {
                    xobjects = new PDFCosDictionary();
                    resources[PDFNames.XObject] = xobjects;
                }
                xobjects[xobjectName] = appearanceStream;
            }
        }
    }
}
