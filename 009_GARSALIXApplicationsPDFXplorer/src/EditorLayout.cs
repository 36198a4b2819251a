/*
 * Colour arithmetic for RGB pixels: conversion between RGB and HSL, luma and chroma measures, and
 * blends that give one colour the hue, luma or chroma of another. The double-based helpers take
 * HSL channels in 0..1 and luma inputs in 0..255. The static blends use 8.8 fixed-point luma with
 * integer weights 77, 150 and 29, which sum to 256. ListActivity runs both colours through
 * ToggleAssistant and rebuilds the result with BuildFile, which calls DeleteDomain once per
 * channel. ToggleBitmap shifts a colour by a luma difference and lets LoadOutline pull any
 * out-of-range channels back toward the luma. The methods read and write only their parameters.
 */
using System;
using System.Linq;

using System.Drawing.Imaging;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The protected helpers are instance methods and the three blend methods at the end are
    /// static; none of them reads instance state.
    /// </summary>
    class EditorLayout : RegistryOptions
    {
        public EditorLayout()
        {
        }

        #region Convert RGB to HSL

        /// <summary>
        /// Convert RGB to HSL
        /// Source: https://en.wikipedia.org/wiki/HSL_and_HSV
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <param name="hue"></param>
        /// <param name="saturation"></param>
        /// <param name="lightness"></param>
        protected void ToggleAssistant(double red, double green, double blue,
            out double hue, out double saturation, out double lightness)
        {
            // Despite the names, top holds the smallest channel and bottom the largest; channels
            // are expected in 0..1, as ListActivity divides bytes by 255.
            double top = Math.Min(red, Math.Min(green, blue));
            double bottom = Math.Max(red, Math.Max(green, blue));
            hue = 0;
            lightness = (top + bottom) / 2;

            // Equal channels mean a gray with no hue, and leaving them out also avoids dividing by
            // a zero difference below.
            if (bottom == top)
            {
                hue = 0;
                saturation = 0;
            }
            else
            {
                double difference = bottom - top;
                // For (1,0,0): lightness 0.5, difference 1, saturation 1/(1+0) = 1.
                if (lightness <= 0.5) saturation = difference / (bottom + top);
                else saturation = difference / (2 - bottom - top);

                // These tests are not exclusive, so when channels tie for the maximum the later
                // test wins: blue over green over red. Magenta (1,0,1) gets (1-0)/1+4 = 5, so hue
                // 5/6.
                if (bottom == red) hue = (green - blue) / difference % 6;
                if (bottom == green) hue = (blue - red) / difference + 2;
                if (bottom == blue) hue = (red - green) / difference + 4;

                // A red-dominant colour can give a negative sector. (1,0,0.5) gives -0.5 % 6 =
                // -0.5, then 5.5 after adding 6, then 0.9167 once divided by 6 into the 0..1
                // range.
                if (hue < 0) hue += 6;
                hue /= 6;
            }
        }

        #endregion


        #region Convert HSL back to RGB


        protected void BuildFile(double hue, double saturation, double lightness,
            out byte red, out byte green, out byte blue)
        {
            // Adding 0.5 before the byte cast rounds to nearest, so lightness 0.5 gives 128.
            if (saturation == 0) // grayscale
            {
                red = green = blue = (byte)(lightness * 255 + 0.5);
                return;
            }

            /* Compute the chroma. */
            double chroma = lightness < 0.5 ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation;

            /* Compute the min and mid components. */
            double min = 2 * lightness - chroma;

            // chroma is the upper bound of the channels and min the lower bound, and each channel
            // samples DeleteDomain at a hue offset by a third. For hue 0, saturation 1, lightness
            // 0.5: chroma 1 and min 0. Red samples 1/3 and gives 255. Green samples 0 and gives 0.
            // Blue samples -1/3, which wraps to 2/3 and gives 0.
            red = (byte)(DeleteDomain(min, chroma, hue + 1.0 / 3) * 255 + 0.5);
            green = (byte)(DeleteDomain(min, chroma, hue) * 255 + 0.5);
            blue = (byte)(DeleteDomain(min, chroma, hue - 1.0 / 3) * 255 + 0.5);
        }

        /// <summary>
        /// Helper function for HSL conversion; computes one component from the hue.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="mid"></param>
        /// <param name="hue"></param>
        /// <returns></returns>
        private double DeleteDomain(double min, double mid, double hue)
        {
            // A single wrap in each direction is enough for the offsets BuildFile passes, which
            // lie in -1/3..4/3 when hue is in 0..1.
            if (hue < 0) hue += 1;
            if (hue > 1) hue -= 1;
            // Piecewise-linear profile: rises from min to mid over the first sixth, stays at mid
            // up to one half, falls back to min by two thirds, then stays at min.
            if (hue < 1.0 / 6)
                return min + (mid - min) * 6 * hue;
            else if (hue < 0.5)
                return mid;
            else if (hue < 2.0 / 3)
                return min + (mid - min) * (2.0 / 3 - hue) * 6;
            else return min;
        }

        #endregion


        #region RGB to luma conversion; from wikipedia https://en.wikipedia.org/wiki/HSL_and_HSV


        /// <summary>
        /// Get the luma.
        /// </summary>
        /// <param name="red">Red component range [0..255].</param>
        /// <param name="green">Green component range [0..255].</param>
        /// <param name="blue">Blue component range [0..255].</param>
        /// <returns>The luma.</returns>
        protected double DeployEditor(double red, double green, double blue)
        {
            // The weights sum to 1, so a gray maps to itself, e.g. (255,255,255) gives 255, and
            // adding the same amount to every channel raises the luma by exactly that amount.
            double hue = red * 0.299 + green * 0.587 + blue * 0.114;
            return hue;
        }

        /// <summary> 
        /// Brings an RGB value into the range [0..255] while keeping its luma.
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <param name="hue"></param>
        /// <param name="saturation"></param>
        /// <param name="brightness"></param>
        protected void LoadOutline(double red, double green, double blue, 
            out double hue, out double saturation, out double brightness)
        {
            // Out-of-range channels are scaled toward the luma Y by one common factor, which keeps
            // the luma and the hue direction. The out parameters receive red, green and blue
            // despite their names, and in-range input passes through unchanged.
            double Y = DeployEditor(red, green, blue);
            double top = Math.Min(red, Math.Min(green, blue));
            double bottom = Math.Max(red, Math.Max(green, blue));
            hue = red;
            saturation = green;
            brightness = blue;
            // The factor Y/(Y-top) puts the smallest channel exactly at 0.
            if (top < 0)
            {
                hue = Y + (red - Y) * Y / (Y - top);
                saturation = Y + (green - Y) * Y / (Y - top);
                brightness = Y + (blue - Y) * Y / (Y - top);

            }
            else if (bottom > 255)
            {
                // For (300,100,100): Y = 159.8 and the factor is (255-159.8)/(300-159.8) ≈ 0.679,
                // giving roughly (255, 119.2, 119.2).
                hue = Y + (red - Y) * (255 - Y) / (bottom - Y);
                saturation = Y + (green - Y) * (255 - Y) / (bottom - Y);
                brightness = Y + (blue - Y) * (255 - Y) / (bottom - Y);

            }
        }


        #endregion

        #region Adjust luminance

        /// <summary>
        /// Adjust luminance of a given RGB value usign recommended formula found here:
        /// https://www.w3.org/WAI/GL/wiki/Relative_luminance
        /// </summary>
        /// <param name="red"></param>
        /// <param name="green"></param>
        /// <param name="blue"></param>
        /// <param name="luminance"></param>
        /// <param name="adjustedRed"></param>
        /// <param name="adjustedGreen"></param>
        /// <param name="adjustedBlue"></param>
        protected void ToggleBitmap(double red, double green, double blue, 
            double luminance,
            out double adjustedRed, out double adjustedGreen, out double adjustedBlue)
        {
            // Adding the same difference to every channel moves the luma to the requested value,
            // which can push channels outside 0..255. LoadOutline then clips them without changing
            // the luma again.
            double difference = luminance - DeployEditor(red, green, blue);
            red += difference;
            green += difference;
            blue += difference;

            LoadOutline(red, green, blue, out adjustedRed, out adjustedGreen, out adjustedBlue);
        }

        #endregion

        #region Computes chroma for the given RGB value

        /// <summary>
        /// Chroma: the largest component minus the smallest one.
        /// </summary>
        /// <param name="red">0 to 255</param>
        /// <param name="green">0 to 255</param>
        /// <param name="blue">0 to 255</param>
        /// <returns></returns>
        protected double IncreaseXmlFile(double red, double green, double blue)
        {
            // For (200,50,100) this returns 200-50 = 150.
            double top = Math.Min(red, Math.Min(green, blue));
            double bottom = Math.Max(red, Math.Max(green, blue));
            return bottom-top;
        }

        #endregion

        #region Hue blending

        protected void ListActivity(
            byte red, byte green, byte blue,
            byte adjustedRed, byte adjustedGreen, byte adjustedBlue,
            out byte outputRed, out byte outputGreen, out byte outputBlue)
        {
            double hue, saturation, brightness;
            // Both byte colours are scaled to 0..1 before conversion.
            ToggleAssistant(red / 255.0, green / 255.0, blue / 255.0, out hue, out saturation, out brightness);

            double hue2, saturation2, brightness2;
            ToggleAssistant(adjustedRed / 255.0, adjustedGreen / 255.0, adjustedBlue / 255.0, out hue2, out saturation2, out brightness2);

            // The result takes the hue of the adjusted colour and the saturation and lightness of
            // the first colour; only hue2 of the second conversion is read.
            BuildFile(hue2, saturation, brightness, out outputRed, out outputGreen, out outputBlue);

        }

        #region Luma and chroma blending

        /// <summary>
        ///  Applies the luma of the first colour to the second colour.
        /// </summary>
        internal static void AttachView(byte red, byte green, byte blue,
            byte adjustedRed, byte adjustedGreen, byte adjustedBlue,
            out byte outputRed, out byte outputGreen, out byte outputBlue)
        {
           // Swapping the argument order makes the adjusted colour the base whose channels are
           // shifted, while the first colour supplies the target luma.
           ExitProject(adjustedRed, adjustedGreen, adjustedBlue, red, green, blue, out outputRed, out outputGreen, out outputBlue);
        }

        internal static void ExitProject(
            byte red, byte green, byte blue,
            byte adjustedRed, byte adjustedGreen, byte adjustedBlue,
            out byte outputRed, out byte outputGreen, out byte outputBlue)
        {
            // Addition binds tighter than shift, so this is (weighted sum + 128) >> 8. That is the
            // rounded luma difference between the adjusted colour and the base colour, and >> on a
            // negative int keeps the sign.
            int y = ((adjustedRed - red) * 77) + ((adjustedGreen - green) * 150) + ((adjustedBlue - blue) * 29) + (1 << 7) >> 8;

            int negative, cr, cb;
            {
                negative = red + y;
                cr = green + y;
                cb = blue + y;
            }
            // Masking with ~255 is nonzero for any channel above 255 and for any negative channel,
            // because the sign bits fall outside the low byte.
            if (((negative | cr | cb) & ~255) != 0)
            {
                // x is the target luma. clip is an 8.8 factor that pulls the channels toward x
                // until the extreme channel lands on 255 when y > 0, or on 0 otherwise. In these
                // cases the denominators are positive. Base (0,0,255) with a white target: y =
                // 226, channels (226,226,481), x = 255, clip = 0, result white.
                int x = (adjustedRed * 77) + (adjustedGreen * 150) + (adjustedBlue * 29) + (1 << 7) >> 8;
                int clip;
                if (y > 0)
                {
                    int maxChroma = Math.Max(negative, Math.Max(cr, cb));
                    clip = (255 - x << 8) / (maxChroma - x);
                }
                else
                {
                    int minChroma = Math.Min(negative, Math.Min(cr, cb));
                    clip = (x << 8) / (x - minChroma);
                }

                // Each channel keeps its offset from x scaled by clip/256 and rounded.
                negative = x + ((negative - x) * clip + (1 << 7) >> 8);
                cr = x + ((cr - x) * clip + (1 << 7) >> 8);
                cb = x + ((cb - x) * clip + (1 << 7) >> 8);
            }

            // Only the upper bound is clamped before the byte casts.
            if (negative > 255)
            {
                negative = 255;
            }

            outputRed = ((byte)negative);
            if (cr > 255)
            {
                cr = 255;
            }

            outputGreen = ((byte)cr);
            if (cb > 255)
            {
                cb = 255;
            }

            outputBlue = ((byte)cb);

        }

        internal static void CheckBookmark(byte red, byte green, byte blue,
            byte adjustedRed, byte adjustedGreen, byte adjustedBlue,
            out byte outputRed, out byte outputGreen, out byte outputBlue)
        {
            int min = Math.Min(red, Math.Min(green, blue));
            int max = Math.Max(red, Math.Max(green, blue));
            // A gray base has no chroma to scale, so the gray is returned as is; all three
            // channels equal green here.
            if (min == max)
            {
                outputRed = green;
                outputGreen = green;
                outputBlue = green;
            }
            else
            {
                int adjustedMin = Math.Min(adjustedRed, Math.Min(adjustedGreen, adjustedBlue));
                int adjustedMax = Math.Max(adjustedRed, Math.Max(adjustedGreen, adjustedBlue));
                // scale is the ratio of the adjusted chroma to the base chroma in 8.8 fixed point.
                // The base is then stretched around its own luma, so the result keeps the base's
                // hue and luma but takes the adjusted colour's chroma.
                int scale = (adjustedMax - adjustedMin << 8) / (max - min);
                int luma = red * 77 + green * 150 + blue * 29 + 128 >> 8;
                // For base (200,100,100) and adjusted (150,100,100): scale = (50<<8)/100 = 128 and
                // luma 130. The shifts give 130+35 = 165 and 130-15 = 115, so the result is
                // (165,115,115) with chroma 50.
                int newRed = luma + ((red - luma) * scale + 128 >> 8);
                int newGreen = luma + ((green - luma) * scale + 128 >> 8);
                int newBlue = luma + ((blue - luma) * scale + 128 >> 8);
                if (((newRed | newGreen | newBlue) & ~255) != 0)
                {
                    int lowClip, highClip;
                    int newMin = Math.Min(newRed, Math.Min(newGreen, newBlue));
                    int newMax = Math.Max(newRed, Math.Max(newGreen, newBlue));
                    // A side that is in range gets the factor 255, just under 1.0 in 8.8. The
                    // smaller factor is applied to the already-scaled channels, so the channel
                    // that overshot the most is pulled back to the bound.
                    if (newMin < 0) lowClip = (luma << 8) / (luma - newMin); else lowClip = 255;
                    if (newMax > 255) highClip = (255 - luma << 8) / (newMax - luma); else highClip = 255;
                    scale = Math.Min(lowClip, highClip);
                    newRed = luma + ((newRed - luma) * scale + 128 >> 8);
                    newGreen = luma + ((newGreen - luma) * scale + 128 >> 8);
                    newBlue = luma + ((newBlue - luma) * scale + 128 >> 8);
                }
                // Values above 255 are clamped before each byte cast; there is no matching lower
                // clamp.
                if (newRed > 255)
                {
                    newRed = 255;
                }
                outputRed = (byte)newRed;
                if (newGreen > 255)
                {
                    newGreen = 255;
                }
                outputGreen = (byte)newGreen;
                if (newBlue > 255)
                {
                    newBlue = 255;
                }
                outputBlue = (byte)newBlue;
            }
        }

        #endregion


        #endregion
    }
}
