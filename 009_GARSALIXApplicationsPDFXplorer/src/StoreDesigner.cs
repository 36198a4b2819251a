/*
 * Builds a jagged integer table once per application domain and stores it in the static field
 * firstCategory for the rest of the program to read. The static constructor asks
 * QueueHelper.SearchFile to turn each integer key into a number: the table length, a slot index, a
 * row length, or an entry position or value. Each slot gets one of four kinds of row: a
 * zero-filled array, an array with one entry set, an array with two entries set, or an array
 * passed to QueueHelper.BuildFile. The three private helpers only produce rows, and only the
 * static constructor writes firstCategory.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds a static lookup table of integer rows that is built once when the type is first used.
    /// </summary>
    internal class StoreDesigner
    {
        #region CONSTANTS

        /// <summary>
        /// Compile-time constants: the compiler copies their values into every place that uses
        /// them, so a change takes effect only where that using code is rebuilt.
        /// </summary>
        internal const int keywordsID = 1569;
        internal const int windowAvailable = 1747;

        #endregion

        #region STATIC FIELDS

        /// <summary>
        /// Jagged array with the rows of the lookup table
        /// </summary>
        internal static int[][] firstCategory;

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Initializes a new instance of a <see cref="StoreDesigner"/> class.
        /// </summary>
        public StoreDesigner()
        {
        }

        /// <summary>
        /// Builds the lookup table.
        /// </summary>
        static StoreDesigner()
        {
            // The outer length comes from SearchFile, and each line below fills one slot by index.
            // A slot that no line targets stays null, and a line that targets an index already
            // used replaces the earlier row. An index outside the length, or a negative size from
            // any call, throws inside this static constructor. The runtime then reports
            // TypeInitializationException on every later use of the type in the application
            // domain.
            int[][] table = new int[QueueHelper.SearchFile(1526553)][];
            // In each assignment C# evaluates the slot index before the right-hand side.
            // SearchFile is therefore called with the index key first and then with the row's keys
            // in the order written, so reordering lines changes the sequence of calls made during
            // initialization. Example of this one-entry form: if the keys yielded size 3, index 0
            // and value 5, the slot would hold {5, 0, 0}.
            table[QueueHelper.SearchFile(1526557)] = RowWithOneEntry(1526561, 1526565, 1526569);
            table[QueueHelper.SearchFile(1526573)] = RowWithTwoEntries(1526577, 1526581, 1526585, 1526589, 1526593);
            table[QueueHelper.SearchFile(1526597)] = RowWithTwoEntries(1526601, 1526605, 1526609, 1526613, 1526617);
            table[QueueHelper.SearchFile(1526621)] = RowWithTwoEntries(1526625, 1526629, 1526633, 1526637, 1526641);
            table[QueueHelper.SearchFile(1526645)] = RowWithTwoEntries(1526649, 1526653, 1526657, 1526661, 1526665);
            // RowFromData allocates the row from its first key and hands the array, together with
            // its second key, to QueueHelper.BuildFile. The row's contents are whatever that call
            // writes into it.
            table[QueueHelper.SearchFile(1526669)] = RowFromData(1526673, 1526677);
            table[QueueHelper.SearchFile(1526694)] = RowWithTwoEntries(1526698, 1526702, 1526706, 1526710, 1526714);
            table[QueueHelper.SearchFile(1526718)] = RowFromData(1526722, 1526726);
            table[QueueHelper.SearchFile(1526743)] = RowWithTwoEntries(1526747, 1526751, 1526755, 1526759, 1526763);
            table[QueueHelper.SearchFile(1526767)] = RowFromData(1526771, 1526775);
            table[QueueHelper.SearchFile(1526792)] = RowFromData(1526796, 1526800);
            table[QueueHelper.SearchFile(1526817)] = RowFromData(1526821, 1526825);
            table[QueueHelper.SearchFile(1526842)] = RowFromData(1526846, 1526850);
            table[QueueHelper.SearchFile(1526867)] = RowFromData(1526871, 1526875);
            table[QueueHelper.SearchFile(1526892)] = RowWithTwoEntries(1526896, 1526900, 1526904, 1526908, 1526912);
            table[QueueHelper.SearchFile(1526916)] = RowWithTwoEntries(1526920, 1526924, 1526928, 1526932, 1526936);
            table[QueueHelper.SearchFile(1526940)] = RowWithTwoEntries(1526944, 1526948, 1526952, 1526956, 1526960);
            table[QueueHelper.SearchFile(1526964)] = RowWithTwoEntries(1526968, 1526972, 1526976, 1526980, 1526984);
            table[QueueHelper.SearchFile(1526988)] = RowFromData(1526992, 1526996);
            table[QueueHelper.SearchFile(1527013)] = RowFromData(1527017, 1527021);
            table[QueueHelper.SearchFile(1527038)] = RowFromData(1527042, 1527046);
            table[QueueHelper.SearchFile(1527063)] = RowFromData(1527067, 1527071);
            table[QueueHelper.SearchFile(1527088)] = RowFromData(1527092, 1527096);
            table[QueueHelper.SearchFile(1527113)] = RowFromData(1527117, 1527121);
            table[QueueHelper.SearchFile(1527138)] = RowFromData(1527142, 1527146);
            table[QueueHelper.SearchFile(1527163)] = RowFromData(1527167, 1527171);
            // These slots get a fresh zero-filled array of the looked-up length rather than null,
            // so readers can index within that length without a null check. A looked-up length of
            // zero gives an empty array, not null.
            table[QueueHelper.SearchFile(1527188)] = new int[QueueHelper.SearchFile(1527192)];
            table[QueueHelper.SearchFile(1527196)] = new int[QueueHelper.SearchFile(1527200)];
            table[QueueHelper.SearchFile(1527204)] = new int[QueueHelper.SearchFile(1527208)];
            table[QueueHelper.SearchFile(1527212)] = new int[QueueHelper.SearchFile(1527216)];
            table[QueueHelper.SearchFile(1527220)] = new int[QueueHelper.SearchFile(1527224)];
            table[QueueHelper.SearchFile(1527228)] = new int[QueueHelper.SearchFile(1527232)];
            table[QueueHelper.SearchFile(1527236)] = RowFromData(1527240, 1527244);
            table[QueueHelper.SearchFile(1527261)] = RowFromData(1527265, 1527269);
            table[QueueHelper.SearchFile(1527286)] = RowFromData(1527290, 1527294);
            table[QueueHelper.SearchFile(1527311)] = RowFromData(1527315, 1527319);
            table[QueueHelper.SearchFile(1527336)] = RowFromData(1527340, 1527344);
            table[QueueHelper.SearchFile(1527361)] = RowFromData(1527365, 1527369);
            table[QueueHelper.SearchFile(1527386)] = RowFromData(1527390, 1527394);
            table[QueueHelper.SearchFile(1527411)] = RowWithTwoEntries(1527415, 1527419, 1527423, 1527427, 1527431);
            table[QueueHelper.SearchFile(1527435)] = RowFromData(1527439, 1527443);
            table[QueueHelper.SearchFile(1527460)] = RowFromData(1527464, 1527468);
            // Start of a long run of zero-filled rows. Each line allocates its own array, so
            // writing into one row never affects another.
            table[QueueHelper.SearchFile(1527485)] = new int[QueueHelper.SearchFile(1527489)];
            table[QueueHelper.SearchFile(1527493)] = new int[QueueHelper.SearchFile(1527497)];
            table[QueueHelper.SearchFile(1527501)] = new int[QueueHelper.SearchFile(1527505)];
            table[QueueHelper.SearchFile(1527509)] = new int[QueueHelper.SearchFile(1527513)];
            table[QueueHelper.SearchFile(1527517)] = new int[QueueHelper.SearchFile(1527521)];
            table[QueueHelper.SearchFile(1527525)] = new int[QueueHelper.SearchFile(1527529)];
            table[QueueHelper.SearchFile(1527533)] = new int[QueueHelper.SearchFile(1527537)];
            table[QueueHelper.SearchFile(1527541)] = new int[QueueHelper.SearchFile(1527545)];
            table[QueueHelper.SearchFile(1527549)] = new int[QueueHelper.SearchFile(1527553)];
            table[QueueHelper.SearchFile(1527557)] = new int[QueueHelper.SearchFile(1527561)];
            table[QueueHelper.SearchFile(1527565)] = new int[QueueHelper.SearchFile(1527569)];
            table[QueueHelper.SearchFile(1527573)] = new int[QueueHelper.SearchFile(1527577)];
            table[QueueHelper.SearchFile(1527581)] = new int[QueueHelper.SearchFile(1527585)];
            table[QueueHelper.SearchFile(1527589)] = new int[QueueHelper.SearchFile(1527593)];
            table[QueueHelper.SearchFile(1527597)] = new int[QueueHelper.SearchFile(1527601)];
            table[QueueHelper.SearchFile(1527605)] = new int[QueueHelper.SearchFile(1527609)];
            table[QueueHelper.SearchFile(1527613)] = new int[QueueHelper.SearchFile(1527617)];
            table[QueueHelper.SearchFile(1527621)] = new int[QueueHelper.SearchFile(1527625)];
            table[QueueHelper.SearchFile(1527629)] = new int[QueueHelper.SearchFile(1527633)];
            table[QueueHelper.SearchFile(1527637)] = new int[QueueHelper.SearchFile(1527641)];
            table[QueueHelper.SearchFile(1527645)] = new int[QueueHelper.SearchFile(1527649)];
            table[QueueHelper.SearchFile(1527653)] = new int[QueueHelper.SearchFile(1527657)];
            table[QueueHelper.SearchFile(1527661)] = new int[QueueHelper.SearchFile(1527665)];
            table[QueueHelper.SearchFile(1527669)] = new int[QueueHelper.SearchFile(1527673)];
            table[QueueHelper.SearchFile(1527677)] = new int[QueueHelper.SearchFile(1527681)];
            table[QueueHelper.SearchFile(1527685)] = new int[QueueHelper.SearchFile(1527689)];
            table[QueueHelper.SearchFile(1527693)] = new int[QueueHelper.SearchFile(1527697)];
            table[QueueHelper.SearchFile(1527701)] = new int[QueueHelper.SearchFile(1527705)];
            table[QueueHelper.SearchFile(1527709)] = new int[QueueHelper.SearchFile(1527713)];
            table[QueueHelper.SearchFile(1527717)] = new int[QueueHelper.SearchFile(1527721)];
            table[QueueHelper.SearchFile(1527725)] = new int[QueueHelper.SearchFile(1527729)];
            table[QueueHelper.SearchFile(1527733)] = new int[QueueHelper.SearchFile(1527737)];
            table[QueueHelper.SearchFile(1527741)] = new int[QueueHelper.SearchFile(1527745)];
            table[QueueHelper.SearchFile(1527749)] = new int[QueueHelper.SearchFile(1527753)];
            table[QueueHelper.SearchFile(1527757)] = new int[QueueHelper.SearchFile(1527761)];
            table[QueueHelper.SearchFile(1527765)] = new int[QueueHelper.SearchFile(1527769)];
            table[QueueHelper.SearchFile(1527773)] = new int[QueueHelper.SearchFile(1527777)];
            table[QueueHelper.SearchFile(1527781)] = new int[QueueHelper.SearchFile(1527785)];
            // This two-entry row sits among zero rows. Both of its positions come from lookups,
            // and if they turn out equal, the second value overwrites the first.
            table[QueueHelper.SearchFile(1527789)] = RowWithTwoEntries(1527793, 1527797, 1527801, 1527805, 1527809);
            table[QueueHelper.SearchFile(1527813)] = new int[QueueHelper.SearchFile(1527817)];
            table[QueueHelper.SearchFile(1527821)] = new int[QueueHelper.SearchFile(1527825)];
            table[QueueHelper.SearchFile(1527829)] = new int[QueueHelper.SearchFile(1527833)];
            table[QueueHelper.SearchFile(1527837)] = new int[QueueHelper.SearchFile(1527841)];
            table[QueueHelper.SearchFile(1527845)] = new int[QueueHelper.SearchFile(1527849)];
            // Second use of the one-entry form. Its key order is the same as the first: row
            // length, then position, then value.
            table[QueueHelper.SearchFile(1527853)] = RowWithOneEntry(1527857, 1527861, 1527865);
            table[QueueHelper.SearchFile(1527869)] = new int[QueueHelper.SearchFile(1527873)];
            table[QueueHelper.SearchFile(1527877)] = RowFromData(1527881, 1527885);
            table[QueueHelper.SearchFile(1527902)] = RowFromData(1527906, 1527910);
            table[QueueHelper.SearchFile(1527927)] = RowFromData(1527931, 1527935);
            table[QueueHelper.SearchFile(1527952)] = new int[QueueHelper.SearchFile(1527956)];
            table[QueueHelper.SearchFile(1527960)] = new int[QueueHelper.SearchFile(1527964)];
            table[QueueHelper.SearchFile(1527968)] = RowFromData(1527972, 1527976);
            table[QueueHelper.SearchFile(1527993)] = RowFromData(1527997, 1528001);
            table[QueueHelper.SearchFile(1528018)] = RowFromData(1528022, 1528026);
            table[QueueHelper.SearchFile(1528043)] = new int[QueueHelper.SearchFile(1528047)];
            table[QueueHelper.SearchFile(1528051)] = new int[QueueHelper.SearchFile(1528055)];
            table[QueueHelper.SearchFile(1528059)] = RowFromData(1528063, 1528067);
            table[QueueHelper.SearchFile(1528084)] = RowFromData(1528088, 1528092);
            table[QueueHelper.SearchFile(1528109)] = new int[QueueHelper.SearchFile(1528113)];
            table[QueueHelper.SearchFile(1528117)] = RowFromData(1528121, 1528125);
            table[QueueHelper.SearchFile(1528142)] = RowFromData(1528146, 1528150);
            // RowWithTwoEntries takes five keys in a fixed order: row length, then index and value
            // for the first entry, then index and value for the second. Swapping the two keys of a
            // pair would use a value as a position and a position as a value.
            table[QueueHelper.SearchFile(1528167)] = RowWithTwoEntries(1528171, 1528175, 1528179, 1528183, 1528187);
            table[QueueHelper.SearchFile(1528191)] = new int[QueueHelper.SearchFile(1528195)];
            table[QueueHelper.SearchFile(1528199)] = new int[QueueHelper.SearchFile(1528203)];
            table[QueueHelper.SearchFile(1528207)] = new int[QueueHelper.SearchFile(1528211)];
            table[QueueHelper.SearchFile(1528215)] = RowWithTwoEntries(1528219, 1528223, 1528227, 1528231, 1528235);
            table[QueueHelper.SearchFile(1528239)] = RowWithTwoEntries(1528243, 1528247, 1528251, 1528255, 1528259);
            table[QueueHelper.SearchFile(1528263)] = RowWithTwoEntries(1528267, 1528271, 1528275, 1528279, 1528283);
            table[QueueHelper.SearchFile(1528287)] = new int[QueueHelper.SearchFile(1528291)];
            table[QueueHelper.SearchFile(1528295)] = new int[QueueHelper.SearchFile(1528299)];
            table[QueueHelper.SearchFile(1528303)] = RowWithTwoEntries(1528307, 1528311, 1528315, 1528319, 1528323);
            table[QueueHelper.SearchFile(1528327)] = new int[QueueHelper.SearchFile(1528331)];
            table[QueueHelper.SearchFile(1528335)] = new int[QueueHelper.SearchFile(1528339)];
            table[QueueHelper.SearchFile(1528343)] = new int[QueueHelper.SearchFile(1528347)];
            table[QueueHelper.SearchFile(1528351)] = new int[QueueHelper.SearchFile(1528355)];
            table[QueueHelper.SearchFile(1528359)] = new int[QueueHelper.SearchFile(1528363)];
            table[QueueHelper.SearchFile(1528367)] = new int[QueueHelper.SearchFile(1528371)];
            table[QueueHelper.SearchFile(1528375)] = RowWithTwoEntries(1528379, 1528383, 1528387, 1528391, 1528395);
            table[QueueHelper.SearchFile(1528399)] = new int[QueueHelper.SearchFile(1528403)];
            table[QueueHelper.SearchFile(1528407)] = new int[QueueHelper.SearchFile(1528411)];
            table[QueueHelper.SearchFile(1528415)] = new int[QueueHelper.SearchFile(1528419)];
            table[QueueHelper.SearchFile(1528423)] = new int[QueueHelper.SearchFile(1528427)];
            table[QueueHelper.SearchFile(1528431)] = new int[QueueHelper.SearchFile(1528435)];
            table[QueueHelper.SearchFile(1528439)] = new int[QueueHelper.SearchFile(1528443)];
            table[QueueHelper.SearchFile(1528447)] = new int[QueueHelper.SearchFile(1528451)];
            table[QueueHelper.SearchFile(1528455)] = new int[QueueHelper.SearchFile(1528459)];
            table[QueueHelper.SearchFile(1528463)] = new int[QueueHelper.SearchFile(1528467)];
            table[QueueHelper.SearchFile(1528471)] = new int[QueueHelper.SearchFile(1528475)];
            table[QueueHelper.SearchFile(1528479)] = new int[QueueHelper.SearchFile(1528483)];
            // Each RowFromData line makes exactly one BuildFile call, so the number of BuildFile
            // calls made during initialization equals the number of RowFromData lines above and
            // below.
            table[QueueHelper.SearchFile(1528487)] = RowFromData(1528491, 1528495);
            table[QueueHelper.SearchFile(1528512)] = new int[QueueHelper.SearchFile(1528516)];
            table[QueueHelper.SearchFile(1528520)] = RowFromData(1528524, 1528528);
            table[QueueHelper.SearchFile(1528545)] = new int[QueueHelper.SearchFile(1528549)];
            table[QueueHelper.SearchFile(1528553)] = new int[QueueHelper.SearchFile(1528557)];
            table[QueueHelper.SearchFile(1528561)] = RowFromData(1528565, 1528569);
            table[QueueHelper.SearchFile(1528586)] = new int[QueueHelper.SearchFile(1528590)];
            table[QueueHelper.SearchFile(1528594)] = new int[QueueHelper.SearchFile(1528598)];
            table[QueueHelper.SearchFile(1528602)] = new int[QueueHelper.SearchFile(1528606)];
            table[QueueHelper.SearchFile(1528610)] = RowFromData(1528614, 1528618);
            table[QueueHelper.SearchFile(1528635)] = new int[QueueHelper.SearchFile(1528639)];
            table[QueueHelper.SearchFile(1528643)] = RowFromData(1528647, 1528651);
            table[QueueHelper.SearchFile(1528668)] = new int[QueueHelper.SearchFile(1528672)];
            table[QueueHelper.SearchFile(1528676)] = RowFromData(1528680, 1528684);
            table[QueueHelper.SearchFile(1528701)] = new int[QueueHelper.SearchFile(1528705)];
            table[QueueHelper.SearchFile(1528709)] = RowFromData(1528713, 1528717);
            table[QueueHelper.SearchFile(1528734)] = new int[QueueHelper.SearchFile(1528738)];
            table[QueueHelper.SearchFile(1528742)] = new int[QueueHelper.SearchFile(1528746)];
            table[QueueHelper.SearchFile(1528750)] = new int[QueueHelper.SearchFile(1528754)];
            table[QueueHelper.SearchFile(1528758)] = new int[QueueHelper.SearchFile(1528762)];
            table[QueueHelper.SearchFile(1528766)] = new int[QueueHelper.SearchFile(1528770)];
            table[QueueHelper.SearchFile(1528774)] = new int[QueueHelper.SearchFile(1528778)];
            table[QueueHelper.SearchFile(1528782)] = RowWithTwoEntries(1528786, 1528790, 1528794, 1528798, 1528802);
            table[QueueHelper.SearchFile(1528806)] = RowFromData(1528810, 1528814);
            table[QueueHelper.SearchFile(1528831)] = new int[QueueHelper.SearchFile(1528835)];
            table[QueueHelper.SearchFile(1528839)] = new int[QueueHelper.SearchFile(1528843)];
            table[QueueHelper.SearchFile(1528847)] = RowFromData(1528851, 1528855);
            table[QueueHelper.SearchFile(1528872)] = new int[QueueHelper.SearchFile(1528876)];
            table[QueueHelper.SearchFile(1528880)] = RowWithTwoEntries(1528884, 1528888, 1528892, 1528896, 1528900);
            table[QueueHelper.SearchFile(1528904)] = RowFromData(1528908, 1528912);
            table[QueueHelper.SearchFile(1528929)] = new int[QueueHelper.SearchFile(1528933)];
            table[QueueHelper.SearchFile(1528937)] = new int[QueueHelper.SearchFile(1528941)];
            table[QueueHelper.SearchFile(1528945)] = new int[QueueHelper.SearchFile(1528949)];
            table[QueueHelper.SearchFile(1528953)] = RowWithTwoEntries(1528957, 1528961, 1528965, 1528969, 1528973);
            table[QueueHelper.SearchFile(1528977)] = RowWithTwoEntries(1528981, 1528985, 1528989, 1528993, 1528997);
            table[QueueHelper.SearchFile(1529001)] = RowWithTwoEntries(1529005, 1529009, 1529013, 1529017, 1529021);
            table[QueueHelper.SearchFile(1529025)] = RowWithTwoEntries(1529029, 1529033, 1529037, 1529041, 1529045);
            table[QueueHelper.SearchFile(1529049)] = RowWithTwoEntries(1529053, 1529057, 1529061, 1529065, 1529069);
            table[QueueHelper.SearchFile(1529073)] = new int[QueueHelper.SearchFile(1529077)];
            table[QueueHelper.SearchFile(1529081)] = RowWithTwoEntries(1529085, 1529089, 1529093, 1529097, 1529101);
            table[QueueHelper.SearchFile(1529105)] = RowFromData(1529109, 1529113);
            table[QueueHelper.SearchFile(1529130)] = new int[QueueHelper.SearchFile(1529134)];
            table[QueueHelper.SearchFile(1529138)] = new int[QueueHelper.SearchFile(1529142)];
            table[QueueHelper.SearchFile(1529146)] = new int[QueueHelper.SearchFile(1529150)];
            table[QueueHelper.SearchFile(1529154)] = RowFromData(1529158, 1529162);
            table[QueueHelper.SearchFile(1529179)] = new int[QueueHelper.SearchFile(1529183)];
            table[QueueHelper.SearchFile(1529187)] = RowWithTwoEntries(1529191, 1529195, 1529199, 1529203, 1529207);
            table[QueueHelper.SearchFile(1529211)] = RowWithTwoEntries(1529215, 1529219, 1529223, 1529227, 1529231);
            // The table is built in a local and stored in firstCategory only after every slot line
            // has run, so the field never refers to a partly filled table. If any line throws, the
            // field keeps its default null.
            firstCategory = table;
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// Creates a row and sets one entry in it.
        /// </summary>
        private static int[] RowWithOneEntry(int sizeKey, int indexKey, int valueKey)
        {
            // SearchFile(sizeKey) sets the row length. C# zero-fills the new array, so every
            // position except the one set next reads 0.
            int[] row = new int[QueueHelper.SearchFile(sizeKey)];
            // Both the position and the value come from lookups, and the position must be below
            // the row length or IndexOutOfRangeException is thrown. Example: size 4, index 2 and
            // value 9 give {0, 0, 9, 0}.
            row[QueueHelper.SearchFile(indexKey)] = QueueHelper.SearchFile(valueKey);
            // Each call returns a new array, so no two table slots share storage.
            return row;
        }

        /// <summary>
        /// Creates a row and sets two entries in it.
        /// </summary>
        private static int[] RowWithTwoEntries(int sizeKey, int firstIndexKey, int firstValueKey, int secondIndexKey, int secondValueKey)
        {
            // Works like RowWithOneEntry but with a second position and value pair. Any position
            // not named by either index key stays 0.
            int[] row = new int[QueueHelper.SearchFile(sizeKey)];
            row[QueueHelper.SearchFile(firstIndexKey)] = QueueHelper.SearchFile(firstValueKey);
            // This pair is written after the first, so if both index keys yield the same position
            // the second value wins. Example: size 3, indices 1 and 1, values 4 and 8 give {0, 8,
            // 0}.
            row[QueueHelper.SearchFile(secondIndexKey)] = QueueHelper.SearchFile(secondValueKey);
            return row;
        }

        /// <summary>
        /// Creates a row and fills it from the stored data.
        /// </summary>
        private static int[] RowFromData(int sizeKey, int dataKey)
        {
            // The row is allocated here with its looked-up length before BuildFile runs. The array
            // is passed without ref, so BuildFile cannot replace the caller's array with a
            // different object, and the row length is fixed at this point.
            int[] row = new int[QueueHelper.SearchFile(sizeKey)];
            // Only the array and dataKey are passed to BuildFile. If BuildFile throws, the
            // exception escapes through the static constructor and the type fails to initialize.
            QueueHelper.BuildFile(row, dataKey);
            // The returned array is the same object BuildFile received, carrying whatever
            // BuildFile wrote into it.
            return row;
        }

        #endregion
    }
}
