using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;

/// <summary>
/// This class implements an Object Stream stream
/// </summary>
internal class ObjectStream : PDFImportedObject
{
	private Byte[] _rawStream = null;
	private int _indirectObjectsCount = -1;
	private int _firstOffset = -1;
	private string _filter = "";
	private int[] _fixedObjStream = null;

	/// <summary>
	/// This class constructors instantiates a new ObjectStream object.
	/// </summary>
	public ObjectStream()
	{
		_rawStream = null;
	}

	public Byte[] Stream
	{
		get { return _rawStream; }
		set { _rawStream = value; }
	}

	public int ObjectCount
	{
		get{ return _indirectObjectsCount;}
		set{_indirectObjectsCount = value;}
	}

	public int First
	{
		get{ return _firstOffset;}
		set{_firstOffset = value;}
	}

	public string Filter
	{
		get{ return _filter;}
		set{_filter = value;}
	}

	public void ParseOffsets()
	{

		// /First must lie inside the raw data; it splits the header of number pairs from the
		// object bodies.
		if (_firstOffset < 0 || _firstOffset > _rawStream.Length)
			throw new System.IO.InvalidDataException("Object stream /First value is out of range.");

		// every entry of the header needs at least one byte before /First
		if (_indirectObjectsCount < 0 || _indirectObjectsCount > _firstOffset)
			throw new System.IO.InvalidDataException("Object stream /N value is out of range.");

		// Two slots per entry: object number at even indexes, relative offset at odd ones.
		_fixedObjStream = new int[_indirectObjectsCount * 2];

		// Only the header before /First is parsed as text.
		string strObjStream = System.Text.ASCIIEncoding.ASCII.GetString(_rawStream, 0, _firstOffset);

		PDFParser p = new PDFParser(strObjStream);
		
		for (int i = 0; i < this._indirectObjectsCount; i++)
		{
			// the first number is the objectID and the second is the relative offset bytw the beggining of the data 
			_fixedObjStream[2 * i] = int.Parse(p.GetObject());
			_fixedObjStream[2 * i + 1] = int.Parse(p.GetObject());

			// Offsets are relative to /First, so with 100 bytes and /First 20 an offset may be at
			// most 80.
			if (_fixedObjStream[2 * i + 1] < 0 || _fixedObjStream[2 * i + 1] > _rawStream.Length - _firstOffset)
				throw new System.IO.InvalidDataException("Object stream entry offset is out of range.");
		}
	}

	/// <summary>
	/// This method is used to retrieve an object identified by its number from the 
	/// holding Object Stream.
	/// </summary>
	/// <param name="objectNumber">The number of the indirect object inside the OS</param>
	/// <returns>The raw data that shoud result the imported object resolution</returns>
	public Byte[] GetObjectData(int objectNumber)
	{
		Byte[] data = null;

		if (objectNumber < 0 || objectNumber >= _indirectObjectsCount)
			throw new ArgumentOutOfRangeException("objectNumber");

		// An entry ends where the next one starts; for example offsets 0 and 15 with /First 20
		// give bytes 20 to 35.
		int start = _fixedObjStream[objectNumber * 2 + 1] + this._firstOffset;
		int end;

		//  If the current object is the last inside the OS we need to get all the 
		//  bytes until the End of the stream.
		if (objectNumber == _indirectObjectsCount - 1)
			end = _rawStream.Length;
		else
			end = _fixedObjStream[(objectNumber + 1) * 2 + 1] + this._firstOffset;

		// Also rejects offsets that are not ascending, since end would then precede start.
		if (start < 0 || end < start || end > _rawStream.Length)
			throw new System.IO.InvalidDataException("Object stream entry offset is out of range.");

		data = new Byte[end - start];

		Array.Copy(_rawStream, start, data, 0, data.Length);

		return data;
	}
}
