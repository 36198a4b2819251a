/*
 * Writes a /MinScreenSize dictionary whose /V is the Size string and whose /M is the Margin value.
 * /V is skipped while Size is empty and /M while Margin is -1.
 */
using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;

/// <summary>
/// This class implements the MinScreenSize object
/// </summary>
internal class MinScreenSize : PDFImportedObject
{
	private string _size = "";
	private int _mode = -1;

	public string Size
	{
		get { return _size; }
		set { _size = value; }
	}

	public int Margin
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

		sobj.AppendFormat("{0} 0 obj\n<<\n/Type /MinScreenSize\n", this.objectID);

		if (_size != "")
		{
			// Size is inserted verbatim, so "[640 480]" yields "/V [640 480]".
			sobj.AppendFormat("/V {0}\n", _size);
		}

		if (_mode != -1)
		{
			sobj.AppendFormat("/M {0}\n", _mode);
		}

		sobj.Append(">>\nendobj\n");

		this.writeStringToStream(stream, sobj.ToString());
	}
}
