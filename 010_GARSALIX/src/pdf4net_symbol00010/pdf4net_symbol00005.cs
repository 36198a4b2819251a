/*
 * Holds form data for an imported object (FDF fields, interactive forms and viewer preferences)
 * and flattens the field tree into one collection of leaf fields. OnPrepareForForms starts from
 * each top-level field, and PDF4NETOnPrepareForForms recurses through its kids. Along the way it
 * builds dotted names and copies each leaf value into one entry per name.
 */
namespace pdf4net_symbol00010
{
	using System;
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.PDFFile;
	using GARSALIX.Components.PDF4NET.Forms;
	using pdf4net_symbol000021;
	using System.Collections;

	internal class pdf4net_symbol00005 : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
	{
		#region Fields
		private GARSALIX.Components.PDF4NET.Forms.FDFFieldCollection aby = null;
		private global::System.Collections.ArrayList abz = null;
		private global::pdf4net_symbol000021.pdf4net_symbol00006 aca = null;
		#endregion Fields

		#region Constructors
		public pdf4net_symbol00005()
		{
			
		}
		#endregion Constructors

		#region Properties
		public GARSALIX.Components.PDF4NET.Forms.FDFFieldCollection Fields
		{
			get { return aby;}
			set { aby = value; }
		}
		public global::System.Collections.ArrayList InteractiveForms
		{
			get { return abz;}
			set { abz = value; }
		}
		public global::pdf4net_symbol000021.pdf4net_symbol00006 ViewerPreferences
		{
			get { return aca;}
			set { aca = value; }
		}
		#endregion Properties

		/// <summary>
		/// Returns a new collection on each call; when no fields are set it is empty.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Forms.FDFFieldCollection OnPrepareForForms()
		{
			GARSALIX.Components.PDF4NET.Forms.FDFFieldCollection fields = new GARSALIX.Components.PDF4NET.Forms.FDFFieldCollection();

			if (aby != null)
			{
				for (int i = 0; i < aby.Count; i++)
				{
					GARSALIX.Components.PDF4NET.Forms.FDFField af = aby[i];

					PDF4NETOnPrepareForForms(fields, af.Name, af);
				}
			}

			return fields;
		}

		/// <summary>
		/// The name parameter carries the dotted path so far; for example, field "addr" with leaf
		/// kid "city" yields the entry "addr.city". A kid that has kids of its own extends the path
		/// with its FullyQualifiedFieldName instead of its Name.
		/// </summary>
		private void PDF4NETOnPrepareForForms(GARSALIX.Components.PDF4NET.Forms.FDFFieldCollection fields, System.String name, GARSALIX.Components.PDF4NET.Forms.FDFField af)
		{
			if (af.Kids != null && af.Kids.Count > 0)
			{
				for (int i = 0; i < af.Kids.Count; i++)
				{
					GARSALIX.Components.PDF4NET.Forms.FDFField ag = af.Kids[i];

					if (ag.Kids == null || ag.Kids.Count <= 0)
						PDF4NETOnPrepareForForms(fields, name + "." + ag.Name, ag);
					else
						PDF4NETOnPrepareForForms(fields, name + "." + ag.FullyQualifiedFieldName, ag);
				}
			}
			else
			{
                // When the indexer yields null, the name is new and an entry is added; otherwise
                // the existing entry is reused, so with duplicate names the last leaf visited sets
                // the value.
                GARSALIX.Components.PDF4NET.Forms.FDFField pdfField = fields[name];
                if (pdfField == null)
                {
                    pdfField = new GARSALIX.Components.PDF4NET.Forms.FDFField();
                    pdfField.Name = name;
                    fields.Add(pdfField);
                }

                // value
                pdfField.Value = af.Value;
            }
		}


	}
}
