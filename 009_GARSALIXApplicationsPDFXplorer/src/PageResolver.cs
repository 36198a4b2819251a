/*
 * Wraps a PDF dictionary in a typed resolver object and sets up a wrapper for its child entries.
 * OpenNetwork reads one string entry from the dictionary and picks a subclass by comparing that
 * value against a fixed series of looked-up strings, falling back to a plain PageResolver. Each
 * constructor records the new instance in a map from dictionary to wrapper. It then turns a lone
 * child dictionary under the wrapperSet key into an array and hands that array, together with the
 * same map, to GroupStream. The IncreaseXmlFile setter writes the child collection back into the
 * dictionary so that the dictionary and the wrapper stay in step.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{		
	public class PageResolver
	{
		/// <summary>
		/// Both shorter constructors chain to the three-argument one, supplying an empty
		/// PdfDictionary or a fresh map.
		/// </summary>
		protected PageResolver (DriveStack keywordsID)
			: this(keywordsID, new PdfDictionary ()) {}

		protected PageResolver (DriveStack keywordsID, PdfDictionary windowAvailable)
			: this(keywordsID, windowAvailable, new Dictionary<PdfDictionary, PageResolver>()) {}

		protected PageResolver (DriveStack keywordsID, PdfDictionary windowAvailable, Dictionary<PdfDictionary, PageResolver> firstCategory)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			// The instance is registered before GroupStream is built, and GroupStream receives
			// this same map.
			firstCategory[windowAvailable] = this;
			
			// The child entry may be an array, a single dictionary, or absent; a single dictionary
			// is replaced in windowAvailable by a new PdfArray built from it through
			// CheckDeployment.
			PdfArray thememanager = windowAvailable[AspectSettings.wrapperSet] as PdfArray;
			if (thememanager == null) {
				PdfDictionary container = windowAvailable[AspectSettings.wrapperSet] as PdfDictionary;
				if (container != null) {
					thememanager = new PdfArray();
					thememanager.CheckDeployment (container);
					windowAvailable[AspectSettings.wrapperSet] = thememanager;
				}
			}

			// With no child entry at all, firstCategory stays null.
			if (thememanager != null) {
				this.firstCategory = new GroupStream (thememanager, firstCategory);
			}
		}

		public static PageResolver OpenNetwork (PdfDictionary keywordsID)		=>	OpenNetwork (keywordsID, new Dictionary<PdfDictionary, PageResolver> ());

		/// <summary>
		/// A null dictionary returns null; passing a map lets several calls share one registry.
		/// </summary>
		public static PageResolver OpenNetwork (PdfDictionary keywordsID, Dictionary<PdfDictionary, PageResolver> windowAvailable) {
			PageResolver first = null;

			if (keywordsID != null) {
				// The empty-string default is what comes back when the entry is missing.
				string containers = keywordsID.BuildEmulator (LineManager.ExtractControl(2474), "");
				if (containers == LineManager.ExtractControl(340787)) {
					first = new ActionSite (keywordsID, windowAvailable);
				}
				else if (containers == LineManager.ExtractControl(340798)) {
					first = new BuilderQueue(keywordsID, windowAvailable);
				}
				else if (containers == LineManager.ExtractControl(23771)) {
					first = new StoreFactory(keywordsID, windowAvailable);					
				}
				else if (containers == LineManager.ExtractControl(340811)) {
					first = new ProcessSettings (keywordsID, windowAvailable);										
				}
				else if (containers == LineManager.ExtractControl(23856)) {
					first = new MenuItemTable(keywordsID, windowAvailable);
				}
				else if (containers == LineManager.ExtractControl(340820)) {
					first = new FormOptions (keywordsID, windowAvailable);
				}
				
				else if (containers == LineManager.ExtractControl(23812)) {
					first = new DirectoryInvoker(keywordsID, windowAvailable);
				}
				else if (containers == LineManager.ExtractControl(340843)) {
					first = new AspectEventArgs (keywordsID, windowAvailable);
				}
				else if (containers == LineManager.ExtractControl(340854)) {
					first = new DriveToken (keywordsID, windowAvailable);
				}
				else if (containers == LineManager.ExtractControl(340867)) {
					first = new ProcessSet (keywordsID, windowAvailable);
				}
				else if (containers == LineManager.ExtractControl(340890)) {
					first = new PluginInvoker (keywordsID, windowAvailable);
				}
				else {
					// Any value that no branch matches gets a base PageResolver, whose DriveStack
					// is looked up through QueueHelper.SearchFile.
					first = new PageResolver ((DriveStack)QueueHelper.SearchFile(48397), keywordsID, windowAvailable);
				}
            }
            return first;
		}
		
		public DriveStack LoadOutline
		{
			get { return keywordsID; }
		}

		public PdfDictionary ToggleBitmap
		{
			get { return windowAvailable; }
		}
		
		public GroupStream IncreaseXmlFile
		{
			get { return firstCategory; }
			set {
				// A non-null value stores its ExtractControl array under wrapperSet; a null value
				// stores null there.
				if (value != null) {
					windowAvailable [AspectSettings.wrapperSet] = value.ExtractControl;
				}
				else {
					windowAvailable [AspectSettings.wrapperSet] = null;
				}
				firstCategory = value;
			}
		}

		protected DriveStack keywordsID;
		private PdfDictionary windowAvailable;
		private GroupStream firstCategory;
	}
}
