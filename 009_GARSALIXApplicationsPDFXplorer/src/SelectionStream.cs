/*
 * Has the same structure as the check-character subclass of OutlineConverter, but uses its own
 * lookup keys and ExtractControl prefixes. DeleteProject walks sessionCount backwards and builds a
 * sum in which the weights alternate with the alt flag. It reduces that sum by a modulus to one
 * check character, or returns null when captionDisposed is false. AllocateCondition appends that
 * character only when timerMap is set. OpenVector places it between sessionCount and the optional
 * trailing character.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class SelectionStream : OutlineConverter
    {
public SelectionStream(){}public SelectionStream(string keywordsID) : base(keywordsID) { }
protected override void ToggleXmlFile()
        {
            base.ToggleXmlFile();
            childNode =LineManager.ExtractControl(369883);
            int[] versions = new int[QueueHelper.SearchFile(1331617)];
            versions[QueueHelper.SearchFile(1331621)] = QueueHelper.SearchFile(1331625);
            versionSet = versions;
            timerMap = (QueueHelper.SearchFile(1331629) != 0);
            captionDisposed = (QueueHelper.SearchFile(1331633) != 0);
        }
protected internal override char[] DeleteProject()
        {
            if (captionDisposed)
            {
                char[] ret = new char[QueueHelper.SearchFile(1331637)];
                int a = QueueHelper.SearchFile(1331641);
                bool alt = (QueueHelper.SearchFile(1331645) != 0);
                // The start is the end of sessionCount minus a looked-up offset. The loop runs
                // while the 0/1 value of i < limit matches a looked-up number.
                for (int i = sessionCount.Length - QueueHelper.SearchFile(1331649); (i < QueueHelper.SearchFile(1331673) ? 1 : 0) == QueueHelper.SearchFile(1331677);  i -= QueueHelper.SearchFile(1331669))
                {
                    int k = ((alt == true) ? QueueHelper.SearchFile(1331657) : QueueHelper.SearchFile(1331653));
                    // Each character is turned into an int by subtracting a looked-up offset. A
                    // character below that offset gives a negative term.
                    int tmp = (int)(sessionCount[i] - QueueHelper.SearchFile(1331661));
                    a += tmp * k;
                    // If the looked-up value is 0, alt flips on every step, so consecutive
                    // characters get the two weights in turn.
                    alt = (alt ? 1 : 0) == QueueHelper.SearchFile(1331665);
                }
                // A matching remainder maps to a fixed character. Otherwise the base is raised by
                // a looked-up value minus the remainder, and a negative sum gives a negative
                // remainder.
                if (a % QueueHelper.SearchFile(1331681) == QueueHelper.SearchFile(1331685))
                    ret[QueueHelper.SearchFile(1331689)] = (char)QueueHelper.SearchFile(1331693);
                else
                    ret[QueueHelper.SearchFile(1331697)] = (char)(QueueHelper.SearchFile(1331701) + (QueueHelper.SearchFile(1331705) - (a % QueueHelper.SearchFile(1331709))));
                return ret;
            }
            return null;
        }
/// <summary>
/// Gives the prefixed sessionCount, followed by the check character only when timerMap is true and
/// DeleteProject returns an array.
/// </summary>
protected override string AllocateCondition()
        {
            string header = "";
            if (timerMap == true)
            {
                char[] tmpVariable = DeleteProject();
                if (tmpVariable != null)
                    header = new string(tmpVariable[QueueHelper.SearchFile(1331713)], QueueHelper.SearchFile(1331717));
            }
            return LineManager.ExtractControl(370775) + sessionCount + header;
        }
/// <summary>
/// DeleteProject returns null when check characters are off, so the check character is omitted in that case.
/// </summary>
protected override string OpenVector()
        {
            string tmpVariable = (previousQuery == 0 || !syncObjectCache) ? "" : new string(previousQuery, QueueHelper.SearchFile(1331721));
            string tmpVariable1 = (timerInstance == 0 || !syncObjectCache) ? "" : new string(timerInstance, QueueHelper.SearchFile(1331725));
            string assembly = new string((char)QueueHelper.SearchFile(1331729), QueueHelper.SearchFile(1331733));
            char[] tmp = DeleteProject();
            string pool = (tmp == null) ? "" : new string(tmp[QueueHelper.SearchFile(1331737)], QueueHelper.SearchFile(1331741));
            return tmpVariable + assembly + LineManager.ExtractControl(370784) + sessionCount + pool + tmpVariable1;
        }
    }
}
