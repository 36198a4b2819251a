/*
 * Wraps a byte array in a short length-prefixed frame, then alters every fourth byte of the frame
 * by an offset that depends on the byte's position. CopyEmulator builds the frame and calls
 * ShowBuilder for each altered byte, passing the byte's index.
 */
using System;
using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer 
{
	internal class PcitureContext : AssemblyManager
	{		
		internal PcitureContext() {}

		/// <summary>
		/// Adds to the byte an offset computed from the index by a multiply, add and modulo, and
		/// subtracts a constant when the sum passes a threshold so that the result wraps back into
		/// range.
		/// </summary>
		private byte ShowBuilder(int nextValues, int keywordsToken)
		{
			int addressPosition = AspectSettings.DisposeTreeNode(1265274) * (keywordsToken + AspectSettings.DisposeTreeNode(1265278)) % AspectSettings.DisposeTreeNode(1265282) + AspectSettings.DisposeTreeNode(1265286);   
			int widthPosition = nextValues + addressPosition;
			if (widthPosition <= AspectSettings.DisposeTreeNode(1265290))
			{
				return (byte)widthPosition;
			}
			return (byte)(widthPosition - AspectSettings.DisposeTreeNode(1265298));
		}

		/// <summary>
		/// Returns null for null input; otherwise the output is a marker byte, the length bytes,
		/// any extra prefix bytes for long input, and then the input itself.
		/// </summary>
		internal override byte[] CopyEmulator(byte[] nextValues)
		{
			if (nextValues == null) return null;
			int escapeLen = 0;
			if (nextValues.Length > AspectSettings.DisposeTreeNode(1265306)) escapeLen += AspectSettings.DisposeTreeNode(1265310);

			byte[] newData = new byte[3 + escapeLen + nextValues.Length];

			newData[0] = (byte)AspectSettings.DisposeTreeNode(1265322);
			// Short input keeps its length in byte 1 and leaves byte 2 zero; longer input splits
			// the length into a quotient byte and a remainder byte.
			if (nextValues.Length <= AspectSettings.DisposeTreeNode(1265326))
			{
				newData[1] = (byte)nextValues.Length;
			}
			else 
			{
				newData[1] = (byte)((nextValues.Length / AspectSettings.DisposeTreeNode(1265342)) + AspectSettings.DisposeTreeNode(1265346));
				newData[2] = (byte)(nextValues.Length % AspectSettings.DisposeTreeNode(1265354));
			}
			System.Array.Copy(nextValues, 0, newData, 3 + escapeLen, nextValues.Length);

			// The prefix is included, so the marker at index 0 is altered as well.
			for (int i=0; i < newData.Length; i+=4)
			{
				newData[i] = ShowBuilder(newData[i], i);
			}
			return newData;
		}
	}
}
