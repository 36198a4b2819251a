/*
 * Maps an integer selector onto a four-number array stored in the GenerateView dictionary of a
 * RegistryType subclass. The OpenStream setter reads a PdfArray under the sessionHandle key and
 * converts it to doubles. It picks two of those entries and sets their signs by the selected case.
 * It places them after two values from QueueHelper.ToggleAssistant and writes the new array under
 * the lineList key.
 */
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
    public class LineEditor : RegistryType
    {
        /// <summary>
        /// Both constructors only pass their arguments to the RegistryType base and add no state.
        /// </summary>
        public LineEditor(double keywordsID, double windowAvailable)
            : base(keywordsID, windowAvailable)
        {

        }

        internal LineEditor(ViewEditor keywordsID)
            : base(keywordsID)
        {

        }
        internal virtual int OpenStream
        {
            // The getter never reads GenerateView; it returns what QueueHelper.SearchFile yields
            // for one fixed argument.
            get
            {
                return QueueHelper.SearchFile(2644614);
            }
            set
            {
                // If this entry is not a PdfArray, the as cast yields null and IncreaseDomain
                // throws, so lineList is not written.
                double[] fullOutput = (GenerateView[AspectSettings.sessionHandle] as PdfArray).IncreaseDomain();
                double[] numArray = null;
                // Across the four branches, the third and fourth numbers come from fullOutput with
                // signs (-,-), (+,-), (+,+) and (-,+) in that order. Each non-zero case accepts
                // either of two selector values.
                if (value == 0)
                {
                        double[] lineColor1 = new double[]
            {
               QueueHelper.ToggleAssistant(2644658),
               QueueHelper.ToggleAssistant(2644670),
               -fullOutput[QueueHelper.SearchFile(2644682)],
               -fullOutput[QueueHelper.SearchFile(2644690)]
            };
                        numArray = lineColor1;
                }
                else if (value == QueueHelper.SearchFile(2644622) || value == QueueHelper.SearchFile(2644638))
                {
                        double[] lineColor2 = new double[]
            {
               QueueHelper.ToggleAssistant(2644702),
               QueueHelper.ToggleAssistant(2644714),
               fullOutput[QueueHelper.SearchFile(2644726)],
               -fullOutput[QueueHelper.SearchFile(2644734)]
            };
                        numArray = lineColor2;
                }
                else if (value == QueueHelper.SearchFile(2644626) || value == QueueHelper.SearchFile(2644642))
                {
                        double[] lineColor3 = new double[]
            {
               QueueHelper.ToggleAssistant(2644746),
               QueueHelper.ToggleAssistant(2644758),
               fullOutput[QueueHelper.SearchFile(2644770)],
               fullOutput[QueueHelper.SearchFile(2644778)]
            };
                        numArray = lineColor3;
                }
                else if (value == QueueHelper.SearchFile(2644630) || value == QueueHelper.SearchFile(2644646))
                {
                        double[] lineColor4 = new double[]
            {
               QueueHelper.ToggleAssistant(2644790),
               QueueHelper.ToggleAssistant(2644802),
               -fullOutput[QueueHelper.SearchFile(2644814)],
               fullOutput[QueueHelper.SearchFile(2644822)]
            };
                        numArray = lineColor4;
                }
                // When the value matches none of the branches, numArray is still null here and the
                // line entry is replaced with a PdfArray built from null.
                GenerateView[AspectSettings.lineList] = new PdfArray(numArray);
            }
        }
    }
}
