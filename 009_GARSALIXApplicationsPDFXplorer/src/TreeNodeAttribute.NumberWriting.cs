namespace GARSALIX.Applications.PDFXplorer
{
	public static partial class TreeNodeAttribute
	{
		/// <summary>
		/// Writes a whole number as ASCII digits (a minus sign first when it is negative) into
		/// buffer at index and returns the index after it; the digits are formed last first in
		/// scratch. FunctionDesigner writes the adjustments of a TJ array with it.
		/// </summary>
		internal static int DeployEditor(int value, byte[] buffer, int index, byte[] scratch)
		{
			long rest = value;
			if (rest < 0)
			{
				buffer[index++] = (byte)'-';
				rest = -rest;
			}
			int count = 0;
			do
			{
				scratch[count++] = (byte)('0' + rest % 10);
				rest /= 10;
			}
			while (rest > 0);
			while (count > 0)
			{
				buffer[index++] = scratch[--count];
			}
			return index;
		}

		/// <summary>
		/// Writes a glyph code into buffer at index (FunctionDesigner's text segments).
		/// </summary>
		internal static void ExtractControl(int glyph, byte[] buffer, int index)
		{
			throw new System.NotSupportedException("TreeNodeAttribute.ExtractControl: the glyph code's byte layout is only in the hidden tables.");
		}
	}
}
