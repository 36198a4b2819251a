/*
 * Parses a PFM font metrics stream into a FileDictionary. EnableReference wraps the stream in a
 * reader and reads the header sequentially from the current position. It then seeks to the
 * header's extended-metrics, driver-info and extent-table offsets to read the extended metrics,
 * the font name and the character widths. These values become the result's name, fixed-pitch flag,
 * ascent, bounding box, width table and space width. The file name given to the constructor is
 * used when the stream holds no font name.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Images;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Foundations;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics.Color;

namespace GARSALIX.Components.PDF4NET.Win
{
	// Reads the metrics of a printer font metrics (PFM) file

	internal class MenuItemSet
	{

		#region members
		protected string fileName;
		#endregion

		#region contructor
		internal MenuItemSet(string fileName)
		{
			this.fileName = fileName;
		}
		#endregion

		#region methods
		internal FileDictionary EnableReference(Stream stream)
		{
			MethodOptions open = new MethodOptions(stream);
			BitmapOptions header = ReadHeader(open);
			StreamInfo metrics = ReadExtendedMetrics(open, (long)header.extMetricsOffset);
			string name = ReadFontName(open, (long)header.driverInfo);
			// An empty name, such as when the first byte at driverInfo is zero, falls back to the
			// part of the file name between the last ":\" and the last ".". For example,
			// "arial.pfm" has no ":\" and gives "arial".
			if (name == "")
			{
				//try to get name from file path
				int first = this.fileName.LastIndexOf(":\\");
				first = first == -1 ? 0 : first + 1;
				int last = this.fileName.LastIndexOf(".");
				last = last == -1 ? this.fileName.Length : last;
				name = this.fileName.Substring(first, last - first);
			}
			int[] widths = ReadWidths(open, (long)header.extentTable, header.firstChar, header.lastChar);
			FileDictionary sample = new FileDictionary();
			sample.CloseProject = name;
			// Fixed pitch also selects -20 instead of -100 as the left edge of the bounding box.
			if (((header.pitchAndFamily & 0x1) == 1) || (header.avgWidth == header.maxWidth))
				sample.UncheckBuilder = true;
			else
				sample.UncheckBuilder = false;
			sample.DisconnectImage = header.ascent;
			sample.ChangeForm = metrics.containerSet;
			sample.LoadLine = metrics.activeSyncObject;
			// For example, fixed pitch with activeSyncObject 200, maxWidth 600 and ascent 700
			// gives [-20, -205, 610, 705].
			sample.HidePackage = new double[] { 
                        sample.UncheckBuilder ? -20 : -100, 
                        -(metrics.activeSyncObject + 5),  
                        header.maxWidth + 10,
                        header.ascent + 5 
			};
			sample.ReduceMenu = metrics.pathList / 10.0f;
			sample.PublishDomain = 80;
			sample.ListIcon = metrics.reasonInstance;
			sample.RegisterAssembly = header.firstChar;
			sample.ReplaceFunction = header.lastChar;
			double spaceWidth = 0;
			// Widths are copied to JoinActivity by character code. The space width comes from code
			// 32 and stays 0 when 32 is outside firstChar..lastChar.
			for (int pos = header.firstChar; pos <= header.lastChar; pos++)
			{
				sample.JoinActivity[pos] = widths[pos - header.firstChar];
				if (pos == 32)
					spaceWidth = widths[pos - header.firstChar];
			}
			sample.QuoteDeployment = spaceWidth;
			return sample;
		}

		/// <summary>
		/// Reads the fields in file order from the reader's current position, so it has to run
		/// before any of the seeks below move that position.
		/// </summary>
		private BitmapOptions ReadHeader(MenuSettings bng)
		{
			BitmapOptions header = new BitmapOptions();
			header.version = bng.RegisterPath();
			header.size = bng.SortIcon();
			header.copyright = bng.AllocateBuilder(60);
			header.type = bng.RegisterPath();
			header.points = bng.RegisterPath();
			header.vertRes = bng.RegisterPath();
			header.horizRes = bng.RegisterPath();
			header.ascent = bng.RegisterPath();
			header.internalLeading = bng.RegisterPath();
			header.externalLeading = bng.RegisterPath();
			header.italic = (byte)bng.RebuildControl();
			header.underline = (byte)bng.RebuildControl();
			header.strikeOut = (byte)bng.RebuildControl();
			header.weight = bng.RegisterPath();
			header.charSet = (byte)bng.RebuildControl();
			header.pixWidth = bng.RegisterPath();
			header.pixHeight = bng.RegisterPath();
			header.pitchAndFamily = (byte)bng.RebuildControl();
			header.avgWidth = bng.RegisterPath();
			header.maxWidth = bng.RegisterPath();
			header.firstChar = (byte)bng.RebuildControl();
			header.lastChar = (byte)bng.RebuildControl();
			header.defaultChar = (byte)bng.RebuildControl();
			header.breakChar = (byte)bng.RebuildControl();
			header.widthBytes = bng.RegisterPath();
			header.device = bng.SortIcon();
			header.face = bng.SortIcon();
			header.bitsPointer = bng.SortIcon();
			header.bitsOffset = bng.SortIcon();
			header.sizeFields = bng.RegisterPath();
			header.extMetricsOffset = bng.SortIcon();
			header.extentTable = bng.SortIcon();
			header.originTable = bng.SortIcon();
			header.pairKernTable = bng.SortIcon();
			header.trackKernTable = bng.SortIcon();
			header.driverInfo = bng.SortIcon();
			return header;
		}

		/// <summary>
		/// Seeks to an absolute offset and then reads the fields in order. EnableReference uses
		/// containerSet, reasonInstance, activeSyncObject and pathList, dividing the last by 10.
		/// </summary>
		private StreamInfo ReadExtendedMetrics(MenuSettings fdr, long seekOffset)
		{
			//set stream pos
			long pos = fdr.ReduceWindow.Seek(seekOffset, SeekOrigin.Begin);
			StreamInfo ret = new StreamInfo();
			ret.cancelToken = fdr.RegisterPath();
			ret.firstWrapper = fdr.AllocateBuilder(12);
			ret.containerSet = fdr.RegisterPath();
			ret.reasonInstance = fdr.RegisterPath();
			ret.messageToken = fdr.RegisterPath();
			ret.activeSyncObject = fdr.RegisterPath();
			ret.pathList = fdr.UpdateLine();
			ret.childData = fdr.UpdateLine();
			ret.address = fdr.UpdateLine();
			ret.activeData = fdr.UpdateLine();
			ret.timerCache = fdr.UpdateLine();
			ret.valuesLength = fdr.UpdateLine();
			ret.currentVersion = fdr.UpdateLine();
			return ret;
		}

		//read font name
		private string ReadFontName(MenuSettings fdr, long seekOffset)
		{
			string sValue = "";
			//set stream pos
			long pos = fdr.ReduceWindow.Seek(seekOffset, SeekOrigin.Begin);
			// Reads a fixed 256-byte block and decodes it up to the first zero byte, or all 256
			// bytes if none is zero.
			byte[] chr = fdr.AllocateBuilder(256);
			int len = 0;
			for (; len < 256; len++)
			{
				if (chr[len] == 0)
					break;
			}
			sValue = TextFileInvoker.OpenPane.HideMenu(chr, 0, len);//must be in ANSI code page
			return sValue;
		}

		//read character widths
		private int[] ReadWidths(MenuSettings fdr, long seekOffset, byte firstChar, byte lastChar)
		{
			// One entry per code from firstChar to lastChar inclusive, so 32..255 gives 224
			// widths. If lastChar is below firstChar, the size is negative and the allocation
			// throws.
			int[] sValue = new int[lastChar - firstChar + 1];
			//set stream pos
			long pos = fdr.ReduceWindow.Seek(seekOffset, SeekOrigin.Begin);
			for (int i = 0; i < sValue.Length; i++)
			{
				sValue[i] = fdr.RegisterPath();
			}
			return sValue;
		}

		#endregion

	}
}
