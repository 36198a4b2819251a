/*
 * Models a pushbutton form field whose single widget annotation carries up to three appearances,
 * held in one list in the order normal, rollover, down. The rollover and down slots stay null
 * until they are set. The appearance properties read and write those slots on the annotation
 * picked by activeAnnotationIndex. When the field is drawn, pdf4net_symbol00006 walks every widget
 * annotation and refreshes this.document from each appearance. It then calls DrawField for the
 * normal slot and, in Push highlight mode, for the other non-null slots. DrawField either renders
 * an XFA image field's picture while printing or, when the appearance asks to override, rebuilds
 * background, bevel, icon and caption on the appearance canvas.
 */
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Forms.XFA;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
	/// This class represents a PDF Pushbutton field. It encapsulates specific properties about the behavior
    /// of the field and it gives access to the appearance of this field.
	/// </summary>
    public class PDFPushbuttonField : PDFField
    {
        #region Internal members

        /// <summary>
        /// Defines the field highlighting mode
        /// </summary>
        protected HighlightMode highlightMode;
        #endregion

        #region Constructors
        /// <summary>
		/// Constructs a new PDFPushbuttonField object.
		/// </summary>
        /// <param name="name">The partial field name.</param>
        public PDFPushbuttonField(string name) : base(name)
        {
            // A new button is editable and optional and has no value. "/Btn" is the PDF type
            // shared by all button fields, and the pushbutton flag added in GetFieldFlags tells
            // this kind apart.
            readOnly = false;
            required = false;
            _value = null;
            activeAnnotationIndex = 0;
            fieldType = "/Btn";
            highlightMode = HighlightMode.Invert;

            // Exactly one widget is created here, so activeAnnotationIndex 0 is valid at once; the
            // normal appearance is built for that widget before it is stored.
            PDFWidgetAnnotation annotation = new PDFWidgetAnnotation(this);
            kids.Add(annotation);
            PDFPushbuttonAppearance appearance = new PDFPushbuttonAppearance(annotation);
            // Slot order matters: index 0 is read as the normal appearance, 1 as rollover and 2 as
            // down, and pdf4net_symbol00006 draws slot 2 with the pushed bevel.
            annotation.pdf4net_symbol00001().Add(appearance);
            //reserve space for the RolloverAppearance
            annotation.pdf4net_symbol00001().Add(null);
            //reserve space for the DownAppearance
            annotation.pdf4net_symbol00001().Add(null);
        }
        #endregion

        /// <summary>
        /// Gets the normal appearance of the field.
        /// </summary>
        public PDFPushbuttonAppearance NormalAppearance
        {
			get{
                // Slot 0 is filled by the constructor, so this returns the appearance created
                // there unless it has been replaced.
                PDFWidgetAnnotation annotation = (PDFWidgetAnnotation)kids[activeAnnotationIndex];
				return (PDFPushbuttonAppearance)annotation.pdf4net_symbol00001()[0];  
			}
        }

        /// <summary>
        /// Gets or sets the rollover (when the mouse is rolled over the field) appearance of the field.
        /// </summary>
        public PDFPushbuttonAppearance RolloverAppearance
        {
            get
            {
                PDFWidgetAnnotation annotation = (PDFWidgetAnnotation)kids[activeAnnotationIndex];
                // Returns null until a rollover appearance has been assigned, because the
                // constructor only reserves the slot.
                return (PDFPushbuttonAppearance)annotation.pdf4net_symbol00001()[1];
            }
            set{
                PDFWidgetAnnotation annotation = (PDFWidgetAnnotation)kids[activeAnnotationIndex];
                // The value is handed the active annotation through pdf4net_symbol00001 before it
                // is stored in slot 1. A null value throws at this call, so the slot cannot be
                // cleared through this setter.
                value.pdf4net_symbol00001(annotation);
                annotation.pdf4net_symbol00001()[1] = value;
            }
        }

		/// <summary>
		/// Gets or sets the down (when the field button is pressed with the mouse) appearance of the field.
		/// </summary>
        public PDFPushbuttonAppearance DownAppearance
        {
			get{
                PDFWidgetAnnotation annotation = (PDFWidgetAnnotation)kids[activeAnnotationIndex];
				// Returns null until a down appearance is assigned; once set and with the
				// highlight mode at Push, this slot is drawn with the bevel colors swapped.
				return (PDFPushbuttonAppearance)annotation.pdf4net_symbol00001()[2];  
			}
			set{
                PDFWidgetAnnotation annotation = (PDFWidgetAnnotation)kids[activeAnnotationIndex];
                // Same order as the rollover setter: bind the appearance to the active annotation,
                // then store it in slot 2.
                value.pdf4net_symbol00001(annotation);
				annotation.pdf4net_symbol00001()[2] = value;
			}
        }

        /// <summary>
        /// Gets or sets the highlighting mode for this field.
        /// </summary>
        public HighlightMode HighlightMode
        {
            get
            {
                return highlightMode;
            }
            set
            {
                highlightMode = value;
            }
        }

        #region Internal members

        /// <summary>
        /// Both accessors read and write the inherited _value, which the constructor sets to null.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        private string GetButtonValue()
        {
            return _value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        private void SetButtonValue(string value)
        {
            _value = value;
        }

        /// <summary>
        /// Builds a new pushbutton with the same name and copies alignment, highlight mode, mapping
        /// name, export, read-only, required and tooltip settings. It also copies the calculate,
        /// validate, format and keystroke actions. The collection returned by pdf4net_symbol00001
        /// on the copy is cleared right after construction, and this method copies no appearance.
        /// </summary>
        internal override PDFField pdf4net_symbol00005()
        {
            PDFPushbuttonField ff = new PDFPushbuttonField(this.name);
            ff.pdf4net_symbol00001().Clear();
            ff.Align = align;
            ff.HighlightMode = highlightMode;
            ff.MappingName = mappingName;
            ff.NoExport = noExport;
            ff.ReadOnly = readOnly;
            ff.Required = required;
            ff.Tooltip = tooltip;

            ff.Actions.Calculate = this.Actions.Calculate;
            ff.Actions.Validate = this.Actions.Validate;
            ff.Actions.Format = this.Actions.Format;
            ff.Actions.KeyPress = this.Actions.KeyPress;

            return ff;
        }

        /// <summary>
        /// Builds the PDF field-flags value from bit positions defined by the PDF standard: 1
        /// read-only, 2 required, 4 no-export, and 65536 (bit 17) marking the button as a
        /// pushbutton, which is always added. Example: a read-only, required button yields 1 + 2 +
        /// 65536 = 65539.
        /// </summary>
        protected override long GetFieldFlags()
        {
            long ff_flags = 0;

            if (readOnly)
            {
                ff_flags += 1;
            }
            if (required)
            {
                ff_flags += 2;
            }
            if (noExport)
            {
                ff_flags += 4;
            }
            ff_flags += 65536;

            return ff_flags;
        }
        /// <summary>
        /// IsPrint is passed through to DrawField, where it enables the XFA image path.
        /// </summary>
        internal override void pdf4net_symbol00006(bool IsPrint)
        {
            // Kids that are not widget annotations are skipped; for each widget the normal
            // appearance in slot 0 is always drawn.
            for (int i = 0; i < kids.Count; i++)
			{
				if (kids[i] is PDFWidgetAnnotation)
				{
                    PDFWidgetAnnotation annotation = (PDFWidgetAnnotation)kids[i];
                    PDFPushbuttonAppearance appearance = (PDFPushbuttonAppearance)annotation.pdf4net_symbol00001()[0];
                    // this.document is refreshed from each appearance before drawing because
                    // DrawField consults it for the XFA form. The appearance's Width and Height
                    // are also copied onto the object returned by its pdf4net_symbol00001 first.
                    this.document = appearance.pdf4net_symbol00001().pdf4net_symbol00001().Document;
                    appearance.pdf4net_symbol00001().Width = appearance.Width;
                    appearance.pdf4net_symbol00001().Height = appearance.Height;
                    DrawField(appearance, IsPrint, false);
                    // After drawing, the canvas reached through the appearance is handed the
                    // appearance's pdf4net_symbol00001 result and caches the appearance font.
                    appearance.pdf4net_symbol00001().pdf4net_symbol00001().Canvas.pdf4net_symbol00001(appearance.pdf4net_symbol00001());
                    appearance.pdf4net_symbol00001().pdf4net_symbol00001().Canvas.CacheFont(appearance.Font);
                    if (highlightMode == GARSALIX.Components.PDF4NET.Forms.HighlightMode.Push)
                    {
                        // Starts at slot 1 so the normal appearance is not redrawn; j == 2 is the
                        // down slot, drawn pushed, and null slots are skipped.
                        for (int j = 1; j < annotation.pdf4net_symbol00001().Count; j++ )
                        {
                            appearance = (PDFPushbuttonAppearance)annotation.pdf4net_symbol00001()[j];
                            bool pushed = (j == 2);
                            if (appearance != null)
                            {
                                this.document = appearance.pdf4net_symbol00001().pdf4net_symbol00001().Document;
                                appearance.pdf4net_symbol00001().Width = appearance.Width;
                                appearance.pdf4net_symbol00001().Height = appearance.Height;
                                DrawField(appearance, IsPrint, pushed);
                                appearance.pdf4net_symbol00001().pdf4net_symbol00001().Canvas.pdf4net_symbol00001(appearance.pdf4net_symbol00001());
                                appearance.pdf4net_symbol00001().pdf4net_symbol00001().Canvas.CacheFont(appearance.Font);
                            }
                        }
                    }
				} 
			}
        }

        /// <summary>
        /// Renders one appearance. When printing with XFA data present and the XFA field of the
        /// same name is an XFAImageEditField, only its image is drawn and nothing below runs.
        /// Otherwise drawing happens only if OverrideExistingAppearance is set; an appearance
        /// without it is left as it was.
        /// </summary>
        private void DrawField(PDFPushbuttonAppearance appearance, bool IsPrint, bool Pushed)
        {
            // All three conditions are needed: only printing consults XFA, and the lookup needs
            // both a document and a non-null pdf4net_symbol00001 result on its XFAForm.
            if (IsPrint && this.document != null && this.document.XFAForm.pdf4net_symbol00001() != null)
            {
                XFAField fld = this.document.XFAForm.fdc(this.name);
                XFAImageEditField img = fld as XFAImageEditField;
                if (img != null)
                {
                    this.DrawXMLFormImageEdit(appearance, img);
                    return;
                }
            }
            if (appearance.OverrideExistingAppearance)
            {
                // Both canvas overloads of pdf4net_symbol00001 are called with null before any new
                // content is drawn.
                appearance.Canvas.pdf4net_symbol00001((byte[])null);
                appearance.Canvas.pdf4net_symbol00001((pdf4net_symbol00004.pdf4net_symbol000041)null);
                // pageIdx stays 0 unless the appearance leads to a PDFImportedPage, in which case
                // that page's pdf4net_symbol00004 value is used. It goes to the coordinate
                // adjustment and to every caption call.
                int pageIdx = 0;
                if (appearance.pdf4net_symbol00001().pdf4net_symbol00001() is PDFImportedPage)
                {
                    pageIdx = (appearance.pdf4net_symbol00001().pdf4net_symbol00001() as PDFImportedPage).pdf4net_symbol00004();
                }
                SizeF bboxSize = AdjustAppearanceCoordinateSystem(appearance, pageIdx);
                float borderLeft = 0f;
                float borderRight = 0f;
                float borderTop = 0f;
                float borderBottom = 0f;

                DrawFieldBackground(appearance, bboxSize, out borderLeft, out borderRight, out borderTop, out borderBottom);
                // A positive border width replaces all four insets reported by DrawFieldBackground
                // with that width, so width 2 gives 2 on every side; otherwise the background's
                // values stay.
                if (appearance.Border != null && appearance.Border.Width > 0)
                {
                    float margin = appearance.Border.Width;
                    borderBottom = margin;
                    borderTop = margin;
                    borderRight = margin;
                    borderLeft = margin;
                }
                // The bevel is two filled strips one unit thick just inside the insets. A light
                // one (gray 0.95) runs along top and left and a dark one (gray 0.2) along bottom
                // and right. Swapping them for the pushed state makes the button look pressed in.
                if (appearance.Border.Style == FieldBorderStyle.Beveled)
                {
                    PDFBrush HighlightColor = new PDFBrush(new PDFColor(0.95f));
                    PDFBrush ShadownColor = new PDFBrush(new PDFColor(0.2f));
                    if (Pushed)
                    {
                        PDFBrush change = HighlightColor;
                        HighlightColor = ShadownColor;
                        ShadownColor = change;
                    }

                    PDFPath path = new PDFPath();
                    path.MoveTo(borderLeft, borderTop);
                    path.LineTo(appearance.Width - borderRight, borderTop);
                    path.LineTo(appearance.Width - borderRight - 1, borderTop + 1);
                    path.LineTo(borderLeft + 1, borderTop + 1);
                    path.LineTo(borderLeft + 1, appearance.Height - borderBottom - 1);
                    path.LineTo(borderLeft, appearance.Height - borderBottom);
                    path.LineTo(borderLeft, borderTop);
                    appearance.Canvas.DrawPath(HighlightColor, path);

                    path = new PDFPath();
                    path.MoveTo(borderLeft, appearance.Height - borderBottom);
                    path.LineTo(borderLeft + 1, appearance.Height - borderBottom - 1);
                    path.LineTo(appearance.Width - borderRight - 1, appearance.Height - borderBottom - 1);
                    path.LineTo(appearance.Width - borderRight - 1, borderTop + 1);
                    path.LineTo(appearance.Width - borderRight, borderTop);
                    path.LineTo(appearance.Width - borderRight, appearance.Height - borderBottom);
                    path.LineTo(borderLeft, appearance.Height - borderBottom);
                    appearance.Canvas.DrawPath(ShadownColor, path);
                }

                PDFBrush textColor = null;
                TextAlign justification = TextAlign.TopLeft;
                // The default-appearance string, text brush and justification are derived once
                // from the appearance and shared by every caption call below.
                string defaultAppearance = CreateDefaultAppearanceString(appearance, out textColor, out justification);

                // CaptionOnly lays the caption over the whole box inside the insets; the last
                // argument is true only when the font size is 0.
                if (appearance.IconLayout == IconLayoutMode.CaptionOnly)
                {
                    appearance.Canvas.pdf4net_symbol00001(appearance.Caption, appearance.Font, textColor, justification, appearance.Width, appearance.Height,
                        0, borderLeft, borderRight, borderTop, borderBottom, appearance.Rotation, pageIdx, defaultAppearance, appearance.Font.Size == 0);
                }
                else if(appearance.Icon != null)
                {
                    // Any layout other than CaptionOnly draws nothing when there is no icon. The
                    // icon box defaults to the area inside the insets, and each positive IconSize
                    // dimension replaces its default.
                    bool drawText = true;
                    float iconx = 0;
                    float icony = 0;
                    float icnwidth = appearance.Width - borderLeft - borderRight;
                    float icnheight = appearance.Height - borderTop - borderBottom;
                    if (appearance.IconSize.Width > 0)
                    {
                        icnwidth = appearance.IconSize.Width;
                    }
                    if (appearance.IconSize.Height > 0)
                    {
                        icnheight = appearance.IconSize.Height;
                    }
                    float strwidth = appearance.Width;
                    float strheight = appearance.Height;
                    float textix = 0;
                    if (appearance.IconLayout == IconLayoutMode.IconOnly ||
                        appearance.IconLayout == IconLayoutMode.IconOverlay)
                    {
                        if (appearance.IconLayout == IconLayoutMode.IconOnly)
                        {
                            drawText = false;
                        }
                        // Centers the icon in the inner area. Width 100, height 40, insets 1 and a
                        // 20 by 20 icon give iconx = (98 - 20) / 2 + 1 = 40 and icony = (38 - 20)
                        // / 2 + 1 = 10. IconOverlay then draws the caption on top; IconOnly does
                        // not.
                        iconx = ((appearance.Width - borderLeft - borderRight) - icnwidth) / 2 + borderLeft;
                        icony = ((appearance.Height - borderTop - borderBottom) - icnheight) / 2 + borderTop;
                    }
                    if (appearance.IconLayout == IconLayoutMode.IconTop)
                    {
                        // IconTop reserves a caption band of 1.1 times the font size and centers
                        // the icon in the rest. With height 40, insets 1, font 10 and a 20 high
                        // icon, icony = (40 - 11 - 2 - 20) / 2 + 1 = 4.5. borderTop is zeroed for
                        // the caption call only after icony has used it.
                        strheight = appearance.Font.Size * 1.1f;
                        iconx = ((appearance.Width - borderLeft - borderRight) - icnwidth) / 2 + borderLeft;
                        icony = ((appearance.Height - strheight- borderTop - borderBottom) - icnheight) / 2 + borderTop;
                        borderTop = 0;
                    }
                    if (appearance.IconLayout == IconLayoutMode.IconBottom)
                    {
                        strheight = appearance.Font.Size * 1.1f;
                        iconx = ((appearance.Width - borderLeft - borderRight) - icnwidth) / 2 + borderLeft;
                        // IconBottom shifts the icon down by one font size. The caption call gets
                        // borderBottom = Height - FontSize, so a 40 high box with font 10 gives
                        // 30.
                        icony = ((appearance.Height - strheight - borderTop - borderBottom) - icnheight) / 2 + appearance.Font.Size + borderTop;
                        borderTop = 0;
                        borderBottom = appearance.Height - appearance.Font.Size;
                    }
                    if (appearance.IconLayout == IconLayoutMode.IconLeft)
                    {
                        // IconLeft centers icon and caption as a group: the caption width is
                        // measured plus 2, the icon starts at half the leftover width, and text
                        // begins 2 units after the icon. Width 100, a 20 wide icon and a 30 wide
                        // caption give strSize 32, iconx 24, textix 46 and strwidth 54; insets are
                        // not subtracted here.
                        float strSize = appearance.Font.MeasureString(appearance.Caption) + 2;
                        iconx = ((appearance.Width - icnwidth - strSize)) / 2;
                        icony = ((appearance.Height - borderTop - borderBottom) - icnheight) / 2 + borderTop;

                        textix = iconx + icnwidth + 2;
                        strwidth = appearance.Width - textix;
                    }
                    if (appearance.IconLayout == IconLayoutMode.IconRight)
                    {
                        float strSize = appearance.Font.MeasureString(appearance.Caption) + 2;
                        // IconRight puts the caption first: the same numbers give iconx = 24 + 32
                        // + 2 = 58 and a caption width of 56 starting at textix 0.
                        iconx = ((appearance.Width - icnwidth - strSize)) / 2 + strSize + 2;
                        icony = ((appearance.Height - borderTop - borderBottom) - icnheight) / 2 + borderTop;

                        strwidth = iconx - 2;
                    }
                    // The icon is drawn before the caption, so in IconOverlay the text lies over
                    // it.
                    appearance.Canvas.DrawFormXObject(appearance.Icon, iconx, icony, icnwidth, icnheight);
                    if (drawText)
                    {
                        appearance.Canvas.pdf4net_symbol00001(appearance.Caption, appearance.Font, textColor, justification, strwidth, strheight,
                          textix, borderLeft, borderRight, borderTop, borderBottom, appearance.Rotation, pageIdx, defaultAppearance, false);

                    }
                    // After drawing, the icon is also passed to pdf4net_symbol00002 on the canvas
                    // reached through the appearance; only this icon branch does so.
                    appearance.pdf4net_symbol00001().pdf4net_symbol00001().Canvas.pdf4net_symbol00002(appearance.Icon);
                }
            }
        }


        /// <summary>
        /// Draws the XFA image field's picture in place of the regular appearance content. When the
        /// field holds no image bytes nothing is drawn, and because DrawField returns after this
        /// call, none of its other drawing runs.
        /// </summary>
        private void DrawXMLFormImageEdit(PDFPushbuttonAppearance appearance, XFAImageEditField imageField)
        {
            byte[] imageContent = imageField.pdf4net_symbol00001();
            if (imageContent != null)
            {
                System.IO.MemoryStream memstream = new MemoryStream(imageContent);
                // The stored bytes are decoded with System.Drawing and re-encoded as JPEG, so any
                // format Image.FromStream reads reaches PDFImage as JPEG data declared with 24
                // bits.
                Bitmap bmp = (Bitmap)Image.FromStream(memstream);
                System.IO.MemoryStream ms = new MemoryStream();
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);

                
                // Clipping to the appearance box applies to every aspect mode except Actual, whose
                // size comes from the bitmap's resolution and can exceed the box. The clip is
                // reset at the end under the same condition.
                if (imageField.ImageAspect != XFAImageAspect.Actual)
                {
                    PDFRectangle area = new PDFRectangle(null, null, 0, 0, appearance.Width, appearance.Height, 0);
                    appearance.Canvas.SetClipRegion(area);
                }

                // The image starts at the origin sized to the appearance; KeepBoth is the default
                // mode and the branches below override it.
                PDFImage image = new PDFImage(ms.ToArray(), 0, bmp.Width, bmp.Height, 24, 0, 0, appearance.Width, appearance.Height, 0);
                image.KeepAspectRatio = KeepAspectRatio.KeepBoth;
                if (imageField.ImageAspect == XFAImageAspect.None)
                {
                    image.KeepAspectRatio = KeepAspectRatio.KeepNone;
                }
                else if (imageField.ImageAspect == XFAImageAspect.Actual)
                {
                    // Actual converts pixels to points at 72 per inch using the bitmap's
                    // resolution, falling back to 96 when it reads 0. A 192 pixel wide image at 96
                    // dpi becomes 72 * 192 / 96 = 144 points.
                    float hRes = bmp.HorizontalResolution;
                    if (hRes == 0)
                    {
                        hRes = 96;
                    }
                    float vRes = bmp.VerticalResolution;
                    if (vRes == 0)
                    {
                        vRes = 96;
                    }
                    image.Width = 72 * bmp.Width / hRes;
                    image.Height = 72 * bmp.Height / vRes;
                    image.KeepAspectRatio = KeepAspectRatio.KeepNone;
                }
                else if (imageField.ImageAspect == XFAImageAspect.Width)
                {
                    image.KeepAspectRatio = KeepAspectRatio.KeepWidth;
                }
                else if (imageField.ImageAspect == XFAImageAspect.Height)
                {
                    image.KeepAspectRatio = KeepAspectRatio.KeepHeight;
                }
                // After the canvas takes the image, the image's pdf4net_symbol00001 result gets
                // the pixel width-to-height ratio (400 by 200 gives 2). That result is then added
                // to two collections, one reached through the appearance and one on the document.
                appearance.Canvas.pdf4net_symbol00006(image);
                image.pdf4net_symbol00001().pdf4net_symbol00001((float)bmp.Width / (float)bmp.Height);
                appearance.pdf4net_symbol00001().pdf4net_symbol00001().pdf4net_symbol00002().Add(image.pdf4net_symbol00001());
                appearance.pdf4net_symbol00001().pdf4net_symbol00001().Document.pdf4net_symbol00001().Add(image.pdf4net_symbol00001());
                // The streams and bitmap are released only after the image was built from
                // ms.ToArray(), which copies the bytes, so the PDFImage does not depend on them.
                ms.Close();
                ms = null;
                bmp.Dispose();
                memstream.Close();
                memstream = null;
                imageContent = null;

                if (imageField.ImageAspect != XFAImageAspect.Actual)
                {
                    appearance.Canvas.ResetClipRegion();
                }
            }
        }
        #endregion
	}
}
