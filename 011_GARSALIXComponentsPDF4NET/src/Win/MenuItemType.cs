/*
 * Stores a byte offset, a generation number and a one-character free-or-used flag, all fixed at
 * construction, plus a Reference object that can be set at any time.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class MenuItemType
	{
		private long _offset = 0;
		private int _generation = 0;
		private char _freeOrUsed = ' ';
		private PDFCosObject _reference;

		internal MenuItemType(long offset, int generation, char freeOrUsed)
		{
			_offset = offset;
			_generation = generation;
			_freeOrUsed = freeOrUsed; 
		}

		/// <summary>
		/// Copy constructor for internal use
		/// </summary>
		internal MenuItemType(MenuItemType entry)
		{
			// Copies all four values, reading Reference through its property.
			this._offset = entry._offset;
			this._generation = entry._generation;
			this._freeOrUsed = entry._freeOrUsed;
			this._reference = entry.Reference;
		}

		internal long Offset
		{
			get{ return _offset;}
		}

		internal int Generation
		{
			get{ return _generation;}
		}

		internal char FreeOrUsed
		{
			get{ return _freeOrUsed;}
		}

		internal PDFCosObject Reference
		{
			get { return _reference; }
			set { _reference = value; }
		}
	}
}
