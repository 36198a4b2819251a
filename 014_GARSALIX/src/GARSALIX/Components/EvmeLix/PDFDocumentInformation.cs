/*
 * Reads and writes the document information entries of a PDF, such as title, author and dates, in
 * one wrapped COS dictionary. Each text property reads its key, and a missing key reads as an
 * empty string. Writes go through SetValue, where null removes the key. Dates convert between
 * DateTime and PDF date text, with DateTime.MinValue standing for "absent" in both directions.
 * Custom keys are turned into escaped PDF names before they touch the dictionary.
 */
using System;
using App.Pdf.PageMerging;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfUtilities;

namespace GARSALIX.Components.EvmeLix
{
	public class PDFDocumentInformation : IRawPDFData
	{
		private PDFCosObject cosObject;

		public string Title
		{
			get
			{
				return this.cosObject.Dictionary.GetText("/Title", "");
			}
			set
			{
				this.SetValue("/Title", value);
			}
		}

		public string Author
		{
			get
			{
				return this.cosObject.Dictionary.GetText("/Author", "");
			}
			set
			{
				this.SetValue("/Author", value);
			}
		}

		public string Subject
		{
			get
			{
				return this.cosObject.Dictionary.GetText("/Subject", "");
			}
			set
			{
				this.SetValue("/Subject", value);
			}
		}

		public string Keywords
		{
			get
			{
				return this.cosObject.Dictionary.GetText("/Keywords", "");
			}
			set
			{
				this.SetValue("/Keywords", value);
			}
		}

		public string Creator
		{
			get
			{
				return this.cosObject.Dictionary.GetText("/Creator", "");
			}
			set
			{
				this.SetValue("/Creator", value);
			}
		}

		public string Producer
		{
			get
			{
				return this.cosObject.Dictionary.GetText("/Producer", "");
			}
			set
			{
				this.SetValue("/Producer", value);
			}
		}

		public DateTime CreationDate
		{
			get
			{
				string text = this.cosObject.Dictionary.GetText("/CreationDate", "");
				// A missing or empty date entry comes back as DateTime.MinValue, so the setter's
				// MinValue case can round-trip it.
				if (text.Length == 0)
				{
					return DateTime.MinValue;
				}
				return PdfStringUtilities.ParsePdfDate(text);
			}
			set
			{
				// Assigning DateTime.MinValue sends null to SetValue, which deletes the entry
				// rather than writing a date.
				string dateText = (value == DateTime.MinValue) ? null : PdfStringUtilities.FormatPdfDate(value);
				this.SetValue("/CreationDate", dateText);
			}
		}

		public DateTime ModDate
		{
			get
			{
				string text = this.cosObject.Dictionary.GetText("/ModDate", "");
				if (text.Length == 0)
				{
					return DateTime.MinValue;
				}
				return PdfStringUtilities.ParsePdfDate(text);
			}
			set
			{
				string dateText = (value == DateTime.MinValue) ? null : PdfStringUtilities.FormatPdfDate(value);
				this.SetValue("/ModDate", dateText);
			}
		}

		internal PDFDocumentInformation(PDFCosObject cosObject)
		{
			this.cosObject = cosObject;
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal PDFCosObject GetCosObject()
		{
			return this.cosObject;
		}

		/// <summary>
		/// Shared by every property setter: null deletes the key, and any other value, including
		/// "", is stored as a string.
		/// </summary>
		private void SetValue(string key, string value)
		{
			if (value == null)
			{
				this.cosObject.Dictionary.RemoveEntry(key);
				return;
			}
			this.cosObject.Dictionary.SetString(key, value);
		}

		/// <summary>
		/// A new info dictionary starts with fixed creator and producer strings and with both dates
		/// set to the current local time.
		/// </summary>
		public PDFDocumentInformation() : this(new PDFCosObject())
		{
			this.Creator = "EvmeLix (http://www.vendor.example)";
			this.Producer = "EvmeLix (http://www.vendor.example)";
			this.CreationDate = DateTime.Now;
			this.ModDate = DateTime.Now;
		}

		public void SetCustomKey(string key, string value)
		{
			// Empty keys are rejected with the same ArgumentNullException as null keys.
			if (key == null || key.Length == 0)
			{
				throw new ArgumentNullException("key", "key cannot be null or empty");
			}
			// Unlike the property setters, a null value here stores an empty string instead of
			// removing the key.
			if (value == null)
			{
				value = "";
			}
			// A leading slash is optional: "Title" and "/Title" both become "/" followed by the
			// escaped text "Title". That keeps custom keys in the same form as the built-in ones.
			if (key.StartsWith("/"))
			{
				key = "/" + FilterHelpers.EscapeName(key.Substring(1));
			}
			else
			{
				key = FilterHelpers.EscapeName(key);
				key = "/" + key;
			}
			this.cosObject.Dictionary.SetString(key, value);
		}

		public string GetRawValue(string key)
		{
			if (key == null || key.Length == 0)
			{
				throw new ArgumentNullException("key", "key cannot be null or empty");
			}
			if (key.StartsWith("/"))
			{
				key = "/" + FilterHelpers.EscapeName(key.Substring(1));
			}
			else
			{
				key = FilterHelpers.EscapeName(key);
				key = "/" + key;
			}
			// The null default lets callers tell a missing key (null) from an empty value ("").
			return this.cosObject.Dictionary.GetText(key, null);
		}
	}
}
