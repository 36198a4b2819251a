using System.Globalization;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Writes text and numbers to an output stream in PDF syntax (each number followed by a
	/// space).
	/// </summary>
	internal class PaneSerializer
	{
		/// <summary>Writes text as single bytes.</summary>
		internal static void SearchFile(Stream output, string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
			output.Write(bytes, 0, bytes.Length);
		}

		/// <summary>Writes the file header line.</summary>
		internal static void ToggleAssistant(Stream output, string header)
		{
			SearchFile(output, header + "\n");
		}

		internal static void FindFile(Stream output, string text)
		{
			SearchFile(output, text);
		}

		internal static void RebuildToolbar(Stream output, double value)
		{
			SearchFile(output, value.ToString("0.#####", CultureInfo.InvariantCulture) + " ");
		}

		internal static void RebuildToolbar(Stream output, float value)
		{
			RebuildToolbar(output, (double)value);
		}

		internal static void RebuildToolbar(Stream output, int value)
		{
			SearchFile(output, value.ToString(CultureInfo.InvariantCulture) + " ");
		}

		internal static void RebuildToolbar(Stream output, params double[] values)
		{
			foreach (double value in values)
			{
				RebuildToolbar(output, value);
			}
		}

		/// <summary>Writes count values from offset on, such as the components a colour space fills in.</summary>
		internal static void RebuildToolbar(Stream output, double[] values, int offset, int count)
		{
			for (int i = offset; i < offset + count; i++)
			{
				RebuildToolbar(output, values[i]);
			}
		}

		/// <summary>
		/// Writes a device colour (count components from offset on, as a colour's OpenOutline fills
		/// them in): the device space of that many components, then the colour, for stroking or
		/// for filling, through the content writer ClientHelper.
		/// </summary>
		internal static void ExtractControl(Stream output, double[] values, int offset, int count, bool stroke)
		{
			foreach (BitmapInvoker space in new BitmapInvoker[] { new GrayColorSpace(), new PaneContext(), new BookmarkFactory() })
			{
				if (space.FormatTextFile != count)
				{
					continue;
				}
				if (stroke)
				{
					ClientHelper.SaveComponent(output, space.BuildDevice);
					ClientHelper.UncheckTextFile(output, space, values, offset, count);
				}
				else
				{
					ClientHelper.NavigateAssembly(output, space.BuildDevice);
					ClientHelper.EnableWindow(output, space, values, offset, count);
				}
				return;
			}
		}

		/// <summary>Writes whole numbers, such as an object number.</summary>
		internal static void ToggleDialog(Stream output, long value)
		{
			SearchFile(output, value.ToString(CultureInfo.InvariantCulture) + " ");
		}

		internal static void ToggleDialog(Stream output, params long[] values)
		{
			foreach (long value in values)
			{
				ToggleDialog(output, value);
			}
		}
	}
}
