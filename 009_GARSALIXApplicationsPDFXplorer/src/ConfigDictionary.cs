/*
 * Parses a little-endian binary metrics stream into a FontMetricsData. ExtractControl reads a
 * fixed header first, because its fields hold the offsets of everything else. It then seeks to
 * those offsets to read a second record, a name string and a table of integers. Each reader
 * advances the shared stream, so the header read must come before the seeks. The path string given
 * at construction is used only when the name read from the stream is empty; a substring of that
 * path becomes the name.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ConfigDictionary
    {
		/// <summary>
		/// Path-like text stored at construction; ExtractControl cuts a fallback name out of it.
		/// </summary>
		protected string keywordsID;

		internal ConfigDictionary(string keywordsID) {
        this.keywordsID = keywordsID;
        }

		/// <summary>
		/// Wraps the stream in a LittleEndianNumberReader; all helper reads share that reader's
		/// position.
		/// </summary>
		internal FontMetricsData ExtractControl(Stream keywordsID) {
            LittleEndianNumberReader queue = new LittleEndianNumberReader(keywordsID);

            // read header
           SelectionSerializer header = SearchFile(queue);
           // header.dataMap is the offset of the second record and header.nodeHeader is the offset
           // of the name, so both are read only after the header is complete.
           TreeNodeSerializer controlFile = RebuildToolbar(queue, (long)header.dataMap);
            string publishPath = ToggleDialog(queue, (long)header.nodeHeader);
            // For the fallback name, start is a fixed value when LastIndexOf returns the compared
            // value, otherwise a fixed step past the first marker. End is the full length when the
            // second marker yields the compared value, otherwise the marker's index.
            if (publishPath == "") {
                int first = this.keywordsID.LastIndexOf(LineManager.ExtractControl(408210));
                first = (first == QueueHelper.SearchFile(1427862) ? QueueHelper.SearchFile(1427870) : first + QueueHelper.SearchFile(1427866));
                int last = this.keywordsID.LastIndexOf(LineManager.ExtractControl(26623));
                last = (last == QueueHelper.SearchFile(1427874) ? this.keywordsID.Length : last);
                publishPath = this.keywordsID.Substring(first, last - first);
            }
            // The integer table at header.activeLog covers the code range firstValues to
            // categoryCount; its length comes from their difference plus a looked-up amount.
            int[] publishStatus = ToggleAssistant(queue, (long)header.activeLog, header.firstValues, header.categoryCount);
            // The flag comes from a bit mask test on reasonList, or from logCount equalling
            // nodeInitialized; either match selects one looked-up value and anything else selects
            // the other.
            FontMetricsData result = new FontMetricsData {
                PublishReference = publishPath,
                NavigateAssembly = ((header.reasonList & QueueHelper.SearchFile(1427878)) == QueueHelper.SearchFile(1427882) || header.logCount == header.nodeInitialized ? QueueHelper.SearchFile(1427890) : QueueHelper.SearchFile(1427886)) != 0,
                CheckDialog = header.urlLength,
                GenerateRegistry = controlFile.firstCategory,
                ExitDevice = controlFile.uriSet
            };
            // Bounds mixes both records: entry one depends on the flag above, entry two is the
            // negated uriSet plus a constant, and entries three and four come from nodeInitialized
            // and urlLength.
            double[] bounds = new double[QueueHelper.SearchFile(1427894)];
            bounds[QueueHelper.SearchFile(1427898)] = result.NavigateAssembly ? QueueHelper.SearchFile(1427906) : QueueHelper.SearchFile(1427902);
            bounds[QueueHelper.SearchFile(1427910)] = -(controlFile.uriSet + QueueHelper.SearchFile(1427914));
            bounds[QueueHelper.SearchFile(1427918)] = header.nodeInitialized + QueueHelper.SearchFile(1427922);
            bounds[QueueHelper.SearchFile(1427926)] = header.urlLength + QueueHelper.SearchFile(1427930);
            result.AllocateNode = bounds;
            result.SaveComponent = controlFile.urlCollection / QueueHelper.ToggleDialog(1427934);
            result.CopyProcess = QueueHelper.ToggleAssistant(1427938);
            result.DisconnectBitmap = controlFile.lastHandler;
            result.OpenStream = header.firstValues;
            result.GenerateView = header.categoryCount;
            double selectedValue = QueueHelper.ToggleAssistant(1427946);
            // Copies table values into DisableAddin indexed by code; table index is code minus
            // firstValues. The value at one particular code also becomes ToggleMenu; if that code
            // is never reached, ToggleMenu keeps the default set just above.
            for (int component = header.firstValues; (component > header.categoryCount ? 1 : 0) == QueueHelper.SearchFile(1427962); component += QueueHelper.SearchFile(1427958)) {
                result.DisableAddin[component] = publishStatus[component - header.firstValues];
                if (component == QueueHelper.SearchFile(1427954))
                    selectedValue = publishStatus[component - header.firstValues];
            }
            result.ToggleMenu = selectedValue;
            return result;
        }

		/// <summary>
		/// Reads the header fields strictly in declaration order; reordering any initializer shifts
		/// every later field because each read advances the stream. BuildFile results are narrowed
		/// to byte, and DeployEditor reads a raw block of looked-up length.
		/// </summary>
		private SelectionSerializer SearchFile(BinaryNumberReader keywordsID) {
            SelectionSerializer header = (new SelectionSerializer {
                keywordsID = keywordsID.RebuildToolbar(),
                windowAvailable = keywordsID.ToggleAssistant(),
                firstCategory = keywordsID.DeployEditor(QueueHelper.SearchFile(1427966)),
                lastHandler = keywordsID.RebuildToolbar(),
                previousLock = keywordsID.RebuildToolbar(),
                uriSet = keywordsID.RebuildToolbar(),
                urlCollection = keywordsID.RebuildToolbar(),
                urlLength = keywordsID.RebuildToolbar(),
                firstPropStore = keywordsID.RebuildToolbar(),
                linePosition = keywordsID.RebuildToolbar(),
                managerCache = (byte)keywordsID.BuildFile(),
                activeWrapper = (byte)keywordsID.BuildFile(),
                nextUrl = (byte)keywordsID.BuildFile(),
                activePropStore = keywordsID.RebuildToolbar(),
                rootVariable = (byte)keywordsID.BuildFile(),
                versionMap = keywordsID.RebuildToolbar(),
                pathCollection = keywordsID.RebuildToolbar(),
                reasonList = (byte)keywordsID.BuildFile(),
                logCount = keywordsID.RebuildToolbar(),
                nodeInitialized = keywordsID.RebuildToolbar(),
                firstValues = (byte)keywordsID.BuildFile(),
                categoryCount = (byte)keywordsID.BuildFile(),
                cancelAvailable = (byte)keywordsID.BuildFile(),
                windowMap = (byte)keywordsID.BuildFile(),
                rootReason = keywordsID.RebuildToolbar(),
                wrapperInitialized = keywordsID.ToggleAssistant(),
                lineID = keywordsID.ToggleAssistant(),
                keywordsList = keywordsID.ToggleAssistant(),
                captionPosition = keywordsID.ToggleAssistant(),
                propStoreInitialized = keywordsID.RebuildToolbar(),
                dataMap = keywordsID.ToggleAssistant(),
                activeLog = keywordsID.ToggleAssistant(),
                handlerEnabled = keywordsID.ToggleAssistant(),
                address = keywordsID.ToggleAssistant(),
                captionCache = keywordsID.ToggleAssistant(),
                nodeHeader = keywordsID.ToggleAssistant()
            });
            return header;
        }

		/// <summary>
		/// Seeks to the given offset, then reads the second record's fields in order; the last
		/// seven come from SearchFile.
		/// </summary>
		private TreeNodeSerializer RebuildToolbar(BinaryNumberReader keywordsID, long windowAvailable) {
            long offset = (long)keywordsID.DeleteDomain.Seek(windowAvailable, (SeekOrigin)QueueHelper.SearchFile(1427970));
            return new TreeNodeSerializer {
                keywordsID = keywordsID.RebuildToolbar(),
                windowAvailable = keywordsID.DeployEditor(QueueHelper.SearchFile(1427974)),
                firstCategory = keywordsID.RebuildToolbar(),
                lastHandler = keywordsID.RebuildToolbar(),
                previousLock = keywordsID.RebuildToolbar(),
                uriSet = keywordsID.RebuildToolbar(),
                urlCollection = keywordsID.SearchFile(),
                urlLength = keywordsID.SearchFile(),
                firstPropStore = keywordsID.SearchFile(),
                linePosition = keywordsID.SearchFile(),
                managerCache = keywordsID.SearchFile(),
                activeWrapper = keywordsID.SearchFile(),
                nextUrl = keywordsID.SearchFile()
            };
        }

		/// <summary>
		/// Reads a fixed-size block at the offset and scans for a terminator byte. If none is found
		/// before the bound, idx ends at the bound, and the decoded string covers that many bytes.
		/// </summary>
		private string ToggleDialog(BinaryNumberReader keywordsID, long windowAvailable) {
            long offset = (long)keywordsID.DeleteDomain.Seek(windowAvailable, (SeekOrigin)QueueHelper.SearchFile(1427978));

            byte[] dataBuffer = keywordsID.DeployEditor(QueueHelper.SearchFile(1427982));
            int idx = QueueHelper.SearchFile(1427986);
            while (idx < QueueHelper.SearchFile(1427998)) {
                if(dataBuffer[idx] == QueueHelper.SearchFile(1427990))
                    break;
                idx += QueueHelper.SearchFile(1427994);
            }
            string px = StreamInfo.SortEmulator.OpenOutline(dataBuffer, QueueHelper.SearchFile(1428002), idx);

            return px;
        } // ToggleDialog

		/// <summary>
		/// Allocates the table from the code range, seeks to its offset, and reads one value per
		/// slot, narrowing each to int.
		/// </summary>
		private int[] ToggleAssistant(BinaryNumberReader keywordsID, long windowAvailable, byte firstCategory, byte lastHandler) {
            int[] matches = new int[lastHandler - firstCategory + QueueHelper.SearchFile(1428006)];

            long offset = (long)keywordsID.DeleteDomain.Seek(windowAvailable, (SeekOrigin)QueueHelper.SearchFile(1428010));

            for (int i = QueueHelper.SearchFile(1428014); i < matches.Length; i += QueueHelper.SearchFile(1428018))
                matches[i] = (int)keywordsID.RebuildToolbar();

            return (matches);
        } // ToggleAssistant
    } // ConfigDictionary
}
