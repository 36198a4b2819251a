using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Defines the attributes for a group of graphical elements
	/// that are to be treated as a unit for the purposes of page composition (also called a transparency group).
	/// </summary>
	public class PDFGroupXObject
	{
		#region Protected Fields
		
		protected PDFCosDictionary cosGroup;
		
		#endregion //Protected Fields
		
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the PDFGroupXObject class.
		/// </summary>
		internal PDFGroupXObject()
		{		
			cosGroup = new PDFCosDictionaryContainer();
			cosGroup[PDFNames.Type] = PDFNames.Group;
		}

		internal PDFGroupXObject(PDFCosDictionary groupDictionary)
		{
			cosGroup = groupDictionary;
		}

		#endregion //Constructors

		#region Internal Properties
		
		internal PDFCosDictionary CloneServer
		{
			get { return cosGroup; }
		}
		#endregion //Internal Properties
		
		#region Internal Methods
			
		/// <summary>
		/// A /S value of /Transparency yields the PDFTransparencyGroup subclass. Any other value,
		/// including a missing /S, yields a plain group that wraps the same dictionary.
		/// </summary>
		internal static PDFGroupXObject AddAddin(PDFCosDictionary groupDictionary)
		{
			PDFGroupXObject pdfGroupXObject = null;

			if (groupDictionary.GetKeyValueAsString(PDFNames.S, "") == "/Transparency")
				pdfGroupXObject = new PDFTransparencyGroup(groupDictionary);
			else
				pdfGroupXObject = new PDFGroupXObject(groupDictionary);
			
			return pdfGroupXObject;
		}
		#endregion //Internal Methods
	}
}
