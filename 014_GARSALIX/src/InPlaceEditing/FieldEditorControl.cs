/*
 * Serves as the base control for in-place PDF form field editors. It holds the widget, zoom,
 * rotations, size, border and font that subclasses read while painting. SetFieldWidget stores the
 * widget and then calls the OnWidgetAssigned hook, where subclasses read the widget's settings. A
 * Tab key press is caught before WinForms focus handling and sent to the OnTabNavigate hook with
 * its Shift state. CreateFontResource resolves the widget's /DA font through the /Parent chain and
 * /DR resources, and falls back to a Helvetica dictionary when none is found.
 */
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.PDFEngine;
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfFonts;
using AnnotationAppearance;

namespace InPlaceEditing
{
    internal class FieldEditorControl : Control
    {


        /// <summary>
        /// Set only through SetFontResource; a subclass sets it in OnWidgetAssigned from
        /// CreateFontResource.
        /// </summary>
        private PdfFont m_font;
    

        #region Private Variables

        private PDFFieldWidget m_fieldWidget;
        /// <summary>
        /// Returned by GetScaleFactor. It starts at 1 and multiplies the bitmap DPI in the
        /// drop-down's rendering.
        /// </summary>
        private Double m_zoom;
        /// <summary>
        /// Rotation of the widget; GetEffectiveRotation subtracts it from m_grotation, the page
        /// rotation.
        /// </summary>
        private Int32 m_rotation;
        private Int32 m_grotation;
        private Double m_fontSize;
        private Matrix m_formMatrix;
        /// <summary>
        /// Size in the widget rectangle's units, with width and height swapped for rotated widgets.
        /// It is kept apart from the Control's pixel Size.
        /// </summary>
        private SizeF m_controlSize;
        private Double m_borderWidth;
        private Color m_borderColor;
        private Double m_dpiFactor;
        private PDFPageView m_pageView;
        #endregion

        #region Public Constructors

        public FieldEditorControl()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer means OnPaint alone
            // draws the control, double-buffered, with no separate background erase. Selectable
            // lets the control take focus.
            SetStyle(ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            m_zoom = 1;   // initial zoom factor
            m_fontSize = 10;  // initial font size
            m_formMatrix = new Matrix();
        }

        #endregion

        #region Public Methods

        [System.Runtime.CompilerServices.SpecialName]
        internal PdfFont GetFontResource()
        {
            return m_font;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal void SetFontResource(PdfFont font)
        {
            m_font = font;
        }

        public PDFFieldWidget FieldWidget
        {
            get
            {
                return m_fieldWidget;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetFieldWidget(PDFFieldWidget fieldWidget)
        {
            m_fieldWidget = fieldWidget;
            // The widget is stored before the hook runs, so an override can read FieldWidget. The
            // hook runs again on every call.
            OnWidgetAssigned();
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Double GetScaleFactor()
        {
            return m_zoom;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetScaleFactor(Double value)
        {
            m_zoom = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Int32 GetRotation()
        {
            return m_rotation;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetRotation(Int32 value)
        {
            m_rotation = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetPageRotation(Int32 value)
        {
            m_grotation = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Int32 GetEffectiveRotation()
        {
            int iRotation = 0;
            // Page rotation minus widget rotation, with negative results wrapped by adding 360.
            // For example, page 0 and widget 90 give −90, which becomes 270, and page 90 and
            // widget 0 give 90.
            iRotation = m_grotation - m_rotation;
            if (iRotation < 0)
            {
                return 360 + (m_grotation - m_rotation);
            }

            return m_grotation - m_rotation;
        }

        ///<summary>Gets the form font size</summary>
        public Double FontSize
        {
            get
            {
                return m_fontSize;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetFontSize(Double value)
        {
            m_fontSize = value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetMatrix(Matrix matrix)
        {
            m_formMatrix = matrix;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public SizeF GetSize()
        {
            return m_controlSize;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetSize(SizeF size)
        {
            m_controlSize = size;
        }

        ///<summary>Get or set form border width</summary>
        public Double BorderWidth
        {
            get
            {
                return m_borderWidth;
            }
            set
            {
                m_borderWidth = value;
            }
        }

        ///<summary>Get or set form border color</summary>
        public Color BorderColor
        {
            get
            {
                return m_borderColor;
            }
            set
            {
                m_borderColor = value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Double GetPageZoom()
        {
            return m_dpiFactor;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void SetPageZoom(Double value)
        {
            m_dpiFactor = value;
        }

        internal PDFPageView PageView
        {
            get
            {
                return m_pageView;
            }
            set
            {
                m_pageView = value;
            }
        }

        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Tab, with or without Shift, goes to OnTabNavigate. Marking it as an input key
                // stops WinForms from moving focus itself.
                OnTabNavigate(e.Shift);
                e.IsInputKey = true;
            }
            else
            {
                base.OnPreviewKeyDown(e);
            }
        }

        protected virtual void OnTabNavigate(bool shift)
        {
        }

        protected virtual void OnWidgetAssigned()
        {
        }

        #endregion

        #region Private Methods

        protected PdfFont CreateFontResource(PDFCosObject widgetObject)
        {
            PdfFont font = null;

            PDFCosObject t = widgetObject;
            String dictFont = "";

            // looking for the default appearance string
            while (dictFont == "")
            {
                // Reads /DA and then steps to /Parent, stopping at the first non-empty string or
                // at the top of the chain.
                dictFont = t.Dictionary.GetText("/DA", "");
                t = t.Dictionary.GetCosObject("/Parent", null);
                if (t == null)
                    break;
            }

            double fontSize = 0;
            String fontName = "";

            if (dictFont != "")
            {
                String[] da = dictFont.Split((Char[])null, StringSplitOptions.RemoveEmptyEntries);

                //Find the last "Tf" operator
                int tfOperatorID = da.Length - 1;

                // Scans back to the last Tf token. In "/Helv 0 Tf 0 g" it stops at index 2, so the
                // name is "/Helv" and the size is "0". A Tf with fewer than two tokens before it
                // leaves the name empty.
                for (; tfOperatorID >= 0 && da[tfOperatorID] != "Tf"; tfOperatorID--) ;
                
                if (tfOperatorID >= 0)
                {
                    //Get font name and size
                    if (tfOperatorID >= 2)
                        fontName = da[tfOperatorID - 2];

                    if (tfOperatorID >= 1)
                        Double.TryParse(da[tfOperatorID - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fontSize);
                    
                }
            }

            PDFCosObject fontObject = null;
            t = widgetObject;


            // looking for the font in the resource dictionary
            while (fontName.Length > 0)
            {
                PDFDictionary defaultResources = t.Dictionary.GetDictionary("/DR", null);
                if (defaultResources != null)
                {
                    PDFDictionary fonts = defaultResources.GetDictionary("/Font", null);
                    if (fonts != null)
                        fontObject = fonts.GetCosObject(fontName, null);
                }

                if (fontObject != null)
                    break;

                t = t.Dictionary.GetCosObject("/Parent", null);
                if (t == null)
                    break;
            }

            if (fontObject == null)
            {
                // With no matching resource, a standard Type1 Helvetica dictionary in
                // WinAnsiEncoding is built in memory.
                fontObject = new PDFCosObject();
                fontObject.Dictionary.SetNameEntry("/Type", "/Font");
                fontObject.Dictionary.SetNameEntry("/Subtype", "/Type1");
                fontObject.Dictionary.SetNameEntry("/BaseFont", "/Helvetica");
                fontObject.Dictionary.SetNameEntry("/Encoding", "/WinAnsiEncoding");
            }

            String fontRef = fontObject.SourceObjectId.ToString();
            // Only a source id other than "0" is looked up in the document's object cache.
            // Otherwise, or when the cached entry is not a PdfFont, a font is created from the
            // dictionary.
            if (fontRef != "0")
                font = m_fieldWidget.Page.Document.GetEngineDocument().GetObjectCache()[fontRef] as PdfFont;
            if (font == null)
            {
                font = PdfFont.CreateOrNull(fontObject.Dictionary, true);
            }
            return font;
        }

        #endregion
    }
}
