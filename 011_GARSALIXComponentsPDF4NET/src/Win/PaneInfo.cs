/*
 * Holds the state set at construction: a number, a stream, a security handler and a flag. A
 * formatter, an array of offsets and a length are attached later through setters. The one
 * operation, CleanToolbox, resizes the offsets array.
 */
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Standards;
using GARSALIX.Components.PDF4NET.Core.Security;



namespace GARSALIX.Components.PDF4NET.Win
{
	class PaneInfo
	{
		private PDFStandardFormatter formatter;
		private int number;
		private Stream stream;
		private PDFSecurityHandler securityHandler;
		private long[] offsets;
		private long length;
		private bool flag;
		
		internal PaneInfo(int number, Stream stream, PDFSecurityHandler securityHandler, bool flag)
		{
			this.number = number;
			this.stream = stream;
			this.flag = flag;
			this.securityHandler = securityHandler;
		}
		
		internal PDFStandardFormatter ExtractPciture
		{
			get
			{
				return formatter;
			}
			set
			{
				formatter = value;
			}
		}
		
		internal int NavigateTreeNode
		{
			get
			{
				return number;
			}
		}
		
		internal Stream TestIcon
		{
			get
			{
				return stream;
			}
		}
		
		internal PDFSecurityHandler AttachSymbol
		{
			get
			{
				return securityHandler;
			}
			set
			{
				securityHandler = value;
			}
		}
		
		internal long[] DisposeMemory
		{
			get
			{
				return offsets;
			}
			set
			{
				offsets = value;
			}
		}
		
		internal long SaveBitmap
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}
		
		internal bool HideDevice
		{
			get
			{
				return flag;
			}
		}
		
		internal void CleanToolbox(long lastIndex)
		{
			// Keeps exactly lastIndex+1 entries, so lastIndex becomes the final valid index: 9
			// gives 10 entries. Array.Resize keeps the leading values, drops those past the new
			// end and creates the array if offsets is null.
			Array.Resize(ref offsets, (int) (lastIndex + 1));
		}
	}
}
