/*
 * Reads raw TrueType tables of a System.Drawing.Font through native calls inherited from
 * SelectionEventArgs. CloseBitmap gets a handle from JoinControl and the font's handle from
 * ToHfont. It then fills the inherited rootData dictionary with six named tables through
 * ChangeSolution, and in finally passes both handles to AllocateSymbol and ReplaceActivator.
 * ChangeSolution caches each DirectoryEntry in ExtractMenuItem and leaves a BinaryReader over the
 * newest bytes in the inherited versionEnabled field.
 */
using System;
using System.Collections.Generic;
using System.Security;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType;
using System.IO;
using N = GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class CommandProvider : SelectionEventArgs
	{
		private System.Drawing.Font managerCache;

		IntPtr variableMap, generatorAvailable;

		internal CommandProvider(System.Drawing.Font cancelCache)
		{
			managerCache = cancelCache;
		}

		[SecuritySafeCritical]
		protected override void CloseBitmap()
		{
			try
			{
				variableMap = SelectionEventArgs.JoinControl(TextFileType.RemoveWindow(71092), null, null, IntPtr.Zero);

				// get the font-handle:
				generatorAvailable = managerCache.ToHfont();

				IntPtr p = SelectionEventArgs.IncreaseXmlFile(variableMap, generatorAvailable);

				// at this point we want to extract the font-tables into the dictionary:
				rootData = new Dictionary<String, DirectoryEntry>();

				DeleteAssembly();

				rootData[TextFileType.RemoveWindow(75324)] = ChangeSolution(TextFileType.RemoveWindow(75324));
				rootData[TextFileType.RemoveWindow(71869)] = ChangeSolution(TextFileType.RemoveWindow(71869));
				rootData[TextFileType.RemoveWindow(71878)] = ChangeSolution(TextFileType.RemoveWindow(71878));
				rootData[TextFileType.RemoveWindow(75333)] = ChangeSolution(TextFileType.RemoveWindow(75333));
				rootData[TextFileType.RemoveWindow(75342)] = ChangeSolution(TextFileType.RemoveWindow(75342));
				rootData[TextFileType.RemoveWindow(75351)] = ChangeSolution(TextFileType.RemoveWindow(75351));

				// Clears the BinaryReader that the last ChangeSolution call left in
				// versionEnabled.
				versionEnabled = null;

			}
			finally
			{
				// Runs even when a table read throws, so both handles from the try still reach
				// AllocateSymbol and ReplaceActivator.
				Int32 ll = SelectionEventArgs.AllocateSymbol(generatorAvailable);
				Int32 on = SelectionEventArgs.ReplaceActivator(variableMap);
			}

		}
		protected override DirectoryEntry ChangeSolution(string cancelCache)
		{
			DirectoryEntry glyphDirectoryEntry = null;

			// A table already in ExtractMenuItem is returned without a native read. A failed read
			// returns null and caches nothing, so the read is tried again on the next call.
			if (ExtractMenuItem.ContainsKey(cancelCache))
			{
				glyphDirectoryEntry = ExtractMenuItem[cancelCache];
			}
			else
			{
				Byte[] bucketID = ClearConfig(cancelCache);
				if (bucketID != null)
				{
					messageLength = new MemoryStream(bucketID);
					versionEnabled = new BinaryReader(messageLength);

					glyphDirectoryEntry = new DirectoryEntry();
					glyphDirectoryEntry.Length = (UInt32)bucketID.Length;
					glyphDirectoryEntry.TableData = bucketID;

					ExtractMenuItem[cancelCache] = glyphDirectoryEntry;
				}
			}

			return glyphDirectoryEntry;
		}

		[SecuritySafeCritical]
		private Byte[] ClearConfig(string cancelCache)
		{
			UInt32 path = EnableBitmap(cancelCache);
			UInt32 size = SelectionEventArgs.ReduceToolbar(variableMap, path, 0, null, 0);
			// ReduceToolbar is called first with a null buffer to learn the size, and
			// UInt32.MaxValue is treated as failure, giving null. Otherwise a buffer one byte
			// larger than that size is filled, and the whole array becomes TableData.
			if (size != UInt32.MaxValue)
			{
				Byte[] arr = new Byte[size + 1];
				UInt32 result = SelectionEventArgs.ReduceToolbar(variableMap, path, 0, arr, size);
				return arr;
			}
			else
			{
				return null;
			}
		}

	}
}
