namespace pdf4net_symbol00007
{
	/// <summary>
	/// The values run 1 to 13 with no 0 member, so default(GdiObjectType) names no type. The values
	/// follow the Win32 object type numbers. ObjRegin keeps its spelling, and ObjExtPen (11) is
	/// distinct from ObjPen (1).
	/// </summary>
	internal enum GdiObjectType
	{
		/// <summary>
		/// GDI object type: Pen
		/// </summary>
		ObjPen = 1,

		/// <summary>
		/// GDI object type: Brush
		/// </summary>
		ObjBrush = 2,
	
		/// <summary>
		/// GDI object type: Device context
		/// </summary>
		ObjDC = 3,
	
		/// <summary>
		/// GDI object type: Metafile device context
		/// </summary>
		ObjMetaDC = 4,
	
		/// <summary>
		/// GDI object type: Palette
		/// </summary>
		ObjPal = 5,
	
		/// <summary>
		/// GDI object type: Font
		/// </summary>
		ObjFont = 6,
	
		/// <summary>
		/// GDI object type: Bitmap
		/// </summary>
		ObjBitmap = 7,
	
		/// <summary>
		/// GDI object type: Region
		/// </summary>
		ObjRegin = 8,
	
		/// <summary>
		/// GDI object type: Metafile
		/// </summary>
		ObjMetafile = 9,
	
		/// <summary>
		/// GDI object type: Memory device context
		/// </summary>
		ObjMemDC = 10,

		/// <summary>
		/// GDI object type: Extended Pen
		/// </summary>
		ObjExtPen = 11,

		/// <summary>
		/// GDI object type: Enhanced metafile device context
		/// </summary>
		ObjEnhMetaDC = 12,

		/// <summary>
		/// GDI object type: Enhanced metafile
		/// </summary>
		ObjEnhMetafile = 13
	}
}
