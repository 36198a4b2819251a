/*
 * Holds per-instance state: two read/write flags, a read-only AssistantList reference and an
 * integer array whose length is set once, at construction, from QueueHelper.SearchFile.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class AddinLoader
	{
		private bool keywordsID;
		private bool windowAvailable;
        private AssistantList firstCategory;
        private Int32[] lastHandler;

		
		/// <summary>
		///    Initialize a new instance of the AddinLoader class.
		/// </summary>
		internal AddinLoader()
		{
			// DeleteDomain hands out this same array rather than a copy, so writes by callers
			// change the loader's own contents.
			lastHandler = new Int32[QueueHelper.SearchFile(1526549)];
		}

        #region Properties
		
        /// <summary>
        /// Reads and writes keywordsID directly, with no checks or side effects.
        /// </summary>
        internal bool ToggleDialog
        {
			get 
			{
                return keywordsID;
			}
        	
			set 
			{
                keywordsID = value;
			}
        		
		}
		
        internal bool ToggleAssistant
        {
			get 
			{
                return windowAvailable;
			}
        	
			set 
			{
                windowAvailable = value;
			}
        		
		}
		
        internal AssistantList BuildFile
        {
        	get 
			{
				return firstCategory;
			}
		}

        internal Int32[] DeleteDomain
        {
            get
			{
                return lastHandler;
			}
        }

		#endregion
	}
}
