/*
 * Builds a table of per-character entries and uses it to lay out and measure a run of elements
 * along one axis. ToggleXmlFile loads scalar settings and fills variableMap with ControlAttribute
 * entries, each holding its own byte pattern. LoadGroup looks up a character's pattern and
 * advances a running position element by element, passing some elements to
 * currentValues.RebuildToolbar. InsertPath returns a per-character result scaled by childTimer.
 * DeleteProject derives a one-element char array from a weighted sum over sessionCount. Lookups
 * only find entries after ToggleXmlFile has filled the map.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class ResourceType : SelectionStack
    {
        /// <summary>
        /// Multiplier applied in LoadGroup to the step of any pattern byte above the threshold;
        /// also passed to ControlAttribute.RebuildToolbar in InsertPath.
        /// </summary>
        protected double childTimer;


        #region Constructors


        public ResourceType()
            : base()
        { }

        public ResourceType(string keywordsID) : base(keywordsID) { }


        #endregion

        /// <summary>
        /// Reads or replaces childTimer directly, so a change alters the step sizes in later
        /// LoadGroup and InsertPath calls.
        /// </summary>
        public double ListTemplate
        {
            get { return childTimer; }
            set { childTimer = value; }
        }




        /// <summary>
        /// Sets previousQuery, timerInstance, childNode and childTimer from loaded values, then
        /// adds one variableMap entry per block.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            previousQuery = (char)QueueHelper.SearchFile(1310409);
            timerInstance = (char)QueueHelper.SearchFile(1310413);
            childNode = LineManager.ExtractControl(369883);
            childTimer = QueueHelper.ToggleAssistant(1310417);
            // A new array is allocated for every entry, so no two ControlAttribute objects share a
            // byte buffer.
            byte[] data;
            data = new byte[QueueHelper.SearchFile(1310437)];
            QueueHelper.BuildFile(data, 1310441);
            // The key is a character, and the entry gets another character, an integer and the
            // byte pattern just filled by BuildFile; assigning through the indexer replaces any
            // earlier entry for the same key.
            variableMap[(char)QueueHelper.SearchFile(1310425)] = new ControlAttribute((char)QueueHelper.SearchFile(1310429), QueueHelper.SearchFile(1310433), data);
            data = new byte[QueueHelper.SearchFile(1310463)];
            QueueHelper.BuildFile(data, 1310467);
            variableMap[(char)QueueHelper.SearchFile(1310451)] = new ControlAttribute((char)QueueHelper.SearchFile(1310455), QueueHelper.SearchFile(1310459), data);
            data = new byte[QueueHelper.SearchFile(1310489)];
            QueueHelper.BuildFile(data, 1310493);
            variableMap[(char)QueueHelper.SearchFile(1310477)] = new ControlAttribute((char)QueueHelper.SearchFile(1310481), QueueHelper.SearchFile(1310485), data);
            data = new byte[QueueHelper.SearchFile(1310515)];
            QueueHelper.BuildFile(data, 1310519);
            variableMap[(char)QueueHelper.SearchFile(1310503)] = new ControlAttribute((char)QueueHelper.SearchFile(1310507), QueueHelper.SearchFile(1310511), data);
            data = new byte[QueueHelper.SearchFile(1310541)];
            QueueHelper.BuildFile(data, 1310545);
            variableMap[(char)QueueHelper.SearchFile(1310529)] = new ControlAttribute((char)QueueHelper.SearchFile(1310533), QueueHelper.SearchFile(1310537), data);
            data = new byte[QueueHelper.SearchFile(1310567)];
            QueueHelper.BuildFile(data, 1310571);
            variableMap[(char)QueueHelper.SearchFile(1310555)] = new ControlAttribute((char)QueueHelper.SearchFile(1310559), QueueHelper.SearchFile(1310563), data);
            data = new byte[QueueHelper.SearchFile(1310593)];
            QueueHelper.BuildFile(data, 1310597);
            variableMap[(char)QueueHelper.SearchFile(1310581)] = new ControlAttribute((char)QueueHelper.SearchFile(1310585), QueueHelper.SearchFile(1310589), data);
            data = new byte[QueueHelper.SearchFile(1310619)];
            QueueHelper.BuildFile(data, 1310623);
            variableMap[(char)QueueHelper.SearchFile(1310607)] = new ControlAttribute((char)QueueHelper.SearchFile(1310611), QueueHelper.SearchFile(1310615), data);
            data = new byte[QueueHelper.SearchFile(1310645)];
            QueueHelper.BuildFile(data, 1310649);
            variableMap[(char)QueueHelper.SearchFile(1310633)] = new ControlAttribute((char)QueueHelper.SearchFile(1310637), QueueHelper.SearchFile(1310641), data);
            data = new byte[QueueHelper.SearchFile(1310671)];
            QueueHelper.BuildFile(data, 1310675);
            variableMap[(char)QueueHelper.SearchFile(1310659)] = new ControlAttribute((char)QueueHelper.SearchFile(1310663), QueueHelper.SearchFile(1310667), data);
            data = new byte[QueueHelper.SearchFile(1310697)];
            QueueHelper.BuildFile(data, 1310701);
            variableMap[(char)QueueHelper.SearchFile(1310685)] = new ControlAttribute((char)QueueHelper.SearchFile(1310689), QueueHelper.SearchFile(1310693), data);
            data = new byte[QueueHelper.SearchFile(1310719)];
            QueueHelper.BuildFile(data, 1310723);
            variableMap[(char)QueueHelper.SearchFile(1310707)] = new ControlAttribute((char)QueueHelper.SearchFile(1310711), QueueHelper.SearchFile(1310715), data);
        }



        /// <summary>
        /// Returns null unless captionDisposed is set; otherwise returns an array whose single
        /// written slot holds a computed character.
        /// </summary>
        protected internal override char[] DeleteProject()
        {
            if (captionDisposed)
            {
                char[] chkAry = new char[QueueHelper.SearchFile(1310729)];
                int clcChk = QueueHelper.SearchFile(1310733);
                bool isOdd = QueueHelper.SearchFile(1310737) != 0;
                // Walks sessionCount from its end towards its start, subtracting a fixed offset
                // from each element and weighting it by one of two factors, summed into clcChk.
                for (int a = sessionCount.Length - QueueHelper.SearchFile(1310741); (a < QueueHelper.SearchFile(1310765) ? 1 : 0) == QueueHelper.SearchFile(1310769); a -= QueueHelper.SearchFile(1310761))
                {
                    int factor = isOdd ? QueueHelper.SearchFile(1310749) : QueueHelper.SearchFile(1310745);
                    int chkCal = sessionCount[a] - QueueHelper.SearchFile(1310753);
                    clcChk += chkCal * factor;
                    // isOdd is recomputed from its own state after each element, so successive
                    // elements can take different factors.
                    isOdd = (isOdd ? 1 : 0) == QueueHelper.SearchFile(1310757);
                }
                // A remainder equal to the loaded value stores a fixed character.
                if (clcChk % QueueHelper.SearchFile(1310773) == QueueHelper.SearchFile(1310777))
                {
                    chkAry[QueueHelper.SearchFile(1310781)] = (char)QueueHelper.SearchFile(1310785);
                }
                else
                {
                    // Any other remainder r is turned into a base character plus (k minus r),
                    // where k is a loaded value.
                    chkAry[QueueHelper.SearchFile(1310789)] = (char)(QueueHelper.SearchFile(1310793) + (QueueHelper.SearchFile(1310797) - clcChk % QueueHelper.SearchFile(1310801)));
                }
                return chkAry;
            }
            else
                return null;
        }

        /// <summary>
        /// If the lookup yields an entry, returns that entry's result for childTimer; a null entry
        /// falls through to a loaded default.
        /// </summary>
        internal override double InsertPath(char keywordsID)
        {
            ControlAttribute thisPA = variableMap[keywordsID];
            if (thisPA != null)
                return thisPA.RebuildToolbar(childTimer);
            return QueueHelper.ToggleAssistant(1310805);
        }

        /// <summary>
        /// Returns how far the position moved. Example: start 10, pathDisposed 2, steps of 3 and 6
        /// give a final windowAvailable of 21, and 21 - 2 - 10 = 9. A null entry leaves
        /// windowAvailable at x + pathDisposed, so the result is 0.
        /// </summary>
        internal override double LoadGroup(char keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock)
        {
            ControlAttribute thisPA = variableMap[keywordsID];
            double x = windowAvailable;
            // The offset is added before any element is placed and taken back out in the returned
            // value.
            windowAvailable += pathDisposed;

            if (thisPA != null)
            {
                for (int a = QueueHelper.SearchFile(1310813); a < thisPA.BuildFile.Length; a += QueueHelper.SearchFile(1310849))
                {
                    // Only indices passing this modulus test are drawn; the others still advance
                    // the position by the same rule.
                    if (a % QueueHelper.SearchFile(1310817) == QueueHelper.SearchFile(1310821))
                    {
                        if (thisPA.BuildFile[a] > QueueHelper.SearchFile(1310825))
                        {
                            // The drawn extent is the step minus lastWindow, and it starts at
                            // windowAvailable plus a share of lastWindow.
                            currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1310829), firstCategory, previousLock * childTimer - lastWindow, lastHandler, lockAvailable);
                            windowAvailable += previousLock * childTimer;
                        }
                        else
                        {
                            currentValues.RebuildToolbar(windowAvailable + lastWindow / QueueHelper.ToggleAssistant(1310837), firstCategory, previousLock - lastWindow, lastHandler, lockAvailable);
                            windowAvailable += previousLock;
                        }
                    }
                    else
                    {
                        if (thisPA.BuildFile[a] > QueueHelper.SearchFile(1310845))
                        {
                            windowAvailable += previousLock * childTimer;
                        }
                        else
                        {
                            windowAvailable += previousLock;
                        }
                    }
                }
            }
            // Removes the starting position and the pathDisposed offset to leave only the advance.
            return windowAvailable - pathDisposed - x;
        }

    }
}
