namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Strongly typed texts of the options tree (StoreHelper), read by name from the assembly's
	/// resources. Those resources are not in the part: every lookup gives null until they are supplied.
	/// </summary>
	internal static class AppStrings
	{
		private static readonly System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("GARSALIX.Applications.PDFXplorer.AppStrings", typeof(AppStrings).Assembly);

		private static string Text(string name)
		{
			try
			{
				return resourceManager.GetString(name);
			}
			catch (System.Resources.MissingManifestResourceException)
			{
				return null;
			}
		}

		internal static string ActiproOptions_Adornment => Text("ActiproOptions_Adornment");
		internal static string ActiproOptions_AttachBitmap => Text("ActiproOptions_AttachBitmap");
		internal static string ActiproOptions_AttachTokenMap => Text("ActiproOptions_AttachTokenMap");
		internal static string ActiproOptions_AttachTree => Text("ActiproOptions_AttachTree");
		internal static string ActiproOptions_Auto => Text("ActiproOptions_Auto");
		internal static string ActiproOptions_BitmapMenu => Text("ActiproOptions_BitmapMenu");
		internal static string ActiproOptions_Button => Text("ActiproOptions_Button");
		internal static string ActiproOptions_Canvas => Text("ActiproOptions_Canvas");
		internal static string ActiproOptions_CheckMenuItem => Text("ActiproOptions_CheckMenuItem");
		internal static string ActiproOptions_Client => Text("ActiproOptions_Client");
		internal static string ActiproOptions_Connected => Text("ActiproOptions_Connected");
		internal static string ActiproOptions_CreatedByClientApp => Text("ActiproOptions_CreatedByClientApp");
		internal static string ActiproOptions_CreatedByService => Text("ActiproOptions_CreatedByService");
		internal static string ActiproOptions_Data => Text("ActiproOptions_Data");
		internal static string ActiproOptions_DesignData => Text("ActiproOptions_DesignData");
		internal static string ActiproOptions_Form => Text("ActiproOptions_Form");
		internal static string ActiproOptions_FormDocking => Text("ActiproOptions_FormDocking");
		internal static string ActiproOptions_Layout => Text("ActiproOptions_Layout");
		internal static string ActiproOptions_LineSequenceCount => Text("ActiproOptions_LineSequenceCount");
		internal static string ActiproOptions_ListDatabase => Text("ActiproOptions_ListDatabase");
		internal static string ActiproOptions_LoadImage => Text("ActiproOptions_LoadImage");
		internal static string ActiproOptions_LoadMap => Text("ActiproOptions_LoadMap");
		internal static string ActiproOptions_Location => Text("ActiproOptions_Location");
		internal static string ActiproOptions_LogVisibility => Text("ActiproOptions_LogVisibility");
		internal static string ActiproOptions_MinimumLength => Text("ActiproOptions_MinimumLength");
		internal static string ActiproOptions_OperatingMode => Text("ActiproOptions_OperatingMode");
		internal static string ActiproOptions_OutputControl => Text("ActiproOptions_OutputControl");
		internal static string ActiproOptions_Palette => Text("ActiproOptions_Palette");
		internal static string ActiproOptions_PerformanceCounter => Text("ActiproOptions_PerformanceCounter");
		internal static string ActiproOptions_PropertyTokenMap => Text("ActiproOptions_PropertyTokenMap");
		internal static string ActiproOptions_QuoteServer => Text("ActiproOptions_QuoteServer");
		internal static string ActiproOptions_ScopeLexer => Text("ActiproOptions_ScopeLexer");
		internal static string ActiproOptions_SectionsGroup => Text("ActiproOptions_SectionsGroup");
		internal static string ActiproOptions_SelectFolderToolTip => Text("ActiproOptions_SelectFolderToolTip");
		internal static string ActiproOptions_ServerSection => Text("ActiproOptions_ServerSection");
		internal static string ActiproOptions_Settings => Text("ActiproOptions_Settings");
		internal static string ActiproOptions_SortToolbar => Text("ActiproOptions_SortToolbar");
		internal static string ActiproOptions_StoreTo => Text("ActiproOptions_StoreTo");
		internal static string ActiproOptions_SubscriptionKey => Text("ActiproOptions_SubscriptionKey");
		internal static string ActiproOptions_TokenNode => Text("ActiproOptions_TokenNode");
		internal static string ActiproOptions_Tools => Text("ActiproOptions_Tools");
		internal static string ActiproOptions_UiUpdateManager => Text("ActiproOptions_UiUpdateManager");
		internal static string ActiproOptions_User => Text("ActiproOptions_User");
		internal static string ActiproOptions_WindowHandle => Text("ActiproOptions_WindowHandle");
		internal static string ActiproOptions_WindowHandleToken => Text("ActiproOptions_WindowHandleToken");
		internal static string ActiproOptions_Window_ConnectVisibilityTo => Text("ActiproOptions_Window_ConnectVisibilityTo");
		internal static string ActiproOptions_Window_RibbonPageCategoryVisibility => Text("ActiproOptions_Window_RibbonPageCategoryVisibility");
		internal static string ActiproOptions_Window_RibbonPageCategoryVisibilityTo => Text("ActiproOptions_Window_RibbonPageCategoryVisibilityTo");
		internal static string ActiproOptions_XmlFiles => Text("ActiproOptions_XmlFiles");
	}
}
