using System;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>The text writer's steps that no file shows: they throw.</summary>
	public partial class DirectoryStream
	{
		/// <summary>Single-line text show with the unpacked scope and layout values.</summary>
		internal void UncheckTextFile(String keywordsID, OptionsTree windowAvailable, MenuItemInfo firstCategory, PathLoader lastHandler, Double previousLock, Double uriSet, Double urlCollection, ActivityEventArgs urlLength, TemplateContext managerCache, NodeQueue nextUrl, ConnectionContext activeWrapper)
		{
			throw new NotSupportedException("DirectoryStream: the single-line text writer is in no file.");
		}

		/// <summary>Multi-line text show (the other route of UncheckTextFile).</summary>
		private void AllocateNode(String keywordsID, EditorScope windowAvailable, DriveTable firstCategory, ConnectionContext lastHandler)
		{
			throw new NotSupportedException("DirectoryStream: the multi-line text writer is in no file.");
		}

		/// <summary>Text layer of a text block.</summary>
		private void DisconnectBitmap(ImageType keywordsID, Int32 windowAvailable, Double firstCategory)
		{
			throw new NotSupportedException("DirectoryStream: the text layer writer of a text block is in no file.");
		}

		/// <summary>Decoration layer of a text block.</summary>
		private void ExitDevice(ImageType keywordsID, Int32 windowAvailable)
		{
			throw new NotSupportedException("DirectoryStream: the decoration writer of a text block is in no file.");
		}
	}
}
