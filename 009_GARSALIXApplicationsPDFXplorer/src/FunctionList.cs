/*
 * Builds a SymbolDictionary. When created fresh, it fills the inherited BuildAssistant dictionary
 * with one object and two numeric arrays under keys from AspectSettings, then sets its category
 * and calls FormatRegistry. When built from an existing dictionary, it only sets the category.
 */
using System.Xml;
using System.Windows.Forms;

using ActiproSoftware.SyntaxEditor;

namespace GARSALIX.Applications.PDFXplorer
{
	public class FunctionList : SymbolDictionary
	{
		public FunctionList()
			: base()
		{
			BuildAssistant[AspectSettings.logDisposed] = (PdfObject)AspectSettings.rootTimer;

			// firstList and secondList both refer to BuildAssistant, so both arrays go into the
			// same dictionary under different keys.
			PdfDictionary firstList = BuildAssistant;
			GroupEditor firstKey = AspectSettings.versionInitialized;
			// The array length and each index come from SearchFile, so an index at or past that
			// length throws IndexOutOfRangeException.
			double[] firstValues = new double[QueueHelper.SearchFile(2650226)];
			firstValues[QueueHelper.SearchFile(2650230)] = QueueHelper.ToggleAssistant(2650234);
			firstValues[QueueHelper.SearchFile(2650242)] = QueueHelper.ToggleAssistant(2650246);
			firstList[firstKey] = (PdfObject)new PdfArray(firstValues);

			PdfDictionary secondList = BuildAssistant;
			GroupEditor secondKey = AspectSettings.namesCache;
			double[] secondValues = new double[QueueHelper.SearchFile(2650254)];
			secondValues[QueueHelper.SearchFile(2650258)] = QueueHelper.ToggleAssistant(2650262);
			secondList[secondKey] = (PdfObject)new PdfArray(secondValues);

			category = (VectorToken)QueueHelper.SearchFile(2650270);
			FormatRegistry(QueueHelper.SearchFile(2650274) != 0);
		}

		internal FunctionList(PdfDictionary symbolsElement) : 
				base(symbolsElement)
		{
			category = (VectorToken)QueueHelper.SearchFile(2650278);
		}
	
		/// <summary>
		/// Writes only the KEYWORDS start tag and returns true when SearchFile gives a nonzero
		/// value.
		/// </summary>
		protected override bool UnregisterTemplate(System.Xml.XmlWriter writer)
		{
			writer.WriteStartElement("KEYWORDS");
			return QueueHelper.SearchFile(2650222) != 0;
		}
	}
}
