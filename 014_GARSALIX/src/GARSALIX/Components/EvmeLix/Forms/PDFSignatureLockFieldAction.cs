using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Represents PDF signature field lock action.
    /// </summary>
    public class PDFSignatureLockFieldAction
    {
		/// <summary>
		/// The lock dictionary this action reads and writes; every property works on it directly.
		/// </summary>
		private PDFCosObject pdfcosObject;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFSignatureLockFieldAction"/> class.
		/// </summary> 
		public PDFSignatureLockFieldAction()
			: this(new PDFCosObject())
        {
			// A new action defaults to locking all fields, which matches the getter's fallback.
			this.pdfcosObject.Dictionary.SetNameEntry("/Type", "/SigFieldLock");
			this.pdfcosObject.Dictionary.SetNameEntry("/Action", "/All");
        }

		/// <summary>
		/// Initializes the instance of the <see cref="PDFSignatureLockFieldAction"/> class with initialized PDF Cos object.
		/// </summary>
		/// <param name="pdfcosObject">PDF Cos object.</param>
		internal PDFSignatureLockFieldAction(PDFCosObject pdfcosObject)
        {
			this.pdfcosObject = pdfcosObject;
        }

		/// <summary>
		/// Gets the PDF Cos object.
		/// </summary>
		internal PDFCosObject GetCosObject()
        {
			return this.pdfcosObject;
		}

        /// <summary>
        /// Gets or sets the field lock mode.
        /// </summary>
		/// <value>
		/// A <see cref="PDFSignatureLockFieldMode"/> value that specifies the type of the operation.
		/// Default value is <see cref="PDFSignatureLockFieldMode.All"/>.
		/// </value>
        public PDFSignatureLockFieldMode SignatureLockFieldMode
        {
			get
			{
				PDFSignatureLockFieldMode mode = PDFSignatureLockFieldMode.All;
				try
				{
					// Reads the action name, such as "/Include", and strips the leading slash
					// before matching enum names without regard to case.
					string sMode = this.pdfcosObject.Dictionary.GetText("/Action", "/All");
					if (sMode.Length > 1) sMode = sMode.Substring(1);
					mode = (PDFSignatureLockFieldMode)Enum.Parse(typeof(PDFSignatureLockFieldMode), sMode, true);
				}
				catch
				{
				}
				// An unknown or unreadable action name falls back to All and does not throw.
				return mode;
			}
			set
			{
				// The name is written from the enum member name, so renaming a member changes what
				// is written to the PDF.
				this.pdfcosObject.Dictionary.SetNameEntry("/Action", "/" + value.ToString());
			}
        }

		/// <summary>
		/// Gets or sets the list of form fields that the action shall lock.
		/// </summary>
		/// <value>
		/// Array of string values.
		/// </value>
		public string[] Fields
		{
			get
			{
				List<string> fieldList = new List<string>();
				PDFArray pdfArray = this.pdfcosObject.Dictionary.GetArray("/Fields", null);
				if (pdfArray != null)
				{
					for (int i = 0; i < pdfArray.Length; ++i)
					{
						// Each entry is read as a string; an empty or missing /Fields gives an
						// empty array, never null.
						fieldList.Add(pdfArray.GetString(i));
					}
				}
				return fieldList.ToArray();
			}
			set
			{
				// Setting null removes /Fields completely, while setting an empty array writes an
				// empty /Fields.
				if (value == null)
				{
					this.pdfcosObject.Dictionary.RemoveEntry("/Fields");
					return;
				}
				PDFArray array = new PDFArray();
				for (int i = 0; i < value.Length; ++i)
				{
					array.Add(new PDFString(value[i]));
				}
				this.pdfcosObject.Dictionary.SetArray("/Fields", array);
			}
		}
    }
}
