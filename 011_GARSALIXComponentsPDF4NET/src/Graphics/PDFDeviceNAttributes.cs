using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents an optional dictionary members that contains additional information
	/// about the components of a Device N color space.
	/// A conforming reader shall not use the information in this dictionary in rendering
	///  the image data.
	/// </summary>
	public class PDFDeviceNAttributes
	{
		/// <summary>
		/// The wrapped dictionary is the same object that the DeviceN colour space stores at array
		/// index 4.
		/// </summary>
		private PDFCosDictionary cosObject;

		internal PDFDeviceNAttributes(PDFCosDictionary cosObject)
		{
			this.cosObject = cosObject;
		}

		/// <summary>
		/// Creates an instance of PDF DeviceN Attributes
		/// </summary>
		public PDFDeviceNAttributes() : this(new PDFCosDictionaryContainer())
		{

		}

		/// <summary>
		/// Get a cos dictionary
		/// </summary>
        ///
        /// <doc-internal/>
		internal PDFCosDictionary CosObjectInternal
		{
			get{return cosObject;}
			set{cosObject = value;}
		}
	}
}
