/*
 * Builds a table that maps characters to patterns, then uses it to measure and emit characters.
 * QuoteCondition sets the inherited fields and fills previousLine. Each key character gets a
 * DriveScope built from a character, a number and a byte pattern made by CreatePattern. EditBitmap
 * and DisconnectSelection look a character up in that table; the first returns a scaled value and
 * the second walks the pattern, sending spans to activeSession and returning how far it advanced.
 * LoadAddin sums the table's numbers over a transformed caption and may return one extra
 * character. The table-driven methods depend on what QuoteCondition puts in previousLine and
 * valuesInitialized.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DeviceResolver:ComponentQueue
    {
        /// <summary>
        /// Multiplier for pattern elements above the threshold in DisconnectSelection, also passed
        /// to DriveScope.UncheckView in EditBitmap; it holds the double default 0 until
        /// QuoteCondition or the InsertDatabase setter assigns it.
        /// </summary>
        protected double valuesInitialized;

        public DeviceResolver()
        {
        }

        /// <summary>
        /// Only stores the string in the inherited UpdateSelection member; no table is built here.
        /// </summary>
        public DeviceResolver(string nextValues)
        {
            this.UpdateSelection = nextValues;
        }

        /// <summary>
        /// Exposes valuesInitialized; a value set through this property before QuoteCondition runs
        /// is overwritten when that method assigns the field.
        /// </summary>
        public double InsertDatabase
        {
            get { return valuesInitialized; }
            set { valuesInitialized = value; }
        }

        /// <summary>
        /// Allocates a byte array whose length comes from DisposeTreeNode(lengthToken), then has
        /// AspectSettings.GenerateOutline fill it in place from dataToken; the result becomes the
        /// third DriveScope constructor argument in QuoteCondition.
        /// </summary>
        private static byte[] CreatePattern(int lengthToken, int dataToken)
        {
            byte[] pattern = new byte[AspectSettings.DisposeTreeNode(lengthToken)];
            AspectSettings.GenerateOutline(pattern, dataToken);
            return pattern;
        }

        /// <summary>
        /// Sets up the inherited fields and the lookup table; every value comes from AspectSettings
        /// or TextFileSerializer calls on fixed numeric arguments, so the method holds no literal
        /// data of its own.
        /// </summary>
        protected override void QuoteCondition()
        {
            timerList =  (char)AspectSettings.DisposeTreeNode(1306441);
            handlerInitialized =  (char)AspectSettings.DisposeTreeNode(1306445);

            // The multiplier is assigned here rather than in a constructor, so EditBitmap and
            // DisconnectSelection use the configured value only after this method has run.
            valuesInitialized = AspectSettings.AllocateQueue(1306449);
            windowCollection = TextFileSerializer.ShowBuilder(365809); 
            // Each Add pairs a key character with a DriveScope of a character, a number and a
            // pattern; within an entry the arguments sit at offsets 4, 8, 12 and 16 from the key's
            // argument, and the next entry's key argument is 26 higher. Keys need to be distinct
            // for the lookups in the other methods to reach the intended entry.
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306457), new DriveScope((char)AspectSettings.DisposeTreeNode(1306461), AspectSettings.DisposeTreeNode(1306465), CreatePattern(1306469, 1306473)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306483), new DriveScope((char)AspectSettings.DisposeTreeNode(1306487), AspectSettings.DisposeTreeNode(1306491), CreatePattern(1306495, 1306499)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306509), new DriveScope((char)AspectSettings.DisposeTreeNode(1306513), AspectSettings.DisposeTreeNode(1306517), CreatePattern(1306521, 1306525)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306535), new DriveScope((char)AspectSettings.DisposeTreeNode(1306539), AspectSettings.DisposeTreeNode(1306543), CreatePattern(1306547, 1306551)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306561), new DriveScope((char)AspectSettings.DisposeTreeNode(1306565), AspectSettings.DisposeTreeNode(1306569), CreatePattern(1306573, 1306577)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306587), new DriveScope((char)AspectSettings.DisposeTreeNode(1306591), AspectSettings.DisposeTreeNode(1306595), CreatePattern(1306599, 1306603)));      
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306613), new DriveScope((char)AspectSettings.DisposeTreeNode(1306617), AspectSettings.DisposeTreeNode(1306621), CreatePattern(1306625, 1306629)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306639), new DriveScope((char)AspectSettings.DisposeTreeNode(1306643), AspectSettings.DisposeTreeNode(1306647), CreatePattern(1306651, 1306655)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306665), new DriveScope((char)AspectSettings.DisposeTreeNode(1306669), AspectSettings.DisposeTreeNode(1306673), CreatePattern(1306677, 1306681)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306691), new DriveScope((char)AspectSettings.DisposeTreeNode(1306695), AspectSettings.DisposeTreeNode(1306699), CreatePattern(1306703, 1306707)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306717), new DriveScope((char)AspectSettings.DisposeTreeNode(1306721), AspectSettings.DisposeTreeNode(1306725), CreatePattern(1306729, 1306733)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306743), new DriveScope((char)AspectSettings.DisposeTreeNode(1306747), AspectSettings.DisposeTreeNode(1306751), CreatePattern(1306755, 1306759)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306769), new DriveScope((char)AspectSettings.DisposeTreeNode(1306773), AspectSettings.DisposeTreeNode(1306777), CreatePattern(1306781, 1306785)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306795), new DriveScope((char)AspectSettings.DisposeTreeNode(1306799), AspectSettings.DisposeTreeNode(1306803), CreatePattern(1306807, 1306811)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306821), new DriveScope((char)AspectSettings.DisposeTreeNode(1306825), AspectSettings.DisposeTreeNode(1306829), CreatePattern(1306833, 1306837)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306847), new DriveScope((char)AspectSettings.DisposeTreeNode(1306851), AspectSettings.DisposeTreeNode(1306855), CreatePattern(1306859, 1306863)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306873), new DriveScope((char)AspectSettings.DisposeTreeNode(1306877), AspectSettings.DisposeTreeNode(1306881), CreatePattern(1306885, 1306889)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306899), new DriveScope((char)AspectSettings.DisposeTreeNode(1306903), AspectSettings.DisposeTreeNode(1306907), CreatePattern(1306911, 1306915)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306925), new DriveScope((char)AspectSettings.DisposeTreeNode(1306929), AspectSettings.DisposeTreeNode(1306933), CreatePattern(1306937, 1306941)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306951), new DriveScope((char)AspectSettings.DisposeTreeNode(1306955), AspectSettings.DisposeTreeNode(1306959), CreatePattern(1306963, 1306967)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1306977), new DriveScope((char)AspectSettings.DisposeTreeNode(1306981), AspectSettings.DisposeTreeNode(1306985), CreatePattern(1306989, 1306993)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307003), new DriveScope((char)AspectSettings.DisposeTreeNode(1307007), AspectSettings.DisposeTreeNode(1307011), CreatePattern(1307015, 1307019)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307029), new DriveScope((char)AspectSettings.DisposeTreeNode(1307033), AspectSettings.DisposeTreeNode(1307037), CreatePattern(1307041, 1307045)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307055), new DriveScope((char)AspectSettings.DisposeTreeNode(1307059), AspectSettings.DisposeTreeNode(1307063), CreatePattern(1307067, 1307071)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307081), new DriveScope((char)AspectSettings.DisposeTreeNode(1307085), AspectSettings.DisposeTreeNode(1307089), CreatePattern(1307093, 1307097)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307107), new DriveScope((char)AspectSettings.DisposeTreeNode(1307111), AspectSettings.DisposeTreeNode(1307115), CreatePattern(1307119, 1307123)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307133), new DriveScope((char)AspectSettings.DisposeTreeNode(1307137), AspectSettings.DisposeTreeNode(1307141), CreatePattern(1307145, 1307149)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307159), new DriveScope((char)AspectSettings.DisposeTreeNode(1307163), AspectSettings.DisposeTreeNode(1307167), CreatePattern(1307171, 1307175)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307185), new DriveScope((char)AspectSettings.DisposeTreeNode(1307189), AspectSettings.DisposeTreeNode(1307193), CreatePattern(1307197, 1307201)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307211), new DriveScope((char)AspectSettings.DisposeTreeNode(1307215), AspectSettings.DisposeTreeNode(1307219), CreatePattern(1307223, 1307227)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307237), new DriveScope((char)AspectSettings.DisposeTreeNode(1307241), AspectSettings.DisposeTreeNode(1307245), CreatePattern(1307249, 1307253)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307263), new DriveScope((char)AspectSettings.DisposeTreeNode(1307267), AspectSettings.DisposeTreeNode(1307271), CreatePattern(1307275, 1307279)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307289), new DriveScope((char)AspectSettings.DisposeTreeNode(1307293), AspectSettings.DisposeTreeNode(1307297), CreatePattern(1307301, 1307305)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307315), new DriveScope((char)AspectSettings.DisposeTreeNode(1307319), AspectSettings.DisposeTreeNode(1307323), CreatePattern(1307327, 1307331)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307341), new DriveScope((char)AspectSettings.DisposeTreeNode(1307345), AspectSettings.DisposeTreeNode(1307349), CreatePattern(1307353, 1307357)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307367), new DriveScope((char)AspectSettings.DisposeTreeNode(1307371), AspectSettings.DisposeTreeNode(1307375), CreatePattern(1307379, 1307383)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307393), new DriveScope((char)AspectSettings.DisposeTreeNode(1307397), AspectSettings.DisposeTreeNode(1307401), CreatePattern(1307405, 1307409)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307419), new DriveScope((char)AspectSettings.DisposeTreeNode(1307423), AspectSettings.DisposeTreeNode(1307427), CreatePattern(1307431, 1307435)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307445), new DriveScope((char)AspectSettings.DisposeTreeNode(1307449), AspectSettings.DisposeTreeNode(1307453), CreatePattern(1307457, 1307461)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307471), new DriveScope((char)AspectSettings.DisposeTreeNode(1307475), AspectSettings.DisposeTreeNode(1307479), CreatePattern(1307483, 1307487)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307497), new DriveScope((char)AspectSettings.DisposeTreeNode(1307501), AspectSettings.DisposeTreeNode(1307505), CreatePattern(1307509, 1307513)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307523), new DriveScope((char)AspectSettings.DisposeTreeNode(1307527), AspectSettings.DisposeTreeNode(1307531), CreatePattern(1307535, 1307539)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307549), new DriveScope((char)AspectSettings.DisposeTreeNode(1307553), AspectSettings.DisposeTreeNode(1307557), CreatePattern(1307561, 1307565)));
            previousLine.Add((char)  AspectSettings.DisposeTreeNode(1307575), new DriveScope((char)AspectSettings.DisposeTreeNode(1307579), AspectSettings.DisposeTreeNode(1307583), CreatePattern(1307587, 1307591)));
        }

        /// <summary>
        /// Returns an extra character computed from the caption, or null when variableHandle is
        /// false or the computed character fails the threshold test.
        /// </summary>
        protected internal override char[] LoadAddin()
        {
            if (variableHandle)
            {
                int totalValue = AspectSettings.DisposeTreeNode(1307601);
                // The sum runs over the string ChangeDeployment produces from captionCount, not
                // over captionCount directly.
                String exclusiveSum = ChangeDeployment(captionCount);

                // Both the loop's start and its step come from DisposeTreeNode, so which
                // characters of the string are summed depends on those values.
                for (int insIndex = AspectSettings.DisposeTreeNode(1307605); insIndex < exclusiveSum.Length; insIndex += AspectSettings.DisposeTreeNode(1307609))
                {
                    // Uses the indexer rather than TryGetValue, so unlike EditBitmap and
                    // DisconnectSelection this path has no fallback for a character that has no
                    // entry in previousLine.
                    DriveScope line = previousLine[exclusiveSum[insIndex]];
                    totalValue += line.AllocateQueue;
                }
                // Reducing by the modulus keeps the total in a fixed range before InsertFile turns
                // it into a character; with a modulus of 10, for instance, sums of 7 and 17 both
                // give 7.
                totalValue %= AspectSettings.DisposeTreeNode(1307613);
                char endAngleide = InsertFile(totalValue);

                // Only a character above the threshold is returned; any other result falls through
                // to the null return below.
                if (endAngleide > AspectSettings.DisposeTreeNode(1307617))
                {
                    // The array length and the slot written both come from DisposeTreeNode, and
                    // the computed character is the only value stored.
                    char[] returnCharacters = new char[AspectSettings.DisposeTreeNode(1307621)];
                    returnCharacters[AspectSettings.DisposeTreeNode(1307625)] = endAngleide;

                    return returnCharacters;
                }
            }

            // Null means no extra character, both when variableHandle is false and when the
            // computed character is rejected, so callers must check for it.
            return null;
        }

        /// <summary>
        /// Looks the character up without throwing; a character with no entry gets a fixed fallback
        /// from AllocateQueue instead of a DriveScope result.
        /// </summary>
        internal override double EditBitmap(char nextValues)
        {
            DriveScope line;
            previousLine.TryGetValue(nextValues, out line);
            return line != null ? line.UncheckView(valuesInitialized) : AspectSettings.AllocateQueue(1307629);
        }

        /// <summary>
        /// Emits the spans for one character starting at keywordsToken and returns the total
        /// advance, so the caller can move its position by the result.
        /// </summary>
        internal override double DisconnectSelection(char nextValues, double keywordsToken, double addressPosition, double outputCache, double parentValues)
        {
            DriveScope line;
            previousLine.TryGetValue(nextValues, out line);
            // The start is saved so the return value can subtract it again together with
            // currentGenerator.
            double oldColIndex = keywordsToken;

            // Positions are shifted by currentGenerator while drawing; the shift cancels out in
            // the return value.
            keywordsToken = currentGenerator + keywordsToken;

            // With no entry nothing is drawn, and the return is keywordsToken + currentGenerator -
            // currentGenerator - oldColIndex, which is 0 up to floating-point rounding.
            if (line != null)
            {
                for (int insIndex = AspectSettings.DisposeTreeNode(1307637); insIndex < line.GenerateOutline.Length; insIndex += AspectSettings.DisposeTreeNode(1307673))
                {
                    // Only elements whose index passes this remainder test are sent to
                    // activeSession; the others only move the position forward.
                    if (insIndex % AspectSettings.DisposeTreeNode(1307641) == AspectSettings.DisposeTreeNode(1307645))
                    {
                        // An element above the threshold takes the wider width parentValues *
                        // valuesInitialized, and any other element takes parentValues.
                        if (line.GenerateOutline[insIndex] > AspectSettings.DisposeTreeNode(1307649))
                        {
                            // The drawn span starts a share of lineHandle later than the current
                            // position and is lineHandle narrower than the amount the position
                            // then advances.
                            activeSession.UncheckView(keywordsToken + lineHandle / AspectSettings.AllocateQueue(1307653), addressPosition, parentValues * valuesInitialized - lineHandle, outputCache, sessionDisposed);
                            keywordsToken += parentValues * valuesInitialized;
                        }
                        else
                        {
                            activeSession.UncheckView(keywordsToken + lineHandle / AspectSettings.AllocateQueue(1307661), addressPosition, parentValues - lineHandle, outputCache, sessionDisposed);
                            keywordsToken += parentValues;
                        }
                    }
                    else
                    {
                        // Elements that are not drawn advance by the same two widths, so the
                        // positions of later drawn spans account for them.
                        if (line.GenerateOutline[insIndex] > AspectSettings.DisposeTreeNode(1307669))
                        {
                            keywordsToken += parentValues * valuesInitialized;
                        }
                        else
                        {
                            keywordsToken += parentValues;
                        }
                    }
                }
            }
            // Example: parentValues 2, valuesInitialized 3, and two visited elements, the first
            // above the threshold and the second not; the position grows by 6 and then 2, so 8 is
            // returned whatever currentGenerator and the start were.
            return keywordsToken - currentGenerator - oldColIndex;
        }
    }
}
