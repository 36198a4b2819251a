namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Icon layout mode for the button field
	/// </summary>
	public enum IconLayoutMode
	{
		/// <summary>
		/// No icon, shows caption text only
		/// </summary>
		NoIcon = 0,
		
		/// <summary>
		/// Icon only, no caption text
		/// </summary>
		IconOnly = 1,
		
		/// <summary>
		/// Icon top, caption text at bottom
		/// </summary>
		IconTop = 2,
		
		/// <summary>
		/// Icon bottom, caption text at top
		/// </summary>
		IconBottom = 3,
		
		/// <summary>
		/// Icon on the left of the button, caption text on the right
		/// </summary>
		IconLeft = 4,
		
		/// <summary>
		/// Icon on the right of the button, caption text on the left
		/// </summary>
		IconRight = 5,
		
		/// <summary>
		/// Icon is overlaid on the text of the button (centered)
		/// </summary>
		IconOverlay = 6
	}
}
