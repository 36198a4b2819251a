using System;
namespace pdfrender4net_symbol03
{
    /// <summary>
    /// Same operator list as ContentOperator, but with EndOfStream added first. Every shared member
    /// therefore has a numeric value one higher, so never cast between the two enums.
    /// </summary>
    internal enum ParsedOperator
    {
        // End of stream
        EndOfStream,
        InvalidOp,
        /// <summary>
        /// Unknown Operator
        /// </summary>
        UnknownOp,

        // General Graphics States Operators
        /// <summary>
        /// End the path without filling or stroking
        /// </summary>
        n,

        /// <summary>
        /// Save Graphics State
        /// </summary>
        q,

        /// <summary>
        /// Restore Graphics State
        /// </summary>
        Q,

        /// <summary>
        /// Concat matrix to current transform matrix
        /// </summary>
        cm,

        /// <summary>
        /// Set parameters from graphics state parameter dictionary
        /// </summary>
        gs,

        // Special Graphics State Operators
        /// <summary>
        /// Set line width
        /// </summary>
        w,

        /// <summary>
        /// Set miter limit
        /// </summary>
        M,

        /// <summary>
        /// Set line cap style
        /// </summary>
        J,

        /// <summary>
        /// Set line join style
        /// </summary>
        j,

        /// <summary>
        /// Set dash pattern
        /// </summary>
        d,


        // Color operators

        /// <summary>
        /// Set color space for stroking ops
        /// </summary>
        CS,

        /// <summary>
        /// Set color space for nonstroking ops
        /// </summary>
        cs,

        /// <summary>
        /// Set stroking color
        /// </summary>
        RG,

        /// <summary>
        /// Set nonstroking color
        /// </summary>
        rg,

        /// <summary>
        /// Set CMYK stroking color
        /// </summary>
        K,

        /// <summary>
        /// Set CMYK nonstroking color
        /// </summary>
        k,

        /// <summary>
        /// Set gray level for stroking operations
        /// </summary>
        G,

        /// <summary>
        /// Set gray level for nonstroking operations
        /// </summary>
        g,

        /// <summary>
        /// Set color for stroking ops
        /// </summary>
        SC,

        /// <summary>
        /// Set color for stroking ops
        /// </summary>
        SCN,

        /// <summary>
        /// Set color for nonstroking ops
        /// </summary>
        sc,

        /// <summary>
        /// Set color for nonstroking ops
        /// </summary>
        scn,

        /// <summary>
        /// Paint a shading
        /// </summary>
        sh,

        // Path Construction Operators

        /// <summary>
        /// begin a new subpath
        /// </summary>
        m,

        /// <summary>
        /// Append a straight line segment subpath
        /// </summary>
        l,

        /// <summary>
        /// Append a cubic Bezier curve subpath
        /// </summary>
        c,

        /// <summary>
        /// Append a cubic Bezier curve subpath
        /// </summary>
        v,

        /// <summary>
        /// Append a cubic Bezier curve subpath
        /// </summary>
        y,

        /// <summary>
        /// Close the current subpath
        /// </summary>
        h,

        /// <summary>
        /// Append a rectangle to the current path as a complete subpath
        /// </summary>
        re,

        // External Object Related Operators

        /// <summary>
        /// Invokes a named xobject
        /// </summary>
        Do,

        // Inline Image Operators

        /// <summary>
        /// Begin inline image object
        /// </summary>
        BI,

        /// <summary>
        /// Begin inline image data
        /// </summary>
        ID,

        /// <summary>
        /// End an inline image
        /// </summary>
        EI,

        // Path Painting Operators

        /// <summary>
        /// Stroke the path
        /// </summary>
        S,

        /// <summary>
        /// close and stroke the path
        /// </summary>
        s,

        /// <summary>
        /// Fill the path, using  non zero winding number rule
        /// </summary>
        f,

        /// <summary>
        /// Fill the path, using even odd rule
        /// </summary>
        fStar,

        /// <summary>
        /// Fills and strokes the path, using non zero winding number rule
        /// </summary>
        B,

        /// <summary>
        /// Fills and strokes the path, using non zero winding number rule and then closes the path
        /// </summary>
        b,

        /// <summary>
        /// Fills and strokes the path, using  even odd rule
        /// </summary>
        BStar,

        /// <summary>
        /// Fills and strokes the path, using  even odd rule and then closes the path
        /// </summary>
        bStar,

        // CLipping Path Operators

        /// <summary>
        /// Modified current clip path by intersecting it with current path, using nonzero winding rule
        /// </summary>
        W,

        /// <summary>
        /// Modified current clip path by intersecting it with current path, using even odd rule
        /// </summary>
        WStar,

        // Text Object Operators

        /// <summary>
        /// Begin text objects
        /// </summary>
        BT,

        /// <summary>
        /// End text objects
        /// </summary>
        ET,

        // Text State Operators

        /// <summary>
        /// Set the text transform matrix
        /// </summary>
        Tm,

        /// <summary>
        /// Set character spacing
        /// </summary>
        Tc,

        /// <summary>
        /// Set Word Spacing
        /// </summary>
        Tw,

        /// <summary>
        /// Set Horizontal scaling
        /// </summary>
        Tz,

        /// <summary>
        /// Set Leading
        /// </summary>
        TL,

        /// <summary>
        /// Set text rendering mode
        /// </summary>
        Tr,

        /// <summary>
        /// Set text rise
        /// </summary>
        Ts,

        /// <summary>
        /// Set text font and size
        /// </summary>
        Tf,

        /// <summary>
        /// Move text position
        /// </summary>
        Td,

        /// <summary>
        /// Move text position and  sets leading
        /// </summary>
        TD,

        /// <summary>
        /// Move to start of next text line
        /// </summary>
        TStar,

        // Text Show Operators

        /// <summary>
        /// Show a text string
        /// </summary>
        Tj,

        /// <summary>
        /// Show  text strings
        /// </summary>
        TJ,

        /// <summary>
        /// Move to next line and show text
        /// </summary>
        Tnl,

        /// <summary>
        /// Set word and char and show text
        /// </summary>
        Tnls,
    }

    /// <summary>
    /// Signs follow the CCITT K parameter convention: 0 is one-dimensional Group 3, positive is
    /// mixed Group 3, negative is Group 4.
    /// </summary>
    internal enum CcittMode
    {
        CCITTG31 = 0x00,
        CCITTG32 = 0x01,
        CCITTG4 = -0x01
    }
}
