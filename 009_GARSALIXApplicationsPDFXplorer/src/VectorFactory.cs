/*
 * Builds a table that maps each character to an attribute object holding a char, an int and a byte
 * pattern, then uses that table to measure and emit runs of elements along one axis. ToggleXmlFile
 * fills the inherited fields and variableMap; InsertPath, LoadGroup and DeleteProject later read
 * the entries it stores. LoadGroup walks a character's byte pattern, advancing a running position
 * by either a base step or that step scaled by childTimer, and emits through currentValues only at
 * selected indices. DeleteProject sums per-character values of a text into a single extra
 * character. The ListTemplate property lets callers override the scale factor after ToggleXmlFile
 * has set it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class VectorFactory : SelectionStack
    {
        /// <summary>
        /// Multiplier applied to the base step for pattern bytes that pass the threshold test, and
        /// the value passed to RebuildToolbar in InsertPath; ToggleXmlFile assigns it and
        /// ListTemplate can replace it.
        /// </summary>
        protected double childTimer;
        public VectorFactory()
        {
        }

        /// <summary>
        /// Only stores the given string in the inherited ShowAction; the character table is not
        /// built here but in ToggleXmlFile.
        /// </summary>
        public VectorFactory(string keywordsID)
        {
            ShowAction = keywordsID;
        }

        /// <summary>
        /// Direct read and write access to childTimer with no range check, so a zero or negative
        /// value flows unchanged into the width arithmetic of LoadGroup and InsertPath.
        /// </summary>
        public double ListTemplate
        {
            get
            {
                return childTimer;
            }
            set
            {
                childTimer = value;
            }
        }

        /// <summary>
        /// Allocates a zeroed array of the requested length and hands it with the offset to
        /// QueueHelper.BuildFile before returning that same array, so whatever BuildFile writes is
        /// what the attribute receives; a negative length throws OverflowException at allocation.
        /// </summary>
        private static byte[] CreateBuffer(int length, int offset)
        {
            byte[] buffer = new byte[length];
            QueueHelper.BuildFile(buffer, offset);
            return buffer;
        }

        /// <summary>
        /// Initializes the per-instance state from values fetched through QueueHelper and
        /// LineManager, then registers one ControlAttribute per character key, 44 in all, in
        /// variableMap.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            previousQuery = (char)QueueHelper.SearchFile(1314704);
            timerInstance = (char)QueueHelper.SearchFile(1314708);
            // childTimer is read as a double through ToggleAssistant rather than cast from an int,
            // so the scale factor may be fractional.
            childTimer = QueueHelper.ToggleAssistant(1314712);
            childNode = LineManager.ExtractControl(369969);
            // Each row repeats one shape: a char key, then a ControlAttribute built from a char,
            // an int and a byte array whose length and source offset are both looked up.
            // Successive rows use lookup arguments spaced 26 apart, and assigning through the
            // indexer replaces any earlier entry with the same key.
            variableMap[(char)QueueHelper.SearchFile(1314720)] = new ControlAttribute((char)QueueHelper.SearchFile(1314724), QueueHelper.SearchFile(1314728), CreateBuffer(QueueHelper.SearchFile(1314732), 1314736));
            variableMap[(char)QueueHelper.SearchFile(1314746)] = new ControlAttribute((char)QueueHelper.SearchFile(1314750), QueueHelper.SearchFile(1314754), CreateBuffer(QueueHelper.SearchFile(1314758), 1314762));
            variableMap[(char)QueueHelper.SearchFile(1314772)] = new ControlAttribute((char)QueueHelper.SearchFile(1314776), QueueHelper.SearchFile(1314780), CreateBuffer(QueueHelper.SearchFile(1314784), 1314788));
            variableMap[(char)QueueHelper.SearchFile(1314798)] = new ControlAttribute((char)QueueHelper.SearchFile(1314802), QueueHelper.SearchFile(1314806), CreateBuffer(QueueHelper.SearchFile(1314810), 1314814));
            variableMap[(char)QueueHelper.SearchFile(1314824)] = new ControlAttribute((char)QueueHelper.SearchFile(1314828), QueueHelper.SearchFile(1314832), CreateBuffer(QueueHelper.SearchFile(1314836), 1314840));
            variableMap[(char)QueueHelper.SearchFile(1314850)] = new ControlAttribute((char)QueueHelper.SearchFile(1314854), QueueHelper.SearchFile(1314858), CreateBuffer(QueueHelper.SearchFile(1314862), 1314866));
            variableMap[(char)QueueHelper.SearchFile(1314876)] = new ControlAttribute((char)QueueHelper.SearchFile(1314880), QueueHelper.SearchFile(1314884), CreateBuffer(QueueHelper.SearchFile(1314888), 1314892));
            variableMap[(char)QueueHelper.SearchFile(1314902)] = new ControlAttribute((char)QueueHelper.SearchFile(1314906), QueueHelper.SearchFile(1314910), CreateBuffer(QueueHelper.SearchFile(1314914), 1314918));
            variableMap[(char)QueueHelper.SearchFile(1314928)] = new ControlAttribute((char)QueueHelper.SearchFile(1314932), QueueHelper.SearchFile(1314936), CreateBuffer(QueueHelper.SearchFile(1314940), 1314944));
            variableMap[(char)QueueHelper.SearchFile(1314954)] = new ControlAttribute((char)QueueHelper.SearchFile(1314958), QueueHelper.SearchFile(1314962), CreateBuffer(QueueHelper.SearchFile(1314966), 1314970));
            variableMap[(char)QueueHelper.SearchFile(1314980)] = new ControlAttribute((char)QueueHelper.SearchFile(1314984), QueueHelper.SearchFile(1314988), CreateBuffer(QueueHelper.SearchFile(1314992), 1314996));
            variableMap[(char)QueueHelper.SearchFile(1315006)] = new ControlAttribute((char)QueueHelper.SearchFile(1315010), QueueHelper.SearchFile(1315014), CreateBuffer(QueueHelper.SearchFile(1315018), 1315022));
            variableMap[(char)QueueHelper.SearchFile(1315032)] = new ControlAttribute((char)QueueHelper.SearchFile(1315036), QueueHelper.SearchFile(1315040), CreateBuffer(QueueHelper.SearchFile(1315044), 1315048));
            variableMap[(char)QueueHelper.SearchFile(1315058)] = new ControlAttribute((char)QueueHelper.SearchFile(1315062), QueueHelper.SearchFile(1315066), CreateBuffer(QueueHelper.SearchFile(1315070), 1315074));
            variableMap[(char)QueueHelper.SearchFile(1315084)] = new ControlAttribute((char)QueueHelper.SearchFile(1315088), QueueHelper.SearchFile(1315092), CreateBuffer(QueueHelper.SearchFile(1315096), 1315100));
            variableMap[(char)QueueHelper.SearchFile(1315110)] = new ControlAttribute((char)QueueHelper.SearchFile(1315114), QueueHelper.SearchFile(1315118), CreateBuffer(QueueHelper.SearchFile(1315122), 1315126));
            variableMap[(char)QueueHelper.SearchFile(1315136)] = new ControlAttribute((char)QueueHelper.SearchFile(1315140), QueueHelper.SearchFile(1315144), CreateBuffer(QueueHelper.SearchFile(1315148), 1315152));
            variableMap[(char)QueueHelper.SearchFile(1315162)] = new ControlAttribute((char)QueueHelper.SearchFile(1315166), QueueHelper.SearchFile(1315170), CreateBuffer(QueueHelper.SearchFile(1315174), 1315178));
            variableMap[(char)QueueHelper.SearchFile(1315188)] = new ControlAttribute((char)QueueHelper.SearchFile(1315192), QueueHelper.SearchFile(1315196), CreateBuffer(QueueHelper.SearchFile(1315200), 1315204));
            variableMap[(char)QueueHelper.SearchFile(1315214)] = new ControlAttribute((char)QueueHelper.SearchFile(1315218), QueueHelper.SearchFile(1315222), CreateBuffer(QueueHelper.SearchFile(1315226), 1315230));
            variableMap[(char)QueueHelper.SearchFile(1315240)] = new ControlAttribute((char)QueueHelper.SearchFile(1315244), QueueHelper.SearchFile(1315248), CreateBuffer(QueueHelper.SearchFile(1315252), 1315256));
            variableMap[(char)QueueHelper.SearchFile(1315266)] = new ControlAttribute((char)QueueHelper.SearchFile(1315270), QueueHelper.SearchFile(1315274), CreateBuffer(QueueHelper.SearchFile(1315278), 1315282));
            variableMap[(char)QueueHelper.SearchFile(1315292)] = new ControlAttribute((char)QueueHelper.SearchFile(1315296), QueueHelper.SearchFile(1315300), CreateBuffer(QueueHelper.SearchFile(1315304), 1315308));
            variableMap[(char)QueueHelper.SearchFile(1315318)] = new ControlAttribute((char)QueueHelper.SearchFile(1315322), QueueHelper.SearchFile(1315326), CreateBuffer(QueueHelper.SearchFile(1315330), 1315334));
            variableMap[(char)QueueHelper.SearchFile(1315344)] = new ControlAttribute((char)QueueHelper.SearchFile(1315348), QueueHelper.SearchFile(1315352), CreateBuffer(QueueHelper.SearchFile(1315356), 1315360));
            variableMap[(char)QueueHelper.SearchFile(1315370)] = new ControlAttribute((char)QueueHelper.SearchFile(1315374), QueueHelper.SearchFile(1315378), CreateBuffer(QueueHelper.SearchFile(1315382), 1315386));
            variableMap[(char)QueueHelper.SearchFile(1315396)] = new ControlAttribute((char)QueueHelper.SearchFile(1315400), QueueHelper.SearchFile(1315404), CreateBuffer(QueueHelper.SearchFile(1315408), 1315412));
            variableMap[(char)QueueHelper.SearchFile(1315422)] = new ControlAttribute((char)QueueHelper.SearchFile(1315426), QueueHelper.SearchFile(1315430), CreateBuffer(QueueHelper.SearchFile(1315434), 1315438));
            variableMap[(char)QueueHelper.SearchFile(1315448)] = new ControlAttribute((char)QueueHelper.SearchFile(1315452), QueueHelper.SearchFile(1315456), CreateBuffer(QueueHelper.SearchFile(1315460), 1315464));
            variableMap[(char)QueueHelper.SearchFile(1315474)] = new ControlAttribute((char)QueueHelper.SearchFile(1315478), QueueHelper.SearchFile(1315482), CreateBuffer(QueueHelper.SearchFile(1315486), 1315490));
            variableMap[(char)QueueHelper.SearchFile(1315500)] = new ControlAttribute((char)QueueHelper.SearchFile(1315504), QueueHelper.SearchFile(1315508), CreateBuffer(QueueHelper.SearchFile(1315512), 1315516));
            variableMap[(char)QueueHelper.SearchFile(1315526)] = new ControlAttribute((char)QueueHelper.SearchFile(1315530), QueueHelper.SearchFile(1315534), CreateBuffer(QueueHelper.SearchFile(1315538), 1315542));
            variableMap[(char)QueueHelper.SearchFile(1315552)] = new ControlAttribute((char)QueueHelper.SearchFile(1315556), QueueHelper.SearchFile(1315560), CreateBuffer(QueueHelper.SearchFile(1315564), 1315568));
            variableMap[(char)QueueHelper.SearchFile(1315578)] = new ControlAttribute((char)QueueHelper.SearchFile(1315582), QueueHelper.SearchFile(1315586), CreateBuffer(QueueHelper.SearchFile(1315590), 1315594));
            variableMap[(char)QueueHelper.SearchFile(1315604)] = new ControlAttribute((char)QueueHelper.SearchFile(1315608), QueueHelper.SearchFile(1315612), CreateBuffer(QueueHelper.SearchFile(1315616), 1315620));
            variableMap[(char)QueueHelper.SearchFile(1315630)] = new ControlAttribute((char)QueueHelper.SearchFile(1315634), QueueHelper.SearchFile(1315638), CreateBuffer(QueueHelper.SearchFile(1315642), 1315646));
            variableMap[(char)QueueHelper.SearchFile(1315656)] = new ControlAttribute((char)QueueHelper.SearchFile(1315660), QueueHelper.SearchFile(1315664), CreateBuffer(QueueHelper.SearchFile(1315668), 1315672));
            variableMap[(char)QueueHelper.SearchFile(1315682)] = new ControlAttribute((char)QueueHelper.SearchFile(1315686), QueueHelper.SearchFile(1315690), CreateBuffer(QueueHelper.SearchFile(1315694), 1315698));
            variableMap[(char)QueueHelper.SearchFile(1315708)] = new ControlAttribute((char)QueueHelper.SearchFile(1315712), QueueHelper.SearchFile(1315716), CreateBuffer(QueueHelper.SearchFile(1315720), 1315724));
            variableMap[(char)QueueHelper.SearchFile(1315734)] = new ControlAttribute((char)QueueHelper.SearchFile(1315738), QueueHelper.SearchFile(1315742), CreateBuffer(QueueHelper.SearchFile(1315746), 1315750));
            variableMap[(char)QueueHelper.SearchFile(1315760)] = new ControlAttribute((char)QueueHelper.SearchFile(1315764), QueueHelper.SearchFile(1315768), CreateBuffer(QueueHelper.SearchFile(1315772), 1315776));
            variableMap[(char)QueueHelper.SearchFile(1315786)] = new ControlAttribute((char)QueueHelper.SearchFile(1315790), QueueHelper.SearchFile(1315794), CreateBuffer(QueueHelper.SearchFile(1315798), 1315802));
            variableMap[(char)QueueHelper.SearchFile(1315812)] = new ControlAttribute((char)QueueHelper.SearchFile(1315816), QueueHelper.SearchFile(1315820), CreateBuffer(QueueHelper.SearchFile(1315824), 1315828));
            variableMap[(char)QueueHelper.SearchFile(1315838)] = new ControlAttribute((char)QueueHelper.SearchFile(1315842), QueueHelper.SearchFile(1315846), CreateBuffer(QueueHelper.SearchFile(1315850), 1315854));
        }
        /// <summary>
        /// Produces an optional extra character derived from the current text, or null when the
        /// feature flag is off or the derived character does not clear the threshold.
        /// </summary>
        protected internal override char[] DeleteProject()
        {
            if (captionDisposed)
            {
                int num = QueueHelper.SearchFile(1315864);
                // Each character of this text is expected to have a table entry, since the
                // looked-up attribute is dereferenced directly with no null check.
                string text = ExtractOptions(sessionCount);
                // The start index and stride are both fetched values, so depending on them the
                // loop may visit every character or only some positions.
                for (int i = QueueHelper.SearchFile(1315868); i < text.Length; i += QueueHelper.SearchFile(1315872))
                {
                    ControlAttribute controlAttribute = variableMap[text[i]];
                    // Accumulates each visited character's ToggleAssistant value onto the starting
                    // total.
                    num += controlAttribute.ToggleAssistant;
                }
                // Reduces the sum to the range of the divisor; for example a total of 37 with a
                // divisor of 10 leaves 7, which ConnectContext then turns into a character.
                num %= QueueHelper.SearchFile(1315876);
                char c = ConnectContext(num);
                // Characters at or below the fetched threshold are discarded and the method falls
                // through to return null.
                if (c > (uint)QueueHelper.SearchFile(1315880))
                {
                    // The array length and the slot that receives the character are both looked
                    // up; any other slots keep the default zero character.
                    char[] result = new char[QueueHelper.SearchFile(1315884)];
                    result[QueueHelper.SearchFile(1315888)] = c;
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the extent associated with one character: a fixed fallback value when the table
        /// has no entry for it, otherwise the attribute's own RebuildToolbar result given the
        /// current scale factor.
        /// </summary>
        internal override double InsertPath(char keywordsID)
        {
            ControlAttribute controlAttribute = variableMap[keywordsID];
            if (controlAttribute == null)
            {
                return QueueHelper.ToggleAssistant(1315892);
            }
            return controlAttribute.RebuildToolbar(childTimer);
        }

        /// <summary>
        /// Advances a running position across the byte pattern of one character, emitting spans
        /// through currentValues at selected indices, and returns how far the position moved.
        /// </summary>
        internal override double LoadGroup(char keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock)
        {
            ControlAttribute controlAttribute = variableMap[keywordsID];
            // The starting position is kept so the return value can be reported relative to it.
            double windowAvailable2 = windowAvailable;
            // The pathDisposed offset is applied before any span is placed, shifting every emitted
            // span, and is subtracted again at the end so it does not count toward the returned
            // advance.
            windowAvailable += pathDisposed;
            if (controlAttribute != null)
            {
                // A character without an entry skips the loop, so the method returns zero.
                for (int i = QueueHelper.SearchFile(1315900); i < controlAttribute.BuildFile.Length; i += QueueHelper.SearchFile(1315936))
                {
                    // Only indices matching this modulus test produce output; the others just move
                    // the position forward by the same rule, leaving gaps between emitted spans.
                    if (i % QueueHelper.SearchFile(1315904) == QueueHelper.SearchFile(1315908))
                    {
                        // A byte above the threshold selects the scaled step previousLock *
                        // childTimer, otherwise the plain previousLock step is used.
                        if (controlAttribute.BuildFile[i] > QueueHelper.SearchFile(1315912))
                        {
                            // The emitted span begins lastWindow divided by a fetched constant
                            // past the current position and is lastWindow narrower than the step,
                            // while the next line advances by the full unshrunk step, so later
                            // spans stay aligned to the original grid.
                            currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1315916), firstCategory, previousLock * childTimer - lastWindow, lastHandler, lockAvailable);
                            windowAvailable += previousLock * childTimer;
                        }
                        else
                        {
                            currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1315924), firstCategory, previousLock - lastWindow, lastHandler, lockAvailable);
                            windowAvailable += previousLock;
                        }
                    }
                    else if (controlAttribute.BuildFile[i] > QueueHelper.SearchFile(1315932))
                    {
                        windowAvailable += previousLock * childTimer;
                    }
                    else
                    {
                        windowAvailable += previousLock;
                    }
                }
            }
            // Worked example: with previousLock 2 and childTimer 3, a pattern of one passing byte
            // and one failing byte advances the position by 6 and then 2, so 8 is returned
            // whatever pathDisposed was.
            return windowAvailable - pathDisposed - windowAvailable2;
        }
    }
}
