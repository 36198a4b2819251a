using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Dictionary object: name keys, in the order they were added, each with a value object.
	/// A null value removes its key.
	/// </summary>
	public partial class PdfDictionary : PdfObject
	{
		private Dictionary<GroupEditor, PdfObject> entries = new Dictionary<GroupEditor, PdfObject>();

		private bool direct;

		public PdfDictionary()
		{
			dataMap = SymbolEditor.MAINSETTING;
		}

		internal PdfDictionary(Dictionary<GroupEditor, PdfObject> keywordsID) : this()
		{
			foreach (KeyValuePair<GroupEditor, PdfObject> entry in keywordsID)
			{
				this[entry.Key] = entry.Value;
			}
		}

		/// <summary>
		/// Takes keys and values in turn: name, value, name, value.
		/// </summary>
		internal PdfDictionary(params PdfObject[] keywordsID) : this()
		{
			for (int i = 0; i + 1 < keywordsID.Length; i += 2)
			{
				this[(GroupEditor)keywordsID[i]] = keywordsID[i + 1];
			}
		}

		public PdfObject this[GroupEditor key]
		{
			get
			{
				PdfObject value;
				return entries.TryGetValue(key, out value) ? value : null;
			}
			set
			{
				if (value == null)
				{
					entries.Remove(key);
				}
				else
				{
					entries[key] = value;
				}
			}
		}

		public PdfObject this[string key]
		{
			get { return this[new GroupEditor(key)]; }
			set { this[new GroupEditor(key)] = value; }
		}

		/// <summary>The entries, by key.</summary>
		internal Dictionary<GroupEditor, PdfObject> QuoteCondition
		{
			get { return entries; }
		}

		/// <summary>The key names.</summary>
		public string[] HideNode
		{
			get
			{
				List<string> keys = new List<string>();
				foreach (GroupEditor key in entries.Keys)
				{
					keys.Add(key.EditPage);
				}
				return keys.ToArray();
			}
		}

		/// <summary>Number of entries.</summary>
		public int PublishImage
		{
			get { return entries.Count; }
		}

		/// <summary>True when the dictionary is written in place even if it is an indirect object.</summary>
		public bool NavigateStub
		{
			get { return direct; }
			set { direct = value; }
		}

		/// <summary>Removes a key.</summary>
		public void ExitIcon(GroupEditor key)
		{
			entries.Remove(key);
		}

		public void ExitIcon(string key)
		{
			ExitIcon(new GroupEditor(key));
		}

		/// <summary>A name or string value as text.</summary>
		public string BuildEmulator(GroupEditor key, string defaultValue)
		{
			PdfObject value = this[key];
			GroupEditor name = value as GroupEditor;
			if (name != null)
			{
				return name.EditPage;
			}
			SolutionService text = value as SolutionService;
			if (text != null)
			{
				return text.EditPage;
			}
			return value == null ? defaultValue : value.ToString();
		}

		public string BuildEmulator(string key, string defaultValue)
		{
			return BuildEmulator(new GroupEditor(key), defaultValue);
		}

		/// <summary>A number value.</summary>
		public double EnableSelection(GroupEditor key, double defaultValue)
		{
			PdfNumber number = this[key] as PdfNumber;
			return number == null ? defaultValue : number.EditPage;
		}

		public double EnableSelection(string key, double defaultValue)
		{
			return EnableSelection(new GroupEditor(key), defaultValue);
		}

		public double LoadDeployment(GroupEditor key, double defaultValue)
		{
			return EnableSelection(key, defaultValue);
		}

		/// <summary>A number value as an integer; the default (0 unless given) when missing.</summary>
		public int ToggleMemory(GroupEditor key, int defaultValue = 0)
		{
			return (int)EnableSelection(key, defaultValue);
		}

		public int ToggleMemory(string key, int defaultValue = 0)
		{
			return (int)EnableSelection(key, defaultValue);
		}

		public long Detach(GroupEditor key, long defaultValue)
		{
			return (long)EnableSelection(key, defaultValue);
		}

		/// <summary>A boolean value.</summary>
		public bool SelectFile(GroupEditor key, bool defaultValue)
		{
			PdfBoolean value = this[key] as PdfBoolean;
			return value == null ? defaultValue : value.EditPage;
		}

		public bool SelectFile(string key, bool defaultValue)
		{
			return SelectFile(new GroupEditor(key), defaultValue);
		}

		/// <summary>An array value.</summary>
		public PdfArray InsertActivity(GroupEditor key, PdfArray defaultValue)
		{
			return this[key] as PdfArray ?? defaultValue;
		}

		public PdfArray InsertActivity(string key, PdfArray defaultValue)
		{
			return InsertActivity(new GroupEditor(key), defaultValue);
		}

		/// <summary>A dictionary value.</summary>
		public PdfDictionary LoadReference(GroupEditor key, PdfDictionary defaultValue)
		{
			return this[key] as PdfDictionary ?? defaultValue;
		}

		public PdfDictionary LoadReference(string key, PdfDictionary defaultValue)
		{
			return LoadReference(new GroupEditor(key), defaultValue);
		}

		/// <summary>A new stream object holding the same entries.</summary>
		public ViewEditor RemoveFile()
		{
			return new ViewEditor(new Dictionary<GroupEditor, PdfObject>(entries));
		}

		/// <summary>A new direct dictionary holding the same entries.</summary>
		public PdfDictionary ClearDisk()
		{
			return new PdfDictionary(entries);
		}

		internal override PdfObject DeepCopy()
		{
			PdfDictionary copy = new PdfDictionary();
			foreach (KeyValuePair<GroupEditor, PdfObject> entry in entries)
			{
				copy[entry.Key] = entry.Value is TreeNodeStream ? entry.Value : entry.Value.DeepCopy();
			}
			return copy;
		}

		internal override void AllocateView()
		{
			foreach (PdfObject value in entries.Values)
			{
				value.AllocateView();
			}
		}

		protected internal override bool IsEqualTo(PdfObject src)
		{
			PdfDictionary other = src as PdfDictionary;
			if (other == null || other.entries.Count != entries.Count)
			{
				return false;
			}
			foreach (KeyValuePair<GroupEditor, PdfObject> entry in entries)
			{
				PdfObject value = other[entry.Key];
				if (value == null || !(ReferenceEquals(value, entry.Value) || entry.Value.IsEqualTo(value)))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Writes the dictionary; an indirect value is written as its reference.
		/// </summary>
		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			DeleteIcon(src, nextPropStore);
		}

		/// <summary>
		/// Writes the entries in place, whatever the object is: indirect objects call it between
		/// their header and trailer.
		/// </summary>
		internal void DeleteIcon(MethodStream src, long nextPropStore)
		{
			PdfDictionary.WriteText(src, "<<");
			foreach (KeyValuePair<GroupEditor, PdfObject> entry in entries)
			{
				entry.Key.WriteTo(src, nextPropStore);
				PdfDictionary.WriteText(src, " ");
				PdfDictionary.WriteValue(src, entry.Value, nextPropStore);
				PdfDictionary.WriteText(src, "\n");
			}
			PdfDictionary.WriteText(src, ">>");
		}

		internal static void WriteText(MethodStream src, string text)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(text);
			src.LoadOutline.Write(bytes, 0, bytes.Length);
		}

		/// <summary>Writes a value in a container: an indirect object as "number 0 R", others in place.</summary>
		internal static void WriteValue(MethodStream src, PdfObject value, long nextPropStore)
		{
			TreeNodeStream indirect = value as TreeNodeStream;
			PdfDictionary dictionary = value as PdfDictionary;
			if (indirect != null && (dictionary == null || !dictionary.NavigateStub))
			{
				WriteText(src, indirect.OpenStream.ToString(CultureInfo.InvariantCulture) + " 0 R");
			}
			else
			{
				value.WriteTo(src, nextPropStore);
			}
		}
	}
}
