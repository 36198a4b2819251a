/*
 * Writes a /MediaPermissions dictionary whose optional /TF entry holds the stored string encrypted
 * through the document's security manager. The entry is left out while the string is empty.
 */
using System;
using System.Linq;
using System.Text;
using GARSALIX.Components.PDF4NET.PDFFile;

/// <summary>
/// This class implements the MediaPermissions object
/// </summary>
internal class MediaPermissions : PDFImportedObject
{
	private string _TF = "";

	public string SecureData
	{
		get { return _TF; }
		set { _TF = value; }
	}

	internal override void SaveObject(System.IO.Stream stream, ref int offset)
	{
		if (isObjectSaved && lastSaveObjectStream == stream)
			return;

		base.SaveObject(stream, ref offset);

		StringBuilder sobj = new StringBuilder();
		string strtf = "";

		sobj.AppendFormat("{0} 0 obj\n<<\n/Type /MediaPermissions\n", this.objectID);

		// Encryption takes this object's number with generation 0 and the ASCII bytes of the
		// string, so Document must be set beforehand; the returned text is written after /TF as it
		// is.
		if (_TF != "")
		{
			strtf = PDFSecurityManager.Encrypt(this.Document.SecurityManager, objectID, 0,
				System.Text.Encoding.ASCII.GetBytes(_TF));

			sobj.AppendFormat("/TF {0}\n", strtf);
		}

		sobj.Append(">>\nendobj\n");

		this.writeStringToStream(stream, sobj.ToString());
	}
}
