/*
 * Evaluates a one-input function stored in a PDF dictionary. BuildFile limits the input using
 * ListActivity, raises it to the ToggleBitmap power and blends each element between DeployEditor
 * and LoadOutline, then optionally limits each result using AttachView. The properties read and
 * write dictionary entries directly, so getters return fresh arrays and missing entries come back
 * as null. Each constructor except the wrapping one writes a number under
 * AspectSettings.rootAddress.
 */
using System;
namespace GARSALIX.Applications.PDFXplorer
{
	public class DockingPaneResolver : VectorDictionary
	{
		
		/// <summary>
		/// Wraps an existing dictionary and writes nothing to it; VectorDictionary.ExitProject uses
		/// this when reading.
		/// </summary>
		internal DockingPaneResolver(PdfDictionary keywordsID) : base(keywordsID)
		{
		}
		
		
		public DockingPaneResolver() : base()
		{
			((VectorDictionary)this).IncreaseXmlFile[AspectSettings.rootAddress] = (PdfObject)new PdfNumber(QueueHelper.ToggleAssistant(14580));
		}
		
		/// <summary>
		/// The bool value is never read. The body fills ListActivity, AttachView and the exponent,
		/// sets DeployEditor to a zero array, and then replaces the rootAddress number that this()
		/// wrote.
		/// </summary>
		internal DockingPaneResolver(bool keywordsID) : this()
		{
			double[] b = new double[QueueHelper.SearchFile(14588)];
			b[QueueHelper.SearchFile(14592)] = QueueHelper.ToggleAssistant(14596);
			ListActivity = b;
			double[] a = new double[QueueHelper.SearchFile(14604)];
			QueueHelper.BuildFile(a, 14608);
			AttachView = a;
			ToggleBitmap = QueueHelper.ToggleAssistant(14673);
			DeployEditor = new double[QueueHelper.SearchFile(14681)];
			((VectorDictionary)this).IncreaseXmlFile[AspectSettings.rootAddress] = (PdfObject)new PdfNumber(QueueHelper.ToggleAssistant(14685));
		}
		
		
		/// <summary>
		/// Chains to the base constructor, so it starts from a new ReferenceManager. Passing null
		/// for either array removes that entry through the setter, and the int becomes the double
		/// exponent.
		/// </summary>
		public DockingPaneResolver(double[] keywordsID, double[] windowAvailable, int firstCategory)
		{
			DeployEditor = keywordsID;
			LoadOutline = windowAvailable;
			ToggleBitmap = firstCategory;
			((VectorDictionary)this).IncreaseXmlFile[AspectSettings.rootAddress] = (PdfObject)new PdfNumber(QueueHelper.ToggleAssistant(14693));
		}
		
		
		
		
		public double[] DeployEditor {
			get {
				// Returns null when the entry is missing or is not a PdfArray, so callers must
				// handle null.
				double[] result = null;
				PdfArray gdkWindowByPath = ((VectorDictionary)this).IncreaseXmlFile[AspectSettings.syncObjectInitialized] as PdfArray;
				if (gdkWindowByPath != null)
				{
					result = gdkWindowByPath.IncreaseDomain();
				}
				return result;
			}

			set {
				if (value != null)
				{
					((VectorDictionary)this).IncreaseXmlFile[AspectSettings.syncObjectInitialized] = (PdfObject)new PdfArray(value);
				}
				else
				{
					((VectorDictionary)this).IncreaseXmlFile[AspectSettings.syncObjectInitialized] = (PdfObject)null;
				}
			}
		}
		
		public double[] LoadOutline {
			get {
				double[] result = null;
				PdfArray gdkWindowByPath = ((VectorDictionary)this).IncreaseXmlFile[AspectSettings.reasonSet] as PdfArray;
				if (gdkWindowByPath != null)
				{
					result = gdkWindowByPath.IncreaseDomain();
				}
				return result;
			}

			set {
				if (value != null)
				{
					((VectorDictionary)this).IncreaseXmlFile[AspectSettings.reasonSet] = (PdfObject)new PdfArray(value);
				}
				else
				{
					((VectorDictionary)this).IncreaseXmlFile[AspectSettings.reasonSet] = (PdfObject)null;
				}
			}
		}
		
		public double ToggleBitmap {
			get {
				return ((VectorDictionary)this).IncreaseXmlFile.EnableSelection(LineManager.ExtractControl(16753), QueueHelper.ToggleAssistant(14496));
			}

			set {
				((VectorDictionary)this).IncreaseXmlFile[AspectSettings.containerDisposed] = (PdfObject)new PdfNumber(value);
			}
		}

		/// <summary>
		/// Only when the base count equals the constant checked here does the length come from
		/// DeployEditor, then LoadOutline, then another constant, in that order.
		/// </summary>
		internal override int ToggleAssistant {
			get {
				int num = base.ToggleAssistant;
				if (num == QueueHelper.SearchFile(14504))
				{
					double[] otherImage = DeployEditor;
					if (otherImage != null)
					{
						num = otherImage.Length;
					}
					else
					{
						double[] windowAvailable = LoadOutline;
						if (windowAvailable != null)
						{
							num = windowAvailable.Length;
						}
						else
						{
							num = QueueHelper.SearchFile(14508);
						}
					}
				}
				return num;
			}
		}
		
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override double[] BuildFile(double[] keywordsID)
		{
			// Missing DeployEditor or LoadOutline arrays are replaced by zero arrays of this
			// length, so the loop below never reads null.
			int length = ToggleAssistant;
			double[] array = DeployEditor;
			if (array == null)
			{
				array = new double[length];
			}
			double[] array2 = LoadOutline;
			if (array2 == null)
			{
				array2 = new double[length];
			}
			double[] cachedWindowBounds = AttachView;
			double[] gdkWindowByPath = ListActivity;
			double firstCategory = ToggleBitmap;
			// Limits the first input: above one ListActivity entry it takes one bound, below
			// another it takes another bound, otherwise it stays unchanged.
			double binarysearchfunc = keywordsID[QueueHelper.SearchFile(14512)] > gdkWindowByPath[QueueHelper.SearchFile(14516)] ? gdkWindowByPath[QueueHelper.SearchFile(14536)] : keywordsID[QueueHelper.SearchFile(14520)] < gdkWindowByPath[QueueHelper.SearchFile(14524)] ? gdkWindowByPath[QueueHelper.SearchFile(14532)] : keywordsID[QueueHelper.SearchFile(14528)];
			double num = Math.Pow(binarysearchfunc, firstCategory);
			double[] array3 = new double[length];
			for (int i = QueueHelper.SearchFile(14540); i < length; i += QueueHelper.SearchFile(14544))
			{
				// Example: start 2, end 10 and a factor of 0.25 give 2 + 0.25 × 8 = 4.
				array3[i] = array[i] + num * (array2[i] - array[i]);
			}
			// Without AttachView the blended values are returned unlimited. With it, each element
			// j is limited using AttachView entries at offsets computed from j.
			if (cachedWindowBounds != null)
			{
				for (int j = QueueHelper.SearchFile(14548); j < length; j += QueueHelper.SearchFile(14576))
				{
					array3[j] = array3[j] > cachedWindowBounds[QueueHelper.SearchFile(14552) * j + QueueHelper.SearchFile(14556)] ? cachedWindowBounds[QueueHelper.SearchFile(14568) * j + QueueHelper.SearchFile(14572)] : array3[j] < cachedWindowBounds[QueueHelper.SearchFile(14560) * j] ? cachedWindowBounds[QueueHelper.SearchFile(14564) * j] : array3[j];
				}
			}
			return array3;
		}
	}
}
