namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>Takes a path, a gs object, a fill mode and a first-page flag (EditorDictionary.wrapperInitialized; ClientEditor.AllocateNode).</summary>
	internal delegate void ActionHelper(PathBuilder path, ConditionFactory gs, TextFileInfo fillMode, bool isFirstPage);

	/// <summary>Takes an image or form item and a gs object (EditorDictionary.address and captionCache; ClientEditor.GenerateRegistry, DisconnectBitmap).</summary>
	internal delegate void AssistantToken(XmlFileInfo item, ConditionFactory gs);
}
