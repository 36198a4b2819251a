/*
 * Models a push button widget annotation that stores its normal, rollover and down appearances in
 * /AP under /N, /R and /D. Its caption lives in /MK /CA, its highlight mode in /H and its
 * alignment in /Q of the annotation dictionary. Setting Caption or Align calls CreateAppearance,
 * which rebuilds the normal appearance and redraws any existing rollover and down appearances
 * through CreateSubappearance. Each of these is sized from the widget rectangle and given the
 * widget matrix, background and border. It is then clipped to the border's inner rectangle and
 * receives one line of caption text written as raw content stream operators. WriteForSave reloads
 * the three appearance fields from /AP after the base save step.
 */
using System;
using App.Pdf.PageMerging;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Collections.Generic;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using GARSALIX.Components.EvmeLix.Annotations;
using System.Globalization;
using Annotations.Handles;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents a push button widget field.
    /// </summary>
    public class PDFPushButtonWidget : PDFFieldWidget
    {
        /// <summary>
        /// Rollover appearance, mirrored under /R in /AP by its setter and reloaded from there in
        /// WriteForSave.
        /// </summary>
        private PDFAnnotationAppearance _rolloverAppearance;
        /// <summary>
        /// Pressed-state appearance, mirrored under /D in /AP the same way.
        /// </summary>
        private PDFAnnotationAppearance _downAppearance;

        public PDFPushButtonWidget()
            : base()
        {
        }

        internal PDFPushButtonWidget(PDFCosObject pdfcosObject)
            : base(pdfcosObject)
        {
        }

        public override PDFRectangle PDFRectangle
        {
            get
            {
                return base.PDFRectangle;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");

                // The old rectangle is read before /Rect is overwritten so a size change can be
                // detected afterwards.
                PDFRectangle oldRectangle = this.PDFRectangle;

                double tmp;
                // Corners are swapped so the lower-left values are the smaller ones; e.g. LLX 200
                // and URX 100 become LLX 100 and URX 200. The passed rectangle object itself is
                // modified.
                if (value.LLX > value.URX)
                {
                    tmp = value.LLX;
                    value.LLX = value.URX;
                    value.URX = tmp;
                }
                if (value.LLY > value.URY)
                {
                    tmp = value.LLY;
                    value.LLY = value.URY;
                    value.URY = tmp;
                }

                GetAnnotationDictionary()["/Rect"] = value.RawRectArray;

                // Only a change in width or height marks the appearance as affected; moving the
                // rectangle at the same size does not.
                bool bAffectsAppearance = oldRectangle.Width != value.Width || oldRectangle.Height != value.Height;

                this.NotifyPropertyChanged("PDFRectangle", bAffectsAppearance);
            }
        }

        public PDFAnnotationAppearance RolloverAppearance
        {
            get
            {
                return _rolloverAppearance;
            }
            set
            {
                // Assigning the same reference does nothing, so /AP is not touched.
                if (_rolloverAppearance != value)
                {
                    _rolloverAppearance = value;

                    if (_rolloverAppearance != null)
                    {
                        // /AP is created on demand the first time a rollover appearance is
                        // attached.
                        PDFDictionary apDict = GetAnnotationDictionary().GetDictionary("/AP", null);
                        if (apDict == null)
                        {
                            apDict = new PDFDictionary();
                            GetAnnotationDictionary().SetDictionary("/AP", apDict);
                        }
                        apDict.SetCosObject("/R", _rolloverAppearance.GetCosObject());
                    }
                    else
                    {
                        PDFDictionary apDict = GetAnnotationDictionary().GetDictionary("/AP", null);
                        if (apDict != null)
                        {
                            // Clearing the rollover removes /R and drops /AP entirely once it is
                            // empty, so no empty appearance dictionary is left behind.
                            apDict.RemoveEntry("/R");
                            if (apDict.Count == 0)
                                GetAnnotationDictionary().RemoveEntry("/AP");
                        }
                    }
                }
            }
        }

        public PDFAnnotationAppearance DownAppearance
        {
            get
            {
                return _downAppearance;
            }
            set
            {
                // Same reference check as the rollover setter; /AP is created or emptied and
                // removed in the same way for /D.
                if (_downAppearance != value)
                {
                    _downAppearance = value;

                    if (_downAppearance != null)
                    {
                        PDFDictionary apDict = GetAnnotationDictionary().GetDictionary("/AP", null);
                        if (apDict == null)
                        {
                            apDict = new PDFDictionary();
                            GetAnnotationDictionary().SetDictionary("/AP", apDict);
                        }
                        apDict.SetCosObject("/D", _downAppearance.GetCosObject());
                    }
                    else
                    {
                        PDFDictionary apDict = GetAnnotationDictionary().GetDictionary("/AP", null);
                        if (apDict != null)
                        {
                            apDict.RemoveEntry("/D");
                            if (apDict.Count == 0)
                                GetAnnotationDictionary().RemoveEntry("/AP");
                        }
                    }
                }
            }
        }

        public PDFPushButtonHighlightMode HighlightMode
        {
            get
            {
                PDFPushButtonHighlightMode pdfPushButtonHighlightMode = PDFPushButtonHighlightMode.None;
                // A missing /H yields "" and, like /N or any unknown name, maps to None.
                string highlightMode = GetAnnotationDictionary().GetText("/H", "");
                switch (highlightMode)
                {
                    case "/N":
                        pdfPushButtonHighlightMode = PDFPushButtonHighlightMode.None;
                        break;
                    case "/I":
                        pdfPushButtonHighlightMode = PDFPushButtonHighlightMode.Invert;
                        break;
                    case "/O":
                        pdfPushButtonHighlightMode = PDFPushButtonHighlightMode.Outline;
                        break;
                    case "/P":
                        pdfPushButtonHighlightMode = PDFPushButtonHighlightMode.Push;
                        break;
                }
                return pdfPushButtonHighlightMode;
            }
            set
            {
                // The name is built from the first letter of the enum member, so None, Invert,
                // Outline and Push become /N, /I, /O and /P; the members' first letters must stay
                // the PDF letters.
                GetAnnotationDictionary().SetNameEntry("/H", "/" + value.ToString().Substring(0,1));
            }
        }

        /// <summary>
        /// Gets or sets the caption text that is shown for the widget.
        /// </summary>
        public string Caption
        {
            get
            {
                string captionText = "";
                PDFDictionary mkDict = GetAnnotationDictionary().GetDictionary("/MK", null);
                if (mkDict != null)
                {
                    captionText = mkDict.GetText("/CA", "");
                }
                return captionText;
            }
            set
            {
                // A null or empty caption removes /CA, and /MK too once nothing else is left in
                // it, instead of storing an empty string.
                if (!String.IsNullOrEmpty(value))
                {
                    PDFDictionary mkDict = GetAnnotationDictionary().GetDictionary("/MK", null);
                    if (mkDict == null)
                    {
                        mkDict = new PDFDictionary();
                        GetAnnotationDictionary().SetDictionary("/MK", mkDict);
                    }

                    mkDict.SetString("/CA", value);
                }
                else
                {
                    PDFDictionary mkDict = GetAnnotationDictionary().GetDictionary("/MK", null);
                    if (mkDict != null)
                    {
                        mkDict.RemoveEntry("/CA");

                        if (mkDict.Count == 0)
                            GetAnnotationDictionary().RemoveEntry("/MK");
                    }
                }
                // The appearance is rebuilt on every assignment, even when the caption is
                // unchanged.
                CreateAppearance();
            }
        }

        public PDFFieldTextAlign Align
        {
            get
            {
                // Without /Q the button reports Center, while the text box widget falls back to
                // the field's own /Q.
                return (PDFFieldTextAlign)GetAnnotationDictionary().GetInt("/Q", (int)PDFFieldTextAlign.Center);
            }
            set
            {
                // Compared against the current effective value, so setting Center on a button with
                // no /Q writes nothing and triggers no rebuild.
                if (value != this.Align)
                {
                    GetAnnotationDictionary().SetInt("/Q", (int)value);
                    this.CreateAppearance();
                }
            }
        }

        internal override void WriteForSave()
        {
            base.WriteForSave();

            // Wraps whatever cos objects /AP holds after the base step so the cached appearance
            // fields match the dictionary; an entry that is missing leaves the previous field
            // value in place.
            PDFDictionary apDict = GetAnnotationDictionary().GetDictionary("/AP", null);
            if (apDict != null)
            {
                PDFCosObject normalApperance = apDict.GetCosObject("/N", null);
                if (normalApperance != null)
                {
                    appearance = new PDFAnnotationAppearance(normalApperance);
                }

                PDFCosObject rolloverApperance = apDict.GetCosObject("/R", null);
                if (rolloverApperance != null)
                {
                    _rolloverAppearance = new PDFAnnotationAppearance(rolloverApperance);
                }

                PDFCosObject downApperance = apDict.GetCosObject("/D", null);
                if (downApperance != null)
                {
                    _downAppearance = new PDFAnnotationAppearance(downApperance);
                }
            }
        }

        internal override void CreateAppearance()
        {
            // The old normal appearance's cached rendering is cleared before the reference is
            // dropped.
            if (appearance != null)
            {
                appearance.GetCosObject().SetRenderedMetafile(null);
                appearance = null;
            }

            // Notification is switched off only around the Appearance assignment, so replacing the
            // object does not raise a change notice in the middle of the rebuild.
            enableAppearanceChangedNotification = false;
            this.Appearance = new PDFAnnotationAppearance();
            enableAppearanceChangedNotification = true;

            // The normal appearance is always rebuilt; rollover and down are only redrawn when
            // they already exist and are never created here.
            CreateSubappearance(appearance, "/N");


            if (_rolloverAppearance != null)
            {
                _rolloverAppearance.GetCosObject().SetRenderedMetafile(null);
                CreateSubappearance(_rolloverAppearance, "/R");
            }
            if (_downAppearance != null)
            {
                _downAppearance.GetCosObject().SetRenderedMetafile(null);
                CreateSubappearance(_downAppearance, "/D");
            }

        }

        private void CreateSubappearance(PDFAnnotationAppearance pdfAnnotationAppearance, string state)
        {
            // An empty widget rectangle leaves this appearance without new content.
            if (this.PDFRectangle.IsEmpty)
                return;

            PDFRectangle PDFRectangle = this.GetRectangle();

            // A non-positive width or height keeps the appearance's existing value.
            if (PDFRectangle.Width > 0)
                pdfAnnotationAppearance.Width = PDFRectangle.Width;
            if (PDFRectangle.Height > 0)
                pdfAnnotationAppearance.Height = PDFRectangle.Height;

            // The content is reset so repeated rebuilds do not append to the old operators.
            pdfAnnotationAppearance.GetContent().Reset();

            PDFArray matrixArray = this.GetMatrix();
            pdfAnnotationAppearance.GetCosObject().Dictionary.SetArray("/Matrix", matrixArray);

            this.DrawBackground(pdfAnnotationAppearance);

            // True is passed for the down state only. The returned inner rectangle becomes the
            // clip path for everything drawn after it.
            PDFRectangle vals = this.DrawBorder(pdfAnnotationAppearance, state == "/D");
            ContentOperators.AppendRectangle(pdfAnnotationAppearance.GetContent().GetCosObject().InternalStream, vals.LLX, vals.LLY, vals.Width, vals.Height, 0);
            ContentOperators.Clip(pdfAnnotationAppearance.GetContent().GetCosObject().InternalStream);

            string sCaption = Caption;

            if (Font != null && !String.IsNullOrEmpty(sCaption))
            {
                // The document value cache is passed only when the field belongs to a form.
                Dictionary<string, object> dicDoc = Field.Form == null ? null : Field.Form.Document.GetValueCache();
                PDFFontBase embeddedFont = PDFFontBase.ResolveFont(Font, sCaption, dicDoc);
                // Text is registered with the font only when resolution substituted another font
                // or the font is composite, which in PDF means it carries /DescendantFonts.
                if (embeddedFont != Font ||
                    embeddedFont.GetCosObject().Dictionary["/DescendantFonts"] != null)
                {
                    embeddedFont.RegisterText(sCaption);
                }

                PDFDictionary appResources = pdfAnnotationAppearance.GetCosObject().Dictionary.GetDictionary("/Resources", null);
                if (appResources == null)
                {
                    appResources = new PDFDictionary();
                    pdfAnnotationAppearance.GetCosObject().Dictionary.SetDictionary("/Resources", appResources);
                }
                // A fresh /Font dictionary replaces any earlier one, so the appearance resources
                // list only the resolved font.
                PDFDictionary appFontDict = new PDFDictionary();
                appResources.SetDictionary("/Font", appFontDict);
                appFontDict.SetCosObject(embeddedFont.FontName, embeddedFont.GetCosObject());

                PDFArray procSetArray = new PDFArray();
                procSetArray.Add(new PDFName("/PDF"));
                procSetArray.Add(new PDFName("/Text"));
                procSetArray.Add(new PDFName("/ImageC"));
                procSetArray.Add(new PDFName("/ImageB"));
                procSetArray.Add(new PDFName("/ImageI"));

                appResources.SetArray("/ProcSet", procSetArray);

                // BT opens a text object that the ET at the end closes; every text operator
                // written below must stay between them.
                FilterHelpers.WriteAsciiString(pdfAnnotationAppearance.GetContent().GetCosObject().InternalStream, "BT\n");

                string sAppearance = GetDefaultAppearance(embeddedFont, TextColor);

                // A font size of 0 becomes 10 and the appearance string is regenerated, so the Tf
                // operator is not given size 0.
                if (embeddedFont.Size == 0)
                {
                    embeddedFont.Size = 10;
                    sAppearance = GetDefaultAppearance(embeddedFont, TextColor);
                }

                FilterHelpers.WriteAsciiString(pdfAnnotationAppearance.GetContent().GetCosObject().InternalStream, sAppearance + "\n");

                // Centres the font ascent vertically; e.g. height 20 and ascent 8 give ty 6. A box
                // shorter than the ascent falls back to 1.
                double ty = (PDFRectangle.Height - embeddedFont.GetAscent()) / 2;
                if (ty < 0)
                    ty = 1;

                // This starting value survives only if Align matches none of the three cases
                // handled below.
                double tx = (PDFRectangle.Width - (vals.LLX + 2) - (vals.LLY + 2) - embeddedFont.MeasureString(sCaption)) / 2;

                switch (Align)
                {
                    case PDFFieldTextAlign.Left:
                        // Left alignment insets by twice the border's lower-left x, and by at
                        // least 2 points.
                        tx = Math.Max(vals.LLX * 2, 2);
                        break;
                    case PDFFieldTextAlign.Center:
                        // Centre alignment, e.g. width 100 and caption width 40 give tx 30.
                        tx = (PDFRectangle.Width - embeddedFont.MeasureString(sCaption)) / 2;
                        break;
                    case PDFFieldTextAlign.Right:
                        tx = PDFRectangle.Width - (vals.LLY + 2) - embeddedFont.MeasureString(sCaption);
                        break;
                }

                // The invariant culture keeps the decimal separator a period whatever the system
                // locale, as content stream syntax needs, with at most six decimals.
                string sPosition = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} Td\n", tx , ty);
                FilterHelpers.WriteAsciiString(pdfAnnotationAppearance.GetContent().GetCosObject().InternalStream, sPosition);
                // The font encodes the caption and the bytes go straight into the stream, followed
                // by Tj to show them.
                byte[] textBuff = embeddedFont.EncodeText(sCaption);
                pdfAnnotationAppearance.GetContent().GetCosObject().InternalStream.Write(textBuff, 0, textBuff.Length);
                FilterHelpers.WriteAsciiString(pdfAnnotationAppearance.GetContent().GetCosObject().InternalStream, " Tj\n");

                FilterHelpers.WriteAsciiString(pdfAnnotationAppearance.GetContent().GetCosObject().InternalStream, "ET\n");
            }
        }
    }
}
