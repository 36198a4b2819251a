using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
    /// This class allows the creation of fonts from an array of bytes and/or from
    /// an embedded PDF program.  The user of this class needs only to instantiate
	/// an object of this type to gain access to these font creation methods.
	/// </summary>
    public partial class MemoryLoader : OptionsTree
	{
		///////////////////////////////////////////////////////////////////////
		// CLASS MEMBERS

		/// <summary>
		/// Font that was created from the passed byte array
		/// </summary>
		protected ReferenceContext windowAvailable;

		/// <summary>
		/// Holds info about the character orientation
		/// </summary>
		internal ConfigSite firstCategory;

		/// <summary>
		/// Stores the glyph width ranges
		/// </summary>
		private UInt16[] lastHandler;

		/// <summary>
		/// Are we locking down fonts we create unless they are specifically unlocked?
		/// </summary>
		protected Boolean previousLock;

		/// <summary>
		/// Simulated bold flag
		/// </summary>
		private Boolean uriSet;

		/// <summary>
		/// Font name
		/// </summary>
		private String urlCollection;

		///////////////////////////////////////////////////////////////////////
		// CLASS METHODS

		/// <summary>
		/// Initializes a font instance from a font dictionary
		/// </summary>
		internal MemoryLoader(PdfDictionary keywordsID,
					       Boolean windowAvailable)
		{
			firstCategory = new ConfigSite();
			activePropStore = keywordsID;
			// This stays 0, so the Substring call below keeps the whole name and previousLock is
			// always false for fonts built from a dictionary.
			UInt32 memoryPermanent = 0;

			// look for embedded font data streams and create fonts from them
			PdfDictionary innerADomain = (TestNetwork[AspectSettings.nextName] as PdfDictionary);
			if (innerADomain != null)
			{
				ViewEditor embFontEntry = (innerADomain[AspectSettings.lastCaption] as ViewEditor);
				if (embFontEntry != null && windowAvailable)
				{
					TemplateInfo	cmapTableData = new TemplateInfo(embFontEntry.Enable, 0, null);
					this.windowAvailable = cmapTableData.ListActivity();
					urlCollection = this.windowAvailable.DisableAddin;
				}
				else
				{
					// Parse the font name
					urlCollection = keywordsID.BuildEmulator(LineManager.ExtractControl(408158), LineManager.ExtractControl(2002)).
						Substring((Int32)memoryPermanent);

					// Remove a 'ABCDEF+' prefix
					Int32 posPlusPrefix = urlCollection.IndexOf(LineManager.ExtractControl(348004));
					// The prefix is dropped only when the '+' sits at index 6, after a
					// six-character tag. For example "ABCDEF+Arial" becomes "Arial". A '+'
					// anywhere else, or none at all, leaves the name unchanged.
					if (posPlusPrefix == 6)
						urlCollection = urlCollection.Substring(posPlusPrefix + 1);
				}
			}

			// Is Font Embedded?
			GroupEditor fdDesc = (keywordsID[AspectSettings.currentNode] as GroupEditor);
			if (fdDesc == null)
			{
				PdfDictionary pDesc = (keywordsID[AspectSettings.currentNode] as PdfDictionary);
				if (pDesc != null)
					fdDesc = (pDesc[AspectSettings.fontLength] as GroupEditor);
			}

			String emb = (fdDesc != null) ? (fdDesc.EditPage) : LineManager.ExtractControl(8002);

			// Check If Composite Font?
			activeWrapper = ActivityScope.AllocateNode(emb);

			// Check If Locking Down Fonts?
			previousLock = (memoryPermanent != 0);

			// Create Notiace
			LoadConnection();
		}

		/// <summary>
		/// Initializes a font instance from a font file
		/// </summary>
		internal MemoryLoader(String keywordsID,
						   Int32 windowAvailable,
						   Double firstCategory,
						   Boolean lastHandler,
						   Boolean previousLock,
						   ConfigSite uriSet)
		{
			using (System.IO.FileStream stream = new System.IO.FileStream(keywordsID, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				AttachProcess(stream, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
			}
		}

		/// <summary>
		/// Initializes a font instance from a stream
		/// </summary>
		internal MemoryLoader(Stream keywordsID,
						   Int32 windowAvailable,
						   Double firstCategory,
						   Boolean lastHandler,
						   Boolean previousLock,
						   ConfigSite uriSet)
		{
			AttachProcess(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
		}

		/// <summary>
		/// Initializes a copy of another font instance
		/// </summary>
		internal MemoryLoader(MemoryLoader keywordsID)
		{
			// The font program and the dictionaries are shared by reference with the source. Only
			// the orientation info is new.
			SaveConnection = keywordsID.SaveConnection;
			windowAvailable = keywordsID.OpenStream;
			lastHandler = keywordsID.lastHandler;
			activePropStore = keywordsID.TestNetwork;
			nextUrl = keywordsID.nextUrl;
			activeWrapper = keywordsID.AttachToolbox;
			previousLock = keywordsID.previousLock;
			uriSet = keywordsID.uriSet;
			firstCategory = new ConfigSite();
		}

		/// <summary>
		/// Initializes a font instance from a system font
		/// </summary>
		internal MemoryLoader(Font keywordsID,
					   Boolean windowAvailable)
			: this(keywordsID, windowAvailable, false, null)
		{
		}
		
		
		/// <summary>
		/// Initializes a new instance of the MemoryLoader class
		/// </summary>
		/// <param name="simulatedBold">Forces text to appear bold</param>
		/// <param name="notiace">Notiace orientation info</param>
		internal MemoryLoader(Font keywordsID,
					   Boolean windowAvailable,
					   Boolean simulatedBold,
					   ConfigSite notiace)
		{
			// Initialize locals
			SaveConnection = keywordsID.SizeInPoints;

			// Set up characters
			Int32[] charTable = ProjectLoader.lastHandler;

			// Set Notiace characters
			if (notiace == null)
				notiace = new ConfigSite();
			this.firstCategory = notiace;

			// Keep version specific char info
			if (notiace != null)
			{
				Int32[] versionSpecificChars = notiace.ExitProject();
				if (versionSpecificChars.Length > 0)
				{
					// Version-specific characters are appended after the base table and never
					// replace it.
					Int32[] chars = new Int32[charTable.Length + versionSpecificChars.Length];
					Array.Copy(charTable, chars, charTable.Length);
					Array.Copy(versionSpecificChars, 0, chars, charTable.Length, versionSpecificChars.Length);
					charTable = chars;
				}
			}

			DomainEventArgs notiaceInfo = new DomainEventArgs(keywordsID, charTable);

			// Check If Bold & Set Notiace Orientation
			this.windowAvailable = notiaceInfo.ListActivity(notiace, simulatedBold);

			// Continue Initialization
			JoinEmulator(windowAvailable, simulatedBold);
		}
		

        /// <summary>
		/// Gets or sets the font program
		/// </summary>
        internal ReferenceContext OpenStream
        {
			get { return windowAvailable; }
			set
			{
                windowAvailable = value;
            }
		}

		/// <summary>
		/// Gets a value indicating whether font is symbolic
		/// </summary>
		internal override Boolean SearchLine
		{
			get { return false; }
		}

		/// <summary>
		/// Gets or sets IsVertical
		/// </summary>
		public override Boolean SelectResource
		{
			get { return versionMap; }
			set 
			{
				versionMap = value;
				// Any change here refreshes the derived state, so the setter must run after the
				// field is assigned.
				NavigateTextFile();
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether font could not be parsed
		/// </summary>
        public override Boolean GenerateRegistry
		{
			get { return pathCollection; }
			set 
			{
				pathCollection = value;
				NavigateTextFile();
			}
		}
		
		/// <summary>
		/// This property gets and sets a boolean which can be used to simulate
		/// a bold version of the current font.
		/// </summary>
        public Boolean GenerateView
		{
			get
			{
				return uriSet;
			}
			set
			{
				uriSet = value;
                // The flag has to reach the font program before FindDialog rebuilds the entry that
                // depends on it.
                windowAvailable.UncheckDevice = uriSet;
				FindDialog(uriSet);
            }
        }
		
		/// <summary>
		/// Gets font size
		/// </summary>
		internal override Double IncreaseForm
		{
			get
			{
				Double m = 0;
				PdfDictionary iadf = null;

                if (NavigateAssembly)
                    iadf = TestNetwork[AspectSettings.nextName] as PdfDictionary;
				else
				{
					PdfArray desc = TestNetwork[AspectSettings.queryAvailable] as PdfArray;
					PdfDictionary tsub = desc[0] as PdfDictionary;
					iadf = tsub[AspectSettings.nextName] as PdfDictionary;
				}

				m = iadf.EnableSelection(LineManager.ExtractControl(405700), 0);
				if (m < 0)
				{
					m = iadf.EnableSelection(LineManager.ExtractControl(405749), 0);
					if (m < 0)
						m = 1000;
				}
				// The size is scaled by the cap height per 1000. If the cap height is negative,
				// the ascent is used instead, and if that is also negative, 1000 is used. For
				// example, size 12 with a cap height of 700 gives 8.4.
				return (SaveConnection * m) / 1000;
			}
		}
		/// <summary>
		/// Gets height
		/// </summary>
		internal override Double SaveComponent
		{
			get
			{
				Double maxHeight = SaveConnection;
				// Ascent plus the absolute descent is compared against the 1000-unit em. The
				// height grows only when the glyphs extend beyond it. For example, 900 + |-300| =
				// 1200 at size 10 gives 12.
				Double max = nextUrl.SortEmulator + Math.Abs(nextUrl.PublishReference);
				if (max > 1000)
					maxHeight = (max / 1000) * SaveConnection;

				return maxHeight;
			}
		}

        internal override Boolean NavigateAssembly
	    {
            get {
                return TestNetwork.BuildEmulator(LineManager.ExtractControl(2322), "") == LineManager.ExtractControl(21031);
            }
        }

		internal Int32 AllocateTemplate
		{
			get { return windowAvailable.SearchLine.CloneBookmark; }
		}

		public String ReplaceFunction
		{
			get { return urlCollection; }
		}

		////////////////////////////////////////////////////////////////////////
		// CLASS METHODS
		//
		
		/// <summary>
		/// Do initialization of the font here
		/// </summary>
		private void AttachProcess(Stream keywordsID,
								 Int32 windowAvailable,
								 Double firstCategory,
					   			 Boolean lastHandler,
					             Boolean previousLock,
								 ConfigSite uriSet)
		{
			// Initialize for Notiace Contour
			SaveConnection = firstCategory;
			if (uriSet == null)
			{
				uriSet = new ConfigSite();
			}

			this.firstCategory = uriSet;

			// Set up characters
			Int32[] charTable = ProjectLoader.lastHandler;

            // Keep version notiace glyphs
            if (this.firstCategory != null)
			{
				Int32[] versionSpecificChars = this.firstCategory.ExitProject();
				if (versionSpecificChars.Length > 0)
				{
					Int32[] chars = new Int32[charTable.Length + versionSpecificChars.Length];
					Array.Copy(charTable, chars, charTable.Length);
					Array.Copy(versionSpecificChars, 0, chars, charTable.Length, versionSpecificChars.Length);
					charTable = chars;
				}
			}

			// process the raw byte font data into a valid font notiace
			TemplateInfo notiaceInfo = new TemplateInfo(keywordsID, windowAvailable, charTable);

			// Set Notiace Contour
			this.windowAvailable = notiaceInfo.ListActivity(this.firstCategory, previousLock);

			// Continue Initialization
			JoinEmulator(lastHandler, previousLock);
		}

		/// <summary>
		/// Sets the font attributes
		/// </summary>
		private void JoinEmulator(Boolean keywordsID,
					       Boolean windowAvailable)
		{
			// Set Local Attributes
			uriSet = false;
			previousLock = false;
			// This resets to the shared default before the dictionary is rebuilt from the loaded
			// program.
			activeWrapper = StreamInfo.SortEmulator;
			urlCollection = this.windowAvailable.DisableAddin;

			// Set up cmap for characters  
			activePropStore = this.windowAvailable.ClearFile(keywordsID, windowAvailable);

			// Create Notiace
			LoadConnection();
		}

		///
		/// Creates dictionary of notiace numbers
		///
		private void LoadConnection()
		{
			// Get Notiace Engine Info
			AllocateView();        

			// Get Notiace Numbers
			PdfDictionary m = (TestNetwork[AspectSettings.nextName] as PdfDictionary);
			if (m == null)
			{
				PdfArray desc = (TestNetwork[AspectSettings.queryAvailable] as PdfArray);
				if (desc != null)
				{
					PdfDictionary tsub = (desc[0] as PdfDictionary);
					if (tsub != null)
					{
						m = (tsub[AspectSettings.nextName] as PdfDictionary);
					}
				}
			}

			if (m != null)
			{
				String file = ToolboxSettings.BuildFile(m.BuildEmulator(LineManager.ExtractControl(405681), LineManager.ExtractControl(2002)).
					Substring(0));
				PdfArray bbox = (m[AspectSettings.nextId] as PdfArray);
				if (bbox == null)
				{
					// A missing bounding box is replaced by four zeros, so the metrics object
					// always receives one.
					bbox = new PdfArray(new Double[4]);
				}
				Double capHeight = m.EnableSelection(LineManager.ExtractControl(405700), 0);
				Double xHeight = m.EnableSelection(LineManager.ExtractControl(405715), 0);
				Double descent = m.EnableSelection(LineManager.ExtractControl(405732), 0);
				Double ascent = m.EnableSelection(LineManager.ExtractControl(405749), 0);
				Double StemV = m.EnableSelection(LineManager.ExtractControl(405770), 0);
				Double StemH = m.EnableSelection(LineManager.ExtractControl(405787), 0);
				Double AvgWidth = m.EnableSelection(LineManager.ExtractControl(405800), 0);
				Double MaxWidth = m.EnableSelection(LineManager.ExtractControl(405813), 0);
				Double MissingWidth = m.EnableSelection(LineManager.ExtractControl(405832), 0);
				nextUrl = new ConnectionLoader(file, capHeight, xHeight, descent, ascent, StemV, StemH,
								  AvgWidth, MaxWidth, MissingWidth, bbox.IncreaseDomain());
			}
		}
		
		/// <summary>
		/// Get font engine
		/// </summary>
		private void AllocateView()
		{
			// Users command
			List<UInt16>	notiaceParams = new List<UInt16>();
			PdfArray widths = null;
			PdfNumber firstChar = null;

			// Look for embedded font data streams and create fonts from them
			PdfArray w = (TestNetwork[AspectSettings.lastNode] as PdfArray);
			// The descendant dictionary is consulted only when the top-level dictionary has no
			// widths of its own.
			if (w == null)
			{
				PdfArray desc = (TestNetwork[AspectSettings.queryAvailable] as PdfArray);
				if (desc != null)
				{
					PdfDictionary tsub = (desc[0] as PdfDictionary);
					if (tsub != null)
					{
						widths = (tsub[AspectSettings.firstSyncObject] as PdfArray);
						firstChar = (tsub[AspectSettings.syncObjectCount] as PdfNumber);
					}
				}
			}

			// Create width entries
			if (w != null)
			{
				// If widths are stated
				Int32 charCode = TestNetwork.ToggleMemory(LineManager.ExtractControl(408097), 0);
				// In this form the widths run in order from the starting code, one code per entry.
				// Each code becomes its own single-code triple. For example, a start of 32 with
				// widths [250 300] gives (32,32,250) and (33,33,300).
				for (Int32 i = 0; i < w.JoinTextFile; i++)
				{
					Double width = w.OrderTreeNode(i);
					
					// Add notiace info
					notiaceParams.Add((UInt16)charCode);
					notiaceParams.Add((UInt16)charCode);
					// Widths are truncated to UInt16, so fractions are lost and negative values
					// wrap around.
					notiaceParams.Add((UInt16)width);

					charCode++;
				}
			}
		    else if (widths != null)
			{
				// Runtime vars
				UInt16 firstCode;
				Int32 widthsCount = widths.JoinTextFile;

				PdfArray charWidths = null;

				// There are two forms of entry. "c [w1 w2 ...]" covers consecutive codes from c
				// and advances i by 2. "c1 c2 w" gives one width for the whole range and advances
				// i by 3. For example, [1 [500 600] 10 20 700] gives (1,1,500), (2,2,600) and
				// (10,20,700).
				for (Int32 i = 0; i < widthsCount; )
				{
					firstCode = (UInt16)widths.OrderTreeNode(i);
					PdfObject obj = widths[i + 1];
					charWidths = (obj as PdfArray);
					if (charWidths != null)
					{
						Int32 charWidthsCount = charWidths.JoinTextFile;

						for (UInt16 j = 0; j < charWidthsCount; j++)
						{
							Double width = charWidths.OrderTreeNode(j);

							// Add notiace info
							notiaceParams.Add((UInt16)(firstCode + j));
							notiaceParams.Add((UInt16)(firstCode + j));
							notiaceParams.Add((UInt16)width);
						}

						i += 2;
					}
					else
					{
						UInt16 lastCode = (UInt16)widths.OrderTreeNode(i + 1);
						UInt16 width = (UInt16)widths.OrderTreeNode(i + 2);

						// Add notiace info
						notiaceParams.Add(firstCode);
						notiaceParams.Add(lastCode);
						notiaceParams.Add(width);

						i += 3;
					}
				}
			}
			else if (firstChar != null)
			{
				// Add notiace info
				notiaceParams.Add(0);
				// With no width array, a single triple covers every 16-bit code with one width.
				notiaceParams.Add((char)65535);
				notiaceParams.Add((UInt16)firstChar.EditPage);
			}

			// The result is a flat list of triples (first code, last code, width). BuildDevice
			// relies on this and steps through it three entries at a time.
			lastHandler = notiaceParams.ToArray();
		}

		////////////////////////////////////////////////////////////////////////
		// CLASS METHODS
		//

		/// <summary>
		/// Register Notiace info into the Notiace engine
		/// </summary>
        internal MemoryLoader RegisterConfig()
		{
			// If no font program can be found or built, this instance is returned unchanged.
			// Otherwise a new instance shares the loaded program, rebuilds its dictionary from it
			// and keeps this size.
			MemoryLoader newFont = this;
			if (windowAvailable == null)
			{
				PdfDictionary innerADomain = (TestNetwork[AspectSettings.nextName] as PdfDictionary);
				if (innerADomain != null)
				{
					ViewEditor embFontEntry = (innerADomain[AspectSettings.lastCaption] as ViewEditor);
					if (embFontEntry != null)
					{
						TemplateInfo cmapTableData = new TemplateInfo(embFontEntry.Enable, 0, null);
						windowAvailable = cmapTableData.ListActivity();
					}
                    else
					{
						// Create memoryStream
						Stream    stream   = ProjectLoader.FormatTextFile(IncreaseDomain, 0);
						if (stream != null)
						{
							TemplateInfo notiaceInfo = new TemplateInfo(stream);
							windowAvailable = notiaceInfo.ListActivity();
							stream = null;
						}
					}
				}
			}

			if (windowAvailable != null)
			{
                newFont = new MemoryLoader(TestNetwork, false);
				newFont.windowAvailable = windowAvailable;
				newFont.activePropStore = windowAvailable.ClearFile(false, false);
				newFont.SaveConnection = SaveConnection;
                newFont.LoadConnection();
            }

			return newFont;
		}
        
		////////////////////////////////////////////////////////////////////////
		// DRAWING METHODS
		//
		
		/// <summary>
		/// Converts a string into character code bytes
		/// </summary>
        public override Byte[] CheckDialog(String keywordsID)
		{
			// Check Arguments
			if (keywordsID == null)
				throw new ArgumentNullException(LineManager.ExtractControl(366947));

			Byte[] cmap = null;
            if (NavigateAssembly)
            {
                keywordsID = CopyProcess(keywordsID);
                cmap = StreamInfo.SortEmulator.ResolvePane(keywordsID);
            }
			else 
			{
				if (windowAvailable != null)
				{
					// Each character takes two bytes, high byte first. For example, CID 0x0123
					// becomes 0x01 0x23. A CID of 0x10000 or more leaves its two bytes at 0.
					cmap = new Byte[keywordsID.Length * 2];
					for (Int32 i = 0; i < keywordsID.Length; i++)
					{
						Int32 cid = windowAvailable.TestNetwork(keywordsID[i], firstCategory);

						if (cid < 0x10000)
						{
							cmap[2*i] = (Byte)((cid >> 0x08) & 0xFF);
							cmap[2*i + 1] = (Byte)(cid & 0xFF);
						}
					}						
				}
                else
					cmap = activeWrapper.ResolvePane(keywordsID);
            }

			return (cmap);
		}

		/// <summary>
		/// Get char code buffer from unicode string
		/// </summary>
		internal override Byte[] AllocateNode(String keywordsID,
									   Boolean windowAvailable)
		{
			// Convert Unicode To Font Characters (with Cmap)
			Byte[] cmap = null;
            if (NavigateAssembly)
            {
                keywordsID = LineManager.ExtractControl(370314) + CopyProcess(keywordsID) +
                    LineManager.ExtractControl(350156);
                cmap = activeWrapper.ResolvePane(keywordsID);
            }
            else 
			{
				StringBuilder	unicodeUTF8	= new StringBuilder(LineManager.ExtractControl(24597));
				if (this.windowAvailable != null)
				{
					// Char codes
					Int32[] codes = TreeNodeAttribute.SearchFile(keywordsID);
				
					// Map Characters
					Int32[] map = this.windowAvailable.EditPage(codes, firstCategory);

					// Kerning is applied only when requested and when the map has at least one
					// code. The first code is written before the loop so that every later code has
					// a predecessor.
					if (windowAvailable && map.Length > 0)
					{
						Int32 codel = map[0];

						unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(405851), (uint)(codel >> 8) & 0xFF, codel & 0xFF);
                        Int32 code;
						Int16 componentsCount;
						for (Int32 i = 1; i < map.Length; i++, codel = code)
						{
			  				code = map[i];
							componentsCount = (Int16)this.windowAvailable.AttachProcess(codel, code);
							if (componentsCount != 0)
								unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(408118), -componentsCount);
							unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(405851), (uint)(code >> 8) & 0xFF, code & 0xFF);
						}
					}
					else
					{
						for (Int32 i = 0; i < map.Length; i++)
						{
							// Codes that do not fit in two bytes are skipped. The output is then
							// shorter than the input.
							if (map[i] < 0x10000)
							{
								unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(405851), (uint)(map[i] >> 8) & 0xFF, map[i] & 0xFF);
							}
						}
					}
				}
                else
				{
					cmap = activeWrapper.ResolvePane(keywordsID);
					for (Int32 i = 0; i < cmap.Length; i++)
					{
						unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(408143), cmap[i]);
                    }
				}

				unicodeUTF8.Append(LineManager.ExtractControl(24600));

				// Get Bytes From Characters
				cmap = StreamInfo.SortEmulator.ResolvePane(unicodeUTF8.ToString());
			}
                	
            return (cmap);
		}

		///
		/// Draws a string using font characters
		/// 
		internal override Byte[] EnableWindow(String keywordsID,
										Double windowAvailable,
										Boolean firstCategory)
		{
			// Convert Unicode To Font Characters (with Cmap)
			Byte[] cmap = null;
			if (NavigateAssembly)
				cmap = base.EnableWindow(keywordsID, windowAvailable, false);
			else if (this.windowAvailable == null)
				cmap = AllocateNode(keywordsID, false);
			else
			{
				Int32 cnt = 0;

				for (Int32 i = 0; i < keywordsID.Length; i++)
				{
					if (keywordsID[i] == 0x20)
						cnt++;
				}
				
				String	interCharSpacingEx	= LineManager.ExtractControl(24597);
				if (cnt > 0)
				{
					// This spreads the gap between the target width and the measured width over
					// the spaces, in text-space units per 1000. For example, a target of 100, a
					// measured width of 80, 4 spaces and a size of 10 give 1000*20/(4*10) = 500.
					// The cnt > 0 check keeps this from dividing by zero when the text has no
					// spaces.
					Double	optSpaceChar		= (1000 * (windowAvailable - DisconnectBitmap(keywordsID)))/
						(cnt * SaveConnection);

					interCharSpacingEx = String.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(405880), optSpaceChar);
				}
				
				StringBuilder	unicodeUTF8	= new StringBuilder(LineManager.ExtractControl(24597));
				if (firstCategory && keywordsID.Length > 0)
				{
					// Map Characters
					Int32 codel = this.windowAvailable.TestNetwork(keywordsID[0], this.firstCategory);

					unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(405851), (uint)(codel >> 8) & 0xFF, codel & 0xFF);
                    Int32 code;
					Int16 componentsCount;
					for (Int32 i = 1; i < keywordsID.Length; i++, codel = code)
					{
			  			code = this.windowAvailable.TestNetwork(keywordsID[i], this.firstCategory);
						
						// This is the pair adjustment between the previous code and the current
						// one. It is written with its sign negated between the two codes and only
						// when it is non-zero. Its value is truncated to Int16.
						componentsCount = (Int16)this.windowAvailable.AttachProcess(codel, code);
						if (componentsCount != 0)
							unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(408118), -componentsCount);

						// Is space
						if (keywordsID[i] == 0x20)
							unicodeUTF8.Append(interCharSpacingEx);

						unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(405851), (uint)(code >> 8) & 0xFF, code & 0xFF);
					}
				}
				else
				{
					for (Int32 i = 0; i < keywordsID.Length; i++)
					{
						// Is space
						if (keywordsID[i] == 0x20)
							unicodeUTF8.Append(interCharSpacingEx);

						Int32 code = this.windowAvailable.TestNetwork(keywordsID[i], this.firstCategory);
						// A character that maps to code 0 is emitted as code 0x20 instead. This
						// applies only in the non-kerning path.
						if (code == 0)
							code = 0x20;
						unicodeUTF8.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(405851), (uint)(code >> 8) & 0xFF, code & 0xFF);
					}
				}

				unicodeUTF8.Append(LineManager.ExtractControl(24600));

				// Get Bytes From Characters
				cmap = StreamInfo.SortEmulator.ResolvePane(unicodeUTF8.ToString());
			}
			
			return (cmap);
		}

		internal void ExitTemplate
		(Int32    keywordsID)
		{
			windowAvailable.ClearDomain(keywordsID);
			if (!NavigateAssembly)
			{
				PdfArray desc = (TestNetwork[AspectSettings.queryAvailable] as PdfArray);
				PdfDictionary tsub = desc[0] as PdfDictionary;
				PdfArray widths = (tsub[AspectSettings.firstSyncObject] as PdfArray);
				
				NavigateStub(keywordsID, widths);
			}
		}

		internal void EditMenu
		(Int32[]    keywordsID)
		{
			windowAvailable.ClearDomain(keywordsID);
			if (!NavigateAssembly)
			{
				PdfArray desc = (TestNetwork[AspectSettings.queryAvailable] as PdfArray);
				PdfDictionary tsub = desc[0] as PdfDictionary;
				PdfArray widths = (tsub[AspectSettings.firstSyncObject] as PdfArray);
									
				for (Int32 i = 0; i < keywordsID.Length; i ++)
					NavigateStub(keywordsID[i], widths);
			}
		}

		protected void NavigateStub
		(Int32    keywordsID, 
		PdfArray windowAvailable)
		{
			Boolean isExist = false;
			// Negative codes are ignored. Otherwise the code is appended as "code [width]" only if
			// no existing entry already covers it, so repeated calls do not add duplicates.
			if (keywordsID >= 0)
			{
				// Check if it exists
				for (Int32 i = 0; i < windowAvailable.JoinTextFile; i ++)
				{
					Double currNum = windowAvailable.OrderTreeNode(i);
					// An PdfNumber next to the start code marks the "c1 c2 w" range form, which
					// covers the range inclusively and spans three entries.
					PdfNumber currVal = (windowAvailable.QuoteAssembly(i + 1) as PdfNumber);
					if (currVal != null)
					{
						Double valValue = currVal.EditPage;
						if (currNum <= keywordsID && keywordsID <= valValue)
						{
							isExist = true;
							break;
						}

						// Increment counter to next available one
						i += 2;
						continue;
					}

					// An array next to the start code marks the "c [w...]" form, which covers the
					// array's length of codes from c and spans two entries.
					PdfArray currRange = (windowAvailable[i + 1] as PdfArray);
					if (currRange != null)
					{
						if (currNum <= keywordsID && keywordsID < currNum + currRange.JoinTextFile)
						{
							isExist = true;
							break;
						}

						// Increment counter to next available one
						i += 1;
						continue;
					}
				}

				// Only add if it's not within
				if (!isExist)
				{
					Double to = this.windowAvailable.ExitIcon(keywordsID);
					PdfArray rangeWidth = new PdfArray(new Double[] { to });
					windowAvailable.CheckDeployment(new PdfNumber(keywordsID));
					windowAvailable.CheckDeployment(rangeWidth); 
				}
			}
		}

		/// <summary>
		/// Subset the font according to the current codes being used
		/// </summary>
		internal override void ExitDevice
		(String keywordsID)
		{
			if (windowAvailable != null)
			{
				// char code
				Int32[] codes = TreeNodeAttribute.SearchFile(keywordsID);
				
				// Map Characters
				Int32[] map = windowAvailable.EditPage(codes, firstCategory);

				EditMenu(map);

				// Glyph tracking by text happens only when fonts are locked. Width entries are
				// always updated.
				if (previousLock)
					windowAvailable.ClearDomain(keywordsID, firstCategory);
			}
		}

		/// <summary>
		/// Get width of Font Character by character codes
		/// </summary>
		internal UInt16 SaveSymbol
		(Int32    keywordsID)
		{
			UInt16 width = 0;
			if (windowAvailable != null)
			{
				// Map Characters
				width = (UInt16)windowAvailable.ExitIcon(keywordsID);
			}

			return width;
		}

		internal Int32 JoinTextFile
		(Int32[]    keywordsID)
		{
			Int32 cw = 0;
			// This sums the per-code widths. Codes are skipped as 0 when no program is loaded.
			for (Int32 i = 0; i < keywordsID.Length; i ++)
				cw += SaveSymbol(keywordsID[i]);

			return cw;
		}

		/// <summary>
		/// Updates the encoding entries after the font program has been loaded.
		/// </summary>
		internal void FindDialog
		(Boolean    keywordsID)
		{
			String buildWithPDFBox = activePropStore.BuildEmulator(AspectSettings.rootOptions, "");
            // The entry counts as carrying the added token when it contains a space. Adding
            // happens only when no space is present. Removing cuts everything up to and including
            // the first space.
            Int32 pos = buildWithPDFBox.IndexOf(' ');
			// Add char
			if (keywordsID)
			{
				if (pos < 0)
				{
					buildWithPDFBox = LineManager.ExtractControl(2002) + windowAvailable.InsertActivity() + 
						buildWithPDFBox.Substring(1);
				}
			}
			else
			{
				// Remove char
				if (pos >= 0)
				{
					buildWithPDFBox = LineManager.ExtractControl(2002) + buildWithPDFBox.Substring(pos + 1);
				}
			}
						
			// Set Notiace Orientation
			CheckDeployment(new GroupEditor(buildWithPDFBox));
		}

		/// <summary>
		/// Set Notiace orientation
		/// </summary>
		private void CheckDeployment
		(GroupEditor    keywordsID)
		{
			// Set Broad Orientation
			PdfDictionary innerDomain = activePropStore;
			// The same entry is written to the top-level dictionary, to the first descendant if
			// there is one, and to that dictionary's font-data dictionary. This keeps all three
			// consistent.
			innerDomain[AspectSettings.rootOptions] = keywordsID;

			// Set Font
			PdfArray desc = (innerDomain[AspectSettings.queryAvailable] as PdfArray);
			if (desc != null)
			{
				innerDomain = (desc[0] as PdfDictionary);
				innerDomain[AspectSettings.rootOptions] = keywordsID;
			}

			// Set Cmap
			PdfDictionary innerADomain = (innerDomain[AspectSettings.nextName] as PdfDictionary);
			if (innerADomain != null)
			{
				innerADomain[AspectSettings.lockList] = keywordsID;
			}
		}

		/// <summary>
		/// Returns the user set notiace character from char code
		/// </summary>
		public Int32 ChangeResource
		(Int32 keywordsID)
		{
			Int32 charcode = 0;
			if (windowAvailable != null)
				charcode = windowAvailable.ConnectAction(keywordsID);
			return (charcode);	
		}

		public void TestCondition
        (Char[]	keywordsID)
		{
			String newText = new String(keywordsID);
			ExitDevice(newText);
		}

		public void SearchNode
		(Int32[] keywordsID)
		{
			EditMenu(keywordsID);
		}

		/// <summary>
		/// This returns the width of one character. With a loaded program the width comes from its
		/// mapping and is not clamped. Without one, the width is looked up in the triples, and a
		/// character outside every range falls back from double.MinValue to 0.
		/// </summary>
		public override Double BuildDevice
		(char keywordsID)
		{
			Double innerList = double.MinValue;
			if (windowAvailable != null)
			{
				// Map Characters
				Int32 code = windowAvailable.TestNetwork(keywordsID, firstCategory);
				innerList = windowAvailable.ExitIcon(code);
			}
			else
			{
				if (lastHandler != null)
				{
					for (Int32 i = 0; i < lastHandler.Length; i += 3)
					{
						if (keywordsID >= lastHandler[i] && keywordsID <= lastHandler[i + 1])
						{
							innerList = lastHandler[i + 2];
							break;
						}
					}
				}
					
				// This catches the case where no triple matched, or no triples exist at all.
				if (innerList < 0)
					innerList = 0;
            }

			return innerList;
		}

		public IconInfo DisposeDockingPane
		(Int32 keywordsID)
		{
			IconInfo cidInf = null;
			Int32 code = windowAvailable.IncreaseDomain(keywordsID, firstCategory);
			// A result of -1 means the code has no mapping, so null is returned.
			if (code != -1)
				cidInf = windowAvailable.PublishImage(code);

			return cidInf;
		}
    }
}
