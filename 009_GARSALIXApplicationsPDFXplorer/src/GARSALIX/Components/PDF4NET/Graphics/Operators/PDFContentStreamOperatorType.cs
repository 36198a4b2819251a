namespace GARSALIX.Components.PDF4NET.Graphics.Operators
{
    /// <summary>
    /// Specifies the type of the content stream operator.
    /// </summary>
    public enum PDFContentStreamOperatorType
    {
        /// <summary>
        /// Lower-case and upper-case pairs such as b/B, f/F and g/G differ by 32, because only the
        /// letter's case bit changes.
        /// </summary>
        CloseFillNonZeroStroke = 98,
        FillNonZeroStroke = 66,
        CloseFillEvenOddStroke = 25130,
        FillEvenOddStroke = 16938,
        BeginMarkedContentPropertyList = 4342851,
        BeginImage = 16969,
        BeginMarkedContent = 4345155,
        BeginText = 16980,
        BeginCompatibilitySection = 16984,
        CCurveTo = 99,
        ConcatenateMatrix = 25453,
        SetFillColorSpace = 25459,
        SetStrokeColorSpace = 17235,
        SetLineDashPattern = 100,
        SetType3GlyphWidth = 25648,
        SetType3GlyphWidthAndBoundingBox = 25649,
        DisplayXObject = 17519,
        DefineMarkedContentPropertyList = 17488,
        EndImage = 17737,
        EndMarkedContent = 4541763,
        EndText = 17748,
        EndCompatibilitySection = 17752,
        FillNonZero = 102,
        /// <summary>
        /// "F" is the same fill as "f", which is why it gets a separate member with the suffix 2.
        /// </summary>
        FillNonZero2 = 70,
        FillOddEven = 26154,
        SetGrayFill = 103,
        SetGrayStroke = 71,
        SetGraphicsState = 26483,
        CloseSubpath = 104,
        SetFlatnessTolerance = 105,
        BeginImageData = 18756,
        SetLineJoin = 106,
        SetLineCap = 74,
        SetCmykFill = 107,
        SetCmykStroke = 75,
        LineTo = 108,
        MoveTo = 109,
        SetMiterLimit = 77,
        DefineMarkedContent = 19792,
        EndPath = 110,
        SaveGraphicsState = 113,
        /// <summary>
        /// 29041 is two bytes, so this member differs from SaveGraphicsState (113, a single "q")
        /// even though the names match.
        /// </summary>
        SaveGraphicsState2 = 29041,
        RestoreGraphicsState = 81,
        Rectangle = 29285,
        SetRgbFill = 29287,
        SetRgbStroke = 21063,
        SetRenderingIntent = 29289,
        CloseStroke = 115,
        Stroke = 83,
        SetFillColor = 29539,
        SetStrokeColor = 21315,
        /// <summary>
        /// Three-byte value, so it is larger than any two-byte operator. Code must not assume every
        /// operator fits in 16 bits.
        /// </summary>
        SetFillColorN = 7562094,
        SetStrokeColorN = 5456718,
        SetShading = 29544,
        /// <summary>
        /// The low byte is 42, which is "*".
        /// </summary>
        MoveStartNextTextLine = 21546,
        SetCharacterSpacing = 21603,
        MoveTextPosition = 21604,
        MoveTextPositionSetLeading = 21572,
        SetTextFontAndSize = 21606,
        ShowText = 21610,
        ShowText2 = 21578,
        SetTextLeading = 21580,
        SetTextMatrix = 21613,
        SetTextRendering = 21618,
        SetTextRise = 21619,
        SetWordSpacing = 21623,
        SetTextHorizontalScaling = 21626,
        VCurveTo = 118,
        SetLineWidth = 119,
        SetClipNonZero = 87,
        SetClipEvenOdd = 22314,
        YCurveTo = 121,
        /// <summary>
        /// Single-byte values for quote-style text operators. 39 and 34 are the apostrophe and
        /// double-quote characters.
        /// </summary>
        ShowText3 = 39,
        ShowText4 = 34,
    }
}
