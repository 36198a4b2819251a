namespace GARSALIX.Applications.PDFXplorer
{
	// Option kinds that callers switch on, compare or cast hidden numbers to. Each lists the
	// members its callers name; where callers use two names for one value (seen from what each
	// case does), the second name is set equal to the first.

	/// <summary>Paper format of a preset, read and written by its name (VectorInfo).</summary>
	public enum MenuItemOptions
	{
		CustomPaper,
		LetterPaper,
		LegalPaper,
		LedgerPaper,
		ExecutivePaper,
		TabloidPaper,
		A0Paper,
		A1Paper,
		A2Paper,
	}

	/// <summary>Paper size of a page preset (RegistryTable).</summary>
	public enum FormQueue
	{
		A0,
		A1,
		A2,
		A3,
		A4,
	}

	/// <summary>Image scaling mode: the transform DiskQueue picks for enlarging or reducing.</summary>
	public enum DatabaseSettings
	{
		keywordsID,
		windowAvailable,
		firstCategory,
	}

	/// <summary>Kind that Program.2's property switches on.</summary>
	public enum ActivatorCollection
	{
		keywordsID,
		windowAvailable,
		firstCategory,
		lastHandler,
	}

	/// <summary>
	/// Horizontal text alignment (ServerStack): keywordsID draws from x, windowAvailable from the
	/// middle and firstCategory from the right edge, so Left, Center and Right are those values.
	/// </summary>
	public enum ActivityEventArgs
	{
		keywordsID,
		windowAvailable,
		firstCategory,
		Left = keywordsID,
		Center = windowAvailable,
		Right = firstCategory,
	}

	/// <summary>Kind of a compression entry (WindowTree).</summary>
	public enum MenuFactory
	{
		wrapperSet,
		colorInitialized,
		childCaption,
		idInstance,
		containerHandle,
		altCSV_fmt,
		compress,
	}

	/// <summary>Kind of a value (VectorContext).</summary>
	public enum AssistantDesigner
	{
		dateContext,
		stringSet,
		idLength,
	}

	/// <summary>Placement of a new outline item (ActivatorSerializer).</summary>
	public enum BookmarkQueue
	{
		Default,
		Above,
		Sibling,
	}

	/// <summary>Kind of stream content that DriveLayout.DisableAddin reads.</summary>
	public enum AspectResolver
	{
		keywordsID,
		windowAvailable,
		firstCategory,
		lastHandler,
		previousLock,
		uriSet,
	}

	/// <summary>Placement mode (OptionsHelper, PartitionService).</summary>
	public enum LineLayout
	{
		Direct,
		Right,
	}

	/// <summary>Save-time option kind: AssistantResolver sets it from a hidden number and hands it on
	/// through ClientEditor to EditorDictionary; no caller names a member.</summary>
	public enum ActivityContext
	{
	}
}
