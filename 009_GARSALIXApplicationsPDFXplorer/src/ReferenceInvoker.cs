/*
 * Flags enum whose values can be combined with bitwise operators; wrapperSet is zero, so it stands
 * for no flags set.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	[Flags]
	public enum ReferenceInvoker
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
	}
}
