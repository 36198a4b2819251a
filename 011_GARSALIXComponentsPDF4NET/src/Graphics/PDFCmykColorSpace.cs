/*
 * Models the PDF DeviceCMYK color space with four components per color, turning CMYK values into
 * rounded 8-bit RGB, copying component quadruples between arrays and wrapping four values in a
 * CMYK color object.
 */
namespace GARSALIX.Components.PDF4NET.Graphics{
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.Win;

public class PDFCmykColorSpace : PDFColorSpace{
    public PDFCmykColorSpace()
        : base(PDFNames.DeviceCMYK){
        type = PDFColorSpaceType.Cmyk;
    }
    /// <summary>
    /// Any PDFCmykColorSpace instance counts as equal to any other, whatever its state.
    /// </summary>
    public override bool Equals(object obj){
        return (obj is PDFCmykColorSpace);
    }

    internal override string OrderNetwork{get {return TreeNodeStack.SortEmulator(14050);}}

    public override int GetHashCode(){
        return base.GetHashCode();
    }
    public override int ColorComponentCount{
        get { return 4; }
    }
    internal override PDFColorSpaceType HideReference{
        get { return PDFColorSpaceType.Cmyk; }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override void ConvertToRgb(double[] color, int colorOffset, byte[] rgb, int rgbOffset){
        double red = 0.0, green = 0.0, blue = 0.0;
        PDFColorUtility.ConvertCmykToRgb(color, colorOffset, ref red, ref green, ref blue);        
        // Each channel is scaled to 0..255 and rounded by adding 0.5 before the byte cast
        // truncates, so a channel of 0.5 gives 127.5 + 0.5 = 128.
        rgb[rgbOffset] = (byte)(red * 255.0 + 0.5);
        rgb[rgbOffset + 1] = (byte)(green * 255.0 + 0.5);
        rgb[rgbOffset + 2] = (byte)(blue * 255.0 + 0.5);
    }
    /// <summary>
    /// Copies four components from output at offset into currentPos at colorStart, so both arrays
    /// need four slots from those indices.
    /// </summary>
    internal override void DetachQueue(double[] output, int offset, double[] currentPos, int colorStart){
        currentPos[colorStart] = output[offset];
        currentPos[colorStart + 1] = output[offset + 1];
        currentPos[colorStart + 2] = output[offset + 2];
        currentPos[colorStart + 3] = output[offset + 3];
    }
    /// <summary>
    /// Only indices 0 to 3 of output are read, in order.
    /// </summary>
    internal override PDFColor DeleteToolbar(double[] output){
        return new PDFCmykColor(output[0], output[1], output[2], output[3]);
    }
}
}
