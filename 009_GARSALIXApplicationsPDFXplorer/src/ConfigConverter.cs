/*
 * Holds one entry read from the settings XML by MethodEditor: an id, a single filter string, an
 * array of filter strings and an optional list of nested child entries.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ConfigConverter
    {
        internal ConfigConverter(string id, string filter, string[] filterParms)
        {
            this.ToggleDialog = id;
            this.ToggleAssistant = filter;
            this.BuildFile = filterParms;
        }
        #region Internal Members
        internal string ToggleDialog { get; set; }

        internal string ToggleAssistant { get; set; }

        internal string[] BuildFile { get; set; }

        internal ConnectionResolver DeleteDomain { get; set; }
        #endregion
    }
}
