using System;
using System.Collections;


using GARSALIX.Components.PDF4NET.Security;

namespace GARSALIX.Components.PDF4NET.Cos
{
	/// <summary>
	/// A Cos object that permits creating and defining "null" objects in PDF
	/// </summary>
	internal class PDFCosNull : PDFObject
	{
		/// <summary>
		/// The data attached to this null object
		/// </summary>
		private object data;

		/// <summary>
		/// Initializes a new instance of the PDFCosNull class.
		/// </summary>
		internal PDFCosNull()
		{
		}


		/// <summary>
		/// Initializes a new instance of the PDFCosNull class.
		/// </summary>
		internal PDFCosNull(object data)
		{
			this.data = data;
		}


		/// <summary>
		/// Gets or sets the data related to this object
		/// </summary>
		internal object Data
		{
			get { return (data); }
			set { data = value; }
		}


		/// <summary>
		/// Returns a string representation of this object
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return ("null");
		}


		#region Internal Methods
		
		/// <summary>
		/// Saves the Cos object
		/// </summary>
		/// <param name="output">The save object</param>
		/// <param name="securityManager">The manager that handle encryption/decryption 
		///		for PDF strings and streams</param>
		internal override void Save(Save output, PDFSecurityManager securityManager, long id)
		{
			// The id is not used; a null is written as the keyword and is never encrypted.
			WriteValueToStream(output.DestinationStream, ToString());
		}
		#endregion


		#region Object Logic

		/// <summary>
		/// Support for the object cloning
		/// </summary>
		/// <param name="cloningCache">The cache storing the cloned objects</param>
		/// <returns>The cloned object</returns>
		protected internal override PDFObject CloneObject(Hashtable cloningCache)
		{
			// The cache is not used; each clone is a new object that shares the same data
			// reference.
			return new PDFCosNull(data);
		}


		/// <summary>
		/// Method to be implemented in child classes that support object logic matching
		/// </summary>
		/// <param name="objectToMatch">The object to match against this</param>
		/// <returns>true if the objects are logically the same</returns>
		protected internal override bool IsLogicalMatch(PDFObject objectToMatch)
		{
			PDFCosNull nullObject = objectToMatch as PDFCosNull;
			return (nullObject != null);
		}
		#endregion
	}
}
