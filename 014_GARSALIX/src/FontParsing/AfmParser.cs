/*
 * Reads an AFM text file into a Type1FontMetrics object in three passes over one StreamReader. The
 * first pass reads header keywords up to StartCharMetrics, the second reads per-character widths
 * up to EndCharMetrics, and the third scans for EndFontMetrics. Each pass continues from the line
 * where the previous pass stopped, so the loops must run in this order. A missing marker, an
 * unparsable number or an open failure ends in an Exception that names the path. Once the file has
 * been opened, the reader is disposed in every case.
 */
using System;
using System.CodeDom.Compiler;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace FontParsing
{
	internal class AfmParser
	{
		/// <summary>
		/// The extension test lowercases the path first, so 'Font.AFM' is also accepted.
		/// </summary>
		internal static Type1FontMetrics Parse(string path)
		{
			if (!path.ToLower().EndsWith(".afm"))
			{
				throw new Exception("The '" + path + "' file does not have .afm extension.");
			}
			FileStream fileStream;
			StreamReader streamReader;
			try
			{
				fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
				streamReader = new StreamReader(fileStream, Encoding.ASCII);
			}
			catch (Exception ex)
			{
				throw new Exception("Can not open file '" + path + "' for reading. Error: " + ex.Message);
			}
			try
			{
			// The first line is read on its own because it must start with StartFontMetrics; a
			// null here means the file has no lines.
			string text = streamReader.ReadLine();
			if (text == null)
			{
				throw new Exception("The '" + path + "' file is empty.");
			}
			if (!text.StartsWith("StartFontMetrics"))
			{
				throw new Exception("The '" + path + "' file is not a valid afm file because it does not starts with StartFontMetrics tag.");
			}
			Type1FontMetrics metrics = new Type1FontMetrics();
			bool charMetricsFound = false;
			while ((text = streamReader.ReadLine()) != null)
			{
				string[] tokens = text.Split(new char[]
				{
					' '
				}, StringSplitOptions.RemoveEmptyEntries);
				// A keyword is matched only when at least one value follows it on the line. Each
				// string value is the second token alone, so 'FullName Times Roman' stores
				// 'Times'. Unknown keywords fall through the switch and are ignored.
				if (tokens.Length > 1)
				{
					switch (tokens[0])
					{
					case "FontName":
						metrics.SetFontName(tokens[1]);
						break;
					case "FullName":
						metrics.SetFullName(tokens[1]);
						break;
					case "FamilyName":
						metrics.SetFamilyName(tokens[1]);
						break;
					case "Weight":
						metrics.SetWeight(tokens[1]);
						break;
					// FontBBox needs four numbers after the keyword. Every number is parsed with
					// the invariant culture, so '0.5' reads the same whatever the machine locale
					// is.
					case "FontBBox":
						metrics.SetFontBBox(new double[]
						{
							double.Parse(tokens[1], CultureInfo.InvariantCulture),
							double.Parse(tokens[2], CultureInfo.InvariantCulture),
							double.Parse(tokens[3], CultureInfo.InvariantCulture),
							double.Parse(tokens[4], CultureInfo.InvariantCulture)
						});
						break;
					case "EncodingScheme":
						metrics.SetEncodingScheme(tokens[1]);
						break;
					case "CharacterSet":
						metrics.CharacterSet = tokens[1];
						break;
					case "CapHeight":
						metrics.SetCapHeight(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "XHeight":
						metrics.SetXHeight(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "Ascender":
						metrics.SetAscender(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "Descender":
						metrics.SetDescender(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "StdHW":
						metrics.SetStdHW(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "StdVW":
						metrics.SetStdVW(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "UnderlinePosition":
						metrics.SetUnderlinePosition(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "UnderlineThickness":
						metrics.SetUnderlineThickness(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "ItalicAngle":
						metrics.SetItalicAngle(double.Parse(tokens[1], CultureInfo.InvariantCulture));
						break;
					case "IsFixedPitch":
						// Only the exact lowercase word 'true' sets fixed pitch; any other value
						// clears it.
						metrics.SetIsFixedPitch(tokens[1] == "true");
						break;
					case "StartCharMetrics":
						charMetricsFound = true;
						break;
					}
				}
				if (charMetricsFound)
				{
					break;
				}
			}
			if (!charMetricsFound)
			{
				throw new Exception("The StartCharMetrics section is missing in '" + path + "' file.");
			}
			bool endCharMetricsFound = false;
			double spaceWidth = 0.0;
			double maxWidth = 0.0;
			// firstChar starts high and lastChar low so that the first real code replaces both. If
			// no entry has a code other than -1, they stay at 999 and 0.
			int firstChar = 999;
			int lastChar = 0;
			while ((text = streamReader.ReadLine()) != null)
			{
				if (text.StartsWith("EndCharMetrics"))
				{
					endCharMetricsFound = true;
					break;
				}
				// An entry such as 'C 65 ; WX 722 ; N A ; B 15 0 706 674 ;' splits on spaces and
				// semicolons into C, 65, WX, 722, N, A, B and four numbers, which yields code 65
				// with width 722.
				string[] parts = text.Split(new char[]
				{
					' ',
					';'
				}, StringSplitOptions.RemoveEmptyEntries);
				int charCode = 0;
				for (int i = 0; i < parts.Length; i++)
				{
					string key = parts[i];
					if (key == "C")
					{
						charCode = int.Parse(parts[i + 1]);
					}
					else if (key == "WX")
					{
						// The width goes under the code read so far, and the scan stops at WX, so
						// keys after it (N, B) are never examined.
						metrics.GetCharWidths()[charCode] = double.Parse(parts[i + 1], CultureInfo.InvariantCulture);
						break;
					}
				}
				// A code of -1 still has its width stored under key -1, but it is left out of the
				// space width, the code range and the maximum width.
				if (charCode != -1)
				{
					if (charCode == 32)
					{
						spaceWidth = metrics.GetCharWidths()[charCode];
					}
					if (charCode < firstChar)
					{
						firstChar = charCode;
					}
					if (charCode > lastChar)
					{
						lastChar = charCode;
					}
					if (metrics.GetCharWidths()[charCode] > maxWidth)
					{
						maxWidth = metrics.GetCharWidths()[charCode];
					}
				}
			}
			metrics.SetSpaceWidth(spaceWidth);
			metrics.SetFirstChar(firstChar);
			metrics.SetLastChar(lastChar);
			metrics.SetMaxWidth(maxWidth);
			if (!endCharMetricsFound)
			{
				throw new Exception("The EndCharMetrics section is missing in '" + path + "' file.");
			}
			bool endFontMetricsFound = false;
			// Lines between EndCharMetrics and EndFontMetrics are read and skipped.
			while ((text = streamReader.ReadLine()) != null)
			{
				if (text.StartsWith("EndFontMetrics"))
				{
					endFontMetricsFound = true;
					break;
				}
			}
			if (!endFontMetricsFound)
			{
				throw new Exception("The EndFontMetrics section is missing in '" + path + "' file.");
			}
			return metrics;
			}
			finally
			{
				// Disposing the StreamReader also closes the FileStream beneath it.
				streamReader.Dispose();
			}
		}
	}
}
