namespace GARSALIX.Components.EvmeLix.Forms
{
	 using System;

	 ///<summary>
	 ///Represents a signature field.
	 ///</summary>
	 public class PDFSingatureField : PDFField
	 {
		  #region Constructors
		  /// <summary>
		  /// Internal constructor, so only code inside this assembly creates signature fields.
		  /// </summary>
		  internal PDFSingatureField(String name): base(name)
		  {
				// Marks the field kind so callers can tell signature fields apart.
				Type = PDFFieldType.Signature;
		  }
		  #endregion
	 }
}
