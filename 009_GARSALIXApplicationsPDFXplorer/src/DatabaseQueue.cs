/*
 * Reads a PDF document from a Stream through an Assistant parser, hands out wrapped views of its
 * objects, pages, outlines and trailer data, and writes the document back out. Loading goes
 * through ReplaceFunction, AllocateTemplate or AttachProcess. Each builds urlCollection, runs a
 * fixed sequence of parser steps, and then copies the parser's root dictionary, reference and
 * cipher into firstCategory, lastHandler and uriSet. The public readers fetch dictionaries by
 * object id from urlCollection, and several of them rewrite link targets from object references
 * into page indexes through TestNetwork. Saving first writes the header (NavigateTextFile). It
 * then numbers every object into a MethodStream (AllocateView, EditMenu, FindDialog or
 * SaveSymbol), writes the objects, writes a cross-reference table or stream, and ends with
 * ExitTemplate's trailer. These steps share the offset array in MethodStream.IncreaseXmlFile and
 * the previousLock, urlLength and windowAvailable fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// This class allows access to the items of the PDF object model which 
	/// exist ABOVE the bytestream level.
	/// This class appears to be overkill but Development behind the scenes 
	/// relied upon many interfaces between objects. These interfaces 
	/// were removed so as to simplify the interface to one class.
	/// </summary>
	public partial class DatabaseQueue
	{
		#region "Variables"
		/// <summary>
		/// Random generator from OpenStream; DisposeDockingPane draws the seed for its scratch
		/// MethodStream from it.
		/// </summary>
		private Random keywordsID;
		/// <summary>
		/// Start value returned by AttachProcess, negated when the parser's AttachProcess flag is
		/// set; SaveSymbol and JoinTextFile compare it with a threshold and pass it to
		/// ExitTemplate, where it can become the trailer's idAvailable entry.
		/// </summary>
		private long windowAvailable;
		/// <summary>
		/// Root dictionary of the loaded document; saving enumerates its FreeBitmap keys as the
		/// objects to write, and NavigateTextFile reads the producer text from it.
		/// </summary>
		private ServerProvider firstCategory;
		/// <summary>
		/// Reference taken from the parser after loading; during every save it is numbered before
		/// the other objects and becomes the trailer's parentVersion entry.
		/// </summary>
		private ReferenceManager lastHandler;
		/// <summary>
		/// Reference produced by a cipher's DeleteEditor during a save; it is numbered right after
		/// lastHandler and written with a NodeType cipher swapped in.
		/// </summary>
		private ReferenceManager previousLock;
		/// <summary>
		/// Cipher taken from the parser after loading; JoinStub passes it when it resolves a
		/// referenced stream.
		/// </summary>
		private CipherBase uriSet;
		/// <summary>
		/// Parser that owns the object table for the whole lifetime of the instance; nearly every
		/// reader and writer goes through it.
		/// </summary>
		private Assistant urlCollection;
		/// <summary>
		/// Cross-reference entries rebuilt by AllocateView when its previousLock flag is set;
		/// DisableAddin returns these in place of the parser's entries once they exist.
		/// </summary>
		private CrossReferenceEntry[] urlLength;
		/// <summary>
		/// Raw bytes written right after the producer text in the header.
		/// </summary>
		private byte[] firstPropStore;
		/// <summary>
		/// Raw bytes written between the trailer dictionary and the start-offset line.
		/// </summary>
		private byte[] linePosition;
		#endregion

		#region "Constructors"
		/// <summary>DatabaseQueue constructor. Takes a stream as input.</summary>
		/// <param name="DataStream">.NET Stream</param>
		public DatabaseQueue(Stream keywordsID) : this(keywordsID,null) {}
		/// <summary>DatabaseQueue constructor. Takes a stream and path as input.</summary>
		/// <param name="DataStream">.NET Stream</param>
		/// <param name="Path">Path of PDF file to load</param>
		public DatabaseQueue(Stream keywordsID, string windowAvailable)
		{
			// Builds urlCollection first, because the next three lines read the parser's root,
			// reference and cipher. Unlike GenerateRegistry, this path does not run the extra
			// AllocateTemplate steps.
			this.ReplaceFunction(keywordsID,windowAvailable);
			this.firstCategory = this.urlCollection.JoinEmulator;
			this.lastHandler = this.urlCollection.RegisterConfig;
			this.uriSet = this.urlCollection.GenerateView;
			// Seeds the generator used for scratch streams when objects are packed.
			this.keywordsID = this.OpenStream();
		}
		/// <summary>
		/// Builds only an in-memory skeleton: a root whose versionInstance entry holds a fresh
		/// ReferenceManager. No parser is created, so urlCollection stays null.
		/// </summary>
		internal DatabaseQueue()
		{
			// This constructor, while it exists, is seldom used. This constructor 
			// is used to create a dummy DatabaseQueue that is enough complete to handle
			// _all_ objects below the pdfobject by, in effect, creating a 
			// dummy structure for streams.
			ReferenceManager first = new ReferenceManager();
			// The skeleton reference gets a type entry and a numeric entry so that code reading
			// versionInstance, such as EditMenu, finds a dictionary to number.
			first[AspectSettings.dataCount] = AspectSettings.versionInstance;
			first[AspectSettings.urlToken] = new PdfNumber(QueueHelper.ToggleAssistant(1670572));
			// The GroupEditor under parentCaption is the text NavigateTextFile later writes as the
			// producer in the header.
			this.firstCategory = new ServerProvider();
			this.firstCategory[AspectSettings.dataCount] = AspectSettings.filterAvailable;
			this.firstCategory[AspectSettings.parentCaption] 
				= new GroupEditor(LineManager.ExtractControl(3159));
			this.firstCategory[AspectSettings.versionInstance] = first;
			this.keywordsID = this.OpenStream();
		}
		/// <summary>
		/// GenerateView decides between a partial load (AttachProcess) when firstCategory is
		/// non-null and a full load (AllocateTemplate) otherwise.
		/// </summary>
		internal DatabaseQueue(Stream keywordsID, string windowAvailable, PartitionDictionary firstCategory)
		{
			// Set up components
			this.GenerateView(keywordsID,windowAvailable,firstCategory);
		}
		#endregion

		#region "Static Methods"
		/// <summary>
		/// Loads a PDF stream and determines what the stream representation.
		/// </summary>
		/// <param name="DataStream">PDF Stream. File = 0, Object = 1, Content Stream = 2</param>
		/// <param name="PDFTreeNode">If the result of the stream is object, then this will 
		/// be the representation of of the stream.</param>
		/// <returns>PDF Stream which can be handled by the DatabaseQueue class</returns>
		public static ToolbarStack IncreaseXmlFile(Stream keywordsID, out int windowAvailable) 
		{
            // Starts from a default classification and a default out value; both are overwritten
            // only when the parser exposes a cipher object.
            ToolbarStack ret = (ToolbarStack)QueueHelper.SearchFile(1669316);
			windowAvailable = QueueHelper.SearchFile(1669320);
			
			// The position is saved so that the stream is left where the caller had it, whatever
			// the parser reads.
			long startLoc = keywordsID.Position;

			Assistant pdfParser 
                = new Assistant(keywordsID);
			// If the first trailer parse gives the result equal to the QueueHelper value,
			// SaveConnection retries from the saved start position. OpenOutline runs only when one
			// of these attempts succeeds.
			bool parsedTrailer 
                = pdfParser.JoinTextFile(null,QueueHelper.SearchFile(1669324)!=0);
			if((parsedTrailer ? 1 : 0) == QueueHelper.SearchFile(1669328)) 
				parsedTrailer = pdfParser.SaveConnection(startLoc);
			if(parsedTrailer) 
				parsedTrailer = pdfParser.OpenOutline("",QueueHelper.SearchFile(1669332));
			
			// Restoring the position before the type tests means callers can pass the same stream
			// straight to a constructor afterwards.
			keywordsID.Position = startLoc;
			// The classification depends only on the runtime type of the parser's GenerateView.
			// For example, an Rc4SecurityHandler whose KeyLengthInBits is 128 gives its own
			// classification and sets the out value to 128.
			if(pdfParser.GenerateView!=null)
			{
				if(pdfParser.GenerateView is NodeType)
					ret = (ToolbarStack)QueueHelper.SearchFile(1669336);
				else if(pdfParser.GenerateView is Rc4SecurityHandler)
				{
					ret = (ToolbarStack)QueueHelper.SearchFile(1669340);
					windowAvailable = (pdfParser.GenerateView as Rc4SecurityHandler).KeyLengthInBits;
				}
				else if(pdfParser.GenerateView is ActivatorTree)
				{
					ret = (ToolbarStack)QueueHelper.SearchFile(1669344);
					windowAvailable = (pdfParser.GenerateView as ActivatorTree).KeyLengthInBits;
				}
				else
					ret = (ToolbarStack)QueueHelper.SearchFile(1669348);
			}
			
			return ret;
		}

		/// <summary>
		/// Loads a PDF stream and determines if the stream is part of a valid network.
		/// </summary>
		/// <param name="DataStream">PDF Stream. File = 0, Object = 1, Content Stream = 2</param>
		/// <returns>True if a PDF Network is included in the stream data.</returns>
		public static bool OpenNetwork(Stream keywordsID) 
		{
			// The initial value of precede is discarded, because the out parameter is always
			// assigned by IncreaseXmlFile.
			int precede = QueueHelper.SearchFile(1669352);
			// The test is true when the classification orders above the QueueHelper baseline
			// value, so it relies on the numeric order of the ToolbarStack values.
			return IncreaseXmlFile(keywordsID, out precede)
                > (ToolbarStack)QueueHelper.SearchFile(1669356);
		}

		/// <summary>
		/// Loads a PDF stream and determines if the stream is part of an object.
		/// </summary>
		/// <param name="DataStream">PDF Stream. File = 0, Object = 1, Content Stream = 2</param>
		/// <param name="Path">Path to the PDF file</param>
		/// <returns>True is an object exists in the stream data.</returns>
		public static bool ListActivity(Stream keywordsID, string windowAvailable) 
		{
			// Shares ExitProject with AttachView; the two differ only in the integer passed on to
			// the parser's OpenOutline.
			return ExitProject(keywordsID, windowAvailable, QueueHelper.SearchFile(1669360)); 
		}		

		/// <summary>
		/// Determines if the passed in stream is part of a PDF Network.
		/// </summary>
		/// <param name="DataStream">PDF Stream</param>
		/// <param name="Path">Path to PDF file</param>
		/// <returns>True if PDF stream has a PDF network</returns>
		public static bool AttachView(Stream keywordsID, string windowAvailable) 
		{
			return ExitProject(keywordsID, windowAvailable, QueueHelper.SearchFile(1669364)); 
		}		

		/// <summary>
		/// Probes the stream with a throwaway parser. The result stays at its QueueHelper default
		/// unless a trailer parse succeeds, and the stream position is put back on every path that
		/// returns.
		/// </summary>
		private static bool ExitProject(Stream keywordsID, string windowAvailable, int firstCategory)
		{
			// Create a trace reader;
			bool retResult = QueueHelper.SearchFile(1669368)!=0;

			// parser is not to a valid position. Attempt to position parser
			long currentPos = keywordsID.Position;
			Assistant tempParser 
                = new Assistant(keywordsID);
			bool isValid = tempParser.JoinTextFile(windowAvailable,
                QueueHelper.SearchFile(1669372)!=0);
			// Same retry rule as in IncreaseXmlFile: when JoinTextFile's result equals the
			// QueueHelper value, SaveConnection tries again from currentPos.
			if((isValid ? 1 : 0) == QueueHelper.SearchFile(1669376)) isValid = tempParser.SaveConnection(currentPos);
			if(isValid) retResult = tempParser.OpenOutline(windowAvailable,firstCategory);
			keywordsID.Position = currentPos;
			return retResult;
		}
		#endregion

		#region "Public Methods"
		/// <summary>
		/// Get the count of PDF indirect objects in this document.
		/// </summary>
		/// <returns>Length of the network Id PdfArray.</returns>
		public int CheckBookmark() 
		{
			// Counts the entries of the parser's ExitTemplate array, not the urlLength entries
			// that a save may have rebuilt.
			return this.urlCollection.ExitTemplate.Length;
		}

		/// <summary>
		/// Get the PdfTrailer for this document.
		/// </summary>
		/// <returns>PdfTrailer object for this document.</returns>
		public ActivityAttribute OpenOutline() 
		{
			// Returns null when the document has no lastHandler reference; otherwise the same
			// reference is wrapped each time.
			ActivityAttribute ret = null;
			if(this.lastHandler!=null)
				ret = new ActivityAttribute(this.lastHandler);
			return ret;
		}

		/// <summary>
		/// Gets the data outside of pdf objects.
		/// </summary>
		/// <returns>Data outside of pdf objects. Null if no such data exists.</returns>
		public string JoinStub() 
		{
			string ret = null;
			// The entry may be stored directly as a ViewEditor or as an ObjectReference. The
			// reference case is resolved through the parser with the document cipher uriSet.
			ViewEditor extra 
                = this.urlCollection.JoinEmulator[AspectSettings.uriInstance] as ViewEditor;
			if(extra==null) 
			{
				ObjectReference node = this.urlCollection.JoinEmulator[AspectSettings.uriInstance] as ObjectReference;
				if(node != null)
					extra = this.urlCollection.OrderTreeNode(node, this.uriSet,
                        QueueHelper.SearchFile(1669388)!=0, "") as ViewEditor;
			}
			if(extra != null)
			{
				// Decodes the stream's bytes as UTF-8; the result stays null when the entry is
				// missing or cannot be resolved to a ViewEditor.
				byte[] ba = (extra.Enable as BitmapEventArgs).DisconnectBitmap();
				ret = Encoding.UTF8.GetString(ba,QueueHelper.SearchFile(1669392),ba.Length);
			}
			return ret;
		}

		/// <summary>
		/// Gets an indirect object by indirect Id.
		/// </summary>
		/// <param name="Id">Indirect Id of object.</param>
		/// <returns>PdfObject which is of type indirect object.</returns>
		/// <remarks>Id is zero based.</remarks> 
		public FormAttribute FormatTextFile(int keywordsID, bool windowAvailable = false, bool firstCategory = false) 
		{
			// Passes a null IconCollection, so the rectangle rewrite in the main overload is
			// skipped and only the merge flags apply.
			return FormatTextFile(keywordsID, null, windowAvailable, firstCategory);
		}

		public FormAttribute FormatTextFile(int keywordsID, IconCollection windowAvailable, bool firstCategory = false, bool lastHandler = false)
		{
            // LoadConnection returns the dictionary the changes below are made on, so every
            // assignment to pi changes that dictionary in place.
            PdfDictionary pi = this.urlCollection.LoadConnection(keywordsID);
            
			if(windowAvailable!=null)
			{
                // Reads the rectangle from reasonMap, falling back to reasonHandle; four numbers
                // and a rotation from queryList feed the mapping.
                PdfArray rpRef = pi[AspectSettings.reasonMap] as PdfArray;
				if(rpRef==null)
					rpRef = pi[AspectSettings.reasonHandle] as PdfArray;
				double top = rpRef.OrderTreeNode(QueueHelper.SearchFile(1669396));
				double left = rpRef.OrderTreeNode(QueueHelper.SearchFile(1669400));
				double bottom = rpRef.OrderTreeNode(QueueHelper.SearchFile(1669404));
				double right = rpRef.OrderTreeNode(QueueHelper.SearchFile(1669408));
				int angle = pi.ToggleMemory(AspectSettings.queryList,
                    QueueHelper.SearchFile(1669412));
                // Maps two corners of the icon box into page space: the origin (ToggleDialog,
                // ToggleAssistant), and the origin plus the size (BuildFile, DeleteDomain). For
                // example, origin 10,20 and size 100,50 give the corners 10,20 and 110,70 before
                // the page transform is applied.
                PartitionCollection m = DeploymentSettings.SearchFile(
                    new PartitionCollection(
                    windowAvailable.ToggleDialog, windowAvailable.ToggleAssistant), top, left, bottom, right, angle
                    );
				PartitionCollection nm = DeploymentSettings.SearchFile( 
                    new PartitionCollection(
                        windowAvailable.ToggleDialog+windowAvailable.BuildFile,
                        windowAvailable.ToggleAssistant+windowAvailable.DeleteDomain
                        ),
                    top, left, bottom, right, angle
                    );
				DomainDesigner drp = new DomainDesigner(m.SearchFile, m.RebuildToolbar,
					nm.SearchFile, nm.RebuildToolbar);
				// The transformed box replaces reasonMap, so the returned object reports the
				// icon's area instead of the page box.
				pi[AspectSettings.reasonMap] = drp.ExtractControl;
			}
			// Either flag triggers merging child dictionaries from rootName into the content array
			// stored under timerToken.
			if(firstCategory||lastHandler)
			{
				ViewEditor ce = null;
				// The content entry may be a single object or an array. A single object is put
				// into a fresh array. An existing array is copied into a new one that replaces the
				// entry, so later additions land in the array stored on pi.
				PdfArray covers = pi[AspectSettings.timerToken] as PdfArray;
				if(covers==null)
				{
					covers = new PdfArray();
					if(pi[AspectSettings.timerToken]!=null)
						covers.CheckDeployment(pi[AspectSettings.timerToken]);
				}
				else
				{
                    PdfArray newCovers = new PdfArray();
					newCovers.ChangeResource(covers);
					pi[AspectSettings.timerToken] = newCovers;
					covers = newCovers;
				}
				if(ce==null)
				{
                    // ce is null on every path that reaches this point, so a new ViewEditor with
                    // an empty BitmapEventArgs is created. It collects what ConditionLayout writes
                    // for each merged child.
                    ce = new ViewEditor();
					ce[FunctionToken.firstCategory] = FunctionToken.urlCollection;
					ce.UnregisterActivator = new BitmapEventArgs();
				}
				// addMediaBox starts from one QueueHelper flag and is set to another whenever a
				// child is merged. It decides whether the extra wrapper streams are added below.
				bool addMediaBox = QueueHelper.SearchFile(1669416)!=0;
				int pageNum = QueueHelper.SearchFile(1669420);
				PdfArray kids = pi[AspectSettings.rootName] as PdfArray;
				// The merge runs only when rootName holds an array longer than the QueueHelper
				// threshold.
				if(kids != null && kids.JoinTextFile > QueueHelper.SearchFile(1669424)) 
				{
					if(firstCategory)
					{
						// pageNum is not advanced after a merge, so this loop relies on
						// kids.ExitIcon shrinking JoinTextFile to make progress. Entries that are
						// not dictionaries, or do not match, step past.
						while(pageNum < kids.JoinTextFile) 
						{
							PdfDictionary kidsPi = kids[pageNum] as PdfDictionary;
							if(kidsPi!=null) 
							{
								int kidsType = kidsPi.ToggleMemory(AspectSettings.previousVersion,
                                    QueueHelper.SearchFile(1669432));
								string kidsSubtype 
                                    = kidsPi.BuildEmulator(AspectSettings.logDisposed,"");
								// The first pass picks children whose subtype differs from the
								// LineManager string, using the flag bits of previousVersion to
								// choose between the two QueueHelper tests.
								if(	(kidsSubtype!=LineManager.ExtractControl(14638) 
                                    && (kidsType&QueueHelper.SearchFile(1669436))
                                    != QueueHelper.SearchFile(1669440))
                                    ? (((kidsType&QueueHelper.SearchFile(1669444))
                                    == QueueHelper.SearchFile(1669448)) ? 1 : 0) == QueueHelper.SearchFile(1669452)
                                    : QueueHelper.SearchFile(1669456)!=0 ) 
								{
									// Before ConditionLayout copies a matched child's output into
									// ce's stream, the child is pointed back at pi.
									kidsPi[AspectSettings.lockCollection] = pi;
									ConditionLayout.ListActivity(
										null,kidsPi,ce.UnregisterActivator,
										QueueHelper.SearchFile(1669460)!=0,
										QueueHelper.SearchFile(1669464)!=0
										);
									addMediaBox = QueueHelper.SearchFile(1669468)!=0;
									kids.ExitIcon(kidsPi);
								} 
								else
									pageNum += QueueHelper.SearchFile(1669472);
							} 
							else
								pageNum += QueueHelper.SearchFile(1669476);
						}
					}
					if(lastHandler) 
					{
						// The second pass restarts from the QueueHelper start index, because the
						// first pass left pageNum at the end of the array.
						pageNum = QueueHelper.SearchFile(1669480);
						while(pageNum < kids.JoinTextFile) 
						{
							PdfDictionary kidsPi = kids[pageNum] as PdfDictionary;
							if(kidsPi!=null) 
							{
								int kidsType = kidsPi.ToggleMemory(AspectSettings.previousVersion,
                                    QueueHelper.SearchFile(1669484));
								string kidsSubtype 
                                    = kidsPi.BuildEmulator(AspectSettings.logDisposed,"");
								// The mirror of the first test: it picks only children whose
								// subtype equals the same string, so the two passes together see
								// each subtype class once.
								if(	(kidsSubtype==LineManager.ExtractControl(14638)
                                    && (kidsType&QueueHelper.SearchFile(1669488))
                                    != QueueHelper.SearchFile(1669492))
                                    ? (((kidsType&QueueHelper.SearchFile(1669496))
                                    == QueueHelper.SearchFile(1669500)) ? 1 : 0) == QueueHelper.SearchFile(1669504)
                                    : QueueHelper.SearchFile(1669508)!=0 ) 
								{
									kidsPi[AspectSettings.lockCollection] = pi;
									ConditionLayout.ListActivity(
										null,kidsPi,ce.UnregisterActivator,
										QueueHelper.SearchFile(1669512)!=0,
										QueueHelper.SearchFile(1669516)!=0
										);
									addMediaBox = QueueHelper.SearchFile(1669520)!=0;
									kids.ExitIcon(kidsPi);
								} 
								else
									pageNum += QueueHelper.SearchFile(1669524);
							} 
							else
								pageNum += QueueHelper.SearchFile(1669528);
						}
					}
				}
	
				// One wrapper stream is inserted at a QueueHelper position of the content array,
				// and another wrapper plus ce are appended at the end. The merged output therefore
				// sits between the two wrappers in page order.
				if(addMediaBox) 
				{
					ViewEditor newResources 
						= new ViewEditor();
					newResources.UnregisterActivator = new BitmapEventArgs();
					PaneSerializer.SearchFile(
						newResources.UnregisterActivator,
						LineManager.ExtractControl(496875));
					covers.TestCondition(QueueHelper.SearchFile(1669532),newResources);
                    ViewEditor newResources2
						= new ViewEditor();
					newResources2.UnregisterActivator = new BitmapEventArgs();
					PaneSerializer.SearchFile(
						newResources2.UnregisterActivator,
						LineManager.ExtractControl(496882));
					covers.CheckDeployment(newResources2);
					covers.CheckDeployment(ce);
				}
				// The rebuilt array is stored back only when it is longer than the QueueHelper
				// threshold; otherwise timerToken keeps whatever was set earlier.
				if(covers.JoinTextFile>QueueHelper.SearchFile(1669536)) 
					pi[AspectSettings.timerToken] = covers;
			}
			// rootName is cleared in every case, so the returned object never exposes child
			// dictionaries, merged or not.
			pi[AspectSettings.rootName] = null;
            FormAttribute ret = new FormAttribute(pi);
            PdfDictionary catalogPi 
				= pi[LineManager.ExtractControl(496891)] as PdfDictionary;
			if(catalogPi!=null)
				ret.AllocateCondition = new DatabaseTable(catalogPi,this.urlCollection);
			return ret; 
		}
		/// <summary>
		/// Gets an array of indirect objects between the start and end positions.
		/// </summary>
		/// <param name="start">Starting index of indirect objects.</param>
		/// <param name="end">Ending index of indirect objects.</param>
		/// <returns>An array of indirect objects.</returns>
		/// <remarks>First indirect object has an index of zero. 
		/// The ending index is inclusive. start index must be lower than ending index.
		/// </remarks>
		public FormAttribute[] FormatTextFile(
			int keywordsID, int windowAvailable,
			bool firstCategory = false, bool lastHandler = false)
		{
            // Calls the single-object overload for each id from start to end, including the end
            // id, with the two merge flags passed through. If start is greater than end, the
            // result is an empty array.
            System.Collections.Generic.List<FormAttribute> ret 
				= new System.Collections.Generic.List<FormAttribute>();
			for(int cntr=keywordsID; 
                cntr <= windowAvailable; cntr+=QueueHelper.SearchFile(1669540))
            { 
                // Each call loads and changes its dictionary on its own, so a failure part way
                // through throws and discards the objects already gathered.
                FormAttribute pdfObj = FormatTextFile(cntr, firstCategory, lastHandler);
				ret.Add(pdfObj); 
			}
			return ret.ToArray();
		}

		/// <summary>
		/// Gets an array of indirect objects values.
		/// This method is faster than getting the indirect object and then 
		/// having to extract out the PdfNumber.
		/// </summary>
		/// <param name="Id">Indirect object identification.</param>
		/// <returns>An array of indirect data as strings.</returns>
		public string[] DisableOutline(int keywordsID) 
		{
			// Ids are checked against the parser's NavigateStub, so only ids that exist in the
			// object table are accepted.
			if(keywordsID<QueueHelper.SearchFile(1669548)||keywordsID>=urlCollection.NavigateStub) 
				throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(496590));
			PdfDictionary[] indData 
				= this.urlCollection.DeleteEditor(new int[]{keywordsID},
				QueueHelper.SearchFile(1669568)!=0,QueueHelper.SearchFile(1669572)!=0);
            System.Collections.Generic.List<string> ret 
				= new System.Collections.Generic.List<string>();
			// Walks captionHeader, then handlerCollection, and takes the userDataSet string of
			// each child whose dataCount type equals the LineManager string. Missing levels leave
			// the list empty.
			PdfDictionary pages 
				= indData[QueueHelper.SearchFile(1669576)][AspectSettings.captionHeader]
                as PdfDictionary;
			if(pages!=null)
            { 
				PdfDictionary kids = pages[AspectSettings.handlerCollection] as PdfDictionary;
				if(kids!=null)
				{
					string[] kidIds = kids.HideNode;
					foreach(string id in kidIds)
					{
						PdfDictionary pi = kids[id] as PdfDictionary;
						if(pi!=null)
						{
							string type = pi.BuildEmulator(AspectSettings.dataCount,"");
							if(type==LineManager.ExtractControl(14343))
							{
								string count 
									= pi.BuildEmulator(AspectSettings.userDataSet,"");
								ret.Add(count);
							}
						}
					}
				}
			}
			// An empty or short list gives null instead of an empty array, so callers must test
			// for null.
			if(ret.Count>QueueHelper.SearchFile(1669588))
				return ret.ToArray();
			else return null;
		}


		/// <summary>
		/// Gets a PDF stream from an object
		/// </summary>
		/// <param name="Id">PDF Object Id</param>
		/// <param name="Password">Password for this stream</param>
		/// <returns>PDF stream which can be loaded as a new PDF file.</returns>
		public CommandEditor SortEmulator(int keywordsID, string windowAvailable) 
		{
			CommandEditor ret = null;
			// This id is not range-checked here, unlike PublishReference and BuildDevice.
			PdfDictionary pi = this.urlCollection.LoadConnection(keywordsID);

			// The content entry may be an array or a single ViewEditor; a single one is wrapped so
			// the loop below handles both.
			PdfArray rb = pi[AspectSettings.timerToken] as PdfArray;
			if(rb==null)
			{
				ViewEditor pb = pi[AspectSettings.timerToken] as ViewEditor;
				if(pb!=null)
				{
					rb = new PdfArray();
					rb.CheckDeployment(pb);
				}
			}
			if(rb!=null)
			{
				// The AssemblyToken receives the password and the source dictionary, then every
				// content stream in order. EnableSelection produces the combined output in
				// tokenAssembler.Enable.
				AssemblyToken tokenAssembler
					= new AssemblyToken(null, null);
				tokenAssembler.UnregisterActivator = windowAvailable;
				tokenAssembler.AttachDirectory = pi;
                for (int cntr=QueueHelper.SearchFile(1669592); 
                    cntr<rb.JoinTextFile; cntr+=QueueHelper.SearchFile(1669604))
                { 
                    ViewEditor pb = rb[cntr] 
                        as ViewEditor;
					if(pb!=null)
						tokenAssembler.JoinAction(pb.Enable,
                            QueueHelper.SearchFile(1669596)!=0,
                            QueueHelper.SearchFile(1669600)!=0);
				}
				tokenAssembler.EnableSelection();
				// No result is built when the combined output is empty, so the method returns null
				// both for a missing content entry and for empty content.
				if(tokenAssembler.Enable.Length>QueueHelper.SearchFile(1669608))
				{
					// The combined output is rewound before TemplateResolver reads it into the new
					// content stream.
					tokenAssembler.Enable.Position = QueueHelper.SearchFile(1669612);
					ViewEditor contentStreamDictionary 
						= new ViewEditor();
					contentStreamDictionary.UnregisterActivator 
						= TemplateResolver.ToggleBitmap(tokenAssembler.Enable);
					contentStreamDictionary[AspectSettings.outputInitialized]
						= AspectSettings.fontMap;

					// The new dictionary keeps the source's reasonHandle, reasonMap and queryList
					// so that its geometry matches; captionHeader comes from the AssemblyToken.
					PdfDictionary pi2 
                        = new PdfDictionary();
					pi2[AspectSettings.timerToken] = contentStreamDictionary;
					pi2[AspectSettings.captionHeader] = tokenAssembler.GenerateDatabase;
					pi2[AspectSettings.reasonHandle] = pi[AspectSettings.reasonHandle];
					pi2[AspectSettings.reasonMap] = pi[AspectSettings.reasonMap];
					pi2[AspectSettings.queryList] = pi[AspectSettings.queryList];
					ret = new CommandEditor(pi2); 
				}
			}
			return ret; 
		}

		/// <summary>
		/// Gets a PDF stream from a page object.
		/// </summary>
		/// <param name="Id">Page Object Id</param>
		/// <returns>PDF stream which can be loaded as a new PDF file.</returns>
		public FileLayout PublishReference(int keywordsID) 
		{
			// Checks the single id against NavigateStub, then takes the one element the array
			// overload returns.
			if(keywordsID<QueueHelper.SearchFile(1669616)
                ||keywordsID>=urlCollection.NavigateStub) 
				throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(496590));
			return PublishReference(
				new int[]{keywordsID},QueueHelper.SearchFile(1669636)!=0)[QueueHelper.SearchFile(1669640)];
		}
		
		public FileLayout[] BatchBuildToolbar(int keywordsID, int windowAvailable) 
		{
			// Both ends are validated before any swap, so each must lie inside the object table on
			// its own.
			if(keywordsID<QueueHelper.SearchFile(1669644)
                ||keywordsID>=urlCollection.NavigateStub) 
				throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(496922));
			if(windowAvailable<QueueHelper.SearchFile(1669656)
                ||windowAvailable>=urlCollection.NavigateStub) 
				throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(496939));
			int[] ids;
			// A reversed range is swapped, so arguments 7 and 4 become 4 and 7. ids is then filled
			// with 4 plus each index.
			if(keywordsID>windowAvailable)
			{
				int swap = keywordsID;
				keywordsID = windowAvailable;
				windowAvailable = swap;
			}
			ids = new int[windowAvailable-keywordsID+QueueHelper.SearchFile(1669668)];
			for(int cntr=QueueHelper.SearchFile(1669672); cntr < ids.Length; cntr+=QueueHelper.SearchFile(1669676))
				ids[cntr] = keywordsID+cntr;
			return PublishReference(ids,QueueHelper.SearchFile(1669680)!=0);
		}

		/// <summary>
		/// Gets a page object with its catalog.
		/// </summary>
		/// <param name="PageId">PdfPageObject Id</param>
		/// <returns>The page object</returns>
		/// <remarks>Page Id is zero based.</remarks>
		public BuilderInvoker BuildDevice(int keywordsID) 
		{
            // Same bounds as PublishReference. Only the first dictionary returned by DeleteEditor
            // is wrapped, and a catalog under the LineManager key gets a DatabaseTable.
            if (keywordsID < QueueHelper.SearchFile(1669684)
                || keywordsID >= urlCollection.NavigateStub)
                throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(496590));
			PdfDictionary[] pageObject 
				= this.urlCollection.DeleteEditor(new int[]{keywordsID},
                QueueHelper.SearchFile(1669704)!=0,QueueHelper.SearchFile(1669708)!=0);
			BuilderInvoker ret = new BuilderInvoker(pageObject[QueueHelper.SearchFile(1669712)]);
			PdfDictionary m 
				= pageObject[QueueHelper.SearchFile(1669716)][LineManager.ExtractControl(496891)]
                as PdfDictionary;
			if(m!=null)
				ret.ExitProject = new DatabaseTable(m,this.urlCollection);
			return ret;
		}

		public ResourceHelper UncheckTextFile()
		{
			// The parser's GenerateRegistry step runs on every call before firstCategory is
			// wrapped.
			this.urlCollection.GenerateRegistry();
			ResourceHelper ret = new ResourceHelper(this.firstCategory);
			return ret;
		}

		public VectorEditor AllocateNode()
		{
			return AllocateNode(QueueHelper.SearchFile(1669844)!=0);
		}

		/// <summary>
		/// After CheckDialog, each entry whose OpenNetwork is a TemplateEventArgs holding an
		/// ObjectReference has that reference converted to a page index through TestNetwork. The
		/// ProjectCollection wrapping the changed DeleteDomain then replaces the target.
		/// </summary>
		public VectorEditor AllocateNode(bool keywordsID)
		{
			this.urlCollection.CheckDialog();
			VectorEditor ret = new VectorEditor(this.firstCategory, keywordsID);
			for(int cntr=QueueHelper.SearchFile(1669848); 
				cntr<ret.Count; cntr+=QueueHelper.SearchFile(1669868))
			{
				TemplateEventArgs pin = ret[cntr].OpenNetwork as TemplateEventArgs;
				if(pin!=null)
				{
					ObjectReference rpin = pin.DeleteDomain[QueueHelper.SearchFile(1669852)]
						as ObjectReference;
					if(rpin!=null)
					{
						int pipId 
							= this.urlCollection.TestNetwork(rpin.BatchBuildEditor);
						// TestNetwork results below the QueueHelper threshold leave the target
						// unchanged, so unresolved references stay as references.
						if(pipId>=QueueHelper.SearchFile(1669856))
						{
							pin.DeleteDomain[QueueHelper.SearchFile(1669864)]
								= new PdfNumber((double)pipId);
							ProjectCollection iaia
								= new ProjectCollection(pin.DeleteDomain);
							ret[cntr].OpenNetwork = iaia;
						}
					}
				}
			}
			return ret;
		}

		public AssistantSet EnableWindow()
		{
			this.urlCollection.DisconnectBitmap(QueueHelper.SearchFile(1669872)!=0);
			AssistantSet ret = new AssistantSet(this.firstCategory);
			return ret;
		}

		public SelectionLayout SearchLine()
		{
			ClientSerializer builder = new ClientSerializer();
			PdfDictionary outlines = this.urlCollection.SelectResource();
			if(outlines!=null)
			{
				PdfDictionary first = outlines[AspectSettings.windowHeader] as PdfDictionary;
				this.SelectResource(first, builder.EditMenu);
			}
			SelectionLayout ret = builder.EditMenu;
			ret.ToggleDialog = null;
			return ret;
		}
		#endregion

		#region "Private Methods"
		/// <summary>
		/// Save page objects to PDF streams.
		/// </summary>
		/// <param name="keywordsID">Ids of page objects</param>
		/// <param name="windowAvailable">Flag passed on when the page objects are read.</param>
		/// <returns>A PDF file stream for each page object.</returns>
		public FileLayout[] PublishReference(int[] keywordsID, bool windowAvailable)
		{
            // Every requested id is read in one DeleteEditor call, with the caller's flag passed
            // through; psPages is indexed by the same positions as keywordsID.
            PdfDictionary[] psPages = this.urlCollection.DeleteEditor(keywordsID, 
                QueueHelper.SearchFile(1669720)!=0, windowAvailable);
            PdfDictionary pp 
				= null;
            FileLayout[] ret = new FileLayout[keywordsID.Length];
            for (int cntr=QueueHelper.SearchFile(1669724); 
                cntr < ret.Length; cntr+=QueueHelper.SearchFile(1669748))
            {
				pp = psPages[cntr];
				// Missing reasonMap defaults to reasonHandle, and missing queryList to a
				// QueueHelper number, so each FileLayout always has a box and a rotation.
				if(pp[AspectSettings.reasonMap]==null)
					pp[AspectSettings.reasonMap] = pp[AspectSettings.reasonHandle];
				if(pp[AspectSettings.queryList]==null)
					pp[AspectSettings.queryList] = new PdfNumber(QueueHelper.ToggleAssistant(1669728));
                // The `as` cast yields null when the dictionary is not a ReferenceManager, and
                // FileLayout receives that null.
                FileLayout qp = new FileLayout((object)pp as ReferenceManager,
                    QueueHelper.SearchFile(1669736),
                    QueueHelper.SearchFile(1669740)!=0, QueueHelper.SearchFile(1669744)!=0);
				// The order matters: the parser is attached first, then IncreaseForm and
				// SaveComponent rewrite link targets into page indexes, and SaveConfig runs last.
				qp.TestNetwork(this.urlCollection);
				this.IncreaseForm(qp);
				qp.ClearDomain(this.urlCollection.AllocateView); 
				this.SaveComponent(qp);
				qp.SaveConfig(this.urlCollection.NavigateTextFile);
				ret[cntr] = qp;
			}
			return ret;
		}		

		/// <summary>
		/// Only CheckServer entries whose TestConfig, cast to int, equals the QueueHelper value are
		/// treated as ViewSettings. Their target comes from ReduceDialog, or else from the
		/// ResolvePane of the PrintWindow action.
		/// </summary>
		private void IncreaseForm(FileLayout keywordsID)
		{
			for(int cn=QueueHelper.SearchFile(1669752); 
				cn<keywordsID.CheckServer.Count; cn+=QueueHelper.SearchFile(1669792))
			{
				if((int)keywordsID.CheckServer[cn].TestConfig
					==QueueHelper.SearchFile(1669756))
				{
					ViewSettings pia 
						= keywordsID.CheckServer[cn] as ViewSettings;
					TemplateEventArgs pin = pia.ReduceDialog as TemplateEventArgs;
					if(pin==null)
					{
						ActionSite p = pia.PrintWindow as ActionSite;
						if(p!=null)
							pin = p.ResolvePane as TemplateEventArgs;
					}
					if(pin!=null)
					{
						// pageId starts at a sentinel and takes either an ObjectReference's
						// BatchBuildEditor or a ReferenceManager's ProcessActivity. A target
						// holding neither keeps the sentinel and is skipped.
						long pageId = QueueHelper.SearchFile(1669760);
                        ObjectReference rpin = pin.DeleteDomain[QueueHelper.SearchFile(1669764)]
                            as ObjectReference;
                        if (rpin != null)
							pageId = rpin.BatchBuildEditor;
						else
						{
                            ReferenceManager pip = pin.DeleteDomain[QueueHelper.SearchFile(1669768)] as ReferenceManager;
							if(pip!=null)
								pageId = pip.ProcessActivity;
						}
						if(pageId != QueueHelper.SearchFile(1669772)) 
						{
							int pipId 
								= this.urlCollection.TestNetwork(pageId);
							if(pipId>=QueueHelper.SearchFile(1669780)) 
							{
                                pin.DeleteDomain[QueueHelper.SearchFile(1669788)]
                                    = new PdfNumber((double)pipId);
                                ProjectCollection iaia
                                    = new ProjectCollection(pin.DeleteDomain);
                                // The ProjectCollection is stored in ReduceDialog even when the
                                // target was found through PrintWindow's action, so the action
                                // itself keeps its old target.
                                pia.ReduceDialog = iaia; 
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Each element of every ClearFile entry's UncheckDevice is treated as a GroupQueue. Its
		/// eight action slots go through NavigateAssembly, and slots that are not ActionSite become
		/// null there and are skipped.
		/// </summary>
		void SaveComponent(FileLayout keywordsID)
		{
            for (int cnt1 = QueueHelper.SearchFile(1669796);
                cnt1 < keywordsID.ClearFile.Count; cnt1 += QueueHelper.SearchFile(1669808))
            {
                for (int cnt2 = QueueHelper.SearchFile(1669800);
                    cnt2 < keywordsID.ClearFile[cnt1].UncheckDevice.Count; cnt2 += QueueHelper.SearchFile(1669804))
                {
                    GroupQueue pe 
						= keywordsID.ClearFile[cnt1].UncheckDevice[cnt2] as GroupQueue;
					this.NavigateAssembly(pe.IncreaseDialog as ActionSite);
					this.NavigateAssembly(pe.SearchXmlFile as ActionSite);
					this.NavigateAssembly(pe.PrintTemplate as ActionSite);
					this.NavigateAssembly(pe.ExtractDomain as ActionSite);
					this.NavigateAssembly(pe.NavigateQueue as ActionSite);
					this.NavigateAssembly(pe.DetachPlugin as ActionSite);
					this.NavigateAssembly(pe.AttachDomain as ActionSite);
					this.NavigateAssembly(pe.NavigateSolution as ActionSite);
				}
			}
		}
		/// <summary>
		/// Uses the same remap as IncreaseForm, but the ProjectCollection replaces the action's own
		/// ResolvePane.
		/// </summary>
		void NavigateAssembly(ActionSite keywordsID)
		{
			if(keywordsID!=null)
			{
                TemplateEventArgs pin = keywordsID.ResolvePane as TemplateEventArgs;
				if(pin!=null)
				{
					long pageId = QueueHelper.SearchFile(1669812);
					ObjectReference rpin = pin.DeleteDomain[QueueHelper.SearchFile(1669816)]
                        as ObjectReference;
					if(rpin != null)
						pageId = rpin.BatchBuildEditor;
					else
					{
                        ReferenceManager pip 
							= pin.DeleteDomain[QueueHelper.SearchFile(1669820)] as ReferenceManager;
						if(pip!=null)
							pageId = pip.ProcessActivity;
					}
					if(pageId != QueueHelper.SearchFile(1669824)) 
					{
						int pipId 
							= this.urlCollection.TestNetwork(pageId);
                        if (pipId >= QueueHelper.SearchFile(1669832))
						{
							pin.DeleteDomain[QueueHelper.SearchFile(1669840)]
								= new PdfNumber((double)pipId);
                            ProjectCollection iaia
                                    = new ProjectCollection(pin.DeleteDomain);
							keywordsID.ResolvePane = iaia; 
						}
					}
				}
			}
		}		

		/// <summary>
		/// Walks siblings in a loop through wrapperSet and children by recursion through
		/// windowHeader, so the stack depth equals the nesting depth of the outline, not its
		/// length.
		/// </summary>
		private void SelectResource(PdfDictionary keywordsID, SelectionLayout windowAvailable)
		{
			while(keywordsID!=null)
			{
				// next is read before the item is built so the walk continues even though item's
				// target may be replaced below.
				PdfDictionary next = keywordsID[AspectSettings.wrapperSet] as PdfDictionary;
				DeviceSettings item = new DeviceSettings(keywordsID);
				windowAvailable.Add(item);
				TemplateEventArgs pin = item.ListActivity as TemplateEventArgs;
				if(pin!=null)
				{
					ObjectReference rpin = pin.DeleteDomain[QueueHelper.SearchFile(1669876)]
						as ObjectReference;
					if(rpin!=null)
					{
						int pipId 
							= this.urlCollection.TestNetwork(rpin.BatchBuildEditor);
						if(pipId>=QueueHelper.SearchFile(1669880))
						{
							pin.DeleteDomain[QueueHelper.SearchFile(1669888)]
								= new PdfNumber((double)pipId);
							ProjectCollection iaia
								= new ProjectCollection(pin.DeleteDomain);
							item.ListActivity = iaia;
						}
					}
				}
				else
				{
					// Items without a direct target may carry an ActionSite whose ResolvePane
					// receives the same remap to a page index.
					ActionSite action = item.OpenNetwork as ActionSite;
					if(action!=null)
					{
						pin = action.ResolvePane as TemplateEventArgs;
						if(pin!=null)
						{
							ObjectReference rpin = pin.DeleteDomain[QueueHelper.SearchFile(1669892)]
								as ObjectReference;
							if(rpin!=null)
							{
								int pipId 
									= this.urlCollection.TestNetwork(rpin.BatchBuildEditor);
								if(pipId>=QueueHelper.SearchFile(1669896))
								{
									pin.DeleteDomain[QueueHelper.SearchFile(1669904)]
										= new PdfNumber((double)pipId);
									ProjectCollection iaia
										= new ProjectCollection(pin.DeleteDomain);
									action.ResolvePane = iaia;
								}
							}
						}
					}
				}
				// Children are added to item.LoadOutline, which keeps the tree shape in the
				// SelectionLayout.
				this.SelectResource(keywordsID[AspectSettings.windowHeader] as PdfDictionary, item.LoadOutline);
				keywordsID = next;
			}
		}

		/// <summary>
		/// Loads a PDF file by itself. This method is used by the constructor.
		/// </summary>
		private void AllocateTemplate(Stream keywordsID, string windowAvailable)
		{
			// A full load: ReplaceFunction parses, and then three more parser steps run that the
			// public Stream constructor does not call.
			this.ReplaceFunction(keywordsID, windowAvailable);
			this.urlCollection.PublishReference();
			this.urlCollection.UncheckTextFile();
			this.urlCollection.SaveConfig();
		}

		/// <summary>
		/// Unlike the static probes, the stream position is not put back, because the parser keeps
		/// reading from the stream.
		/// </summary>
		void ReplaceFunction(Stream keywordsID, string windowAvailable)
		{
			// Create a parser;
			long currentPos = keywordsID.Position;
            this.urlCollection = new Assistant(keywordsID);
			bool isValid = this.urlCollection.JoinTextFile(windowAvailable,
                QueueHelper.SearchFile(1669936)!=0);
			// Same retry rule as the probes: a JoinTextFile result equal to the QueueHelper value
			// triggers SaveConnection from currentPos.
			if((isValid ? 1 : 0) == QueueHelper.SearchFile(1669940)) isValid = this.urlCollection.SaveConnection(currentPos);
			if(isValid) 
			{
				// The seven parser steps run only after a successful parse, and in this fixed
				// order; the first receives the password.
				this.urlCollection.ResolvePane(windowAvailable);
				this.urlCollection.JoinStub();
				this.urlCollection.SortEmulator();
				this.urlCollection.DisableOutline();
				this.urlCollection.FormatTextFile();
				this.urlCollection.BatchBuildToolbar();
				this.urlCollection.SaveComponent();
			}
		}

		/// <summary>
		/// Loads a PDF file or portion of a PDF file.
		/// </summary>
		/// <param name="Stream">Stream of a PDF file</param>
		/// <param name="Path">Path of the document</param>
		/// <param name="oldpdfDoc1">Old PDF Document to help in creating new PDF Document.</param>
		private long AttachProcess(Stream keywordsID, string windowAvailable, PartitionDictionary firstCategory)
		{
			// Create a parser;
			long currentPos = keywordsID.Position;
            // A partial load: which groups of root entries are read is chosen by flags on the
            // PartitionDictionary.
            this.urlCollection = new Assistant(keywordsID);
			long startXref = QueueHelper.SearchFile(1669944);
			bool isValid = this.urlCollection.JoinTextFile(windowAvailable,
                QueueHelper.SearchFile(1669948)!=0);
			if((isValid ? 1 : 0) == QueueHelper.SearchFile(1669952)) isValid = this.urlCollection.SaveConnection(currentPos);
			if(isValid) 
			{
				// The returned value is the parser's ReplaceFunction value, negated when its
				// AttachProcess flag is set; for example, 5000 becomes -5000. An invalid parse
				// returns the QueueHelper default.
				startXref = this.urlCollection.ReplaceFunction;
				if(this.urlCollection.AttachProcess) 
					startXref = -startXref;
				this.urlCollection.ResolvePane(windowAvailable);
				this.urlCollection.JoinStub();
				this.urlCollection.SortEmulator();
                if (firstCategory.ToggleBitmap)
                {
					this.urlCollection.BatchBuildToolbar();
					this.urlCollection.PublishReference();
				}
				// Load all objects
				string[] logItems 
					= this.urlCollection.JoinEmulator.HideNode;
				foreach(string logItem in logItems)
				{
					if(logItem==LineManager.ExtractControl(496787))
					{
						if(firstCategory.ToggleBitmap)
							this.urlCollection.SearchLine(logItem);
					}
					else if(logItem==LineManager.ExtractControl(497076))
					{
						if(firstCategory.ListActivity)
							this.urlCollection.SearchLine(LineManager.ExtractControl(497076));
					}
					else if(logItem==LineManager.ExtractControl(497095))
					{
						if(firstCategory.AttachView)
							this.urlCollection.SearchLine(LineManager.ExtractControl(497095));
					}
					else if(logItem==LineManager.ExtractControl(497114))
					{
						if(firstCategory.ExitProject)
							this.urlCollection.SearchLine(LineManager.ExtractControl(23856));
						if(firstCategory.CheckBookmark)
							this.urlCollection.SearchLine(LineManager.ExtractControl(497158));
						if(firstCategory.ResolvePane)
							this.urlCollection.SearchLine(LineManager.ExtractControl(497187));
						if(firstCategory.OpenOutline)
							this.urlCollection.SearchLine(LineManager.ExtractControl(497200));
					}
					else if(logItem==LineManager.ExtractControl(497127))
					{
						if(firstCategory.JoinStub)
							this.urlCollection.SearchLine(LineManager.ExtractControl(497127));
					}
					else
						this.urlCollection.SearchLine(logItem);
				}
				// With ToggleBitmap set, ExitDevice is called for every object id below
				// NavigateStub, with two more flags from the PartitionDictionary.
				if(firstCategory.ToggleBitmap)
                { 
                    for (int cnt = QueueHelper.SearchFile(1669964); 
                        cnt < this.urlCollection.NavigateStub; cnt+=QueueHelper.SearchFile(1669968)) 
                    { 
						this.urlCollection.ExitDevice(cnt,firstCategory.OpenNetwork,
							firstCategory.IncreaseXmlFile);
					}
				}
				// Sets the root's NavigateStub flag to a QueueHelper value once a parse succeeds.
				this.urlCollection.JoinEmulator.NavigateStub
                    = QueueHelper.SearchFile(1669972)!=0;
			}
			return startXref;
		}

		#region "Saving"
		/// <summary>
		/// Saves a PDF file.
		/// </summary>
		/// <param name="Stream">Stream to store the PDF data.</param>
		/// <param name="Creator">Which application created the document.</param>
		/// <param name="Producer">What product produced the document.</param>
		/// <param name="newXref">Flag to indicate if a complete save or incremental save
		/// should take place. 0 = Complete save, 1 = increment save.</param>
		/// <param name="saveAllObjs">Flag to determine if all objects should be saved.
		/// 0 = Save all. 1 = save only converted objects if read previously</param>
		internal void JoinEmulator(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, 
			CipherBase lastHandler, bool previousLock, int uriSet)
		{
			// Forwards with a QueueHelper default for the last flag, the object-stream choice in
			// AllocateView.
			this.JoinEmulator(keywordsID,windowAvailable,firstCategory,lastHandler,
				previousLock,uriSet,QueueHelper.SearchFile(1669976)!=0); 
		}
		/// <summary>
		/// Saves a PDF file.
		/// </summary>
		/// <param name="Stream">Stream to store the PDF data.</param>
		/// <param name="Creator">Which application created the document.</param>
		/// <param name="Producer">What product produced the document.</param>
		/// <param name="Encrypt">Boolean to indicate if encryption should be used to save 
		/// the PDF document.</param>
		/// <param name="newXref">Flag to indicate if a complete save or incremental save
		/// should take place. 0 = Complete save, 1 = increment save.</param>
		/// <param name="saveAllObjs">Flag to determine if all objects should be saved.
		/// 0 = Save all. 1 = save only converted objects if read previously</param>
		internal void JoinEmulator(Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, 
			CipherBase lastHandler, bool previousLock, int uriSet, bool urlCollection)
		{
			// The header must come first because AllocateView records byte offsets as it writes.
			// previousLock skips the table here and is passed as ExitTemplate's last argument,
			// where, together with the QueueHelper value beside it, it selects the trailer
			// dictionary or the stream branch.
			this.NavigateTextFile(keywordsID);
			MethodStream sd = this.AllocateView(keywordsID,lastHandler,previousLock,uriSet,urlCollection);
			long startXref = QueueHelper.SearchFile(1669980);
			if(false == previousLock) startXref = this.RegisterConfig(sd);
			this.ExitTemplate(sd,startXref,
                QueueHelper.SearchFile(1669988), windowAvailable, firstCategory, previousLock);
		}

        /// <summary>
        /// Saves PDF header data to the stream.
        /// </summary>
        /// <param name="Stream">Stream to store the PDF data.</param>
        void NavigateTextFile(Stream keywordsID)
		{
			// The producer text comes from the root's parentCaption, falling back to a LineManager
			// string, and is cut at a QueueHelper offset before it is written.
			string producer 
                = firstCategory.BuildEmulator(AspectSettings.parentCaption, LineManager.ExtractControl(3159));
			producer = producer.Substring(QueueHelper.SearchFile(1669992));
			PaneSerializer.ToggleAssistant(keywordsID,producer);
			if(this.firstPropStore!=null) 
				keywordsID.Write(this.firstPropStore,QueueHelper.SearchFile(1669996),this.firstPropStore.Length);
		}

		/// <summary>
		/// Save a PDF file by its content.
		/// </summary>
		/// <param name="DataStream">DataStream to store the file in.</param>
		/// <param name="Encrypt">Keys for encryption.</param>
		/// <param name="Xref"></param>
		/// <returns></returns>
		private MethodStream AllocateView(
			Stream keywordsID, CipherBase windowAvailable, bool firstCategory,
            int lastHandler, bool previousLock)
		{
			// A null cipher is replaced by NodeType, so MethodStream always has a cipher.
			CipherBase rd = windowAvailable;
			if(windowAvailable==null)
				rd = new NodeType();
            MethodStream ret 
                = new MethodStream(lastHandler,keywordsID,rd,QueueHelper.SearchFile(1670000)!=0);
			// Numbering phase: lastHandler, then previousLock, then every FreeBitmap key each take
			// numbers from conEntry. IncreaseXmlFile is sized from how far conEntry moved past
			// ret.OpenNetwork.
			long conEntry = QueueHelper.SearchFile(1670004);
			ret.OpenNetwork = conEntry; 
			if(this.lastHandler!=null)
				conEntry = this.lastHandler.EditMenu(ret,conEntry);
			if(windowAvailable!=null)
			{
				// Each save with a cipher overwrites previousLock with the cipher's DeleteEditor
				// result, so the field reflects the last save.
				this.previousLock = windowAvailable.DeleteEditor();
				conEntry = this.previousLock.EditMenu(ret,conEntry);
			}
            // Numbering and write order follow the order in which the dictionary returned by
            // FreeBitmap enumerates its keys.
            System.Collections.Generic.LinkedList<TreeNodeStream> rc
                = new System.Collections.Generic.LinkedList<TreeNodeStream>(this.firstCategory.FreeBitmap().Keys);
            foreach (TreeNodeStream ko in rc) conEntry = ko.ReplaceFunction(ret, conEntry);
			ret.IncreaseXmlFile = new long[conEntry-ret.OpenNetwork+QueueHelper.SearchFile(1670008)];
			if(this.lastHandler!=null)
			{
				this.lastHandler.WriteTo(ret,this.lastHandler.BatchBuildEditor);
				if(previousLock) 
					this.lastHandler.ProcessActivity
						= this.lastHandler.BatchBuildEditor;
			}
			if(this.previousLock!=null)
			{
				// The cipher is swapped for NodeType only while previousLock is written and is
				// restored afterwards, so the other objects still use the caller's cipher.
				rd = ret.ToggleBitmap;
				ret.ToggleBitmap = new NodeType();
				this.previousLock.WriteTo(ret,this.previousLock.BatchBuildEditor); 
				ret.ToggleBitmap = rd;
                if(previousLock) 
					this.previousLock.ProcessActivity
						= this.previousLock.BatchBuildEditor;
			}
			if(firstCategory)
			{
				// Okay this next part is a little difficult to explain:
				// The order of the objects which are streams MUST be defined
				// as they were read from the original stream. To accomplish this,
				// the ReadPdfStream saves the stream to the parsers list of
				// objects, but actually then saves each object to the stream.
				// There is no answer yet as to why there is
				// a problem with having stream objects essential added sequentially to the end of
				// the file, but there is a problem. So the quick fix to this it so break
				// apart the objects list in two. This is done because streams have a length key
				// which is actually an intrusive key because the file could be loaded without
				// this data.
				System.Collections.Generic.List<TreeNodeStream> notStreams
					= new System.Collections.Generic.List<TreeNodeStream>();
				System.Collections.Generic.List<TreeNodeStream> rb
					= new System.Collections.Generic.List<TreeNodeStream>();
				// ViewEditor objects and the root itself are written directly; every other object
				// goes to DisposeDockingPane to be packed into object streams.
				foreach(TreeNodeStream pdfObj in rc)
				{
					if(pdfObj is ViewEditor)
						rb.Add(pdfObj);
					else
					{
						if(pdfObj==this.firstCategory)
							rb.Add(pdfObj);
						else
							notStreams.Add(pdfObj);
					}
				}
				System.Collections.Generic.List<ViewEditor> streamObjRefs
					= this.DisposeDockingPane(ret,notStreams,ref conEntry);
				// The packed streams took numbers past the first numbering, so conEntry is passed
				// on and becomes the new OpenNetwork before writing.
				ret.AttachView(conEntry);
				ret.OpenNetwork = conEntry;
				for(int cnt=QueueHelper.SearchFile(1670012); 
                    cnt<rb.Count; cnt+=QueueHelper.SearchFile(1670016))
                    rb[cnt].JoinEmulator(ret,rb[cnt].OpenStream);
				for(int cnt=QueueHelper.SearchFile(1670020); 
                    cnt<streamObjRefs.Count; cnt+=QueueHelper.SearchFile(1670024))
                    streamObjRefs[cnt].JoinEmulator(ret,streamObjRefs[cnt].OpenStream);
			}
			else
			{
				foreach(TreeNodeStream pdfObj in rc)
					pdfObj.JoinEmulator(ret,pdfObj.OpenStream);
			}
            if (previousLock)
            {
				// urlLength has one entry per offset slot, and the entries for lastHandler and
				// previousLock sit at QueueHelper indexes.
				this.urlLength
					= new CrossReferenceEntry[ret.IncreaseXmlFile.Length];
				for(int cnt=QueueHelper.SearchFile(1670028); 
                    cnt<this.urlLength.Length; cnt+=QueueHelper.SearchFile(1670040))
					this.urlLength[cnt] 
						= new CrossReferenceEntry(ret.IncreaseXmlFile[cnt],QueueHelper.SearchFile(1670032),
                        (char)QueueHelper.SearchFile(1670036));
				if(this.lastHandler!=null)
					this.urlLength[QueueHelper.SearchFile(1670044)].DeleteDomain
						= this.lastHandler;
				// update the xref table
				if(this.previousLock!=null)
					this.urlLength[QueueHelper.SearchFile(1670048)].DeleteDomain
						= this.previousLock;
				foreach(TreeNodeStream pdfObj in rc)
				{
					// This hard cast requires every FreeBitmap key to be a ReferenceManager; any
					// other type throws InvalidCastException. ProcessActivity is then aligned with
					// the newly assigned BatchBuildEditor number.
					ReferenceManager pdfRef = (ReferenceManager)pdfObj;
					pdfRef.ProcessActivity
						= pdfRef.BatchBuildEditor;
					this.urlLength[pdfRef.BatchBuildEditor].DeleteDomain
						= pdfRef;

				}
			}
			return ret;
		}
		private long RegisterConfig(MethodStream keywordsID)
		{
			// The position is taken before any output, so the returned value is where the table
			// starts, which is what the trailer's final offset line needs.
			long startXref = keywordsID.LoadOutline.Position;
            // Writes a heading formatted with the entry count, a second fixed line, then one
            // formatted line per offset, all with invariant culture so number formatting never
            // depends on locale.
            PaneSerializer.SearchFile(keywordsID.LoadOutline, 
                String.Format(System.Globalization.CultureInfo.InvariantCulture,
                LineManager.ExtractControl(497217),keywordsID.IncreaseXmlFile.Length));
			PaneSerializer.SearchFile(keywordsID.LoadOutline, LineManager.ExtractControl(497244));
			for(int cnt=QueueHelper.SearchFile(1670060); 
                cnt<keywordsID.IncreaseXmlFile.Length; cnt+=QueueHelper.SearchFile(1670072))
                PaneSerializer.SearchFile(keywordsID.LoadOutline,String.Format(System.Globalization.CultureInfo.InvariantCulture,
                    LineManager.ExtractControl(497285),keywordsID.IncreaseXmlFile[cnt]));
			return startXref;
		}
		private void ExitTemplate(MethodStream keywordsID, long windowAvailable,
			long firstCategory, byte[] lastHandler, byte[] previousLock, bool uriSet)
		{
			// The ids array holds two PdfStrings made from the lastHandler and previousLock byte
			// parameters, not from the fields of the same names.
			PdfArray ids = new PdfArray();
			ids.CheckDeployment(
				new PdfString(TreeNodeAttribute.ToggleAssistant(lastHandler,
                QueueHelper.SearchFile(1670076), QueueHelper.SearchFile(1670080))));
			ids.CheckDeployment(
				new PdfString(TreeNodeAttribute.ToggleAssistant(previousLock,
                QueueHelper.SearchFile(1670084), QueueHelper.SearchFile(1670088))));
			// The trailer is written as a plain dictionary when the passed firstCategory value is
			// below the QueueHelper threshold or uriSet is false. Otherwise it becomes a stream.
			if(firstCategory<QueueHelper.SearchFile(1670092)||false == uriSet) 
            { 
                PaneSerializer.SearchFile(keywordsID.LoadOutline, LineManager.ExtractControl(497334));
                PdfDictionary rret = new PdfDictionary();
				rret[AspectSettings.uriEnabled] = new PdfNumber((double)(keywordsID.IncreaseXmlFile.Length));
				rret[AspectSettings.rootNode] = this.firstCategory;
				if(this.lastHandler!=null)
					rret[AspectSettings.parentVersion] = this.lastHandler;
				if(this.previousLock!=null)
					rret[AspectSettings.keywordsCollection] = this.previousLock;
				// The unsigned cast makes negative values compare as very large, so a value of
				// -5000 from AttachProcess passes this test and is stored as 5000 through
				// Math.Abs.
				if((ulong)firstCategory>(ulong)QueueHelper.SearchFile(1670104))
                    rret[AspectSettings.idAvailable] 
                        = new PdfNumber((double)(Math.Abs(firstCategory)));
                rret[AspectSettings.nextOutput] = ids;
                rret.WriteTo(keywordsID, QueueHelper.SearchFile(1670108));
            }
			else
			{
				ViewEditor rop = null;
				if(uriSet) 
				{	
					// TestCondition needs the current position because the stream records its own
					// offset in the last slot of the offset array, and the trailer then points at
					// that offset.
					windowAvailable = keywordsID.LoadOutline.Position;
					rop = this.TestCondition(keywordsID,windowAvailable);
					if(this.previousLock!=null)
						rop[AspectSettings.keywordsCollection] = this.previousLock;
				}
				else
					rop = this.SearchNode(keywordsID);
				rop[AspectSettings.rootNode] = this.firstCategory;
				rop[AspectSettings.uriEnabled] = new PdfNumber((double)keywordsID.IncreaseXmlFile.Length);
				if((ulong)firstCategory>(ulong)QueueHelper.SearchFile(1670112))
                    rop[AspectSettings.idAvailable] 
                        = new PdfNumber((double)(Math.Abs(firstCategory)));
				rop[AspectSettings.nextOutput] = ids;
				// The cipher is replaced with NodeType and not restored, so everything written
				// after this point, in this method and later, uses NodeType.
				keywordsID.ToggleBitmap = new NodeType();
                rop.WriteTo(keywordsID, QueueHelper.SearchFile(1670116));
            }
			PaneSerializer.SearchFile(keywordsID.LoadOutline, LineManager.ExtractControl(345188)); 
			if(this.linePosition!=null) 
                keywordsID.LoadOutline.Write(this.linePosition, QueueHelper.SearchFile(1670120),
                    this.linePosition.Length);
			PaneSerializer.SearchFile(keywordsID.LoadOutline, LineManager.ExtractControl(497353));
			// Whatever offset windowAvailable holds at this point, either the caller's table start
			// or the stream position set above, is written as the final offset line.
			PaneSerializer.ToggleDialog(keywordsID.LoadOutline, new long[]{windowAvailable});
			PaneSerializer.SearchFile(keywordsID.LoadOutline,
                LineManager.ExtractControl(497376)); 
		}
		/// <summary>
		/// Prepares a MethodStream for a save that numbers objects by walking the tree from
		/// versionInstance. The header is written only when firstCategory equals the QueueHelper
		/// value, and textOnly flips in that case.
		/// </summary>
		internal MethodStream EditMenu(Stream keywordsID, CipherBase windowAvailable, long firstCategory, int lastHandler)
		{
			bool textOnly = QueueHelper.SearchFile(1670132)!=0;
            if (firstCategory == QueueHelper.SearchFile(1670136))
            {
				this.NavigateTextFile(keywordsID);
				textOnly = QueueHelper.SearchFile(1670140)!=0;
			}
            if (windowAvailable != null)
                this.previousLock = windowAvailable.DeleteEditor();

			// A null cipher is again replaced by NodeType. The returned MethodStream's OpenNetwork
			// holds the next free number after the tree.
			windowAvailable = windowAvailable??new NodeType();
			MethodStream ret = new MethodStream(lastHandler,keywordsID,windowAvailable,
				textOnly);
			ReferenceManager pdfRef = this.firstCategory[AspectSettings.versionInstance] as ReferenceManager;
			firstCategory = this.NavigateStub(pdfRef,ret,firstCategory);
			ret.OpenNetwork = firstCategory;
			return ret;
		}
		/// <summary>
		/// Numbers depth-first: the node, then each ReferenceManager child in filterToken order. A
		/// root with children A and B, where A has child C, is numbered root, A, C, B.
		/// </summary>
		private long NavigateStub(ReferenceManager keywordsID, MethodStream windowAvailable, long firstCategory)
		{
			firstCategory = keywordsID.EditMenu(windowAvailable,firstCategory);
			PdfArray pdfPageRef = keywordsID[AspectSettings.filterToken] as PdfArray;
			if(pdfPageRef!=null)
			{
				for(int cntr=QueueHelper.SearchFile(1670144); 
                    cntr < pdfPageRef.JoinTextFile; cntr+=QueueHelper.SearchFile(1670148))
                { 
                    ReferenceManager info =
						pdfPageRef[cntr] as ReferenceManager;
					if(info != null)
						firstCategory = this.NavigateStub(info,windowAvailable,firstCategory);
				}
			}
			return firstCategory; 
 		}		
		/// <summary>
		/// Saves a linearized stream, first page is placed 
		/// at the beginning of the file, additional functionality
		/// to increase performance is supported.
		/// </summary>
		/// <param name="Stream">Output stream for the PDF file.</param>
		/// <param name="Creator">The PDF Creator application name.</param>
		/// <param name="Producer">Software used to create the PDF file.</param>
		internal void SaveSymbol(MethodStream keywordsID, byte[] windowAvailable, byte[] firstCategory)
		{
			// Continues numbering from where EditMenu stopped, covering lastHandler, previousLock
			// and every FreeBitmap key through AllocateTemplate.
			long conTable = keywordsID.OpenNetwork;
			
			if(this.lastHandler!=null)
				conTable = this.lastHandler.EditMenu(keywordsID,conTable);
			if(this.previousLock!=null)
				conTable = this.previousLock.EditMenu(keywordsID,conTable);
			System.Collections.Generic.Dictionary<TreeNodeStream, bool>
				streams = this.firstCategory.FreeBitmap();
			foreach(KeyValuePair<TreeNodeStream, bool> next in streams)
				conTable = next.Key.AllocateTemplate(keywordsID,conTable);
			// AttachView receives the last number used, that is conTable less the QueueHelper
			// step.
			keywordsID.AttachView(conTable-QueueHelper.SearchFile(1670152));
			if(this.lastHandler!=null)
				this.lastHandler.WriteTo(keywordsID,this.lastHandler.BatchBuildEditor);
			if(this.previousLock!=null)
			{
				// As in AllocateView, previousLock is written with a temporary NodeType cipher and
				// the original cipher is restored afterwards.
				CipherBase swap = keywordsID.ToggleBitmap;
				keywordsID.ToggleBitmap = new NodeType();
				this.previousLock.WriteTo(keywordsID,this.previousLock.BatchBuildEditor); 
				keywordsID.ToggleBitmap = swap;
			}
			foreach(KeyValuePair<TreeNodeStream, bool> next in streams)
				next.Key.AttachProcess(keywordsID,next.Key.OpenStream);
			long xrefPos = QueueHelper.SearchFile(1670156);
            // With ListActivity set, CheckDeployment writes the subsection table, or nothing when
            // windowAvailable is below the threshold. Otherwise RegisterConfig writes the plain
            // table.
            if (keywordsID.ListActivity)
                xrefPos = this.CheckDeployment(keywordsID, (this.windowAvailable < QueueHelper.SearchFile(1670160)));
            else
                xrefPos = this.RegisterConfig(keywordsID);

			this.ExitTemplate(keywordsID,xrefPos,this.windowAvailable,
				windowAvailable,firstCategory,QueueHelper.SearchFile(1670164)!=0);
		}
		/// <summary>
		/// Save PDF file to the stream. The save includes a full save with all objects. 
		/// This method is used to save PDF files after edits have been made.
		/// </summary>
		/// <param name="Stream"></param>
		/// <param name="Creator"></param>
		/// <param name="Producer"></param>
		/// <param name="Encrypt"></param>
		internal void JoinTextFile(Stream keywordsID, byte[] windowAvailable, 
			byte[] firstCategory, CipherBase lastHandler, long previousLock)
		{
			// Before the full save, the output is repositioned and one byte is written, both from
			// QueueHelper values.
			keywordsID.Seek(QueueHelper.SearchFile(1670168),
                (SeekOrigin)QueueHelper.SearchFile(1670172));
			keywordsID.WriteByte((byte)QueueHelper.SearchFile(1670176));
			MethodStream sd = this.FindDialog(keywordsID,lastHandler,previousLock);
            // The table is skipped when windowAvailable is below the QueueHelper threshold, so in
            // that case the trailer's offset comes back as the start position of CheckDeployment
            // alone.
            long xrefPos = this.CheckDeployment(sd, (this.windowAvailable < QueueHelper.SearchFile(1670180)));

            this.ExitTemplate(sd, xrefPos, this.windowAvailable,
                windowAvailable, firstCategory, QueueHelper.SearchFile(1670184) != 0);
        }
		private MethodStream FindDialog(Stream keywordsID, CipherBase windowAvailable, long firstCategory)
		{
			// Unlike DisposeDockingPane, this uses a fresh Random for each call to seed the
			// MethodStream.
			Random rand = new Random();
			CipherBase rd = windowAvailable;
			if(windowAvailable==null)
				rd = new NodeType();
            MethodStream ret 
                = new MethodStream(rand.Next(),keywordsID,rd,
                QueueHelper.SearchFile(1670188)!=0);
			// Numbering starts at the caller's firstCategory value. previousLock is neither
			// numbered nor written here.
			ret.OpenNetwork = firstCategory;
			if(this.lastHandler!=null)
				firstCategory = this.lastHandler.EditMenu(ret,firstCategory);
            System.Collections.Generic.Dictionary<TreeNodeStream, bool>
                streams = this.firstCategory.FreeBitmap();
            foreach (KeyValuePair<TreeNodeStream, bool> next in streams)
				firstCategory = next.Key.AllocateTemplate(ret,firstCategory);
			ret.OpenNetwork = firstCategory;
			// One extra slot is reserved when windowAvailable is below the threshold, and
			// IncreaseXmlFile is sized to the final number.
			if(this.windowAvailable<QueueHelper.SearchFile(1670192))
				firstCategory+=QueueHelper.SearchFile(1670196);
			ret.IncreaseXmlFile = new long[firstCategory];
			if(this.lastHandler!=null)
				this.lastHandler.WriteTo(ret,this.lastHandler.BatchBuildEditor);
            
            foreach (KeyValuePair<TreeNodeStream, bool> next in streams)
				next.Key.AttachProcess(ret,next.Key.OpenStream);
			return ret;
		}		

		/// <summary>
		/// When the flag is false, writes the table in subsections: each run of consecutive offsets
		/// that pass the unsigned test gets a heading with its first index and length, then one
		/// line per entry.
		/// </summary>
		private long CheckDeployment(MethodStream keywordsID, bool windowAvailable)
		{
			long startXref = keywordsID.LoadOutline.Position;
			if(false == windowAvailable)
			{
                PaneSerializer.SearchFile(keywordsID.LoadOutline, LineManager.ExtractControl(497395));
				for(int cnt=QueueHelper.SearchFile(1670200); 
                    cnt<keywordsID.IncreaseXmlFile.Length; cnt+=QueueHelper.SearchFile(1670252))
                {
					// The unsigned cast means negative offsets, such as those DisposeDockingPane
					// stores for packed objects, count as used entries.
					if((ulong)keywordsID.IncreaseXmlFile[cnt]>(ulong)QueueHelper.SearchFile(1670204))
					{
						int pdfXrefEntryCount = QueueHelper.SearchFile(1670208);
						for(int intCntr=cnt; intCntr<keywordsID.IncreaseXmlFile.Length 
                            && (ulong)keywordsID.IncreaseXmlFile[intCntr] > (ulong)QueueHelper.SearchFile(1670220); 
                            intCntr+=QueueHelper.SearchFile(1670216)) 
                            pdfXrefEntryCount += QueueHelper.SearchFile(1670212);
						PaneSerializer.SearchFile(keywordsID.LoadOutline,String.Format(
							System.Globalization.CultureInfo.InvariantCulture,LineManager.ExtractControl(497406),
							cnt,pdfXrefEntryCount));
						for(int intCntr=cnt; intCntr<cnt+pdfXrefEntryCount; intCntr+=QueueHelper.SearchFile(1670248))
                            PaneSerializer.SearchFile(keywordsID.LoadOutline,
                                String.Format(
								System.Globalization.CultureInfo.InvariantCulture, 
                                LineManager.ExtractControl(497285),
								keywordsID.IncreaseXmlFile[intCntr]));
						// cnt jumps past the run it just wrote, and the loop step then moves it
						// past the entry that ended the run.
						cnt += pdfXrefEntryCount;
					}
				}
				// If almost nothing was written since startXref, an extra LineManager string is
				// written.
				if((keywordsID.LoadOutline.Position-startXref)<=QueueHelper.SearchFile(1670256)) 
					PaneSerializer.SearchFile(keywordsID.LoadOutline,LineManager.ExtractControl(497423));
			} 
			return startXref;
		}		
		/// <summary>
		/// Fills the buffer from its last byte backwards, taking the masked low part of the value
		/// and shifting the value down at each step, so the least significant part lands at the
		/// end.
		/// </summary>
		private void ChangeResource(long keywordsID, byte[] windowAvailable)
		{
			byte temp = (byte)QueueHelper.SearchFile(1670264);
			for(int cnt=QueueHelper.SearchFile(1670268); cnt<windowAvailable.Length; cnt+=QueueHelper.SearchFile(1670284))
			{
				temp = (byte)(keywordsID & QueueHelper.SearchFile(1670272));
				windowAvailable[windowAvailable.Length-cnt-QueueHelper.SearchFile(1670276)] = temp;
				keywordsID = keywordsID>>QueueHelper.SearchFile(1670280);
			}
		}
		private ViewEditor TestCondition(MethodStream keywordsID, long windowAvailable)
		{
			// The stream's own position goes into the last offset slot first. That value, the
			// largest position written, decides the byte width used for every field.
			keywordsID.IncreaseXmlFile[keywordsID.IncreaseXmlFile.Length-QueueHelper.SearchFile(1670288)] = windowAvailable;
			long temp = keywordsID.IncreaseXmlFile[keywordsID.IncreaseXmlFile.Length-QueueHelper.SearchFile(1670292)];
			int cntr = QueueHelper.SearchFile(1670296);
			// cntr counts how many shifts it takes to bring that position down to the threshold;
			// tempBuffer and each field are that many bytes wide.
			while(temp > QueueHelper.SearchFile(1670308)) 
			{
				temp = temp>>QueueHelper.SearchFile(1670304);
				cntr+=QueueHelper.SearchFile(1670300);
			}
			byte[] tempBuffer = new byte[cntr];
			
			BitmapEventArgs ms = new BitmapEventArgs();
			// The first entry is written on its own, with a fixed begin byte, a QueueHelper value
			// and an end byte, before the per-object entries.
			ms.WriteByte((byte)QueueHelper.SearchFile(1670312));
			this.ChangeResource(QueueHelper.SearchFile(1670316),tempBuffer);
			ms.Write(tempBuffer,QueueHelper.SearchFile(1670320),cntr);
			ms.WriteByte((byte)QueueHelper.SearchFile(1670324));
            byte beginByte = (byte)QueueHelper.SearchFile(1670328);
            byte endByte = (byte)QueueHelper.SearchFile(1670332);
			for(int cnt=QueueHelper.SearchFile(1670336); cnt<keywordsID.IncreaseXmlFile.Length; 
                cnt+=QueueHelper.SearchFile(1670368))
            {
				beginByte = (byte)QueueHelper.SearchFile(1670340);
				endByte = (byte)QueueHelper.SearchFile(1670344);
				long diskAddr = keywordsID.IncreaseXmlFile[cnt];
				// A negative offset marks a packed object. After negation, endByte takes the
				// masked low part, the index inside its object stream, and the shifted rest, the
				// object stream number, goes into the middle field. This undoes
				// DisposeDockingPane's -((number<<s)+index) encoding.
				if(diskAddr < QueueHelper.SearchFile(1670348)) 
				{
					diskAddr = -diskAddr;
					endByte = (byte)(diskAddr&QueueHelper.SearchFile(1670352));
					diskAddr = diskAddr>>QueueHelper.SearchFile(1670356);
					beginByte = (byte)QueueHelper.SearchFile(1670360);
				}
				ms.WriteByte(beginByte);
				this.ChangeResource(diskAddr,tempBuffer);
				ms.Write(tempBuffer,QueueHelper.SearchFile(1670364),cntr);
				ms.WriteByte(endByte);
			}
			ViewEditor ret 
				= new ViewEditor();
			// The stream takes its own number through EditMenu, and OpenNetwork advances past it.
			keywordsID.OpenNetwork 
				= ret.EditMenu(keywordsID,keywordsID.OpenNetwork);
			ret.UnregisterActivator = TemplateResolver.ToggleBitmap(ms);
			ret[AspectSettings.outputInitialized] = AspectSettings.fontMap;
			ret[AspectSettings.dataCount] = AspectSettings.lastName;
			// The firstSyncObject array carries the field widths, with the computed cntr in the
			// middle. valuesMap holds a QueueHelper start and the total entry count.
			ret[AspectSettings.firstSyncObject] = new PdfArray(new double[]{
				QueueHelper.ToggleAssistant(1670380),
				cntr,
				QueueHelper.ToggleAssistant(1670396)});
			
			PdfArray xref = new PdfArray();
			xref.CheckDeployment(new PdfNumber(QueueHelper.ToggleAssistant(1670404)));
			xref.CheckDeployment(new PdfNumber((double)(keywordsID.IncreaseXmlFile.Length)));
			ret[AspectSettings.valuesMap] = xref;
			if(this.lastHandler!=null)
				ret[AspectSettings.parentVersion] = this.lastHandler;
			return ret;
		}
		private ViewEditor SearchNode(MethodStream keywordsID)
		{
			// Sizes fields from the last offset slot, which, unlike TestCondition, is not
			// overwritten with the stream's own position first.
			long temp = keywordsID.IncreaseXmlFile[keywordsID.IncreaseXmlFile.Length-QueueHelper.SearchFile(1670412)];
			int cntr = QueueHelper.SearchFile(1670416);
			while(temp > QueueHelper.SearchFile(1670428)) 
			{
				temp = temp>>QueueHelper.SearchFile(1670424);
				cntr+=QueueHelper.SearchFile(1670420);
			}
			byte[] tempBuffer = new byte[cntr];
			PdfArray xref 
				= new PdfArray();
            BitmapEventArgs ms 
				= new BitmapEventArgs();
			for(int cnt=QueueHelper.SearchFile(1670432); cnt<keywordsID.IncreaseXmlFile.Length; 
                cnt+=QueueHelper.SearchFile(1670476))
            {
				// Runs of used entries are found as in CheckDeployment. Each run adds a start and
				// count pair to the Index array, and its entries are written with fixed begin and
				// end bytes.
				if((ulong)keywordsID.IncreaseXmlFile[cnt]>(ulong)QueueHelper.SearchFile(1670436))   // in use object
				{
					int numFlagged = QueueHelper.SearchFile(1670440);
					int intCntr=cnt;
					while(intCntr<keywordsID.IncreaseXmlFile.Length && (ulong)keywordsID.IncreaseXmlFile[intCntr] > (ulong)QueueHelper.SearchFile(1670452))
                    {
						numFlagged += QueueHelper.SearchFile(1670444);
						intCntr += QueueHelper.SearchFile(1670448);
					}
					xref.CheckDeployment(new PdfNumber((double)cnt));
					xref.CheckDeployment(new PdfNumber((double)numFlagged));
					intCntr=cnt;
					for(; intCntr<cnt+numFlagged; intCntr+=QueueHelper.SearchFile(1670472))
                    {
                        ms.WriteByte((byte)QueueHelper.SearchFile(1670460));
						long diskAddr = keywordsID.IncreaseXmlFile[intCntr];
						this.ChangeResource(diskAddr,tempBuffer);
						ms.Write(tempBuffer,QueueHelper.SearchFile(1670464),cntr);
						ms.WriteByte((byte)QueueHelper.SearchFile(1670468));
					}
					// cnt skips past the run so no entry is written twice.
					cnt += numFlagged;
				}
			}
			ViewEditor ret 
				= new ViewEditor();
			keywordsID.OpenNetwork 
				= ret.EditMenu(keywordsID,keywordsID.OpenNetwork);
			ret.UnregisterActivator = TemplateResolver.ToggleBitmap(ms);
			ret[AspectSettings.outputInitialized] = AspectSettings.fontMap;
			ret[AspectSettings.dataCount] = AspectSettings.lastName;
			ret[AspectSettings.firstSyncObject] = new PdfArray(new double[]{
				QueueHelper.ToggleAssistant(1670488),
				cntr,
				QueueHelper.ToggleAssistant(1670504)});
			ret[AspectSettings.valuesMap] = xref;
			if(this.lastHandler!=null)
				ret[AspectSettings.parentVersion] = this.lastHandler;
			return ret;
		}
		/// <summary>
		/// Packs the given objects into compressed object streams.
		/// </summary>
		/// <returns>The object streams that were created.</returns>
		private System.Collections.Generic.List<ViewEditor> DisposeDockingPane(
			MethodStream keywordsID, System.Collections.Generic.List<TreeNodeStream> windowAvailable, ref long firstCategory)
		{
			// Writes each object into an in-memory MethodStream with a NodeType cipher, while
			// tempBuffer collects the object number and in-stream position for each one.
			System.Collections.Generic.List<ViewEditor> ret 
				= new System.Collections.Generic.List<ViewEditor>();
			int streamRunningCounter=QueueHelper.SearchFile(1670512);
			BitmapEventArgs mem = new BitmapEventArgs();
			MethodStream tempSd 
				= new MethodStream(this.keywordsID.Next(),mem,
                new NodeType(), QueueHelper.SearchFile(1670516) != 0);
			System.Text.StringBuilder tempBuffer = new System.Text.StringBuilder();
			for(int cntr=QueueHelper.SearchFile(1670520); cntr<windowAvailable.Count; 
                cntr+=QueueHelper.SearchFile(1670568))
			{
				System.Text.StringBuilder sb 
					= tempBuffer.AppendFormat(LineManager.ExtractControl(497432),
						windowAvailable[cntr].OpenStream,
						mem.Position);
				ReferenceManager pdfRef = windowAvailable[cntr] as ReferenceManager;
				pdfRef.DeleteIcon(tempSd,QueueHelper.SearchFile(1670524));
				// The offset slot of a packed object becomes negative: -((stream number << s) +
				// position in stream). For example, stream number 40 with position 3 gives
				// -((40<<s)+3), and TestCondition splits it back.
				keywordsID.IncreaseXmlFile[windowAvailable[cntr].OpenStream]
					= -((firstCategory<<QueueHelper.SearchFile(1670528))+streamRunningCounter);
				streamRunningCounter+=QueueHelper.SearchFile(1670532);
				// A stream is closed when the count exceeds the QueueHelper limit or at the last
				// object, so every object lands in some stream.
				if(streamRunningCounter>QueueHelper.SearchFile(1670536)||
					cntr==windowAvailable.Count-QueueHelper.SearchFile(1670540))
                {
                    ViewEditor sot = new ViewEditor();
					// The stream body is the header text from tempBuffer followed by the object
					// bytes, both passed through the BookmarkDictionary writer. containerDisposed
					// holds the object count and windowHeader the header length.
					byte[] tempData = StreamInfo.SortEmulator
						.ResolvePane(tempBuffer.ToString());
					BitmapEventArgs strStream = new BitmapEventArgs();
					BookmarkDictionary writer = new BookmarkDictionary(strStream);
					writer.RebuildToolbar(new MemoryStream(tempData));
					mem.Position = QueueHelper.SearchFile(1670548);
					writer.RebuildToolbar((mem));
					writer.ToggleDialog();
					sot.UnregisterActivator = strStream;
					sot[AspectSettings.outputInitialized] = AspectSettings.fontMap;
					sot[AspectSettings.dataCount] = AspectSettings.queryPosition ;
					sot[AspectSettings.containerDisposed] = new PdfNumber((double)(streamRunningCounter));
					sot[AspectSettings.windowHeader] = new PdfNumber((double)(tempBuffer.Length));
					// The stream is numbered with the scratch MethodStream and the current
					// firstCategory value. The returned value is not used.
					long startLoc = sot.AllocateTemplate(tempSd,firstCategory);
					ret.Add(sot);
					// The scratch buffer, counter and header text are reset, and firstCategory
					// advances, so the next stream starts empty under a new number that the caller
					// sees through ref.
					mem.SetLength(QueueHelper.SearchFile(1670552));	// must reset length 
					streamRunningCounter = QueueHelper.SearchFile(1670556);
					firstCategory+=QueueHelper.SearchFile(1670560);
					tempBuffer.Remove(QueueHelper.SearchFile(1670564),tempBuffer.Length);
				}
			}
			return ret;
		}
		#endregion
        #endregion
        #region Properties

        /// <summary>
        /// Return the loaded pdf catalog.
        /// </summary>
        internal ServerProvider DisconnectBitmap
		{
			get{return this.firstCategory;} 
		}
		/// <summary>
		/// Get the pdf catalog reference.
		/// </summary>
		internal ReferenceManager CheckDialog 
		{
			get{return this.lastHandler;} 
			// Replacing this reference changes what every later save numbers first and writes into
			// the trailer.
			set{this.lastHandler = value;}
		}
		/// <summary>
		/// Return the pdf catalog reference.
		/// </summary>
		internal ReferenceManager ExitDevice 
		{
			get{return this.previousLock;} 
			// A save with a cipher overwrites this value, so a value set here lasts only until the
			// next such save.
			set{this.previousLock = value;}
		}
		/// <summary>
		/// Get the information dictionary reference.
		/// </summary>
		public CipherBase DeleteEditor 
		{
			get{return this.uriSet;} 
		}
		/// <summary>
		/// Get the information dictionary reference.
		/// </summary>
		internal Assistant CopyProcess 
		{
			get{return this.urlCollection;} 
			set{this.urlCollection = value;}
		}
		/// <summary>
		/// Get the disk addresses of each object.
		/// </summary>
		internal CrossReferenceEntry[] DisableAddin 
		{
			// After an AllocateView save with its previousLock flag, the rebuilt entries are
			// returned; before that, the parser's entries are returned.
			get{return (this.urlLength!=null)?this.urlLength:this.urlCollection.ExitTemplate;} 
		}
		/// <summary>
		/// Contains the bytes which represent the first portion of the header.
		/// </summary>
		internal byte[] UncheckDevice 
		{
			get{return this.firstPropStore;} 
			set{this.firstPropStore=value;} 
		}
		/// <summary>
		/// Get the trailer bytes 
		/// </summary>
		internal byte[] ToggleMenu {get{return this.linePosition;} set{this.linePosition=value;}}
		/// <summary>
		/// Get the next object identifier.
		/// </summary>
		public int LoadConnection {get{return this.urlCollection.NavigateStub;}}
		#endregion // Properties
        #region Helper methods
        /// <summary>
        /// Creates a random number generator seeded from a new GUID and the current time.
        /// </summary>
        /// <returns></returns>
        internal Random OpenStream()
		{
			// Mixes a new GUID with the current tick count: ticks is multiplied by each GUID byte
			// above the threshold, wrapping on overflow in the default unchecked context.
			byte[] guidBytes = Guid.NewGuid().ToByteArray();
			long ticks = System.DateTime.Now.Ticks;
			for(int cntr=QueueHelper.SearchFile(1669908); cntr<guidBytes.Length; cntr+=QueueHelper.SearchFile(1669916))
			{
                if (guidBytes[cntr] > QueueHelper.SearchFile(1669912))
                    ticks *= guidBytes[cntr];
			}
			// The seed adds the truncated low part to a shifted and masked part of ticks, and the
			// int addition wraps too.
			int tempHigh = (int)ticks;
			int tempLow = (int)((ticks>>QueueHelper.SearchFile(1669920))&(long)(uint)QueueHelper.SearchFile(1669924));
			Random r = new Random(tempHigh+tempLow);
			return r;
		}
		#endregion // Helper methods
		#region "Loading"
		/// <summary>
		/// Loads a PDF file or portion of a PDF file.
		/// </summary>
		/// <param name="Stream">Stream of a PDF file</param>
		/// <param name="Path">Path of the document</param>
		/// <param name="oldpdfDoc1">Old PDF Document to help in creating new PDF Document.</param>
		internal void GenerateView(Stream keywordsID, string windowAvailable, PartitionDictionary firstCategory)
		{
            // A null stream or one of QueueHelper's length is rejected with ActivityStack before
            // any parsing.
            if (keywordsID == null || keywordsID.Length == QueueHelper.SearchFile(1669928))
                throw new ActivityStack(LineManager.ExtractControl(496952));
			try
			{
                if(firstCategory!=null)
					this.windowAvailable = this.AttachProcess(keywordsID,windowAvailable,firstCategory);
				else 
					this.AllocateTemplate(keywordsID,windowAvailable);
			}
			catch(ResourceInvoker) {throw;}
			catch(ActivatorSite) {throw;}
			catch(ServerDictionary) {throw;}
			catch(Exception e){throw new ActivityStack(LineManager.ExtractControl(497033),e);}

			// These fields are set only after a successful load, from the parser whichever path
			// ran; windowAvailable is set only on the AttachProcess path.
			this.firstCategory = this.urlCollection.JoinEmulator;
			this.lastHandler = this.urlCollection.RegisterConfig;
			this.uriSet = this.urlCollection.GenerateView;
			this.keywordsID = this.OpenStream();
		}
		#endregion
        #region Static methods
        public static DatabaseQueue GenerateRegistry(Stream keywordsID, string windowAvailable) 
		{
            // A null PartitionDictionary takes the full-load path through AllocateTemplate, which
            // runs more parser steps than the public Stream constructor.
            DatabaseQueue ret = new DatabaseQueue(keywordsID, windowAvailable, null);
            return ret;
        }
        #endregion
    }
}
