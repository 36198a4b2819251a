using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ConnectionOptions: SymbolList
	{
		/// <summary>
        /// Creates a new ConnectionOptions using the data in a file on the disk.
		/// </summary>
		/// <param name="fileName">The name of the file to open for reading.</param>
		public ConnectionOptions(string fileName) : this(fileName, false)
		{
		}

		/// <summary>
        /// Creates a new ConnectionOptions using the data in a file on the disk.
		/// </summary>
		/// <param name="fileName">The name of the file to open for reading.</param>
		/// <param name="skipStreamSignatureCheck">Specifies whether the file id at
		/// the start of the file should be skipped.</param>
		public ConnectionOptions(string fileName, bool skipStreamSignatureCheck)
		{
			// The stream is opened with FileShare.Read so other readers can still open the file,
			// and it is disposed in the finally block even when reading throws.
			FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				ReplaceRegistry(fileStream, skipStreamSignatureCheck);
			}
			finally
			{
				if (fileStream != null)
					((IDisposable)fileStream).Dispose();
			}

		}

		/// <summary>
        /// Creates a new ConnectionOptions using the data in a stream.
		/// </summary>
		/// <param name="stream">The stream to open for reading.</param>
        public ConnectionOptions(Stream stream) : this(stream, false)
		{
		}

		/// <summary>
        /// Initializes a new instance of the ConnectionOptions
		/// using the data in a stream.
		/// </summary>
		/// <param name="stream">The stream to open for reading.</param>
		/// <param name="skipStreamSignatureCheck">Specifies whether the file id at
		/// the start of the stream should be skipped.</param>
        public ConnectionOptions(Stream stream, bool skipStreamSignatureCheck)
		{
			ReplaceRegistry(stream, skipStreamSignatureCheck);
		}

		/// <summary>
		/// Reads the stream through a DirectorySite, keeps the resulting dictionary in AddMethod
		/// and derives childLock from its captionEnabled entry. The entry must be read after
		/// AddMethod is assigned.
		/// </summary>
		private void ReplaceRegistry(Stream stream, bool skipStreamSignatureCheck)
		{
            DirectorySite __rasterReader = new DirectorySite();

			__rasterReader.PublishPciture(stream, skipStreamSignatureCheck);
			// The same skip flag is passed again here, so reading and unpacking agree on whether
			// the file id was present.
			AddMethod = __rasterReader.UnregisterPage(skipStreamSignatureCheck);

			childLock = SymbolOptions.DisconnectEmulator(AddMethod[ConfigDictionary.captionEnabled]);
		}

        public override int ReduceGroup
        {
            get
            {
                return AddMethod.CopyIcon(TextFileSerializer.ShowBuilder(341183), AspectSettings.DisposeTreeNode(1420375));
            }
            set
            {
                // Values above the limit throw before the dictionary is touched, so a rejected
                // width leaves the stored size unchanged.
                if (value > AspectSettings.DisposeTreeNode(1420379))
                    throw new ArgumentOutOfRangeException("width", "Width is limited to 8192 pixels");
                AddMethod[ConfigDictionary.childData] = new LineTable(value);
            }
        }

        public override int OrderOutline
        {
            get
            {
                return AddMethod.CopyIcon(TextFileSerializer.ShowBuilder(341196), AspectSettings.DisposeTreeNode(1420387));
            }
            set
            {
                if (value > AspectSettings.DisposeTreeNode(1420391))
                    throw new ArgumentOutOfRangeException("height", "Height is limited to 8192 pixels");
                AddMethod[ConfigDictionary.lockEnabled] = new LineTable(value);
            }
        }

		/// <summary>
		/// Probes the stream for the format and then restores the original position, so the caller
		/// can still read from where it was.
		/// </summary>
		internal static bool ExitPlugin(Stream aBuffer)
		{
			long count = aBuffer.Position;

            bool isRas = DirectorySite.FormatSelection(aBuffer);
			// The position is restored even when the probe fails, but not when FormatSelection
			// throws.
			aBuffer.Position = count;

			return isRas;
		}

	}
}
