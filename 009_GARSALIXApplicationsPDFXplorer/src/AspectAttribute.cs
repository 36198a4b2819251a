/*
 * Holds small records and code-to-text tables that turn character codes into strings.
 * AspectAttribute bundles two counts whose sum is exposed, an ActionList and one more value, and
 * compares instances by the first count. PartitionSettings keeps a code-to-string map and splits a
 * byte array into codes: one byte for values below 32, otherwise two bytes with the high byte
 * first, each looked up in that map. VectorCollection keeps a code-to-string map beside a per-code
 * flag map. AssemblyAttribute stores multi-character entries on top of the single-character table
 * it inherits from StreamInfo.
 */
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class AspectAttribute
	{
		private ushort keywordsID;

		private ushort windowAvailable;

		private ActionList firstCategory;

		private ushort lastHandler;

		internal ushort ToggleDialog
		{
			get
			{
				return keywordsID;
			}
			set
			{
				keywordsID = value;
			}
		}

		internal ushort ToggleAssistant
		{
			get
			{
				return windowAvailable;
			}
			set
			{
				windowAvailable = value;
			}
		}

		/// <summary>
		/// The sum is cast back to ushort, so it wraps past 65535; for example, 65000 and 1000 give
		/// 464.
		/// </summary>
		internal ushort BuildFile => (ushort)(keywordsID + windowAvailable);

		internal ActionList DeleteDomain
		{
			get
			{
				return firstCategory;
			}
			set
			{
				firstCategory = value;
			}
		}

		internal ushort DeployEditor
		{
			get
			{
				return lastHandler;
			}
			set
			{
				lastHandler = value;
			}
		}

		internal AspectAttribute()
		{
		}

		internal AspectAttribute(ushort keywordsID, ushort windowAvailable, ActionList firstCategory, ushort lastHandler)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			this.firstCategory = firstCategory;
			this.lastHandler = lastHandler;
		}

		/// <summary>
		/// Orders two instances by ToggleDialog: negative when the first is smaller, zero when
		/// equal, positive otherwise. The ushort operands are promoted to int, so the difference
		/// cannot wrap, but both arguments must be non-null.
		/// </summary>
		internal static int LoadOutline(AspectAttribute keywordsID, AspectAttribute windowAvailable)
		{
			return keywordsID.ToggleDialog - windowAvailable.ToggleDialog;
		}
	}
	public class PartitionSettings : StoreToken
	{
		private Dictionary<int, string> windowAvailable;

		internal PartitionSettings()
		{
			windowAvailable = new Dictionary<int, string>();
		}

		internal override void JoinStub(int keywordsID, string windowAvailable)
		{
			this.windowAvailable[keywordsID] = windowAvailable;
		}

		internal override int ExitProject(char c)
		{
			return -1;
		}

		internal override char[] CheckBookmark(int keywordsID)
		{
			string value = "";
			// A code with no entry yields an empty array rather than null, so the caller can
			// always build a string from the result.
			return windowAvailable.TryGetValue(keywordsID, out value) ? value.ToCharArray() : "".ToCharArray();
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

		/// <summary>
		/// For example, {5, 65, 66} gives code 5 and then code 65 * 256 + 66 = 16706, which is
		/// marked with DeployEditor 1. The array must not end on a lead byte of 32 or more, because
		/// the second byte is read at i + 1.
		/// </summary>
		internal virtual List<DialogInfo> AttachView(byte[] array)
		{
			List<DialogInfo> list = new List<DialogInfo>();
			for (int i = 0; i < array.Length; i++)
			{
				DialogInfo item = new DialogInfo();
				if (array[i] < 32)
				{
					item.BuildFile = array[i];
					item.LoadOutline = new string(CheckBookmark(array[i]));
				}
				else
				{
					item.BuildFile = array[i] * 256 + array[i + 1];
					item.DeployEditor = 1;
					item.LoadOutline = new string(CheckBookmark(item.BuildFile));
					// Skips the second byte of the pair so it is not read again as a code of its
					// own.
					i++;
				}
				list.Add(item);
			}
			return list;
		}

		/// <summary>
		/// Uses the same one-byte and two-byte split as AttachView but keeps only the text, so a
		/// code with no entry adds nothing.
		/// </summary>
		internal virtual string FormatTextFile(byte[] array)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] < 32)
				{
					stringBuilder.Append(CheckBookmark(array[i]));
				}
				else
				{
					stringBuilder.Append(CheckBookmark(array[i] * 256 + array[i + 1]));
					i++;
				}
			}
			return stringBuilder.ToString();
		}
	}
	internal class VectorCollection : StoreToken
	{
		private Dictionary<int, string> windowAvailable;

		/// <summary>
		/// Per-code flag set through NavigateAssembly; a value of 1 marks the code as accepted by
		/// both IncreaseForm and SaveComponent.
		/// </summary>
		private Dictionary<int, int> uriSet;

		/// <summary>
		/// True only when exactly 32 codes have text.
		/// </summary>
		internal bool BuildDevice => windowAvailable.Count == 32;

		internal VectorCollection()
		{
			windowAvailable = new Dictionary<int, string>();
			uriSet = new Dictionary<int, int>();
		}

		internal VectorCollection(ActivityConverter mp)
			: this()
		{
			if (mp != null)
			{
				char[] chars = null;
				// Copies the converter's character for each code in the range into the table and
				// flags each copied code with 1.
				for (int i = QueueHelper.SearchFile(2547654); i < QueueHelper.SearchFile(2547666); i += QueueHelper.SearchFile(2547662))
				{
					chars = mp.CheckBookmark(i);
					windowAvailable[i] = new string(chars);
					uriSet[i] = 1;
				}
			}
		}

		internal bool IncreaseForm(int index)
		{
			bool result = false;
			if (uriSet.ContainsKey(index))
			{
				// A flag of 1 is enough. With any other flag, the code must also have text in the
				// table. A code that was never flagged gives false.
				result = ((uriSet[index] == 1) ? true : windowAvailable.ContainsKey(index));
			}
			return result;
		}

		internal bool SaveComponent(int index)
		{
			bool result = false;
			// Unlike IncreaseForm, a code with no flag counts as accepted.
			if (!uriSet.ContainsKey(index) || uriSet[index] == 1)
			{
				result = true;
			}
			return result;
		}

		internal void NavigateAssembly(int index, int format)
		{
			uriSet[index] = format;
		}

		internal override void JoinStub(int keywordsID, string windowAvailable)
		{
			this.windowAvailable[keywordsID] = windowAvailable;
		}

		internal override int ExitProject(char c)
		{
			return -1;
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
	public class AssemblyAttribute : StreamInfo
	{
		private Dictionary<int, char[]> activePropStore;

		internal AssemblyAttribute()
		{
			activePropStore = new Dictionary<int, char[]>();
			// Replaces the name that the StreamInfo constructor, which runs first, has set.
			linePosition = LineManager.ExtractControl(624205);
		}

		internal override void JoinStub(int keywordsID, string windowAvailable)
		{
			// Single characters replace one position in the inherited table. Longer text goes to
			// activePropStore instead, which leaves the inherited table's positions unchanged.
			if (windowAvailable.Length == 1)
			{
				base.JoinStub(keywordsID, windowAvailable);
			}
			else
			{
				activePropStore[keywordsID] = windowAvailable.ToCharArray();
			}
		}

		internal override char[] CheckBookmark(int keywordsID)
		{
			// A multi-character entry wins over the inherited single-character lookup for the same
			// code.
			if (activePropStore.ContainsKey(keywordsID))
			{
				return activePropStore[keywordsID];
			}
			return base.CheckBookmark(keywordsID);
		}
	}
}
