using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The program of an installed font, found by its name. The GDI imports above read it on
	/// Windows; here the font folders are searched, as 013's renderer does.
	/// </summary>
	public partial class ProjectLoader
	{
		private static readonly string[] fontFolders = { "/usr/share/fonts", "/usr/local/share/fonts", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".fonts"), Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };

		/// <summary>
		/// The bytes of the TrueType or OpenType file whose name is the font's name (case, spaces,
		/// commas and hyphens aside: "DejaVu Sans,Bold" finds DejaVuSans-Bold.ttf), from offset on;
		/// null when no such font is installed.
		/// </summary>
		internal static Stream FormatTextFile(string name, int offset)
		{
			string key = FormatTextFile(name);
			foreach (string folder in fontFolders)
			{
				if (string.IsNullOrEmpty(folder) || !System.IO.Directory.Exists(folder))
					continue;
				foreach (string file in System.IO.Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
				{
					string extension = Path.GetExtension(file).ToLowerInvariant();
					if ((extension == ".ttf" || extension == ".otf") && FormatTextFile(Path.GetFileNameWithoutExtension(file)) == key)
					{
						byte[] data = System.IO.File.ReadAllBytes(file);
						return new MemoryStream(data, offset, data.Length - offset);
					}
				}
			}
			return null;
		}

		private static string FormatTextFile(string name)
		{
			return name.Replace(" ", "").Replace(",", "").Replace("-", "").ToLowerInvariant();
		}
	}
}
