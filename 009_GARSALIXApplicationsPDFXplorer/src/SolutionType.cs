/*
 * Builds and draws a grid of spans selected from tables that a static constructor loads once from
 * integer and double values looked up by numeric key in AspectSettings. SplitDrive picks one
 * AssistantScope record, either directly through fontHeader or by scanning for the first record
 * whose FormatSelection fits the length of the value array. The overridden accessors and the two
 * size methods derive their results from that chosen record. ExtractDatabase calls
 * DisconnectResource once, validates the result, and then draws rows made of edge spans from
 * EnableNetwork followed by one span per column through ShowStub.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class SolutionType : VectorTree
    {
        #region PrivateStaticFields

        /// <summary>
        /// Shared table, expanded by EnableNetwork in ExtractDatabase; the index is the row plus
        /// scope.ReduceGroup or scope.DisposeServer, reduced modulo a keyed value so it wraps
        /// inside the table.
        /// </summary>
        static short[] filterID;
        /// <summary>
        /// Shared table, read only when the OrderOutline test in ExtractDatabase passes; the index
        /// is the row plus scope.OrderOutline, reduced modulo a keyed value.
        /// </summary>
        static short[] userDataToken;
        /// <summary>
        /// Records that SplitDrive searches in index order, or reads directly at the position given
        /// by fontHeader.
        /// </summary>
        static AssistantScope[] sessionHandle;
        /// <summary>
        /// Jagged table returned row by row by DisconnectQueue through scope.BatchBuildToolbar; a
        /// position that no key fills stays null.
        /// </summary>
        static int[][] firstValues;

        #endregion

        #region PrivateFields

        /// <summary>
        /// SplitDrive compares the integer value of this field with a keyed value, and depending on
        /// that outcome uses it directly as the index into sessionHandle instead of scanning.
        /// </summary>
        private NetworkCollection fontHeader;

        #endregion

        #region ClassConstructors

        public SolutionType() : base()
        {
            // ExtractDatabase passes this flag to DeployBitmap when it validates the values.
            rootUserData = AspectSettings.DisposeTreeNode(1278912) != 0;
        }

        /// <summary>
        /// Runs once before the first use of the type, so every instance shares these arrays; each
        /// array is sized from one key before it is filled from the next.
        /// </summary>
        static SolutionType()
        {
            //Load the start and stop pattern tables
            filterID = new short[AspectSettings.DisposeTreeNode(1278916)];
            AspectSettings.GenerateOutline(filterID, 1278920);
            userDataToken = new short[AspectSettings.DisposeTreeNode(1279025)];
            AspectSettings.GenerateOutline(userDataToken, 1279029);

            //Load the format instances
            sessionHandle = new AssistantScope[AspectSettings.DisposeTreeNode(1279134)];
            // Each record takes nine keyed values spaced 4 apart, one target index and eight
            // bytes, hence the step of 36; keys 1279138 through 1280326 give (1280326 − 1279138) /
            // 36 + 1 = 34 records.
            for (int key = 1279138; key <= 1280326; key += 36)
            {
                // A later record with the same index overwrites an earlier one, and the byte casts
                // keep only the low eight bits of each value.
                sessionHandle[AspectSettings.DisposeTreeNode(key)] = new AssistantScope(
                    (byte)AspectSettings.DisposeTreeNode(key + 4),
                    (byte)AspectSettings.DisposeTreeNode(key + 8),
                    (byte)AspectSettings.DisposeTreeNode(key + 12),
                    (byte)AspectSettings.DisposeTreeNode(key + 16),
                    (byte)AspectSettings.DisposeTreeNode(key + 20),
                    (byte)AspectSettings.DisposeTreeNode(key + 24),
                    (byte)AspectSettings.DisposeTreeNode(key + 28),
                    (byte)AspectSettings.DisposeTreeNode(key + 32));
            }

            //Load the encoding tables
            int[] tableKeys = { 1280366, 1280387, 1280412, 1280441, 1280474, 1280511, 1280552, 1280597, 1280646, 1280699, 1280756, 1280817, 1280882, 1280951, 1281024, 1281105, 1281198, 1281311, 1281449, 1281611, 1281797 };
            firstValues = new int[AspectSettings.DisposeTreeNode(1280362)][];
            // Each of the 21 keys gives the destination index at key, the row length at key + 4
            // and the row values starting at key + 8.
            foreach (int key in tableKeys)
            {
                int index = AspectSettings.DisposeTreeNode(key);
                int[] table = new int[AspectSettings.DisposeTreeNode(key + 4)];
                AspectSettings.GenerateOutline(table, key + 8);
                firstValues[index] = table;
            }
        }

        #endregion

        #region PublicProperties

        /// <summary>
        /// Setting this changes which record SplitDrive returns on every later call, and with it
        /// all the sizes and accessors.
        /// </summary>
        public NetworkCollection InsertTextFile { get { return fontHeader; } set { fontHeader = value; } }

        #endregion

        #region ProtectedMethods

        protected override double QuoteMethod()
        {
            // Kept as the result when SplitDrive finds no record.
            double result = AspectSettings.AllocateQueue(1278572);
            // Passing null makes SplitDrive fetch the values through DisconnectResource itself.
            AssistantScope scope = SplitDrive(null);
            if (scope != null)
            {
                double padding = AspectSettings.AllocateQueue(1278580);
                // Follows the same OrderOutline padding choice that ExtractDatabase makes before
                // drawing.
                if ((scope.OrderOutline == AspectSettings.DisposeTreeNode(1278588) ? 1 : 0) == AspectSettings.DisposeTreeNode(1278592))
                {
                    padding = AspectSettings.AllocateQueue(1278596);
                }
                // Width in units: a keyed multiple of LoadMenu (the column count used by
                // ExtractDatabase), plus two keyed constants, padding, CloseNetwork and
                // ShowCondition, all scaled by urlList.
                result = (AspectSettings.DisposeTreeNode(1278604) * scope.LoadMenu + AspectSettings.DisposeTreeNode(1278608) + AspectSettings.DisposeTreeNode(1278612) + padding + CloseNetwork + ShowCondition) * urlList;
            }
            return result;
        }

        protected override double DeployWindow()
        {
            double result = AspectSettings.AllocateQueue(1278616);
            AssistantScope scope = SplitDrive(null);
            if (scope != null)
            {
                // firstVersion is the row height that ExtractDatabase uses, so this is
                // UnregisterPage rows of that height plus the DetachAspect and CopyServer margins
                // scaled by urlList.
                result = scope.UnregisterPage * firstVersion + (DetachAspect + CopyServer) * urlList;
            }
            return result;
        }

        #endregion

        #region PrivateMethods

        /// <summary>
			/// SplitDrive Method - Checks nextValues against the size thresholds
            /// and returns the matching format instance.
			/// </summary>
			private AssistantScope SplitDrive(short[] nextValues)
        {
            AssistantScope result = null;
            // The keyed comparison decides whether fontHeader alone selects the record; in that
            // case nextValues is ignored.
            if (((int)fontHeader == AspectSettings.DisposeTreeNode(1278624) ? 1 : 0) == AspectSettings.DisposeTreeNode(1278628))
                result = sessionHandle[(int)fontHeader];
            else
            {
                // ExtractDatabase passes the array it already holds, so this fallback call only
                // happens for callers passing null.
                if (nextValues == null)
                    nextValues = DisconnectResource();
                // Both the start index and the step are keyed; the first record whose
                // FormatSelection meets the length test wins, and the result stays null when none
                // does.
                for (int index = AspectSettings.DisposeTreeNode(1278632); index < sessionHandle.Length; index += AspectSettings.DisposeTreeNode(1278640))
                    if ((nextValues.Length > sessionHandle[index].FormatSelection ? 1 : 0) == AspectSettings.DisposeTreeNode(1278636))
                    {
                       result = sessionHandle[index];
                       break;
                    }
            }
            return result;
        }

        #endregion

        #region ProtectedInternalMethods

        protected internal override short[] DisconnectResource()
        {
            short[] result = base.DisconnectResource();
            // Only when line equals the keyed value is the base array rebuilt with extra room, one
            // keyed value at a keyed position, and the original values copied in at a keyed
            // offset.
            if ((int) line == AspectSettings.DisposeTreeNode(1278644))
            {
                short[] _char = new short[result.Length + AspectSettings.DisposeTreeNode(1278648)];
                _char[AspectSettings.DisposeTreeNode(1278652)] =(short) AspectSettings.DisposeTreeNode(1278656);
                Array.Copy(result, AspectSettings.DisposeTreeNode(1278660), _char, AspectSettings.DisposeTreeNode(1278664), result.Length);
                result = null;
                result = _char;
                _char = null;
            }
            return result;
        }

        protected internal override int AttachEmulator(short[] nextValues)
        {
            // This accessor and the four below it each run SplitDrive and return one field of the
            // record, or a keyed default when no record is found.
            AssistantScope scope = SplitDrive(nextValues);
            if(scope != null)
                return scope.UnregisterPage;
            return AspectSettings.DisposeTreeNode(1278668);
        }

        protected internal override int EditReference(short[] nextValues)
        {
            AssistantScope scope = SplitDrive(nextValues);
            if(scope != null)
                return scope.LoadMenu;
            return AspectSettings.DisposeTreeNode(1278672);
        }

        protected internal override int BuildGroup(short[] nextValues)
        {
            AssistantScope scope = SplitDrive(nextValues);
            return scope != null ? scope.SplitProject : AspectSettings.DisposeTreeNode(1278676);
        }

        protected internal override int[] DisconnectQueue(short[] nextValues)
        {
            AssistantScope scope = SplitDrive(nextValues);
            // Unlike the other accessors, this one returns null rather than a keyed default when
            // no record matches.
            return scope != null ? firstValues[scope.BatchBuildToolbar] : null;
        }

        protected internal override int AttachContext(short[] nextValues)
        {
            AssistantScope scope = SplitDrive(nextValues);
            return scope != null ? scope.FormatSelection : AspectSettings.DisposeTreeNode(1278680);
        }

        #endregion

        #region PrivateInstanceMethods

        /// <summary>
        /// Takes fields out of nextValues by shift and mask and records the run lengths of equal
        /// consecutive fields into spanValues, writing from a keyed start index downward.
        /// </summary>
        private byte[] EnableNetwork(short nextValues, bool keywordsToken)
        {
            //Pre-compute the length of the span array
            byte[] spanValues = new byte[keywordsToken ? AspectSettings.DisposeTreeNode(1278688) : AspectSettings.DisposeTreeNode(1278684)];
            //Initialize the span index
            int spans = AspectSettings.DisposeTreeNode(1278692);
            //Initialize the sequence counter
            byte sequence = (byte)AspectSettings.DisposeTreeNode(1278696);
            //Initialize a local store of the previous value
            int areaServer = AspectSettings.DisposeTreeNode(1278700);
            //Loop the map values
            for (int shift = AspectSettings.DisposeTreeNode(1278704); shift < AspectSettings.DisposeTreeNode(1278732); shift += AspectSettings.DisposeTreeNode(1278728))
            {
                //Get the value of the map at the current shift
                int areaCalculate = (nextValues >> (shift & AspectSettings.DisposeTreeNode(1278708)) & AspectSettings.DisposeTreeNode(1278712));
                //If the previous value matches the current value
                if (areaCalculate == areaServer)
                    //Add one to the sequence counter
                    sequence = (byte)(sequence + AspectSettings.DisposeTreeNode(1278716));
                //Else the previous value does not match the current value
                else
                {
                    //Store the sequence counter in the span array
                    spanValues[spans] = sequence;
                    //Subtract one from the spans counter
                    spans -= AspectSettings.DisposeTreeNode(1278720);
                    //Reset the sequence counter
                    sequence = (byte)AspectSettings.DisposeTreeNode(1278724);
                }
                //Store the current value as the previous value
                areaServer = areaCalculate;
            }
            //Store the last counted length
            spanValues[spans] = sequence;
            // Only the flagged form gets a keyed closing byte near its end.
            if (keywordsToken)
                spanValues[spanValues.Length - AspectSettings.DisposeTreeNode(1278736)] = (byte)AspectSettings.DisposeTreeNode(1278740);
            return spanValues;
        }

        #endregion

        #region ProtectedInternalInstanceMethods

        protected internal override void ExtractDatabase()
        {
            //Retrieve the map values
            short[] mapValues = DisconnectResource();
            //Validate the map values
            if ((DeployBitmap(mapValues, rootUserData) ? 1 : 0) == AspectSettings.DisposeTreeNode(1278744))
                //Throw an exception if the map is not valid
                throw new ClientType(TextFileSerializer.ShowBuilder(363142));
            int message = AttachEmulator(mapValues);
            int peultimate = EditReference(mapValues);
            short[] outline = CloneLine(mapValues, message, peultimate);
            //Get the format instance
            AssistantScope scope = SplitDrive(mapValues);
            //Initialize a double to store a padding value
            double padding = AspectSettings.AllocateQueue(1278748);
            if ((scope.OrderOutline == AspectSettings.DisposeTreeNode(1278756) ? 1 : 0) == AspectSettings.DisposeTreeNode(1278760))
                //Update the padding value
                padding = AspectSettings.AllocateQueue(1278764);
            // Row height: each row is drawn at fractional + row * text.
            double text = firstVersion;
            // Only runs when dataAvailable is set, and before any span is drawn.
            if (dataAvailable != null)
                activeSession.UncheckView(currentGenerator, optionsDisposed, ReduceConnection, IncreasePage, dataAvailable);
            //Pre-compute the xOffset value
            double password = currentGenerator + AspectSettings.AllocateQueue(1278772) * urlList;
            //Pre-compute the yOffset value
            double fractional = optionsDisposed + AspectSettings.AllocateQueue(1278780) * urlList;
            // Advanced by a keyed step on each row and reduced modulo a keyed count, so the rows
            // cycle through the VectorTree.valuesDisposed tables.
            int outlineCalculate = scope.ReplaceRegistry;
            //Loop the rows
            for (int commandFormat = AspectSettings.DisposeTreeNode(1278788); commandFormat < message; commandFormat += AspectSettings.DisposeTreeNode(1278908))
            {
                int[] @char = VectorTree.valuesDisposed[outlineCalculate % AspectSettings.DisposeTreeNode(1278792)];
                outlineCalculate += AspectSettings.DisposeTreeNode(1278796);
                // Leading span of the row, taken from filterID and rotated by the row number.
                byte[] outlineNetwork = EnableNetwork(filterID[(scope.ReduceGroup + commandFormat) % AspectSettings.DisposeTreeNode(1278800)], AspectSettings.DisposeTreeNode(1278804) != 0);
                ShowStub(password, fractional + commandFormat * text, urlList, text, outlineNetwork, sessionDisposed);
                // The optional second span sits after a keyed offset that grows with peultimate
                // divided by a keyed value, using integer division.
                if ((scope.OrderOutline == AspectSettings.DisposeTreeNode(1278808) ? 1 : 0) == AspectSettings.DisposeTreeNode(1278812))
                {
                    outlineNetwork = EnableNetwork(userDataToken[(scope.OrderOutline + commandFormat) % AspectSettings.DisposeTreeNode(1278816)], AspectSettings.DisposeTreeNode(1278820) != 0);
                    ShowStub(password + (AspectSettings.DisposeTreeNode(1278824) + AspectSettings.DisposeTreeNode(1278828) * (peultimate / AspectSettings.DisposeTreeNode(1278832))) * urlList, fractional + commandFormat * text, urlList, text, outlineNetwork, sessionDisposed);
                }
                // Trailing span, placed after peultimate keyed column widths plus the padding
                // chosen above.
                outlineNetwork = EnableNetwork(filterID[(scope.DisposeServer + commandFormat) % AspectSettings.DisposeTreeNode(1278836)], AspectSettings.DisposeTreeNode(1278840) != 0);
                ShowStub(password + (AspectSettings.DisposeTreeNode(1278844) + AspectSettings.DisposeTreeNode(1278848) * peultimate + padding) * urlList, fractional + commandFormat * text, urlList, text, outlineNetwork, sessionDisposed);
                //Loop the columns
                for (int network = AspectSettings.DisposeTreeNode(1278852); network < peultimate; network += AspectSettings.DisposeTreeNode(1278904))
                {
                    //Initialize the padding variable
                    double pageCookie = AspectSettings.AllocateQueue(1278856);
                    // The byte cast of either a keyed value or a column-position comparison
                    // decides whether this column gets an extra keyed gap.
                    if ((byte)(scope.OrderOutline == AspectSettings.DisposeTreeNode(1278864) ? AspectSettings.DisposeTreeNode(1278876) : ((network < peultimate / AspectSettings.DisposeTreeNode(1278868) ? 1 : 0) == AspectSettings.DisposeTreeNode(1278872) ? 1 : 0)) != 0)
                        //Update the padding variable
                        pageCookie = AspectSettings.AllocateQueue(1278880) * urlList;
                    // The outline value selects the entry of the current valuesDisposed row, and
                    // GenerateEditor turns that entry into the spans that are drawn.
                    int outlineQueue = outline[commandFormat * peultimate + network];
                    ShowStub(password + AspectSettings.AllocateQueue(1278888) * urlList * network + AspectSettings.AllocateQueue(1278896) * urlList + pageCookie, fractional + commandFormat * text, urlList, text, GenerateEditor(@char[outlineQueue]), sessionDisposed);
                }
            }
        }

        #endregion
    }
}
