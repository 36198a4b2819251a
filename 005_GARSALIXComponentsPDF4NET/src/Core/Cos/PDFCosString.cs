using System;
using System.IO;
using System.ComponentModel;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// Represents a PDF text string.
	/// A text string is a sequence of bytes representing Unicode character codes. 
	/// PDF metadata streams use UTF-8 encoding; other strings are encoded as described in PDF specification section 3.1.3.
	/// </summary>
	
	public class PDFCosString : PDFCosObject
	{
		#region PDFCosString constructors
		/// <summary>
		/// Creates a new <seealso cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString"/> object.
		/// </summary>
		public PDFCosString ()
		{
			activeVersion = PDFCosObjectType.String;
		}

		/// <summary>
		/// Creates a new <seealso cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString"/> object.
		/// </summary>
		/// <param name="value">new string value which is contained in this object.<seealso cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString"/> object.</param>
		public PDFCosString(string value)
			: this()
		{
			// Only the text form is set; BinaryValue stays null until assigned.
			this._value = value;
		}
        /// <summary>
        /// Creates a new <seealso cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString"/> object.
        /// </summary>
        /// <param name="activeManager">new byte array buffer which is contained in this object.<seealso cref="GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString"/> object.</param>
        internal PDFCosString(byte[] activeManager)
			:this()
		{
			this._value_binary = activeManager;
		}

		#endregion //PDFCosString Constructor

		#region PDFCosString Fields..
		private string _value = null;
		private byte[] _value_binary = null;
		
		#endregion //PDFCosString Fields.

		#region PDFCosString Properties
		/// <summary>
		/// Gets or sets the string valus for the object
		/// </summary>
		
		public string Value
		{
			set
			{
				this._value = value;
				// The binary form is cleared so the new text is what gets written, since a
				// non-null binary value takes precedence on output.
				this._value_binary = null;
			}
			get
			{
				return this._value;
			}
		}
		#endregion //PDFCosString properties

        #region Internal properties
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] BinaryValue
        {
            internal set { this._value_binary = value; }
            get { return this._value_binary; }
        }
        #endregion Internal properties

		#region PDFCosString methods

		/// <summary>
		/// Returns the string value of this object.
		/// </summary>
		/// <returns>PDFCosString object value.</returns>
		public override string ToString()
		{
            return _value;
		}

        #region Internal methods

        ///<exclude/>
		internal override void InsertTreeNode(QueueOptions activeManager, long parentSyncObject)
		{
			byte[] objAsString = DomainFactory.GenerateContext(this._value);
			// Raw bytes, when present, replace the encoded text entirely.
			if (this._value_binary != null)
				objAsString = this._value_binary;

			// The object number is passed to the encoder, so the output bytes can depend on which
			// object the string belongs to.
			if (objAsString != null)
                objAsString = activeManager.BuildTextFile.TestTextFile(objAsString, (int)parentSyncObject
                    , 0);
			this.UnregisterControl(activeManager.ConnectQueue, objAsString);
		}

        /// <summary>
        /// Writes a literal string in parentheses, escaping control characters, the backslash and
        /// both parentheses so the string cannot end early or be misread. A null array gives "()".
        /// </summary>
        internal void UnregisterControl(Stream activeManager, byte[] parentSyncObject)
        {
            // For example, the bytes a(b)\ are written as (a\(b\)\\).
            activeManager.WriteByte((byte)'(');
            if (parentSyncObject != null )
            {
                for (int i = 0; i < parentSyncObject.Length; i++)
                {
                    if (parentSyncObject[i] == '\n')
                    {
                        activeManager.WriteByte((byte)'\\');
                        activeManager.WriteByte((byte)'n');
                    }
                    else if (parentSyncObject[i] == '\r')
                    {
                        activeManager.WriteByte((byte)'\\');
                        activeManager.WriteByte((byte)'r');
                    }
                    else if (parentSyncObject[i] == '\t')
                    {
                        activeManager.WriteByte((byte)'\\');
                        activeManager.WriteByte((byte)'t');
                    }
                    else if (parentSyncObject[i] == '\b')
                    {
                        activeManager.WriteByte((byte)'\\');
                        activeManager.WriteByte((byte)'b');
                    }
                    else if (parentSyncObject[i] == '\f')
                    {
                        activeManager.WriteByte((byte)'\\');
                        activeManager.WriteByte((byte)'f');
                    }
                    else if (parentSyncObject[i] == '\\')
                    {
                        activeManager.WriteByte((byte)'\\');
                        activeManager.WriteByte((byte)'\\');
                    }
                    else if (parentSyncObject[i] == '(')
                    {
                        activeManager.WriteByte((byte)'\\');
                        activeManager.WriteByte((byte)'(');
                    }
                    else if (parentSyncObject[i] == ')')
                    {
                        activeManager.WriteByte((byte)'\\');
                        activeManager.WriteByte((byte)')');
                    }
                    else
                        activeManager.WriteByte(parentSyncObject[i]);
                }
            }
            activeManager.WriteByte((byte)')');
        }
        #endregion Internal methods

		#region PDFCosObject overridable methods

        ///<exclude/>
		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			PDFCosString cosString = objectToMatch as PDFCosString;
			if (cosString == null)
				return false;
			// Both the text values and the binary values are compared.
			return cosString.Value == this.Value && BinaryEquals(cosString._value_binary, this._value_binary);
		}

		private static bool BinaryEquals(byte[] a, byte[] b)
		{
			if (a == null || b == null)
				return a == b;
			if (a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}

        internal override PDFCosObject ViewContext()
        {
            // The copy takes both the text value and the binary content.
            PDFCosString copy = new PDFCosString(this._value);
            copy._value_binary = this._value_binary != null ? (byte[])this._value_binary.Clone() : null;
            return copy;
        }

		#endregion PDFCosObject overridable methods
		#endregion PDFCosString methods
    }
}
