using System;
using System.IO;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// CosString is a CosObject, which can contain a set of char or other info.
	/// Beside this. we can use the property Value to set or get the string value.
	/// </summary>
	/// <remarks>
	/// PDFCosString have to be saved into document. Here is an simple example of how to add a Cos String:
	/// <code lang="cs" source="..\Examples\CS\CosObjectsExample.cs" region="CosString"></code>
	/// <code lang="vbnet" source="..\Examples\VisualBasic\CosObjectsExample.vb" region="CosString"></code>
	/// </remarks>
	public class PDFCosString : PDFCosObject
	{
			#region Constructors
		
		/// <summary>
		/// Create a new instance of PDFCosString.
		/// </summary>
		public PDFCosString()
		{
			this.nextLock = PDFCosObjectType.String;
		}
		/// <summary>
		/// Create a new instance of PDFCosString.
		/// </summary>
        /// <param name="value">string value to assign to</param>
		public PDFCosString(string value):this()
		{
			this.value=value;
		}
		/// <summary>
		/// Raw bytes take precedence over the text value when the string is saved.
		/// </summary>
		internal PDFCosString(byte[] value):this()
		{
			this.binaryValue=value;
		}	
		#endregion

		#region Other Properties
		private string value;

		/// <summary>
		/// Gets or sets the string content in the object.
		/// </summary>
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value=value;
				// Setting text clears any raw bytes, so the new text is what gets saved.
				this.binaryValue=null;
                this.ReplaceLine();
			}
		}

		private byte[] binaryValue;
        /// <summary>
        /// Gets or sets the byte value
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] BinaryValue
		{
			[EditorBrowsable(EditorBrowsableState.Never)]
			get
			{
				return this.binaryValue;
			}
			[EditorBrowsable(EditorBrowsableState.Never)]
			internal set
			{
				this.binaryValue=value;
			}
		}
		#endregion

		#region Override methods

		/// <summary>
		/// Format the CosObject.
		/// </summary>
		public override string ToString()
		{
			return this.value;
		}

		internal override void SaveDirectory(MethodSite saveContext, long objectNumber)
		{ 
			byte[] data;

            // The encoded text is replaced by the raw bytes whenever they are set.
            data = StubOptions.ShowPane(this.value);
			if (this.binaryValue != null)
			{
				data = this.binaryValue;
			}

			// Encryption is keyed by the object number passed in, with generation 0.
			if (data != null)
			{
				//Encrypt the data.
				data = saveContext.CleanProcess.DisconnectCondition(
					data, (int)objectNumber, 0);
			}

			// The bytes written are the encrypted ones, so the escaping below applies to the
			// ciphertext.
			this.EnableMemory(saveContext.UncheckAspect, data);
		}

		/// <summary>
		/// Writes a literal string in parentheses. Control characters, backslash and both
		/// parentheses are escaped, so a closing parenthesis inside the data cannot end the string
		/// early. For example, the bytes a)b are written as (a\)b). Null data writes ().
		/// </summary>
		internal void EnableMemory(Stream stream, byte[] data)
		{
			stream.WriteByte((byte)'(');

			if (data != null)
			{
				for (int i = 0; i < data.Length; i++)
				{
					if (data[i] == (byte)'\n')
					{
						stream.WriteByte((byte)'\\');
						stream.WriteByte((byte)'n');
					}
					else if (data[i] == (byte)'\r')
					{
						stream.WriteByte((byte)'\\');
						stream.WriteByte((byte)'r');
					}
					else if (data[i] == (byte)'\t')
					{
						stream.WriteByte((byte)'\\');
						stream.WriteByte((byte)'t');
					}
					else if (data[i] == (byte)'\b')
					{
						stream.WriteByte((byte)'\\');
						stream.WriteByte((byte)'b');
					}
					else if (data[i] == (byte)'\f')
					{
						stream.WriteByte((byte)'\\');
						stream.WriteByte((byte)'f');
					}
					else if (data[i] == (byte)'\\')
					{
						stream.WriteByte((byte)'\\');
						stream.WriteByte((byte)'\\');
					}
					else if (data[i] == (byte)'(')
					{
						stream.WriteByte((byte)'\\');
						stream.WriteByte((byte)'(');
					}
					else if (data[i] == (byte)')')
					{
						stream.WriteByte((byte)'\\');
						stream.WriteByte((byte)')');
					}
					else
					{
						stream.WriteByte(data[i]);
					}
				}
			}

			stream.WriteByte((byte)')');
		}

		#endregion

		/// <summary>Check whether the object is equal to passed in object, compare the whole value.</summary>
		/// <param name="objectToMatch">The object to be compared.</param>
		/// <returns>Whether the passed in object is equal to the key.</returns>
		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			PDFCosString cosString = objectToMatch as PDFCosString;

			if (cosString == null)
			{
				return false;
			}

			// Both the text values and the raw bytes are compared.
			return cosString.Value == this.Value && BytesMatch(cosString.binaryValue, this.binaryValue);
		}

		private static bool BytesMatch(byte[] a, byte[] b)
		{
			if (a == b) return true;
			if (a == null || b == null || a.Length != b.Length) return false;
			for (int i = 0; i < a.Length; i++)
			{
				if (a[i] != b[i]) return false;
			}
			return true;
		}
	
		internal override PDFCosObject TestBookmark()
		{
			PDFCosString copy = new PDFCosString(this.value);
			copy.binaryValue = this.binaryValue == null ? null : (byte[])this.binaryValue.Clone();
			return copy;
		}
		
	}
}
