/*
 * Provides a table-driven CRC register and two plain settings holders. CrcRegister builds a
 * 256-style lookup table from the generator value in id when it is constructed. ToggleBitmap and
 * the IncreaseXmlFile overloads then fold bytes into the running crc, and DeleteDomain reads out
 * its complement. CheckBookmark merges another checksum into the register using GF(2) matrix
 * powers, and ResolvePane resets the register. StoreDictionary and OutlineLayout only store values
 * behind properties, and IconOptions forwards its id to ActivityStack.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{

	internal class CrcRegister
	{
       
        /// <summary>
        /// Generator value that drives table construction in initialize and seeds the first
        /// operator row in CheckBookmark.
        /// </summary>
        private uint id;
        /// <summary>
        /// Running count of bytes passed to ToggleBitmap; ResolvePane does not clear it.
        /// </summary>
        private long window;
		/// <summary>
		/// Chooses the shift direction for updates, and in initialize whether the table index and
		/// entries are remapped through order.
		/// </summary>
		private bool echo;
		private uint[] checkState;
		private const int detail = 0x2000;
        internal CrcRegister()
            : this(QueueHelper.SearchFile(1111631) != 0)
        {
        }

		internal CrcRegister(bool echo)
            : this(QueueHelper.SearchFile(1111635), echo)
		{
		}

        /// <summary>
        /// Field initializers run before any constructor body, so the register already holds its
        /// start value when initialize runs.
        /// </summary>
        private uint crc = (uint)QueueHelper.SearchFile(1111639);
		/// <summary>
		/// All other constructors chain here, so the table is always built before any update method
		/// can run.
		/// </summary>
		internal CrcRegister(int item, bool echo)
		{
			this.echo = echo;

            this.id = (uint)item;
			initialize();
		}
			
		internal long BuildFile
		{
			get {return window;}
		}

		internal int DeleteDomain
		{
			// Returns the bitwise complement of the register, not the raw state; CheckBookmark
			// applies the same complement in both directions.
			get {return (~(int)crc);}
		}

		internal int DeployEditor(int item, byte value)
		{
			return LoadOutline((uint)item, value);
		}

		/// <summary>
		/// Does one table step on a caller-supplied value and leaves crc untouched; the masked
		/// item-xor-byte selects the entry, which is combined with item shifted right.
		/// </summary>
		internal int LoadOutline(uint item, byte value)
		{
			return (int)checkState[((int)item ^ value) & QueueHelper.SearchFile(1111291)] ^ (int)(item >> QueueHelper.SearchFile(1111295));
		}

		/// <summary>
		/// Reads length bytes starting at data[offset]; offset plus length beyond the array throws
		/// from the indexer, and window grows by the full length.
		/// </summary>
		internal void ToggleBitmap(byte[] data, int offset, int length)
		{
			if (data == null)
				throw new Exception(LineManager.ExtractControl(365321));

			for (int i = QueueHelper.SearchFile(1111299); i < length; i += QueueHelper.SearchFile(1111319))
			{
				int k = offset + i;
				byte b = data[k];
				// In echo mode the register shifts left and the index comes from its shifted-down
				// top part; otherwise it shifts right and the index comes from its masked low
				// part.
				if (echo)
				{
					uint index = crc >> QueueHelper.SearchFile(1111303) ^ b;
					crc = crc << QueueHelper.SearchFile(1111307) ^ checkState[(int) index];
				}
				else
				{
					uint index = crc & (uint) QueueHelper.SearchFile(1111311) ^ b;
					crc = crc >> QueueHelper.SearchFile(1111315) ^ checkState[(int) index];
				}
			}
            window += length;
		}

		internal void IncreaseXmlFile(byte value)
		{
			if (echo)
			{
				uint index = crc >> QueueHelper.SearchFile(1111323) ^ value;
				crc = crc << QueueHelper.SearchFile(1111327) ^ checkState[(int) index];
			}
			else
			{
				uint index = crc & (uint) QueueHelper.SearchFile(1111331) ^ value;
				crc = crc >> QueueHelper.SearchFile(1111335) ^ checkState[(int) index];
			}
		}

		/// <summary>
		/// Feeds the same byte into the register repeatedly, lowering count each pass until it
		/// reaches the loop bound.
		/// </summary>
		internal void IncreaseXmlFile(byte value, int count)
		{
			while (count > QueueHelper.SearchFile(1111375))
			{
				count -= QueueHelper.SearchFile(1111371);
				if (echo)
				{
					uint index = crc >> QueueHelper.SearchFile(1111339) ^ value;
					crc = crc << QueueHelper.SearchFile(1111343) ^ checkState[index >= (uint) QueueHelper.SearchFile(1111347) ? (int) index : (int) index + QueueHelper.SearchFile(1111351)];
				}
				else
				{
					uint index = crc & (uint) QueueHelper.SearchFile(1111355) ^ value;
					crc = crc >> QueueHelper.SearchFile(1111359) ^ checkState[index >= (uint) QueueHelper.SearchFile(1111363) ? (int) index : (int) index + QueueHelper.SearchFile(1111367)];
				}
			}
		}

		/// <summary>
		/// Rearranges the bits of a 32-bit word through staged mask-and-shift swaps; initialize
		/// applies it to table entries in echo mode.
		/// </summary>
		private static uint order(uint value)
		{
			value = (value & (uint) QueueHelper.SearchFile(1111379)) << QueueHelper.SearchFile(1111383) | value >> QueueHelper.SearchFile(1111387) & (uint) QueueHelper.SearchFile(1111391);
			value = (value & (uint) QueueHelper.SearchFile(1111395)) << QueueHelper.SearchFile(1111399) | value >> QueueHelper.SearchFile(1111403) & (uint) QueueHelper.SearchFile(1111407);
			value = (value & (uint) QueueHelper.SearchFile(1111411)) << QueueHelper.SearchFile(1111415) | value >> QueueHelper.SearchFile(1111419) & (uint) QueueHelper.SearchFile(1111423);
			value = value << QueueHelper.SearchFile(1111427) | (value & (uint) QueueHelper.SearchFile(1111431)) << QueueHelper.SearchFile(1111435) | value >> QueueHelper.SearchFile(1111439) & (uint) QueueHelper.SearchFile(1111443) | value >> QueueHelper.SearchFile(1111447);
			return value;
		}

		/// <summary>
		/// Byte version of the bit rearrangement, computed with multiply, mask and shift steps
		/// instead of a loop; initialize uses it for table indexes in echo mode.
		/// </summary>
		private static byte order(byte value)
		{
			uint source = (uint) (value*QueueHelper.SearchFile(1111451));
			uint Mask1 = (uint) QueueHelper.SearchFile(1111455);
			uint p1 = source & Mask1;
			uint p2 = source << QueueHelper.SearchFile(1111459) & Mask1<<QueueHelper.SearchFile(1111463);
			return (byte) ((uint) (QueueHelper.SearchFile(1111467)*(int) (p1+p2)) >> QueueHelper.SearchFile(1111471));
		}

		private void initialize()
		{
			// Each entry is built by shifting the byte value bit by bit and xoring id in whenever
			// the tested low bit matches.
			this.checkState = new uint[QueueHelper.SearchFile(1111475)];
			uint crc;
			byte i = (byte) QueueHelper.SearchFile(1111479);
			do
			{
				crc = i;
				for (byte j = (byte) QueueHelper.SearchFile(1111483); j > QueueHelper.SearchFile(1111507); j = (byte) (j - QueueHelper.SearchFile(1111503)))
				{
					if (((int) crc & QueueHelper.SearchFile(1111487)) == QueueHelper.SearchFile(1111491))
					{
						crc = crc >> QueueHelper.SearchFile(1111495) ^ id;
					}
					else
					{
						crc = crc >> QueueHelper.SearchFile(1111499);
					}
				}
				if (echo)
				{
					this.checkState[(int) order(i)] = order(crc);
				}
				else
				{
					this.checkState[(int) i] = crc;
				}
				// The byte counter wraps on overflow, and that wrap is what ends the do-while
				// after the last index.
				i = (byte) (i + QueueHelper.SearchFile(1111511));
			} while (i > (uint) QueueHelper.SearchFile(1111515));
		}

		/// <summary>
		/// Multiplies a GF(2) matrix by a vector: for each set bit of q, the matching row of p is
		/// xored into the sum.
		/// </summary>
		private uint mult(uint[] p, uint q)
		{
			uint sum = (uint) QueueHelper.SearchFile(1111519);
			int i = QueueHelper.SearchFile(1111523);
			while (q > (uint) QueueHelper.SearchFile(1111543))
			{
				if (((int) q & QueueHelper.SearchFile(1111527)) == QueueHelper.SearchFile(1111531)) sum ^= p[i];
				q = q >> QueueHelper.SearchFile(1111535);
				i += QueueHelper.SearchFile(1111539);
			}
			return sum;
		}

		/// <summary>
		/// Squares the operator vec into mat, since each row of mat is vec applied to its own row
		/// vec[i].
		/// </summary>
		private void enterLeft(uint[] mat, uint[] vec)
		{
			for (int i = QueueHelper.SearchFile(1111547); i < QueueHelper.SearchFile(1111555); i += QueueHelper.SearchFile(1111551)) mat[i] = mult(vec, vec[i]);
		}

		/// <summary>
		/// Replaces the register with the combined checksum of its current data followed by a block
		/// of length bytes whose checksum is given.
		/// </summary>
		internal void CheckBookmark(int checksum, int length)
		{
			uint[] eMatrix = new uint[QueueHelper.SearchFile(1111559)];
			uint[] oMatrix = new uint[QueueHelper.SearchFile(1111563)];
			if (length == QueueHelper.SearchFile(1111567)) return;
			// The complement turns the stored register back into a finished checksum before it is
			// advanced.
			uint crcUpdate = ~this.crc;
			uint otherCrc = (uint) checksum;
            // Row 0 is the generator, and the remaining rows are single shifted bits, which
            // together make the one-bit shift operator.
            oMatrix[QueueHelper.SearchFile(1111571)] = this.id;
			uint oddPoly = (uint) QueueHelper.SearchFile(1111575);
			for (int i = QueueHelper.SearchFile(1111579); i < QueueHelper.SearchFile(1111591); i += QueueHelper.SearchFile(1111587))
			{
				oMatrix[i] = oddPoly;
				oddPoly = oddPoly << QueueHelper.SearchFile(1111583);
			}
			
			// Two squarings turn the one-bit operator into the starting power for the loop below.
			enterLeft(eMatrix, oMatrix);
			enterLeft(oMatrix, eMatrix);

			uint value = (uint) length;
			// Each set bit of length applies the current operator power to crcUpdate, and eMatrix
			// and oMatrix alternate so that every squaring reads the previous power.
			do
			{
				enterLeft(eMatrix, oMatrix);
				if (((int) value & QueueHelper.SearchFile(1111595)) == QueueHelper.SearchFile(1111599)) crcUpdate = mult(eMatrix, crcUpdate);
				value = value >> QueueHelper.SearchFile(1111603);
				if ((int) value == QueueHelper.SearchFile(1111607)) break;

				enterLeft(oMatrix, eMatrix);
				if (((int) value & QueueHelper.SearchFile(1111611)) == QueueHelper.SearchFile(1111615)) crcUpdate = mult(oMatrix, crcUpdate);
				value = value >> QueueHelper.SearchFile(1111619);
			} while (value > (uint) QueueHelper.SearchFile(1111623));
			crcUpdate ^= otherCrc;
			crc = ~crcUpdate;
		}

		internal void ResolvePane()
		{
			// Restores the start value but keeps the table, id, echo and window.
			crc = (uint) QueueHelper.SearchFile(1111627);
		}
	}


	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class StoreDictionary
	{
		/// <summary>
		/// The two constructors fill either bmp or bookmark, so the other reference stays null; x
		/// is never set by a constructor and starts at 0.
		/// </summary>
		protected int type;
		protected int x;
		protected int y;
		protected StreamBuffer bmp;
		protected BookmarkResolver bookmark;
		/// <summary>
		/// EditorBrowsable Never hides these members from IntelliSense without changing their
		/// accessibility.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public StoreDictionary(int type, int y, StreamBuffer bmp) 
		{
			this.type = type;
			this.y = y;
			this.bmp = bmp;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public StoreDictionary(int type, int y, BookmarkResolver bookmark)
		{
			this.type = type;
			this.y = y;
			this.bookmark = bookmark;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public int OpenOutline
		{ get {return type;} set {type = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public int JoinStub
		{ get {return y;} set {y = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public int FormatTextFile
		{ get {return x;} set {x = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public StreamBuffer DisableOutline
		{ get {return bmp;} set {bmp = value;}}


		/// <summary>
		/// The base implementation writes nothing, so it has an effect only when an override
		/// provides one.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual void ListActivity(System.IO.Stream stream) 
		{			
		}
	}


	/// <summary>
	/// Adds no members and only passes id to the ActivityStack constructor.
	/// </summary>
	public class IconOptions : ActivityStack
	{
		public IconOptions(string id) : base(id)
		{}
	}


	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class OutlineLayout
	{
		/// <summary>
		/// Each flag is exposed through exactly one property, and the property names do not follow
		/// the field names.
		/// </summary>
		private bool passive;
		private bool browse;
		private bool attempt;
		private bool query;
		private bool render;

		private bool optimize;
		private bool double_bit;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public OutlineLayout()
		{
			// Defaults come from SearchFile lookups; optimize is never assigned here, so it starts
			// false.
			passive = QueueHelper.SearchFile(1111643) != 0;
			attempt = QueueHelper.SearchFile(1111647) != 0;
			query = QueueHelper.SearchFile(1111651) != 0;
			render = QueueHelper.SearchFile(1111655) != 0;

			double_bit = QueueHelper.SearchFile(1111659) != 0;
			browse = QueueHelper.SearchFile(1111663) != 0;
		}
 
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool DeleteDomain
		{ get {return passive;} set{ passive = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool DeployEditor
		{ get {return browse;} set{ browse = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool LoadOutline
		{ get {return attempt;} set{ attempt = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ToggleBitmap
		{ get {return query;} set{ query = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool IncreaseXmlFile
		{ get {return render;} set{ render = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool OpenNetwork
		{ get {return optimize;} set{ optimize = value;}}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ListActivity
		{ get {return double_bit;} set{ double_bit = value;}}
	}
}
