using System;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.DigitalSignatures;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Represents a loaded plug-in from our document.
	/// It is a marker as it does not hold any real data,
	/// only the plug-in's memory block is kept.
	/// </summary>
	internal class PluginLoader : PDFCosObject
	{
		/// <summary>
		/// The memory block of the loaded plug-in.
		/// </summary>
		private object m_oHandle;

		/// <summary>
		/// The default constructor.
		/// </summary>
		internal PluginLoader()
		{

		}

		/// <summary>
		/// Initializes a plug-in marker object based on an already
		/// allocated memory block.
		/// </summary>
		/// <param name="oHandle">The memory block of the loaded plug-in.</param>
		internal PluginLoader(object oHandle)
		{
			m_oHandle = oHandle;
		}

		/// <summary>
		/// Gets or sets the memory block for the already loaded plugin.
		/// </summary>
		internal object LoadMemory
		{
			get
			{
				return m_oHandle;
			}
			set
			{
				m_oHandle = value;
			}
		}

		/// <summary>
		/// The plug-in string representation.
		/// </summary>
		/// <returns>The string corresponding to this object.</returns>
		public override string ToString()
		{
			return "Plug-in";
		}

		#region Serialization

		internal override void SortActivator(ConfigSite oCompositeStream, long iOffset)
		{
			// The marker writes only a fixed text, not the held block.
			ConnectionQueue.EnableReference(oCompositeStream.HideMenu, "Plug-in");
		}

		#endregion
	}


	/// <summary>
	/// Represents a signature used in signing an existing PDF document. This type is not visible
	/// for the end-user.
	/// </summary>
	internal class ToolbarResolver : PDFCosDictionaryContainer
	{
		/// <summary>
		/// The digital signature object.
		/// </summary>
        private PDFDigitalSignature m_oSignature;

		/// <summary>
		/// The default constructor for this class.
		/// </summary>
		internal ToolbarResolver( PDFDigitalSignature oSignature )
		{
			this.m_oSignature = oSignature;
		}

		/// <summary>
		/// The constructor based on a cos dictionary. This will be used
		/// when reading a PDF document that contains digital signatures.
		/// </summary>
		/// <param name="oCosDictionary">The signature dictionary read from the document.</param>
		internal ToolbarResolver( PDFCosDictionary oCosDictionary )
		{
			string[] oKeys = oCosDictionary.Keys;

			foreach( string key in oKeys ) 
			{
				// Every value is copied through GenerateClient, so the new dictionary does not
				// share entries with the one read.
				this[ key ] = oCosDictionary[ key ].GenerateClient();
			}
			PDFCosString contentString = oCosDictionary[ PDFNames.Contents ] as PDFCosString;

			if ( contentString != null )
			{
				// Contents is replaced by raw text so it is written verbatim, not re-encoded as a
				// string object.
				string sValue = ConditionSet.UpdateLine( contentString.BinaryValue );
				this[ PDFNames.Contents ] = new TemplateLayout( sValue );
			}			
		}

        /// <summary>
        /// Gets or sets the streams position of start the content value.
        /// </summary>
        internal long JoinDockingPane { get; set; }

        /// <summary>
        /// Gets or sets the streams position of the end of the content value.
        /// </summary>
        internal long ChangeOptions { get; set; }

        /// <summary>
        /// Gets or sets the streams position of start of the place
        /// holder for the byte range value.
        /// </summary>
        internal long CloneEditor { get; set; }

		#region Serialization

		/// <summary>
		/// Actual serialization inside an output file or stream.
		/// </summary>
		/// <param name="oCompositeStream">The serialization stream.</param>
		/// <param name="iOffset">The current offset.</param>
		internal override void SortActivator(ConfigSite oCompositeStream, long iOffset)
		{
			//internally we make the signature a 0 value string the size
			//reported by the signature
            string sValue = ConditionSet.UpdateLine(new byte[this.m_oSignature.SortIcon()]); 
			this[PDFNames.Contents] = new TemplateLayout(sValue);
			//reserve space for the byte range
			this[PDFNames.ByteRange] = new TemplateLayout("/Number[0 ********** ********** **********]");
			// Records where this object starts in the output, keyed by its object number.
			oCompositeStream.ReplaceComponent[this.LoadLine] = oCompositeStream.HideMenu.Position;
			ConnectionQueue.SortIcon(oCompositeStream.HideMenu, new long[] { this.LoadLine });
			ConnectionQueue.EnableReference(oCompositeStream.HideMenu, StubEventArgs.EnableReference(573367));
			//write the value "<<"
			ConnectionQueue.EnableReference(oCompositeStream.HideMenu, "<<");
			foreach (System.Collections.Generic.KeyValuePair<PDFCosName, PDFCosObject> oEntry in base.BuildMenuItem)
			{
				PDFCosDictionaryContainer oEntryContainer = oEntry.Value as PDFCosDictionaryContainer;
				if (oEntryContainer != null)
				{
                    ConnectionQueue.EnableReference(oCompositeStream.HideMenu, oEntry.Key.Value + " ");
					ConnectionQueue.SortIcon(oCompositeStream.HideMenu, new long[] { oEntryContainer.LoadLine });
					ConnectionQueue.EnableReference(oCompositeStream.HideMenu, " 0 R ");
				}
				else
				{
                    ConnectionQueue.EnableReference(oCompositeStream.HideMenu, oEntry.Key.Value + " ");
					if (oEntry.Key.Equals(PDFNames.ByteRange))
					{
						// The position before the value is kept so the byte range can later be
						// overwritten at this offset.
						this.CloneEditor = oCompositeStream.HideMenu.Position;
					}
					else if (oEntry.Key.Equals(PDFNames.Contents))
					{
						// Contents start and end positions bracket the region the signature fills
						// and the byte range excludes.
						this.JoinDockingPane = oCompositeStream.HideMenu.Position;
					}
					// Nested containers are written as references only; all other values are
					// written inline here.
					oEntry.Value.SortActivator(oCompositeStream, iOffset);

					if (oEntry.Key.Equals(PDFNames.Contents))
					{
						this.ChangeOptions = oCompositeStream.HideMenu.Position;
					}
				}
			}
			//write the value ">>"
			ConnectionQueue.EnableReference(oCompositeStream.HideMenu, ">>");
			ConnectionQueue.EnableReference(oCompositeStream.HideMenu, StubEventArgs.EnableReference(573911));
		}

		#endregion
	}

	/// <summary>
	/// Represents a page node which contains only its general info, no resources or contents at the moment.
	/// </summary>
	internal class NodeLayout : PDFCosDictionaryContainer
	{
		/// <summary>
		/// Default constructor. Delegates the call to the base type.
		/// </summary>
		internal NodeLayout()
		{

		}

		internal NodeLayout( PDFCosDictionary oDictionary ) : base(oDictionary)
		{

		}

		/// <summary>
		/// Searches this object and it's children for page node dictionaries and collects them.
		/// </summary>
		/// <returns>The collected pages dictionaries.</returns>
		internal System.Collections.Generic.Dictionary<PageEventArgs, bool> SearchRegistry()
		{
			// Iterative walk with an explicit stack, so deep page trees cannot overflow the call
			// stack.
			System.Collections.Generic.Stack<PDFCosObject> oSearchSource = new System.Collections.Generic.Stack<PDFCosObject>();
			oSearchSource.Push(this);
			System.Collections.Generic.Dictionary<PageEventArgs, bool> oCollected = new System.Collections.Generic.Dictionary<PageEventArgs, bool>();
			while (oSearchSource.Count > 0)
			{
				PDFCosObject oCurrent = oSearchSource.Pop();
				switch (oCurrent.Type)
				{
					case PDFCosObjectType.CosContainer:
						PageResolver oClient = oCurrent as PageResolver;
						// Resolver objects are collected but not descended into.
						if (!oCollected.ContainsKey(oClient))
						{
							oCollected[oClient] = true;
						}
						break;
					case PDFCosObjectType.Cos:
						PDFCosDictionaryContainer oCosDict = oCurrent as PDFCosDictionaryContainer;
						// The visited check comes before expanding keys, so shared or cyclic
						// references are expanded once.
						if (!oCollected.ContainsKey(oCosDict))
						{
							oCollected[oCosDict] = true;
							foreach (string sKey in oCosDict.Keys)
							{
								oCurrent = oCosDict[sKey];
								switch (oCurrent.Type)
								{
									case PDFCosObjectType.Array:
									case PDFCosObjectType.CosContainer:
									case PDFCosObjectType.Dictionary:
										oSearchSource.Push(oCurrent);
										break;
									case PDFCosObjectType.Cos:
										// Cos children already collected are not pushed again;
										// Array and Dictionary children have no such check and are
										// pushed every time met.
										PageEventArgs oWorkDictionary = oCurrent as PDFCosDictionaryContainer;
										if (!oCollected.ContainsKey(oWorkDictionary))
										{
											oSearchSource.Push(oCurrent);
										}
										break;
								}
							}
						}
						break;
					case PDFCosObjectType.Dictionary:
						PDFCosDictionary oDict = oCurrent as PDFCosDictionary;
						foreach (string sKey in oDict.Keys)
						{
							oCurrent = oDict[sKey];
							switch (oCurrent.Type)
							{
								case PDFCosObjectType.Array:
								case PDFCosObjectType.CosContainer:
								case PDFCosObjectType.Dictionary:
									oSearchSource.Push(oCurrent);
									break;
								case PDFCosObjectType.Cos:
									PageEventArgs oWorkDictionary = oCurrent as PDFCosDictionaryContainer;
									if (!oCollected.ContainsKey(oWorkDictionary))
									{
										oSearchSource.Push(oCurrent);
									}
									break;
							}
						}
						break;
					case PDFCosObjectType.Array:
						PDFCosArray oCosArray = oCurrent as PDFCosArray;
						for (int nPos = 0; nPos < oCosArray.Length; nPos++)
						{
							oCurrent = oCosArray[nPos];
							switch (oCurrent.Type)
							{
								case PDFCosObjectType.Array:
								case PDFCosObjectType.CosContainer:
								case PDFCosObjectType.Dictionary:
									oSearchSource.Push(oCurrent);
									break;
								case PDFCosObjectType.Cos:
									PageEventArgs oWorkDictionary = oCurrent as PDFCosDictionaryContainer;
									if (!oCollected.ContainsKey(oWorkDictionary))
									{
										oSearchSource.Push(oCurrent);
									}
									break;
							}
						}
						break;
				}
			}
			return oCollected;
		}

		/// <summary>
		/// Navigates through the dictionaries reachable from a page node and
		/// collects them, skipping content and resources dictionaries.
		/// The node's Type entry is removed during the walk and set back to Page at the end.
		/// </summary>
		/// <param name="oNode">The page node to start from.</param>
		/// <returns>The collected dictionaries.</returns>
		internal System.Collections.Generic.Dictionary<PageEventArgs, bool> NavigateFunction(PDFCosDictionary oNode)
		{
			System.Collections.Generic.Stack<PDFCosObject> oSearchSource = new System.Collections.Generic.Stack<PDFCosObject>();
			oSearchSource.Push(oNode);
			// The Type entry is cleared during the walk and restored at the end; if the walk
			// throws, it stays cleared.
			oNode[PDFNames.Type] = null;
			System.Collections.Generic.Dictionary<PageEventArgs, bool> oCollected = new System.Collections.Generic.Dictionary<PageEventArgs, bool>();
			while (oSearchSource.Count > 0)
			{
				PDFCosObject oCurrent = oSearchSource.Pop();
				switch (oCurrent.Type)
				{
					case PDFCosObjectType.CosContainer:
						PageResolver oClient = oCurrent as PageResolver;
						if (!oCollected.ContainsKey(oClient))
						{
							oCollected[oClient] = true;
						}
						break;
					case PDFCosObjectType.Cos:
						PDFCosDictionaryContainer oCosDict = oCurrent as PDFCosDictionaryContainer;
						string sType = oCosDict.DetachIcon(StubEventArgs.EnableReference(23362), "");
						// Dictionaries of the two skipped types are neither collected nor walked.
						if (sType == StubEventArgs.EnableReference(406073) || sType == StubEventArgs.EnableReference(406084))
						{
							//we ignore the contents and resources
						}
						else
						{
							if (!oCollected.ContainsKey(oCosDict))
							{
								oCollected[oCosDict] = true;
								foreach (string sKey in oCosDict.Keys)
								{
									oCurrent = oCosDict[sKey];
									switch (oCurrent.Type)
									{
										case PDFCosObjectType.Array:
										case PDFCosObjectType.CosContainer:
										case PDFCosObjectType.Dictionary:
											oSearchSource.Push(oCurrent);
											break;
										case PDFCosObjectType.Cos:
											PageEventArgs oWorkDictionary = oCurrent as PDFCosDictionaryContainer;
											if (!oCollected.ContainsKey(oWorkDictionary))
											{
												oSearchSource.Push(oCurrent);
											}
											break;
									}
								}
							}
						}
						break;
					case PDFCosObjectType.Dictionary:
						PDFCosDictionary oDict = oCurrent as PDFCosDictionary;
						foreach (string sKey in oDict.Keys)
						{
							oCurrent = oDict[sKey];
							switch (oCurrent.Type)
							{
								case PDFCosObjectType.Array:
								case PDFCosObjectType.CosContainer:
								case PDFCosObjectType.Dictionary:
									oSearchSource.Push(oCurrent);
									break;
								case PDFCosObjectType.Cos:
									PageEventArgs oWorkDictionary = oCurrent as PDFCosDictionaryContainer;
									if (!oCollected.ContainsKey(oWorkDictionary))
									{
										oSearchSource.Push(oCurrent);
									}
									break;
							}
						}
						break;
					case PDFCosObjectType.Array:
						PDFCosArray oCosArray = oCurrent as PDFCosArray;
						for (int nPos = 0; nPos < oCosArray.Length; nPos++)
						{
							oCurrent = oCosArray[nPos];
							switch (oCurrent.Type)
							{
								case PDFCosObjectType.Array:
								case PDFCosObjectType.CosContainer:
								case PDFCosObjectType.Dictionary:
									oSearchSource.Push(oCosArray[nPos]);
									break;
								case PDFCosObjectType.Cos:
									PageEventArgs oWorkDictionary = oCurrent as PDFCosDictionaryContainer;
									if (!oCollected.ContainsKey(oWorkDictionary))
									{
										oSearchSource.Push(oCurrent);
									}
									break;
							}
						}
						break;
				}
			}
			// Type is always set back to Page, even if the node had another value before.
			oNode[PDFNames.Type] = PDFNames.Page;
			return oCollected;
		}
	}

	/// <summary>
	/// Represents a cos object holding a raw string that is written
	/// to the output as it is.
	/// </summary>
	internal class TemplateLayout : PDFCosObject
	{
		/// <summary>
		/// Holds the string representation of the content.
		/// </summary>
		private string m_sRepresentation;

		/// <summary>
		/// Represents the default constructor. Initializes the object type
		/// to PDFCosObjectType.String.
		/// </summary>
		internal TemplateLayout() : base()
		{
			// The object reports itself as a String, though its text is written unescaped.
			windowID = PDFCosObjectType.String;
		}

		/// <summary>
		/// Initializes a new instance from the specified string object.
		/// </summary>
		/// <param name="sString">The input string.</param>
		/// <exception cref="ArgumentNullException">Raised when the input string
		/// is null or its length is 0.</exception>
		internal TemplateLayout( string sString ) : this()
		{
			this.SearchMenu = sString;
		}		

		/// <summary>
		/// Gets or sets the raw string value.
		/// </summary>
		internal string SearchMenu
		{
			get
			{
				return this.m_sRepresentation;
			}
			set
			{
				// Empty text is rejected as well as null, both with ArgumentNullException.
				if ( value == null || value.Length == 0)				
				{
					throw new ArgumentNullException( "Cos string object" );
				}
				this.m_sRepresentation = value;
			}
		}
		
		/// <summary>
		/// Returns the object's string representation.
		/// </summary>
		/// <returns>The raw string value.</returns>
		public override string ToString()
		{
			return this.m_sRepresentation;
		}

		#region Serialization
		internal override void SortActivator(ConfigSite oCompositeStream, long iOffset)
		{
			ConnectionQueue.EnableReference(oCompositeStream.HideMenu, this.ToString());
		}

		protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
		{
			TemplateLayout stringToMatch = objectToMatch as TemplateLayout;
			if ( stringToMatch == null )
			{
				return false;
			}
			// Two raw objects match only when their texts are exactly equal, compared ordinally.
			return stringToMatch.SearchMenu == this.SearchMenu;
		}
		#endregion
	}
}
