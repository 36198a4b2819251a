using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	/// <summary>
	/// Specifies the projection used to represent the projected coordinate.
	/// </summary>
	public class PDFProjectedCoordinateSystem : PDFCoordinateSystem
	{
		/// <summary>
		/// Creates a new projected coordinates dictionary.
		/// </summary>
		public PDFProjectedCoordinateSystem()
		{
			// set the dictionary type.
			cosCoodinateSystem[PDFNames.Type] = PDFNames.PROJCS;
		}

		/// <summary>
		/// New projected coordinates dictionary based on the given dictionary.
		/// </summary>
		/// <param name="cosCoodinateSystem">Dictionary to use as the projected coordinates dictionary.</param>
		internal PDFProjectedCoordinateSystem(PDFCosDictionary cosCoodinateSystem)
		{
			// The type entry is not written here, so a wrapped dictionary keeps its own type.
			this.cosCoodinateSystem = cosCoodinateSystem;
		}
	}
}
