/*
 * Abstract wrapper around a PdfDictionary, either one passed in or a new ReferenceManager. It
 * exposes double-array entries through properties that convert to and from PdfArray. ExitProject
 * chooses the concrete subclass from an integer stored in the dictionary.
 */
using System;
namespace GARSALIX.Applications.PDFXplorer
{
	public abstract class VectorDictionary
	{
		private PdfDictionary keywordsID;

		internal VectorDictionary(PdfDictionary keywordsID)
		{
			this.keywordsID = keywordsID;
		}
		
		public VectorDictionary()
		{
			keywordsID = new ReferenceManager();
		}
		
		internal PdfDictionary IncreaseXmlFile {
			get {
				return keywordsID;
			}
			set {
				keywordsID = value;
			}
		}
		
		/// <summary>
		/// ListActivity length divided by a constant, or a constant when the entry is absent.
		/// </summary>
		internal int OpenNetwork {
			get {
				return ((ListActivity != null))?(ListActivity.Length / QueueHelper.SearchFile(14705)):QueueHelper.SearchFile(14701);
			}
		}

		internal virtual int ToggleAssistant {
			get {
				// Same scheme applied to AttachView. DockingPaneResolver overrides this to fall
				// back on its own arrays.
				return ((AttachView != null))?(AttachView.Length / QueueHelper.SearchFile(14713)):QueueHelper.SearchFile(14709);
			}
		}
		
		public double[] ListActivity {
			get {
				double[] result = null;
				PdfArray gdkWindowByPath = IncreaseXmlFile[AspectSettings.colorSet] as PdfArray;
				if (gdkWindowByPath != null)
				{
					result = gdkWindowByPath.IncreaseDomain();
				}
				return result;
			}

			set {
				// Unlike AttachView, this setter refuses null instead of clearing the entry.
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(26093));
				}
				IncreaseXmlFile[AspectSettings.colorSet] = (PdfObject)new PdfArray(value);
			}
		}

		public double[] AttachView {
			get {
				double[] result = null;
				PdfArray gdkWindowByPath = IncreaseXmlFile[AspectSettings.pathInstance] as PdfArray;
				if (gdkWindowByPath != null)
				{
					result = gdkWindowByPath.IncreaseDomain();
				}
				return result;
			}

			set {
				if (value != null)
				{
					IncreaseXmlFile[AspectSettings.pathInstance] = (PdfObject)new PdfArray(value);
				}
				else
				{
					IncreaseXmlFile[AspectSettings.pathInstance] = (PdfObject)null;
				}
			}
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public static VectorDictionary ExitProject(PdfDictionary keywordsID)
		{
			VectorDictionary result = null;
			// Reads an integer entry with a default. Any value other than 0, 2, 3 or 4 leaves the
			// result null, and callers such as PackageLoader then store that null.
			int num = keywordsID.ToggleMemory(LineManager.ExtractControl(26106), QueueHelper.SearchFile(14717));
			switch (num)
			{
			case 0:
				result = new GroupFactory(keywordsID);
				break;
			case 2:
				result = new DockingPaneResolver(keywordsID);
				break;
			case 3:
				result = new OutlineList(keywordsID);
				break;
			case 4:
				result = new PackageOptions(keywordsID);
				break;
			}
			return result;
		}
		
		internal virtual void DeleteDomain(BitmapInvoker keywordsID)
		{
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public virtual double[] BuildFile(double[] keywordsID)
		{
			return null;
		}
	}
}
