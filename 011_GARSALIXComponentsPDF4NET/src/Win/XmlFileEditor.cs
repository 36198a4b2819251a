/*
 * Plain holder of five values with internal get and set accessors and no logic. Nothing is
 * validated, and each field keeps its default value until it is set.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class XmlFileEditor
    {
        private PaneDictionary mWidth;
		private MemorySerializer mContentBlock;
		private uint mBitCount;
		private double mColorChannels;
		private int mPalette;

		internal XmlFileEditor()
		{
		}

		#region properties
        internal PaneDictionary Width
		{
			get
			{
				return mWidth;
			}
			set
			{
				mWidth = value;
			}
		}
		internal MemorySerializer ContentBlock
		{
			get
			{
				return mContentBlock;
			}
			set
			{
				mContentBlock = value;
			}
		}
		internal uint BitCount
		{
			get
			{
				return mBitCount;
			}
			set
			{
				mBitCount = value;
			}
		}
		internal double ColorChannels
		{
			get
			{
				return mColorChannels;
			}
			set
			{
				mColorChannels = value;
			}
		}
		/// <summary>
		/// Bits reads and writes the mPalette field.
		/// </summary>
		internal int Bits
		{
			get
			{
				return mPalette;
			}
			set
			{
				mPalette = value;
			}
		}
		#endregion
		
    }
}
