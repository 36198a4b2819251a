/*
 * The static constructor builds the class's lookup tables from numeric keys. It reads lengths,
 * slot indices and contents through QueueHelper.SearchFile and QueueHelper.BuildFile, and the data
 * for each key sits at a fixed offset after it. It fills a string table, a jagged int table, five
 * double vectors and a jagged double table in locals, assigns them to the static fields, and then
 * runs fourteen static methods in a fixed order.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    partial class FileConverter
    {
        internal static string[] keywordsID;
        internal static Dictionary<char, int> windowAvailable;
        internal static Dictionary<char, int> firstCategory;
        internal static Dictionary<char, int> lastHandler;
        internal static Dictionary<char, int> previousLock;
        internal static Dictionary<char, int> uriSet;
        internal static Dictionary<char, int> urlCollection;
        internal static Dictionary<char, int> urlLength;
        internal static Dictionary<char, int> firstPropStore;
        internal static Dictionary<char, int> linePosition;
        internal static Dictionary<char, int> managerCache;
        internal static Dictionary<char, int> activeWrapper;
        internal static Dictionary<char, int> nextUrl;
        internal static Dictionary<char, int> activePropStore;
        internal static Dictionary<char, int> rootVariable;
        internal static int[][] versionMap;
        internal static double[] pathCollection;
        internal static double[] reasonList;
        internal static double[] logCount;
        internal static double[] nodeInitialized;
        internal static double[] firstValues;
        internal static double[][] categoryCount;

        static FileConverter()
        {
            // Each id goes to LineManager.ExtractControl. The slot for position i is read from key
            // 1410322 + 4 * i, so position 0 uses 1410322 and position 2 uses 1410330.
            int[] keywordTextIds = { 347066, 409265, 409296, 409333, 409378, 409403, 409426, 409453, 347128, 409488, 409515, 409548, 349017, 357586 };
            string[] keywords = new string[QueueHelper.SearchFile(1410318)];
            for (int i = 0; i < keywordTextIds.Length; i++)
            {
                keywords[QueueHelper.SearchFile(1410322 + 4 * i)] = LineManager.ExtractControl(keywordTextIds[i]);
            }
            keywordsID = keywords;

            // Each row has its own 1086-key block: the slot index is at the block start, the
            // length is 4 after, and the values are 8 after. For i = 1 the block starts at 1410382
            // + 1086 = 1411468.
            int[][] versions = new int[QueueHelper.SearchFile(1410378)][];
            for (int i = 0; i < 14; i++)
            {
                int key = 1410382 + 1086 * i;
                int index = QueueHelper.SearchFile(key);
                int[] row = new int[QueueHelper.SearchFile(key + 4)];
                QueueHelper.BuildFile(row, key + 8);
                versions[index] = row;
            }
            versionMap = versions;

            pathCollection = CreateVector(1425586);
            reasonList = CreateVector(1425703);
            logCount = CreateVector(1425820);
            nodeInitialized = CreateVector(1425937);
            firstValues = CreateVector(1426054);

            // This uses the same layout as the int table but with a 41-key stride, so row 2 starts
            // at 1426175 + 82 = 1426257.
            double[][] categories = new double[QueueHelper.SearchFile(1426171)][];
            for (int i = 0; i < 14; i++)
            {
                int key = 1426175 + 41 * i;
                int index = QueueHelper.SearchFile(key);
                double[] row = new double[QueueHelper.SearchFile(key + 4)];
                QueueHelper.BuildFile(row, key + 8);
                categories[index] = row;
            }
            categoryCount = categories;

            // These calls run only after every table field above has been assigned.
            PublishReference();
            BatchBuildToolbar();
            BuildDevice();
            IncreaseForm();
            SaveComponent();
            NavigateAssembly();
            UncheckTextFile();
            AllocateNode();
            EnableWindow();
            SearchLine();
            SelectResource();
            GenerateRegistry();
            DisconnectBitmap();
            CheckDialog();
        }

        /// <summary>
        /// The vector length is read at key and the values from key + 4.
        /// </summary>
        private static double[] CreateVector(int key)
        {
            double[] vector = new double[QueueHelper.SearchFile(key)];
            QueueHelper.BuildFile(vector, key + 4);
            return vector;
        }
    }
}
