/*
 * Loads font tables for a System.Drawing.Font through Win32 GDI rather than from a file.
 * LoadTables selects the font into a display device context, lets the inherited ReadTables pull
 * tables through GetTable, and then adds five tables by name. GetTable serves a table from the
 * shared directory when it is there, and otherwise copies its bytes out of GDI.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class GdiFontTableLoader : FontTableLoader
	{
		private Font font;

		/// <summary>
		/// deviceContext and fontHandle are set at the start of LoadTables and released in its
		/// finally block.
		/// </summary>
		private IntPtr deviceContext;

		private IntPtr fontHandle;

		[DllImport("gdi32.dll", EntryPoint = "CreateDC")]
		public static extern IntPtr CreateDC(string driver, string device, string output, IntPtr initData);

		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		public static extern int DeleteDC(IntPtr hdc);

		[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
		public static extern int DeleteObject(IntPtr handle);

		[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr handle);

		[DllImport("gdi32.dll", EntryPoint = "GetFontData")]
		public static extern uint GetFontData(IntPtr hdc, uint table, uint offset, [In] [Out] byte[] buffer, uint length);

		internal GdiFontTableLoader(Font font)
		{
			this.font = font;
		}

		protected override void LoadTables()
		{
			// Remembers the previously selected object so it can be selected back before
			// fontHandle is deleted, because GDI objects should not be deleted while selected.
			IntPtr previousFont = IntPtr.Zero;
			try
			{
				this.deviceContext = GdiFontTableLoader.CreateDC("DISPLAY", null, null, IntPtr.Zero);
				this.fontHandle = this.font.ToHfont();
				previousFont = GdiFontTableLoader.SelectObject(this.deviceContext, this.fontHandle);
				// Starting with an empty directory makes the first request for each name during
				// ReadTables go to GDI.
				this.tableDirectory = new Dictionary<string, FontTable>();
				this.ReadTables();
				// A table that GDI does not have is stored here as a null entry.
				this.tableDirectory["loca"] = this.GetTable("loca");
				this.tableDirectory["glyf"] = this.GetTable("glyf");
				this.tableDirectory["cvt "] = this.GetTable("cvt ");
				this.tableDirectory["fpgm"] = this.GetTable("fpgm");
				this.tableDirectory["prep"] = this.GetTable("prep");
				this.reader = null;
			}
			finally
			{
				GdiFontTableLoader.SelectObject(this.deviceContext, previousFont);
				GdiFontTableLoader.DeleteObject(this.fontHandle);
				GdiFontTableLoader.DeleteDC(this.deviceContext);
			}
		}

		protected override FontTable GetTable(string tableName)
		{
			FontTable result = null;
			bool found = this.GetTableDirectory().ContainsKey(tableName);
			if (found)
			{
				result = this.GetTableDirectory()[tableName];
			}
			else
			{
				byte[] data = this.ReadFontData(tableName);
				if (data != null)
				{
					// Each newly fetched table replaces stream and reader, so afterwards reader
					// reads the most recently fetched table.
					this.stream = new MemoryStream(data);
					this.reader = new BinaryReader(this.stream);
					result = new FontTable();
					result.Length = (uint)data.Length;
					result.Data = data;
					this.GetTableDirectory()[tableName] = result;
				}
			}
			return result;
		}

		private byte[] ReadFontData(string tableName)
		{
			uint tag = this.GetTagValue(tableName);
			// With a null buffer and zero length, GetFontData returns the table size.
			// uint.MaxValue is GDI_ERROR, which is treated here as an absent table.
			uint size = GdiFontTableLoader.GetFontData(this.deviceContext, tag, 0u, null, 0u);
			byte[] result;
			if (size != uint.MaxValue)
			{
				byte[] data = new byte[size + 1u];
				GdiFontTableLoader.GetFontData(this.deviceContext, tag, 0u, data, size);
				result = data;
			}
			else
			{
				result = null;
			}
			return result;
		}
	}
}
