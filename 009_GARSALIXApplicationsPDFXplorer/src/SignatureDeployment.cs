using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The signature dictionary that the signing classes of CertificateHandler (ResourceEditor,
	/// ContextList, ContextCollection) hold: the entries of the dictionary it is made from, plus
	/// the byte offsets the writer leaves in the output, where the dictionary starts
	/// (CheckPlugin), where its ByteRange value starts (ResolvePackage) and where it ends (ReplaceFile).
	/// Written from its callers in CertificateHandler.
	/// </summary>
	public class Deployment : PdfDictionary
	{
		internal Deployment(PdfDictionary source) : base(source.QuoteCondition)
		{
		}

		internal long CheckPlugin { get; private set; }

		internal long ResolvePackage { get; private set; }

		internal long ReplaceFile { get; private set; }

		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			CheckPlugin = src.LoadOutline.Position;
			PdfDictionary.WriteText(src, "<<");
			foreach (KeyValuePair<GroupEditor, PdfObject> entry in QuoteCondition)
			{
				entry.Key.WriteTo(src, nextPropStore);
				PdfDictionary.WriteText(src, " ");
				if (entry.Key == AspectSettings.lastLock)
				{
					ResolvePackage = src.LoadOutline.Position;
				}
				PdfDictionary.WriteValue(src, entry.Value, nextPropStore);
				PdfDictionary.WriteText(src, "\n");
			}
			PdfDictionary.WriteText(src, ">>");
			ReplaceFile = src.LoadOutline.Position;
		}
	}
}
