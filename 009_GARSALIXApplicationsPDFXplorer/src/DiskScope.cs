using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Helper class containing many math functions
    /// </summary>
    internal class DiskScope
    {
        #region Functions

        /// <summary>
        /// Computes value + value / 128
        /// </summary>
        /// <param name="value">number to scale</param>
        /// <returns>value + value / 128</returns>
        internal static int DisconnectBookmark(int value) { return value + (value >> 7); }
        /// <summary>
        /// Computes value * factor / 256
        /// </summary>
        /// <param name="value">First number to blend</param>
        /// <param name="factor">Second number to blend</param>
        /// <returns>value * factor / 256</returns>
        internal static int FindCondition(int value, int factor) { return (value * factor) >> 8; }
        /// <summary>
        /// Computes (first * firstFactor / 256) + (second * secondFactor / 256)
        /// </summary>
        /// <param name="first">First number to blend</param>
        /// <param name="firstFactor">Second number to blend</param>
        /// <param name="second">Third number to blend</param>
        /// <param name="secondFactor">Fourth number to blend</param>
        /// <returns>first * firstFactor / 256 + second * secondFactor / 256</returns>
        internal static int ProcessOutline(int first, int firstFactor, int second, int secondFactor) { return (first * firstFactor >> 8) + ((second * secondFactor) >> 8); }
        /// <summary>
        /// Computes, for each of the four byte channels, (firstColor * firstFactor / 256) + (secondColor * secondFactor / 256)
        /// </summary>
        /// <param name="firstColor">First packed color to blend</param>
        /// <param name="firstFactor">Factor of the first color</param>
        /// <param name="secondColor">Second packed color to blend</param>
        /// <param name="secondFactor">Factor of the second color</param>
        /// <returns>The blended packed color</returns>
        internal static int DetachSolution(int firstColor, int firstFactor, int secondColor, int secondFactor)
        {
            // Each channel is cast to byte, so a sum above 255 wraps instead of saturating;
            // keeping the factors summing to at most 256 avoids this.
            byte alpha = (byte)(((((firstColor >> 24) & 0xff) * firstFactor) >> 8) + ((((secondColor >> 24) & 0xff) * secondFactor) >> 8));
            byte red = (byte)(((((firstColor >> 16) & 0xff) * firstFactor) >> 8) + ((((secondColor >> 16) & 0xff) * secondFactor) >> 8));
            byte green = (byte)(((((firstColor >> 8) & 0xff) * firstFactor) >> 8) + ((((secondColor >> 8) & 0xff) * secondFactor) >> 8));
            byte blue = (byte)((((firstColor & 0xff) * firstFactor) >> 8) + (((secondColor & 0xff) * secondFactor) >> 8));
            // The alpha shift can set the sign bit, so colours with alpha 128 or more come out
            // negative.
            return (alpha << 24) + (red << 16) + (green << 8) + blue;
        }
        /// <summary>
        /// Computes, for each of the four byte channels, (firstColor * firstFactor / 256) + (secondColor * secondFactor / 256)
        /// </summary>
        internal static int AllocateStub(int firstColor, int firstFactor, int secondColor, int secondFactor)
        {
            byte alpha = (byte)(((((firstColor >> 24) & 0xff) * firstFactor) >> 8) + ((((secondColor >> 24) & 0xff) * secondFactor) >> 8));
            byte red = (byte)(((((firstColor >> 16) & 0xff) * firstFactor) >> 8) + ((((secondColor >> 16) & 0xff) * secondFactor) >> 8));
            byte green = (byte)(((((firstColor >> 8) & 0xff) * firstFactor) >> 8) + ((((secondColor >> 8) & 0xff) * secondFactor) >> 8));
            byte blue = (byte)((((firstColor & 0xff) * firstFactor) >> 8) + (((secondColor & 0xff) * secondFactor) >> 8));
            return (alpha << 24) + (red << 16) + (green << 8) + blue;
        }
        /// <summary>
        /// Computes (target - source) * amount / 256 + source
        /// </summary>
        /// <param name="target">First number to blend</param>
        /// <param name="source">Second number to blend</param>
        /// <param name="amount">Third number to blend</param>
        /// <returns>(target - source) * amount / 256 + source</returns>
        internal static int AllocateMenu(int target, int source, int amount) { return ((target - source) * amount + (source << 8)) >> 8; }
        /// <summary>
        /// Computes a rounded first * second / 255
        /// </summary>
        /// <param name="first">First number to blend</param>
        /// <param name="second">Second number to blend</param>
        /// <returns>first * second / 255</returns>
        internal static int GenerateLine(int first, int second) { int product = first * second + 128; product += product >> 8; return product >> 8; }
        /// <summary>
        /// Computes first + second - (first * second / 255)
        /// </summary>
        /// <param name="first">First number to blend</param>
        /// <param name="second">Second number to blend</param>
        /// <returns>first + second - (first * second / 255)</returns>
        internal static int ReplaceFunction(int first, int second) { return first + second - GenerateLine(first, second); }
        /// <summary>
        /// Multiplies or screens the base value with the scaled blend value, depending on the blend value
        /// </summary>
        /// <param name="baseValue">Base number</param>
        /// <param name="blendValue">Blend number</param>
        /// <returns>The blended number</returns>
        internal static int ResolveControl(int baseValue, int blendValue)
        {
            // The blend value is moved to 16-bit scale; values up to 255 multiply and larger ones
            // screen.
            int scaled = blendValue << 8;
            if (blendValue <= 255)
            { return GenerateLine(baseValue, scaled); }
            else
            { return ReplaceFunction(baseValue, scaled); }
        }
        internal static int AddPage(int baseValue, int blendValue)
        {
            // Colour burn on 16-bit values: a zero base stays 0, and once the base reaches the
            // inverted blend the result saturates to 0xffff.
            blendValue = 0x10000 - blendValue;
            if (baseValue == 0) { return 0; }
            else if (baseValue >= blendValue) { return 0xffff; }
            else { return (int)((0x10000L * baseValue + (blendValue >> 1)) / blendValue); }
        }
        internal static int DisableVector(int baseValue, int blendValue)
        {
            // Colour dodge mirrored on the inverted base; a full base returns 65536, one more than
            // the usual 16-bit maximum.
            baseValue = 0x10000 - baseValue;
            if (baseValue == 0) { return 65536; }
            else if (baseValue >= blendValue) { return 0; }
            else { return 0x10000 - (int)((0x10000L * baseValue + (blendValue >> 1)) / blendValue); }
        }
        internal static int FindStore(int baseValue, int blendValue)
        {
            // Soft light: blends below half darken with a quadratic term, those above brighten
            // toward a square-root curve.
            if (blendValue < 0x8000)
            {
                return baseValue - GenerateLine(GenerateLine(0xffff - (blendValue << 9), baseValue), 0xffff - baseValue);
            }
            else
            {
                int root;
                // Inside 16-bit range a polynomial stands in for the root; larger bases use a real
                // square root with 64-bit input to avoid overflow.
                if (baseValue < 0x10000)
                { root = GenerateLine(GenerateLine((baseValue << 8) - 0xffff, baseValue) + 0xffff, baseValue); }
                else
                { root = (int)Math.Sqrt(0x10000L * baseValue); }
                return baseValue + GenerateLine((blendValue << 9) - 0xffff, root - baseValue);
            }
        }
        /// <summary>
        /// Luminosity of the first three channels applied to the colour of the last three.
        /// </summary>
        internal static void DetachEmulator(int channel00, int channel10, int channel20, int channel01, int channel11, int channel21, out int colorR, out int colorG, out int colorB)
        { DisposeControl(channel01, channel11, channel21, channel00, channel10, channel20, out colorR, out colorG, out colorB); }
        internal static void AttachControl(int channel00, int channel10, int channel20, int channel01, int channel11, int channel21, out int colorR, out int colorG, out int colorB)
        {
            int delta;
            // Saturation step: the luminosity is set first, then the result takes the spread of
            // the first colour.
            DisposeControl(channel01, channel11, channel21, channel00, channel10, channel20, out delta, out colorG, out colorB);
            ResolveToolbar(delta, colorG, colorB, channel00, channel10, channel20, out colorR, out colorG, out colorB);
        }
        internal static void DisposeControl(int channel00, int channel10, int channel20, int channel01, int channel11, int channel21, out int colorR, out int colorG, out int colorB)
        {
            // Luminance difference with weights 19595, 38470 and 7471, which add up to 65536,
            // rounded by 32768.
            int compression = ((channel01 - channel00) * 19595 + (channel11 - channel10) * 38470 + (channel21 - channel20) * 7471 + 32768) >> 16;
            int nr_per_bit;
            int newR = channel00 + compression;
            int newG = channel10 + compression;
            int newB = channel20 + compression;
            // A value below 0 or above 0xffff sets a bit in 0x1ffff beyond 0xffff, so one test
            // detects overflow on either side.
            if (((newR | newG | newB) & 0x1ffff) > 0xffff)
            {
                int lum = (channel01 * 19595 + channel11 * 38470 + channel21 * 7471 + 32768) >> 16;
                if (compression > 0)
                {
                    int max = Math.Max(newR, Math.Max(newG, newB));
                    // Scales the colour toward its luminance so the largest channel just reaches
                    // 0x10000 while the luminance is kept.
                    nr_per_bit = ((0x10000 - lum) << 16) / (max - lum);
                }
                else
                {
                    int min = Math.Min(newR, Math.Min(newG, newB));
                    nr_per_bit = (lum << 16) / (lum - min);
                }
                newR = lum + (((newR - lum) * nr_per_bit + 0x8000) >> 16);
                newG = lum + (((newG - lum) * nr_per_bit + 0x8000) >> 16);
                newB = lum + (((newB - lum) * nr_per_bit + 0x8000) >> 16);
            }
            colorR = newR;
            colorG = newG;
            colorB = newB;
        }
        internal static void ResolveToolbar(int channel00, int channel10, int channel20, int channel01, int channel11, int channel21, out int colorR, out int colorG, out int colorB)
        {
            int minB = Math.Min(channel00, Math.Min(channel10, channel20));
            int maxB = Math.Max(channel00, Math.Max(channel10, channel20));
            // A grey input has no hue, so every channel takes channel10.
            if (minB == maxB)
            {
                colorR = channel10;
                colorG = channel10;
                colorB = channel10;
            }
            else
            {
                int minA = Math.Min(channel01, Math.Min(channel11, channel21));
                int maxA = Math.Max(channel01, Math.Max(channel11, channel21));
                // Ratio of the spreads in 16.16, e.g. spreads 100 and 200 give 0x8000, halving the
                // distance from luminance.
                int compression = ((maxA - minA) << 16) / (maxB - minB);
                int lumA = (19595 * channel00 + 38470 * channel10 + 7471 * channel20 + 32768) >> 16;
                int newR = lumA + (((channel00 - lumA) * compression + 0x8000) >> 16);
                int newG = lumA + (((channel10 - lumA) * compression + 0x8000) >> 16);
                int newB = lumA + (((channel20 - lumA) * compression + 0x8000) >> 16);
                if (((newR | newG | newB) & 0x1ffff) > 0xffff)
                {
                    int compDown;
                    int compUp;
                    int min = Math.Min(newR, Math.Min(newG, newB));
                    int max = Math.Max(newR, Math.Max(newG, newB));
                    if (min < 0) { compDown = (lumA << 16) / (lumA - min); }
                    else { compDown = 0xffff; }
                    if (max > 0xffff) { compUp = ((0x10000 - lumA) << 16) / (max - lumA); }
                    else { compUp = 0xffff; }
                    // The smaller of the two factors pulls in both ends so no channel leaves the
                    // range.
                    compression = Math.Min(compDown, compUp);
                    newR = lumA + (((newR - lumA) * compression + 0x8000) >> 16);
                    newG = lumA + (((newG - lumA) * compression + 0x8000) >> 16);
                    newB = lumA + (((newB - lumA) * compression + 0x8000) >> 16);
                }
                colorR = newR;
                colorG = newG;
                colorB = newB;
            }
        }
        #endregion

    }
}
