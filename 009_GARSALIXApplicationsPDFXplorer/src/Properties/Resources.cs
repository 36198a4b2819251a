namespace GARSALIX.Applications.PDFXplorer.Properties
{
	/// <summary>
	/// The application's strongly typed resources (texts of the value dialogs, the window icon), read
	/// by name from the assembly's resources. Those resources are not in the part: every lookup gives
	/// null until they are supplied.
	/// </summary>
	internal static class Resources
	{
		private static System.Resources.ResourceManager resourceManager;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new System.Resources.ResourceManager("GARSALIX.Applications.PDFXplorer.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceManager;
			}
		}

		internal static System.Globalization.CultureInfo Culture { get; set; }

		private static string Text(string name)
		{
			try
			{
				return ResourceManager.GetString(name, Culture);
			}
			catch (System.Resources.MissingManifestResourceException)
			{
				return null;
			}
		}

		internal static System.Drawing.Bitmap GARSALIX_Applications_PDFXplorer_64
		{
			get
			{
				try
				{
					return (System.Drawing.Bitmap)ResourceManager.GetObject("GARSALIX_Applications_PDFXplorer_64", Culture);
				}
				catch (System.Resources.MissingManifestResourceException)
				{
					return null;
				}
			}
		}

		internal static string App_7 => Text("App_7");
		internal static string App_Page_0 => Text("App_Page_0");
		internal static string App_Page_1 => Text("App_Page_1");
		internal static string App_Page_2 => Text("App_Page_2");
		internal static string App_Page_3 => Text("App_Page_3");
		internal static string App_Page_4 => Text("App_Page_4");
		internal static string App_Page_5 => Text("App_Page_5");
		internal static string App_Page_6 => Text("App_Page_6");
		internal static string App_Page_7 => Text("App_Page_7");
		internal static string App_Page_8 => Text("App_Page_8");
		internal static string App_Page_9 => Text("App_Page_9");
		internal static string App_Page_10 => Text("App_Page_10");
		internal static string App_Page_11 => Text("App_Page_11");
		internal static string App_Page_12 => Text("App_Page_12");
		internal static string App_Page_13 => Text("App_Page_13");
		internal static string App_Page_14 => Text("App_Page_14");
		internal static string App_Page_15 => Text("App_Page_15");
		internal static string App_Page_16 => Text("App_Page_16");
		internal static string App_Page_17 => Text("App_Page_17");
		internal static string App_Page_18 => Text("App_Page_18");
		internal static string App_Page_19 => Text("App_Page_19");
		internal static string App_Page_20 => Text("App_Page_20");
		internal static string App_Page_21 => Text("App_Page_21");
		internal static string App_Page_22 => Text("App_Page_22");
		internal static string App_Page_23 => Text("App_Page_23");
		internal static string App_Page_24 => Text("App_Page_24");
		internal static string App_Page_25 => Text("App_Page_25");
		internal static string App_Page_26 => Text("App_Page_26");
		internal static string App_Page_27 => Text("App_Page_27");
		internal static string App_Page_28 => Text("App_Page_28");
		internal static string App_Page_29 => Text("App_Page_29");
		internal static string App_Page_30 => Text("App_Page_30");
		internal static string App_Page_31 => Text("App_Page_31");
		internal static string App_Page_32 => Text("App_Page_32");
		internal static string App_Page_33 => Text("App_Page_33");
		internal static string App_Page_34 => Text("App_Page_34");
		internal static string App_Page_35 => Text("App_Page_35");
		internal static string App_Page_36 => Text("App_Page_36");
		internal static string App_Page_37 => Text("App_Page_37");
		internal static string App_Page_38 => Text("App_Page_38");
		internal static string App_Page_39 => Text("App_Page_39");
		internal static string App_Page_40 => Text("App_Page_40");
		internal static string App_Page_41 => Text("App_Page_41");
		internal static string App_Page_42 => Text("App_Page_42");
		internal static string App_Page_43 => Text("App_Page_43");
		internal static string App_Page_44 => Text("App_Page_44");
		internal static string App_Page_45 => Text("App_Page_45");
		internal static string App_Page_46 => Text("App_Page_46");
		internal static string App_Page_47 => Text("App_Page_47");
		internal static string App_Page_48 => Text("App_Page_48");
		internal static string App_Page_49 => Text("App_Page_49");
		internal static string App_Page_50 => Text("App_Page_50");
		internal static string App_Page_51 => Text("App_Page_51");
	}
}
