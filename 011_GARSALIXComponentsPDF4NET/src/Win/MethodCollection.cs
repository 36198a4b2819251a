/*
 * Reads two ushort values and a uint byte count, then reads that many bytes into an array exposed
 * through FreeDrive. GroupQueue reaches it by seeking to an offset and passing a zero length, so
 * the entry bounds check is skipped in that case.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class MethodCollection : OtfTable
	{
		private ushort idID;
		private ushort dataMap;
		private uint captionToken;
		private byte[] generatorDisposed;

		internal MethodCollection() : base () { }

		#region ReadWrite Poperties

		internal ushort BuildAspect
		{
			get { return idID; }
			set { idID = value; }
		}

		internal ushort CleanAssembly
		{
			get { return dataMap; }
			set { dataMap = value; }
		}

		internal uint DetachStore
		{
			get { return captionToken; }
			set { captionToken = value; }
		}

		internal byte[] FreeDrive
		{
			get { return generatorDisposed; }
			set { generatorDisposed = value; }
		}

		#endregion

		internal static MethodCollection ExtractToolbox (Stream lastTimer, int reasonCount) 
		{
			MethodCollection instance = new MethodCollection ();

			if (reasonCount > 0)
				instance.IsValid = ((lastTimer.Position + reasonCount) <= lastTimer.Length);

			instance.idID = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.dataMap = OtfTable.ExtractView (lastTimer, ref instance.isValid);
			instance.captionToken = OtfTable.CloseImage (lastTimer, ref instance.isValid);
			// The array never exceeds what the stream still holds. A count of 500 with 200 bytes
			// left marks the record invalid and reads only 200 bytes, and a position already at
			// the end gives an empty array.
			long available = lastTimer.Length - lastTimer.Position;

			if (instance.captionToken > available)
			{
				instance.isValid = false;
				instance.generatorDisposed = new byte[available > 0 ? available : 0];
			}
			else
				instance.generatorDisposed = new byte[instance.captionToken];

			OtfTable.IncreasePciture (lastTimer, instance.generatorDisposed, ref instance.isValid);

			return instance;
		}
	}
}
