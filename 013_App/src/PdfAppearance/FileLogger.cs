/*
 * Appends diagnostic text to a log file named by a relative path, so it lands in the current
 * working directory. Each call opens the file, writes and closes it, so nothing stays open between
 * writes. Every method except AppendTimestampedLine funnels through AppendText.
 */
using System;
using System.IO;

namespace PdfAppearance
{
  internal class FileLogger
  {
    private static string logFileName = "evmelix.log";

		internal static void AppendText(string text)
		{
			using (FileStream fileStream = new FileStream(FileLogger.logFileName, FileMode.Append, FileAccess.Write, FileShare.Read))
			{
				// Text is encoded as windows-1252 here, while AppendTimestampedLine uses the
				// default encoding of File.AppendAllText.
				byte[] bytes = System.Text.Encoding.GetEncoding("windows-1252").GetBytes(text);
				fileStream.Write(bytes, 0, bytes.Length);
				fileStream.Flush();
				fileStream.Close();
			}
		}
    internal static void AppendLine(string text)
    {
      FileLogger.AppendText(text + "\r\n");
    }
    internal static void AppendHexLine(string text, byte[] data)
    {
      string line = text + "\r\n";
      if (data != null)
      {
        for (int i = 0; i < data.Length; i++)
        {
          // Each byte becomes two uppercase hex digits with no separator, so the bytes 0x0A and
          // 0xFF append "0AFF".
          line += string.Format("{0:X02}", data[i]);
        }
      }
      line += "\r\n";
      FileLogger.AppendText(line);
    }
    internal static void AppendTimestampedLine(string text)
    {
      string contents = DateTime.Now.ToString("yyyyMMdd HH:mm:ss") + " - " + text + "\r\n";
      File.AppendAllText(FileLogger.logFileName, contents);
    }
  }
}
