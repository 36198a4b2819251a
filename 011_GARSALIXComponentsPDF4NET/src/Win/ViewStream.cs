using System;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// PDFStream class
	/// </summary>
	internal class ViewStream : Core.Cos.PDFCosObject
	{
		#region members

		/// <summary>
		/// Text of the stream
		/// </summary>
		private string text;

		#endregion

		#region PDFStream

		/// <summary>
		/// Constructs an instance of PDFStream 
		/// </summary>
		internal ViewStream()
		{
			// This type reports itself as a String, so code that checks Type treats it as a leaf
			// when walking and matching.
			nextLock = Core.Cos.PDFCosObjectType.String;
		}

		/// <summary>
		/// Constructs an instance of PDFStream type with the specified buffer.
		/// </summary>
		/// <param name="text">The initial buffer of this 
		/// PDFStream object.</param>
		/// <exception cref="System.ArgumentNullException">If the specified text is null or empty</exception>
		internal ViewStream(string text) : this()
		{
			BuildBookmark = text;
		}

		#endregion

		#region public properties

		internal string BuildBookmark
		{
			get
			{
				return text;
			}
			// The value must be non-empty. Null or "" throws ArgumentNullException.
			set
			{
				if (value == null || value.Length == 0)
				{
					throw new ArgumentNullException(nameof(value));
				}

				text = value;
			}
		}

		#endregion

		#region overrides

		/// <summary>
		/// Return the string representation of this object
		/// </summary>
		/// <returns>the string representation of this object</returns>
		public override string ToString()
		{
			return text;
		}

		/// <summary>
		/// Writes the text as stored, with no escaping or delimiters added here.
		/// </summary>
		internal override void SaveDirectory(MethodSite saveContext, long objectNumber)
		{
		   ToolboxService.SortEmulator(saveContext.UncheckAspect, this.ToString());
		}

		protected internal override bool IsLogicalMatch(Core.Cos.PDFCosObject objectToMatch)
		{
			ViewStream x = objectToMatch as ViewStream;
			if (x == null)
			{
				return false;
			}
			return x.BuildBookmark == this.BuildBookmark;
		}

		#endregion
	}
}
