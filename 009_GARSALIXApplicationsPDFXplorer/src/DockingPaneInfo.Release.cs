namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class DockingPaneInfo
    {
        /// <summary>
        /// The release step IncreaseXmlFile calls: drops the loaded sections once; LimitReference,
        /// set nowhere else, records that it ran.
        /// </summary>
        private void OpenNetwork(bool disposing)
        {
            if (LimitReference)
            {
                return;
            }
            if (disposing)
            {
                Doptions = null;
                xmldataoptimization = null;
            }
            LimitReference = true;
        }
    }
}
