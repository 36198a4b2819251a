/*
 * Parses a fixed eight-byte record into five unsigned and four signed byte fields, each exposed
 * read-only. SortDevice is the only writer: it optionally compares a declared length with the
 * bytes left in the stream, then reads the bytes in field order. AspectLayout.SortDevice calls it
 * with length 0, inside its own record, so the check is skipped there.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using GARSALIX.Components.PDF4NET.Core.Sorting;
using GARSALIX.Components.PDF4NET.Graphics.Geometry;
using GARSALIX.Components.PDF4NET.Graphics.Images;
using GARSALIX.Components.PDF4NET.Graphics.Shading;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Cmap;
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// The field order below is the read order in SortDevice; reordering either side shifts every
	/// later value.
	/// </summary>
	internal class DeviceAttribute : OtfTable
	{
		private byte rootName;
		private byte sessionToken;
		private sbyte managerHandle;
		private sbyte logSet;
		private byte firstTimer;
		private sbyte pathID;
		private sbyte lastContainer;
		private byte lockInstance;

		internal DeviceAttribute()
			: base()
		{
			tag = 0x43424C43;
		}

		internal byte HideAddin
		{
			get { return rootName; }
		}

		internal byte ViewResource
		{
			get { return sessionToken; }
		}

		internal sbyte DisposeControl
		{
			get { return managerHandle; }
		}

		internal sbyte FreePartition
		{
			get { return logSet; }
		}

		internal byte EditWindow
		{
			get { return firstTimer; }
		}

		internal sbyte ExtractMethod
		{
			get { return pathID; }
		}

		internal sbyte EnableSymbol
		{
			get { return lastContainer; }
		}

		internal byte DisableNode
		{
			get { return lockInstance; }
		}

		internal static DeviceAttribute SortDevice(Stream lastHandler, uint managerMap)
		{
			long offset = lastHandler.Position;
			DeviceAttribute ulValue = new DeviceAttribute();

			if (managerMap > 0)
			{
				// Only a positive length sets IsValid here. Reading is not stopped when the record
				// would run past the end, and the helpers receive isValid by reference.
				ulValue.IsValid = (offset + managerMap) <= lastHandler.Length;
			}

			ulValue.rootName =  BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.sessionToken = BuildLine(lastHandler, ref ulValue.isValid);
			// The byte is reinterpreted as signed, so 0xFE reads as -2; the four sbyte fields are
			// all filled this way.
			ulValue.managerHandle = (sbyte)BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.logSet = (sbyte)BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.firstTimer = BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.pathID = (sbyte)BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.lastContainer = (sbyte)BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.lockInstance = BuildLine(lastHandler, ref ulValue.isValid);
			return ulValue;
		}
	}
}
