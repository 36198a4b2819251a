/*
 * Builds lookup tables in the ToggleXmlFile setup step and uses them in DeleteProject to pick one
 * character from the characters of sessionCount. ToggleXmlFile runs the base setup, fills
 * userDataHeader with character rows, and registers StreamQueue entries in variableMap keyed by
 * character. DeleteProject looks up each visited character of sessionCount, splits its
 * ToggleAssistant value into two running sums, and reduces them to a row and column of
 * userDataHeader. The setup must run before DeleteProject, because userDataHeader is null until
 * then.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class AssistantFactory : TextFileSettings
    {
        /// <summary>
        /// Jagged table read as [row][column] by DeleteProject; it is null until ToggleXmlFile
        /// allocates it, and any row ToggleXmlFile does not assign stays null.
        /// </summary>
        private char[][] userDataHeader = null;
/// <summary>
/// Neither constructor does any setup of its own; keywordsID goes unchanged to the TextFileSettings
/// constructor.
/// </summary>
public AssistantFactory(){}public AssistantFactory(string keywordsID) : base(keywordsID) { }
/// <summary>
/// Allocates a char array of the requested length, passes it with key to QueueHelper.BuildFile, and
/// returns that same array, so whatever BuildFile writes into it is what the caller gets. A
/// negative length throws before BuildFile is reached.
/// </summary>
private static char[] FilledChars(int length, int key)
        {
            char[] chars = new char[length];
            QueueHelper.BuildFile(chars, key);
            return chars;
        }
/// <summary>
/// Byte counterpart of FilledChars: same allocation, same BuildFile call with key, same array
/// returned.
/// </summary>
private static byte[] FilledBytes(int length, int key)
        {
            byte[] bytes = new byte[length];
            QueueHelper.BuildFile(bytes, key);
            return bytes;
        }
/// <summary>
/// Returns a zero-filled byte array with one position set. The cast to byte keeps only the low 8
/// bits, so 300 would be stored as 44, and an index outside 0..length−1 throws
/// IndexOutOfRangeException.
/// </summary>
private static byte[] SparseBytes(int length, int index, int value)
        {
            byte[] bytes = new byte[length];
            bytes[index] = (byte)value;
            return bytes;
        }
/// <summary>
/// Sets two positions in order, so if both indexes are equal the second value overwrites the first.
/// </summary>
private static byte[] SparseBytes(int length, int firstIndex, int firstValue, int secondIndex, int secondValue)
        {
            byte[] bytes = new byte[length];
            bytes[firstIndex] = (byte)firstValue;
            bytes[secondIndex] = (byte)secondValue;
            return bytes;
        }
/// <summary>
/// Every literal below is only an argument to QueueHelper.SearchFile, QueueHelper.BuildFile or
/// LineManager.ExtractControl; the values actually stored come from those calls.
/// </summary>
protected override void ToggleXmlFile()
        {
            // The base setup runs first, so any value it gives to the members assigned below is
            // replaced here.
            base.ToggleXmlFile();
            // Each looked-up int is cast to char, which keeps only its low 16 bits.
            previousQuery = (char)QueueHelper.SearchFile(1330409);
timerInstance = (char)QueueHelper.SearchFile(1330413);
            // Any nonzero looked-up value makes captionDisposed true; while it is false,
            // DeleteProject returns null.
            captionDisposed = (QueueHelper.SearchFile(1330417) != 0);

            childNode =LineManager.ExtractControl(370688);
            // The row count is read before any row is assigned. Each of the six row indexes below
            // must be less than it, or the assignment throws. Each row gets its own length and
            // BuildFile key.
            userDataHeader = new char[QueueHelper.SearchFile(1330421)][];
            userDataHeader[QueueHelper.SearchFile(1330425)] = FilledChars(QueueHelper.SearchFile(1330429), 1330433);
            userDataHeader[QueueHelper.SearchFile(1330446)] = FilledChars(QueueHelper.SearchFile(1330450), 1330454);

            userDataHeader[QueueHelper.SearchFile(1330467)] = FilledChars(QueueHelper.SearchFile(1330471), 1330475);
            userDataHeader[QueueHelper.SearchFile(1330488)] = FilledChars(QueueHelper.SearchFile(1330492), 1330496);
            userDataHeader[QueueHelper.SearchFile(1330509)] = FilledChars(QueueHelper.SearchFile(1330513), 1330517);
            userDataHeader[QueueHelper.SearchFile(1330530)] = FilledChars(QueueHelper.SearchFile(1330534), 1330538);

            // Each variableMap assignment pairs a key character with a StreamQueue built from a
            // char, an int and a byte array. There are thirty-eight assignments: thirty use a
            // BuildFile-filled array, six a two-position SparseBytes array and two a one-position
            // one.
            variableMap[(char)QueueHelper.SearchFile(1330551)] = new StreamQueue((char)QueueHelper.SearchFile(1330555), QueueHelper.SearchFile(1330559), SparseBytes(QueueHelper.SearchFile(1330563), QueueHelper.SearchFile(1330567), QueueHelper.SearchFile(1330571), QueueHelper.SearchFile(1330575), QueueHelper.SearchFile(1330579)));

            variableMap[(char)QueueHelper.SearchFile(1330583)] = new StreamQueue((char)QueueHelper.SearchFile(1330587), QueueHelper.SearchFile(1330591), FilledBytes(QueueHelper.SearchFile(1330595), 1330599));

            variableMap[(char)QueueHelper.SearchFile(1330604)] = new StreamQueue((char)QueueHelper.SearchFile(1330608), QueueHelper.SearchFile(1330612), FilledBytes(QueueHelper.SearchFile(1330616), 1330620));

            variableMap[(char)QueueHelper.SearchFile(1330625)] = new StreamQueue((char)QueueHelper.SearchFile(1330629), QueueHelper.SearchFile(1330633), FilledBytes(QueueHelper.SearchFile(1330637), 1330641));

            variableMap[(char)QueueHelper.SearchFile(1330646)] = new StreamQueue((char)QueueHelper.SearchFile(1330650), QueueHelper.SearchFile(1330654), FilledBytes(QueueHelper.SearchFile(1330658), 1330662));

            variableMap[(char)QueueHelper.SearchFile(1330667)] = new StreamQueue((char)QueueHelper.SearchFile(1330671), QueueHelper.SearchFile(1330675), FilledBytes(QueueHelper.SearchFile(1330679), 1330683));

            variableMap[(char)QueueHelper.SearchFile(1330688)] = new StreamQueue((char)QueueHelper.SearchFile(1330692), QueueHelper.SearchFile(1330696), FilledBytes(QueueHelper.SearchFile(1330700), 1330704));

            variableMap[(char)QueueHelper.SearchFile(1330709)] = new StreamQueue((char)QueueHelper.SearchFile(1330713), QueueHelper.SearchFile(1330717), SparseBytes(QueueHelper.SearchFile(1330721), QueueHelper.SearchFile(1330725), QueueHelper.SearchFile(1330729), QueueHelper.SearchFile(1330733), QueueHelper.SearchFile(1330737)));

            variableMap[(char)QueueHelper.SearchFile(1330741)] = new StreamQueue((char)QueueHelper.SearchFile(1330745), QueueHelper.SearchFile(1330749), FilledBytes(QueueHelper.SearchFile(1330753), 1330757));

            variableMap[(char)QueueHelper.SearchFile(1330762)] = new StreamQueue((char)QueueHelper.SearchFile(1330766), QueueHelper.SearchFile(1330770), FilledBytes(QueueHelper.SearchFile(1330774), 1330778));

            variableMap[(char)QueueHelper.SearchFile(1330783)] = new StreamQueue((char)QueueHelper.SearchFile(1330787), QueueHelper.SearchFile(1330791), FilledBytes(QueueHelper.SearchFile(1330795), 1330799));

            variableMap[(char)QueueHelper.SearchFile(1330804)] = new StreamQueue((char)QueueHelper.SearchFile(1330808), QueueHelper.SearchFile(1330812), FilledBytes(QueueHelper.SearchFile(1330816), 1330820));

            variableMap[(char)QueueHelper.SearchFile(1330825)] = new StreamQueue((char)QueueHelper.SearchFile(1330829), QueueHelper.SearchFile(1330833), FilledBytes(QueueHelper.SearchFile(1330837), 1330841));

            variableMap[(char)QueueHelper.SearchFile(1330846)] = new StreamQueue((char)QueueHelper.SearchFile(1330850), QueueHelper.SearchFile(1330854), FilledBytes(QueueHelper.SearchFile(1330858), 1330862));

            variableMap[(char)QueueHelper.SearchFile(1330867)] = new StreamQueue((char)QueueHelper.SearchFile(1330871), QueueHelper.SearchFile(1330875), SparseBytes(QueueHelper.SearchFile(1330879), QueueHelper.SearchFile(1330883), QueueHelper.SearchFile(1330887), QueueHelper.SearchFile(1330891), QueueHelper.SearchFile(1330895)));

            variableMap[(char)QueueHelper.SearchFile(1330899)] = new StreamQueue((char)QueueHelper.SearchFile(1330903), QueueHelper.SearchFile(1330907), FilledBytes(QueueHelper.SearchFile(1330911), 1330915));

            variableMap[(char)QueueHelper.SearchFile(1330920)] = new StreamQueue((char)QueueHelper.SearchFile(1330924), QueueHelper.SearchFile(1330928), FilledBytes(QueueHelper.SearchFile(1330932), 1330936));

            variableMap[(char)QueueHelper.SearchFile(1330941)] = new StreamQueue((char)QueueHelper.SearchFile(1330945), QueueHelper.SearchFile(1330949), FilledBytes(QueueHelper.SearchFile(1330953), 1330957));

            variableMap[(char)QueueHelper.SearchFile(1330962)] = new StreamQueue((char)QueueHelper.SearchFile(1330966), QueueHelper.SearchFile(1330970), FilledBytes(QueueHelper.SearchFile(1330974), 1330978));

            variableMap[(char)QueueHelper.SearchFile(1330983)] = new StreamQueue((char)QueueHelper.SearchFile(1330987), QueueHelper.SearchFile(1330991), FilledBytes(QueueHelper.SearchFile(1330995), 1330999));

            variableMap[(char)QueueHelper.SearchFile(1331004)] = new StreamQueue((char)QueueHelper.SearchFile(1331008), QueueHelper.SearchFile(1331012), FilledBytes(QueueHelper.SearchFile(1331016), 1331020));

            variableMap[(char)QueueHelper.SearchFile(1331025)] = new StreamQueue((char)QueueHelper.SearchFile(1331029), QueueHelper.SearchFile(1331033), SparseBytes(QueueHelper.SearchFile(1331037), QueueHelper.SearchFile(1331041), QueueHelper.SearchFile(1331045), QueueHelper.SearchFile(1331049), QueueHelper.SearchFile(1331053)));

            variableMap[(char)QueueHelper.SearchFile(1331057)] = new StreamQueue((char)QueueHelper.SearchFile(1331061), QueueHelper.SearchFile(1331065), FilledBytes(QueueHelper.SearchFile(1331069), 1331073));

            variableMap[(char)QueueHelper.SearchFile(1331078)] = new StreamQueue((char)QueueHelper.SearchFile(1331082), QueueHelper.SearchFile(1331086), FilledBytes(QueueHelper.SearchFile(1331090), 1331094));

            variableMap[(char)QueueHelper.SearchFile(1331099)] = new StreamQueue((char)QueueHelper.SearchFile(1331103), QueueHelper.SearchFile(1331107), FilledBytes(QueueHelper.SearchFile(1331111), 1331115));

            variableMap[(char)QueueHelper.SearchFile(1331120)] = new StreamQueue((char)QueueHelper.SearchFile(1331124), QueueHelper.SearchFile(1331128), FilledBytes(QueueHelper.SearchFile(1331132), 1331136));

            variableMap[(char)QueueHelper.SearchFile(1331141)] = new StreamQueue((char)QueueHelper.SearchFile(1331145), QueueHelper.SearchFile(1331149), FilledBytes(QueueHelper.SearchFile(1331153), 1331157));

            variableMap[(char)QueueHelper.SearchFile(1331162)] = new StreamQueue((char)QueueHelper.SearchFile(1331166), QueueHelper.SearchFile(1331170), FilledBytes(QueueHelper.SearchFile(1331174), 1331178));

            variableMap[(char)QueueHelper.SearchFile(1331183)] = new StreamQueue((char)QueueHelper.SearchFile(1331187), QueueHelper.SearchFile(1331191), SparseBytes(QueueHelper.SearchFile(1331195), QueueHelper.SearchFile(1331199), QueueHelper.SearchFile(1331203), QueueHelper.SearchFile(1331207), QueueHelper.SearchFile(1331211)));

            variableMap[(char)QueueHelper.SearchFile(1331215)] = new StreamQueue((char)QueueHelper.SearchFile(1331219), QueueHelper.SearchFile(1331223), FilledBytes(QueueHelper.SearchFile(1331227), 1331231));

            variableMap[(char)QueueHelper.SearchFile(1331236)] = new StreamQueue((char)QueueHelper.SearchFile(1331240), QueueHelper.SearchFile(1331244), FilledBytes(QueueHelper.SearchFile(1331248), 1331252));

            variableMap[(char)QueueHelper.SearchFile(1331257)] = new StreamQueue((char)QueueHelper.SearchFile(1331261), QueueHelper.SearchFile(1331265), FilledBytes(QueueHelper.SearchFile(1331269), 1331273));

            variableMap[(char)QueueHelper.SearchFile(1331278)] = new StreamQueue((char)QueueHelper.SearchFile(1331282), QueueHelper.SearchFile(1331286), FilledBytes(QueueHelper.SearchFile(1331290), 1331294));

            variableMap[(char)QueueHelper.SearchFile(1331299)] = new StreamQueue((char)QueueHelper.SearchFile(1331303), QueueHelper.SearchFile(1331307), FilledBytes(QueueHelper.SearchFile(1331311), 1331315));

            variableMap[(char)QueueHelper.SearchFile(1331320)] = new StreamQueue((char)QueueHelper.SearchFile(1331324), QueueHelper.SearchFile(1331328), FilledBytes(QueueHelper.SearchFile(1331332), 1331336));

            variableMap[(char)QueueHelper.SearchFile(1331341)] = new StreamQueue((char)QueueHelper.SearchFile(1331345), QueueHelper.SearchFile(1331349), SparseBytes(QueueHelper.SearchFile(1331353), QueueHelper.SearchFile(1331357), QueueHelper.SearchFile(1331361), QueueHelper.SearchFile(1331365), QueueHelper.SearchFile(1331369)));

            // The last two entries use the one-position SparseBytes overload, so each array holds
            // at most one nonzero byte.
            variableMap[(char)QueueHelper.SearchFile(1331373)] = new StreamQueue((char)QueueHelper.SearchFile(1331377), QueueHelper.SearchFile(1331381), SparseBytes(QueueHelper.SearchFile(1331385), QueueHelper.SearchFile(1331389), QueueHelper.SearchFile(1331393)));

            variableMap[(char)QueueHelper.SearchFile(1331397)] = new StreamQueue((char)QueueHelper.SearchFile(1331401), QueueHelper.SearchFile(1331405), SparseBytes(QueueHelper.SearchFile(1331409), QueueHelper.SearchFile(1331413), QueueHelper.SearchFile(1331417)));

        }
/// <summary>
/// Returns null while captionDisposed is false. Otherwise it returns a new array in which one
/// looked-up slot holds a character from userDataHeader, and every other slot stays '\0'.
/// </summary>
protected internal override char[] DeleteProject()
        {
            if (captionDisposed)
            {
                char[] ret = new char[QueueHelper.SearchFile(1331421)];
                int a = QueueHelper.SearchFile(1331425);
                int b = QueueHelper.SearchFile(1331429);
                // Visits sessionCount from a looked-up start with a looked-up step. The cast
                // result is used without a null check, so every visited character must have a
                // StreamQueue registered by ToggleXmlFile.
                for (int i = QueueHelper.SearchFile(1331433); i < sessionCount.Length; i += QueueHelper.SearchFile(1331445))
                {
                    StreamQueue tmpVariable = (StreamQueue)variableMap[sessionCount[i]];
                    // The right-shifted part of ToggleAssistant goes to a and the masked part to
                    // b. For illustration, a shift of 4 and a mask of 15 would turn 0x35 into 3
                    // added to a and 5 added to b.
                    a += tmpVariable.ToggleAssistant >> QueueHelper.SearchFile(1331437);
                    b += tmpVariable.ToggleAssistant & QueueHelper.SearchFile(1331441);
                }
                // C# keeps the sign of the dividend, so a negative sum would give a negative index
                // and throw. For any non-negative sum, a stays valid only if its modulus is at
                // most the row count, and b only if its modulus is at most the length of the
                // chosen row.
                a %= QueueHelper.SearchFile(1331449);
                b %= QueueHelper.SearchFile(1331453);
                // The row that a selects must be one of the six filled in ToggleXmlFile, because
                // an unassigned row is null.
                ret[QueueHelper.SearchFile(1331457)] = userDataHeader[a][b];
                return ret;
            }
            return null;
        }
    }
}
