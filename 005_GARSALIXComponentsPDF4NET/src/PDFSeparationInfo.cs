using System;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents a separation information object.
	/// </summary>
	public class PDFSeparationInfo
	{
        #region Fields

        /// <summary>
        /// The separation info dictionary.
        /// </summary>
        PDFCosDictionary separationInfoDictionary;

		/// <summary>
		/// The pages array.
		/// </summary>
		int[] pagesArray;

		/// <summary>
		/// The alternate color space.
		/// </summary>
		PDFColorSpace alternateColorSpace;

        #endregion Fields

        #region Constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="PDFSeparationInfo"/> class.
		/// </summary>
		public PDFSeparationInfo()
		{
			this.separationInfoDictionary = new PDFCosDictionary();
			this.separationInfoDictionary["/DeviceColorant"] = new PDFCosName("/Black");
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFSeparationInfo"/> class.
		/// </summary>
		/// <param name="separationInfoDictionary">The separation info dictionary.</param>
		/// <param name="context">The map from page object numbers to page indexes.</param>
		internal PDFSeparationInfo(PDFCosDictionary separationInfoDictionary, PDFFileReader context)
		{
			this.separationInfoDictionary = separationInfoDictionary;

			PDFCosArray pages = separationInfoDictionary[PDFNames.Pages] as PDFCosArray;
			// This assumes /Pages is present. It holds either references or dictionaries for the
			// pages.
			this.pagesArray = new int[pages.Length];

			for(int i = 0; i < this.pagesArray.Length; i++)
			{
				long index = -1;
				PDFCosIndirectReference reference = pages[i] as PDFCosIndirectReference;

				if(reference != null)
				{
					// The object number of the page is turned into a 0-based page index through
					// the page map.
					index = reference.ObjectNumber;
				}
				else
				{
					PDFCosDictionaryContainer container = pages[i] as PDFCosDictionaryContainer;

					if(container != null)
					{
						index = container.OriginalObjectNumber;
					}
				}

				// An entry that is neither a reference nor a dictionary container stays -1, and no
				// lookup is done for it.
				if(index != -1)
				{
					index = context.ReduceCommand(index);
				}

				this.pagesArray[i] = (int) index;
			}

			PDFCosArray colorSpace = separationInfoDictionary[PDFNames.ColorSpace] as PDFCosArray;

			// Check if single separation is defined
			if(colorSpace != null)
			{
				// /ColorSpace is read only when it is an array. Otherwise ColorSpace stays null.
				this.alternateColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpace);
			}
		}

        #endregion Constructors

        #region Private properties

        /// <summary>
        /// Gets or Sets the separation info dictionary.
        /// </summary>
        internal PDFCosDictionary SeparationInfoDictionary
		{
			get
			{
				return this.separationInfoDictionary;
			}
			set
			{
				this.separationInfoDictionary = value;
			}
		}

        #endregion Private properties

        #region Public properties

        /// <summary>
        /// Gets or Sets the array of 0-based page numbers.
        /// </summary>
        public int[] Pages
		{
			get
			{
				return this.pagesArray;
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("Pages", "Pages cannot be null.");
				}

				this.pagesArray = value;
			}
		}

        /// <summary>
        /// Gets or Sets the name of a colorant used by the halftone in the separation dictionary.
        /// </summary>
        public string DeviceColorant
		{
			get
			{
				string deviceColorant = this.separationInfoDictionary.GetString("/DeviceColorant", "");
		
                if(deviceColorant.Length > 0)
				{
					// A name value comes back with '/' removed and its escapes decoded. A string
					// value is returned as stored.
					if(deviceColorant[0] == '/')
					{
						deviceColorant = deviceColorant.Substring(1);
						deviceColorant = PDFName.DecodeName(deviceColorant);
					}
				}

				return deviceColorant;
			}
			set
			{
				if(string.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException("DeviceColorant", "DeviceColorant cannot be null or empty.");
				}

				// A leading '/' chooses a name object. Any other value is stored as a text string.
				if(value.StartsWith("/"))
				{
					this.separationInfoDictionary["/DeviceColorant"] = new PDFCosName(value);
				}
				else
				{
					this.separationInfoDictionary["/DeviceColorant"] = new PDFCosString(value);
				}
			}
		}

        /// <summary>
        /// Gets or sets the alternate color space.
        /// </summary>
        /// <value>The color space.</value>
        public PDFColorSpace ColorSpace
		{
			get
			{
				return this.alternateColorSpace;
			}
			set
			{
				this.alternateColorSpace = value;

				if(this.alternateColorSpace == null)
				{
					// Setting null removes the /ColorSpace entry altogether instead of leaving an
					// empty value.
					this.separationInfoDictionary.Remove("/ColorSpace");
					return;
				}

				this.separationInfoDictionary[PDFNames.ColorSpace] = value.CosObject;
			}
		}

        #endregion Public properties
    }
}
