using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Font class table (glyph id to class), the base of StubDesigner. ToggleDirectory reads the
	/// format and the table behind it: format 1 (a first glyph and one class per glyph) or
	/// format 2 (ranges, the form of StubDesigner, whose file GARSALIX.Applications.PDFXplorer.2.2.cs
	/// stays out of the build). Written from its callers in ContextStream and that file.
	/// </summary>
	internal abstract class ProjectResolver : PcitureCollection
	{
		protected int nameAvailable;

		/// <summary>The class of a glyph id, -1 when the table does not list it.</summary>
		internal abstract int ViewAddin(int id);

		internal static ProjectResolver ToggleDirectory(Stream stream)
		{
			bool ok = true;
			ushort format = PcitureCollection.ExitNetwork(stream, ref ok);
			if (!ok)
			{
				return null;
			}
			if (format == 2)
			{
				ClassRanges ranges = new ClassRanges();
				ranges.nameAvailable = format;
				ushort rangeCount = PcitureCollection.ExitNetwork(stream, ref ranges.lockLength);
				ranges.values = new ushort[rangeCount * 3];
				PcitureCollection.FormatStore(stream, ranges.values, ref ranges.lockLength);
				return ranges;
			}
			FirstGlyphClasses table = new FirstGlyphClasses();
			table.nameAvailable = format;
			table.first = PcitureCollection.ExitNetwork(stream, ref table.lockLength);
			ushort count = PcitureCollection.ExitNetwork(stream, ref table.lockLength);
			table.classes = new ushort[count];
			PcitureCollection.FormatStore(stream, table.classes, ref table.lockLength);
			return table;
		}

		private sealed class FirstGlyphClasses : ProjectResolver
		{
			internal ushort first;
			internal ushort[] classes;

			internal override int ViewAddin(int id)
			{
				int i = id - first;
				return i >= 0 && i < classes.Length ? classes[i] : -1;
			}
		}

		/// <summary>Format 2: first glyph, last glyph and class, per range.</summary>
		private sealed class ClassRanges : ProjectResolver
		{
			internal ushort[] values;

			internal override int ViewAddin(int id)
			{
				for (int i = 0; i + 2 < values.Length; i += 3)
				{
					if (values[i] <= id && id <= values[i + 1])
					{
						return values[i + 2];
					}
				}
				return -1;
			}
		}
	}
}
