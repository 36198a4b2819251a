using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System;

namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// Represents PDF version extension written by extension developer.
    /// </summary>
    public class PDFVersionExtension
	{
        // Holds dictionary which represents PDF version extension in COS
        // document.
        private PDFCosDictionary cosDictionary;

        // Cos name corresponding to extension developer prefix (i.e. URN).
        private PDFCosName nameDeveloper;

        /// <summary>
        /// Creates new PDF version extension instance.
        /// </summary>
        public PDFVersionExtension()
			: this(new PDFCosDictionary())
		{
            // By default the extension is level 3 of PDF 1.7.
            Level = 3;
            // These setters write straight into cosDictionary, so the chained constructor must
            // create it before they run.
            PDFVersion = PDFVersion.Version17;
		}

        /// <summary>
        /// Creates new PDF version extension instance.
        /// </summary>
        /// <param name="extensionDeveloperID">
        /// Extension developer prefix (i.e. URN).
        /// </param>
        /// <param name="level">Extension level.</param>
        /// <param name="version">Base PDF version in which extension is declared.</param>
        public PDFVersionExtension(string extensionDeveloperID, int level, PDFVersion version)
            : this()
        {
            // this() has already applied the defaults (level 3, version 1.7). These assignments
            // overwrite them.
            ExtensionDeveloperID = extensionDeveloperID;
            Level = level;
            PDFVersion = version;
        }

        /// <summary>
        /// Creates new PDF version extension instance.
        /// </summary>
        /// <param name="cosDictionary">
        /// COS dictionary referenced from extensions collection in document
        /// version dictionary.
        /// </param>
        internal PDFVersionExtension(PDFCosDictionary cosDictionary)
        {
            this.cosDictionary = cosDictionary;
            // The developer prefix lives in this separate name object. ExtensionDeveloperID reads
            // and writes only this object, not cosDictionary.
            this.nameDeveloper = new PDFCosName("DeveloperPrefix");
        }

        /// <summary>
        /// Gets/sets COS dictionary corresponding to extension.
        /// </summary>
        internal PDFCosDictionary CosDictionary
        {
            get { return this.cosDictionary; }
            set { this.cosDictionary = value; }
        }

        /// <summary>
        /// Gets/sets extension developer prefix identifier (i.e. URN).
        /// </summary>
        public string ExtensionDeveloperID
        {
            get { return this.nameDeveloper.Value; }
            set { this.nameDeveloper.Value = value; }
        }

        /// <summary>
        /// Gets/sets extension level.
        /// </summary>
        public int Level
        {
            get 
            { 
                return this.cosDictionary.PrintSolution("ExtensionLevel", 0); 
            }
            set 
            { 
                // Negative levels are clamped, so -2 is stored as 0.
                if (value < 0)
                {
                    value = 0;
                }
                this.cosDictionary[PDFNames.ExtensionLevel] = new PDFCosNumber(value);
            }
        }
        
        /// <summary>
        /// Gets/sets base PDF version in which currently declared PDF
        /// version extension is declared.
        /// </summary>
        public PDFVersion PDFVersion
        {
            get
            {
                // Any missing or unrecognised BaseVersion reads back as Unknown.
                PDFVersion version = PDFVersion.Unknown;
                string name = this.cosDictionary.UpdateDevice("BaseVersion", "").TrimStart('/');
                if (name != null)
                {
                    int len = name.Length;
                    if (len == 3)
                    {
                        switch (name[2])
                        {
                            case '0':
                                if (name == "1.0")
                                    version = PDFVersion.Version10;
                                break;
                            case '1':
                                if (name == "1.1")
                                    version = PDFVersion.Version11;
                                break;
                            case '2':
                                if (name == "1.2")
                                    version = PDFVersion.Version12;
                                break;
                            case '3':
                                if (name == "1.3")
                                    version = PDFVersion.Version13;
                                break;
                            case '4':
                                if (name == "1.4")
                                    version = PDFVersion.Version14;
                                break;
                            case '5':
                                if (name == "1.5")
                                    version = PDFVersion.Version15;
                                break;
                            case '6':
                                if (name == "1.6")
                                    version = PDFVersion.Version16;
                                break;
                            case '7':
                                if (name == "1.7")
                                    version = PDFVersion.Version17;
                                break;
                        }
                    }
                }
                return version;
            }
            set
            {
                // Unknown is rejected because it has no version name to write.
                if (value == PDFVersion.Unknown)
                {
                    throw new ArgumentOutOfRangeException("value", "Unknown PDF version is not allowed.");
                }
                // "1.4" is the fallback for any enum value not listed in the switch below.
                string name = "1.4";
                switch (value)
                {
                    case PDFVersion.Version10:
                        name = "1.0";
                        break;
                    case PDFVersion.Version11:
                        name = "1.1";
                        break;
                    case PDFVersion.Version12:
                        name = "1.2";
                        break;
                    case PDFVersion.Version13:
                        name = "1.3";
                        break;
                    case PDFVersion.Version14:
                        name = "1.4";
                        break;
                    case PDFVersion.Version15:
                        name = "1.5";
                        break;
                    case PDFVersion.Version16:
                        name = "1.6";
                        break;
                    case PDFVersion.Version17:
                        name = "1.7";
                        break;
                }
                // The version is written as a name, such as "/1.7", not as a number.
                this.cosDictionary[PDFNames.BaseVersion] = new PDFCosName("/" + name);
            }
        }
	}
}
