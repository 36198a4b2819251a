namespace GARSALIX.Applications.PDFXplorer.Properties
{
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.5.0.0")]
  internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
  {
    private static Settings defaultInstance = ((Settings) global::System.Configuration.ApplicationSettingsBase.Synchronized((global::System.Configuration.ApplicationSettingsBase) new Settings()));

    public static Settings Default => Settings.defaultInstance;
  }
}
