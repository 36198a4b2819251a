/*
 * Keeps an image as one flat byte buffer, wrapperSet, sized width × height × a per-pixel stride
 * from ProcessOutline. The width is held in rootName, the height in managerID, and the placement
 * rectangle in syncObjectEnabled. Each constructor ends in DisconnectBitmap, which sets all of
 * these before any other member reads them. The remaining overrides fill the buffer with one
 * color, copy a sub-rectangle into a new ConfigStream, or test a size against the buffer. Others
 * replace the buffer, copy one row into a caller's array, or write the pixel bytes to a stream
 * raw, through PathEditor.AddPage or through a StubList encoder.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class BookmarkTree : PathLoader
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BookmarkTree"/> class with
		/// the specified width and height.
		/// </summary>
		/// <param name="width">Width in pixels.</param>
		/// <param name="height">Height in pixels.</param>
		public BookmarkTree(int width, int height)
            : this(FileStream.ProcessOutline(65745), FileStream.ProcessOutline(65749), width, height)
		{
			// Runs after the chained constructor has already allocated the buffer through
			// DisconnectBitmap.
			this.outputHandle = (FileStream.ProcessOutline(65753) != 0);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BookmarkTree"/> class with
		/// the default size.
		/// </summary>
		public BookmarkTree()
		{
            // No constructor is chained, so the base parameterless constructor runs first; then
            // the buffer is allocated using position and size values from ProcessOutline.
            DisconnectBitmap(FileStream.ProcessOutline(65757), FileStream.ProcessOutline(65761), FileStream.ProcessOutline(65765), FileStream.ProcessOutline(65769));
		}

		internal BookmarkTree(int x, int y, int width, int height)
		{
			DisconnectBitmap(x, y, width, height);
		}

        internal override void DisconnectBitmap(int x, int y, int width, int height)
		{
			// Stored before allocation because ToggleCommand and RegisterSymbol compute offsets
			// and byte counts from these two fields and the stride.
			this.rootName = width;
			this.managerID = height;
			this.wrapperSet = new byte[width * height * FileStream.ProcessOutline(65613)];
            propStoreCount = FileStream.ProcessOutline(65617);
            outputInitialized = (NetworkEventArgs)FileStream.ProcessOutline(65621);
			// The rectangle spans (x, y) to (x + width, y + height); with x = 10 and width = 100,
			// its right edge is 110.
			this.syncObjectEnabled = new ComponentFactory(x, y, x + this.rootName, y + this.managerID);
		}

		internal override void InsertGroup(int count)
		{
			// Replaces any earlier array; every element is built with a reference to this
			// instance.
			this.containerHandle = new AddinInfo[count];
			for (int i = FileStream.ProcessOutline(65625); i < count; i += FileStream.ProcessOutline(65629))
			{
				this.containerHandle[i] = new AddinInfo(this);
			}
		}

		internal override int UpdateTextFile()
		{
			// Same row-size-times-row-count product that ReducePath writes, with AllocateMenu as
			// the row count and AllocateStub as the per-row factor.
			return this.syncObjectEnabled.AllocateMenu * this.syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65633);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override PartitionSettings ToggleCommand(int x, int y, int width, int height, bool copyPixels)
		{
			var result = new ConfigStream(x, y, width, height);
			if (copyPixels)
			{
				int target = FileStream.ProcessOutline(65637);
				int source = FileStream.ProcessOutline(65641);
				for (int i = FileStream.ProcessOutline(65645); i < height; i += FileStream.ProcessOutline(65689))
				{
					for (int j = FileStream.ProcessOutline(65649); j < width; j += FileStream.ProcessOutline(65685))
					{
						// The source index is row-major over the full width rootName, shifted by
						// the requested origin; with rootName = 100, x = 10, y = 5 and i = j = 0
						// it is pixel 510, times the stride.
						source = FileStream.ProcessOutline(65653) * ((i + y) * this.rootName + (j + x));
						target = FileStream.ProcessOutline(65657) * (i * width + j);
						result.DisableQueue[target] = this.wrapperSet[source];
						result.DisableQueue[target + FileStream.ProcessOutline(65661)] = this.wrapperSet[source + FileStream.ProcessOutline(65665)];
						result.DisableQueue[target + FileStream.ProcessOutline(65669)] = this.wrapperSet[source + FileStream.ProcessOutline(65673)];
						// The fourth byte of each target pixel is not copied but set to a fixed
						// value from ProcessOutline.
						result.DisableQueue[target + FileStream.ProcessOutline(65677)] = (byte)FileStream.ProcessOutline(65681);
					}
				}
			}
			return result;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void UnregisterForm(byte red, byte green, byte blue, byte alpha)
		{
			// Writes the three color bytes at fixed offsets inside each pixel stride across the
			// whole buffer.
			for (int i = FileStream.ProcessOutline(65693); i < this.wrapperSet.Length; i += FileStream.ProcessOutline(65705))
			{
				this.wrapperSet[i] = red;
				this.wrapperSet[i + FileStream.ProcessOutline(65697)] = green;
				this.wrapperSet[i + FileStream.ProcessOutline(65701)] = blue;
			}
		}

		internal override void RegisterSymbol(Stream stream)
		{
			stream.Write(this.wrapperSet, FileStream.ProcessOutline(65709), this.rootName * this.managerID * FileStream.ProcessOutline(65713));
		}

		internal override bool DisableDisk(int width, int height)
		{
			// The outcome of the size test is compared with a value from ProcessOutline, so which
			// case returns true depends on that value; only width × height × stride against the
			// current buffer length is tested.
			return (width * height * FileStream.ProcessOutline(65717) > this.wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(65721);
		}

		internal override void PrintNode(object data)
		{
			// Throws InvalidCastException unless data is a byte[]; rootName and managerID are
			// kept, so the new buffer should match them.
			this.wrapperSet = (byte[])data;
		}

		internal override void ReducePath(Stream stream, int[] offsets, int[] lengths)
		{
			int rowSize = this.syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65725);
			int count = this.syncObjectEnabled.AllocateMenu;
			byte[] pixels = this.DisableQueue;
			// Writes AllocateMenu rows of rowSize bytes as a single block.
			stream.Write(pixels, FileStream.ProcessOutline(65729), rowSize * count);
		}

		internal override void ResolveGroup(Stream stream, ContextList compression, int[] offsets, int[] lengths)
		{
			int rowSize = this.syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65733);
			int rowCount = this.syncObjectEnabled.AllocateMenu;
			byte[] pixels = this.DisableQueue;
			if ((int)compression == FileStream.ProcessOutline(65737))
			{
				// AddPage's return value, not where it leaves the stream, decides where writing
				// resumes: the stream is set that many bytes past the saved start.
				long position = stream.Position;
				MemoryStream memoryStream = new MemoryStream(pixels);
				long written = this.PathEditor.AddPage(memoryStream, stream);
				stream.Position = position + written;
				return;
			}
			MemoryStream input = new MemoryStream(pixels);
			// Any other compression value goes through a fresh StubList encoder that reads the
			// whole pixel buffer.
			StubList encoder = new StubList(new MethodStack());
			encoder.AttachControl(input, stream);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void OpenPartition(int row, byte[] buffer, int offset, int length)
		{
			byte[] pixels = this.DisableQueue;
			int rowSize = this.syncObjectEnabled.AllocateStub * FileStream.ProcessOutline(65741);
			// Row r starts at r × rowSize bytes; exactly rowSize bytes are copied, so buffer needs
			// that much room past offset.
			Buffer.BlockCopy(pixels, row * rowSize, buffer, offset, rowSize);
		}
	}
}
