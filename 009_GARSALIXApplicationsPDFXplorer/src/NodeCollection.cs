/*
 * Encodes a number as a byte record in currentCategory: a leading byte taken from idInstance, then
 * length information, then the content bytes. The int and hex-string constructors adjust the
 * leading bytes of their input first. The byte-array constructor keeps its input either as
 * integerValue or as integerBytes, depending on its length. DisposeControl, FindStore, ToString,
 * Equals and GetHashCode read whichever of those two fields was filled, and ReplaceFunction
 * reports the size of the finished record.
 */
using System;
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer
{
	public class NodeCollection : DirectoryInvoker
	{
		/// <summary>
		/// Numeric form, filled by the int constructor and by one branch of the byte-array
		/// constructor.
		/// </summary>
		private long integerValue;
		/// <summary>
		/// Non-null only when the byte-array constructor keeps the raw array; ToString, Equals and
		/// GetHashCode then switch to byte-wise handling.
		/// </summary>
		private byte[] integerBytes;
		internal NodeCollection(int value)
		{
			idInstance = (StoreCollection)FileStream.ProcessOutline(25701);
			integerValue = (long)value;
			byte[] buffer = new byte[FileStream.ProcessOutline(25705)];
			// Splits value into four bytes by shifting and masking with looked-up amounts; only
			// the last byte takes value without a shift.
			buffer[FileStream.ProcessOutline(25709)] = (byte)(value >> FileStream.ProcessOutline(25713) & FileStream.ProcessOutline(25717));
			buffer[FileStream.ProcessOutline(25721)] = (byte)(value >> FileStream.ProcessOutline(25725) & FileStream.ProcessOutline(25729));
			buffer[FileStream.ProcessOutline(25733)] = (byte)(value >> FileStream.ProcessOutline(25737) & FileStream.ProcessOutline(25741));
			buffer[FileStream.ProcessOutline(25745)] = (byte)(value & FileStream.ProcessOutline(25749));
			byte[] bytes = buffer;
			int index = FileStream.ProcessOutline(25753);
			// Scans forward from a looked-up start and stops at the first byte above a looked-up
			// threshold, or short of the buffer's end.
			while (index < bytes.Length - FileStream.ProcessOutline(25765))
			{
				if (bytes[index] > (uint)FileStream.ProcessOutline(25757))
				{
					break;
				}
				index += FileStream.ProcessOutline(25761);
			}
			// Turns the stop position into a count of trailing bytes, which the copy below takes
			// from the end of the buffer.
			index = FileStream.ProcessOutline(25769) - index;
			// The count grows by a looked-up amount when the first kept byte exceeds a threshold;
			// once the count reaches a looked-up limit, a looked-up value decides instead.
			if ((byte)((index >= FileStream.ProcessOutline(25773)) ? FileStream.ProcessOutline(25781) : ((bytes[bytes.Length - index] > FileStream.ProcessOutline(25777)) ? 1 : 0)) != 0)
			{
				index += FileStream.ProcessOutline(25785);
			}
			currentCategory = new byte[FileStream.ProcessOutline(25789) + index];
			currentCategory[FileStream.ProcessOutline(25793)] = (byte)idInstance;
			// The count is stored as a single byte here, not through LoadDrive as in the other
			// constructors.
			currentCategory[FileStream.ProcessOutline(25797)] = (byte)index;
			Array.Copy(bytes, bytes.Length - index, currentCategory, FileStream.ProcessOutline(25801), index);
			childCaption = (FileStream.ProcessOutline(25805) != 0);
		}

		internal NodeCollection(string hexValue)
		{
			idInstance = (StoreCollection)FileStream.ProcessOutline(25809);
			List<byte> list = new List<byte>();
			for (int i = FileStream.ProcessOutline(25813); i < hexValue.Length; i += FileStream.ProcessOutline(25825))
			{
				// Each chunk is parsed with a looked-up width and NumberStyles; bad characters
				// make byte.Parse throw, and a chunk running past the end makes Substring throw.
				list.Add(byte.Parse(hexValue.Substring(i, FileStream.ProcessOutline(25817)), (System.Globalization.NumberStyles)FileStream.ProcessOutline(25821)));
			}
			// A leading byte above a looked-up threshold gets a looked-up byte inserted before it.
			if (list[FileStream.ProcessOutline(25829)] > FileStream.ProcessOutline(25833))
			{
				list.Insert(FileStream.ProcessOutline(25837), (byte)FileStream.ProcessOutline(25841));
			}
			byte[] content = list.ToArray();
			// LoadDrive yields the length bytes that sit between the leading byte and the content.
			byte[] lengthBytes = LoadDrive(content.Length);
			currentCategory = new byte[FileStream.ProcessOutline(25845) + lengthBytes.Length + content.Length];
			currentCategory[FileStream.ProcessOutline(25849)] = (byte)idInstance;
			Array.Copy(lengthBytes, FileStream.ProcessOutline(25853), currentCategory, FileStream.ProcessOutline(25857), lengthBytes.Length);
			Array.Copy(content, FileStream.ProcessOutline(25861), currentCategory, FileStream.ProcessOutline(25865) + lengthBytes.Length, content.Length);
			childCaption = (FileStream.ProcessOutline(25869) != 0);
		}

		internal NodeCollection(byte[] value)
		{
			if ((byte)((value == null) ? FileStream.ProcessOutline(25877) : ((value.Length == FileStream.ProcessOutline(25873)) ? 1 : 0)) != 0)
			{
				throw new ArgumentNullException(DeploymentProvider.FindCondition(14693));
			}
			idInstance = (StoreCollection)FileStream.ProcessOutline(25881);
			if (((value.Length > FileStream.ProcessOutline(25885)) ? 1 : 0) == FileStream.ProcessOutline(25889))
			{
				integerValue = value[value.Length - FileStream.ProcessOutline(25893)];
				// Walks backward from near the end; because the total is multiplied before each
				// byte is added, bytes read earlier carry more weight.
				for (int index = value.Length - FileStream.ProcessOutline(25897); ((index < FileStream.ProcessOutline(25909)) ? 1 : 0) == FileStream.ProcessOutline(25913); index -= FileStream.ProcessOutline(25905))
				{
					integerValue = integerValue * FileStream.ProcessOutline(25901) + value[index];
				}
			}
			else
			{
				// The caller's array is kept by reference, so later changes to it show through
				// FindStore, ToString, Equals and GetHashCode.
				integerBytes = value;
			}
			byte[] lengthBytes = LoadDrive(value.Length);
			currentCategory = new byte[FileStream.ProcessOutline(25917) + lengthBytes.Length + value.Length];
			currentCategory[FileStream.ProcessOutline(25921)] = (byte)idInstance;
			Array.Copy(lengthBytes, FileStream.ProcessOutline(25925), currentCategory, FileStream.ProcessOutline(25929), lengthBytes.Length);
			Array.Copy(value, FileStream.ProcessOutline(25933), currentCategory, FileStream.ProcessOutline(25937) + lengthBytes.Length, value.Length);
			childCaption = (FileStream.ProcessOutline(25941) != 0);
		}

		public long DisposeControl
		{
			get
			{
				return integerValue;
			}
		}

		public byte[] FindStore
		{
			get
			{
				return integerBytes;
			}
		}

		internal override int ReplaceFunction()
		{
			// Counts the whole record, leading byte and length bytes included.
			return currentCategory.Length;
		}

		public override string ToString()
		{
			// Byte-backed values use text from MethodLayout.AllocateMenu, cut to a looked-up
			// number of characters per byte; otherwise integerValue is printed in decimal.
			return (integerBytes != null) ? MethodLayout.AllocateMenu(integerBytes).Substring(FileStream.ProcessOutline(25665), integerBytes.Length * FileStream.ProcessOutline(25669)) : integerValue.ToString();
		}

		public override bool Equals(object obj)
		{
			bool result = FileStream.ProcessOutline(25673) != 0;
			NodeCollection other = obj as NodeCollection;
			if (other != null)
			{
				// Integer-backed instances compare only integerValue and never look at the other's
				// bytes.
				if (integerBytes == null)
				{
					result = (integerValue == other.DisposeControl);
				}
				else if ((byte)((other.FindStore == null) ? FileStream.ProcessOutline(25677) : ((other.FindStore.Length == integerBytes.Length) ? 1 : 0)) != 0)
				{
					// Arrays of equal length are compared byte by byte; the first mismatch sets
					// the result and ends the loop.
					result = (FileStream.ProcessOutline(25681) != 0);
					for (int index = FileStream.ProcessOutline(25685); index < integerBytes.Length; index += FileStream.ProcessOutline(25697))
					{
						if (((integerBytes[index] == other.FindStore[index]) ? 1 : 0) == FileStream.ProcessOutline(25689))
						{
							result = (FileStream.ProcessOutline(25693) != 0);
							break;
						}
					}
				}
			}
			return result;
		}

		public override int GetHashCode()
		{
			if (integerBytes == null)
			{
				return integerValue.GetHashCode();
			}
			unchecked
			{
				// Rolling hash: for bytes {1, 2}, 17*31+1 = 528, then 528*31+2 = 16370; unchecked
				// lets longer arrays wrap around.
				int hash = 17;
				foreach (byte b in integerBytes)
				{
					hash = hash * 31 + b;
				}
				return hash;
			}
		}
	}
}
