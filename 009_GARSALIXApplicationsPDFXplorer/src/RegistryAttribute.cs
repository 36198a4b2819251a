/*
 * Presents a PDF dictionary as a name-keyed collection of XmlFileSite entries. Each entry is held
 * twice, as the XmlFileSite object in windowAvailable and as its underlying dictionary
 * (XmlFileSite.SearchFile) in keywordsID, and the indexer setter updates both together. Names
 * given to the indexer become stored keys by putting a fixed prefix in front of the result of
 * ToolboxSettings.ToggleAssistant, and ToggleDialog maps the stored keys back through
 * ToolboxSettings.BuildFile.
 */
using System ;
using System.Collections.Generic ;

namespace GARSALIX.Applications.PDFXplorer
{
    public class         RegistryAttribute
    {
        #region Members

        PdfDictionary                           keywordsID ;
        Dictionary < string, XmlFileSite >          windowAvailable ;
        #endregion // Members

        #region Initialization
        public RegistryAttribute ()
        {
            keywordsID = new PdfDictionary () ;
            keywordsID[AspectSettings.dataCount] = AspectSettings.variableHeader ;
            windowAvailable = new Dictionary < string, XmlFileSite >() ;
        }
        /// <summary>
        /// Wraps an existing dictionary, creating an XmlFileSite for each entry whose value is a
        /// dictionary and keeping it under that entry's name as it stands; entries of other types
        /// get no wrapper.
        /// </summary>
        internal RegistryAttribute (PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID ;
            windowAvailable = new Dictionary < string, XmlFileSite >() ;

            string[]    aNames = keywordsID.HideNode ;
            foreach (string name in aNames)
            {
                PdfDictionary    eventID = keywordsID[name] as PdfDictionary ;
                if (eventID != null)
                {
                    XmlFileSite   obj = new XmlFileSite (eventID) ;
                    windowAvailable[name] = obj ;
                }
            }
        }
        #endregion // Initialization

        #region Properties
        internal PdfDictionary       SearchFile
        {
            get
            {
                return keywordsID ;
            }
        }
        #endregion // Properties
        
        #region Methods
        [System.Runtime.CompilerServices.IndexerName ("RebuildToolbar")]
        public XmlFileSite        this [string keywordsID]
        {
            get
            {
                // Null, or a key whose length equals QueueHelper.SearchFile(13032), is refused.
                // Otherwise the name is converted to its stored form, and an unknown name returns
                // null rather than throwing.
                if (keywordsID == null || keywordsID.Length == QueueHelper.SearchFile (13032))
                {
                    throw (new ArgumentNullException (LineManager.ExtractControl (24828), LineManager.ExtractControl (24835))) ;
                }
                keywordsID = LineManager.ExtractControl (2002) + ToolboxSettings.ToggleAssistant (keywordsID) ;
                if (windowAvailable.ContainsKey (keywordsID))
                {
                    return windowAvailable[keywordsID] ;
                }
                return null ;
            }
            set
            {
                if (keywordsID == null || keywordsID.Length == QueueHelper.SearchFile (13040))
                {
                    throw (new ArgumentNullException (LineManager.ExtractControl (24828), LineManager.ExtractControl (24835))) ;
                }
                // One reserved name, from LineManager.ExtractControl(2519), cannot be set and
                // throws ArgumentException; this check runs on the name before it is converted.
                if (keywordsID == LineManager.ExtractControl (2519))
                {
                    throw (new ArgumentException (LineManager.ExtractControl (24828), LineManager.ExtractControl (24892))) ;
                }
                keywordsID = LineManager.ExtractControl (2002) + ToolboxSettings.ToggleAssistant (keywordsID) ;
                // A non-null value is written into both the PDF dictionary and the cache. Null
                // removes the key from the cache if present, and in every case asks the PDF
                // dictionary to drop it through ExitIcon.
                if (value != null)
                {
                    this.keywordsID[keywordsID] = value.SearchFile ;
                    windowAvailable[keywordsID] = value ;
                }
                else
                {
                    if (windowAvailable.ContainsKey (keywordsID))
                    {
                        bool    ok = windowAvailable.Remove (keywordsID) ;
                    }
                    this.keywordsID.ExitIcon (keywordsID) ;
                }
            }
        }
        /// <summary>
        /// Builds a new array on every read from the cache keys, in the Dictionary's enumeration
        /// order. Each key loses its leading characters, as many as QueueHelper.SearchFile(13056),
        /// and passes through ToolboxSettings.BuildFile. Entries held only in the PDF dictionary
        /// and not in the cache are not listed.
        /// </summary>
        public string[]        ToggleDialog
        {
            get
            {
                string[]   sNames = new string[windowAvailable.Count] ;
                windowAvailable.Keys.CopyTo (sNames, QueueHelper.SearchFile (13048)) ;
                for (int  i = QueueHelper.SearchFile (13052) ; i < sNames.Length ; i += QueueHelper.SearchFile (13060))
                {
                    sNames[i] = ToolboxSettings.BuildFile (sNames[i].Substring (QueueHelper.SearchFile (13056))) ;
                }
                return sNames ;
            }
        }
        #endregion // Methods
    }
}
