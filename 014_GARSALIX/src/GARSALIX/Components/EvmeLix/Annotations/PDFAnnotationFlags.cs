using System;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// The annotation flags of the /F entry (PDF bit positions).
	/// </summary>
	[Flags]
	public enum PDFAnnotationFlags
	{
		None = 0,
		Invisible = 1,
		Hidden = 2,
		Print = 4,
		NoZoom = 8,
		NoRotate = 16,
		NoView = 32,
		ReadOnly = 64,
		Locked = 128,
		ToggleNoView = 256,
		LockedContents = 512
	}
}
