using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Encapsulates a smooth shading, defined by a shading dictionary.
	/// </summary>
	public class PDFShading
	{
		/// <summary>
		/// The dictionary is the stored form of the shading; subclass properties read and write it
		/// directly through UriProperty.
		/// </summary>
		private PDFCosDictionary theDictionary;
		private PDFColorSpace shadingColorSpace;

		internal PDFShading() 
		{
			theDictionary = new PDFCosDictionaryContainer();
			// New shadings default to RGB, and this setter also writes the color space entry into
			// the dictionary.
			ColorSpace = new PDFRgbColorSpace();
		}

		internal PDFShading(PDFCosDictionary value) 
		{
			theDictionary = value;
			PDFCosObject colorSpaceObject = value[PDFNames.ColorSpace];
			if (colorSpaceObject != null)
			{
				// When the entry is absent the field stays null; the ColorSpace setter's null
				// check is bypassed here.
				shadingColorSpace = PDFColorSpace.CreateFromCosColorSpace(colorSpaceObject);
			}
		}

		internal PDFCosDictionary ClearEditor { get { return theDictionary; } }
		internal PDFCosDictionary UriProperty
		{
			get
			{
				return theDictionary;
			}
		}

		/// <summary>
		/// Gets or sets the color space in which color values are expressed.
		/// </summary>
		/// <exception cref="ArgumentNullException">The ColorSpace value is null.</exception>
		public PDFColorSpace ColorSpace
		{
			get
			{
				return shadingColorSpace;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("ColorSpace", "ColorSpace cannot be null.");
				}
				shadingColorSpace = value;
				theDictionary["/ColorSpace"] = shadingColorSpace.SplitSymbol;
			}
		}

		/// <summary>
		/// Gets or sets a flag specifying whether to filter the shading function to prevent aliasing.
		/// </summary>
		public bool AntiAlias
		{
			get
			{
				return theDictionary.DisposePartition("/AntiAlias",false);
			}
			set
			{
				theDictionary[PDFNames.AntiAlias] = new PDFCosBoolean(value);
			}
		}

		/// <summary>
		/// Builds the subclass that matches the ShadingType number; a missing type reads as 0 and,
		/// like any unknown value, falls to the plain base class.
		/// </summary>
		internal static PDFShading UncheckForm(PDFCosDictionary dictionary) 
		{
			PDFShading newShading = null;
			switch ((int)dictionary.GetKeyValueAsNumber(PDFNames.ShadingType, 0))
			{
				case (int)PDFShadingType.Function:
					newShading = new PDFFunctionShading(dictionary);
					break;
				case (int)PDFShadingType.Axial:
					newShading = new PDFAxialShading(dictionary);
					break;
				case (int)PDFShadingType.Radial:
					newShading = new PDFRadialShading(dictionary);
					break;
				default: //reserved for future use
					newShading = new PDFShading(dictionary);
					break;
			}
			return newShading;
		}

		internal virtual void ResolveDisk() 
		{

		}
	}
}
