/*
 * Appends debug text to a log file in the working directory as windows-1252, optionally followed
 * by an uppercase hex dump of bytes.
 */
using System;
using System.IO;
using System.Text;

namespace GARSALIX.Components.PDFRender4NET
{
	internal class DebugLog
	{
		static string LOGFILE = @"evmelix.log";

		public static void Write(string text)
		{
			using (FileStream stream = new FileStream(LOGFILE, FileMode.Append, FileAccess.Write, FileShare.Read))
			{
				Encoding encoding = Encoding.GetEncoding("windows-1252");
				byte[] bytes = encoding.GetBytes(text);

				stream.Write(bytes, 0, bytes.Length);
				stream.Flush();
				stream.Close();
			}
		}

		public static void WriteLine(string text)
		{
			Write(text + "\r\n");
		}

		public static void Write(string text, byte[] data)
		{
			string line = text + "\r\n";

			if (data != null)
			{
				for (int i = 0; i < data.Length; i++)
				{
					// Two hex digits per byte, no separator: {0x0A, 0xFF} gives "0AFF"; null data
					// still ends with an empty line.
					line += String.Format("{0:X02}", data[i]);
				}
			}

			line += "\r\n";

			Write(line);
		}
	}
}
