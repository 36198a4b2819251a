/*
 * Wraps one user-property dictionary and exposes its N, V, F and H entries as properties that read
 * and write the dictionary directly.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFUserProperty
	{
		private PDFCosDictionary cosDictionary;

		public PDFUserProperty()
		{
			// A new property has N and V filled from TreeNodeStack.SortEmulator strings, so both
			// entries exist from the start.
			cosDictionary = new PDFCosDictionary();
			cosDictionary[PDFNames.N] = new PDFCosString(TreeNodeStack.SortEmulator(26044));
			cosDictionary[PDFNames.V] = new PDFCosString(TreeNodeStack.SortEmulator(26057));
		}

		internal PDFUserProperty(PDFCosDictionary cosDictionary)
		{
			this.cosDictionary = cosDictionary;
		}

		internal PDFCosDictionary SortEmulator => cosDictionary;

		public string Name
		{
			get { return cosDictionary.GetKeyValueAsString(PDFNames.N, null); }
			set
			{
				// Empty names are rejected just like null, both with ArgumentNullException.
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(25960));
				}
				cosDictionary[PDFNames.N] = new PDFCosString(value);
			}
		}

		public PDFCosObject Value
		{
			get { return cosDictionary[PDFNames.V]; }
			set
			{
				// V cannot be cleared: null throws ArgumentNullException.
				if (value == null)
				{
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(26001));
				}
				cosDictionary[PDFNames.V] = value;
			}
		}

		public string FormattedValue
		{
			get { return cosDictionary.GetKeyValueAsString(PDFNames.F, null); }
			// Null assigns null to F instead of an empty string.
			set { cosDictionary[PDFNames.F] = (value == null) ? null : new PDFCosString(value); }
		}

		public bool Hidden
		{
			// A missing H reads as false; the setter always writes an explicit boolean, even for
			// false.
			get { return cosDictionary.GetKeyValueAsBool(PDFNames.H, false); }
			set { cosDictionary[PDFNames.H] = new PDFCosBoolean(value); }
		}
	}
}
