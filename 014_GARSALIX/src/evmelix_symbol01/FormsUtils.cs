/*
 * Works on raw PDF form-field objects. It splits a field that doubles as its own widget into a
 * field with a separate widget kid. It resolves the inherited /DA string and fonts by walking up
 * the /Parent chain. LoadFields walks /Kids recursively and uses CreateField to build a typed
 * PDFField for each terminal field, choosing the class from /FT and the /Ff flag bits.
 * BuildFieldHierarchy turns a dotted /T name into a chain of new parent objects linked by /Parent
 * and /Kids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using GARSALIX.Components.EvmeLix.Forms;
using evmelix_symbol02;
using evmelix_symbol06;
using evmelix_symbol011;
using evmelix_symbol03;

namespace evmelix_symbol01
{
    internal class FormsUtils
    {
        /// <summary>
        /// These are the /Ff field flag bits: 65536 is the pushbutton bit, 32768 the radio bit and
        /// 131072 the combo bit.
        /// </summary>
        private const int PushButtonFlag = 65536;
        private const int RadioFlag = 32768;
        private const int ComboFlag = 131072;

        /// <summary>
        /// Returns null when the field already has /Kids, and leaves that array untouched.
        /// Otherwise it creates /Kids holding one new widget, moves the widget-related keys from
        /// the field onto it, and returns the widget.
        /// </summary>
        internal static global::evmelix_symbol02.ai ExtractWidget(global::evmelix_symbol02.ai field)
        {
            global::evmelix_symbol02.ai widget = null;
            global::evmelix_symbol011.ah kids = field.Dictionary.evmelix_symbol01("/Kids", (global::evmelix_symbol011.ah)null);
            if (kids == null)
            {
                //Remake it.
                kids = new global::evmelix_symbol011.ah();
                field.Dictionary.cym("/Kids", kids);
                widget = new global::evmelix_symbol02.ai();
                // These defaults are set before the moves, so if the field carries its own /Type
                // or /Subtype, the MoveKey calls below replace them and remove those keys from the
                // field.
                widget.Dictionary.cyr("/Type", "/Annot");
                widget.Dictionary.cyr("/Subtype", "/Widget");
                widget.Dictionary.cyv("/Parent", field);
                kids.evmelix_symbol01((evmelix_symbol002.evmelix_symbol08)widget);

                MoveKey("/Type", field, widget);
                MoveKey("/Subtype", field, widget);
                MoveKey("/Rect", field, widget);
                MoveKey("/AP", field, widget);
                MoveKey("/AS", field, widget);
                MoveKey("/F", field, widget);
                MoveKey("/MK", field, widget);
                MoveKey("/BS", field, widget);
                MoveKey("/P", field, widget);
            }

            return widget;
        }

        /// <summary>
        /// A missing key is ignored. A present key is removed from the source and then stored on
        /// the target under the same name.
        /// </summary>
        private static void MoveKey(string key, global::evmelix_symbol02.ai source, global::evmelix_symbol02.ai target)
        {
            evmelix_symbol002.evmelix_symbol08 value = source.Dictionary.evmelix_symbol06(key);
            if (value != null)
            {
                source.Dictionary.cyl(key);
                target.Dictionary.evmelix_symbol06(key, value);
            }
        }

        /// <summary>
        /// Walks up /Parent until it finds a non-empty /DA, and returns "" if none is found. For
        /// example, a widget and its parent without /DA, under a grandparent with "/Helv 12 Tf 0
        /// g", yield the grandparent's string. An explicit empty /DA is treated as missing.
        /// </summary>
        internal static string GetDefaultAppearance(global::evmelix_symbol05.aj dictionary)
        {
            global::evmelix_symbol02.ai parent = dictionary.evmelix_symbol01("/Parent", (global::evmelix_symbol02.ai)null);
            string appearance = dictionary.evmelix_symbol01("/DA", "");
            while ((appearance == "") && (parent != null))
            {
                appearance = parent.Dictionary.evmelix_symbol01("/DA", "");
                parent = parent.Dictionary.evmelix_symbol01("/Parent", (global::evmelix_symbol02.ai)null);
            }

            return appearance;
        }

        /// <summary>
        /// Tries the requested name first, then /Helv, then /Helvetica. For each name it checks the
        /// /DR /Font dictionaries of the field and then each ancestor before moving to the next
        /// name. So the requested font on a grandparent beats /Helv on the field itself. Returns
        /// null if no name is found anywhere.
        /// </summary>
        internal static global::evmelix_symbol02.ai FindFont(global::evmelix_symbol02.ai field, string fontName)
        {
            global::evmelix_symbol02.ai font = null;
            string[] fontNames = new string[] { fontName, "/Helv", "/Helvetica" };

            int index = 0;
            do
            {
                global::evmelix_symbol02.ai current = field;
                if (font == null)
                {
                    while (current != null)
                    {
                        global::evmelix_symbol05.aj resources = current.Dictionary.evmelix_symbol01("/DR", (global::evmelix_symbol05.aj)null);
                        if (resources != null)
                        {
                            global::evmelix_symbol05.aj fonts = resources.evmelix_symbol01("/Font", (global::evmelix_symbol05.aj)null);
                            if (fonts != null)
                            {
                                font = fonts.evmelix_symbol01(fontNames[index], (global::evmelix_symbol02.ai)null);
                            }
                        }

                        if (font != null) break;

                        current = current.Dictionary.evmelix_symbol01("/Parent", (global::evmelix_symbol02.ai)null);
                    }
                }

                if (font != null) break;

                index++;
            } while (index != fontNames.Length);

            return font;
        }

        /// <summary>
        /// Each entry either recurses into its kids or becomes a single PDFField added to the
        /// collection, so only terminal fields reach the collection.
        /// </summary>
        internal static void LoadFields(global::evmelix_symbol011.ah fields, PDFFieldCollection collection)
        {
            for (int i = 0; i < fields.Length; i++)
            {
                global::evmelix_symbol02.ai field = fields.cye(i);
                global::evmelix_symbol011.ah kids = field.Dictionary.evmelix_symbol01("/Kids", (global::evmelix_symbol011.ah)null);
                bool hasChildFields = (kids != null && kids.Length > 0);
                if (hasChildFields)
                {
                    global::evmelix_symbol02.ai firstKid = kids.cye(0);
                    string subtype = firstKid.Dictionary.evmelix_symbol01("/Subtype", "");
                    string kidName = firstKid.Dictionary.evmelix_symbol01("/T", "");
                    // A first kid that is an unnamed widget annotation means the kids are widgets
                    // of this field, not subfields, so the field is terminal. Only the first kid
                    // is inspected.
                    if (subtype == "/Widget" && kidName.Length == 0)
                    {
                        hasChildFields = false;
                    }
                }

                if (hasChildFields)
                {
                    LoadFields(kids, collection);
                }
                else
                {
                    PDFField pdfField = CreateField(field, false);
                    collection.evmelix_symbol02(pdfField);
                }
            }
        }

        /// <summary>
        /// For a /T of "a.b.c", the field's /T becomes "c", a new parent "b" gets /Kids [field], a
        /// new parent "a" gets /Kids [b], and "a" is returned. A name without dots returns the
        /// field itself with /T unchanged.
        /// </summary>
        internal static global::evmelix_symbol02.ai BuildFieldHierarchy(global::evmelix_symbol02.ai field)
        {
            string fullName = field.Dictionary.evmelix_symbol01("/T", "");

            string[] nameParts = fullName.Split('.');
            global::evmelix_symbol02.ai current = field;
            field.Dictionary.evmelix_symbol07("/T", nameParts[nameParts.Length - 1]);
            for (int i = nameParts.Length - 2; i >= 0; i--)
            {
                global::evmelix_symbol02.ai parent = new global::evmelix_symbol02.ai();
                parent.Dictionary.evmelix_symbol07("/T", nameParts[i]);
                current.Dictionary.cyv("/Parent", parent);
                global::evmelix_symbol011.ah kids = new global::evmelix_symbol011.ah();
                kids.evmelix_symbol01((evmelix_symbol002.evmelix_symbol08)current);
                parent.Dictionary.cym("/Kids", kids);
                current = parent;
            }

            return current;
        }

        /// <summary>
        /// isNew is passed through to the typed constructors. The Unknown case builds a bare
        /// PDFField from the name alone, without the raw object.
        /// </summary>
        internal static PDFField CreateField(global::evmelix_symbol02.ai field, bool isNew)
        {
            string fieldTypeName = field.Dictionary.evmelix_symbol01("/FT", "");
            int flags = field.Dictionary.evmelix_symbol01("/Ff", 0);
            PDFFieldType fieldType = GetFieldType(fieldTypeName, flags);

            string name = field.Dictionary.evmelix_symbol01("/T", "");

            PDFField pdfField = null;
            switch (fieldType)
            {
                case PDFFieldType.TextBox:
                    pdfField = new PDFTextBoxField(name, field, isNew);
                    break;
                case PDFFieldType.PushButton:
                    pdfField = new PDFPushButtonField(name, field, isNew);
                    break;
                case PDFFieldType.CheckBox:
                    pdfField = new PDFCheckBoxField(name, field, isNew);
                    break;
                case PDFFieldType.RadioButton:
                    pdfField = new PDFRadioButtonListField(name, field, isNew);
                    break;
                case PDFFieldType.DropDownList:
                    pdfField = new PDFDropDownListField(name, field, isNew);
                    break;
                case PDFFieldType.ListBox:
                    pdfField = new PDFListBoxField(name, field, isNew);
                    break;
                case PDFFieldType.Signature:
                    pdfField = new PDFSignatureField(name, field, isNew);
                    break;
                case PDFFieldType.Unknown:
                    pdfField = new PDFField(name);
                    break;
            }

            return pdfField;
        }

        /// <summary>
        /// The tests are mutually exclusive, so at most one assigns. For /Btn, the pushbutton bit
        /// wins: flags 98304, with both bits set, give PushButton; flags 32768 give RadioButton;
        /// and 0 gives CheckBox. Any other /FT, including an empty one, stays Unknown.
        /// </summary>
        private static PDFFieldType GetFieldType(string fieldTypeName, int flags)
        {
            PDFFieldType fieldType = PDFFieldType.Unknown;

            if (fieldTypeName == "/Tx")
            {
                fieldType = PDFFieldType.TextBox;
            }

            if (fieldTypeName == "/Btn" && ((flags & PushButtonFlag) == PushButtonFlag))
            {
                fieldType = PDFFieldType.PushButton;
            }

            if (fieldTypeName == "/Btn"
                && ((flags & PushButtonFlag) != PushButtonFlag)
                && ((flags & RadioFlag) != RadioFlag))
            {
                fieldType = PDFFieldType.CheckBox;
            }

            if (fieldTypeName == "/Btn"
                && ((flags & PushButtonFlag) != PushButtonFlag)
                && ((flags & RadioFlag) == RadioFlag))
            {
                fieldType = PDFFieldType.RadioButton;
            }

            if (fieldTypeName == "/Ch" && ((flags & ComboFlag) == ComboFlag))
            {
                fieldType = PDFFieldType.DropDownList;
            }

            if (fieldTypeName == "/Ch" && ((flags & ComboFlag) != ComboFlag))
            {
                fieldType = PDFFieldType.ListBox;
            }

            if (fieldTypeName == "/Sig")
            {
                fieldType = PDFFieldType.Signature;
            }

            return fieldType;
        }
    }
}
