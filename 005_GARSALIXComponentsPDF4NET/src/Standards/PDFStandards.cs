using System;

namespace GARSALIX.Components.PDF4NET.Standards
{
    /// <summary>
    /// PDF/A errors.
    /// </summary>
    public enum PDFAError
    {
        /// <summary>
        /// Invalid PDF/A document.
        /// </summary>
        InvalidPDFADocument,

        #region Document

        /// <summary>
        /// Document attachments are not allowed.
        /// </summary>
        DocumentAttachmentsAreNotAllowed,

        /// <summary>
        /// Optional content is not allowed.
        /// </summary>
        OptionalContentIsNotAllowed,

        /// <summary>
        /// %AdditionalActions are not allowed.
        /// </summary>
        DocumentAdditionalActionsAreNotAllowed,

        /// <summary>
        /// OpenAction must not use JavaScript actions.
        /// </summary>
        DocumentOpenActionTypeIsNotAllowed,

        /// <summary>
        /// Document metadata is missing.
        /// </summary>
        DocumentMetadataIsMissing,

        /// <summary>
        /// AcroForm dictionary must not contain NeedAppearances key.
        /// </summary>
        DocumentAcroFormNeedAppearancesKeyIsNotAllowed,

        #endregion

        #region Field widgets

        /// <summary>
        /// A-keys of field widget annotations must not use JavaScript actions.
        /// </summary>
        FieldWidgetActionIsNotAllowed,

        /// <summary>
        /// AA keys of field widget annotations are not allowed.
        /// </summary>
        FieldWidgetAdditionalActionsAreNotAllowed,

        /// <summary>
        /// Widget annotation for field should always include an appearance at AP/N key for all visible field widgets.
        /// </summary>
        FieldWidgetAppearanceIsMissing,

        #endregion

        #region Fields

        /// <summary>
        /// AA keys of fields are not allowed.
        /// </summary>
        FieldAdditionalActionsAreNotAllowed,

        #endregion

        #region Annotations

        /// <summary>
        /// Annotation subtype shall not be Popup, Sound or Movie.
        /// </summary>
        AnnotationTypeIsNotAllowed,

        /// <summary>
        /// %AdditionalActions are not allowed.
        /// </summary>
        AnnotationAdditionalActionsAreNotAllowed,

        /// <summary>
        /// Annotation shall not include a CA key or include a CA key with a value of 1.
        /// </summary>
        AnnotationOpacityIsNotAllowed,

        /// <summary>
        /// Annotation shall include an F key.
        /// </summary>
        AnnotationFKeyIsMissing,

        /// <summary>
        /// Annotation shall not be visible even if case of appropriate viewing agent.
        /// </summary>
        AnnotationIsNotVisible,

        /// <summary>
        /// Annotation shall not be hidden even if case of appropriate viewing agent.
        /// </summary>
        AnnotationIsHidden,

        /// <summary>
        /// Annotation shall be printable.
        /// </summary>
        AnnotationIsNotPrintable,

        /// <summary>
        /// Text annotation shall shall not be displayed at same zoom level regardless of viewing agent zoom magnification.
        /// </summary>
        TextAnnotationCanBeZoomed,

        /// <summary>
        /// Text annotation shall not be displayed at same rotation regardless of viewing agent rotation setting.
        /// </summary>
        TextAnnotationCanBeRotated,

        /// <summary>
        /// Value of color key shall not be an array (defined in DeviceN, Separation or ICC based color spaces) or an array of four numbers (defined in DeviceCMYK color space).
        /// </summary>
        AnnotationColorIsNotRgb,

        /// <summary>
        /// Value of interior color key shall not be an array (defined in DeviceN, Separation or ICC based color spaces) or an array of four numbers (defined in DeviceCMYK color space).
        /// </summary>
        AnnotationInteriorColorIsNotRgb,

        /// <summary>
        /// AP shall include N key.
        /// </summary>
        AnnotationNormalAppearanceIsMissing,

        /// <summary>
        /// AP-key is not allowed.
        /// </summary>
        AnnotationAppearancesAreNotAllowed,

        /// <summary>
        /// Appearance of annotation does not render correctly.
        /// </summary>
        AnnotationAppearanceIsInvalid,

        /// <summary>
        /// A-keys of annotations must not use JavaScript actions.
        /// </summary>
        AnnotationActionTypeIsNotAllowed,

        #endregion

        #region Graphics

        /// <summary>
        /// XObject shall not have a SMask key.
        /// </summary>
        XObjectSoftMaskIsNotAllowed,

        /// <summary>
        /// XObject shall not have a dictionary as Group key.
        /// </summary>
        XObjectTransparencyGroupIsNotAllowed,

        /// <summary>
        /// ExtGState shall not have an SMask key.
        /// </summary>
        ExtendedGraphicStateSoftMaskIsNotAllowed,

        /// <summary>
        /// ExtGState shall either omit BM key or have value Normal or Compatible.
        /// </summary>
        ExtendedGraphicStateBlendModeIsNotAllowed,

        /// <summary>
        /// ExtGState shall not have a CA or ca key with a value less than 1.
        /// </summary>
        ExtendedGraphicStateAlphaChannelIsNotAllowed,

        /// <summary>
        /// ExtGState dictionary shall either omit TR key or have value Identity.
        /// </summary>
        ExtendedGraphicStateTRKeyIsNotAllowed,

        /// <summary>
        /// ExtGState dictionary shall either omit TR2 key or have value Identity or Default.
        /// </summary>
        ExtendedGraphicStateTR2KeyIsNotAllowed,

        /// <summary>
        /// ExtGState dictionary shall either omit RI key or have value of RelativeColorimetric.
        /// </summary>
        ExtendedGraphicStateRenderingIntentIsNotAllowed,

        /// <summary>
        /// Image shall not have an Alternates key with a value of a do dictionary.
        /// </summary>
        ImageAlternatesKeyIsNotAllowed,

        /// <summary>
        /// Image shall not have an OPI key with a value of a do dictionary.
        /// </summary>
        ImageOPIKeyIsNotAllowed,

        /// <summary>
        /// In image dictionary value of Interpolate key shall not be true.
        /// </summary>
        ImageInterpolateKeyIsNotAllowed,

        /// <summary>
        /// RI shall either not have the RI key or have a value of RelativeColorimetric.
        /// </summary>
        ImageRenderingIntentIsNotAllowed,

        /// <summary>
        /// All XObjects with their Subtype Key value of Image or Form must not have their OPI key.
        /// </summary>
        XObjectOPIKeyIsNotAllowed,

        /// <summary>
        /// All XObjects with their Subtype Key value of Image, Form, or PS must not have their Subtype2 key.
        /// </summary>
        XObjectSubtype2KeyIsNotAllowed,

        /// <summary>
        /// XObject shall not have a PS key.
        /// </summary>
        XObjectPSKeyIsNotAllowed,

        /// <summary>
        /// XObject dictionary shall not contain Ref key.
        /// </summary>
        XObjectRefKeyIsNotAllowed,

        /// <summary>
        /// Form dictionary value of Subtype2 key shall not be PS.
        /// </summary>
        PostScriptFormXObjectIsNotAllowed,

        #endregion

        #region Fonts

        /// <summary>
        /// All fonts must be embedded. An exception is that the standard 14 fonts may be used without embedding, so long as they follow all other embedding rules.
        /// </summary>
        StandardPDFFontIsNotAllowed,

        /// <summary>
        /// In a Type 1 font all the glyphs that are used for rendering shall be embedded.
        /// </summary>
        Type1FontIsNotEmbedded,

        /// <summary>
        /// In a TrueType font all the glyphs that are used for rendering shall be embedded.
        /// </summary>
        TrueTypeFontIsNotEmbedded,

        /// <summary>
        /// All glyphs used for rendering in fonts classified by Type 0 fonts shall be embedded.
        /// </summary>
        Type0FontIsNotEmbedded,

        #endregion

        #region Device color spaces

        /// <summary>
        /// Document shall use only device independent color spaces or DeviceRGB or DeviceCMYK or ICCBased color spaces based on RGB or CMYK.
        /// </summary>
        RgbCmykMixIsNotAllowed,

        /// <summary>
        /// Output intent is not identical to device RGB color space in PDF.
        /// </summary>
        RgbOutputProfileDoesNotMatchDocumentContent,

        /// <summary>
        /// Output intent is not identical to device CMYK color space in PDF.
        /// </summary>
        CmykOutputProfileDoesNotMatchDocumentContent,

        #endregion
    }

    /// <summary>
    /// PDF/A format.
    /// </summary>
    public enum PDFAFormat
    {
        /// <summary>
        /// PDF/A-1b is based on PDF version 1.4 and covers only basic preservation of the visual appearance of documents.
        /// </summary>
        PDFA1b = 0,

        /// <summary>
        /// PDF/A-2a is based on PDF version 1.7 with level A conformance. The 'a' part of a PDF/A-2a file means it is PDF/A-2a level compliant in regard to accessibility, tagged PDF and natural language.
        /// </summary>
        PDFA2a,

        /// <summary>
        /// PDF/A-2b is based on PDF version 1.7 with level B conformance. The 'b' part of a PDF/A-2b file means it is simply PDF/A-2b level compliant.
        /// </summary>
        PDFA2b,

        /// <summary>
        /// PDF/A-2u is based on PDF version 1.7 with level U conformance. The 'u' part of a PDF/A-2u file means it is PDF/A-2u level compliant in regard to Unicode text mapping.
        /// </summary>
        PDFA2u,

        /// <summary>
        /// PDF/A-3a is based on PDF version 1.7 with level A conformance. With PDF/A-3, files of any type (including proprietary formats) can be embedded in a PDF file.
        /// </summary>
        PDFA3a,

        /// <summary>
        /// PDF/A-3b is based on PDF version 1.7 with level B conformance. With PDF/A-3, files of any type (including proprietary formats) can be embedded in a PDF file.
        /// </summary>
        PDFA3b,

        /// <summary>
        /// PDF/A-3u is based on PDF version 1.7 with level U conformance. With PDF/A-3, files of any type (including proprietary formats) can be embedded in a PDF file.
        /// </summary>
        PDFA3u
    }
    /// <summary>
    /// PDF/UA format.
    /// </summary>
    public enum PDFUAFormat
    {
        /// <summary>
        /// PDF/UA-1 is based on PDF version 1.7.
        /// </summary>
        PDFUA1


    }
}
