/*
 * Serializes a screen-parameter dictionary with optional /W, /B, /O, /M and /F entries, where /F
 * is an indirect reference to a MediaScreenParamWindow. Each scalar uses a sentinel (-1, an empty
 * string or -1.0f) to mean unset, and any unset entry is omitted. When a window is present it is
 * given this Document and saved before this dictionary. Reference writing and counting follow the
 * window as well.
 */
using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;

/// <summary>
/// This class implements the MediaScreenParam object
/// </summary>
internal class MediaScreenParam : PDFImportedObject
{
	private int _width = -1;
	private string _background = "";
	private float _opacity = -1.0f;
	private int _monitor = -1;
	private MediaScreenParamWindow _window = null;

	public int Width
	{
		get { return _width; }
		set { _width = value; }
	}

	public string Caption
	{
		get { return _background; }
		set { _background = value; }
	}

	public float Opacity
	{
		get { return _opacity; }
		set { _opacity = value; }
	}

	public int Mode
	{
		get { return _monitor; }
		set { _monitor = value; }
	}

	public MediaScreenParamWindow Frame
	{
		get { return _window; }
		set { _window = value; }
	}

	internal override void SaveObject(System.IO.Stream stream, ref int offset)
	{
		if (isObjectSaved && lastSaveObjectStream == stream)
			return;

		if (_window != null)
		{
			_window.Document = this.Document;
			_window.SaveObject(stream, ref offset);
		}

		base.SaveObject(stream, ref offset);

		StringBuilder sobj = new StringBuilder();

		// Unlike the sibling classes, this dictionary carries no /Type entry.
		sobj.AppendFormat("{0} 0 obj\n<<\n", this.objectID);

		if (_width != -1)
		{
			sobj.AppendFormat("/W {0}\n", _width);
		}

		// The caption text is inserted as given, with no delimiters or escaping added, so it must
		// already be valid PDF syntax.
		if (_background != "")
		{
			sobj.AppendFormat("/B {0}\n", _background);
		}

		// Only exactly -1.0f counts as unset; any other value, negatives included, is written.
		if (_opacity != -1.0f)
		{
			// Written with three decimals, so 0.5 becomes 0.500; the format follows the invariant
			// culture.
			sobj.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "/O {0:0.000}\n", _opacity);
		}

		if (_monitor != -1)
		{
			sobj.AppendFormat("/M {0}\n", _monitor);
		}

		if (_window != null)
		{
			sobj.AppendFormat("/F {0} 0 R\n", _window.ObjectID);
		}

		sobj.Append(">>\nendobj\n");

		this.writeStringToStream(stream, sobj.ToString());
	}

	internal override void WriteReferences(System.IO.Stream stream)
	{
		if (_window != null)
			_window.WriteReferences(stream);

		base.WriteReferences(stream);
	}

	internal override int CountIndirectReferences(Guid docId)
	{
		base.CountIndirectReferences(docId);

		int cnt = 0;

		if ((_window != null) && (!_window.IsCountedBy(docId)))
		{
			cnt += 1; cnt += _window.CountIndirectReferences(docId);
		}

		this.isObjectCounted = true;

		return cnt;
	}
}
