using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A run of text on a page (item kind windowAvailable): the text operators of FormSet hand it to
	/// the view builder (ControlQueue.JoinTextFile/FindDialog/CheckDeployment/ChangeResource), ImageLayout
	/// maps its points and FileService lists it. Written from those callers.
	/// </summary>
	public class PageTextToken : ComponentConverter
	{
		internal PageTextToken(DiskDesigner keywordsID, string windowAvailable, PdfDictionary firstCategory)
			: base(NetworkInvoker.windowAvailable)
		{
			AttachProcess = keywordsID;
			SaveSymbol = windowAvailable;
			JoinTextFile = firstCategory;
		}

		/// <summary>The run's text data: its words, corners and paints.</summary>
		public DiskDesigner AttachProcess { get; private set; }

		/// <summary>The name of the font resource the run is shown in.</summary>
		public string SaveSymbol { get; private set; }

		/// <summary>The font dictionary.</summary>
		public PdfDictionary JoinTextFile { get; private set; }

		protected override IEnumerable<PartitionCollection> Points()
		{
			return AttachProcess.SortEmulator;
		}
	}

	/// <summary>
	/// A shading painted on a page (item kind previousLock): its resource name and the shading.
	/// Written from FileService.
	/// </summary>
	public class FileContext : ComponentConverter
	{
		internal FileContext(string keywordsID, StreamCollection windowAvailable)
			: base(NetworkInvoker.previousLock)
		{
			AllocateTemplate = keywordsID;
			ReplaceFunction = windowAvailable;
		}

		/// <summary>The shading's resource name.</summary>
		public string AllocateTemplate { get; private set; }

		/// <summary>The shading.</summary>
		public StreamCollection ReplaceFunction { get; private set; }

		protected override IEnumerable<PartitionCollection> Points()
		{
			return new PartitionCollection[0];
		}
	}

	/// <summary>The marked content an item lies in: ListActivity is its tag, "" outside any.
	/// Written from FileService.</summary>
	public class MarkedContentScope
	{
		public string ListActivity { get; internal set; } = "";
	}
}
