/*
 * Serializes a /MediaPlayerInfo dictionary with optional /PID, /MH and /BE indirect references to
 * a definition and two constraint objects. Present children receive this Document and are saved
 * before this dictionary. Reference writing and counting then visit the same children before the
 * base. Any null child is skipped, so its key is omitted.
 */
using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;

/// <summary>
/// This class implements the MediaPlayerInfo object
/// </summary>
internal class MediaPlayerInfo : PDFImportedObject
{
	private MediaPlayerInfoConstraints _constraints = null;
	private MediaPlayerInfoConstraints _background = null;
	private MediaPlayerInfoDefinition _definition = null;

	public MediaPlayerInfoConstraints MediaHandler
	{
		get { return _constraints; }
		set { _constraints = value; }
	}

	public MediaPlayerInfoConstraints BackEnd
	{
		get { return _background; }
		set { _background = value; }
	}

	public MediaPlayerInfoDefinition PID
	{
		get { return _definition; }
		set { _definition = value; }
	}

	internal override void SaveObject(System.IO.Stream stream, ref int offset)
	{
		if (isObjectSaved && lastSaveObjectStream == stream)
			return;

		StringBuilder sobj = new StringBuilder();

		// The /PID definition is saved first, then /MH and /BE, and only after them this
		// dictionary.
		if (_definition != null) { _definition.Document = this.Document; _definition.SaveObject(stream, ref offset); }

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

		sobj.AppendFormat("{0} 0 obj\n<<\n/Type /MediaPlayerInfo\n", this.objectID);

		if (_definition != null)
		{
			// Each key is written as "N 0 R" from the child's ObjectID, always with generation 0.
			sobj.AppendFormat("/PID {0} 0 R\n", _definition.ObjectID);
		}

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
		if (_definition != null)
			_definition.WriteReferences(stream);

		if (_constraints != null)
			_constraints.WriteReferences(stream);

		if (_background != null)
			_background.WriteReferences(stream);

		base.WriteReferences(stream);
	}

	internal override int CountIndirectReferences(Guid docId)
	{
		// The base return value is ignored.
		base.CountIndirectReferences(docId);
		int cnt = 0;

		// Each uncounted child adds 1 plus its nested count;
		// MediaPlayerInfoConstraints.CountIndirectReferences returns 0, so uncounted /MH and /BE
		// alone give 2.
		if ((_definition != null) && (!_definition.IsCountedBy(docId)))
		{
			cnt += 1; cnt += _definition.CountIndirectReferences(docId);
		}

		if ((_constraints != null) && (!_constraints.IsCountedBy(docId)))
		{
			cnt += 1; cnt += _constraints.CountIndirectReferences(docId);
		}

		if ((_background != null) && (!_background.IsCountedBy(docId)))
		{
			cnt += 1; cnt += _background.CountIndirectReferences(docId);
		}

		this.isObjectCounted = true;

		return cnt;
	}
}
