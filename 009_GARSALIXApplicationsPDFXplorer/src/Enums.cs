namespace GARSALIX.Applications.PDFXplorer
{
	// Option kinds that callers switch on, compare or cast hidden numbers to. Each lists the
	// members its callers name; where callers use two names for one value (seen from what each
	// case does), the second name is set equal to the first.

	/// <summary>Image scaling mode: the transform DiskQueue picks for enlarging or reducing.</summary>
	public enum DatabaseSettings
	{
		keywordsID,
		windowAvailable,
		firstCategory,
	}

	/// <summary>Kind that FormSerializer's property (StreamResolver.cs) switches on.</summary>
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

	/// <summary>Kind of a PageResolver: each subclass passes one to its base from a hidden number, and
	/// PageResolver.LoadOutline hands it back; no caller names a member.</summary>
	public enum DriveStack
	{
	}

	/// <summary>Kind of a code point: FunctionSettings.SearchFile gives it from hidden numbers, SymbolToken
	/// carries and compares it, Aspect keys a table by it; no caller names a member.</summary>
	public enum DatabaseHelper
	{
	}

	/// <summary>Kind of a ProcessList range (AspectAttribute.DeleteDomain), cast from hidden or masked
	/// numbers; no caller names a member.</summary>
	public enum ActionList
	{
	}

	/// <summary>Option kept as a text entry by DiskLoader.NavigateAssembly (DiskLoader.cs); members as its
	/// switch names them.</summary>
	public enum ActionDesigner
	{
		keywordsID,
		windowAvailable,
		firstCategory,
	}

	/// <summary>Output format of an image save (ActivatorFactory.DisconnectBitmap picks the encoder by it;
	/// DriveService passes it on); members as its switch names them.</summary>
	public enum AddinStream
	{
		keywordsID,
		windowAvailable,
		firstCategory,
		lastHandler,
		previousLock,
	}

	/// <summary>Digest algorithm kind of a signature (CertificateHandler), cast from hidden numbers; no caller names a member.</summary>
	public enum ActionOptions
	{
	}

	/// <summary>Kind kept by NodeSettings and its subclasses (SymbolConverter, FunctionDesigner, ConnectionAttribute), cast from hidden numbers.</summary>
	public enum AssemblyDictionary
	{
	// Names that callers use (FileToken); no file shows which kind each one is, so each matches no other member.
	Deemphasis = 0,
	}

	/// <summary>Kind given by DirectoryInfo.ToggleDialog, cast from hidden numbers; no caller names a member.</summary>
	public enum AssemblyQueue
	{
	}

	/// <summary>Kind kept by ImageFactory and its subclasses (TemplateEventArgs, ProjectCollection), cast from hidden numbers; no caller names a member.</summary>
	public enum ActionFactory
	{
	}

	/// <summary>Bias kind of a DialogOptions entry (Headlines), cast from hidden numbers; no caller names a member.</summary>
	public enum BuilderToken
	{
	}

	/// <summary>Kind given by MenuQueue.SearchFile, cast from hidden numbers; no caller names a member.</summary>
	public enum ActionScope
	{
	}

	/// <summary>Kind given by AddinProvider.BuildFile, cast from hidden numbers; no caller names a member.</summary>
	public enum AssistantLoader
	{
	}

	/// <summary>Kind read into DriveSet.LoadDirectory (DeploymentService.cs), cast from hidden numbers; no caller names a member.</summary>
	public enum AspectLoader
	{
	}

	/// <summary>Kind read by name in DiskLoader.BuildFile (DiskLoader.cs), cast from hidden numbers; no caller names a member.</summary>
	public enum ActionEventArgs
	{
	}

	/// <summary>Encoding option handed to an image writer (ActivatorFactory.AllocateView and its overrides, MemoryManager, XmlUtilities, ToolboxOptions), cast from hidden numbers; no caller names a member.</summary>
	public enum AspectStream
	{
	}
}
