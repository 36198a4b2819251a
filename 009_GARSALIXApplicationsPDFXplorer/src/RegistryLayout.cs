/*
 * Converts a grayscale image into packed one-bit output by thresholding each pixel and spreading
 * the difference onto neighbouring pixels through a weight kernel (error diffusion). GenerateLine
 * walks the pixels in row order. For each pixel it picks an output bit and an error value, then
 * hands the error to ReplaceFunction, which adds weighted shares of it to pixels right of and
 * below the current one. Finally it ORs the bit into the packed target. One overload pair works on
 * a flat byte array and the other on jagged rows. Both change the source pixels in place, so the
 * input image is altered.
 */
using System.IO;


namespace GARSALIX.Applications.PDFXplorer
{
public class RegistryLayout : OptionsManager
{
    /// <summary>
    /// Threshold byte that GenerateLine compares every source pixel against.
    /// </summary>
    private byte wrapperSet;
    
    /// <summary>
    /// Kernel weights; one row is applied along the current image row and the later rows along the
    /// image rows below it.
    /// </summary>
    private int[][] colorInitialized;
    
    /// <summary>
    /// Divisor for each weighted share, built from every kernel entry.
    /// </summary>
    private int childCaption;
    
    private RegistryLayout()
    {
        wrapperSet = (byte)FileStream.ProcessOutline(66700);
    }
    /// <summary>
    /// Sums all kernel entries on top of a starting constant into the divisor. If that total ends
    /// up zero, ReplaceFunction's integer division throws DivideByZeroException.
    /// </summary>
    protected RegistryLayout(int[][] wrapperSet) : this()
    {
        colorInitialized = wrapperSet;
        childCaption = FileStream.ProcessOutline(66704);
        for (int i = FileStream.ProcessOutline(66708); i < wrapperSet.Length; i += FileStream.ProcessOutline(66720))
        {
            for (int j = FileStream.ProcessOutline(66712); j < wrapperSet[i].Length; j += FileStream.ProcessOutline(66716))
            {
                childCaption += wrapperSet[i][j];
            }
        }
    }

    internal override void GenerateLine(PathLoader wrapperSet, FormTree colorInitialized)
    {
        int column, row;
        byte packed = (byte)FileStream.ProcessOutline(66364);
        byte pixel = (byte)FileStream.ProcessOutline(66368);
        byte bit = (byte)FileStream.ProcessOutline(66372);
        int error = FileStream.ProcessOutline(66376);
        // An add-then-divide of the target's rootName gives the bytes per packed output row, used
        // to locate row starts in the flat target.
        int stride = (colorInitialized.rootName + FileStream.ProcessOutline(66380)) / FileStream.ProcessOutline(66384);
        for (row = FileStream.ProcessOutline(66388); row < wrapperSet.managerID; row += FileStream.ProcessOutline(66440))
        {
            for (column = FileStream.ProcessOutline(66392); column < wrapperSet.rootName; column += FileStream.ProcessOutline(66436))
            {
                pixel = wrapperSet.DisableQueue[row * wrapperSet.rootName + column];
                // Pixels on one side of the threshold keep the pixel minus a constant as error;
                // the others keep the pixel itself. Each side gets its own output bit.
                if ((pixel < this.wrapperSet ? 1 : 0) == FileStream.ProcessOutline(66396))
                {
                    bit = (byte)FileStream.ProcessOutline(66400);
                    error = pixel - FileStream.ProcessOutline(66404);
                }
                else
                {
                    bit = (byte)FileStream.ProcessOutline(66408);
                    error = pixel;
                }
                // Error diffusion runs before the bit is written and changes pixels not yet
                // visited, which is why the image must be scanned in this order.
                ReplaceFunction(error, wrapperSet.DisableQueue, column, row, wrapperSet.rootName, wrapperSet.managerID);
                // Only one bit value is written. Bits are OR-ed in and never cleared, so the
                // target's earlier contents remain wherever no bit is set.
                if (bit == FileStream.ProcessOutline(66412))
                {
                    packed = colorInitialized.DisableQueue[row * stride + column / FileStream.ProcessOutline(66416)];
                    // The output byte is chosen by column divided by a constant and the bit inside
                    // it by column's remainder, so several columns share one packed byte.
                    packed = (byte)(packed | bit << (FileStream.ProcessOutline(66420) - column % FileStream.ProcessOutline(66424) & FileStream.ProcessOutline(66428)));
                    colorInitialized.DisableQueue[row * stride + column / FileStream.ProcessOutline(66432)] = packed;
                }
            }
        }
    }

    /// <summary>
    /// Flat-array version: pixel (column, row) sits at row times width plus column, with width
    /// passed as currentCategory and height as containerHandle.
    /// </summary>
    internal void ReplaceFunction(int wrapperSet, byte[] colorInitialized, int childCaption, int idInstance, int currentCategory, int containerHandle)
    {
        int value;
        int[] kernel = this.colorInitialized[FileStream.ProcessOutline(66444)];
        for (int offset = FileStream.ProcessOutline(66448), index = FileStream.ProcessOutline(66452), length = kernel.Length; index < length; offset += FileStream.ProcessOutline(66476), index += FileStream.ProcessOutline(66480))
        {
            // Breaks on the right-edge comparison of column plus offset against the width, so
            // shares never wrap into the next row.
            if ((childCaption + offset < currentCategory ? 1 : 0) == FileStream.ProcessOutline(66456))
            {
                break;
            }
            // Multiplying before dividing keeps precision. With error 40, weight 7 and divisor 16,
            // the share is 280 / 16 = 17, while 40 * (7 / 16) would be 0; integer division
            // truncates, so error -40 gives -17.
            value = colorInitialized[idInstance * currentCategory + childCaption + offset] + wrapperSet * kernel[index] / this.childCaption;
            // Clamped to the bounds given by constants before the cast, so the byte cast cannot
            // wrap around.
            value = value < FileStream.ProcessOutline(66460) ? FileStream.ProcessOutline(66472) : (value > FileStream.ProcessOutline(66464) ? FileStream.ProcessOutline(66468) : value);
            colorInitialized[idInstance * currentCategory + childCaption + offset] = (byte)value;
        }
        // Each following kernel row moves idInstance down a step and applies its weights across
        // that image row. The method returns at the bottom edge.
        for (int kernelRow = FileStream.ProcessOutline(66484); kernelRow < this.colorInitialized.Length; kernelRow += FileStream.ProcessOutline(66536))
        {
            if ((idInstance + kernelRow < containerHandle ? 1 : 0) == FileStream.ProcessOutline(66488))
            {
                return;
            }
            idInstance += FileStream.ProcessOutline(66492);
            kernel = this.colorInitialized[kernelRow];
            int kernelIndex = FileStream.ProcessOutline(66496);
            int kernelLength = kernel.Length;
            // The offset starts left of the column by the kernel length shifted right by a
            // constant; positions left of column 0 are skipped by the check below while shift
            // keeps advancing.
            int shift = -(kernelLength >> FileStream.ProcessOutline(66500));
            while (kernelIndex < kernelLength)
            {
                if ((childCaption + shift < currentCategory ? 1 : 0) == FileStream.ProcessOutline(66504))
                {
                    break;
                }
                if (childCaption + shift >= FileStream.ProcessOutline(66508))
                {
                    value = colorInitialized[idInstance * currentCategory + childCaption + shift] + wrapperSet * kernel[kernelIndex] / this.childCaption;
                    value = value < FileStream.ProcessOutline(66512) ? FileStream.ProcessOutline(66524) : (value > FileStream.ProcessOutline(66516) ? FileStream.ProcessOutline(66520) : value);
                    colorInitialized[idInstance * currentCategory + childCaption + shift] = (byte)value;
                }
                shift += FileStream.ProcessOutline(66528);
                kernelIndex += FileStream.ProcessOutline(66532);
            }
        }
    }

    /// <summary>
    /// Jagged-row version of the flat overload above: source pixels are read as
    /// source[row][column], and packed bits go straight to target[row].
    /// </summary>
    internal override void GenerateLine(AspectType wrapperSet, WindowDictionary colorInitialized)
    {
        int column, row;
        byte packed, pixel, bit;
        int error;
        int stride = (colorInitialized.rootName + FileStream.ProcessOutline(66540)) / FileStream.ProcessOutline(66544);
        byte[][] source = wrapperSet.DisableQueue;
        byte[][] target = colorInitialized.DisableQueue;
        for (row = FileStream.ProcessOutline(66548); row < wrapperSet.managerID; row += FileStream.ProcessOutline(66600))
        {
            for (column = FileStream.ProcessOutline(66552); column < wrapperSet.rootName; column += FileStream.ProcessOutline(66596))
            {
                pixel = source[row][column];
                if ((pixel < this.wrapperSet ? 1 : 0) == FileStream.ProcessOutline(66556))
                {
                    bit = (byte)FileStream.ProcessOutline(66560);
                    error = pixel - FileStream.ProcessOutline(66564);
                }
                else
                {
                    bit = (byte)FileStream.ProcessOutline(66568);
                    error = pixel;
                }
                ReplaceFunction(error, source, column, row, wrapperSet.rootName, wrapperSet.managerID);
                if (bit == FileStream.ProcessOutline(66572))
                {
                    packed = target[row][column / FileStream.ProcessOutline(66576)];
                    packed = (byte)(packed | bit << (FileStream.ProcessOutline(66580) - column % FileStream.ProcessOutline(66584) & FileStream.ProcessOutline(66588)));
                    target[row][column / FileStream.ProcessOutline(66592)] = packed;
                }
            }
        }
    }

    /// <summary>
    /// Same diffusion as the flat ReplaceFunction, but it indexes rows directly, so the edge checks
    /// are the only bounds.
    /// </summary>
    internal void ReplaceFunction(int wrapperSet, byte[][] colorInitialized, int childCaption, int idInstance, int currentCategory, int containerHandle)
    {
        int value;
        int[] kernel = this.colorInitialized[FileStream.ProcessOutline(66604)];
        for (int offset = FileStream.ProcessOutline(66608), index = FileStream.ProcessOutline(66612), length = kernel.Length; index < length; offset += FileStream.ProcessOutline(66636), index += FileStream.ProcessOutline(66640))
        {
            if ((childCaption + offset < currentCategory ? 1 : 0) == FileStream.ProcessOutline(66616))
            {
                break;
            }
            value = colorInitialized[idInstance][childCaption + offset] + wrapperSet * kernel[index] / this.childCaption;
            value = value < FileStream.ProcessOutline(66620) ? FileStream.ProcessOutline(66632) : (value > FileStream.ProcessOutline(66624) ? FileStream.ProcessOutline(66628) : value);
            colorInitialized[idInstance][childCaption + offset] = (byte)value;
        }
        for (int kernelRow = FileStream.ProcessOutline(66644); kernelRow < this.colorInitialized.Length; kernelRow += FileStream.ProcessOutline(66696))
        {
            if ((idInstance + kernelRow < containerHandle ? 1 : 0) == FileStream.ProcessOutline(66648))
            {
                return;
            }
            idInstance += FileStream.ProcessOutline(66652);
            kernel = this.colorInitialized[kernelRow];
            int kernelIndex = FileStream.ProcessOutline(66656);
            int kernelLength = kernel.Length;
            int shift = -(kernelLength >> FileStream.ProcessOutline(66660));
            while (kernelIndex < kernelLength)
            {
                if ((childCaption + shift < currentCategory ? 1 : 0) == FileStream.ProcessOutline(66664))
                {
                    break;
                }
                if (childCaption + shift >= FileStream.ProcessOutline(66668))
                {
                    value = colorInitialized[idInstance][childCaption + shift] + wrapperSet * kernel[kernelIndex] / this.childCaption;
                    value = value < FileStream.ProcessOutline(66672) ? FileStream.ProcessOutline(66684) : (value > FileStream.ProcessOutline(66676) ? FileStream.ProcessOutline(66680) : value);
                    colorInitialized[idInstance][childCaption + shift] = (byte)value;
                }
                shift += FileStream.ProcessOutline(66688);
                kernelIndex += FileStream.ProcessOutline(66692);
            }
        }
    }
}


}
