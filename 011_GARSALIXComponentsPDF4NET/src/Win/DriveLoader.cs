/*
 * Keeps an integer-keyed map in a tree of COS dictionaries: a leaf holds a Nums array of key/value
 * pairs sorted by key, and an inner node holds Kids whose children carry [low, high] Limits.
 * Insertion, removal and lookup act on the root's own Nums when it has them. Otherwise they walk
 * Kids down to a leaf and use the same pair-scanning helpers there. Insertion picks its leaf by
 * upper limit and widens Limits along the path. Removal and lookup follow only inclusive ranges
 * and end in null when nothing covers the key. The root is shared by all calls and changed in
 * place.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System.Collections.Generic;

    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Core;

	internal class DriveLoader
	{	
		#region Fields

        private PDFCosDictionary currentSession;
		#endregion

		/// <summary>
		/// Builds a root without Nums whose Kids hold one leaf with empty Nums and Limits [0, 0],
		/// so insertions take the Kids path; inserting 5 then gives Limits [0, 5].
		/// </summary>
		internal DriveLoader()
		{
			PDFCosDictionaryContainer urlDisposed = new PDFCosDictionaryContainer();

			urlDisposed[PDFNames.Nums] = new PDFCosArray();
            PDFCosArray statusFree = new PDFCosArray();

			statusFree.Add(new PDFCosNumber(0));
			statusFree.Add(new PDFCosNumber(0));

            urlDisposed[PDFNames.Limits] = statusFree;
            PDFCosArray removeContext = new PDFCosArray();
            removeContext.Add(urlDisposed);
            currentSession = new PDFCosDictionaryContainer();
            currentSession[PDFNames.Kids] = removeContext;			
		}
		
		internal DriveLoader(PDFCosDictionary currentSession)
		{
			this.currentSession = currentSession;
		}

		#region Public methods

        internal PDFCosDictionary ToggleFile
        {
			get
			{
                return currentSession;
			}
		}

        /// <summary>
        /// Adds a pair; the int parameter is the key and shadows the field, hence
        /// this.currentSession for the root. An equal existing key is not replaced: the new pair
        /// goes after it.
        /// </summary>
        internal void FreePciture(int currentSession, PDFCosObject valuesDisposed)
        {
			if( this.currentSession[PDFNames.Nums] != null )
			{
                ConnectAssistant( this.currentSession[PDFNames.Nums] as PDFCosArray, currentSession, valuesDisposed);
			}
			else
			{
                // Finds the leaf path, widens Limits along it, then inserts into the leaf's Nums,
                // creating that array if it is missing.
                PDFCosArray bodyPart = this.currentSession[PDFNames.Kids] as PDFCosArray;

                List< PDFCosDictionary > backupState = ConnectDisk(bodyPart, currentSession);

                NavigateProject( backupState, currentSession);
                PDFCosDictionary tasksSelected = backupState[ backupState.Count-1 ];

                PDFCosArray errorMessage = tasksSelected[PDFNames.Nums] as PDFCosArray;
                if( errorMessage == null )
                {
                    errorMessage = new PDFCosArray();
                    tasksSelected[PDFNames.Nums] = errorMessage;
                }
                ConnectAssistant( errorMessage, currentSession, valuesDisposed);
			}            
        }

        /// <summary>
        /// Removes only the first pair with this key; a missing key changes nothing, and Limits are
        /// never narrowed afterwards.
        /// </summary>
        internal void UncheckAssembly(int currentSession)
        {
            if( this.currentSession[PDFNames.Nums] != null )
            {
                ClearDatabase(this.currentSession[PDFNames.Nums] as PDFCosArray,  currentSession);
            }
            else
            {   
                PDFCosArray bodyPart = this.currentSession[PDFNames.Kids] as PDFCosArray;

                List< PDFCosDictionary > browserEx = ClonePackage( bodyPart, currentSession );

                // A null last entry means some level had no child covering the key, so nothing is
                // removed.
                PDFCosDictionary cellStop = browserEx[browserEx.Count-1];
                if( cellStop != null )
                {
                    PDFCosArray taskContext = cellStop[PDFNames.Nums] as PDFCosArray;
                    ClearDatabase( taskContext, currentSession);
                }
            }
        }

        /// <summary>
        /// Returns the first value stored under the key, or null when the key is absent or lies
        /// outside every range on the Kids path.
        /// </summary>
        internal PDFCosObject HideAssistant(int currentSession)
        {
            PDFCosObject previewFrame = null;
            if( this.currentSession[PDFNames.Nums] != null )
            {
                previewFrame = TestDeployment(this.currentSession[PDFNames.Nums] as PDFCosArray, currentSession);
            }
            else
            {
                PDFCosArray bodyPart = this.currentSession[PDFNames.Kids] as PDFCosArray;

                List< PDFCosDictionary > browserEx = ClonePackage( bodyPart, currentSession );


                PDFCosDictionary cellStop = browserEx[browserEx.Count-1];
                if( cellStop != null )
                {
                    PDFCosArray taskContext = cellStop[PDFNames.Nums] as PDFCosArray;
                    previewFrame = TestDeployment(taskContext, currentSession);
                }
            }
            return previewFrame;
        }

		#endregion

		#region Non-public methods

        /// <summary>
        /// Inserts before the first key that is strictly greater, stepping by 2 because even slots
        /// hold keys and odd slots hold values. Example: on [1,a, 4,b], key 3 stops at index 2 and
        /// gives [1,a, 3,x, 4,b]; key 9 runs to index 4 and appends.
        /// </summary>
        private void ConnectAssistant(PDFCosArray currentSession, int valuesDisposed, PDFCosObject urlDisposed)
        {
            int helpCommands = 0;
            for(helpCommands = 0; helpCommands < currentSession.Length; helpCommands += 2 )
            {
                if( (currentSession[helpCommands] as PDFCosNumber).Value > valuesDisposed )
                {
                    break; 
                }
            }            
            currentSession.Insert(helpCommands, new PDFCosNumber(valuesDisposed));
            currentSession.Insert(helpCommands+1, urlDisposed); 
        }

        /// <summary>
        /// The value slot is removed first so that the key's index still points at the key when it
        /// is removed.
        /// </summary>
        private void ClearDatabase(PDFCosArray currentSession, int valuesDisposed)
		{
            int helpCommands = 0;

            for(helpCommands = 0; helpCommands < currentSession.Length; helpCommands += 2 )
			{
				if( (currentSession[helpCommands] as PDFCosNumber).Value == valuesDisposed)
				{
                    currentSession.RemoveAt(helpCommands+1);
                    currentSession.RemoveAt(helpCommands);
					return;
				}
			}
			return;
		}

        /// <summary>
        /// Returns the value beside the first matching key, or null.
        /// </summary>
        private PDFCosObject TestDeployment(PDFCosArray currentSession, int valuesDisposed)
		{
            PDFCosObject resource = null;
            for(int helpCommands = 0; helpCommands < currentSession.Length; helpCommands += 2 )
			{
				if( (currentSession[helpCommands] as PDFCosNumber).Value == valuesDisposed)
				{
                    resource = currentSession[helpCommands+1];
					break;
				}
			}
			return resource;
		}

        private List< PDFCosDictionary > ConnectDisk(PDFCosArray currentSession, int valuesDisposed)
        {
            List< PDFCosDictionary > pluginTrees = new List< PDFCosDictionary >();
            ConnectDisk(currentSession, valuesDisposed, pluginTrees );
            return pluginTrees;
        }

        /// <summary>
        /// At each level, takes the first child whose upper limit is at least the key, or the last
        /// child if none is, and descends until a child has no Kids. Example: with children [1,10]
        /// and [11,20], key 15 and key 25 both pick the second child, and key 0 picks the first.
        /// </summary>
        private void ConnectDisk(PDFCosArray currentSession, int valuesDisposed, List< PDFCosDictionary > urlDisposed)
        {
            PDFCosDictionary managementTask = null;
            
            for(int helpCommands = 0; helpCommands != currentSession.Length; helpCommands++ )
			{
                managementTask = null;
				
                PDFCosDictionary skeletonEx = currentSession[helpCommands] as PDFCosDictionary;
                PDFCosArray switchDisk = skeletonEx[PDFNames.Limits] as PDFCosArray;
                double displayFree = ( switchDisk[0] as PDFCosNumber).Value;
                int statusFree = (int)( switchDisk[1] as PDFCosNumber).Value;
                
				if( valuesDisposed <= statusFree )
				{
                    managementTask = skeletonEx;
				}
                else if( helpCommands == currentSession.Length - 1)
                {
                    managementTask = skeletonEx;
                }                   

                if( managementTask != null)
				{
                    urlDisposed.Add(managementTask);
                    PDFCosArray bodyPart = managementTask[PDFNames.Kids] as PDFCosArray;

					if( bodyPart == null)
					{
						break;
					}

					ConnectDisk( bodyPart, valuesDisposed, urlDisposed);
					return;
				}
			}
        }

        /// <summary>
        /// Lowers the first limit or raises the second on each path node so the range includes the
        /// key, and sets SaveReference on any array it changes; [11,20] with key 25 becomes
        /// [11,25].
        /// </summary>
        private void NavigateProject(List<PDFCosDictionary> currentSession, int valuesDisposed)
        {            
            for( int helpCommands = 0; helpCommands < currentSession.Count; helpCommands++)
            {
                PDFCosArray switchDisk = ( currentSession[helpCommands][PDFNames.Limits] as PDFCosArray );
                int displayFree = (int)(switchDisk[0] as PDFCosNumber).Value;
                int statusFree = (int)(switchDisk[1] as PDFCosNumber).Value;
                if( valuesDisposed < displayFree )
				{
                    (switchDisk[0] as PDFCosNumber).Value = valuesDisposed;
                    switchDisk.SaveReference = true;
				}
                if( valuesDisposed > statusFree )
				{
                    (switchDisk[1] as PDFCosNumber).Value = valuesDisposed;
                    switchDisk.SaveReference = true;
                }
            }
        }

        private List<PDFCosDictionary> ClonePackage(PDFCosArray currentSession, int valuesDisposed)
        {
            List< PDFCosDictionary > pluginTrees = new List<PDFCosDictionary>();
            ClonePackage(currentSession, valuesDisposed, pluginTrees);
            return pluginTrees;
        }

        /// <summary>
        /// Descends only into the first child whose Limits contain the key inclusively; a level
        /// with no such child appends null, which is then the last entry the callers inspect.
        /// Unlike the insertion walk, a key past all ranges gets no fallback child.
        /// </summary>
        private void ClonePackage(PDFCosArray currentSession, int valuesDisposed, List< PDFCosDictionary > urlDisposed)
        {
			bool skinActive = false;

            for(int helpCommands = 0; helpCommands != currentSession.Length; helpCommands++)
			{
                PDFCosDictionary skeletonEx = currentSession[helpCommands] as PDFCosDictionary;
                PDFCosArray switchDisk = skeletonEx[PDFNames.Limits] as PDFCosArray;
                int displayFree = (int)(switchDisk[0] as PDFCosNumber).Value;
                int statusFree = (int)(switchDisk[1] as PDFCosNumber).Value;

				if( valuesDisposed >= displayFree && valuesDisposed <= statusFree)
				{
                    urlDisposed.Add(skeletonEx);
                    PDFCosArray bodyPart = skeletonEx[PDFNames.Kids] as PDFCosArray;
					
					if( bodyPart != null)
					{
						ClonePackage( bodyPart, valuesDisposed, urlDisposed);
					}
					skinActive = true;
					break;
				}
			}
			
            if( !skinActive)
			{
                urlDisposed.Add(null);
			}
		}
		#endregion
	}
}
