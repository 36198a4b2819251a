/*
 * Turns the digit string held in sessionCount into a letter code, working as a VectorFactory
 * subclass. ToggleXmlFile fills inherited settings and a table of character-keyed ControlAttribute
 * entries. Among those settings are the two padding characters that OpenVector reads. OpenVector
 * calls DeleteProject to derive check characters from digits of sessionCount and appends them to
 * sessionCount. It then hands the combined string to ExtractOptions, which parses it as an Int32
 * and rewrites it as letters from the variableAvailable alphabet. AllocateCondition adds a fixed
 * prefix to the base class's value.
 */
using System.Text;
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class DomainOptions : VectorFactory
    {
        /// <summary>
        /// Alphabet for ExtractOptions, where each remainder is used as an index into this string.
        /// Its length must therefore exceed the largest remainder the looked-up modulus can
        /// produce. It is loaded by the field initializer, before either constructor body runs.
        /// </summary>
        string variableAvailable = LineManager.ExtractControl(369904);

        /// <summary>
        /// Constructor par défaut
        /// </summary>
        public DomainOptions()
        {
        }

        public DomainOptions(string keywordsID)
        {
            // Only the inherited ShowAction is set here. The padding characters, flags and
            // variableMap are still filled by ToggleXmlFile.
            ShowAction = keywordsID;
        }

        /// <summary>
        /// Assigns inherited state from QueueHelper lookups: the two padding characters later read
        /// by OpenVector, childTimer, childNode, a versionSet array with one slot written, and the
        /// timerMap flag.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            previousQuery = Convert.ToChar(QueueHelper.SearchFile(1313654));
            timerInstance = Convert.ToChar(QueueHelper.SearchFile(1313658));
            childTimer = QueueHelper.ToggleAssistant(1313662);
            childNode = LineManager.ExtractControl(369883);
            // The array length and the written index both come from lookups, so the index must be
            // below the length or the assignment throws IndexOutOfRangeException.
            int[] versions = new int[QueueHelper.SearchFile(1313670)];
            versions[QueueHelper.SearchFile(1313674)] = QueueHelper.SearchFile(1313678);
            this.versionSet = versions;
            this.timerMap = Convert.ToBoolean(QueueHelper.SearchFile(1313682));

            // Each of the 33 blocks below keeps the same order. First it allocates a buffer whose
            // size is looked up, then BuildFile fills it from its own key. Last, it stores a
            // ControlAttribute built from a looked-up character, a looked-up integer and that
            // buffer under a looked-up character key. The buffer must exist before BuildFile
            // receives it, so allocation comes first.
            byte[] bytes01 = new byte[QueueHelper.SearchFile(1313698)];
            QueueHelper.BuildFile(bytes01, 1313702);
            // The map key and the ControlAttribute's character and integer come from three
            // consecutive lookups. The buffer's size and contents use the two keys just above.
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313686))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313690)), QueueHelper.SearchFile(1313694), bytes01);

            byte[] bytes02 = new byte[QueueHelper.SearchFile(1313724)];
            QueueHelper.BuildFile(bytes02, 1313728);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313712))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313716)), QueueHelper.SearchFile(1313720), bytes02);

            byte[] bytes03 = new byte[QueueHelper.SearchFile(1313750)];
            QueueHelper.BuildFile(bytes03, 1313754);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313738))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313742)), QueueHelper.SearchFile(1313746), bytes03);

            byte[] bytes04 = new byte[QueueHelper.SearchFile(1313776)];
            QueueHelper.BuildFile(bytes04, 1313780);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313764))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313768)), QueueHelper.SearchFile(1313772), bytes04);

            byte[] bytes05 = new byte[QueueHelper.SearchFile(1313802)];
            QueueHelper.BuildFile(bytes05, 1313806);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313790))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313794)), QueueHelper.SearchFile(1313798), bytes05);

            byte[] bytes06 = new byte[QueueHelper.SearchFile(1313828)];
            QueueHelper.BuildFile(bytes06, 1313832);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313816))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313820)), QueueHelper.SearchFile(1313824), bytes06);

            byte[] bytes07 = new byte[QueueHelper.SearchFile(1313854)];
            QueueHelper.BuildFile(bytes07, 1313858);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313842))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313846)), QueueHelper.SearchFile(1313850), bytes07);

            byte[] bytes08 = new byte[QueueHelper.SearchFile(1313880)];
            QueueHelper.BuildFile(bytes08, 1313884);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313868))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313872)), QueueHelper.SearchFile(1313876), bytes08);

            byte[] bytes09 = new byte[QueueHelper.SearchFile(1313906)];
            QueueHelper.BuildFile(bytes09, 1313910);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313894))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313898)), QueueHelper.SearchFile(1313902), bytes09);

            byte[] bytes10 = new byte[QueueHelper.SearchFile(1313932)];
            QueueHelper.BuildFile(bytes10, 1313936);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313920))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313924)), QueueHelper.SearchFile(1313928), bytes10);

            byte[] bytes11 = new byte[QueueHelper.SearchFile(1313958)];
            QueueHelper.BuildFile(bytes11, 1313962);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313946))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313950)), QueueHelper.SearchFile(1313954), bytes11);

            byte[] bytes12 = new byte[QueueHelper.SearchFile(1313984)];
            QueueHelper.BuildFile(bytes12, 1313988);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313972))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1313976)), QueueHelper.SearchFile(1313980), bytes12);

            byte[] bytes13 = new byte[QueueHelper.SearchFile(1314010)];
            QueueHelper.BuildFile(bytes13, 1314014);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1313998))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314002)), QueueHelper.SearchFile(1314006), bytes13);

            byte[] bytes14 = new byte[QueueHelper.SearchFile(1314036)];
            QueueHelper.BuildFile(bytes14, 1314040);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314024))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314028)), QueueHelper.SearchFile(1314032), bytes14);

            byte[] bytes15 = new byte[QueueHelper.SearchFile(1314062)];
            QueueHelper.BuildFile(bytes15, 1314066);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314050))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314054)), QueueHelper.SearchFile(1314058), bytes15);

            byte[] bytes16 = new byte[QueueHelper.SearchFile(1314088)];
            QueueHelper.BuildFile(bytes16, 1314092);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314076))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314080)), QueueHelper.SearchFile(1314084), bytes16);

            byte[] bytes17 = new byte[QueueHelper.SearchFile(1314114)];
            QueueHelper.BuildFile(bytes17, 1314118);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314102))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314106)), QueueHelper.SearchFile(1314110), bytes17);

            byte[] bytes18 = new byte[QueueHelper.SearchFile(1314140)];
            QueueHelper.BuildFile(bytes18, 1314144);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314128))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314132)), QueueHelper.SearchFile(1314136), bytes18);

            byte[] bytes19 = new byte[QueueHelper.SearchFile(1314166)];
            QueueHelper.BuildFile(bytes19, 1314170);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314154))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314158)), QueueHelper.SearchFile(1314162), bytes19);

            byte[] bytes20 = new byte[QueueHelper.SearchFile(1314192)];
            QueueHelper.BuildFile(bytes20, 1314196);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314180))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314184)), QueueHelper.SearchFile(1314188), bytes20);

            byte[] bytes21 = new byte[QueueHelper.SearchFile(1314218)];
            QueueHelper.BuildFile(bytes21, 1314222);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314206))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314210)), QueueHelper.SearchFile(1314214), bytes21);

            byte[] bytes22 = new byte[QueueHelper.SearchFile(1314244)];
            QueueHelper.BuildFile(bytes22, 1314248);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314232))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314236)), QueueHelper.SearchFile(1314240), bytes22);

            byte[] bytes23 = new byte[QueueHelper.SearchFile(1314270)];
            QueueHelper.BuildFile(bytes23, 1314274);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314258))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314262)), QueueHelper.SearchFile(1314266), bytes23);

            byte[] bytes24 = new byte[QueueHelper.SearchFile(1314296)];
            QueueHelper.BuildFile(bytes24, 1314300);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314284))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314288)), QueueHelper.SearchFile(1314292), bytes24);

            byte[] bytes25 = new byte[QueueHelper.SearchFile(1314322)];
            QueueHelper.BuildFile(bytes25, 1314326);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314310))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314314)), QueueHelper.SearchFile(1314318), bytes25);

            byte[] bytes26 = new byte[QueueHelper.SearchFile(1314348)];
            QueueHelper.BuildFile(bytes26, 1314352);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314336))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314340)), QueueHelper.SearchFile(1314344), bytes26);

            byte[] bytes27 = new byte[QueueHelper.SearchFile(1314374)];
            QueueHelper.BuildFile(bytes27, 1314378);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314362))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314366)), QueueHelper.SearchFile(1314370), bytes27);

            byte[] bytes28 = new byte[QueueHelper.SearchFile(1314400)];
            QueueHelper.BuildFile(bytes28, 1314404);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314388))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314392)), QueueHelper.SearchFile(1314396), bytes28);

            byte[] bytes29 = new byte[QueueHelper.SearchFile(1314426)];
            QueueHelper.BuildFile(bytes29, 1314430);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314414))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314418)), QueueHelper.SearchFile(1314422), bytes29);

            byte[] bytes30 = new byte[QueueHelper.SearchFile(1314452)];
            QueueHelper.BuildFile(bytes30, 1314456);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314440))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314444)), QueueHelper.SearchFile(1314448), bytes30);

            byte[] bytes31 = new byte[QueueHelper.SearchFile(1314478)];
            QueueHelper.BuildFile(bytes31, 1314482);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314466))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314470)), QueueHelper.SearchFile(1314474), bytes31);

            byte[] bytes32 = new byte[QueueHelper.SearchFile(1314504)];
            QueueHelper.BuildFile(bytes32, 1314508);
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314492))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314496)), QueueHelper.SearchFile(1314500), bytes32);

            byte[] bytes33 = new byte[QueueHelper.SearchFile(1314530)];
            QueueHelper.BuildFile(bytes33, 1314534);
            // Last of the 33 entries. A new entry would repeat the allocate, fill and store order
            // with keys of its own.
            variableMap[Convert.ToChar(QueueHelper.SearchFile(1314518))] = new ControlAttribute(Convert.ToChar(QueueHelper.SearchFile(1314522)), QueueHelper.SearchFile(1314526), bytes33);
        }

        /// <summary>
        /// Reads eight characters of sessionCount at looked-up positions and subtracts a looked-up
        /// offset from each. In C# a char minus an int yields an int, so each becomes a number.
        /// Four of these numbers are used directly, and the other four are first multiplied by a
        /// looked-up factor.
        /// </summary>
        protected internal override char[] DeleteProject()
        {
            // sessionCount must be longer than the largest looked-up position, or the string
            // indexer throws IndexOutOfRangeException.
            int diff1 = sessionCount[QueueHelper.SearchFile(1314544)] - QueueHelper.SearchFile(1314548);
            int prod1 = QueueHelper.SearchFile(1314552) * (sessionCount[QueueHelper.SearchFile(1314556)] - QueueHelper.SearchFile(1314560));
            int diff2 = sessionCount[QueueHelper.SearchFile(1314564)] - QueueHelper.SearchFile(1314568);
            int prod2 = QueueHelper.SearchFile(1314572) * (sessionCount[QueueHelper.SearchFile(1314576)] - QueueHelper.SearchFile(1314580));
            int diff3 = sessionCount[QueueHelper.SearchFile(1314584)] - QueueHelper.SearchFile(1314588);
            int prod3 = QueueHelper.SearchFile(1314592) * (sessionCount[QueueHelper.SearchFile(1314596)] - QueueHelper.SearchFile(1314600));
            int diff4 = sessionCount[QueueHelper.SearchFile(1314604)] - QueueHelper.SearchFile(1314608);
            int prod4 = QueueHelper.SearchFile(1314612) * (sessionCount[QueueHelper.SearchFile(1314616)] - QueueHelper.SearchFile(1314620));
            // Each scaled product contributes its quotient plus its remainder by a looked-up
            // divisor, rather than the product itself.
            int div1 = prod1 / QueueHelper.SearchFile(1314624) + prod2 / QueueHelper.SearchFile(1314628) + prod3 / QueueHelper.SearchFile(1314632) + prod4 / QueueHelper.SearchFile(1314636);
            int rest1 = prod1 % QueueHelper.SearchFile(1314640) + prod2 % QueueHelper.SearchFile(1314644) + prod3 % QueueHelper.SearchFile(1314648) + prod4 % QueueHelper.SearchFile(1314652);
            // The four unscaled numbers are added straight into the total.
            int sum1 = diff1 + diff2 + diff3 + diff4;
            // The combined total is reduced modulo a looked-up value. C# keeps the dividend's sign
            // in %, so a negative total gives a negative result here. That can happen when a
            // character is below its offset.
            int sum2 = (div1 + rest1 + sum1) % QueueHelper.SearchFile(1314656);

            // A freshly allocated array is returned, and only the looked-up slot is written. Every
            // other slot keeps the default '\0'.
            char[] controlMod = new char[QueueHelper.SearchFile(1314660)];
            // The reduced sum is shifted by a looked-up offset and cast to char. In the default
            // unchecked context the cast wraps rather than throwing.
            controlMod[QueueHelper.SearchFile(1314664)] = (char)(sum2 + QueueHelper.SearchFile(1314668));
            return controlMod;
        }

        protected override string OpenVector()
        {
            // Padding is emitted only when the character is non-zero and syncObjectCache is set.
            // Otherwise an empty string leaves the code unwrapped. The repeat counts come from
            // lookups and must not be negative, or the string constructor throws
            // ArgumentOutOfRangeException.
            string begin = previousQuery != 0 && syncObjectCache ? new string(previousQuery, QueueHelper.SearchFile(1314672)) : "";
            string end = timerInstance != 0 && syncObjectCache ? new string(timerInstance, QueueHelper.SearchFile(1314676)) : "";
            char[] converter = null;

            // DeleteProject is overridable, so a subclass's version decides which characters are
            // appended below.
            converter = DeleteProject();

            string sum = "";
            // Walks converter from a looked-up start index with a looked-up step, concatenating
            // the selected characters. The null check covers an override that returns null, in
            // which case nothing is appended.
            if (converter != null)
                for (int i = QueueHelper.SearchFile(1314680); i < converter.Length; i += QueueHelper.SearchFile(1314684))
                    sum += converter[i];

            // sessionCount followed by the check characters is converted as one number. The
            // combined digits must therefore form a value that fits in Int32.
            string str = begin + ExtractOptions(sessionCount + sum) + end;
            return str;
        }

        /// <summary>
        /// Fonction utilisée pour extraire la suite de lettre correspondant à l'identifiant de la tâche.
        /// </summary>
        protected override string ExtractOptions(string keywordsID)
        {
            StringBuilder result = new StringBuilder();
            // Int32.Parse throws FormatException when keywordsID is not an integer, and
            // OverflowException when it lies outside Int32's range.
            int value = Int32.Parse(keywordsID);
            // The comparison is unsigned, so a negative value counts as larger than the threshold
            // and enters the loop. A value already at or below the threshold skips the loop, and
            // only the prefix is returned.
            while ((uint)value > (uint)QueueHelper.SearchFile(1314700))
            {
                // Each pass takes a remainder and then divides, using separately looked-up values,
                // and the remainder picks a character of variableAvailable. That character is
                // inserted at a looked-up position of the builder, which must lie within its
                // current length.
                int rest = value % QueueHelper.SearchFile(1314688);
                value /= QueueHelper.SearchFile(1314692);
                result.Insert(QueueHelper.SearchFile(1314696), this.variableAvailable[rest]);
            }
            // A fixed string from LineManager precedes the letters.
            return LineManager.ExtractControl(1305) + result.ToString();
        }

        protected override string AllocateCondition()
        {
            // Prepends a fixed LineManager string to whatever the base VectorFactory
            // implementation returns.
            return LineManager.ExtractControl(1308) + base.AllocateCondition();
        }
    }
}
