namespace GARSALIX.Components.EvmeLix.Graphics.Fonts
{
	/// <summary>
	/// The script PDFFontBase.DetectScript finds in a text, used to pick a font family.
	/// </summary>
	internal enum ScriptType
	{
		English,
		OtherLatin,
		SimplifiedChinese,
		Japanese,
		Korean
	}
}
