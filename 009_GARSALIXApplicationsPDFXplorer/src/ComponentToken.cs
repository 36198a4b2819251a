using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ComponentToken: SymbolList
	{
		private PaneSerializer imageReader;

		// Fields
		private int imageCount;
		private int formIndex;

		/// <summary>
		/// Creates a new ComponentToken using the data in a file on the disk.
		/// </summary>
		/// <param name="fileName">The name of the file to open for reading.</param>
		public ComponentToken(string fileName) : this(fileName, 0)
		{
		}

		/// <summary>
		/// Creates a new ComponentToken using the data in a file on the disk.
		/// </summary>
		/// <param name="fileName">The name of the file to open for reading.</param>
		/// <param name="formId">Zero-based index of the image to read.</param>
		public ComponentToken(string fileName, int formId)
		{
			// The file is closed once ReplaceRegistry returns, so everything needed later must
			// already be read into imageReader.
			FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				ReplaceRegistry(file, formId);
			}
			finally
			{
				if (file != null)
					((IDisposable)file).Dispose();
			}
		}

		/// <summary>
		/// Opens a new ComponentToken using the data in a stream.
		/// </summary>
		/// <param name="inputStream">The stream to open for reading.</param>
		public ComponentToken(Stream inputStream) : this(inputStream, 0)
		{
		}

		/// <summary>
		/// Opens a new ComponentToken using the data in a stream.
		/// </summary>
		/// <param name="inputStream">The stream to open for reading.</param>
		/// <param name="formId">Zero-based index of the image to read.</param>
		public ComponentToken(Stream inputStream, int formId)
		{
			ReplaceRegistry(inputStream, formId);
		}

		/// <summary>
		/// formIndex is set to -1 before AddProject is assigned so the equality check in the setter
		/// cannot skip loading, even when formId is 0.
		/// </summary>
		private void ReplaceRegistry(Stream imagePack, int formId)
		{
			imageReader = new PaneSerializer();

			imageReader.DisposeTreeNode(imagePack);
			imageCount = imageReader.ShowBuilder.Count;
			formIndex = -1;
			AddProject = formId;
		}

		/// <summary>
		/// Gets the count of images in the file.
		/// </summary>
		public int RemovePartition { get { return imageCount; } }

		/// <summary>
		/// Gets or sets the index of the image to read.
		/// </summary>
		public int AddProject 
		{
			get
			{
				return formIndex;
			}
			set
			{
				// Setting the current index again does nothing and reloads nothing.
				if (value == formIndex)
					return;

				int index = value;

                // Out-of-range indexes are clamped instead of rejected: a value past the end
                // selects the last image and a negative value selects the first. With an empty
                // list the upper clamp gives -1, then the lower clamp turns it into 0.
                if (index > imageReader.ShowBuilder.Count - 1)
                {
                    index = imageReader.ShowBuilder.Count - 1;
                }

				if (index < 0)
				{
					index = 0;
				}
				// The clamped index is used, so AddProject may read back a different value from
				// the one that was set.
				IconContext node = imageReader.ShowBuilder[index];

				if (node.OrderOutline.ContainsKey(MenuItemList.Format))
				{
					MenuItem formatItem = node.OrderOutline[MenuItemList.Format];
					VectorProvider typeForm = (VectorProvider)(int)formatItem.PublishPciture;

					// Legacy-format images are refused with an exception before any page data is
					// built.
					if (typeForm == VectorProvider.Legacy)
						throw new PaneCollection(TextFileSerializer.ShowBuilder(407427));
				}

				int width = node.IncreaseComponent;
				int height = node.AddMethod;
				// A zero width or height is rejected, since the product is then 0. The product is
				// an int, so very large dimensions can overflow.
				if ((width * height) == 0)
					throw new PaneCollection(TextFileSerializer.ShowBuilder(407514));

				// AddMethod and childLock are replaced only after every check passes, so a failing
				// index leaves the previous image's data untouched.
				formIndex = index;
				AddMethod = node.ListPartition(false);

				childLock = SymbolOptions.DisconnectEmulator(AddMethod[ConfigDictionary.captionEnabled]);
			}
		}

        public override int ReduceGroup
        {
            get
            {
                return AddMethod.CopyIcon(TextFileSerializer.ShowBuilder(341183), AspectSettings.DisposeTreeNode(1420519));
            }
            set
            {
                if (value > AspectSettings.DisposeTreeNode(1420523))
                    throw new ArgumentOutOfRangeException("width", "Width is limited to 8192 pixels");
                AddMethod[ConfigDictionary.childData] = new LineTable(value);
            }
        }

        public override int OrderOutline
        {
            get
            {
                return AddMethod.CopyIcon(TextFileSerializer.ShowBuilder(341196), AspectSettings.DisposeTreeNode(1420531));
            }
            set
            {
                if (value > AspectSettings.DisposeTreeNode(1420535))
                    throw new ArgumentOutOfRangeException("height", "Height is limited to 8192 pixels");
                AddMethod[ConfigDictionary.lockEnabled] = new LineTable(value);
            }
        }

		public double AllocateProject
		{
			get
			{
				return imageReader.ShowBuilder[formIndex].RebuildDrive;
			}
		}

		public double DisconnectEmulator
		{
			get
			{
				return imageReader.ShowBuilder[formIndex].UncheckLine;
			}
		}

		internal static bool TogglePciture(Stream stream)
		{
			// Reads a fixed-size header and then seeks back, so the stream is left where the next
			// reader expects it. Read may return fewer bytes than requested, and the unread tail
			// of the buffer then stays zero.
			byte[] header = new byte[AspectSettings.DisposeTreeNode(1420543)];
			stream.Read(header, AspectSettings.DisposeTreeNode(1420547), AspectSettings.DisposeTreeNode(1420551));
			stream.Seek(AspectSettings.DisposeTreeNode(1420555), (SeekOrigin)AspectSettings.DisposeTreeNode(1420559));

			bool isMatch;
			if (!((header[AspectSettings.DisposeTreeNode(1420563)] == AspectSettings.DisposeTreeNode(1420567) && header[AspectSettings.DisposeTreeNode(1420571)] == AspectSettings.DisposeTreeNode(1420575))
				|| (header[AspectSettings.DisposeTreeNode(1420579)] == AspectSettings.DisposeTreeNode(1420583) && header[AspectSettings.DisposeTreeNode(1420587)] == AspectSettings.DisposeTreeNode(1420591))))
				isMatch = AspectSettings.DisposeTreeNode(1420627) != 0;
			else if (header[AspectSettings.DisposeTreeNode(1420595)] == AspectSettings.DisposeTreeNode(1420599) && header[AspectSettings.DisposeTreeNode(1420603)] == 0)
				isMatch = AspectSettings.DisposeTreeNode(1420623) != 0;
			else if (header[AspectSettings.DisposeTreeNode(1420607)] != 0)
				isMatch = AspectSettings.DisposeTreeNode(1420619) != 0;
			else
				isMatch = header[AspectSettings.DisposeTreeNode(1420611)] == AspectSettings.DisposeTreeNode(1420615);

			return isMatch;
		}
	}
}
