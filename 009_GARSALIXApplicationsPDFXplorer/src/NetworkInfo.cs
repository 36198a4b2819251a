/*
 * Wraps a boolean as a node with a three-byte encoded form: the tag, a fixed byte, and one of two
 * value bytes chosen by the flag. The byte-array constructor reads the flag from a single input
 * byte and then re-encodes it, so the stored encoding is rebuilt from the flag rather than copied
 * from the input.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	class NetworkInfo : DirectoryInvoker
	{
		// fields
		private bool value;

		// constructors
		internal NetworkInfo(bool value)
		{
			this.value = value;
			idInstance = (StoreCollection)FileStream.ProcessOutline(25481);
			byte[] encoded = new byte[FileStream.ProcessOutline(25485)];
			encoded[FileStream.ProcessOutline(25489)] = (byte)idInstance;
			encoded[FileStream.ProcessOutline(25493)] = (byte)FileStream.ProcessOutline(25497);
			// The last byte holds the first constant when value is false and the second when it is
			// true.
			encoded[FileStream.ProcessOutline(25501)] = (byte)(!value ? FileStream.ProcessOutline(25505) : FileStream.ProcessOutline(25509));
			currentCategory = encoded;
			childCaption = FileStream.ProcessOutline(25513) != 0;
		}

		internal NetworkInfo(byte[] data)
		{
			idInstance = (StoreCollection)FileStream.ProcessOutline(25517);
			// Only an exact match with the constant counts as true. Every other byte value gives
			// false.
			this.value = data[FileStream.ProcessOutline(25521)] == FileStream.ProcessOutline(25525);
			byte[] encoded = new byte[FileStream.ProcessOutline(25529)];
			encoded[FileStream.ProcessOutline(25533)] = (byte)idInstance;
			encoded[FileStream.ProcessOutline(25537)] = (byte)FileStream.ProcessOutline(25541);
			encoded[FileStream.ProcessOutline(25545)] = (byte)(!this.value ? FileStream.ProcessOutline(25549) : FileStream.ProcessOutline(25553));
			currentCategory = encoded;
			childCaption = FileStream.ProcessOutline(25557) != 0;
		}

		// public properties
		public bool FindStore
		{
			get { return value; }
		}

		// internal methods
		internal override int ReplaceFunction()
		{
			return FileStream.ProcessOutline(25477);
		}

		// public methods
		public override string ToString()
		{
			// Returns "True" or "False", following bool.ToString.
			return value.ToString();
		}
	}
}
