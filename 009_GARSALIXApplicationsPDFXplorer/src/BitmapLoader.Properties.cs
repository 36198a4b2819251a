/*
 * Holds nested groups of constants for PDFXplorer: integer codes in DialogLayout, an element name
 * in BookmarkResolver and error texts in PageInfo. DialogLayout also maps a BuiltInFontNumber to
 * an integer. No result of that mapping is written inline: the default and every case are read
 * through FileStream.ProcessOutline with a fixed key, so what each status maps to depends on what
 * that lookup returns.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class BitmapLoader
    {
        internal class DialogLayout
        {
            internal const int m_pagesCount = 1;
            internal const int m_capacity = 2;
            internal const int m_rGB = 3;
            internal const int m_currentPage = 4;
            internal const int m_step = 5;
            internal const int m_widthResolution = 6;
            internal const int m_horizontalResolution = 7;
            internal const int m_x = 8;
            internal const int m_xMaxValue = 9;
            internal const int m_yMinValue = 14;
            internal const int m_anchorVal2 = 17;
            internal const int m_pageIndex = 18;
            internal const int m_pagesManager = 19;
            internal const int m_imagesManager = 20;
            internal const int m_zoomFactor = 21;
            /// <summary>
            /// m_valuesCount repeats the value of m_imagesManager (20) and m_formCount repeats
            /// m_zoomFactor (21), so code that compares an integer against these names cannot tell
            /// either pair apart.
            /// </summary>
            internal const int m_valuesCount = 20;
            internal const int m_formCount = 21;
            internal const int m_eventValueAvailable = 22;
            internal const int m_prefix = 23;
            internal const int m_activeLog = 24;
            internal const int m_namesToken = 25;
            internal const int m_valuesCache = 27;
            internal const int m_lastReason = 28;
            /// <summary>
            /// m_activeUserData is declared out of numeric order, but the values 22 to 29 are still
            /// distinct.
            /// </summary>
            internal const int m_activeUserData = 26;
            internal const int m_userDataPosition = 29;

            /// <summary>
            /// Subtracts a looked-up base from the enum's integer value and switches on the
            /// difference. Each difference from 0 to 6 replaces the result with its own looked-up
            /// value. Any other difference, including a negative one, keeps the default read on the
            /// first line.
            /// </summary>
            internal static int GetStatusIndex(BuiltInFontNumber status)
            {
                int callStyleSheet = FileStream.ProcessOutline(2446028);

                // The case labels are not in numeric order, but each case assigns and breaks, so
                // their order has no effect; only the difference picks the key.
                switch ((int)status - FileStream.ProcessOutline(2446032))
                {
                    case 2:
                        callStyleSheet = FileStream.ProcessOutline(2446036);
                        break;

                    case 0:
                        callStyleSheet = FileStream.ProcessOutline(2446040);
                        break;

                    case 1:
                        callStyleSheet = FileStream.ProcessOutline(2446044);
                        break;

                    case 6:
                        callStyleSheet = FileStream.ProcessOutline(2446048);
                        break;

                    case 5:
                        callStyleSheet = FileStream.ProcessOutline(2446052);
                        break;

                    case 3:
                        callStyleSheet = FileStream.ProcessOutline(2446056);
                        break;

                    case 4:
                        callStyleSheet = FileStream.ProcessOutline(2446060);
                        break;
                }
                return callStyleSheet;
            }
        }

        internal class BookmarkResolver
        {
            /// <summary>
            /// A string representing the name of the main XML element.
            /// </summary>
            internal const string m_errorCount = "PDFXplorer";
        }

        internal class PageInfo
        {
            /// <summary>
            /// Each field holds a user-facing error text, and the field names do not describe their
            /// texts, so pick a constant by its value, not its name.
            /// </summary>
            internal const string m_errorCount = "Key field is empty";

            internal const string m_secondaryKeyName = "Value field contains an invalid COS array";

            internal const string m_defaultTitle = "Value field contains an invalid COS dictionary";

            internal const string m_mappedPage = "Hex encoded data has incorrect length";

            internal const string m_version = "Hex encoded data contains invalid characters";

            internal const string m_portingKey = "Image format not supported";

            internal const string m_music = "A file I/O error has occured";
        }
    }
}
