/*
 * Produces two string forms of sessionCount, each of which can end with a check character.
 * DeleteProject derives that character from a weighted sum of the characters. ToggleXmlFile sets
 * captionDisposed, which enables the check character at all, and timerMap, which also adds it to
 * AllocateCondition. OpenVector always includes the check character when DeleteProject returns
 * one, and wraps the result in optional leading and trailing characters.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class PcitureSerializer : OutlineConverter
    {
public PcitureSerializer(){}public PcitureSerializer(string keywordsID) : base(keywordsID) { }
protected override void ToggleXmlFile()
        {
            base.ToggleXmlFile();
            childNode =LineManager.ExtractControl(369883);
            int[] versions = new int[QueueHelper.SearchFile(1331461)];
            versions[QueueHelper.SearchFile(1331465)] = QueueHelper.SearchFile(1331469);
            versionSet = versions;
            timerMap = (QueueHelper.SearchFile(1331473) != 0);
            captionDisposed = (QueueHelper.SearchFile(1331477) != 0);
        }
protected internal override char[] DeleteProject()
        {
            if (captionDisposed)
            {
                char[] ret = new char[QueueHelper.SearchFile(1331481)];
                int a = QueueHelper.SearchFile(1331485);
                bool alt = (QueueHelper.SearchFile(1331489) != 0);
                // Scans sessionCount backwards from a looked-up offset before its end. The loop
                // continues while the 0/1 result of i < limit equals a looked-up value, and i
                // falls by a looked-up step each time.
                for (int i = sessionCount.Length - QueueHelper.SearchFile(1331493); (i < QueueHelper.SearchFile(1331517) ? 1 : 0) == QueueHelper.SearchFile(1331521);  i -= QueueHelper.SearchFile(1331513))
                {
                    int k = ((alt == true) ? QueueHelper.SearchFile(1331501) : QueueHelper.SearchFile(1331497));
                    int tmp = (int)(sessionCount[i] - QueueHelper.SearchFile(1331505));
                    a += tmp * k;
                    // alt becomes true only when its previous 0/1 value equals the looked-up
                    // number, so with 0 it flips on every step and the two weights alternate.
                    alt = (alt ? 1 : 0) == QueueHelper.SearchFile(1331509);
                }
                // One remainder value maps to a fixed character. Any other result becomes base +
                // (n − a % m); if n and m were both 7 and a were 23, 5 would be added to the base.
                // A negative sum gives a negative remainder.
                if (a % QueueHelper.SearchFile(1331525) == QueueHelper.SearchFile(1331529))
                    ret[QueueHelper.SearchFile(1331533)] = (char)QueueHelper.SearchFile(1331537);
                else
                    ret[QueueHelper.SearchFile(1331541)] = (char)(QueueHelper.SearchFile(1331545) + (QueueHelper.SearchFile(1331549) - (a % QueueHelper.SearchFile(1331553))));

                return ret;
            }
            return null;
        }
protected override string AllocateCondition()
        {
            string header = "";
            // The check character is added here only when timerMap is set and DeleteProject
            // returns an array.
            if (timerMap == true)
            {
                char[] tmpVariable = DeleteProject();
                if (tmpVariable != null)
                    header = new string(tmpVariable[QueueHelper.SearchFile(1331557)], QueueHelper.SearchFile(1331561));
            }
            return LineManager.ExtractControl(370761) + sessionCount + header;
        }
protected override string OpenVector()
        {
            string tmpVariable = (previousQuery == 0 || !syncObjectCache) ? "" : new string(previousQuery, QueueHelper.SearchFile(1331565));
            string tmpVariable1 = (timerInstance == 0 || !syncObjectCache) ? "" : new string(timerInstance, QueueHelper.SearchFile(1331569));
            string assembly = new string((char)QueueHelper.SearchFile(1331573), QueueHelper.SearchFile(1331577));
            // The check character is left out when captionDisposed is false.
            char[] tmp = DeleteProject();
            string pool = (tmp == null) ? "" : new string(tmp[QueueHelper.SearchFile(1331581)], QueueHelper.SearchFile(1331585));
            return tmpVariable + assembly + LineManager.ExtractControl(370770) + sessionCount + pool + tmpVariable1;
        }
    }
}
