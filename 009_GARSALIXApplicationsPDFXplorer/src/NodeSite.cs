/*
 * Wraps one PdfDictionary and converts between its entries and typed values. Two array entries
 * each encode a ConditionContext as a leading idToken plus three numbers. The getters scale and
 * offset those numbers back into bytes, and the setters produce them by division. One string entry
 * maps to a SymbolContext by comparison against a fixed list of names. Two numeric entries are
 * clamped into a range before being stored.
 */
using System.Windows.Forms;


namespace GARSALIX.Applications.PDFXplorer
{
    #region Node Container
    public class NodeSite
    {
        private PdfDictionary keywordsID;

        /// <summary>
        /// Starts a ReferenceManager dictionary with dataCount set to activeContainer and a
        /// logDisposed name built from the same string the ToggleDialog getter checks first.
        /// userDataList and pathHeader get looked-up starting numbers.
        /// </summary>
        public NodeSite()
        {
            keywordsID = new ReferenceManager();
            keywordsID[AspectSettings.dataCount] = AspectSettings.activeContainer;
            keywordsID[AspectSettings.logDisposed] = AspectSettings.HideOutline(LineManager.ExtractControl(626593));
            keywordsID[AspectSettings.userDataList] = new PdfNumber(QueueHelper.ToggleAssistant(2643758));
            keywordsID[AspectSettings.pathHeader] = new PdfNumber(QueueHelper.ToggleAssistant(2643766));
        }

        /// <summary>
        /// Adopts an existing dictionary as is; nothing is checked or filled in.
        /// </summary>
        internal NodeSite(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// The setter swaps the backing dictionary, so all later reads and writes act on the new
        /// one.
        /// </summary>
        internal PdfDictionary ExtractControl
        {
            get
            {
                return keywordsID;
            }
            set
            {
                keywordsID = value;
            }
        }

        /// <summary>
        /// Returns null unless nextManager is an array of exactly the looked-up length. Each of the
        /// three bytes is an element read by OrderTreeNode at a looked-up index, multiplied by a
        /// looked-up factor and increased by a looked-up offset. The cast to byte drops any
        /// fraction. The bytes go to the ConditionContext constructor in the order a, r, g.
        /// </summary>
        public ConditionContext SearchFile
        {
            get
            {
                ConditionContext result = null;
                PdfArray rc1 = keywordsID[AspectSettings.nextManager] as PdfArray;
                if (rc1 != null && rc1.JoinTextFile == QueueHelper.SearchFile(2643430))
                {
                    byte a = (byte)(rc1.OrderTreeNode(QueueHelper.SearchFile(2643438)) * QueueHelper.ToggleAssistant(2643442) + QueueHelper.ToggleAssistant(2643450));
                    byte r = (byte)(rc1.OrderTreeNode(QueueHelper.SearchFile(2643458)) * QueueHelper.ToggleAssistant(2643462) + QueueHelper.ToggleAssistant(2643470));
                    byte g = (byte)(rc1.OrderTreeNode(QueueHelper.SearchFile(2643478)) * QueueHelper.ToggleAssistant(2643482) + QueueHelper.ToggleAssistant(2643490));
                    result = new ConditionContext(a, r, g);
                }
                return result;
            }
            set
            {
                // Builds a fresh array with idToken first, then CleanToolbar, EnableWindow and
                // DisconnectBitmap, each divided by its own looked-up divisor. The array replaces
                // nextManager, and null clears the entry.
                if (value != null)
                {
                    PdfArray rc1 = new PdfArray();
                    rc1.CheckDeployment(AspectSettings.idToken);
                    rc1.CheckDeployment(new PdfNumber(value.CleanToolbar / QueueHelper.ToggleAssistant(2643498)));
                    rc1.CheckDeployment(new PdfNumber(value.EnableWindow / QueueHelper.ToggleAssistant(2643506)));
                    rc1.CheckDeployment(new PdfNumber(value.DisconnectBitmap / QueueHelper.ToggleAssistant(2643514)));
                    keywordsID[AspectSettings.nextManager] = rc1;
                }
                else
                {
                    keywordsID[AspectSettings.nextManager] = null;
                }
            }
        }

        /// <summary>
        /// Same encoding as SearchFile, but stored under propStoreHeader with its own looked-up
        /// length, indices, factors, offsets and divisors, so the two entries can be scaled
        /// differently.
        /// </summary>
        public ConditionContext RebuildToolbar
        {
            get
            {
                ConditionContext result = null;
                PdfArray rc1 = keywordsID[AspectSettings.propStoreHeader] as PdfArray;
                if (rc1 != null && rc1.JoinTextFile == QueueHelper.SearchFile(2643522))
                {
                    byte a = (byte)(rc1.OrderTreeNode(QueueHelper.SearchFile(2643530)) * QueueHelper.ToggleAssistant(2643534) + QueueHelper.ToggleAssistant(2643542));
                    byte r = (byte)(rc1.OrderTreeNode(QueueHelper.SearchFile(2643550)) * QueueHelper.ToggleAssistant(2643554) + QueueHelper.ToggleAssistant(2643562));
                    byte g = (byte)(rc1.OrderTreeNode(QueueHelper.SearchFile(2643570)) * QueueHelper.ToggleAssistant(2643574) + QueueHelper.ToggleAssistant(2643582));
                    result = new ConditionContext(a, r, g);
                }
                return result;
            }
            set
            {
                if (value != null)
                {
                    PdfArray rc1 = new PdfArray();
                    rc1.CheckDeployment(AspectSettings.idToken);
                    rc1.CheckDeployment(new PdfNumber(value.CleanToolbar / QueueHelper.ToggleAssistant(2643590)));
                    rc1.CheckDeployment(new PdfNumber(value.EnableWindow / QueueHelper.ToggleAssistant(2643598)));
                    rc1.CheckDeployment(new PdfNumber(value.DisconnectBitmap / QueueHelper.ToggleAssistant(2643606)));
                    keywordsID[AspectSettings.propStoreHeader] = rc1;
                }
                else
                {
                    keywordsID[AspectSettings.propStoreHeader] = null;
                }
            }
        }

        /// <summary>
        /// The second argument to BuildEmulator is the same string as the first comparison. The
        /// text is then checked against fifteen names with ordinal, case-sensitive string equality.
        /// Text matching none of them leaves the initial looked-up result.
        /// </summary>
        public SymbolContext ToggleDialog
        {
            get
            {
                SymbolContext result = (SymbolContext)QueueHelper.SearchFile(2643614);
                string ga = keywordsID.BuildEmulator(LineManager.ExtractControl(2322), LineManager.ExtractControl(626593));
                if (ga == LineManager.ExtractControl(626593))
                    result = (SymbolContext)QueueHelper.SearchFile(2643618);
                else if (ga == LineManager.ExtractControl(626606))
                    result = (SymbolContext)QueueHelper.SearchFile(2643622);
                else if (ga == LineManager.ExtractControl(505141))
                    result = (SymbolContext)QueueHelper.SearchFile(2643626);
                else if (ga == LineManager.ExtractControl(626637))
                    result = (SymbolContext)QueueHelper.SearchFile(2643630);
                else if (ga == LineManager.ExtractControl(626680))
                    result = (SymbolContext)QueueHelper.SearchFile(2643634);
                else if (ga == LineManager.ExtractControl(626705))
                    result = (SymbolContext)QueueHelper.SearchFile(2643638);
                else if (ga == LineManager.ExtractControl(626752))
                    result = (SymbolContext)QueueHelper.SearchFile(2643642);
                else if (ga == LineManager.ExtractControl(626813))
                    result = (SymbolContext)QueueHelper.SearchFile(2643646);
                else if (ga == LineManager.ExtractControl(626834))
                    result = (SymbolContext)QueueHelper.SearchFile(2643650);
                else if (ga == LineManager.ExtractControl(626867))
                    result = (SymbolContext)QueueHelper.SearchFile(2643654);
                else if (ga == LineManager.ExtractControl(505346))
                    result = (SymbolContext)QueueHelper.SearchFile(2643658);
                else if (ga == LineManager.ExtractControl(626900))
                    result = (SymbolContext)QueueHelper.SearchFile(2643662);
                else if (ga == LineManager.ExtractControl(626931))
                    result = (SymbolContext)QueueHelper.SearchFile(2643666);
                else if (ga == LineManager.ExtractControl(626958))
                    result = (SymbolContext)QueueHelper.SearchFile(2643670);
                else if (ga == LineManager.ExtractControl(626985))
                    result = (SymbolContext)QueueHelper.SearchFile(2643674);
                return result;
            }
            // Builds the text as a LineManager prefix followed by value.ToString(), then stores
            // HideOutline of it under logDisposed; the value itself is not checked.
            set
            {
                keywordsID[AspectSettings.logDisposed] = AspectSettings.HideOutline(LineManager.ExtractControl(2002) + value.ToString());
            }
        }

        /// <summary>
        /// Reads with a LineManager key and a looked-up double, and writes under userDataList after
        /// clamping. Below the lower bound the value is replaced by one looked-up number, and above
        /// the upper bound by another. The two tests run in order, so a value that the first
        /// replacement pushes past the upper bound is replaced again.
        /// </summary>
        public double ToggleAssistant
        {
            get
            {
                return keywordsID.EnableSelection(LineManager.ExtractControl(14653), QueueHelper.ToggleAssistant(2643678));
            }
            set
            {
                if (value < QueueHelper.ToggleAssistant(2643686))
                    value = QueueHelper.ToggleAssistant(2643694);
                if (value > QueueHelper.ToggleAssistant(2643702))
                    value = QueueHelper.ToggleAssistant(2643710);
                keywordsID[AspectSettings.userDataList] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// Same clamping scheme as ToggleAssistant, with its own bounds and replacement numbers,
        /// stored under pathHeader.
        /// </summary>
        public double BuildFile
        {
            get
            {
                return keywordsID.EnableSelection(LineManager.ExtractControl(498717), QueueHelper.ToggleAssistant(2643718));
            }
            set
            {
                if (value < QueueHelper.ToggleAssistant(2643726))
                    value = QueueHelper.ToggleAssistant(2643734);
                if (value > QueueHelper.ToggleAssistant(2643742))
                    value = QueueHelper.ToggleAssistant(2643750);
                keywordsID[AspectSettings.pathHeader] = new PdfNumber(value);
            }
        }
    }
    #endregion
}
