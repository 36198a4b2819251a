/*
 * Static helpers for PDF form field dictionaries. They split a field that doubles as its own
 * widget into a field plus a widget kid, find an inherited /DA string and a /DR font by climbing
 * /Parent links, turn a dotted /T name into a chain of new parent objects, and walk a /Kids tree
 * to attach typed PDFField objects to a collection. Every climb or recursion keeps a set of
 * objects already seen, so a cyclic /Parent or /Kids reference ends the walk instead of looping.
 * CreateField picks the field class from /FT and the /Ff flags through GetFieldType.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Forms;

namespace FormFieldBindings
{
    internal class FormFieldUtilities
    {
        internal static PDFCosObject CreateWidget(PDFCosObject field)
        {
            // Stays null when the field already has a /Kids array, so callers get a widget back
            // only when one was just created.
            PDFCosObject widget = null;
            PDFArray kids = field.Dictionary.GetArray("/Kids", null);
            if (kids == null)
            {
                kids = new PDFArray();
                field.Dictionary.SetArray("/Kids", kids);
                widget = new PDFCosObject();
                widget.Dictionary.SetNameEntry("/Type", "/Annot");
                widget.Dictionary.SetNameEntry("/Subtype", "/Widget");
                widget.Dictionary.SetCosObject("/Parent", field);
                kids.Add(widget);
                // If the field carries its own /Type or /Subtype, that value replaces the one just
                // set on the widget.
                MoveEntry("/Type", field, widget);
                MoveEntry("/Subtype", field, widget);
                MoveEntry("/Rect", field, widget);
                MoveEntry("/AP", field, widget);
                MoveEntry("/AS", field, widget);
                MoveEntry("/F", field, widget);
                MoveEntry("/MK", field, widget);
                MoveEntry("/BS", field, widget);
                MoveEntry("/P", field, widget);
            }
            return widget;
        }

        private static void MoveEntry(string key, PDFCosObject source, PDFCosObject target)
        {
            // A key the source lacks is skipped, leaving any existing target entry untouched.
            PDFObject pdfobject = source.Dictionary.GetEntry(key);
            if (pdfobject == null)
                return;
            source.Dictionary.RemoveEntry(key);
            target.Dictionary.SetEntry(key, pdfobject);
        }

        internal static string GetInheritedDefaultAppearance(PDFDictionary da_owner)
        {
            // The object's own /DA wins; the loop climbs /Parent only while the text is still
            // empty, and visited.Add returns false on a repeated parent, which ends the loop on a
            // cycle. The result is "" when no ancestor has a nonempty /DA.
            PDFCosObject parent = da_owner.GetCosObject("/Parent", null);
            string str = da_owner.GetText("/DA", "");
            HashSet<PDFCosObject> visited = new HashSet<PDFCosObject>();
            while (str == "" && parent != null && visited.Add(parent))
            {
                str = parent.Dictionary.GetText("/DA", "");
                parent = parent.Dictionary.GetCosObject("/Parent", null);
            }
            return str;
        }

        internal static PDFCosObject FindDefaultFont(PDFCosObject field, string fontName)
        {
            PDFCosObject font = null;
            // Each name is searched along the whole /Parent chain before the next name is tried.
            // So the requested font on a grandparent beats /Helv on the field itself.
            string[] strArray = new string[5]
      {
        fontName,
        "/Helv",
        "/Helvetica",
        "/TiRo",
        "/Times-Roman"
      };
            int index = 0;
            while (font == null && index != strArray.Length)
            {
                PDFCosObject current = field;
                // A new visited set is made for each name, because the same chain is walked again
                // for every candidate.
                HashSet<PDFCosObject> visited = new HashSet<PDFCosObject>();
                while (current != null && visited.Add(current))
                {
                    PDFDictionary resources = current.Dictionary.GetDictionary("/DR", null);
                    if (resources != null)
                    {
                        PDFDictionary fonts = resources.GetDictionary("/Font", null);
                        if (fonts != null)
                            font = fonts.GetCosObject(strArray[index], null);
                        // This break ends only the chain walk; the outer loop then stops because
                        // font is no longer null.
                        if (font != null)
                            break;
                    }
                    current = current.Dictionary.GetCosObject("/Parent", null);
                }
                ++index;
            }
            return font;
        }

        internal static void CollectFields(PDFArray fields, PDFFieldCollection collection)
        {
            CollectFields(fields, collection, new HashSet<PDFCosObject>());
        }

        /// <summary>
        /// ancestors holds only the objects on the current recursion path and each is removed on
        /// the way back. An object reached through two branches is therefore walked twice, while a
        /// cycle back to an ancestor is skipped.
        /// </summary>
        private static void CollectFields(PDFArray fields, PDFFieldCollection collection, HashSet<PDFCosObject> ancestors)
        {
            for (int index = 0; index < fields.Length; ++index)
            {
                PDFCosObject pdfCosObject = fields.GetCosObject(index);
                if (pdfCosObject != null)
                {
                    PDFArray kids = pdfCosObject.Dictionary.GetArray("/Kids", null);
                    // A nonempty /Kids array marks a parent field, unless its first kid is a
                    // /Widget without /T. Then the kids are taken as widgets and this object
                    // becomes a terminal field. Only the first kid is checked.
                    bool flag = kids != null && kids.Length != 0;
                    if (flag)
                    {
                        PDFCosObject firstKid = kids.GetCosObject(0);
                        string subtype = firstKid.Dictionary.GetText("/Subtype", "");
                        string title = firstKid.Dictionary.GetText("/T", "");
                        if (subtype == "/Widget" && title.Length == 0)
                            flag = false;
                    }
                    if (flag)
                    {
                        if (ancestors.Add(pdfCosObject))
                        {
                            CollectFields(kids, collection, ancestors);
                            ancestors.Remove(pdfCosObject);
                        }
                    }
                    else if (!flag)
                    {
                        // CreateField returns null when /T is empty, so such terminal objects are
                        // left out of the collection.
                        PDFField field = CreateField(pdfCosObject, false);
                        if (field != null)
                            collection.AttachField(field);
                    }
                }
            }
        }

        internal static PDFCosObject BuildFieldHierarchy(PDFCosObject field)
        {
            // Example: /T "a.b.c" sets the field's /T to "c", then creates parent "b" with /Kids
            // [field] and parent "a" with /Kids [b], returning "a". A name with no dot returns the
            // field itself.
            char[] chArray = new char[1]
      {
        '.'
      };
            string[] strArray = field.Dictionary.GetText("/T", "").Split(chArray);
            PDFCosObject current = field;
            field.Dictionary.SetString("/T", strArray[strArray.Length - 1]);
            // The loop runs from the second-to-last segment down to the first, so each new object
            // becomes the parent of the one made before it.
            for (int index = strArray.Length - 2; index >= 0; --index)
            {
                PDFCosObject parent = new PDFCosObject();
                parent.Dictionary.SetString("/T", strArray[index]);
                current.Dictionary.SetCosObject("/Parent", parent);
                PDFArray arr = new PDFArray();
                arr.Add(current);
                parent.Dictionary.SetArray("/Kids", arr);
                current = parent;
            }
            return current;
        }

        /// <summary>
        /// isNew is passed to every typed constructor. The Unknown case builds a plain PDFField
        /// from the name alone, without the object.
        /// </summary>
        internal static PDFField CreateField(PDFCosObject fieldObject, bool isNew)
        {
            string type = fieldObject.Dictionary.GetText("/FT", "");
            int flags = fieldObject.Dictionary.GetInt("/Ff", 0);
            PDFFieldType pdfFieldType = GetFieldType(type, flags);
            string name = fieldObject.Dictionary.GetText("/T", "");
            // Objects with an empty or missing /T give no field, whatever their type.
            if (name == "")
                return null;
            PDFField pdfField = null;
            switch (pdfFieldType)
            {
                case PDFFieldType.TextBox:
                    pdfField = new PDFTextBoxField(name, fieldObject, isNew);
                    break;
                case PDFFieldType.PushButton:
                    pdfField = new PDFPushButtonField(name, fieldObject, isNew);
                    break;
                case PDFFieldType.CheckBox:
                    pdfField = new PDFCheckBoxField(name, fieldObject, isNew);
                    break;
                case PDFFieldType.RadioButton:
                    pdfField = new PDFRadioButtonListField(name, fieldObject, isNew);
                    break;
                case PDFFieldType.DropDownList:
                    pdfField = new PDFDropDownListField(name, fieldObject, isNew);
                    break;
                case PDFFieldType.ListBox:
                    pdfField = new PDFListBoxField(name, fieldObject, isNew);
                    break;
                case PDFFieldType.Signature:
                    pdfField = new PDFSignatureField(name, fieldObject, isNew);
                    break;
                case PDFFieldType.Unknown:
                    pdfField = new PDFField(name);
                    break;
            }
            return pdfField;
        }

        private static PDFFieldType GetFieldType(string type, int flags)
        {
            // /Btn with flag 65536 is a push button regardless of 32768. Without 65536, flag 32768
            // picks radio button and its absence picks check box. /Ch with 131072 is a drop-down,
            // otherwise a list box. Example: /Btn with /Ff 98304 (65536 + 32768) is a push button.
            // Any other /FT stays Unknown.
            PDFFieldType pdfFieldType = PDFFieldType.Unknown;
            if (type == "/Tx")
                pdfFieldType = PDFFieldType.TextBox;
            if (type == "/Btn" && (flags & 65536) == 65536)
                pdfFieldType = PDFFieldType.PushButton;
            if (type == "/Btn" && (flags & 65536) != 65536 && (flags & 32768) != 32768)
                pdfFieldType = PDFFieldType.CheckBox;
            if (type == "/Btn" && (flags & 65536) != 65536 && (flags & 32768) == 32768)
                pdfFieldType = PDFFieldType.RadioButton;
            if (type == "/Ch" && (flags & 131072) == 131072)
                pdfFieldType = PDFFieldType.DropDownList;
            if (type == "/Ch" && (flags & 131072) != 131072)
                pdfFieldType = PDFFieldType.ListBox;
            if (type == "/Sig")
                pdfFieldType = PDFFieldType.Signature;
            return pdfFieldType;
        }
    }
}
