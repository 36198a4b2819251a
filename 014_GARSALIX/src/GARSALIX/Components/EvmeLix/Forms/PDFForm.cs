using FormFieldBindings;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Forms
{
	/// <summary>
	/// The document's interactive form (/AcroForm in the catalog) and its fields. Written from its
	/// callers (PDFDocument, PDFField, PDFFieldCollection).
	/// </summary>
	public class PDFForm
	{
		private PDFDocument document;

		private PDFCosObject acroForm;

		private PDFFieldCollection fields;

		/// <summary>
		/// Uses the catalog's /AcroForm, creating an empty one when the document has none.
		/// </summary>
		internal PDFForm(PDFDocument document, PDFCosObject catalog)
		{
			this.document = document;
			this.acroForm = catalog.Dictionary.GetCosObject("/AcroForm", null);
			// A direct /AcroForm dictionary is made an object of its own, as an indirect one is.
			if (this.acroForm == null && catalog.Dictionary["/AcroForm"] is PDFDictionary)
			{
				this.acroForm = new PDFCosObject((PDFDictionary)catalog.Dictionary["/AcroForm"]);
				catalog.Dictionary.SetCosObject("/AcroForm", this.acroForm);
			}
			if (this.acroForm == null)
			{
				this.acroForm = new PDFCosObject();
				catalog.Dictionary.SetCosObject("/AcroForm", this.acroForm);
			}
			this.fields = new PDFFieldCollection(this);
		}

		public PDFDocument Document
		{
			get { return this.document; }
		}

		public PDFFieldCollection Fields
		{
			get { return this.fields; }
		}

		internal PDFCosObject GetCosObject()
		{
			return this.acroForm;
		}

		/// <summary>
		/// Loads the fields of the /Fields tree.
		/// </summary>
		internal void LoadFields()
		{
			PDFArray array = this.acroForm.Dictionary.GetArray("/Fields", null);
			if (array != null)
			{
				FormFieldUtilities.CollectFields(array, this.fields);
			}
			for (int i = 0; i < this.fields.Count; i++)
			{
				this.fields[i].Form = this;
			}
		}

		/// <summary>
		/// Registers the field's object in /Fields (once).
		/// </summary>
		internal void AddFieldObject(PDFField field, string name)
		{
			PDFArray array = this.acroForm.Dictionary.GetArray("/Fields", null);
			if (array.IndexOf(field.GetCosObject()) == -1)
			{
				array.Add(field.GetCosObject());
			}
		}

		/// <summary>
		/// Takes the field's object out of /Fields before its name changes.
		/// </summary>
		internal void RenameField(PDFField field)
		{
			this.RemoveFieldObject(field);
		}

		/// <summary>
		/// Takes the field's object out of /Fields.
		/// </summary>
		internal void RemoveFieldObject(PDFField field)
		{
			PDFArray array = this.acroForm.Dictionary.GetArray("/Fields", null);
			int index = array == null ? -1 : array.IndexOf(field.GetCosObject());
			if (index != -1)
			{
				array.RemoveAt(index);
			}
		}

		/// <summary>
		/// Puts the renamed field back into /Fields.
		/// </summary>
		internal void NotifyFieldRenamed(PDFField field, string newName)
		{
			this.AddFieldObject(field, newName);
		}
	}
}
