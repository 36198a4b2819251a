#region Using Directives

using System;

#endregion

namespace PdfUtilities
{
	/// <summary>
	/// LogSink Class 
	/// </summary>
	internal class LogSink
	{
		/// <summary>
		///  Fonction
		/// </summary>
		/// <param name="message">String</param>
		internal static void Write(string message)
		{
		} //End Method
	} //End Class 
} //End Namespace
