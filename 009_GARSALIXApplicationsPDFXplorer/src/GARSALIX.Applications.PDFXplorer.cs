/*
 * Resamples a byte pixel buffer into packed integer pixels, and declares a base class whose
 * virtual callbacks do nothing. OutlineDictionary's constructor captures a width, a height and a
 * byte buffer from its first argument. GenerateRegistry then walks a run of output pixels, asks
 * nextUrl for each one's source position, and sums weighted samples from a neighbourhood of source
 * pixels whose indices are clamped. It normalizes and clamps the three sums and writes one packed
 * int per pixel. PartitionManager holds two DeploymentDesigner references that start as the same
 * object, plus empty virtual methods.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class OutlineDictionary : ProjectStack
    {
        /// <summary>
        /// Source bytes fetched from a lookup on the first constructor argument; GenerateRegistry
        /// reads three consecutive bytes per sample from here.
        /// </summary>
        protected byte[] uriSet;
        /// <summary>
        /// Column count used to clamp sourceColumn and as the row stride when building pixelOffset.
        /// </summary>
        protected int urlCollection;
        /// <summary>
        /// Row count used to clamp sourceRow and to address rows from the far end of uriSet.
        /// </summary>
        protected int urlLength;
        /// <summary>
        /// Only the bits kept by a looked-up mask are used, as the right-shift applied to each
        /// product of row and column weights.
        /// </summary>
        protected int firstPropStore = QueueHelper.SearchFile(81797);

        internal OutlineDictionary(DriveLayout keywordsID, PaneInvoker windowAvailable, ProcessEventArgs firstCategory, byte lastHandler)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler)
        {
            // logCount multiplies the pixel index into a byte offset, so it is the byte distance
            // between successive source pixels in uriSet.
            logCount = QueueHelper.SearchFile(81801);
            urlCollection = keywordsID.IncreaseForm;
            urlLength = keywordsID.SaveComponent;
            uriSet = ((object)keywordsID.GenerateRegistry as ToolboxDesigner).GenerateView[QueueHelper.SearchFile(81805)];
        }

        /// <summary>
        /// Writes previousLock packed pixels into keywordsID starting at index windowAvailable;
        /// firstCategory and lastHandler are start coordinates and keywordsID must have room for
        /// every write.
        /// </summary>
        internal override void GenerateRegistry(int[] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
        {
            // Primes nextUrl with the start position, offset by pathCollection and reasonList, and
            // the pixel count, before any LoadOutline call.
            nextUrl.BuildFile(firstCategory + pathCollection, lastHandler + reasonList, previousLock);
            long[] colorSum = new long[QueueHelper.SearchFile(81481)];
            int pixelOffset = QueueHelper.SearchFile(81485);
            int scale = (int)cancelAvailable.ToggleBitmap;
            // The weight-table index stops a row or column walk once it reaches this bound, so
            // scale decides how many taps are summed.
            int weightLimit = scale << QueueHelper.SearchFile(81489);
            int offsetX = scale * windowMap >> QueueHelper.SearchFile(81493);
            int offsetY = scale * rootReason >> QueueHelper.SearchFile(81497);
            // Shared weight table; row and column weights both come from it and are multiplied
            // into one tap weight.
            short[] weights = cancelAvailable.IncreaseXmlFile;
            do
            {
                // LoadOutline overwrites firstCategory and lastHandler by reference with the
                // current source position; the next two lines shift it by the rootVariable and
                // versionMap offsets minus the scaled offsets.
                nextUrl.LoadOutline(ref firstCategory, ref lastHandler);
                firstCategory += rootVariable - offsetX;
                lastHandler += versionMap - offsetY;
                // All three sums must be reset for each output pixel, or totals from the previous
                // pixel would carry over.
                colorSum[QueueHelper.SearchFile(81509)] = (colorSum[QueueHelper.SearchFile(81513)] = (colorSum[QueueHelper.SearchFile(81517)] = QueueHelper.SearchFile(81521)));
                // row and startColumn take the shifted-down part of each coordinate, while the
                // weight indices start from the masked bits, so the first tap weight depends on
                // where the position falls between source rows and columns.
                int row = lastHandler >> QueueHelper.SearchFile(81525);
                int rowWeightIndex = (QueueHelper.SearchFile(81529) - (lastHandler & QueueHelper.SearchFile(81533))) * lineID >> QueueHelper.SearchFile(81537);
                long weightTotal = QueueHelper.SearchFile(81541);
                int startColumn = firstCategory >> QueueHelper.SearchFile(81545);
                int startColumnWeight = (QueueHelper.SearchFile(81549) - (firstCategory & QueueHelper.SearchFile(81553))) * wrapperInitialized >> QueueHelper.SearchFile(81557);
                int column = startColumn;
                while (true)
                {
                    // The row is clamped against a lower bound and against urlLength, so taps near
                    // the image edge reread border rows instead of reading outside uriSet.
                    int sourceRow = row;
                    if (sourceRow < QueueHelper.SearchFile(81561))
                    {
                        sourceRow = QueueHelper.SearchFile(81565);
                    }
                    else if ((sourceRow < urlLength ? 1 : 0) == QueueHelper.SearchFile(81569))
                    {
                        sourceRow = urlLength - QueueHelper.SearchFile(81573);
                    }
                    // The row weight is fixed for the whole inner column walk; only the column
                    // weight index advances inside it.
                    int rowWeight = weights[rowWeightIndex];
                    int columnWeightIndex = startColumnWeight;
                    while (true)
                    {
                        // Same clamping as for rows, against urlCollection.
                        int sourceColumn = column;
                        if (sourceColumn < QueueHelper.SearchFile(81577))
                        {
                            sourceColumn = QueueHelper.SearchFile(81581);
                        }
                        else if ((sourceColumn < urlCollection ? 1 : 0) == QueueHelper.SearchFile(81585))
                        {
                            sourceColumn = urlCollection - QueueHelper.SearchFile(81589);
                        }
                        // Rows are counted from the far end, (urlLength - sourceRow - constant) *
                        // urlCollection, so larger sourceRow values land earlier in uriSet; the
                        // sum is then scaled by logCount into a byte offset.
                        pixelOffset = ((urlLength - sourceRow - QueueHelper.SearchFile(81593)) * urlCollection + sourceColumn) * logCount;
                        long weight = rowWeight * weights[columnWeightIndex] + QueueHelper.SearchFile(81597) >> (firstPropStore & QueueHelper.SearchFile(81601));
                        // The three bytes at pixelOffset and two further offsets each feed their
                        // own sum, all with the same weight.
                        colorSum[QueueHelper.SearchFile(81605)] += uriSet[pixelOffset] * weight;
                        colorSum[QueueHelper.SearchFile(81609)] += uriSet[pixelOffset + QueueHelper.SearchFile(81613)] * weight;
                        colorSum[QueueHelper.SearchFile(81617)] += uriSet[pixelOffset + QueueHelper.SearchFile(81621)] * weight;
                        weightTotal += weight;
                        // The index advances by wrapperInitialized per column; the check comes
                        // after accumulating, so each row contributes at least one column tap.
                        columnWeightIndex += wrapperInitialized;
                        if ((columnWeightIndex < weightLimit ? 1 : 0) == QueueHelper.SearchFile(81625))
                        {
                            break;
                        }
                        column += QueueHelper.SearchFile(81629);
                    }
                    // The row weight index advances by lineID; the column restarts at startColumn
                    // for every new row.
                    rowWeightIndex += lineID;
                    if ((rowWeightIndex < weightLimit ? 1 : 0) == QueueHelper.SearchFile(81633))
                    {
                        break;
                    }
                    column = startColumn;
                    row += QueueHelper.SearchFile(81637);
                }
                // Dividing by weightTotal turns the sums into weighted averages; for example, sums
                // of 900, 600 and 300 with a total of 3 become 300, 200 and 100. A zero
                // weightTotal makes long division throw DivideByZeroException.
                colorSum[QueueHelper.SearchFile(81641)] /= weightTotal;
                colorSum[QueueHelper.SearchFile(81645)] /= weightTotal;
                colorSum[QueueHelper.SearchFile(81649)] /= weightTotal;
                // Each channel is clamped below and then above, so the int casts in the packing
                // step stay within fixed bounds.
                if (colorSum[QueueHelper.SearchFile(81653)] < QueueHelper.SearchFile(81657)) colorSum[QueueHelper.SearchFile(81661)] = QueueHelper.SearchFile(81665);
                if (colorSum[QueueHelper.SearchFile(81669)] < QueueHelper.SearchFile(81673)) colorSum[QueueHelper.SearchFile(81677)] = QueueHelper.SearchFile(81681);
                if (colorSum[QueueHelper.SearchFile(81685)] < QueueHelper.SearchFile(81689)) colorSum[QueueHelper.SearchFile(81693)] = QueueHelper.SearchFile(81697);
                if (colorSum[QueueHelper.SearchFile(81701)] > QueueHelper.SearchFile(81705))
                {
                    colorSum[QueueHelper.SearchFile(81709)] = QueueHelper.SearchFile(81713);
                }
                if (colorSum[QueueHelper.SearchFile(81717)] > QueueHelper.SearchFile(81721))
                {
                    colorSum[QueueHelper.SearchFile(81725)] = QueueHelper.SearchFile(81729);
                }
                if (colorSum[QueueHelper.SearchFile(81733)] > QueueHelper.SearchFile(81737))
                {
                    colorSum[QueueHelper.SearchFile(81741)] = QueueHelper.SearchFile(81745);
                }
                // The clamped channels are cast to int, shifted into separate positions and added
                // to a term derived from nodeInitialized, giving one packed int for this output
                // pixel.
                keywordsID[windowAvailable] = ((QueueHelper.SearchFile(81749) * nodeInitialized + QueueHelper.SearchFile(81753)) >> QueueHelper.SearchFile(81757) << QueueHelper.SearchFile(81761)) + ((int)colorSum[QueueHelper.SearchFile(81765)] << QueueHelper.SearchFile(81769)) + ((int)colorSum[QueueHelper.SearchFile(81773)] << QueueHelper.SearchFile(81777)) + (int)colorSum[QueueHelper.SearchFile(81781)];
                windowAvailable += QueueHelper.SearchFile(81785);
                // The next iteration calls LoadOutline on whatever PaneInvoker.DeployEditor
                // returns for the current nextUrl.
                nextUrl = PaneInvoker.DeployEditor(nextUrl);
                // previousLock counts the remaining pixels; because this is a do-while, at least
                // one pixel is written even if the count starts at or below the bound.
                previousLock -= QueueHelper.SearchFile(81789);
            }
            while (previousLock > QueueHelper.SearchFile(81793));
        }
    }
    /// <summary>
    /// Base class whose two DeploymentDesigner fields begin as one shared object; each virtual
    /// method here has an empty body, so calling it on this class has no effect.
    /// </summary>
    internal class PartitionManager
    {
        protected DeploymentDesigner rootVariable;

        protected DeploymentDesigner versionMap;

        /// <summary>
        /// The setter replaces only rootVariable, so after an assignment AllocateTemplate still
        /// returns the object the constructor created.
        /// </summary>
        internal DeploymentDesigner GenerateView
        {
            get
            {
                return rootVariable;
            }
            set
            {
                rootVariable = value;
            }
        }

        internal DeploymentDesigner AllocateTemplate
        {
            get
            {
                return versionMap;
            }
        }

        /// <summary>
        /// Builds one DeploymentDesigner from a looked-up value cast to ContextTree, gives it a
        /// fresh AffineTransform, and points versionMap at that same instance.
        /// </summary>
        internal PartitionManager()
        {
            rootVariable = new DeploymentDesigner((ContextTree)QueueHelper.SearchFile(81809));
            rootVariable.previousLock = new AffineTransform();
            // Both fields now alias one object, so a change made through either property's result
            // is seen through the other until GenerateView is reassigned.
            versionMap = rootVariable;
        }

        /// <summary>
        /// EditorBrowsableState.Never hides these members from editor completion lists; it does not
        /// affect whether they can be called or overridden.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void ResolvePane(ConditionFactory keywordsID)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void OpenOutline(ConditionFactory keywordsID)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void JoinStub(ConditionFactory keywordsID)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void FormatTextFile(PathBuilder keywordsID, ConditionFactory windowAvailable, bool firstCategory)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void DisableOutline(PathBuilder keywordsID, ConditionFactory windowAvailable, TextFileInfo firstCategory, bool lastHandler)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void CheckDialog(PathBuilder keywordsID, ConditionFactory windowAvailable, TextFileInfo firstCategory, bool lastHandler)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void SortEmulator(PathBuilder keywordsID, ConditionFactory windowAvailable, TextFileInfo firstCategory, bool lastHandler)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void PublishReference(PathBuilder keywordsID, ConditionFactory windowAvailable)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void ExitDevice()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void BatchBuildToolbar(ServerType keywordsID, ConditionFactory windowAvailable, bool firstCategory, bool lastHandler)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void BuildDevice(XmlFileInfo keywordsID, ConditionFactory windowAvailable)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void IncreaseForm(XmlFileInfo keywordsID, ConditionFactory windowAvailable)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void SaveComponent(GroupStack keywordsID, ConditionFactory windowAvailable)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void NavigateAssembly(GroupStack keywordsID)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void UncheckTextFile(PathBuilder keywordsID, ConditionFactory windowAvailable, AffineTransform firstCategory, bool lastHandler)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void AllocateNode(double[] keywordsID, ConditionFactory windowAvailable)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void EnableWindow(ConditionFactory keywordsID)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void SearchLine(ConditionFactory keywordsID)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void DeleteEditor(double[] keywordsID, ConditionFactory windowAvailable)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void CopyProcess(ConditionFactory keywordsID)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void SelectResource(double[] keywordsID, double[] windowAvailable, ConditionFactory firstCategory, BookmarkType lastHandler)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void GenerateRegistry(ConditionFactory keywordsID, BookmarkType windowAvailable)
        {
        }

        /// <summary>
        /// Like the methods above, this body is empty, so any behaviour must come from an override.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual void DisableAddin()
        {
        }
    }
}
