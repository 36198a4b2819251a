using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// State of one write pass: the output stream, the pass number, the first object number and
	/// the offset of each object written, by object number.
	/// </summary>
	public class MethodStream
	{
		private static int passes;

		private readonly int version;

		private long[] offsets = new long[0];

		internal MethodStream(int version, System.IO.Stream output, CipherBase scope, bool freshNumbers)
		{
			this.version = version;
			LoadOutline = output;
			ToggleBitmap = scope;
			ListActivity = freshNumbers;
			// Every pass gets its own number, so objects can tell whether this pass met them already.
			DeployEditor = System.Threading.Interlocked.Increment(ref passes);
		}

		/// <summary>The output stream.</summary>
		internal System.IO.Stream LoadOutline { get; private set; }

		/// <summary>The scope the objects are written under (encryption of strings and streams).</summary>
		internal CipherBase ToggleBitmap { get; set; }

		/// <summary>Number of this pass.</summary>
		internal int DeployEditor { get; private set; }

		/// <summary>True when every object takes a fresh number.</summary>
		internal bool ListActivity { get; private set; }

		/// <summary>First object number handed out in this pass.</summary>
		internal long OpenNetwork { get; set; }

		/// <summary>Handler that a creation-side page tells before its objects are written (FileLayout); may be null.</summary>
		internal TextFileSerializer DeleteDomain { get; set; }

		/// <summary>Offset of each written object, by object number.</summary>
		internal long[] IncreaseXmlFile
		{
			get { return offsets; }
			set { offsets = value ?? new long[0]; }
		}

		/// <summary>Makes room in the offset table for object numbers below the given one.</summary>
		internal void AttachView(long nextNumber)
		{
			if (offsets.Length < nextNumber + 1)
			{
				Array.Resize(ref offsets, (int)nextNumber + 1);
			}
		}
	}
}
