/*
 * Holds a name string, empty by default, and a reference to another imported object, null until
 * assigned; it adds no saving logic of its own.
 */
using GARSALIX.Components.PDF4NET.PDFFile;

internal class NamedMediaSearchPathNode : PDFImportedObject
{
	private string _name = "";
	private PDFImportedObject _ref = null;

	public string Name
	{
		get { return _name; }
		set { _name = value; }
	}

	/// <summary>
	/// Referenced object.
	/// </summary>
	public PDFImportedObject IndirectReference
	{
		get { return _ref; }
		set { _ref = value; }
	}
}
