namespace GARSALIX.Applications.PDFXplorer;

using System;
using System.Text;

/// <summary>
/// Converts single characters to and from Windows code page 1252.
/// </summary>
public class BitmapContext : Plugin
{
    private Encoding encoding = Encoding.GetEncoding(1252);

    public BitmapContext() : base() {}
	
    /// <summary>utility function to a character</summary>
    /// <param name="text">a byte</param>
    /// <returns>char</returns>
    public virtual char ShowBuilder(byte text) {
        // Every byte maps to one char here. The length check only guards an empty result, which
        // returns char 0.
        string s = encoding.GetString(new Byte[]{text});
        if(s.Length > 0) return s[0];
        return (char)0;
    }
    /// <summary>utility function to a byte</summary>
    /// <param name="text">a character</param>
    /// <returns>byte, the invalid char is converted to byte 0x3f</returns>
    public virtual byte DisposeTreeNode(char text) {
        // Characters outside code page 1252 are encoded as '?' (0x3F) rather than throwing.
        Byte[] b = encoding.GetBytes(new char[]{text});
        if(b.Length > 0) return b[0];
        return (byte)0;
    }
    public override string ToString() {
        return TextFileSerializer.ShowBuilder(76);
    }	
}
