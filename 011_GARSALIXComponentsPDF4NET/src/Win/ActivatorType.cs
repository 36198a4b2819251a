/*
 * Parses a fixed five-byte record from a stream and exposes each byte through a read-only
 * property. SortDevice is the only place the fields get values: it creates the instance,
 * optionally checks a declared length against the stream, then takes the bytes in field order,
 * reading two of them as signed.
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
	internal class ActivatorType : OtfTable
	{
		private byte rootName;
		private byte sessionToken;
		private sbyte generatorCollection;
		private sbyte generator;
		private byte categoryInitialized;

		internal ActivatorType()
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

		internal sbyte RebuildIcon
		{
			get { return generatorCollection; }
		}

		internal sbyte CheckPartition
		{
			get { return generator; }
		}

		internal byte Resolve
		{
			get { return categoryInitialized; }
		}

		internal static ActivatorType SortDevice(Stream lastHandler, uint managerMap)
		{
			long offset = lastHandler.Position;
			ActivatorType ulValue = new ActivatorType();

			if (managerMap > 0)
			{
				// This check runs only when the length is positive. With 0, IsValid keeps the base
				// class default, and the bytes are read either way.
				ulValue.IsValid = (offset + managerMap) <= lastHandler.Length;
			}

			ulValue.rootName = BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.sessionToken = BuildLine(lastHandler, ref ulValue.isValid);
			// The cast keeps the bit pattern, so a stored 0xFF becomes -1 and 0x80 becomes -128;
			// the same holds for the next field.
			ulValue.generatorCollection = (sbyte)BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.generator = (sbyte)BuildLine(lastHandler, ref ulValue.isValid);
			ulValue.categoryInitialized = BuildLine(lastHandler, ref ulValue.isValid);
			return ulValue;
		}
	}
}
