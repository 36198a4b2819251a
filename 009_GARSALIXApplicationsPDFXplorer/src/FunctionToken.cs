/*
 * Holds nine shared static values, each built once at type initialization from the string that
 * LineManager.ExtractControl returns for a fixed integer key. DirectoryResolver wraps five of them
 * and WindowManager wraps the other four.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class FunctionToken
    {
        public static GroupEditor keywordsID = new DirectoryResolver(LineManager.ExtractControl(497586));
        internal static GroupEditor windowAvailable = new DirectoryResolver(LineManager.ExtractControl(497623));
        internal static GroupEditor firstCategory = new DirectoryResolver(LineManager.ExtractControl(497676));
        internal static GroupEditor lastHandler = new WindowManager(LineManager.ExtractControl(497703));
        internal static GroupEditor previousLock = new WindowManager(LineManager.ExtractControl(497750));
        internal static GroupEditor uriSet = new DirectoryResolver(LineManager.ExtractControl(497787));
        internal static GroupEditor urlCollection = new DirectoryResolver(LineManager.ExtractControl(497822));
        /// <summary>
        /// These last two are declared as WindowManager rather than GroupEditor, so callers get the
        /// WindowManager members without a cast.
        /// </summary>
        internal static WindowManager urlLength = new WindowManager(LineManager.ExtractControl(497855));
        internal static WindowManager firstPropStore = new WindowManager(LineManager.ExtractControl(497910));
    }
}
