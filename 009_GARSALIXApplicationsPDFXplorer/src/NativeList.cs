namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// The pixel layout codes DriveLayout.UncheckDevice hands to GroupSettings.SearchLine (written from
    /// that caller).
    /// </summary>
    // The names come from the callers; no file shows their values.
    internal enum NativeList
    {
        InstantiateForm,
        SqlModule,
        SearchDialog,
        ShowDataForm,
        SearchTopToolbar,
        DockPanel,
        SaveOptions,
        GroupBox,
    }
}
