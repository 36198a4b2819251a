/*
 * ConfigTable is the shared base for content stream operator objects: each instance holds one
 * PDFContentStreamOperatorType and an optional FileManager, and every instance shares a static
 * table from operator type to string. Subclasses override PublishSolution to write their own
 * operand values to a stream and then call the base version, which writes the string mapped to the
 * instance's type. As a result, a subclass's values always come before the mapped string in the
 * output. ReplaceFile and FindDatabase work the other way round: they turn a character or byte
 * sequence into an operator type by a weighted sum, and FreeBitmap turns a type back into its
 * mapped string.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base type for every operator object in this namespace; a subclass fixes its operator type by
    /// what it passes to this constructor.
    /// </summary>
    public class ConfigTable
    {
        /// <summary>
        /// Built once by the static constructor and shared by all instances. Every lookup here uses
        /// the Dictionary indexer, so a type with no entry throws KeyNotFoundException. That
        /// applies to ResolvePackage, PublishSolution and FreeBitmap.
        /// </summary>
        private static Dictionary<GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType, string> firstValues;
        /// <summary>
        /// Null until assembly code assigns it through UnregisterTemplate.
        /// ContextHelper.CloseAssistant reads GenerateView from it, so it must be set before that
        /// getter runs.
        /// </summary>
        private GARSALIX.Applications.PDFXplorer.FileManager categoryCount;
        /// <summary>
        /// Key into firstValues; it decides which string ResolvePackage returns and the base
        /// PublishSolution writes.
        /// </summary>
        private GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType cancelAvailable;
        /// <summary>
        /// Stores the type as given and does not check it against firstValues, so a bad type only
        /// fails later, at the first lookup.
        /// </summary>
        public ConfigTable(PDFContentStreamOperatorType keywordsID)
        {
            cancelAvailable = keywordsID;
        }
        /// <summary>
        /// Runs once, before the first use of the class. The initializer uses indexer assignment,
        /// so a repeated key replaces the earlier value instead of throwing. An exception thrown
        /// while the table is built surfaces as TypeInitializationException and makes the class
        /// unusable.
        /// </summary>
        static ConfigTable()
        {
            firstValues = new Dictionary<GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType, string>
            {
                [(GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType)QueueHelper.SearchFile(1653433)] = LineManager.ExtractControl(351661),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653437)] = LineManager.ExtractControl(13899),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653441)] = LineManager.ExtractControl(423569),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653445)] = LineManager.ExtractControl(423574),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653449)] = LineManager.ExtractControl(423579),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653453)] = LineManager.ExtractControl(423586),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653457)] = LineManager.ExtractControl(423591),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653461)] = LineManager.ExtractControl(423598),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653465)] = LineManager.ExtractControl(423603),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653469)] = LineManager.ExtractControl(351664),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653473)] = LineManager.ExtractControl(420036),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653477)] = LineManager.ExtractControl(423608),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653481)] = LineManager.ExtractControl(417874),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653485)] = LineManager.ExtractControl(349728),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653489)] = LineManager.ExtractControl(423613),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653493)] = LineManager.ExtractControl(423618),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653497)] = LineManager.ExtractControl(423623),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653501)] = LineManager.ExtractControl(423628),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653505)] = LineManager.ExtractControl(423633),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653509)] = LineManager.ExtractControl(423638),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653513)] = LineManager.ExtractControl(417864),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653517)] = LineManager.ExtractControl(423645),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653521)] = LineManager.ExtractControl(31272),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653525)] = LineManager.ExtractControl(345133),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653529)] = LineManager.ExtractControl(423650),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653533)] = LineManager.ExtractControl(29457),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653537)] = LineManager.ExtractControl(351480),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653541)] = LineManager.ExtractControl(423655),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653545)] = LineManager.ExtractControl(351670),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653549)] = LineManager.ExtractControl(351673),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653553)] = LineManager.ExtractControl(423660),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653557)] = LineManager.ExtractControl(351676),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653561)] = LineManager.ExtractControl(351486),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653565)] = LineManager.ExtractControl(29465),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653569)] = LineManager.ExtractControl(351489),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653573)] = LineManager.ExtractControl(26645),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653577)] = LineManager.ExtractControl(351679),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653581)] = LineManager.ExtractControl(351495),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653585)] = LineManager.ExtractControl(423665),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653589)] = LineManager.ExtractControl(26660),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653593)] = LineManager.ExtractControl(351688),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653597)] = LineManager.ExtractControl(351507),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653601)] = LineManager.ExtractControl(423670),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653605)] = LineManager.ExtractControl(29460),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653609)] = LineManager.ExtractControl(423675),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653613)] = LineManager.ExtractControl(423680),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653617)] = LineManager.ExtractControl(351694),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653621)] = LineManager.ExtractControl(351513),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653625)] = LineManager.ExtractControl(29468),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653629)] = LineManager.ExtractControl(371767),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653633)] = LineManager.ExtractControl(372355),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653637)] = LineManager.ExtractControl(372348),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653641)] = LineManager.ExtractControl(366889),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653645)] = LineManager.ExtractControl(423685),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653649)] = LineManager.ExtractControl(423690),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653653)] = LineManager.ExtractControl(423695),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653657)] = LineManager.ExtractControl(423700),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653661)] = LineManager.ExtractControl(29565),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653665)] = LineManager.ExtractControl(423705),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653669)] = LineManager.ExtractControl(423710),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653673)] = LineManager.ExtractControl(423715),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653677)] = LineManager.ExtractControl(423720),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653681)] = LineManager.ExtractControl(423725),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653685)] = LineManager.ExtractControl(423730),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653689)] = LineManager.ExtractControl(423735),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653693)] = LineManager.ExtractControl(423740),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653697)] = LineManager.ExtractControl(351700),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653701)] = LineManager.ExtractControl(351703),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653705)] = LineManager.ExtractControl(351522),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653709)] = LineManager.ExtractControl(423745),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653713)] = LineManager.ExtractControl(351706),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653717)] = LineManager.ExtractControl(423750),
                [(PDFContentStreamOperatorType)QueueHelper.SearchFile(1653721)] = LineManager.ExtractControl(32085)
            };
        }
        /// <summary>
        /// The setter is internal, so code outside the assembly can read the FileManager but cannot
        /// attach one.
        /// </summary>
        public FileManager UnregisterTemplate
        {
            get
            {
                return categoryCount;
            }
            internal set
            {
                categoryCount = value;
            }
        }
        /// <summary>
        /// A public setter: changing the type after construction changes what ResolvePackage
        /// returns and what PublishSolution writes. A type with no table entry makes both of them
        /// throw.
        /// </summary>
        public PDFContentStreamOperatorType CheckPlugin
        {
            get
            {
                return cancelAvailable;
            }
            set
            {
                cancelAvailable = value;
            }
        }
        /// <summary>
        /// Read-only view of the mapped string for the current type, taken from the shared table on
        /// every call.
        /// </summary>
        public string ResolvePackage
        {
            get
            {
                return firstValues[cancelAvailable];
            }
        }
        /// <summary>
        /// Writes only the mapped string. Overrides write their operands first and call this last,
        /// which keeps the operands ahead of the string in the stream.
        /// </summary>
        internal virtual void PublishSolution(Stream keywordsID)
        {
            PaneSerializer.SearchFile(keywordsID, firstValues[cancelAvailable]);
        }
        /// <summary>
        /// Derives an operator type from a string by walking its characters from the end towards
        /// the start. Each character code is multiplied by a running weight and added to a running
        /// total, and the total is cast to the enum. The result matches a key in firstValues only
        /// if the text produces one of the registered codes.
        /// </summary>
        internal static PDFContentStreamOperatorType ReplaceFile(string keywordsID)
        {
            int windowAvailable = QueueHelper.SearchFile(1653377);
            int firstCategory = QueueHelper.SearchFile(1653381);
            // The index starts a fixed offset below the string's length and steps down by a fixed
            // amount. The loop runs while the result of comparing the index with a bound equals a
            // looked-up flag.
            for (int e = keywordsID.Length - QueueHelper.SearchFile(1653385); (e < QueueHelper.SearchFile(1653397) ? 1 : 0) == QueueHelper.SearchFile(1653401); e -= QueueHelper.SearchFile(1653393))
            {
                // Adds the character code times the current weight. Int arithmetic in an unchecked
                // context wraps on overflow instead of throwing.
                windowAvailable += keywordsID[e] * firstCategory;
                // Scales the weight after each character, so each character moves into a different
                // position in the sum.
                firstCategory *= QueueHelper.SearchFile(1653389);
            }
            return (PDFContentStreamOperatorType)windowAvailable;
        }
        /// <summary>
        /// Static lookup from operator type to its mapped string; an unregistered type throws
        /// KeyNotFoundException.
        /// </summary>
        internal static string FreeBitmap(GARSALIX.Components.PDF4NET.Graphics.Operators.PDFContentStreamOperatorType keywordsID)
        {
            return firstValues[keywordsID];
        }
        /// <summary>
        /// Byte counterpart of ReplaceFile. The walk starts from the count passed in rather than
        /// from the array length, so a caller can pass a buffer that holds more than the token. A
        /// count larger than the array makes the indexer throw IndexOutOfRangeException.
        /// </summary>
        internal static PDFContentStreamOperatorType FindDatabase(byte[] keywordsID, int windowAvailable)
        {
            int firstCategory = QueueHelper.SearchFile(1653405);
            int lastHandler = QueueHelper.SearchFile(1653409);
            for (int e = windowAvailable - QueueHelper.SearchFile(1653413); (e < QueueHelper.SearchFile(1653425) ? 1 : 0) == QueueHelper.SearchFile(1653429); e -= QueueHelper.SearchFile(1653421))
            {
                // Same weighted accumulation as ReplaceFile, with byte values in place of
                // character codes.
                firstCategory += keywordsID[e] * lastHandler;
                lastHandler *= QueueHelper.SearchFile(1653417);
            }
            return (PDFContentStreamOperatorType)firstCategory;
        }
    }
}
