/*
 * Declares two int enums: value kinds Short, Long and Rational numbered 3 to 5, and image encoding
 * kinds with a separate 999 content-stream error code.
 */
namespace evmelix_symbol011
{
    enum evmelix_symbol03 : int
    {
        Short = 3,
        Long = 4,
        Rational = 5
    }

    enum evmelix_symbol071 : int
    {
        CmykJpeg = 1,
        Jpeg2000 = 2,
        JBig2 = 3,

        ContentStreamError = 999
    }
}
