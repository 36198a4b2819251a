namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Coding mode of the fax decoder WindowStream (its field propStoreAvailable): run mode and its two
	/// run states, or a two-dimensional mode code. The values are cast from hidden numbers and no caller
	/// names a member. In this build Toolbox, the type WindowStream.cs gives that field, is a
	/// change-event class.
	/// </summary>
	internal enum FaxCodingMode
	{
	}
}
