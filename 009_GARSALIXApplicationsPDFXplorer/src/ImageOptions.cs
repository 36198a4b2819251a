/*
 * Decodes a packed image block from a byte array into tiles. DisposeTreeNode and DetachView read
 * and length-check the block header, then allocate a work buffer when a header flag calls for it.
 * DisposeTreeNode hands the data to ShowBuilder, which unpacks it into one wide image through one
 * of two decoders. CopyEmulator then cuts that image into equal tiles. A block too short for its
 * header throws LineInvoker, and a failed decode leaves stream.lastHandler null.
 */
namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Reads packed image block headers and builds the resulting image tiles.
	/// </summary>
	internal class ImageOptions {
		public ImageOptions() {
		}

		/// <summary>
		/// Splits 'source' into tiles described by 'header'.
		/// </summary>
		internal static BuilderToken CopyEmulator(DomainInvoker context, ReferenceLoader header, MemorySettings source) {
			// The tile count is the header's outputCache field plus a fixed amount from
			// AspectSettings, and every tile gets the header's width and height.
			uint count = header.outputCache + (uint)AspectSettings.DisposeTreeNode(1639242);

			uint width = header.keywordsToken;
			uint height = header.addressPosition;
			int index;
			BuilderToken result = new BuilderToken();
			result.keywordsToken = new MemorySettings[(int)count];
			result.nextValues = (int)count;
			result.addressPosition = (int)width;
			result.outputCache = (int)height;

			index = AspectSettings.DisposeTreeNode(1639246);
			for (; index < count; index += AspectSettings.DisposeTreeNode(1639258)) {
				result.keywordsToken[index] = MemorySettings.DetachView(context, (int)width, (int)height);
				// Tile number index is filled from source at a horizontal offset of -index*width.
				// For index 2 and width 16 that is -32, so successive tiles come from successive
				// width-sized strips of the source.
				int status = MemorySettings.PublishPciture(context, result.keywordsToken[index], source, -index * (int)width, AspectSettings.DisposeTreeNode(1639250), (DockingPaneQueue)AspectSettings.DisposeTreeNode(1639254));
			} // end for
			return result;
		}

		/// <summary>
		/// Unpacks the block data of 'data' into an image and splits it into tiles.
		/// </summary>
		internal static BuilderToken ShowBuilder(DomainInvoker context, MemoryToken stream, ReferenceLoader header, byte[] data, int offset, int length, byte[] workBuffer) {
			BuilderToken result = null;
			MemorySettings image;
			SymbolQueue symbols = new SymbolQueue();

			// The decoded image is width times (header.outputCache plus a setting) wide and one
			// tile high, and CopyEmulator later reads it in width-sized horizontal steps.
			image = MemorySettings.DetachView(context, (int)header.keywordsToken * ((int)header.outputCache + AspectSettings.DisposeTreeNode(1639262)), (int)header.addressPosition);

			// The symbol settings copy the header's decoder flag and field. The two booleans and
			// the parentValues entries come from AspectSettings, except the first entry written,
			// which holds the tile width cut to a byte.
			symbols.nextValues = header.nextValues;
			symbols.keywordsToken = header.parentValues;
			symbols.addressPosition = AspectSettings.DisposeTreeNode(1639266) != 0;
			symbols.outputCache = AspectSettings.DisposeTreeNode(1639270) != 0;

			symbols.parentValues[AspectSettings.DisposeTreeNode(1639274)] = (byte)header.keywordsToken;
			symbols.parentValues[AspectSettings.DisposeTreeNode(1639278)] = (byte)AspectSettings.DisposeTreeNode(1639282);
			symbols.parentValues[AspectSettings.DisposeTreeNode(1639286)] = (byte)AspectSettings.DisposeTreeNode(1639290);
			symbols.parentValues[AspectSettings.DisposeTreeNode(1639294)] = (byte)AspectSettings.DisposeTreeNode(1639298);
			symbols.parentValues[AspectSettings.DisposeTreeNode(1639302)] = (byte)AspectSettings.DisposeTreeNode(1639306);
			symbols.parentValues[AspectSettings.DisposeTreeNode(1639310)] = (byte)AspectSettings.DisposeTreeNode(1639314);
			symbols.parentValues[AspectSettings.DisposeTreeNode(1639318)] = (byte)AspectSettings.DisposeTreeNode(1639322);
			symbols.parentValues[AspectSettings.DisposeTreeNode(1639326)] = (byte)AspectSettings.DisposeTreeNode(1639330);

			// A true flag selects TreeNodeInfo.ReduceGroup over the raw data. Otherwise a command
			// is read at offset and decoded by PackageLoader.DisposeServer with workBuffer, and a
			// negative status returns null so that no tiles are built.
			if (header.nextValues) {
				TreeNodeInfo.ReduceGroup(context, stream, symbols, data, offset, length, image);
			} else {
				CommandToken command = DockingPaneSerializer.DisposeTreeNode(data, offset);
				int status = PackageLoader.DisposeServer(context, stream, symbols, command, image, workBuffer);
				if (status < 0) {
					return null;
				}
			} // end else

			result = CopyEmulator(context, header, image);
			return result;
		}

		/// <summary>
		/// Reads the block header from 'data' and unpacks the block into the stream's tiles.
		/// </summary>
		internal static int DisposeTreeNode(DomainInvoker context, MemoryToken stream, byte[] data) {
			ReferenceLoader header = new ReferenceLoader();
			byte[] workBuffer = null;
			byte flags;
			int offset = AspectSettings.DisposeTreeNode(1639334);
			// Blocks shorter than the minimum header throw LineInvoker, with a message formatted
			// from stream.nextValues.
			if (stream.outputCache < (uint)AspectSettings.DisposeTreeNode(1639338)) {
				throw new LineInvoker(string.Format(TextFileSerializer.ShowBuilder(451138), stream.nextValues));
			}

			// read the header data
			flags = data[AspectSettings.DisposeTreeNode(1639342)];
			// One flag byte carries two values: the decoder flag, set when its masked bits exceed
			// a setting, and a shifted field that later sizes the work buffer.
			header.nextValues = (uint)(flags & AspectSettings.DisposeTreeNode(1639346)) > (uint)AspectSettings.DisposeTreeNode(1639350);
			header.parentValues = (flags & AspectSettings.DisposeTreeNode(1639354)) >> AspectSettings.DisposeTreeNode(1639358);

			header.keywordsToken = data[AspectSettings.DisposeTreeNode(1639362)];
			header.addressPosition = data[AspectSettings.DisposeTreeNode(1639366)];
			// Width and height are one byte each, so a tile side is at most 255; the tile-count
			// field is read by PluginScope.ShowBuilder.
			header.outputCache = (uint)PluginScope.ShowBuilder(data, AspectSettings.DisposeTreeNode(1639370));

			offset += AspectSettings.DisposeTreeNode(1639374);

			// The work buffer is allocated only when the decoder flag matches this setting;
			// otherwise it stays null and is passed on as null.
			if ((header.nextValues ? 1 : 0) == AspectSettings.DisposeTreeNode(1639378)) {
				int workSize = PackageLoader.CopyEmulator(header.parentValues);
				workBuffer = new byte[workSize];
			} // end if

			// A uint minus an int is computed as long, so the length passed is the number of bytes
			// left after the header, narrowed to int.
			stream.lastHandler = ShowBuilder(context, stream, header, data, offset, (int)(stream.outputCache - offset), workBuffer);
			return stream.lastHandler != null ? AspectSettings.DisposeTreeNode(1639386) : AspectSettings.DisposeTreeNode(1639382);
		}

		internal static int UncheckView(DomainInvoker context, MemoryToken stream, CommandDesigner descriptor, byte[] data, int offset, int length, MemorySettings image, byte[] workBuffer) {
			int result = AspectSettings.DisposeTreeNode(1639390);

			return result;
		}

		/// <summary>
		/// Reads the block descriptor that starts at 'offset' in 'data' and unpacks the block.
		/// </summary>
		internal static int DetachView(DomainInvoker context, MemoryToken stream, byte[] data, int offset) {
			int position = offset;
			TreeNodeResolver size = new TreeNodeResolver();
			CommandDesigner descriptor = new CommandDesigner();
			MemorySettings image = null;
			byte[] workBuffer = null;

			// A uint minus an int widens to long, so an offset past stream.outputCache gives a
			// negative remaining length and throws instead of wrapping around.
			if (stream.outputCache - offset < (uint)AspectSettings.DisposeTreeNode(1639394)) {
				throw new LineInvoker(string.Format(TextFileSerializer.ShowBuilder(451138), stream.nextValues));
			}

			MemoryToken.LoadMenu(size, data, offset);
			position += AspectSettings.DisposeTreeNode(1639398);

			if (stream.outputCache - offset < (uint)AspectSettings.DisposeTreeNode(1639402)) {
				throw new LineInvoker(string.Format(TextFileSerializer.ShowBuilder(451138), stream.nextValues));
			}

			// flags of the block
			descriptor.nextValues = data[position];
			descriptor.parentPath = (uint)(descriptor.nextValues & AspectSettings.DisposeTreeNode(1639406)) > (uint)AspectSettings.DisposeTreeNode(1639410);
			descriptor.outputPosition = (descriptor.nextValues & AspectSettings.DisposeTreeNode(1639414)) >> AspectSettings.DisposeTreeNode(1639418);
			descriptor.variableLength = (uint)((descriptor.nextValues & AspectSettings.DisposeTreeNode(1639422)) >> AspectSettings.DisposeTreeNode(1639426)) > (uint)AspectSettings.DisposeTreeNode(1639430);
			descriptor.urlCache = (DockingPaneQueue)((descriptor.nextValues & AspectSettings.DisposeTreeNode(1639434)) >> AspectSettings.DisposeTreeNode(1639438));
			descriptor.namesEnabled = (uint)((descriptor.nextValues & AspectSettings.DisposeTreeNode(1639442)) >> AspectSettings.DisposeTreeNode(1639446)) > (uint)AspectSettings.DisposeTreeNode(1639450);
			position += AspectSettings.DisposeTreeNode(1639454);

			// remaining block header fields
			if (stream.outputCache - position < AspectSettings.DisposeTreeNode(1639458)) {
				throw new LineInvoker(string.Format(TextFileSerializer.ShowBuilder(451138), stream.nextValues));
			}

			// Four fields are read through PluginScope.ShowBuilder and two through
			// PluginScope.DisposeTreeNode, with a check against the remaining bytes before each
			// group.
			descriptor.keywordsToken = (uint)PluginScope.ShowBuilder(data, position);
			descriptor.addressPosition = (uint)PluginScope.ShowBuilder(data, position + AspectSettings.DisposeTreeNode(1639462));

			descriptor.outputCache = PluginScope.ShowBuilder(data, position + AspectSettings.DisposeTreeNode(1639466));
			descriptor.parentValues = PluginScope.ShowBuilder(data, position + AspectSettings.DisposeTreeNode(1639470));
			position += AspectSettings.DisposeTreeNode(1639474);

			if (stream.outputCache - position < AspectSettings.DisposeTreeNode(1639478)) {
				throw new LineInvoker(string.Format(TextFileSerializer.ShowBuilder(451138), stream.nextValues));
			}

			descriptor.childLock = (uint)PluginScope.DisposeTreeNode(data, position);
			descriptor.lastHandler = (uint)PluginScope.DisposeTreeNode(data, position + AspectSettings.DisposeTreeNode(1639482));
			position += AspectSettings.DisposeTreeNode(1639486);

			int result;
			if ((descriptor.parentPath ? 1 : 0) == AspectSettings.DisposeTreeNode(1639490)) {
				int workSize = PackageLoader.CopyEmulator(descriptor.outputPosition);
				workBuffer = new byte[workSize];
			} // end if

			// The image takes its width and height from the size read at offset, and the result of
			// UncheckView is returned as it is.
			image = MemorySettings.DetachView(context, size.nextValues, size.keywordsToken);
			result = UncheckView(context, stream, descriptor, data, position, (int)(stream.outputCache - position), image, workBuffer);
			return result;
		}
	} // end class
} // end namespace
