/*
 * Prepares strings for drawing. It classifies a text's characters into a numeric script code,
 * picks a PDF text rendering mode from a pen and brush, and shifts a start point for alignment. It
 * also breaks text into lines that fit a width and chooses which lines fit a height. The alignment
 * methods measure or take a text width and hand the resulting shift to OffsetTextPosition.
 * GetDisplayedLines filters a list of lines such as SplitTextLines produces and reports the
 * vertical position of the first kept line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Colors;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Core.Security;

namespace GARSALIX.Components.PDF4NET.Win
    {
    /// <summary>
    /// Helpers for positioning and splitting text lines.
    /// </summary>
    internal class TextLayoutHelper
        {
        /// <summary>
        /// Returns 0 when no character is above 0xFF, including for empty text, and 1 once any such
        /// character appears. A character in 0x3400–0x9FFF sets 3. The first Hangul character
        /// (Jamo, compatibility Jamo or syllable ranges) stops the scan with 2, and the first
        /// character in 0x3040–0x30FF stops it with 4. A 3 can still be replaced by a later 2 or 4;
        /// e.g. an ideograph followed by kana gives 4, while ASCII followed by an ideograph gives
        /// 3.
        /// </summary>
        internal static int GetScriptCode(string text )
            {
            int scriptCode = 0;
            for (int i = 0; i < text.Length; i++ )
                {
                // This is only set from 0, so a later character above 0xFF cannot lower an earlier
                // 3 back to 1.
                if ( text[ i ] > 0xff && scriptCode == 0 )
                    scriptCode = 1;

                if ( ( ( text[ i ] >= 0x1100 && text[ i ] <= 0x11ff ) || ( text[ i ] >= 0x3130 && text[ i ] <= 0x318f ) || ( text[ i ] >= 0xAC00 && text[ i ] <= 0xD7A3 ) ) )
                    {
                    scriptCode = 2;
                    break;
                    }
                if ( ( text[ i ] >= 0x3400 ) )
                    {
                    if ( ( text[ i ] <= 0x9FFF ) ) scriptCode = 3;
                    }
                if ( ( text[ i ] >= 0x3040 ) )
                    {
                    if ( ( text[ i ] <= 0x30FF ) )
                        {
                        scriptCode = 4;
                        break;
                        }
                    }
                }
            return scriptCode;
            }

        /// <summary>
        /// Maps to the PDF text rendering modes: 2 (fill and stroke) when both pen and brush have
        /// colors, 1 (stroke) for pen only, 0 (fill) for brush only, and 3 (invisible) when neither
        /// has one. A pen or brush with a null Color counts as absent.
        /// </summary>
        internal static int GetTextRenderingMode( PDFPen pen, PDFBrush brush )
            {
            int code = 3;
            if (
                ( pen != null && brush != null && pen.Color != null && brush.Color != null ) )
                {
                code = 2;
                }
            else if ( pen != null && pen.Color != null )
                {
                code = 1;
                }
            else if ( brush != null && brush.Color != null )
                {
                code = 0;
                }
            return code;
            }

        /// <summary>
        /// Uses the value font.JoinPlugin returns for the text as the width.
        /// </summary>
        internal static void AlignTextPosition( String text, PDFFont font, PDFStringHorizontalAlign horizontalAlign, PDFStringVerticalAlign verticalAlign, ref double x, ref double y, double angle)
            {
            AlignTextPosition( font.JoinPlugin( text ), font, horizontalAlign, verticalAlign, ref x, ref y, angle );
            }

        /// <summary>
        /// Computes the start point's distance from the anchor. Vertically it is the full
        /// font.IncreaseMenu for Baseline, half of it for Middle, and 0 for Bottom or any other
        /// value. Horizontally it is 0, half or all of the width for Left, Center and Right. E.g.
        /// width 100 with Center moves x back by 50 before the angle is applied.
        /// </summary>
        internal static void AlignTextPosition( double textWidth, PDFFont font, PDFStringHorizontalAlign horizontalAlign, PDFStringVerticalAlign verticalAlign, ref double x, ref double y, double angle)
            {
            double startX = 0;
            double startY = 0;
            if ( verticalAlign == PDFStringVerticalAlign.Baseline )
                startY = font.IncreaseMenu;
            else if ( verticalAlign == PDFStringVerticalAlign.Middle )
                startY = font.IncreaseMenu / 2d;
            else if ( verticalAlign == PDFStringVerticalAlign.Bottom )
                startY = 0;
            if ( horizontalAlign == PDFStringHorizontalAlign.Left )
                startX = 0;
            else if ( horizontalAlign == PDFStringHorizontalAlign.Center )
                startX = textWidth / 2;
            else if ( horizontalAlign == PDFStringHorizontalAlign.Right )
                startX = textWidth;
            OffsetTextPosition( ref x, ref y, startX, startY, angle);
            }

        /// <summary>
        /// Subtracts the horizontal offset and adds the vertical one, then passes the original
        /// point, the shifted point and the angle to ResourceFactory.CleanVector, whose outputs
        /// replace x and y. The original values are read as arguments before the out parameters are
        /// written.
        /// </summary>
        internal static void OffsetTextPosition( ref double x, ref double y, double offsetX, double offsetY, double angle)
            {
            double valueX = x - offsetX;
            double valueY = y + offsetY;
            ResourceFactory.CleanVector( x, y, valueX, valueY, angle, out x, out y );
            }

        /// <summary>
        /// Applies one string replacement across the whole text, then cuts it into successive
        /// pieces, each as long as font.GetFittedTextLength allows for the layout width. E.g. 25
        /// characters with 10 fitting per line give pieces of 10, 10 and 5.
        /// </summary>
        internal static List<string> SplitTextLines( String text, PDFFont font, PDFStringLayoutOptions layoutOptions)
            {
            List<string> listLines = new List<string>();
            
            int numberOfCharactersFits = 0;


            StringBuilder sb = new StringBuilder(text);
            StringBuilder sb2 = sb.Replace(FileAttribute.DisablePackage(25462), FileAttribute.DisablePackage(17324));
            String auxString = sb.ToString();


            double maxWidtdConsideringEpsilon = 0.0;
            while(true)
                {
                maxWidtdConsideringEpsilon = layoutOptions.Width;
                // The 0.01 added to the width lets a piece whose measured width equals the width
                // up to rounding still fit.
                numberOfCharactersFits = font.GetFittedTextLength(auxString, maxWidtdConsideringEpsilon + 0.01f, layoutOptions);
                // A fit of 0 ends the split, and any remaining text is not added.
                if(numberOfCharactersFits == 0)
                    break;
                // A negative result is used by its magnitude.
                if(numberOfCharactersFits < 0)
                    numberOfCharactersFits = -numberOfCharactersFits;
                String strSplitted = auxString.Substring(0,numberOfCharactersFits);

                listLines.Add(strSplitted);

                Char lastChar = strSplitted[strSplitted.Length-1];

                // Stops once the whole remaining text fitted; otherwise the loop continues on the
                // rest.
                if(numberOfCharactersFits == auxString.Length)
                    break;
                auxString = auxString.Substring(numberOfCharactersFits);

                }
            

            return listLines;
            }

        /// <summary>
        /// Keeps the lines that fit layoutOptions.Height under the chosen vertical alignment and
        /// reports in firstLineY where the first kept line is placed; a Height of zero or less
        /// keeps every line. firstLineY stays NaN for an alignment not handled here, and for Middle
        /// or Bottom when lines is empty.
        /// </summary>
        internal static List<string> GetDisplayedLines( List<String> lines, PDFStringAppearanceOptions appearanceOptions, PDFStringLayoutOptions layoutOptions, out double firstLineY)
            {
            firstLineY = double.NaN;
            double lineHeight = appearanceOptions.Font.UnregisterFile;
            bool noHeightSpecified = layoutOptions.Height <= 0.0;
            List<string> displayedLines = new List<string>();
            if ( layoutOptions.VerticalAlign == PDFStringVerticalAlign.Baseline )
                {
                firstLineY = (double)appearanceOptions.Font.IncreaseMenu;
                double displayedHeight = 0;
                for ( int i = 0; i < lines.Count; i++ )
                    {
                    if ( noHeightSpecified )
                        displayedLines.Add( lines[ i ] );
                    else if ( displayedHeight + lineHeight - layoutOptions.Height > 0.001 )
                        {
                        // Setting i past the end stops the loop.
                        i = lines.Count;
                        }
                    else
                        {
                        displayedLines.Add( lines[ i ] );
                        displayedHeight += lineHeight;
                        if ( i > 0 )
                            {
                            lineHeight = appearanceOptions.Font.UnregisterFile + layoutOptions.LineSpacingAdjustment;
                            }
                        }
                    }
                }
            if ( layoutOptions.VerticalAlign == PDFStringVerticalAlign.Middle )
                {
                double contentHeight = (double)appearanceOptions.Font.IncreaseMenu + ( lines.Count - 1 ) * ( lineHeight + layoutOptions.LineSpacingAdjustment );
                double marginHeight = ( layoutOptions.Height - contentHeight ) / 2;
                double inc = lineHeight;
                for ( int i = 0; i < lines.Count; i++ )
                    {
                    if ( i == 0 )
                        inc = (double)appearanceOptions.Font.IncreaseMenu;
                    else
                        inc = lineHeight;
                    if ( noHeightSpecified )
                        {
                        if ( double.IsNaN( firstLineY ) )
                            {
                            firstLineY = marginHeight + (double)appearanceOptions.Font.IncreaseMenu;
                            }
                        displayedLines.Add( lines[ i ] );
                        }
                    else
                        {
                        if ( marginHeight + lineHeight > (double)appearanceOptions.Font.IncreaseMenu )
                            {
                            if ( double.IsNaN( firstLineY ) )
                                {
                                firstLineY = marginHeight + (double)appearanceOptions.Font.IncreaseMenu;
                                }

                            if ( marginHeight + inc > layoutOptions.Height )
                                {
                                i = lines.Count;
                                continue;
                                }
                            displayedLines.Add( lines[ i ] );
                            }
                        marginHeight += inc;
                        if ( i > 0 )
                            {
                            lineHeight = appearanceOptions.Font.UnregisterFile + layoutOptions.LineSpacingAdjustment;
                            }
                        }
                    }
                }
            if ( layoutOptions.VerticalAlign == PDFStringVerticalAlign.Bottom )
                {
                double displayedHeight = layoutOptions.Height;
                for ( int i = lines.Count - 1; i >= 0; i-- )
                    {
                    if ( noHeightSpecified )
                        {
                        if ( i == 0 )
                            firstLineY = displayedHeight;
                        displayedLines.Insert( 0, lines[ i ] );
                        displayedHeight -= lineHeight;
                        }
                    else
                        {
                        if ( displayedHeight - (double)appearanceOptions.Font.IncreaseMenu > 0 )
                            {
                            displayedLines.Insert( 0, lines[ i ] );
                            displayedHeight -= lineHeight;
                            if ( i == 0 )
                                firstLineY = displayedHeight + lineHeight;
                            }
                        else
                            {
                            firstLineY = displayedHeight + lineHeight;
                            i = -1;
                            continue;
                            }
                        if ( i > 0 )
                            {
                            lineHeight = (double)appearanceOptions.Font.UnregisterFile + layoutOptions.LineSpacingAdjustment;
                            }
                        }
                    }
                }
            return displayedLines;
            }

        /// <summary>
        /// Returns 0 for null text.
        /// </summary>
        internal static int CountCharacter( String text, char character )
            {
            int count = 0;
            if ( text != null )
                {
                for ( int i = 0; i < text.Length; i++ )
                    if ( text[ i ] == character )
                        count++;
                }
            return count;
            }
        }
    }
