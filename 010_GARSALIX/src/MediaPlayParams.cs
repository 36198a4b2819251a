/*
 * Serializes a /MediaPlayParams dictionary that links up to three optional child objects as the
 * /PL, /MH and /BE indirect references. Saving first writes each present child, after giving it
 * this object's Document, and then writes this dictionary. WriteReferences and
 * CountIndirectReferences walk the same children in the same order. A null child is skipped in
 * every method, so its key never appears.
 */
using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;

/// <summary>
/// This class implements the MediaPlayParams object
/// </summary>
internal class MediaPlayParams : PDFImportedObject
{
	private MediaPlaylist _playConditions = null;
	private MediaPlayerParamConditions _constraints = null;
	private MediaPlayerParamConditions _background = null;

	public MediaPlaylist PlayList
	{
		get { return _playConditions; }
		set { _playConditions = value; }
	}

	public MediaPlayerParamConditions MediaHandler
	{
		get { return _constraints; }
		set { _constraints = value; }
	}

	public MediaPlayerParamConditions BackEnd
	{
		get { return _background; }
		set { _background = value; }
	}

	internal override void SaveObject(System.IO.Stream stream, ref int offset)
	{
		// Skips all work, children included, when isObjectSaved is set and the last save went to
		// this same stream.
		if (isObjectSaved && lastSaveObjectStream == stream)
			return;

		StringBuilder sobj = new StringBuilder();

		// Each child is written before this dictionary and first receives this Document, so it
		// saves against the same document.
		if (_playConditions != null) { _playConditions.Document = this.Document; _playConditions.SaveObject(stream, ref offset); }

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

		sobj.AppendFormat("{0} 0 obj\n<<\n/Type /MediaPlayParams\n", this.objectID);

		if (_playConditions != null)
		{
			// Each reference uses generation 0; for example, a play list with ObjectID 12 gives
			// "/PL 12 0 R".
			sobj.AppendFormat("/PL {0} 0 R\n", _playConditions.ObjectID);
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
		if (_playConditions != null)
			_playConditions.WriteReferences(stream);

		if (_constraints != null)
			_constraints.WriteReferences(stream);

		if (_background != null)
			_background.WriteReferences(stream);

		base.WriteReferences(stream);
	}

	internal override int CountIndirectReferences(Guid docId)
	{
		// The base result is discarded, so only the children's counts are returned.
		base.CountIndirectReferences(docId);

		int cnt = 0;

		// A child not yet counted for docId adds one for itself plus whatever its own count
		// returns; for example, uncounted /PL and /MH whose counts return 0 give 2.
		if ((_playConditions != null) && (!_playConditions.IsCountedBy(docId)))
		{
			cnt += 1; cnt += _playConditions.CountIndirectReferences(docId);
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
