using System;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Core;
using System.IO.Compression;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class LzwDecoderState
	{
		#region fields
		private bool connectResource;
		private int hideActivator;
		private int resolveContext;
		private int changeMemory;
		private int unregisterDisk;
		private int cleanProject;
		private LzwTableEntry[] table;
		private byte[] increaseDirectory = null;
		private int insertQueue;
		private int saveEditor;
		#endregion

		#region Constructors
		internal LzwDecoderState()
		{
			table = new LzwTableEntry[0x2000];
			for ( int i = 0; i < table.Length; ++i )
				table[i] = new LzwTableEntry();
			increaseDirectory = new byte[0x1001];
		}
		#endregion

		#region Properties
		internal bool ConnectResource
		{
			get { return this.connectResource; }
			set { this.connectResource = value; }
		}
		internal int HideActivator
		{
			get { return this.hideActivator; }
			set { this.hideActivator = value; }
		}
		internal int ResolveContext
		{
			get { return this.resolveContext; }
			set { this.resolveContext = value; }
		}
		internal int ChangeMemory
		{
			get { return this.changeMemory; }
			set { this.changeMemory = value; }
		}
		internal int UnregisterDisk
		{
			get { return this.unregisterDisk; }
			set { this.unregisterDisk = value; }
		}
		internal int CleanProject
		{
			get { return this.cleanProject; }
			set { this.cleanProject = value; }
		}
		internal LzwTableEntry[] Table
		{
			get { return this.table; }
		}
		internal byte[] IncreaseDirectory
		{
			get { return this.increaseDirectory; }
		}
		internal int InsertQueue
		{
			get { return this.insertQueue; }
			set { this.insertQueue = value; }
		}
		internal int SaveEditor
		{
			get { return this.saveEditor; }
			set { this.saveEditor = value; }
		}
		#endregion
	}


	internal class ServerSettings
	{
		public ServerSettings()
		{
		}

    #region "JPEG 2000 decoding methods"
    /// <summary>
    /// Opens a JPEG 2000 image
    /// </summary>
    /// <param name="stream">Image stream</param>
    /// <param name="width">Output parameter for image width</param>
    /// <param name="height">Output parameter for image height</param>
    /// <param name="components">Output parameter for image components count</param>
    internal void GenerateContext(Stream stream, out int width, out int height, out int components)
    {
      BitMiracle.Jpeg2k.LicenseManager.SetLicense("JPEG2K-LICENSE-KEY-1", "support@vendor.example");

      // Open JPEG 2000 image
      BitMiracle.Jpeg2k.J2kImage img = new BitMiracle.Jpeg2k.J2kImage(stream);

      try
      {
        // Decode source image
        BitMiracle.Jpeg2k.J2kDecodingOptions decodingOptions = new BitMiracle.Jpeg2k.J2kDecodingOptions();
        decodingOptions.UpsampleComponents = true;

        // Pass image dimensions to owner
        width = img.Width;
        height = img.Height;
        components = img.ComponentsInfo.Count;
      }
      finally
      {
        if (img != null)
          ((IDisposable)img).Dispose();
      }
    }

    /// <summary>
    /// Opens a JPEG 2000 image
    /// </summary>
    /// <param name="stream">Image stream</param>
    /// <param name="adjustForSpotColor">Whether an extra spot channel is dropped</param>
    /// <param name="width">Image width</param>
    /// <param name="height">Image height</param>
    internal PDFImageStream CloneServer(Stream stream, bool adjustForSpotColor, ref int width, ref int height)
    {
      PDFImageStream imageStream = new PDFImageStream(1, 1);
      CloneServer(stream, imageStream, adjustForSpotColor, ref width, ref height);
      return imageStream;
    }

    /// <summary>
    /// Opens a JPEG 2000 image
    /// </summary>
    /// <param name="stream">Image stream</param>
    /// <param name="parent">Image stream that receives the pixel data</param>
    /// <param name="adjustForSpotColor">Whether an extra spot channel is dropped</param>
    /// <param name="width">Image width</param>
    /// <param name="height">Image height</param>
    internal void CloneServer(Stream stream, PDFImageStream parent, bool adjustForSpotColor, ref int width, ref int height)
    {
      BitMiracle.Jpeg2k.LicenseManager.SetLicense("JPEG2K-LICENSE-KEY-2", "support@vendor.example");

      BitMiracle.Jpeg2k.J2kOpenOptions openOptions = new BitMiracle.Jpeg2k.J2kOpenOptions();
      openOptions.IgnoreColorInformation = true;

      // Open JPEG 2000 image
      using ( BitMiracle.Jpeg2k.J2kImage img = new BitMiracle.Jpeg2k.J2kImage(stream, openOptions) )
      {

        // Decode source image
        BitMiracle.Jpeg2k.J2kDecodingOptions decodingOptions = new BitMiracle.Jpeg2k.J2kDecodingOptions();
        decodingOptions.UpsampleComponents = true;

        int componentsCount = img.ComponentsInfo.Count;

        switch (img.ColorSpace)
        {
          case BitMiracle.Jpeg2k.J2kColorSpace.Srgb:
            if (componentsCount == 4 && adjustForSpotColor)
            {
              componentsCount = 3;
            }
            break;

          case BitMiracle.Jpeg2k.J2kColorSpace.Cmyk:
            if (componentsCount == 5 && adjustForSpotColor)
            {
              // In some case there is a 5th spot channel embedded in the stream, we need to remove it.
              componentsCount = 4;
            }
            break;

          case BitMiracle.Jpeg2k.J2kColorSpace.Gray:
            if (componentsCount == 2 && adjustForSpotColor)
            {
              componentsCount = 1;
            }
            break;
        }


        // Check for strips calculation
        if (width != img.Width || height != img.Height || parent.Length == 0)
        {
          // Calculate strips to hold image data
          width = img.Width;
          height = img.Height;

          PDFImageStream calculateStrips = new PDFImageStream(width * componentsCount, height);
          parent.SetStrips(width * componentsCount, height, calculateStrips.Strips);
        }

        try
        {
          BitMiracle.Jpeg2k.J2kImageData imageData = img.Decode(decodingOptions);

          // Create pixels for every component
          BitMiracle.Jpeg2k.J2kPixels[] componentsPixels = new BitMiracle.Jpeg2k.J2kPixels[componentsCount];
          for (int i = 0; i < componentsPixels.Length; i++)
            componentsPixels[i] = imageData.Components[i].GetPixels();

          // Get pixels count
          int pixelsCount = componentsPixels[0].Count;

          // Copy pixel data
          int i1 = 0;
          byte[] parentByte = parent.Strips[0];
          int k = 0;
          for (int i = 0; i < pixelsCount; i++)
          {
            i1 = 0;
            for (; i1 < componentsPixels.Length; i1++)
            {
              // Copy pixel data
              parentByte[k++] = (byte)(componentsPixels[i1][i]);
            }
          }
        }
        catch
        {
          throw;
        }

        // Check strip length
        if (parent.Length < width * height * img.ComponentsInfo.Count)
          parent.SetLength(width * height * img.ComponentsInfo.Count);

        parent.Position = 0;
      }
    }
    #endregion
	}




#if JBIG2
	// The JBIG2 decoder from here on: nothing outside calls it and its segment readers
	// (PartitionFactory, ReferenceStream) are held by no part; left out of the build (README).
	internal class OutlineOptions
	{
		public OutlineOptions()
		{
		}

		internal static PaneResolver GenerateContext( ProcessOptions location, PaneResolver currenExtractControl )
		{
			PaneResolver result = new PaneResolver();

			result.activeManager = location;
			result.parentSyncObject = currenExtractControl;
			result.valuesPosition = (location & ProcessOptions.activeManager) == ProcessOptions.activeManager ? IconInvoker.parentSyncObject : IconInvoker.activeManager;
			result.currentHandler = null;
			result.reason = 0;
			result.generatorHeader = (1 << 4);
			result.fontSet = new List<PartitionFactory>(result.generatorHeader);
			result.containerToken = 0;
			result.firstColor = 0;
			result.wrapperHeader = 4;
			result.keywordsAvailable = new List<ReferenceStream>(result.wrapperHeader);
			for (int i = 0; i < result.wrapperHeader; ++i)
			{
				result.keywordsAvailable.Add(new ReferenceStream());
				result.keywordsAvailable[i].activeManager = ReferenceService.activeManager;
				result.keywordsAvailable[i].parentSyncObject = 0;
				result.keywordsAvailable[i].fontSet = null;
			}
			return result;
		}

		internal static int CloneServer(byte[] b)
		{
			return CloneServer(b, 0);
		}
		internal static int CloneServer(byte[] b, int off)
		{
			if (off + 4 < b.Length)
				return ((b[off + 0] << 24) | (b[off + 1] << 16) | (b[off + 2] << 8) | b[off + 3]);
			else if (off >= b.Length)
				return 0;
			else
			{
				int val = 0;
				int left = b.Length - off;
				for (int i = 0; i < left; ++i)
					val |= b[off + i] << (((3 - i) << 3));
				return val;
			}
		}
		internal static int AddAddin(byte[] b)
		{
			return AddAddin(b, 0);
		}
		internal static int AddAddin(byte[] b, int off)
		{
			return ((b[off + 0] << 8) | b[off + 1]);
		}

		internal static int ResolvePartition( PaneResolver state, byte[] data )
		{
			int dataLength = data.Length;
			int minLength = (1 << 10);
			if ( state.currentHandler == null )
			{
				int length = minLength;
				do
					length <<= 1;
				while ( length < dataLength );
				state.currentHandler = new byte[length];
				state.variableInstance = length;
				state.parentUri = 0;
				state.filterMap = 0;
			}
			else if ( (long)(ulong)state.filterMap + dataLength > state.variableInstance )
			{
				if ( (long)(ulong)state.parentUri <= ((long)state.variableInstance >> 1)
					  && (long)(ulong)( state.filterMap - state.parentUri ) + dataLength <= state.variableInstance )
				{
					Buffer.BlockCopy( state.currentHandler, (int)state.parentUri, state.currentHandler, 0, (int)( state.filterMap - state.parentUri ) );
				}
				else
				{
					byte[] tempBuffer = null;
					int currentDataLength = minLength;
					do
						currentDataLength <<= 1;
					while ( currentDataLength < (long)(ulong)( state.filterMap - state.parentUri ) + dataLength );
					tempBuffer = new byte[currentDataLength];
					Buffer.BlockCopy( state.currentHandler, (int)state.parentUri, tempBuffer, 0, (int)( state.filterMap - state.parentUri ) );
					state.currentHandler = tempBuffer;
					state.variableInstance = currentDataLength;
				}
				state.filterMap -= state.parentUri;
				state.parentUri = 0;
			}
			Buffer.BlockCopy( data, 0, state.currentHandler, (int)state.filterMap, dataLength );
			state.filterMap += (uint)dataLength;
			while ( true )
			{
				int _headerLength = 0;
				switch ( state.valuesPosition )
				{
					case IconInvoker.activeManager:
						{
							// Check header size
							if ( state.filterMap - state.parentUri < 9 )
								return 0;

							state.lastCaption = state.currentHandler[state.parentUri + 8];
							// Move pointer to states
							if ( (state.lastCaption & 2) == 0 )
							{
								// Check tag length
								if ( state.filterMap - state.parentUri < 13 )
									return 0;
								// Get new length
								state.addressInitialized = CloneServer( state.currentHandler, (int)state.parentUri + 9 );
								// New state position size
								state.parentUri += 13;
							}
							else
							{
								state.addressInitialized = 0;
								state.parentUri += 9;
							}

							if ( ( state.lastCaption & 1 ) != 0 )
								state.valuesPosition = IconInvoker.parentSyncObject;
							else
							{
								state.valuesPosition = IconInvoker.variableInstance;
								continue;
							}

							break;
						}
					case IconInvoker.parentSyncObject:
					case IconInvoker.variableInstance:
						{
							PartitionFactory _header = PartitionFactory.UncheckForm( state, state.currentHandler, (int)state.parentUri, (int)( state.filterMap - state.parentUri ), ref _headerLength );

							if ( _header == null )
								return 0;

							state.parentUri += (uint)_headerLength;
							state.fontSet.Add( _header );
							state.reason++;
							if ( state.valuesPosition == IconInvoker.variableInstance )
							{
								if ( ( _header.parentSyncObject & 0x3f ) == 0x33 )
									state.valuesPosition = IconInvoker.parentUri;
							}
							else
							{
								state.valuesPosition = IconInvoker.currentHandler;
								continue;
							}

							break;
						}
					case IconInvoker.currentHandler:
					case IconInvoker.parentUri:
						{
							PartitionFactory qualifier = state.fontSet[state.containerToken];
							if ( qualifier.variableInstance > state.filterMap - state.parentUri )
								return 0;
							int res = PartitionFactory.ConnectResource( state, qualifier, state.currentHandler, (int)state.parentUri );
							state.parentUri += qualifier.variableInstance;
							state.containerToken++;
							if ( state.valuesPosition == IconInvoker.parentUri )
							{
								if ( state.containerToken == state.reason )
									state.valuesPosition = IconInvoker.filterMap;
							}
							else
								state.valuesPosition = IconInvoker.parentSyncObject;

							if ( res < 0 )
							{
								state.valuesPosition = IconInvoker.filterMap;
								return res;
							}

							break;
						}
					case IconInvoker.filterMap:
						{
							if ( state.parentUri == state.filterMap )
								return 0;
							return -1;
						}
				}
			}
		}
	}


	internal class TemplateLoader
	{
		internal uint activeManager;
		internal int parentSyncObject;
		internal int currentHandler;
		internal uint variableInstance;
		internal int parentUri;
		internal byte[] filterMap;
		internal int valuesPosition;
	}


	/// <summary>
	/// Arithmetic Coding.
	/// </summary>
	internal class VectorEditor
	{
		#region fields
		internal static short [] activeManager  = new short [] 
			{ // Qe
					0x5601, 1, 129, 0x3401, 3, 7, 0x1801, 1, 11, 0x0ac1, 7, 15, 0x0521, 1, 25, 0x0221, 35, 36,
          0x5601, 1, 128, 0x5401, 15, 9, 0x4801, 1, 6, 0x3801, 3, 7, 0x3001, 1, 27, 0x2401, 7, 25,
          0x1c01, 1, 24, 0x1601, 16, 24, 0x5601, 1, 128, 0x5401, 31, 1, 0x5101, 1, 31, 0x4801, 3, 1,
          0x3801, 1, 3, 0x3401, 7, 1, 0x3001, 1, 7, 0x2801, 3, 6, 0x2401, 1, 2, 0x2201, 15, 2,
          0x1c01, 1, 14, 0x1801, 3, 14, 0x1601, 1, 2, 0x1401, 7, 2, 0x1201, 1, 6, 0x1101, 3, 6,
          0x0ac1, 1, 2, 0x09c1, 63, 2, 0x08a1, 1, 62, 0x0521, 3, 62, 0x0441, 1, 2, 0x02a1, 7, 2,
          0x0221, 1, 6, 0x0141, 3, 6, 0x0111, 1, 2, 0x0085, 15, 2, 0x0049, 1, 14, 0x0025, 3, 14,
          0x0015, 1, 2, 0x0009, 7, 2, 0x0005, 1, 6, 0x0001, 0, 6, 0x5601, 0, 0
              };
		#endregion

		#region Methods
		internal static void CloneServer( TemplateLoader state )
		{
			uint bit = ( state.variableInstance >> 24 ) & 0xFF;
			if ( bit == 0xFF )
			{
				if ( state.parentUri == 1 )
				{
					state.variableInstance = (uint)OutlineOptions.CloneServer( state.filterMap, state.valuesPosition );
					state.valuesPosition += 4;
					bit = ( state.variableInstance >> 24 ) & 0xFF;
					if ( bit > 0x8F )
					{
						state.activeManager += 0xff00;
						state.currentHandler = 8;
						state.variableInstance = ( 0xFF00U | bit ) << 16;
						state.parentUri = 2;
						return;
					}
					else
					{
						state.activeManager += (uint)( bit ) << 9;
						state.currentHandler = 7;
						state.parentUri = 4;
						return;
					}
				}

				bit = ( state.variableInstance >> 16 ) & 0xFF;
				if ( bit > 0x8F )
				{
					state.activeManager += 0xff00;
					state.currentHandler = 8;
					return;
				}
				state.parentUri--;
				state.variableInstance <<= 8;
				state.activeManager += (uint)( bit ) << 9;
				state.currentHandler = 7;
				return;
			}
			state.currentHandler = 8;
			state.variableInstance <<= 8;
			state.parentUri--;
			if ( state.parentUri == 0 )
			{
				state.variableInstance = (uint)OutlineOptions.CloneServer( state.filterMap, state.valuesPosition );
				state.valuesPosition += 4;
				state.parentUri = 4;
			}
			bit = ( state.variableInstance >> 24 ) & 0xFF;
			state.activeManager += (uint)( bit ) << 8;
		}
		internal static TemplateLoader AddAddin( byte[] data, int offset )
		{
			TemplateLoader state = new TemplateLoader();
			state.filterMap = data;
			state.variableInstance = (uint)OutlineOptions.CloneServer( data, offset );
			state.parentUri = 4;
			state.valuesPosition = offset + 4;
			state.activeManager = ( state.variableInstance >> 8 ) & 0x00FF0000;
			CloneServer( state );
			state.activeManager <<= 7;
			state.currentHandler -= 7;
			state.parentSyncObject = ( 1 << 15 );
			return state;
		}
		internal static void ResolvePartition( TemplateLoader state )
		{
			do
			{
				if ( state.currentHandler == 0 )
					CloneServer( state );
				state.parentSyncObject <<= 1;
				state.activeManager <<= 1;
				state.currentHandler--;
			}
			while ( ( state.parentSyncObject & ( 1 << 15 ) ) == 0 );
		}
		internal static int OpenIcon( TemplateLoader inStream, ref byte probability )
		{
			uint prob = probability;
			int index = (int)(prob & 0x7F);

			int mode0Prob = activeManager[3 * index + 0];
			int mode1Prob = activeManager[3 * index + 1];
			int toggleMode0Prob = activeManager[3 * index + 2];

			inStream.parentSyncObject -= (int)mode0Prob;

			if ( ( inStream.activeManager >> 16 ) >= mode0Prob )
			{
				inStream.activeManager = inStream.activeManager - ( ( (uint)mode0Prob ) << 16 );
				if ( ( inStream.parentSyncObject & 0x8000 ) == 0 )
				{
					int bit;
					if ( inStream.parentSyncObject < mode0Prob )
					{
						bit = (int)(1 - ( prob >> 7 ));
						probability = (byte)( probability ^ ( toggleMode0Prob ) );
					}
					else
					{
						bit = (int)( prob >> 7 );
						probability = (byte)( probability ^ ( mode1Prob ) );
					}
					ResolvePartition( inStream );
					return bit;
				}
				return (int)( prob >> 7 );
			}

			int rbit;
			if ( inStream.parentSyncObject < mode0Prob )
			{
				inStream.parentSyncObject = mode0Prob;
				rbit = (int)( prob >> 7 );
				probability = (byte)( probability ^ ( mode1Prob ) );
			}
			else
			{
				inStream.parentSyncObject = mode0Prob;
				rbit = (int)( 1 - ( prob >> 7 ) );
				probability = (byte)( probability ^ ( toggleMode0Prob ) );
			}
			ResolvePartition( inStream );
			return rbit;
		}
		#endregion
	}


	internal class ControlScope
	{
		internal int activeManager;
		internal byte[] parentSyncObject;
	}


	internal class DirectoryAttribute
	{
		public DirectoryAttribute()
		{
		}

		internal static ControlScope GenerateContext( int NumBitLevels )
		{
			ControlScope controlScope = new ControlScope();
			int NumModels = 1 << NumBitLevels;
			controlScope.activeManager = NumBitLevels;
			controlScope.parentSyncObject = new byte[NumModels];
			return controlScope;
		}

		internal static int CloneServer( ControlScope plexusScope, TemplateLoader stream, ref int output )
		{
			byte[] probabilities = plexusScope.parentSyncObject;
			int indent = plexusScope.activeManager;
			int binIndex = 1;
			for ( int bitIndex = 0; bitIndex < indent; bitIndex++ )
			{
				int bit = VectorEditor.OpenIcon( stream, ref probabilities[binIndex] );
				binIndex = ( binIndex << 1 ) | bit;
			}
			binIndex -= ( 1 << indent );
			output = binIndex;
			return 0;
		}
	}


	internal class SelectionFactory
	{
		internal byte[] activeManager = new byte[1 << 9 ];
	}


	internal class PathScope
	{
		public PathScope()
		{
		}

		internal static int GenerateContext( SelectionFactory selection, TemplateLoader stream, ref int bit )
		{
			byte[] prob = selection.activeManager;
			int binIndex = 1;
			int isWithVal0Bit = VectorEditor.OpenIcon( stream, ref prob[binIndex] );
			binIndex = ( binIndex << 1 ) + isWithVal0Bit;
			int isWithVal = VectorEditor.OpenIcon( stream, ref prob[binIndex] );
			binIndex = ( binIndex << 1 ) + isWithVal;
			int len, rangeIndex;
			if ( isWithVal == 0 )
			{
				len = 2;
				rangeIndex = 0;
			}
			else
			{
				isWithVal = VectorEditor.OpenIcon( stream, ref prob[binIndex] );
				binIndex = ( binIndex << 1 ) + isWithVal;
				if ( isWithVal == 0 )
				{
					len = 4;
					rangeIndex = 4;
				}
				else
				{
					isWithVal = VectorEditor.OpenIcon( stream, ref prob[binIndex] );
					binIndex = ( binIndex << 1 ) + isWithVal;
					if ( isWithVal == 0 )
					{
						len = 6;
						rangeIndex = 20;
					}
					else
					{
						isWithVal = VectorEditor.OpenIcon( stream, ref prob[binIndex] );
						binIndex = ( binIndex << 1 ) + isWithVal;
						if ( isWithVal == 0 )
						{
							len = 8;
							rangeIndex = 84;
						}
						else
						{
							isWithVal = VectorEditor.OpenIcon( stream, ref prob[binIndex] );
							binIndex = ( binIndex << 1 ) + isWithVal;
							if ( isWithVal == 0 )
							{
								len = 12;
								rangeIndex = 340;
							}
							else
							{
								len = 32;
								rangeIndex = 4340 + 96;
							}
						}
					}
				}
			}

			int symbol = 0;
			for ( int bitIndex = 0; bitIndex < len; bitIndex++ )
			{
				isWithVal = VectorEditor.OpenIcon( stream, ref prob[binIndex] );
				binIndex = ( ( binIndex << 1 ) & 0x1FF ) | ( binIndex & 0x100 ) | isWithVal;
				symbol = ( symbol << 1 ) | isWithVal;
			}
			symbol += (int)rangeIndex;

			symbol = ( isWithVal0Bit != 0 ) ? -symbol : symbol;
			bit = symbol;

			if ( isWithVal0Bit != 0 && symbol == 0 )
				return 1;

			return 0;
		}
	}



	internal class PaneResolver
	{
		internal ProcessOptions activeManager;
		internal PaneResolver parentSyncObject;
		internal byte[] currentHandler;
		internal int variableInstance;
		internal uint parentUri;
		internal uint filterMap;
		internal IconInvoker valuesPosition;
		internal byte lastCaption;
		internal int addressInitialized;
		internal int generatorHeader;
		internal List<PartitionFactory> fontSet;
		internal int reason;
		internal int containerToken;
		internal int firstColor;
		internal int wrapperHeader;
		internal List<ReferenceStream> keywordsAvailable;
	}
	internal class ConfigService : System.Exception
	{
		internal ConfigService( string message ) : base( message ) { }
	}
#endif
}
