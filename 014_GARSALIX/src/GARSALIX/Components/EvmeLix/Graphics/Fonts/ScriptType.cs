namespace ns60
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
