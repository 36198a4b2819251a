/*
 * Writes a /MinBitDepth dictionary with an optional /V bit depth and an optional /M value, each
 * left out while it holds -1; there are no child objects to save or count.
 */
using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;

/// <summary>
/// This class implements the MinBitDepth object
/// </summary>
internal class MinBitDepth : PDFImportedObject
{
	private int _bitDepth = -1;
	private int _mode = -1;

	public int BitDepth
	{
		get { return _bitDepth; }
		set { _bitDepth = value; }
	}

	public int Mode
	{
		get { return _mode; }
		set { _mode = value; }
	}

	internal override void SaveObject(System.IO.Stream stream, ref int offset)
	{
		if (isObjectSaved && lastSaveObjectStream == stream)
			return;

		base.SaveObject(stream, ref offset);

		StringBuilder sobj = new StringBuilder();

		sobj.AppendFormat("{0} 0 obj\n<<\n/Type /MinBitDepth\n", this.objectID);

		// Example: BitDepth 8 with Mode left at -1 produces only "/V 8".
		if (_bitDepth != -1)
		{
			sobj.AppendFormat("/V {0}\n", _bitDepth);
		}

		if (_mode != -1)
		{
			sobj.AppendFormat("/M {0}\n", _mode);
		}

		sobj.Append(">>\nendobj\n");

		this.writeStringToStream(stream, sobj.ToString());
	}
}
