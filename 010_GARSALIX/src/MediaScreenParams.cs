/*
 * Serializes a /MediaScreenParams dictionary that points at up to two MediaScreenParam objects as
 * /MH and /BE. Present children get this Document and are saved ahead of this dictionary, and each
 * of them first saves its own /F window. As a result, referenced objects precede the references to
 * them in the stream. Reference writing visits the children before the base, and counting adds one
 * for each uncounted child plus that child's own window count.
 */
using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;

/// <summary>
/// This class implements the MediaScreenParams object
/// </summary>
internal class MediaScreenParams : PDFImportedObject
{
	private MediaScreenParam _constraints = null;
	private MediaScreenParam _background = null;

	public MediaScreenParam MediaHandler
	{
		get{ return _constraints;}
		set{_constraints = value;}
	}

	public MediaScreenParam BackEnd
	{
		get{ return _background;}
		set{_background = value;}
	}

	internal override void SaveObject(System.IO.Stream stream, ref int offset)
	{
		if (isObjectSaved && lastSaveObjectStream == stream)
			return;

		if (_constraints != null)
		{
			_constraints.Document = this.Document;
			_constraints.SaveObject(stream, ref offset);
		}

		if (_background != null)
		{
			_background.Document = this.Document;
			_background.SaveObject(stream, ref offset);
		}

		base.SaveObject(stream, ref offset);

		StringBuilder sobj = new StringBuilder();

		sobj.AppendFormat("{0} 0 obj\n<<\n/Type /MediaScreenParams\n", this.objectID);

		if (_constraints != null)
		{
			sobj.AppendFormat("/MH {0} 0 R\n", _constraints.ObjectID);
		}

		if (_background != null)
		{
			sobj.AppendFormat("/BE {0} 0 R\n", _background.ObjectID);
		}

		sobj.Append(">>\nendobj\n");

		this.writeStringToStream(stream, sobj.ToString());
	}

	internal override void WriteReferences(System.IO.Stream stream)
	{
		if (_constraints!=null)
			_constraints.WriteReferences(stream);
	
		if (_background!=null)
			_background.WriteReferences(stream);

		base.WriteReferences(stream);	
	}

	internal override int CountIndirectReferences(Guid docId)
	{
		base.CountIndirectReferences(docId);
		int cnt = 0;

		// Example: with both children uncounted and only /MH holding an uncounted window whose own
		// count is 0, the result is (1 + 1) + 1 = 3.
		if ((_constraints!=null)&&(!_constraints.IsCountedBy(docId)))
		{
			cnt += 1; cnt += _constraints.CountIndirectReferences(docId);
		}

		if ((_background!=null)&&(!_background.IsCountedBy(docId)))
		{
			cnt += 1; cnt += _background.CountIndirectReferences(docId);
		}

		this.isObjectCounted = true;

		return cnt;
	}

}
