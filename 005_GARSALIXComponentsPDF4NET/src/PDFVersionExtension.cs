#region Using Directives

using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

#endregion

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Class defining the API for the PDFVersionExtension.
	/// </summary>
	public class PDFVersionExtension
	{
		#region Fields

		private PDFCosDictionary cosObject;
		private PDFCosName cosName;

		#endregion

		#region Construction

		/// <summary>
		/// Default constructor creates an extension with level 3 based on PDF 1.7.
		/// </summary>
		public PDFVersionExtension() : this(new PDFCosDictionary())
		{
			// The chained dictionary constructor runs first, so the dictionary and the developer
			// name object exist before these setters write into the dictionary.
			Level = 3;
			PDFVersion = PDFVersion.Version17;
		}

		/// <summary>
		/// Constructor creating an extension with a developer identifier, level and base version.
		/// </summary>
		/// <param name="extensionDeveloperID"> The unique developer or ISO registered identifier.</param>
		/// <param name="level">The extension level.</param>
		/// <param name="version">The base version.</param>
		public PDFVersionExtension(string extensionDeveloperID, int level, PDFVersion version) : this()
		{
			// this() has already stored level 3 and version 1.7, and these assignments overwrite
			// them. Passing PDFVersion.Unknown throws here from the PDFVersion setter.
			ExtensionDeveloperID = extensionDeveloperID;
			Level = level;
			PDFVersion = version;
		}

		/// <summary>
		/// Constructor to create an extension from a specified dictionary.
		/// </summary>
		/// <param name="cosCatalog">An cos object</param>
		internal PDFVersionExtension(PDFCosDictionary cosCatalog)
		{
			cosObject = cosCatalog;
			// The developer identifier is held in this name object and starts as "/ADBE".
			// ExtensionDeveloperID reads and writes only this object, not an entry of the
			// dictionary.
			cosName = new PDFCosName("/ADBE");
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a the internal extension object.
		/// </summary>
		internal PDFCosDictionary AddAddin
		{
			get
			{
				return cosObject;
			}
			set
			{
				cosObject = value;
			}
		}

		/// <summary>
		/// Gets or sets the unique developer or ISO registered identifier of the developer of the referenced extension.
		/// </summary>
		/// <remarks>A unique string in the form of a PDF name object without a leading slash.
		/// It indicates the Adobe or vendor-specific company/developer prefix for any type of extension that may be present in the PDF file.</remarks>
		public string ExtensionDeveloperID
		{
			get
			{
				return cosName.Value;
			}
			set
			{
				cosName.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets the extension level.
		/// </summary>
		/// <remarks>An integer indicating which level of the developer's extension is being referred to by the encapsulating dictionary.</remarks>
		public int Level
		{
            // Reads 0 when /ExtensionLevel is absent.
            get { return cosObject.RegisterWindow("/ExtensionLevel", 0); }
            set
			{
				// Negative levels are clamped rather than rejected, so setting -2 stores 0.
				if (value < 0)
				{
					value = 0;
				}
				cosObject[PDFNames.ExtensionLevel] = new PDFCosNumber(value);
			}
		}

		/// <summary>
		/// Gets or sets the base PDF version of a PDF document that has been extended.
		/// </summary>
		public PDFVersion PDFVersion
		{
			get
			{
				// Unknown is returned when /BaseVersion is missing or is not one of the names 1.0
				// to 1.7. The cases compare against the name with its leading slash.
				PDFVersion returnValue = PDFVersion.Unknown;
                string baseVersion = cosObject.QuoteContext("/BaseVersion", string.Empty);
				switch ( baseVersion )
				{
					case "/1.0":
						returnValue =  PDFVersion.Version10;
						break;
					case "/1.1":
						returnValue =  PDFVersion.Version11;
						break;
					case "/1.2":
						returnValue =  PDFVersion.Version12;
						break;
					case "/1.3":
						returnValue =  PDFVersion.Version13;
						break;
					case "/1.4":
						returnValue =  PDFVersion.Version14;
						break;
					case "/1.5":
						returnValue =  PDFVersion.Version15;
						break;
					case "/1.6":
						returnValue =  PDFVersion.Version16;
						break;
					case "/1.7":
						returnValue =  PDFVersion.Version17;
						break;
				}

				return returnValue;
			}
			set
			{
				// Unknown has no name to write. Rejecting it means every accepted value reads back
				// as a known version.
				if ( value == PDFVersion.Unknown )
				{
					throw new ArgumentOutOfRangeException("PDFVersion", "PDFVersion cannot be set to unknown.");
				}

				// Any enum member without a case below is written as 1.4.
				string version = "/1.4";
				switch ( value )
				{
					case PDFVersion.Version10:
						version = "/1.0";
						break;
					case PDFVersion.Version11:
						version = "/1.1";
						break;
					case PDFVersion.Version12:
						version = "/1.2";
						break;
					case PDFVersion.Version13:
						version = "/1.3";
						break;
					case PDFVersion.Version14:
						version = "/1.4";
						break;
					case PDFVersion.Version15:
						version = "/1.5";
						break;
					case PDFVersion.Version16:
						version = "/1.6";
						break;
					case PDFVersion.Version17:
						version = "/1.7";
						break;
				}

				cosObject[PDFNames.BaseVersion] = new PDFCosName(version);
			}
		}
 
		#endregion
	}
}
