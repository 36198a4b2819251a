namespace GARSALIX.Applications.PDFXplorer
{

	/// <summary>
	/// Base exception raised by the application when an error occurs.
	/// </summary>
	public class MenuProvider : System.ApplicationException
	{
		/// <summary>
		/// Creates a new instance of the <see cref="MenuProvider"/> class.
		/// </summary>
		/// <param name="value">The text describing the exception.</param>
		internal MenuProvider (string value)
			: this (value, null)
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="MenuProvider"/> class.
		/// </summary>
		/// <param name="value">The text describing the exception.</param>
		/// <param name="innerException">The inner exception.</param>
		internal MenuProvider (string value, System.Exception innerException)
			: base (value, innerException)
		{
		}


	}
}
