namespace GARSALIX.Applications.PDFXplorer
{
	public partial class BitmapInvoker
	{
		/// <summary>
		/// Builds a colour space from its underlying object: a device space by its name, any other
		/// space by the family name in the first slot of its array. The names are the ones each
		/// class's default constructor writes; cacheCount goes to the spaces that take it. An
		/// object that matches no family gives null.
		/// </summary>
		public static BitmapInvoker DeleteEditor(PdfObject loader, int cacheCount)
		{
			GroupEditor name = loader as GroupEditor;
			if (name != null)
			{
				if (name.Equals(AspectSettings.filterLength)) return new GrayColorSpace();
				if (name.Equals(AspectSettings.idToken)) return new PaneContext();
				if (name.Equals(AspectSettings.optionsCollection)) return new BookmarkFactory();
				return null;
			}
			PdfArray array = loader as PdfArray;
			GroupEditor family = array != null && array.JoinTextFile > 0 ? array[0] as GroupEditor : null;
			if (family == null) return null;
			if (family.Equals(AspectSettings.wrapperCount)) return new ActivityOptions(array);
			if (family.Equals(AspectSettings.variableCollection)) return new IconSettings(array, cacheCount);
			if (family.Equals(new GroupEditor(LineManager.ExtractControl(22718)))) return new DeviceNColorSpace(array, cacheCount);
			if (family.Equals(AspectSettings.addressEnabled)) return new DomainLoader(array);
			if (family.Equals(AspectSettings.propStore)) return new PageTree(array);
			if (family.Equals(AspectSettings.syncObjectInstance)) return new ActionType(array);
			if (family.Equals(AspectSettings.caption)) return new PcitureType(array);
			if (family.Equals(new GroupEditor(@"Profile"))) return new ToolboxResolver(array);
			return null;
		}
	}
}
