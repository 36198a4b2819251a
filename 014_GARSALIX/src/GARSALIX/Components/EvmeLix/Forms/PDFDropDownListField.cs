/*
 * Builds and loads a drop-down choice field: a PDF choice field with the combo flag set. The
 * public constructor writes a complete field-plus-widget dictionary and styles the first widget.
 * The internal constructor wraps an existing dictionary, makes sure /Opt exists, then loads items
 * and the current selection from it. Edit and CheckSpelling read and write single bits of Flags.
 * ApplyFdfField copies a value and flag changes from FDF data onto the field.
 */
using System;
using FormFieldBindings;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Stores a drop down list field.
    /// </summary>
    public class PDFDropDownListField : PDFListField
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFDropDownListField"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public PDFDropDownListField(string name)
            : base(name)
        {
            ValidateName(name);
            Type = PDFFieldType.DropDownList;
            // /FT /Ch marks a choice field and /Ff 0x20000 is the combo bit, so the field is a
            // drop-down rather than a list box; /Type /Annot and /Subtype /Widget make the same
            // dictionary serve as the field's widget annotation.
            GetCosObject().Dictionary.SetNameEntry("/FT", "/Ch");
            GetCosObject().Dictionary.SetNameEntry("/Type", "/Annot");
            // Combo box flag.
            GetCosObject().Dictionary.SetInt("/Ff", 0x20000);
            GetCosObject().Dictionary.SetNameEntry("/Subtype", "/Widget");
            // The widget starts with a zero-size /Rect, and /F 4 sets the annotation's print flag.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray arr = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray(new double[] { 0, 0, 0, 0 });
            GetCosObject().Dictionary.SetArray("/Rect", arr);
            GetCosObject().Dictionary.SetInt("/F", 4);
            GetCosObject().Dictionary.SetString("/T", name);
            // An empty /Opt is written up front because the item collection's SetItem and
            // RemoveItem index into /Opt without creating it.
            GetCosObject().Dictionary.SetArray("/Opt", new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray());
            SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(GetCosObject()));
            // Widgets[0] exists only after CreateWidgets, so the styling below must stay after
            // this call.
            CreateWidgets();
            Widgets[0].Font = new Graphics.Fonts.PDFFont(Graphics.Fonts.PDFFontFace.Helvetica, 10);
            Widgets[0].TextColor = new Graphics.PDFRgbColor(0, 0, 0);
            Widgets[0].BackColor = new Graphics.PDFRgbColor(255, 255, 255);
            Widgets[0].BorderWidth = 1.0;
            Widgets[0].BorderStyle = Annotations.PDFBorderStyle.Solid;
            Widgets[0].BorderColor = new Graphics.PDFRgbColor(0, 0, 0);
        }

        internal PDFDropDownListField(string fieldName, GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject cosObject, bool addWidget)
            : base(fieldName)
        {
            this.Type = PDFFieldType.DropDownList;
            // Loaded dictionaries may lack /Opt, so an empty one is added before attaching, for
            // the same reason as in the public constructor.
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray arr = cosObject.Dictionary.GetArray("/Opt", null);
            if (arr == null)
            {
                arr = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
                cosObject.Dictionary.SetArray("/Opt", arr);
            }
            AttachCosObject(cosObject);
            if (addWidget)
            {
                this.name = fieldName;
                SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(GetCosObject()));
            }

            // PopulateField fills Items and selectedIndex before the widgets are built; the /I
            // entry it reads last overrides a match found against /V.
            PopulateField();
            CreateWidgets();
        }

        /// <summary>
        /// Gets or set a value indicating whether user can type custom value.
        /// </summary>
        /// <value><c>true</c> if user can type custom value; otherwise, <c>false</c>.</value>
        public bool Edit
        {
            get
            {
                int flags = Flags;
                return ((flags & 0x40000) == 0x40000);
            }

            set
            {
                int flags = Flags;

                if (value)
                {
                    flags |= (0x40000);
                }
                else
                {
                    flags &= (~(0x40000));
                }
                Flags = flags;
                // Refreshes the cached edit field that SelectedValue reads to decide whether an
                // unlisted value is kept; without it, toggling Edit would not change that
                // behaviour.
                edit = Edit;
            }
        }

        /// <summary>
        /// The stored bit 0x400000 means spell checking is off, so the getter and setter invert it:
        /// CheckSpelling = true clears the bit.
        /// </summary>
        public bool CheckSpelling
        {
            get
            {
                int flags = Flags;
                return ((flags & 0x400000) != 0x400000);
            }

            set
            {
                int flags = Flags;
                if (value)
                {
                    flags &= (~(0x400000));
                }
                else
                {
                    flags |= 0x400000;
                }
                Flags = flags;
            }
        }

        internal override void ApplyFdfField(FDFField fromField)
        {
            // SelectedValue ignores writes while ReadOnly is true, so ReadOnly is lifted for the
            // assignment and then restored. The value is matched using the Edit state held before
            // this call.
            bool chRO = ReadOnly;
            ReadOnly = false;
            SelectedValue = fromField.Value;
            ReadOnly = chRO;

            base.ApplyFdfField(fromField);

            // long.MaxValue marks an absent entry. When a full flag word is present, it sets all
            // four options and returns, so set and clear masks are not read.
            if (fromField.GetFieldFlags() != long.MaxValue)
            {
                Edit = (fromField.GetFieldFlags() & 0x40000L) == 0x40000L;
                Sort = (fromField.GetFieldFlags() & 0x80000L) == 0x80000L;
                CheckSpelling = !((fromField.GetFieldFlags() & 0x400000L) == 0x400000L);
                CommitOnSelChange = (fromField.GetFieldFlags() & 0x4000000L) == 0x4000000L;
                return;
            }
            // Set masks are applied before clear masks, so a bit present in both ends up cleared.
            if (fromField.GetSetFieldFlags() != long.MaxValue)
            {
                if ((fromField.GetSetFieldFlags() & 0x40000L) == 0x40000L) Edit = true;
                if ((fromField.GetSetFieldFlags() & 0x80000L) == 0x80000L) Sort = true;
                if ((fromField.GetSetFieldFlags() & 0x400000L) == 0x400000L) CheckSpelling = false;
                if ((fromField.GetSetFieldFlags() & 0x4000000L) == 0x4000000L) CommitOnSelChange = true;
            }
            if (fromField.GetClearFieldFlags() != long.MaxValue)
            {
                if ((fromField.GetClearFieldFlags() & 0x40000L) == 0x40000L) Edit = false;
                if ((fromField.GetClearFieldFlags() & 0x80000L) == 0x80000L) Sort = false;
                if ((fromField.GetClearFieldFlags() & 0x400000L) == 0x400000L) CheckSpelling = true;
                if ((fromField.GetClearFieldFlags() & 0x4000000L) == 0x4000000L) CommitOnSelChange = false;
            }
        }
    }
}
