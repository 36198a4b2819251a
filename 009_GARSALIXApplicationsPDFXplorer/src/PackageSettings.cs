namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Exception derived from <see cref="MenuProvider"/>.
	/// </summary>
	public class PackageSettings : MenuProvider
	{
		/// <summary>
		/// Creates a new instance of the <see cref="PackageSettings"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		internal PackageSettings (string value)
			: this (value, null)
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PackageSettings"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="innerException">The inner exception.</param>
		internal PackageSettings (string value, System.Exception innerException)
			: base (value, innerException)
		{
		}
	}
}
