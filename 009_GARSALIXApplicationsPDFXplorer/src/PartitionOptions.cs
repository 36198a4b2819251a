/*
 * Groups constants into nested holders: integer codes with a mapping from SymbolEditor values, the
 * program name, and message texts for rejected keys, COS values, hex data, images and file I/O.
 */
namespace GARSALIX.Applications.PDFXplorer
{
  internal class PartitionOptions
  {
    internal class DiskService
    {
      internal const int keywordsID = 1;
      internal const int windowAvailable = 2;
      internal const int firstCategory = 3;
      internal const int lastHandler = 4;
      internal const int previousLock = 5;
      internal const int uriSet = 6;
      internal const int urlCollection = 7;
      internal const int urlLength = 8;
      internal const int firstPropStore = 9;
      internal const int linePosition = 14;
      internal const int managerCache = 17;
      internal const int activeWrapper = 18;
      internal const int nextUrl = 19;
      internal const int activePropStore = 20;
      internal const int rootVariable = 21;
      /// <summary>
      /// versionMap and activePropStore share 20, and pathCollection and rootVariable share 21, so
      /// comparing a code against these constants cannot tell either pair apart.
      /// </summary>
      internal const int versionMap = 20;
      internal const int pathCollection = 21;
      internal const int reasonList = 22;
      internal const int logCount = 23;
      internal const int nodeInitialized = 24;
      internal const int firstValues = 25;
      internal const int categoryCount = 26;
      internal const int cancelAvailable = 27;
      internal const int windowMap = 28;
      internal const int rootReason = 29;
      internal const int wrapperInitialized = 30;
      internal const int lineID = 31;

      /// <summary>
      /// Shifts the enum's integer value down by a base offset and switches on the difference.
      /// Offsets 0 to 6 and 8 each pick their own code, while offset 7, negative offsets and
      /// anything above 8 keep the default set first. For example, a value equal to the base plus 3
      /// returns the case 3 code.
      /// </summary>
      internal static int UncheckTextFile(SymbolEditor keywordsID)
      {
        int result = QueueHelper.SearchFile(2677195);
        switch ((int) keywordsID - QueueHelper.SearchFile(2677199))
        {
          case 0:
            result = QueueHelper.SearchFile(2677207);
            break;
          case 1:
            result = QueueHelper.SearchFile(2677211);
            break;
          case 2:
            result = QueueHelper.SearchFile(2677203);
            break;
          case 3:
            result = QueueHelper.SearchFile(2677223);
            break;
          case 4:
            result = QueueHelper.SearchFile(2677227);
            break;
          case 5:
            result = QueueHelper.SearchFile(2677219);
            break;
          case 6:
            result = QueueHelper.SearchFile(2677215);
            break;
          case 8:
            result = QueueHelper.SearchFile(2677231);
            break;
        }

        return result;
      }
    }

    internal class Plugin
    {
      internal const string keywordsID = "PDFXplorer";
    }

    internal class ControlList
    {
      /// <summary>
      /// Message texts for input that is rejected: an empty key, an invalid array or dictionary
      /// value, hex data with a bad length or bad characters, an unsupported image format, and a
      /// file error.
      /// </summary>
      internal const string keywordsID = "Key field is empty";
      internal const string windowAvailable = "Value field contains an invalid COS array";
      internal const string firstCategory = "Value field contains an invalid COS dictionary";
      internal const string lastHandler = "Hex encoded data has incorrect length";
      internal const string previousLock = "Hex encoded data contains invalid characters";
      internal const string uriSet = "Image format not supported";
      internal const string urlCollection = "A file I/O error has occured";
    }
  }
}
