using System;
using System.Text;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	/// <summary>
	/// This is the super class of all objects of the PDF object model.
	/// </summary>
	public abstract class PDFCosObject
	{
		#region constructor

		public PDFCosObject()
		{
			viewAction = false;
		}

		#endregion

		#region static

		/// <summary>
		/// These byte marks are built once and sent straight to the output stream. Casting 0x0000D
		/// to char appends a carriage-return character, not its decimal text.
		/// </summary>
		internal static byte[] childOptions = Encoding.UTF8.GetBytes("endobj" + (char)0x0000D);
		internal static int rootUserData = childOptions.Length;
		internal static byte[] idCache = Encoding.UTF8.GetBytes((char)0x0000D + "endstream" + (char)0x0000D);
		internal static int namesCollection = idCache.Length;
		internal static byte[] addressHandle = Encoding.UTF8.GetBytes("stream" + (char)0x0000D);
		internal static int line = addressHandle.Length;
		internal static byte[] previousLine = Encoding.UTF8.GetBytes((char)0x0000D + "endstream" + (char)0x0000D);
		internal static int reasonDisposed = previousLine.Length;

		#endregion

		#region members

		private bool viewAction;
		internal PDFCosObjectType nextLock;

		#endregion

		#region internal properties

		internal bool ViewAction
		{
			get
			{
				return viewAction;
			}
			set
			{
				viewAction = value;
			}
		}

		#endregion

		#region public properties

		/// <summary>
		/// The type of this object
		/// </summary>
		/// <seealso cref="PDFCosObjectType"/>
		public PDFCosObjectType Type
		{
			get
			{
				return nextLock;
			}
		}

		#endregion

		#region internal methods

		internal void ReplaceLine()
		{

		}

		/// <summary>
		/// The base writes nothing. Each concrete type overrides this to emit its own syntax.
		/// </summary>
		internal virtual void SaveDirectory(Win.MethodSite saveContext, long objectNumber)
		{

		}

		internal virtual void SortPartition()
		{

		}

		internal virtual PDFCosObject TestBookmark()
		{
			return this;
		}

		/// <summary>
		/// By default no object matches. Subclasses compare by value.
		/// </summary>
		protected internal virtual bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			return false;
		}

		#endregion
	}
}
