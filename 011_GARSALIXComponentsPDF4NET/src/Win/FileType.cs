/*
 * Holds a ushort array read straight from the stream, and looks values up by an index offset by a
 * base value.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class FileType : EmulatorSettings
	{
		private ushort[] childSession;

		internal FileType()
			: base()
		{
		}

		internal static FileType SortDevice(Stream lastHandler, uint managerMap)
		{
			FileType ulValue = new FileType();
			// managerMap here is an element count; it is not compared with the stream length
			// before allocating.
			ulValue.childSession = new ushort[managerMap];
			OtfTable.PrintComponent(lastHandler, ulValue.childSession, ref ulValue.isValid);
			return ulValue;
		}

		internal override uint UncheckConfig(ushort lastHandler, ushort managerMap)
		{
			// With base 32 and ten elements, 35 returns element 3, while 31 and 42 both return 0.
			if (lastHandler < managerMap || lastHandler-managerMap>=this.childSession.Length)
				return 0;
			else
				return childSession[lastHandler-managerMap];
		}
	}
}
