/*
 * Parses a line-based text stream into a FontMetricsData object in three passes over one
 * StreamReader: a header of key lines, an entry section whose lines carry key/value token pairs,
 * and a closing part that only scans for a marker line. The FontMetricsData constructor fills
 * every field with a default first. ExtractControl then overwrites whichever fields the header
 * names and fills the DisableAddin dictionary in place from the entry section. While reading
 * entries it tracks the smallest and largest ids, the largest value and the value of one chosen
 * id, and stores them after the section. An empty stream, a rejected first line or a failed
 * end-flag check after a section each throws an Exception with a looked-up message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds the values read by FontMetricsParser. The parser creates one instance and sets
    /// properties through their setters as matching lines are read, so any property whose key never
    /// appears keeps the value the constructor gave it.
    /// </summary>
    internal class FontMetricsData
    {
        private string publishReference;
        private string batchBuildToolbar;
        private string buildDevice;
        private string increaseForm;
        private double saveComponent;
        private bool navigateAssembly;
        private string uncheckTextFile;
        private double[] allocateNode;
        private double enableWindow;
        private double searchLine;
        private string selectResource;
        private double generateRegistry;
        private double disconnectBitmap;
        private double checkDialog;
        private double exitDevice;
        private double deleteEditor;
        private double copyProcess;
        /// <summary>
        /// Maps an integer id to a value. The parser adds one entry per accepted entry line through
        /// the indexer, so a repeated id overwrites the earlier value.
        /// </summary>
        private Dictionary<int, double> disableAddin;
        /// <summary>
        /// The constructor sets none of these four fields; the parser assigns them values derived
        /// from DisableAddin once the entry section ends.
        /// </summary>
        private double toggleMenu;
        private double loadConnection;
        private int openStream;
        private int generateView;

        /// <summary>
        /// String fields start empty, and numeric, flag and array fields start from looked-up
        /// values, so a parsed object has a value for every header key even when the stream omits
        /// that key.
        /// </summary>
        internal FontMetricsData()
        {
            selectResource = LineManager.ExtractControl(409641);
            publishReference = "";
            batchBuildToolbar = "";
            buildDevice = "";
            increaseForm = "";
            saveComponent = QueueHelper.ToggleAssistant(1427025);
            navigateAssembly = QueueHelper.SearchFile(1427033) != 0;
            uncheckTextFile = "";
            // The array length comes from a lookup and BuildFile fills its elements; when the
            // matching header key appears, the parser replaces the whole array.
            allocateNode = new double[QueueHelper.SearchFile(1427037)];
            QueueHelper.BuildFile(allocateNode, 1427041);
            enableWindow = QueueHelper.ToggleAssistant(1427074);
            searchLine = QueueHelper.ToggleAssistant(1427082);
            selectResource = LineManager.ExtractControl(409641);
            generateRegistry = QueueHelper.ToggleAssistant(1427090);
            disconnectBitmap = QueueHelper.ToggleAssistant(1427098);
            checkDialog = QueueHelper.ToggleAssistant(1427106);
            exitDevice = QueueHelper.ToggleAssistant(1427114);
            deleteEditor = QueueHelper.ToggleAssistant(1427122);
            copyProcess = QueueHelper.ToggleAssistant(1427130);
            disableAddin = new Dictionary<int, double>();
        }

        internal string PublishReference
        {
            get { return publishReference; }
            set { publishReference = value; }
        }

        internal string BatchBuildToolbar
        {
            get { return batchBuildToolbar; }
            set { batchBuildToolbar = value; }
        }

        internal string BuildDevice
        {
            get { return buildDevice; }
            set { buildDevice = value; }
        }

        internal string IncreaseForm
        {
            get { return increaseForm; }
            set { increaseForm = value; }
        }

        internal double SaveComponent
        {
            get { return saveComponent; }
            set { saveComponent = value; }
        }

        internal bool NavigateAssembly
        {
            get { return navigateAssembly; }
            set { navigateAssembly = value; }
        }

        internal string UncheckTextFile
        {
            get { return uncheckTextFile; }
            set { uncheckTextFile = value; }
        }

        internal double[] AllocateNode
        {
            get { return allocateNode; }
            set { allocateNode = value; }
        }

        internal double EnableWindow
        {
            get { return enableWindow; }
            set { enableWindow = value; }
        }

        internal double SearchLine
        {
            get { return searchLine; }
            set { searchLine = value; }
        }

        internal string SelectResource
        {
            get { return selectResource; }
            set { selectResource = value; }
        }

        internal double GenerateRegistry
        {
            get { return generateRegistry; }
            set { generateRegistry = value; }
        }

        internal double DisconnectBitmap
        {
            get { return disconnectBitmap; }
            set { disconnectBitmap = value; }
        }

        internal double CheckDialog
        {
            get { return checkDialog; }
            set { checkDialog = value; }
        }

        internal double ExitDevice
        {
            get { return exitDevice; }
            set { exitDevice = value; }
        }

        internal double DeleteEditor
        {
            get { return deleteEditor; }
            set { deleteEditor = value; }
        }

        internal double CopyProcess
        {
            get { return copyProcess; }
            set { copyProcess = value; }
        }

        /// <summary>
        /// Get-only, so callers and the parser change the dictionary's contents through this
        /// reference but cannot swap in another dictionary.
        /// </summary>
        internal Dictionary<int, double> DisableAddin
        {
            get { return disableAddin; }
        }

        internal double ToggleMenu
        {
            get { return toggleMenu; }
            set { toggleMenu = value; }
        }

        internal double LoadConnection
        {
            get { return loadConnection; }
            set { loadConnection = value; }
        }

        internal int OpenStream
        {
            get { return openStream; }
            set { openStream = value; }
        }

        internal int GenerateView
        {
            get { return generateView; }
            set { generateView = value; }
        }
    }

    /// <summary>
    /// Holds no state; parsing is done by the static ExtractControl, and the empty constructor is
    /// not needed for it.
    /// </summary>
    internal class FontMetricsParser
    {
        public FontMetricsParser()
        {
        }

        /// <summary>
        /// Reads from the stream's current position through a UTF-8 StreamReader. The same reader
        /// is used by all three sections in order, so each loop continues from the line where the
        /// previous one stopped. Errors from double.Parse, int.Parse, or an index past a line's
        /// tokens are not caught and reach the caller.
        /// </summary>
        internal static FontMetricsData ExtractControl(Stream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);

            string line = reader.ReadLine();
            // With an empty stream the first ReadLine returns null, and the method fails before
            // reading anything else.
            if (line == null)
            {
                throw new Exception(LineManager.ExtractControl(409666));
            }

            // The first line is tested for a looked-up prefix. The bool result becomes 0 or 1 and
            // is compared with a looked-up number; a match throws before any object is created.
            if ((line.StartsWith(LineManager.ExtractControl(409715)) ? 1 : 0) == QueueHelper.SearchFile(1427138))
                throw new Exception(LineManager.ExtractControl(409748));

            FontMetricsData instance = new FontMetricsData();

            // The do-while below repeats while this flag is false. Only the last key branch
            // assigns it, so header lines are read until that key appears or input runs out.
            bool headerEnd = QueueHelper.SearchFile(1427142) != 0;
            do
            {
                line = reader.ReadLine();

                // Running out of lines leaves headerEnd unchanged; the check after the loop
                // decides whether that counts as an error.
                if (line == null)
                    break;

                // The one-character separator set is rebuilt for each line. The Split options also
                // come from a lookup, so that value decides whether empty tokens are kept.
                char[] separators = new char[QueueHelper.SearchFile(1427146)];
                separators[QueueHelper.SearchFile(1427150)] = (char)QueueHelper.SearchFile(1427154);
                string[] array = line.Split(separators, (StringSplitOptions)QueueHelper.SearchFile(1427158));

                // Lines with too few tokens are skipped. Otherwise the token at a looked-up index
                // is the key, at most one branch below handles it, and unknown keys are ignored.
                if (array.Length > QueueHelper.SearchFile(1427162))
                {
                    string key = array[QueueHelper.SearchFile(1427166)];

                    if (key == LineManager.ExtractControl(409912))
                    {
                        instance.PublishReference = array[QueueHelper.SearchFile(1427270)];
                    }
                    else if (key == LineManager.ExtractControl(409929))
                    {
                        instance.BatchBuildToolbar = array[QueueHelper.SearchFile(1427274)];
                    }
                    else if (key == LineManager.ExtractControl(409946))
                    {
                        instance.BuildDevice = array[QueueHelper.SearchFile(1427278)];
                    }
                    else if (key == LineManager.ExtractControl(409967))
                    {
                        instance.IncreaseForm = array[QueueHelper.SearchFile(1427282)];
                    }
                    else if (key == LineManager.ExtractControl(409980))
                    {
                        // This key fills four slots of a new array from the same line, and the new
                        // array replaces the constructor's array. A line with fewer tokens than
                        // the indexes used throws IndexOutOfRangeException.
                        double[] values = new double[QueueHelper.SearchFile(1427286)];
                        // Values are parsed with the invariant culture, so a period decimal point
                        // is read the same way whatever the system culture is.
                        values[QueueHelper.SearchFile(1427290)] = double.Parse(array[QueueHelper.SearchFile(1427294)], CultureInfo.InvariantCulture);
                        values[QueueHelper.SearchFile(1427298)] = double.Parse(array[QueueHelper.SearchFile(1427302)], CultureInfo.InvariantCulture);
                        values[QueueHelper.SearchFile(1427306)] = double.Parse(array[QueueHelper.SearchFile(1427310)], CultureInfo.InvariantCulture);
                        values[QueueHelper.SearchFile(1427314)] = double.Parse(array[QueueHelper.SearchFile(1427318)], CultureInfo.InvariantCulture);
                        instance.AllocateNode = values;
                    }
                    else if (key == LineManager.ExtractControl(409997))
                    {
                        instance.SelectResource = array[QueueHelper.SearchFile(1427322)];
                    }
                    else if (key == LineManager.ExtractControl(410026))
                    {
                        instance.UncheckTextFile = array[QueueHelper.SearchFile(1427326)];
                    }
                    else if (key == LineManager.ExtractControl(410051))
                    {
                        // Numeric header values replace the constructor defaults. A token that is
                        // not a valid invariant-culture number makes double.Parse throw, which
                        // ends the whole parse.
                        instance.GenerateRegistry = double.Parse(array[QueueHelper.SearchFile(1427330)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410070))
                    {
                        instance.DisconnectBitmap = double.Parse(array[QueueHelper.SearchFile(1427334)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410085))
                    {
                        instance.CheckDialog = double.Parse(array[QueueHelper.SearchFile(1427338)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410102))
                    {
                        instance.ExitDevice = double.Parse(array[QueueHelper.SearchFile(1427342)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410121))
                    {
                        instance.DeleteEditor = double.Parse(array[QueueHelper.SearchFile(1427346)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410132))
                    {
                        instance.CopyProcess = double.Parse(array[QueueHelper.SearchFile(1427350)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410143))
                    {
                        instance.EnableWindow = double.Parse(array[QueueHelper.SearchFile(1427354)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410178))
                    {
                        instance.SearchLine = double.Parse(array[QueueHelper.SearchFile(1427358)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410215))
                    {
                        instance.SaveComponent = double.Parse(array[QueueHelper.SearchFile(1427362)], CultureInfo.InvariantCulture);
                    }
                    else if (key == LineManager.ExtractControl(410238))
                    {
                        // The flag is true only when the token equals a looked-up string exactly;
                        // string equality here is ordinal and case-sensitive.
                        instance.NavigateAssembly = array[QueueHelper.SearchFile(1427366)] == LineManager.ExtractControl(26511);
                    }
                    else if (key == LineManager.ExtractControl(410263))
                    {
                        // This is the only branch that changes headerEnd, so this key decides when
                        // the header loop stops.
                        headerEnd = QueueHelper.SearchFile(1427370) != 0;
                    }
                }
            }
            while (headerEnd == false);

            // headerEnd is compared with a looked-up number to decide whether the header ended
            // correctly or input ran out first.
            if ((headerEnd ? 1 : 0) == QueueHelper.SearchFile(1427378))
                throw new Exception(LineManager.ExtractControl(410296));

            // Second part of the file
            bool sectionEnd = QueueHelper.SearchFile(1427382) != 0;

            // The running results for the entry section start from looked-up values; if no line
            // passes the id test below, these starting values are what get stored.
            double defaultValue = QueueHelper.ToggleAssistant(1427386);
            double maxValue = QueueHelper.ToggleAssistant(1427394);

            int minId = QueueHelper.SearchFile(1427402);
            int maxId = QueueHelper.SearchFile(1427406);

            while (true)
            {
                line = reader.ReadLine();

                if (line == null)
                    break;

                // A line with the end prefix sets sectionEnd and stops the loop before it is
                // split. Running out of lines leaves sectionEnd unchanged.
                if (line.StartsWith(LineManager.ExtractControl(410405)))
                {
                    sectionEnd = QueueHelper.SearchFile(1427410) != 0;
                    break;
                }

                // Entry lines are split on two characters, so one line can hold several key and
                // value tokens in a row.
                char[] entrySeparators = new char[QueueHelper.SearchFile(1427414)];
                entrySeparators[QueueHelper.SearchFile(1427418)] = (char)QueueHelper.SearchFile(1427422);
                entrySeparators[QueueHelper.SearchFile(1427426)] = (char)QueueHelper.SearchFile(1427430);
                string[] array = line.Split(entrySeparators, (StringSplitOptions)QueueHelper.SearchFile(1427434));

                // id restarts from a looked-up value on every line, so a line without the id key
                // uses that value.
                int id = QueueHelper.SearchFile(1427438);

                // Tokens are walked from a looked-up start with a looked-up step, treating the
                // token at index as a key and a later token as its value. The loop ends early once
                // the value branch sets valueRead.
                for (int index = QueueHelper.SearchFile(1427442); index < array.Length; index += QueueHelper.SearchFile(1427462))
                {
                    bool valueRead = QueueHelper.SearchFile(1427446) != 0;
                    string key = array[index];

                    if (key == LineManager.ExtractControl(351471))
                    {
                        // int.Parse gets no culture argument here, so the current culture applies,
                        // unlike the double values.
                        id = int.Parse(array[index + QueueHelper.SearchFile(1427450)]);
                    }
                    else if (key == LineManager.ExtractControl(410434))
                    {
                        // The value is stored under whatever id was read earlier on the same line.
                        // An id token placed after this key has no effect on where this value
                        // goes, so token order within a line matters.
                        instance.DisableAddin[id] = double.Parse(array[index + QueueHelper.SearchFile(1427454)], CultureInfo.InvariantCulture);
                        valueRead = QueueHelper.SearchFile(1427458) != 0;
                    }

                    if (valueRead)
                        break;
                }

                // Only lines whose id passes this comparison update the running results. Inside,
                // DisableAddin[id] is read, which throws KeyNotFoundException if no value was
                // stored for that id.
                if ((id == QueueHelper.SearchFile(1427466) ? 1 : 0) == QueueHelper.SearchFile(1427470))
                {
                    // For one looked-up id, the stored value becomes the default value that is
                    // later saved to ToggleMenu.
                    if (id == QueueHelper.SearchFile(1427474))
                    {
                        defaultValue = instance.DisableAddin[id];
                    }

                    // Each id moves only a bound it lies beyond. Example: with minId starting at
                    // 10 and maxId at 20, ids 32, 5 and 40 end with minId 5 and maxId 40.
                    if (id < minId)
                    {
                        minId = id;
                    }
                    if (id > maxId)
                        maxId = id;

                    if (instance.DisableAddin[id] > maxValue)
                        maxValue = instance.DisableAddin[id];
                }
            }

            // Stores the tracked default, minimum id, maximum id and maximum value on the object,
            // whichever way the entry loop ended.
            instance.ToggleMenu = defaultValue;
            instance.OpenStream = minId;
            instance.GenerateView = maxId;
            instance.LoadConnection = maxValue;

            // sectionEnd is checked in the same way as headerEnd: it becomes 0 or 1, and the
            // method throws if that equals a looked-up number.
            if ((sectionEnd ? 1 : 0) == QueueHelper.SearchFile(1427486))
            {
                throw new Exception(LineManager.ExtractControl(410439));
            }

            // The closing part reads and discards lines until one starts with a looked-up prefix.
            bool fileEnd = QueueHelper.SearchFile(1427490) != 0;

            while (true)
            {
                line = reader.ReadLine();

                if (line == null)
                    break;

                if (line.StartsWith(LineManager.ExtractControl(410544)))
                {
                    fileEnd = QueueHelper.SearchFile(1427494) != 0;
                    break;
                }
            }

            // As with the earlier checks, fileEnd equal to a looked-up number throws. Otherwise
            // the filled object is returned.
            if ((fileEnd ? 1 : 0) == QueueHelper.SearchFile(1427502))
                throw new Exception(LineManager.ExtractControl(410573));

            return instance;
        }
    }
}
