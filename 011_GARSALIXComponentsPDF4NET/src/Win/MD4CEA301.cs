/*
 * Models fixed-size binary records and curve tables, and turns curves into lookup tables. The
 * NetworkSettings subclasses read 4-byte integers from a byte array at fixed offsets through
 * ImageSite helpers. The StreamContext, DriveDictionary, PageList and AssemblyConverter write
 * methods put their fields back out to a stream in a fixed order. DialogConverter holds the curve
 * entries. The TemplateScope family samples a DialogConverter into size entries, either as a power
 * function or by linear interpolation between entries.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class StreamContext
	{
		/// <summary>
		/// Byte count written by ReduceWindow: six 2-byte shorts.
		/// </summary>
		internal static readonly int cancelToken = 12;
		internal short firstWrapper;
		internal short containerSet;
		internal short reasonInstance;
		internal short messageToken;
		internal short activeSyncObject;
		internal short pathList;
		internal StreamContext(short year, short month, short day, short hour, short minute, short second)
		{
			this.pathList = year;
			this.messageToken = month;
			this.firstWrapper = day;
			this.containerSet = hour;
			this.reasonInstance = minute;
			this.activeSyncObject = second;
		}
		/// <summary>
		/// Fields are written in year, month, day, hour, minute, second order, whatever their field
		/// names. BinaryWriter writes each short little-endian.
		/// </summary>
		internal virtual void ReduceWindow(System.IO.Stream stream)
		{
			new System.IO.BinaryWriter(stream).Write(pathList);
			new System.IO.BinaryWriter(stream).Write(messageToken);
			new System.IO.BinaryWriter(stream).Write(firstWrapper);
			new System.IO.BinaryWriter(stream).Write(containerSet);
			new System.IO.BinaryWriter(stream).Write(reasonInstance);
			new System.IO.BinaryWriter(stream).Write(activeSyncObject);
		}
	}
	internal class DriveDictionary
	{
		/// <summary>
		/// Byte count written by SortIcon: one byte per field.
		/// </summary>
		internal static readonly int cancelToken = 4;
		private readonly byte firstWrapper;
		private readonly byte containerSet;
		internal byte reasonInstance;
		internal byte messageToken;
		internal DriveDictionary(byte first, byte second, byte third, byte fourth)
		{
			this.reasonInstance = first;
			this.messageToken = second;
			this.firstWrapper = third;
			this.containerSet = fourth;
		}
		/// <summary>
		/// Writes the bytes in the same order the constructor received them: first, second, third,
		/// fourth.
		/// </summary>
		internal virtual void SortIcon(System.IO.Stream stream)
		{
			stream.WriteByte(reasonInstance);
			stream.WriteByte(messageToken);
			stream.WriteByte(firstWrapper);
			stream.WriteByte(containerSet);
		}
	}
	internal class PageList
	{
		/// <summary>
		/// Three 4-byte ints, matching what PrintDatabase writes.
		/// </summary>
		internal static readonly int cancelToken = 12;
		internal int firstWrapper;
		internal int containerSet;
		internal int reasonInstance;
		internal PageList(int x, int y, int z)
		{
			this.firstWrapper = x;
			this.containerSet = y;
			this.reasonInstance = z;
		}
		/// <summary>
		/// Converts to 16.16 fixed point, rounding to nearest. For example, 1.5 × 65536 = 98304.
		/// </summary>
		internal static int SortIcon(double value)
		{
			return (int)System.Math.Floor(value * 65536d + 0.5);
		}
		internal static double RebuildControl(int value)
		{
			return value / 65536d;
		}
		internal virtual void PrintDatabase(System.IO.Stream stream)
		{
			new System.IO.BinaryWriter(stream).Write(firstWrapper);
			new System.IO.BinaryWriter(stream).Write(containerSet);
			new System.IO.BinaryWriter(stream).Write(reasonInstance);
		}
	}
	internal class DialogConverter : NetworkSettings
	{
		internal int[] cancelToken;
		internal int firstWrapper;
		internal int containerSet;
		internal int reasonInstance;
		/// <summary>
		/// Layout at offset: an int (reasonInstance), an int (containerSet), an int entry count
		/// (firstWrapper), then count 2-byte entries starting at offset + 12.
		/// </summary>
		protected internal DialogConverter(int tag, byte[] data, int offset) : base(tag, data, offset, offset + 8)
		{
			reasonInstance = ImageSite.ReplaceCondition(data, offset);
			this.containerSet = ImageSite.ReplaceCondition(data, offset + 4);
			this.firstWrapper = ImageSite.ReplaceCondition(data, offset + 8);
			// The check uses long arithmetic so a large count cannot overflow the sum. A negative
			// count, or entries running past the array, throws before anything is allocated.
			if (this.firstWrapper < 0 || (long)offset + 12 + (long)this.firstWrapper * 2 > data.Length)
			{
				throw new System.ArgumentOutOfRangeException("data");
			}
			cancelToken = new int[this.firstWrapper];
			for (int i = 0; i < this.firstWrapper; i++)
			{
				// Masking keeps each entry in 0..65535 whatever sign the 2-byte read returns.
				cancelToken[i] = ImageSite.ProcessTextFile(data, offset + 12 + i * 2) & 65535;
			}
		}
		internal static double DetachTreeNode(int value)
		{
			// Maps an entry onto 0..1, so 65535 becomes 1.0.
			return value / 65535d;
		}
		/// <summary>
		/// The inverse of DetachTreeNode. Results above 32767 wrap to negative shorts with the same
		/// low 16 bits, so 1.0 gives 65535, which becomes -1.
		/// </summary>
		internal static short DeployActivator(double value)
		{
			return (short)System.Math.Floor(value * 65535d + 0.5);
		}
		/// <summary>
		/// Reads the value as 8.8 fixed point. For example, 563 / 256 ≈ 2.199.
		/// </summary>
		internal static double JoinSolution(int value)
		{
			return value / 256d;
		}
		internal int CleanRegistry(int index)
		{
			return cancelToken[index];
		}
	}
	internal class StreamScope : NetworkSettings
	{
		internal int messageToken;
		internal int containerSet;
		internal int reasonInstance;
		protected internal StreamScope(int tag, byte[] data, int offset) : base(tag, data, offset, offset + 8)
		{
			reasonInstance = ImageSite.ReplaceCondition(data, offset);
			this.containerSet = ImageSite.ReplaceCondition(data, offset + 4);
			messageToken = ImageSite.ReplaceCondition(data, offset + 8);
		}
	}
	internal class PathConverter : NetworkSettings
	{
		internal PageList activeSyncObject;
		internal int pathList;
		internal int childData;
		internal int address;
		internal int activeData;
		internal int containerSet;
		internal int reasonInstance;
		/// <summary>
		/// Offsets run 0, 4 and 8, then a 12-byte PageList at 12, so the next int sits at 24,
		/// followed by 28 and 32.
		/// </summary>
		protected internal PathConverter(int tag, byte[] data, int offset) : base(tag, data, offset, offset + 8)
		{
			reasonInstance = ImageSite.ReplaceCondition(data, offset);
			this.containerSet = ImageSite.ReplaceCondition(data, offset + 4);
			activeData = ImageSite.ReplaceCondition(data, offset + 8);
			activeSyncObject = ImageSite.CloneOptions(data, offset + 12);
			childData = ImageSite.ReplaceCondition(data, offset + 24);
			pathList = ImageSite.ReplaceCondition(data, offset + 28);
			address = ImageSite.ReplaceCondition(data, offset + 32);
		}
	}
	internal class MenuItemInvoker : NetworkSettings
	{
		internal int containerSet;
		internal int timerCache;
		internal int reasonInstance;
		protected internal MenuItemInvoker(int tag, byte[] data, int offset) : base(tag, data, offset, offset + 8)
		{
			reasonInstance = ImageSite.ReplaceCondition(data, offset);
			this.containerSet = ImageSite.ReplaceCondition(data, offset + 4);
			timerCache = ImageSite.ReplaceCondition(data, offset + 8);
		}
	}
	internal class ConfigTable : NetworkSettings
	{
		internal byte[] fontCache;
		internal int containerSet;
		internal int lockEnabled;
		internal int reasonInstance;
		/// <summary>
		/// The length int at offset + 8 counts one more byte than is copied. The remaining
		/// lockEnabled − 1 bytes after it are kept in fontCache.
		/// </summary>
		protected internal ConfigTable(int tag, byte[] data, int offset, int limit) : base(tag, data, offset, limit)
		{
			this.reasonInstance = ImageSite.ReplaceCondition(data, offset);
			offset += 4;
			this.containerSet = ImageSite.ReplaceCondition(data, offset);
			offset += 4;
			lockEnabled = ImageSite.ReplaceCondition(data, offset);
			offset += 4;
			// A length below 1 would make a negative array size, so it throws here instead.
			if (lockEnabled < 1 || offset < 0 || (long)offset + lockEnabled - 1 > data.Length)
			{
				throw new System.ArgumentOutOfRangeException("data");
			}
			fontCache = new byte[lockEnabled - 1];
			System.Array.Copy(data, offset, fontCache, 0, lockEnabled - 1);
		}
	}
	internal class ToolboxTree : NetworkSettings
	{
		internal byte[] fontCache;
		internal int containerSet;
		internal int reasonInstance;
		protected internal ToolboxTree(int tag, byte[] data, int offset, int limit) : base(tag, data, offset, limit)
		{
			this.reasonInstance = ImageSite.ReplaceCondition(data, offset);
			offset += 4;
			this.containerSet = ImageSite.ReplaceCondition(data, offset);
			offset += 4;
			// Counts bytes up to the first zero after the two header ints. The zero itself is not
			// copied.
			int i = 0;
			for (; data[offset + i] != 0; i++)
			{
			}
			fontCache = new byte[i];
			System.Array.Copy(data, offset, fontCache, 0, i);
		}
	}
	internal class AssemblyConverter : NetworkSettings
	{
		internal long parentValues;
		internal long namesLength;
		internal long timerMap;
		protected internal AssemblyConverter(int tag, byte[] data, int offset, int limit) : base(tag, data, offset, limit)
		{
			// The first 8 bytes at offset are skipped. The three values are read at offset + 8, +
			// 12 and + 16.
			parentValues = ImageSite.ReplaceCondition(data, offset + 8);
			namesLength = ImageSite.ReplaceCondition(data, offset + 12);
			timerMap = ImageSite.ReplaceCondition(data, offset + 16);
		}
		/// <summary>
		/// Same 16.16 rounding as PageList.SortIcon, but the result is a long.
		/// </summary>
		internal static long AttachStub(double value)
		{
			return (long)System.Math.Floor(value * 65536d + 0.5);
		}
		internal static double DeployFile(long value)
		{
			return value / 65536d;
		}
		/// <summary>
		/// Only the first 4 bytes of each converted array are written, giving 12 bytes in all.
		/// </summary>
		internal virtual void CleanDisk(System.IO.Stream stream)
		{
			byte[] firstBytes = ImageSite.BuildMenuItem(parentValues);
			byte[] secondBytes = ImageSite.BuildMenuItem(namesLength);
			byte[] thirdBytes = ImageSite.BuildMenuItem(timerMap);
			stream.Write(firstBytes, 0, 4);
			stream.Write(secondBytes, 0, 4);
			stream.Write(thirdBytes, 0, 4);
		}
	}
	internal abstract class TemplateScope
	{
		internal DialogConverter firstWrapper;
		internal int containerSet;
		/// <summary>
		/// curve is the source entry table, and size is the number of samples the subclasses
		/// produce.
		/// </summary>
		protected internal TemplateScope(DialogConverter curve, int size)
		{
			this.firstWrapper = curve;
			containerSet = size;
		}
		protected internal static readonly string cancelToken = System.Environment.NewLine;
	}
	internal class DockingPaneOptions : DomainTree
	{
		internal DockingPaneOptions(DialogConverter curve, int size, int maximum) : base(curve, size, maximum)
		{
			// Entry 0 is read as an 8.8 exponent. Each sample i is (i / (size − 1)) raised to that
			// exponent, scaled by maximum and rounded. With exponent 1, size 256 and maximum 255,
			// sample i is i.
			double exp = DialogConverter.JoinSolution(curve.CleanRegistry(0));
			for (int i = 0; i < size; i++)
			{
				messageToken[i] = (int)System.Math.Floor(System.Math.Pow(i / (float)(size - 1), exp) * maximum + 0.5);
			}
		}
	}
	internal class ClientInfo : DomainTree
	{
		internal ClientInfo(DialogConverter curve, int size, int maximum) : base(curve, size, maximum)
		{
			int lowerIndex;
			int upperIndex;
			double lowerBound, value;
			// scale spreads size samples across the curve's index range. For example, 5 entries
			// sampled to 9 outputs gives scale 4/8 = 0.5.
			double scale = (curve.messageEnabled - 1) / (float)(size - 1);
			int i = 0;
			double lowerValue, upperValue, input;
			for (; i < size; i++)
			{
				value = i * scale;
				lowerBound = System.Math.Floor(value);
				lowerIndex = (int)lowerBound;
				upperIndex = (int)System.Math.Ceiling(value);
				// An integral position uses its entry directly. Otherwise the code blends the two
				// neighbours. At position 2.5 the result is entry2 + (entry3 − entry2) × 0.5.
				if (lowerIndex == upperIndex)
				{
					input = DialogConverter.DetachTreeNode(curve.CleanRegistry(lowerIndex));
				}
				else
				{
					lowerValue = DialogConverter.DetachTreeNode(curve.CleanRegistry(lowerIndex));
					upperValue = DialogConverter.DetachTreeNode(curve.CleanRegistry(upperIndex));
					input = lowerValue + (upperValue - lowerValue) * (value - lowerBound);
				}
				// The interpolated 0..1 value is scaled to maximum and rounded to the nearest
				// integer.
				messageToken[i] = (int)System.Math.Floor(input * maximum + 0.5);
			}
		}
	}
	internal abstract class ProcessOptions : TemplateScope
	{
		internal double[] messageToken;
		protected internal ProcessOptions(DialogConverter curve, int size) : base(curve, size)
		{
			messageToken = new double[size];
		}
		internal static ProcessOptions RebuildControl(DialogConverter curve, int size)
		{
			// A curve with exactly one entry is treated as a single exponent. Any other count goes
			// to SymbolEventArgs.
			if (curve.firstWrapper == 1)
			{
				return new ProjectService(curve, size);
			}
			return new SymbolEventArgs(curve, size);
		}
		internal double ReduceWindow(int index)
		{
			return messageToken[index];
		}
	}
	internal class ProjectService : ProcessOptions
	{
		internal double activeSyncObject = -1;
		internal ProjectService(DialogConverter curve, int size) : base(curve, size)
		{
			// The exponent comes from entry 0 read as 8.8 fixed point. The −1 initializer is
			// always replaced here.
			activeSyncObject = DialogConverter.JoinSolution(curve.CleanRegistry(0));
			for (int i = 0; i < size; i++)
			{
				// Sample i is (i / (size − 1)) raised to the exponent, narrowed to float precision
				// before being stored as a double. With exponent 2 and size 3, the samples are 0,
				// 0.25 and 1.
				messageToken[i] = (float)System.Math.Pow(i / (float)(size - 1), activeSyncObject);
			}
		}
	}
}
