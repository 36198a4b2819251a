/*
 * Defines the table-driven encodings that turn byte codes into characters and back.
 * ActivityConverter keeps a character string whose positions are reached through a 256-entry byte
 * map. The encodings built on it fill that map with the identity, so byte n reads the character at
 * position n, and each exposes a shared instance created when its type is initialized. StoreToken
 * answers every conversion with -1 or null. StreamDesigner instead decodes variable-length codes
 * through a ProcessList and creates its shared instance on first access.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class StreamDesigner : PartitionSettings
	{
		private ProcessList previousLock;

		private static StreamDesigner windowAvailable;

		internal static StreamDesigner SortEmulator
		{
			get
			{
				if (windowAvailable == null)
				{
					windowAvailable = new StreamDesigner();
				}
				return windowAvailable;
			}
		}

		internal StreamDesigner()
		{
			previousLock = ProcessList.BatchBuildToolbar(LineManager.ExtractControl(362407));
		}

		internal override List<DialogInfo> AttachView(byte[] keywordsID)
		{
			List<DialogInfo> list = new List<DialogInfo>();
			int offset = 0;
			while (offset < keywordsID.Length)
			{
				int length;
				// The ProcessList reads one code starting at offset and reports how many bytes it
				// used; the loop ends only if every read uses at least one byte.
				int code = previousLock.CheckBookmark(keywordsID, offset, out length);
				int unicode = previousLock.ResolvePane(code);
				DialogInfo dialogInfo = new DialogInfo();
				dialogInfo.BuildFile = code;
				// A code with no character gets an empty string instead.
				dialogInfo.LoadOutline = (unicode != QueueHelper.SearchFile(2547606)) ? ((char)unicode).ToString() : "";
				list.Add(dialogInfo);
				offset += length;
			}
			return list;
		}
	}
	internal class FunctionSet : ActivityConverter
	{
		private static FunctionSet windowAvailable = new FunctionSet();

		internal static FunctionSet SortEmulator => windowAvailable;

		internal FunctionSet()
		{
			activeWrapper = LineManager.ExtractControl(622663);
			// Identity map: position n holds byte n, so byte n decodes to the character at
			// position n of the table string.
			for (int i = 0; i < nextUrl.Length; i++)
			{
				nextUrl[i] = (byte)i;
			}
		}
	}
	public class PathFactory : ActivityConverter
	{
		private static PathFactory windowAvailable = new PathFactory();

		internal static PathFactory SortEmulator => windowAvailable;

		internal PathFactory()
		{
			activeWrapper = LineManager.ExtractControl(623177);
			for (int i = 0; i < nextUrl.Length; i++)
			{
				nextUrl[i] = (byte)i;
			}
		}
	}
	/// <summary>
	/// Unlike ActivityScope's defaults, ExitProject and the int-returning ResolvePane give -1 here.
	/// </summary>
	public class StoreToken : ActivityScope
	{
		internal override void JoinStub(int keywordsID, string windowAvailable)
		{
		}

		internal override int ExitProject(char c)
		{
			return -1;
		}

		internal override char[] CheckBookmark(int c)
		{
			return null;
		}

		internal override byte[] ResolvePane(string str)
		{
			return null;
		}

		internal override int ResolvePane(string str, byte[] array, int index)
		{
			return -1;
		}

		internal override string OpenOutline(byte[] array, int index, int count)
		{
			return null;
		}
	}
	public class ActivityConverter : ActivityScope
	{
		/// <summary>
		/// Character table; the character at position p belongs to the byte stored in nextUrl[p].
		/// </summary>
		protected string activeWrapper;

		/// <summary>
		/// All 256 entries stay zero until a subclass fills them.
		/// </summary>
		protected byte[] nextUrl = new byte[256];

		internal override void JoinStub(int keywordsID, string windowAvailable)
		{
			// The code is cast to byte, so only its low eight bits count: 321 looks up byte 65.
			int position = Array.IndexOf(nextUrl, (byte)keywordsID);
			if (position != -1)
			{
				string head = activeWrapper.Substring(0, position);
				string tail = activeWrapper.Substring(position + 1);
				// Puts the given text in place of the one character at that position; text of any
				// other length moves the characters after it to new positions.
				activeWrapper = head + windowAvailable + tail;
			}
		}

		internal override int ExitProject(char c)
		{
			// Gives the first position of the character, or -1 when it is not in the table.
			return activeWrapper.IndexOf(c);
		}

		internal override char[] CheckBookmark(int keywordsID)
		{
			int position = Array.IndexOf(nextUrl, (byte)keywordsID);
			char[] chars = new char[1];
			// The byte must occur in nextUrl; otherwise position is -1 and indexing the string
			// throws.
			chars[0] = activeWrapper[position];
			return chars;
		}

		internal override byte[] ResolvePane(string str)
		{
			if (str == null)
			{
				return null;
			}
			byte[] bytes = new byte[str.Length];
			for (int i = 0; i < str.Length; i++)
			{
				int position = activeWrapper.IndexOf(str[i]);
				// A character missing from the table keeps its own value up to 0x7F and becomes
				// 127 above that; for example, an absent 'é' (0xE9) gives 127.
				bytes[i] = (byte)((position < 0) ? ((str[i] > '\u007f') ? 127u : str[i]) : nextUrl[position]);
			}
			return bytes;
		}

		internal override int ResolvePane(string str, byte[] array, int index)
		{
			if (string.IsNullOrEmpty(str))
			{
				return 0;
			}
			// The count is bounded by the room left in the array after index.
			int count = Math.Min(str.Length, array.Length - index);
			for (int i = 0; i < count; i++)
			{
				int position = activeWrapper.IndexOf(str[i]);
				array[index + i] = (byte)((position < 0) ? ((str[i] > '\u007f') ? 127u : str[i]) : nextUrl[position]);
			}
			return count;
		}

		internal override string OpenOutline(byte[] array, int index, int count)
		{
			if (array == null)
			{
				return null;
			}
			char[] chars = new char[count];
			for (int i = index; i < index + count; i++)
			{
				// Each byte is mapped back through its first position in nextUrl.
				int position = Array.IndexOf(nextUrl, array[i]);
				chars[i - index] = activeWrapper[position];
			}
			return new string(chars);
		}

		/// <summary>
		/// True when every character is in the table; null and empty strings give true.
		/// </summary>
		internal override bool DisableOutline(string str)
		{
			if (str != null)
			{
				for (int i = 0; i < str.Length; i++)
				{
					int position = activeWrapper.IndexOf(str[i]);
					if (position == -1)
					{
						return false;
					}
				}
			}
			return true;
		}
	}
	public class StreamInfo : ActivityConverter
	{
		/// <summary>
		/// Shared instance used by UncheckTextFile to decode names; AllocateNode and EnableWindow
		/// make fresh instances instead.
		/// </summary>
		private static StreamInfo windowAvailable = new StreamInfo();

		internal static StreamInfo SortEmulator => windowAvailable;

		internal StreamInfo()
		{
			activeWrapper = LineManager.ExtractControl(623691);
			for (int i = 0; i < nextUrl.Length; i++)
			{
				nextUrl[i] = (byte)i;
			}
			// Sets the name read through SearchLine; AssemblyAttribute's constructor overwrites it
			// after this runs.
			linePosition = LineManager.ExtractControl(348984);
		}
	}
}
