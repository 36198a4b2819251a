using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Core
{
	/// <summary>
	/// This class contains all required information about a single cross-reference entry. In order to obtain
	/// an object reference by this class one should simply call ReferencedObject property.
	/// </summary>
	public class PDFXrefEntry
	{
		/// <summary>
		/// Offset and generation are fixed at construction; only the referenced object can be
		/// changed later.
		/// </summary>
		private long offset;

		private int generation;

		private char type;

		private PDFCosObject referencedObject;

		/// <summary>
		/// Retrieves the offset of object this entry refers to
		/// </summary>
		public long Offset
		{
			get
			{
				return offset;
			}
		}

		/// <summary>
		/// Retrieves the generation number of object this entry refers to
		/// </summary>
		public int Generation
		{
			get
			{
				return generation;
			}
		}

		/// <summary>
		/// Retrieves the type of entry
		/// </summary>
		public char Type
		{
			get
			{
				return type;
			}
		}

		/// <summary>
		/// Retrieves or sets a value which reference object on which this <see cref="T:GARSALIX.Components.PDF4NET.Core.PDFXrefEntry" /> entry points to
		/// </summary>
		public PDFCosObject ReferencedObject
		{
			get
			{
				return referencedObject;
			}
			set
			{
				referencedObject = value;
			}
		}

		/// <summary>
		/// Constructs a new instance of <see cref="T:GARSALIX.Components.PDF4NET.Core.PDFXrefEntry" /> class
		/// </summary>
		/// <param name="offset">The offset to point to</param>
		/// <param name="generation">The generation number of object to which this entry points to </param>
		/// <param name="type">The type of entry</param>
		public PDFXrefEntry(long offset, int generation, char type)
		{
			this.offset = offset;
			this.generation = generation;
			this.type = type;
		}

		/// <summary>
		/// Constructs a new instance of <see cref="T:GARSALIX.Components.PDF4NET.Core.PDFXrefEntry" /> class by cloning specified source element
		/// </summary>
		/// <param name="source">The <see cref="T:GARSALIX.Components.PDF4NET.Core.PDFXrefEntry" /> to clone</param>
		public PDFXrefEntry(PDFXrefEntry source)
		{
			offset = source.offset;
			generation = source.generation;
			type = source.type;
			// The clone shares the same referenced object instance as the source rather than a
			// copy.
			referencedObject = source.ReferencedObject;
		}
	}
}
