using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public partial class AssistantHelper
	{
		#region Members

		private DriveInvoker keywordsID;
		private BitReader windowAvailable;

		private int firstCategory = 0;
		private int lastHandler;
		private int previousLock;
		private int uriSet;
		private int urlCollection;
		private int urlLength;

		#endregion

		#region Constructors

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public AssistantHelper(PdfDictionary keywordsID) : this(keywordsID, QueueHelper.SearchFile(1856788) == 0 ? false : true)
		{}
		
		/// <summary>
		/// Constructor
		/// </summary>
		internal AssistantHelper(PdfDictionary keywordsID, bool windowAvailable)
		{
			// The starting value is read before LoadOutline runs, because LoadOutline copies it
			// into the settings object.
			firstCategory = QueueHelper.SearchFile(1856792);
			LoadOutline(keywordsID, windowAvailable);
		}

		#endregion

		#region Properties - Internal

		/// <summary>
		/// Setting this also updates OpenNetwork on the settings object, so both hold the same
		/// value.
		/// </summary>
		internal int DeployEditor
		{
			get { return firstCategory; }
			set 
			{ 
				firstCategory = value; 
				this.keywordsID.OpenNetwork = firstCategory;
			}
		}

		#endregion

		#region Methods - Internal

		/// <summary>
		/// Sets up output.
		/// </summary>
		internal void LoadOutline
			(
			PdfDictionary keywordsID,
			bool windowAvailable
			)
		{
			// The settings object is created once and then reused, so calling this again
			// overwrites its values without replacing the table array.
			if (this.keywordsID == null)
			{
				this.keywordsID = new DriveInvoker();
			}
			// Each setting is read from QueueHelper by key rather than written as a literal, so
			// the effective values are known only at run time.
			this.keywordsID.ToggleBitmap = (QueueHelper.SearchFile(1856572) == 0) ? false : true;
			// With a source list the value comes from its lookup, with the QueueHelper value as
			// the fallback argument; with null the QueueHelper value is used directly.
			this.keywordsID.IncreaseXmlFile =
				(keywordsID != null)
				? keywordsID.ToggleMemory(LineManager.ExtractControl(500983), QueueHelper.SearchFile(1856580))
				: QueueHelper.SearchFile(1856576);
			// The first band of table entries gets its own index in both byte fields, so these
			// entries map to themselves; the casts keep only the low eight bits of the index.
			for (int loop = QueueHelper.SearchFile(1856584); loop < QueueHelper.SearchFile(1856600); loop += QueueHelper.SearchFile(1856596))
			{
				this.keywordsID.CheckBookmark[loop].BuildFile = (byte)loop;
				this.keywordsID.CheckBookmark[loop].DeleteDomain = (byte)loop;
				this.keywordsID.CheckBookmark[loop].ToggleAssistant = (ushort)QueueHelper.SearchFile(1856588);
				this.keywordsID.CheckBookmark[loop].ToggleDialog = QueueHelper.SearchFile(1856592);
			}
			// Entries from the second start index to the end of the table all get the same
			// constant values, overwriting any entries the first loop shared with this range.
			for (int loop = QueueHelper.SearchFile(1856604); loop < this.keywordsID.CheckBookmark.Length; loop += QueueHelper.SearchFile(1856624))
			{
				this.keywordsID.CheckBookmark[loop].BuildFile = (byte)QueueHelper.SearchFile(1856608);
				this.keywordsID.CheckBookmark[loop].DeleteDomain = (byte)QueueHelper.SearchFile(1856612);
				this.keywordsID.CheckBookmark[loop].ToggleAssistant = (ushort)QueueHelper.SearchFile(1856616);
				this.keywordsID.CheckBookmark[loop].ToggleDialog = QueueHelper.SearchFile(1856620);
			}
			// The setter of DeployEditor also writes this field, so the stored value and the
			// settings object stay in step when it changes later.
			this.keywordsID.OpenNetwork = firstCategory;
			this.keywordsID.ListActivity = QueueHelper.SearchFile(1856628);
			this.keywordsID.ExitProject = QueueHelper.SearchFile(1856632);
			this.keywordsID.AttachView = QueueHelper.SearchFile(1856636);
			// The flag picks the concrete output type, either ControlManager or the base
			// BitReader, for the lifetime of this helper.
			if (windowAvailable)
			{
				this.windowAvailable = new ControlManager();
			}
			else
			{
				this.windowAvailable = new BitReader();
			}
		}

		internal void ToggleBitmap()
		{
			keywordsID.ToggleBitmap = (QueueHelper.SearchFile(1856640) == 0)
				? false : true;
		}

		/// <summary>
		/// Resets the coder to its initial state.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void IncreaseXmlFile()
		{
			// Copies the current settings into the working fields, so a compression run uses the
			// values in effect when it starts, even if settings change during the run.
			lastHandler = this.keywordsID.OpenNetwork;
			previousLock = this.keywordsID.ListActivity;
			uriSet = this.keywordsID.AttachView;
			urlCollection = this.keywordsID.ExitProject;
			urlLength = QueueHelper.SearchFile(1856644);
		}
	  
		/// <summary>
		/// Compresses the specified stream.
		/// </summary>
		/// <param name="keywordsID">The input stream.</param>
		/// <returns>The compressed stream.</returns>
		internal BitmapEventArgs OpenNetwork(Stream keywordsID)
		{
			// The working state is reset before every run, so successive calls do not carry state
			// from the previous stream.
			IncreaseXmlFile();

			BitmapEventArgs compressedStream = new BitmapEventArgs();
			ListActivity(keywordsID, compressedStream);

			// The result is repositioned after writing so the caller can read it from the
			// configured offset without seeking again.
			compressedStream.Position = (long)QueueHelper.SearchFile(1856648);
			return compressedStream;
		}

		/// <summary>
		/// Compresses the input stream into the output stream.
		/// </summary>
		/// <param name="keywordsID">The input stream.</param>
		/// <param name="windowAvailable">The output stream.</param>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void ListActivity(Stream keywordsID, Stream windowAvailable)
		{
			// Create work buffers.
			byte[] rawChunk = new byte [QueueHelper.SearchFile(1856768)];

			// Setup the output coder.
			LzwOutputBuffer bitCoder =
				new LzwOutputBuffer(windowAvailable);
			// The coder writes through the bit serializer into the caller's output stream; nothing
			// is written until data is appended.
			XmlFileCollection outCoder =
				new XmlFileCollection(bitCoder, "");

			// Prepare for encoding.
			bool flushed = outCoder.AllocateTemplate();
			// The return values of these preparation calls are kept but never checked, so a failed
			// preparation does not stop the loop.
			bool unlocked = outCoder.DeleteEditor();

			// Grab the first raw chunk.
			int x = keywordsID.Read(rawChunk, QueueHelper.SearchFile(1856772), rawChunk.Length);
			// Stream.Read returns zero at end of input, so the loop stops on the first empty read;
			// a short read is still appended with its actual length.
			while (x > QueueHelper.SearchFile(1856784))
			{
				// Append the raw data to the compressed file.
				bool hr = outCoder.JoinEmulator(rawChunk, QueueHelper.SearchFile(1856776), x);

				// Attempt to grab the next raw chunk.
				x = keywordsID.Read(rawChunk, QueueHelper.SearchFile(1856780), rawChunk.Length);
			}

			// Write out the buffered data immediately.
			outCoder.CopyProcess();
		}
		#endregion
	}
}
