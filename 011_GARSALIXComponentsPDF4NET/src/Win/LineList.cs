/*
 * Holds state as plain get/set properties over private fields: one flag, eight integers, a table
 * of 8192 Activity entries and a 4097-byte array, with both arrays allocated in the constructor.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class LineList
	{
		internal LineList ()
		{
			lastFilter = new Activity[8192];
			// Every slot is filled here, so code reading entries through ReduceAction never gets a
			// null element.
			for (int i=0; i < lastFilter.Length; i++)
				lastFilter[i] = new Activity();
			captionSet = new byte[4097];
		}

		internal bool ExtractPackage
		{
			get { return lastTimer;}
			set { lastTimer = value;}
		}

		internal int ViewRegistry
		{
			get { return reasonCount;}
			set { reasonCount = value;}
		}

		internal int ListPciture
		{
			get { return sessionList;}
			set { sessionList = value;}
		}

		internal int LoadBookmark
		{
			get { return categoryList;}
			set { categoryList = value;}
		}

		internal int CleanDrive
		{
			get { return handlerAvailable;}
			set { handlerAvailable = value;}
		}

		internal int AddAspect
		{
			get { return currentData;}
			set { currentData = value;}
		}

		/// <summary>
		/// ReduceAction and QuoteSymbol have no setters, so both arrays stay the ones built in the
		/// constructor; callers can change their elements but not replace them.
		/// </summary>
		internal Activity[] ReduceAction
		{
			get {return lastFilter;}
		}

		internal byte[] QuoteSymbol
		{
			get {return captionSet;}
		}

		internal int FreeComponent
		{
			get { return urlInitialized;}
			set { urlInitialized = value;}
		}

		internal int BatchBuildVector
		{
			get { return keywordsToken;}
			set { keywordsToken = value;}
		}

		bool lastTimer;
		int reasonCount;
		int sessionList;
		int categoryList; 
		int handlerAvailable; 
		int currentData; 
		int urlInitialized;
		int keywordsToken;

		Activity[] lastFilter;
		byte[] captionSet;
	}

}
