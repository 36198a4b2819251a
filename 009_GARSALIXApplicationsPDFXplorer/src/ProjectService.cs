/*
 * Adapts a SymbolConverter, built from a string and an OptionsTree, to the ActivatorSet members.
 * ToggleAssistant exposes its text, DeleteDomain exposes its measured size, and LoadOutline
 * forwards writing to it.
 */
using System;
using System.IO;
#region GARSALIX.Applications.PDFXplorer -> ProjectService
namespace GARSALIX.Applications.PDFXplorer 
{
	class ProjectService : ActivatorSet
	{
		#region Field
		private SymbolConverter previousLock;
		#endregion

		#region Constructor
		internal ProjectService(string keywordsID, OptionsTree windowAvailable, IconCollection firstCategory) : base(firstCategory)
		{
			this.previousLock = new SymbolConverter(keywordsID, windowAvailable); 
		}
		#endregion

		#region Properties
		public override string ToggleAssistant
		{
			get
			{
				return this.previousLock.ResolvePane;
			}
		}

		internal override double DeleteDomain
		{
			get
			{
				// TrimEnd receives an array holding only '\0' characters, so trailing '\0'
				// characters are stripped before measuring. If the array were empty, TrimEnd would
				// strip white space instead.
				return this.previousLock.OpenOutline.DisconnectBitmap(this.previousLock.ResolvePane.TrimEnd(new char[QueueHelper.SearchFile(1437166)]));
			}
		}
		#endregion

		#region Methods
		internal override void LoadOutline(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, double lastHandler)
		{ 
			bool flag = this.previousLock.IncreaseXmlFile(keywordsID, windowAvailable, firstCategory, lastHandler);
		}
		#endregion
	}
}
#endregion
