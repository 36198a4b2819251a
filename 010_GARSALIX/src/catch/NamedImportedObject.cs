/*
 * Writes an imported object as "N 0 obj << >> endobj" after the base @break output, returning
 * early when isObjectSaved is set and lastSaveObjectStream is the same stream; Name only stores a
 * string.
 */
namespace @catch {
using System.Text;
using System.IO;

internal class NamedImportedObject: GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject {
 private string name = "";
 public NamedImportedObject() {}

 public string Name
 {
  set { name = value; }
  get { return name; }
 }

 internal override void @break(Stream s,ref int nObjectStart) {
  if (isObjectSaved && lastSaveObjectStream == s) return;
  base.@break(s,ref nObjectStart);
  StringBuilder str = new StringBuilder();
  str.AppendFormat("{0} 0 obj\n<< >>\nendobj\n",objectID);
  writeStringToStream(s,str.ToString());
 }
}
}
