/*
 * Thirty-five named values running from minus one to 33, each one more than the one before it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum XmlFileTable
	{
		/// <summary>
		/// Because this member is minus one, the zero default of an unset XmlFileTable is
		/// colorInitialized, not wrapperSet.
		/// </summary>
		wrapperSet = -1,
		colorInitialized = 0,
		childCaption = 1,
		idInstance = 2,
		currentCategory = 3,
		containerHandle = 4,
		outputInitialized = 5,
		rootName = 6,
		managerID = 7,
		propStoreCount = 8,
		syncObjectEnabled = 9,
		activeCancel = 10,
		outputHandle = 11,
		captionToken = 12,
		messageMap = 13,
		valuesCount = 14,
		queryHeader = 15,
		propStoreAvailable = 16,
		currentColor = 17,
		activeLog = 18,
		namesToken = 19,
		activeUserData = 20,
		valuesCache = 21,
		lastReason = 22,
		userDataPosition = 23,
		fontAvailable = 24,
		currentVersion = 25,
		activeWrapper = 26,
		syncObjectToken = 27,
		firstId = 28,
		valuesMap = 29,
		messageToken = 30,
		optionsDisposed = 31,
		dataPosition = 32,
		/// <summary>
		/// This is the highest value: 33, which is the member count of 35 minus two.
		/// </summary>
		wrapperID = 33,
	}
}
