using System;
using System.Text;
using System.Security.Cryptography;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.PDFFile
{
	/// <summary>
	/// The objects packed in one compressed object stream of an imported file. The header before
	/// ByteFirst holds one pair of integers per object: its object number, then its offset counted
	/// from ByteFirst.
	/// </summary>
	internal class PDFObjectStream : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
	{
		byte[] _Data = null;
		int _Count = -1;
		/// <summary>
		/// -1 means unset. CacheStream refuses a negative value.
		/// </summary>
		int _ExtentFirst = -1;
		string _ObjectType = "";

		int[] _OffsetSize = null;

		/// <summary>
		/// Create an empty object stream
		/// </summary>
		public PDFObjectStream() : base()
		{
			_Data = null;
		}

		/// <summary>
		/// Get the Data
		/// </summary>
		public byte[] Data
		{
			get
			{
				return _Data;
			}
			set
			{
				_Data = value;
			}
		}

		/// <summary>
		/// Get the number stream of Objects as stored
		/// </summary>
		public int Count
		{
			get { return _Count; }
			set { _Count = value; }
		}

		/// <summary>
		/// Get the byte offset of the first compressed object 
		/// </summary>
		public int ByteFirst
		{
			get { return _ExtentFirst; }
			set { _ExtentFirst = value; }
		}

		/// <summary>
		/// Get the stream Type
		/// </summary>
		public string ObjectType
		{
			get
			{
				return _ObjectType;
			}
			set
			{
				_ObjectType = value;
			}
		}

		/// <summary>
		/// Cache the stream information
		/// </summary>
		public void CacheStream()
		{
			if (_Data == null || _ExtentFirst < 0 || _ExtentFirst > _Data.Length)
				throw new FormatException("Invalid offset of the first object in the object stream.");
			// every entry needs two numbers separated by white space, so the header
			// cannot hold more entries than half of its length
			if (_Count < 0 || _Count > _ExtentFirst / 2)
				throw new FormatException("Invalid number of objects in the object stream.");

			// Holds two ints per object: the number at even indices and the offset at odd indices.
			_OffsetSize = new int[_Count * 2];


			// The header is plain ASCII text made of whitespace-separated integers.
			string temp = System.Text.Encoding.ASCII.GetString(_Data, 0, _ExtentFirst);

			StringTokenizer split = new StringTokenizer(temp);

			// No offset may point past the end of the data. For example, 100 bytes of data with
			// ByteFirst 20 allow offsets from 0 to 80.
			int maxOffset = _Data.Length - _ExtentFirst;
			for (int i = 0; i < _Count; i++)
			{
				// int.Parse throws when a token is not an integer.
				_OffsetSize[2 * i] = int.Parse(split.NextToken());
				_OffsetSize[2 * i + 1] = int.Parse(split.NextToken());
				if (_OffsetSize[2 * i + 1] < 0 || _OffsetSize[2 * i + 1] > maxOffset)
					throw new FormatException("Invalid object offset in the object stream.");
			}
		}

		/// <summary>
		/// Get the data of an object
		/// </summary>
		/// <param name="objectID">The index of the object inside the stream</param>
		/// <returns>The bytes of the object</returns>
		public byte[] GetObjectData(int objectID)
		{
			byte[] objData = null;
			if (objectID < 0 || objectID >= _Count)
				throw new ArgumentOutOfRangeException("objectID");
			// The stored offset is relative to ByteFirst, so it is shifted to an absolute index
			// into Data.
			int start = _OffsetSize[objectID * 2 + 1] + _ExtentFirst;

			// An object ends where the next one starts. The last object runs to the end of the
			// data.
			int end = (objectID != _Count - 1) ?
				_OffsetSize[(objectID + 1) * 2 + 1] + _ExtentFirst :
					_Data.Length;
			// This rejects headers whose offsets are not in increasing order. Without the check,
			// Array.Copy would be given a negative length.
			if (start < 0 || end < start || end > _Data.Length)
				throw new FormatException("Invalid object offset in the object stream.");
			objData = new byte[end - start];
			Array.Copy(_Data, start, objData, 0, objData.Length);
			return objData;
		}
	}
}
