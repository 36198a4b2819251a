/*
 * Parses a text font-metrics file into a PaneInvoker in three stages read in turn from one
 * StreamReader. After the first line's prefix is checked, header key/value lines are read until an
 * end key appears. Per-character lines are then read until a section marker, collecting values by
 * code along with the smallest and largest code, the value at code 32 and the maximum value. Last,
 * the reader scans for a closing marker. Reaching the end of the stream before any stage ends
 * throws an Exception.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class StreamOptions
	{
       

		public StreamOptions()
		{
           
		}

         

		/// <summary>
		/// Loads the font metrics from the specified text-stream.
		/// </summary>
		/// <param name="cancelCache">Stream that contains the metrics-information.</param>
		/// <returns>A PaneInvoker containing the metrics for all the characters.</returns>
		internal static PaneInvoker DisconnectAssistant(Stream cancelCache)
		{
			StreamReader sr = new StreamReader(cancelCache, Encoding.UTF8);
			String s = sr.ReadLine();
			if (s == null)
			{
				throw new Exception(TextFileType.RemoveWindow(77510));
			}
			if (!s.StartsWith(TextFileType.RemoveWindow(77559)))
			{
				throw new Exception(TextFileType.RemoveWindow(77592));
			}

			PaneInvoker info = new PaneInvoker();
			Boolean b = false;
			String[] arr;
			String h;
			UInt32 hash;
			do
			{
				s = sr.ReadLine();
				if (s == null) break;
				// Lines with fewer than two tokens are skipped, so the key that ends this section
				// needs a value after it to count.
				arr = s.Split(new Char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (arr.Length > 1)
				{
					String ag = arr[0];
					hash = ControlSerializer.ExitProject(ag);
					// The switch compares the ExitProject hash of the key first and then the key
					// text itself. Unknown keys and hash collisions reach continue, which in a
					// do-while jumps to the while (!b) test, the same place a break from the
					// switch leads, so the line is ignored.
					switch (hash)
					{
						case 1348852243u:
							if (ag == TextFileType.RemoveWindow(77756)) { info.ClearMethod = arr[1]; break; }
							continue;
						case 2229825399u:
							if (ag == TextFileType.RemoveWindow(77773)) { info.ExtractAspect = arr[1]; break; }
							continue;
						case 476263234u:
							if (ag == TextFileType.RemoveWindow(77790)) { info.FreeActivity = arr[1]; break; }
							continue;
						case 2570065113u:
							if (ag == TextFileType.RemoveWindow(77811)) { info.UpdateFunction = arr[1]; break; }
							continue;
						case 3358974499u:
							// This key needs four numbers after it; fewer tokens throw
							// IndexOutOfRangeException. Numbers are parsed with invariant culture,
							// so a period is the decimal separator on any locale.
							if (ag == TextFileType.RemoveWindow(75566)) { info.ReplaceActivator = new Double[] { Double.Parse(arr[1], CultureInfo.InvariantCulture), Double.Parse(arr[2], CultureInfo.InvariantCulture), Double.Parse(arr[3], CultureInfo.InvariantCulture), Double.Parse(arr[4], CultureInfo.InvariantCulture) }; break; }
							continue;
						case 897139351u:
							if (ag == TextFileType.RemoveWindow(77824)) { info.ReduceToolbar = arr[1]; break; }
							continue;
						case 1607214848u:
							if (ag == TextFileType.RemoveWindow(77853)) { info.JoinControl = arr[1]; break; }
							continue;
						case 3385073588u:
							if (ag == TextFileType.RemoveWindow(77878)) { info.SelectPciture = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 469818072u:
							if (ag == TextFileType.RemoveWindow(77897)) { info.DisposeBitmap = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 1393414316u:
							if (ag == TextFileType.RemoveWindow(77912)) { info.GenerateView = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 3760500662u:
							if (ag == TextFileType.RemoveWindow(77929)) { info.GenerateServer = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 1105455451u:
							if (ag == TextFileType.RemoveWindow(77948)) { info.ExtractMenuItem = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 2175677473u:
							if (ag == TextFileType.RemoveWindow(77959)) { info.UnregisterXmlFile = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 1272698556u:
							if (ag == TextFileType.RemoveWindow(77970)) { info.AllocateSymbol = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 3858027415u:
							if (ag == TextFileType.RemoveWindow(78005)) { info.IncreaseXmlFile = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 2556651472u:
							if (ag == TextFileType.RemoveWindow(78042)) { info.CloseBitmap = Double.Parse(arr[1], CultureInfo.InvariantCulture); break; }
							continue;
						case 2890663381u:
							// ChangeSolution becomes true only when the value equals one fixed
							// string, and false for anything else.
							if (ag == TextFileType.RemoveWindow(78065)) { info.ChangeSolution = arr[1] == TextFileType.RemoveWindow(78123); break; }
							continue;
						case 1882644808u:
							if (ag == TextFileType.RemoveWindow(78090)) { b = true; break; }
							continue;
					}
				}
			}
			while (!b);

			if (!b) throw new Exception(TextFileType.RemoveWindow(78132));

			// now parse the ascii-thingie:
			b = false;
			Double avgRight = 0;
			Double maxRight = 0;

			Int32 minEnc = 999;
			Int32 maxEnc = 0;
			String[] arr2;
			Int32 curEnc, ii;
			Boolean exitFor;

			while (true)
			{
				s = sr.ReadLine();
				if (s == null) break;
				if (s.StartsWith(TextFileType.RemoveWindow(78241)))
				{
					b = true;
					break;
				}
				arr2 = s.Split(new Char[] { ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
				// curEnc restarts at 0 on each line. A width token with no code token before it on
				// that line is stored at index 0, and such a line takes part in the statistics
				// below as code 0.
				curEnc = 0;
				for (ii = 0; ii < arr2.Length; ii++)
				{
					exitFor = false;
					h = arr2[ii];

					// Tokens are scanned left to right. A code token sets curEnc from the next
					// token, and a width token stores the next token under curEnc and stops the
					// scan, so the code must come before the width on a line.
					if (h == TextFileType.RemoveWindow(31750))
					{
						curEnc = Int32.Parse(arr2[ii + 1]);
					}
					else if (h == TextFileType.RemoveWindow(78270))
					{
						info.ChangeDevice[curEnc] = Double.Parse(arr2[ii + 1], CultureInfo.InvariantCulture);
						exitFor = true;
					}
					if (exitFor) break;
				}
				if (curEnc != -1)
				{
					// minEnc starts at 999 and maxEnc at 0, so the first code lowers the minimum.
					// If every line carries codes 32 to 126, Join becomes 32, UpdateMemory 126 and
					// ClearAssistant the value stored at 32.
					if (curEnc == 32) avgRight = info.ChangeDevice[curEnc];
					if (curEnc < minEnc) minEnc = curEnc;
					if (curEnc > maxEnc) maxEnc = curEnc;
					if (info.ChangeDevice[curEnc] > maxRight) maxRight = info.ChangeDevice[curEnc];
				}
				curEnc = -1;
			}
			info.ClearAssistant = avgRight;
			info.Join = minEnc;
			info.UpdateMemory = maxEnc;
			info.ExtractPane = maxRight;

			if (!b) throw new Exception(TextFileType.RemoveWindow(78275));

			// The last stage only looks for a line starting with a closing marker and ignores
			// every line before it.
			Boolean f = false;
			do
			{
				s = sr.ReadLine();
				if (s == null) break;
				String iri, ixm = s;
				iri = TextFileType.RemoveWindow(78380);
				if (ixm.StartsWith(iri)) { f = true; break; }
			} while (true);

			if (!f) throw new Exception(TextFileType.RemoveWindow(78409));

			return info;


		}

	}
}
