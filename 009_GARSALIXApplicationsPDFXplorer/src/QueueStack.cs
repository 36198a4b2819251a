/*
 * Holds a few integer constants and two static string tables that the static constructor fills
 * once, before the first use of either table. QueueHelper.SearchFile supplies each array length
 * and each slot index, and LineManager.ExtractControl supplies each string. The constructor
 * assigns 25 slots in each table, and the second table's first two slots are requested with the
 * same keys as the first table's.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class QueueStack
    {
        /// <summary>
        /// Constants are compiled into the code that reads them, so reading one does not run the
        /// static constructor; touching urlLength or firstPropStore does.
        /// </summary>
        internal const int keywordsID = -1;
        internal const int windowAvailable = 63;
        internal const int firstCategory = -1;
        internal const int lastHandler = 61;
        internal const int previousLock = 125;
        /// <summary>
        /// Published by the static constructor after its 25 slots are filled. If the looked-up
        /// length is larger, the slots left unassigned stay null.
        /// </summary>
        internal static string[] urlLength;
        internal static string[] firstPropStore;
        internal const int uriSet = 8205;
        internal const int urlCollection = 8204;
        /// <summary>
        /// If any lookup yields an index outside the allocated length, the constructor throws. The
        /// runtime then raises a TypeInitializationException, and the type stays unusable for the
        /// rest of the application domain.
        /// </summary>
        static QueueStack()
        {
            // Built in a local and assigned to the static field only after every slot is set.
            string[] names = new string[QueueHelper.SearchFile(1642536)];
            names[QueueHelper.SearchFile(1642540)] = LineManager.ExtractControl(417629);
            names[QueueHelper.SearchFile(1642544)] = LineManager.ExtractControl(417638);
            names[QueueHelper.SearchFile(1642548)] = LineManager.ExtractControl(417647);
            names[QueueHelper.SearchFile(1642552)] = LineManager.ExtractControl(417656);
            names[QueueHelper.SearchFile(1642556)] = LineManager.ExtractControl(417665);
            names[QueueHelper.SearchFile(1642560)] = LineManager.ExtractControl(417674);
            names[QueueHelper.SearchFile(1642564)] = LineManager.ExtractControl(417683);
            names[QueueHelper.SearchFile(1642568)] = LineManager.ExtractControl(417692);
            names[QueueHelper.SearchFile(1642572)] = LineManager.ExtractControl(417701);
            names[QueueHelper.SearchFile(1642576)] = LineManager.ExtractControl(417710);
            names[QueueHelper.SearchFile(1642580)] = LineManager.ExtractControl(417719);
            names[QueueHelper.SearchFile(1642584)] = LineManager.ExtractControl(417728);
            names[QueueHelper.SearchFile(1642588)] = LineManager.ExtractControl(417737);
            names[QueueHelper.SearchFile(1642592)] = LineManager.ExtractControl(417746);
            names[QueueHelper.SearchFile(1642596)] = LineManager.ExtractControl(417755);
            names[QueueHelper.SearchFile(1642600)] = LineManager.ExtractControl(417764);
            names[QueueHelper.SearchFile(1642604)] = LineManager.ExtractControl(417773);
            names[QueueHelper.SearchFile(1642608)] = LineManager.ExtractControl(417782);
            names[QueueHelper.SearchFile(1642612)] = LineManager.ExtractControl(417791);
            names[QueueHelper.SearchFile(1642616)] = LineManager.ExtractControl(417800);
            names[QueueHelper.SearchFile(1642620)] = LineManager.ExtractControl(417809);
            names[QueueHelper.SearchFile(1642624)] = LineManager.ExtractControl(417818);
            names[QueueHelper.SearchFile(1642628)] = LineManager.ExtractControl(417827);
            names[QueueHelper.SearchFile(1642632)] = LineManager.ExtractControl(417836);
            names[QueueHelper.SearchFile(1642636)] = LineManager.ExtractControl(417845);
            urlLength = names;
            // Second table, built the same way. Its length is a separate lookup, so the two tables
            // need not match in size.
            string[] otherNames = new string[QueueHelper.SearchFile(1642640)];
            // These two keys are the same ones used for the first two slots of the first table.
            otherNames[QueueHelper.SearchFile(1642644)] = LineManager.ExtractControl(417629);
            otherNames[QueueHelper.SearchFile(1642648)] = LineManager.ExtractControl(417638);
            otherNames[QueueHelper.SearchFile(1642652)] = LineManager.ExtractControl(351492);
            otherNames[QueueHelper.SearchFile(1642656)] = LineManager.ExtractControl(341077);
            otherNames[QueueHelper.SearchFile(1642660)] = LineManager.ExtractControl(351510);
            otherNames[QueueHelper.SearchFile(1642664)] = LineManager.ExtractControl(417854);
            otherNames[QueueHelper.SearchFile(1642668)] = LineManager.ExtractControl(417859);
            otherNames[QueueHelper.SearchFile(1642672)] = LineManager.ExtractControl(417864);
            otherNames[QueueHelper.SearchFile(1642676)] = LineManager.ExtractControl(417869);
            otherNames[QueueHelper.SearchFile(1642680)] = LineManager.ExtractControl(417874);
            otherNames[QueueHelper.SearchFile(1642684)] = LineManager.ExtractControl(13899);
            otherNames[QueueHelper.SearchFile(1642688)] = LineManager.ExtractControl(351513);
            otherNames[QueueHelper.SearchFile(1642692)] = LineManager.ExtractControl(417879);
            otherNames[QueueHelper.SearchFile(1642696)] = LineManager.ExtractControl(417884);
            otherNames[QueueHelper.SearchFile(1642700)] = LineManager.ExtractControl(417889);
            otherNames[QueueHelper.SearchFile(1642704)] = LineManager.ExtractControl(417896);
            otherNames[QueueHelper.SearchFile(1642708)] = LineManager.ExtractControl(417901);
            otherNames[QueueHelper.SearchFile(1642712)] = LineManager.ExtractControl(417908);
            otherNames[QueueHelper.SearchFile(1642716)] = LineManager.ExtractControl(417915);
            otherNames[QueueHelper.SearchFile(1642720)] = LineManager.ExtractControl(417922);
            otherNames[QueueHelper.SearchFile(1642724)] = LineManager.ExtractControl(417929);
            otherNames[QueueHelper.SearchFile(1642728)] = LineManager.ExtractControl(417936);
            otherNames[QueueHelper.SearchFile(1642732)] = LineManager.ExtractControl(417943);
            otherNames[QueueHelper.SearchFile(1642736)] = LineManager.ExtractControl(417950);
            otherNames[QueueHelper.SearchFile(1642740)] = LineManager.ExtractControl(417957);
            // Assigned last, as with the first table, so the field is never seen partly filled
            // once initialization completes.
            firstPropStore = otherNames;
        }
    }
}
