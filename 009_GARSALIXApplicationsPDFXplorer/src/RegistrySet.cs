/*
 * Builds the encodings that convert between byte codes and text. ActivityScope is the base: its
 * conversions do nothing by default, and it has three factories. One reads a code table from a
 * file or stream, one picks an encoding type from a name, and one builds an encoding from a name
 * or from a dictionary that gives a base name and a differences array, applying each difference
 * through JoinStub. EditorInvoker decodes bytes by range, using a per-instance table and a static
 * two-byte table built once. RegistrySet holds three numeric values, and DeviceLoader is a plain
 * collection of encodings.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class RegistrySet
	{
		private ushort keywordsID;

		private ushort windowAvailable;

		private ushort firstCategory;

		internal ushort RebuildToolbar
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

		internal ushort ToggleDialog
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

		internal ushort ToggleAssistant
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

		internal RegistrySet(ushort keywordsID, ushort windowAvailable, ushort firstCategory)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			this.firstCategory = firstCategory;
		}
	}
	public class ActivityScope
	{
		/// <summary>
		/// Encoding name, read and written through SearchLine.
		/// </summary>
		protected string linePosition;

		protected bool managerCache;

		internal string SearchLine
		{
			get
			{
				return linePosition;
			}
			set
			{
				linePosition = value;
			}
		}

		internal bool SelectResource => managerCache;

		public static ActivityScope UncheckTextFile(string keywordsID)
		{
			// The file is opened for reading with no sharing, so other opens of it fail until the
			// table has been read; the using block closes it when the overload returns.
			using (System.IO.FileStream stream = new System.IO.FileStream(keywordsID, FileMode.Open, FileAccess.Read, FileShare.None))
			{
				return UncheckTextFile(stream);
			}
		}

		public static ActivityScope UncheckTextFile(Stream keywordsID)
		{
			// A PartitionSettings keeps every code-to-character pair exactly as given.
			StoreToken storeToken = new PartitionSettings();
			// The header is read byte by byte up to a zero terminator; the zero itself is not
			// stored, and every stored byte is decoded as the name. A stream with no
			// terminator keeps reading, since ReadByte returns -1 at the end.
			byte[] buffer = new byte[QueueHelper.SearchFile(2630080)];
			int length = 0;
			for (int value = keywordsID.ReadByte(); value != 0; value = keywordsID.ReadByte())
			{
				buffer[length++] = (byte)value;
			}
			// The header bytes are decoded with the shared StreamInfo encoding to give the table's
			// name.
			storeToken.SearchLine = StreamInfo.SortEmulator.OpenOutline(buffer, 0, length);
			int code = 0;
			int unicode = 0;
			// Reading stops at the first read that returns a different count from the one
			// expected, so a trailing partial record is ignored. In each record the first two
			// bytes are the code and the next two the character, each high byte first: 00 41 00 E9
			// adds code 65 with U+00E9.
			while (keywordsID.Read(buffer, 0, QueueHelper.SearchFile(2630144)) == QueueHelper.SearchFile(2630148))
			{
				code = buffer[0] * 256 + buffer[1];
				unicode = buffer[2] * 256 + buffer[3];
				// A later record with the same code replaces the earlier one.
				storeToken.JoinStub(code, ((char)unicode).ToString());
			}
			return storeToken;
		}

		internal static ActivityScope AllocateNode(string keywordsID)
		{
			// Any name not matched below gets this StreamInfo. Every branch makes a new instance
			// rather than a shared one, so later JoinStub calls change only this result.
			ActivityScope activityScope = new StreamInfo();
			string name = keywordsID;
			if (name == LineManager.ExtractControl(357514))
			{
				activityScope = new PathFactory();
			}
			else if (name == LineManager.ExtractControl(347960) || name == LineManager.ExtractControl(407377) || name == LineManager.ExtractControl(407406) || name == LineManager.ExtractControl(407437) || name == LineManager.ExtractControl(621941) || name == LineManager.ExtractControl(407464) || name == LineManager.ExtractControl(621620) || name == LineManager.ExtractControl(407493) || name == LineManager.ExtractControl(621678))
			{
				activityScope = new DialogStream(true);
			}
			else if (name == LineManager.ExtractControl(362144))
			{
				activityScope = new DialogStream(false);
			}
			return activityScope;
		}

		/// <summary>
		/// A plain name selects a whole encoding. A dictionary may name a base encoding and then
		/// give a differences array, in which a number sets the current code and each later name is
		/// mapped to the next code in turn.
		/// </summary>
		internal static ActivityScope EnableWindow(PdfObject keywordsID)
		{
			// A PdfObject that is neither a name nor a dictionary leaves this default StreamInfo.
			ActivityScope activityScope = new StreamInfo();
			GroupEditor groupEditor = keywordsID as GroupEditor;
			if (groupEditor != null)
			{
				activityScope = AllocateNode(groupEditor.EditPage);
			}
			else
			{
				PdfDictionary connectionList = keywordsID as PdfDictionary;
				if (connectionList != null)
				{
					// Without a base name, the differences are applied to the default StreamInfo.
					groupEditor = (connectionList[AspectSettings.fontLength] as GroupEditor);
					if (groupEditor != null)
					{
						activityScope = AllocateNode(groupEditor.EditPage);
					}
					PdfArray referenceType = connectionList[AspectSettings.firstData] as PdfArray;
					if (referenceType != null)
					{
						int code = 0;
						// Example: [32 /a /b 40 /c] maps the first name to 32, the second to 33
						// and the third to 40.
						for (int i = 0; i < referenceType.JoinTextFile; i++)
						{
							PdfNumber imageLoader = referenceType[i] as PdfNumber;
							if (imageLoader != null)
							{
								// The number is cast to int and becomes the code for the next
								// name.
								code = (int)imageLoader.EditPage;
							}
							groupEditor = (referenceType[i] as GroupEditor);
							// Names whose length is at or below the limit are not mapped, yet they
							// still advance the code below.
							if (groupEditor != null && groupEditor.EditPage.Length > QueueHelper.SearchFile(2630228))
							{
								char value = (char)BitmapQueue.SearchFile(groupEditor.EditPage.Substring(QueueHelper.SearchFile(2630236)));
								// The code is advanced after each name, so consecutive names
								// take consecutive codes until the next number.
								activityScope.JoinStub(code, value.ToString());
							}
							if (groupEditor != null)
							{
								code++;
							}
						}
					}
				}
			}
			return activityScope;
		}

		/// <summary>
		/// The base encoding ignores added mappings; subclasses with tables override this and the
		/// other conversion members.
		/// </summary>
		internal virtual void JoinStub(int keywordsID, string windowAvailable)
		{
		}

		internal virtual int ExitProject(char c)
		{
			return QueueHelper.SearchFile(2630244);
		}

		internal virtual char[] CheckBookmark(int keywordsID)
		{
			return null;
		}

		internal virtual byte[] ResolvePane(string str)
		{
			return null;
		}

		internal virtual int ResolvePane(string str, byte[] array, int index)
		{
			return QueueHelper.SearchFile(2630248);
		}

		internal string OpenOutline(byte[] array)
		{
			// Decodes the whole array; a null array gives null without calling the overload.
			return (array != null) ? OpenOutline(array, 0, array.Length) : null;
		}

		internal virtual string OpenOutline(byte[] array, int index, int count)
		{
			return null;
		}

		internal virtual bool DisableOutline(string str)
		{
			return QueueHelper.SearchFile(2630256) != 0;
		}

		/// <summary>
		/// Compares each character with a limit. Null gives one fixed result, the first character
		/// above the limit returns another at once, and a string with no character above it returns
		/// the last.
		/// </summary>
		internal static bool GenerateRegistry(string str)
		{
			if (str == null)
			{
				return QueueHelper.SearchFile(2630260) != 0;
			}
			for (int i = 0; i < str.Length; i++)
			{
				if (str[i] > QueueHelper.SearchFile(2630268))
				{
					return QueueHelper.SearchFile(2630272) != 0;
				}
			}
			return QueueHelper.SearchFile(2630280) != 0;
		}
	}
	/// <summary>
	/// Adds nothing to Collection&lt;ActivityScope&gt;, and only this assembly can create one.
	/// </summary>
	public class DeviceLoader : Collection<ActivityScope>
	{
		internal DeviceLoader()
		{
		}
	}
	internal class EditorInvoker : PartitionSettings
	{
		/// <summary>
		/// Per-instance table filled from QueueHelper data; a byte in the last range indexes it
		/// after a fixed base is subtracted.
		/// </summary>
		private int[] urlCollection;

		/// <summary>
		/// Two-byte code to character, shared by all instances and filled once in the static
		/// constructor.
		/// </summary>
		private static Dictionary<int, int> urlLength;

		private static int[] firstPropStore;

		internal EditorInvoker()
		{
			int[] values = new int[QueueHelper.SearchFile(2547894)];
			QueueHelper.BuildFile(values, 2547898);
			urlCollection = values;
		}

		internal override List<DialogInfo> AttachView(byte[] keywordsID)
		{
			List<DialogInfo> list = new List<DialogInfo>();
			for (int i = 0; i < keywordsID.Length; i++)
			{
				DialogInfo dialogInfo = null;
				// Bytes below the first limit stand for themselves as characters.
				if (keywordsID[i] < QueueHelper.SearchFile(2547734))
				{
					dialogInfo = new DialogInfo();
					dialogInfo.BuildFile = keywordsID[i];
					dialogInfo.LoadOutline = ((char)keywordsID[i]).ToString();
				}
				else if ((keywordsID[i] >= QueueHelper.SearchFile(2547738) && keywordsID[i] <= QueueHelper.SearchFile(2547742)) || (keywordsID[i] >= QueueHelper.SearchFile(2547746) && keywordsID[i] <= QueueHelper.SearchFile(2547750)) || (keywordsID[i] >= QueueHelper.SearchFile(2547754) && keywordsID[i] <= QueueHelper.SearchFile(2547758)))
				{
					dialogInfo = new DialogInfo();
					dialogInfo.BuildFile = keywordsID[i] * 256 + keywordsID[i + 1];
					dialogInfo.DeployEditor = 1;
					// The dictionary indexer throws KeyNotFoundException for a pair not in the
					// table, and the array must hold a byte after the lead byte.
					dialogInfo.LoadOutline = ((char)urlLength[dialogInfo.BuildFile]).ToString();
					// Advances by a fixed amount so the trailing byte of the pair is not read as a
					// new code.
					i += QueueHelper.SearchFile(2547786);
				}
				else if (keywordsID[i] >= QueueHelper.SearchFile(2547790) && keywordsID[i] <= QueueHelper.SearchFile(2547794))
				{
					dialogInfo = new DialogInfo();
					dialogInfo.BuildFile = keywordsID[i];
					dialogInfo.LoadOutline = ((char)urlCollection[keywordsID[i] - QueueHelper.SearchFile(2547806)]).ToString();
				}
				// Bytes that fall in no range produce no entry, so the list can hold fewer items
				// than there are codes.
				if (dialogInfo != null)
				{
					list.Add(dialogInfo);
				}
			}
			return list;
		}

		/// <summary>
		/// Decodes with the same three ranges as AttachView; bytes outside them add nothing.
		/// </summary>
		internal override string FormatTextFile(byte[] keywordsID)
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < keywordsID.Length; i++)
			{
				if (keywordsID[i] < QueueHelper.SearchFile(2547818))
				{
					stringBuilder.Append((char)keywordsID[i]);
				}
				else if ((keywordsID[i] >= QueueHelper.SearchFile(2547822) && keywordsID[i] <= QueueHelper.SearchFile(2547826)) || (keywordsID[i] >= QueueHelper.SearchFile(2547830) && keywordsID[i] <= QueueHelper.SearchFile(2547834)) || (keywordsID[i] >= QueueHelper.SearchFile(2547838) && keywordsID[i] <= QueueHelper.SearchFile(2547842)))
				{
					stringBuilder.Append((char)urlLength[keywordsID[i] * 256 + keywordsID[i + 1]]);
					i += QueueHelper.SearchFile(2547866);
				}
				else if (keywordsID[i] >= QueueHelper.SearchFile(2547870) && keywordsID[i] <= QueueHelper.SearchFile(2547874))
				{
					stringBuilder.Append((char)urlCollection[keywordsID[i] - QueueHelper.SearchFile(2547886)]);
				}
			}
			return stringBuilder.ToString();
		}

		static EditorInvoker()
		{
			int[] values = new int[QueueHelper.SearchFile(2548152)];
			QueueHelper.BuildFile(values, 2548156);
			firstPropStore = values;
			urlLength = new Dictionary<int, int>();
			// The data is read as pairs, with codes at even positions and characters at odd ones:
			// {100, 65, 101, 66} maps 100 to 65 and 101 to 66. A repeated code keeps its last
			// character.
			for (int i = 0; i < firstPropStore.Length; i += 2)
			{
				urlLength[firstPropStore[i]] = firstPropStore[i + 1];
			}
		}
	}
}
