/*
 * Loads an XML document from a stream and hands it to XmlFileTree to parse. It keeps the resulting
 * map name and entry list. The static ReduceWindow overloads build an instance and then close the
 * stream, and ReplaceComponent opens a file and passes it to them. The name property is separate
 * and starts empty.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class DatabaseDictionary
	{
		#region members
		private string name;
		private string mapName;
		private EmulatorService entries;
		bool loaded = true;
		#endregion

		internal DatabaseDictionary()
		{
			name = "";
		}

		internal DatabaseDictionary(Stream stream)
		{
			name = "";
			BuildImage(stream);
		}

		#region properties
		internal string PrintDatabase
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		internal string SortIcon
		{
			get
			{
				return mapName;
			}
		}
		internal EmulatorService RebuildControl
		{
			get
			{
				return entries;
			}
		}
		#endregion

		#region methods

		internal static DatabaseDictionary ReduceWindow(Stream inputStream)
		{
			return ReduceWindow("", inputStream);
		}

		/// <summary>
		/// The finally block disposes the stream whenever path is non-null. That includes the empty
		/// path passed by the one-argument overload, so the caller's stream is closed on both
		/// success and failure.
		/// </summary>
		internal static DatabaseDictionary ReduceWindow(string path, Stream inputStream)
		{
			DatabaseDictionary nmap = new DatabaseDictionary();
			try
			{
				nmap.BuildImage(inputStream);
			}
			catch { throw; }
			finally
			{
				if (path != null)
				{
					inputStream.Dispose();
				}
			}

			return nmap;
		}

		#region "CMap" implementation

		public void AllocateBuilder()
		{
			HideMenu(true);
		}
		protected void HideMenu(bool checkTwoByte)
		{
			if (!loaded)
			{
				if (name != "")
				{
					loaded = true;
				}
			}
		}

		/// <summary>
		/// If the XML load throws, the exception propagates and entries and mapName are left unset.
		/// </summary>
		protected void BuildImage(Stream inputStream)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(inputStream);

			XmlFileTree mp = new XmlFileTree(doc);
			mp.SortIcon();
			this.entries = mp.RegisterPath;
			this.mapName = mp.PrintDatabase;
		}

		/// <summary>
		/// Opens the file read-only while still letting others read it; ReduceWindow disposes it
		/// after parsing.
		/// </summary>
		internal static DatabaseDictionary ReplaceComponent(string path)
		{
			FileStream inputStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
			return ReduceWindow(path, inputStream);
		}
		#endregion

		#endregion
	}
}
