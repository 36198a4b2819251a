/*
 * Wraps one PDF dictionary and exposes a few of its entries as typed properties. A static name
 * table, filled once by the static constructor, links ConfigSet values to names: RebuildToolbar's
 * getter finds a stored name's position in the table, and its setter stores the name at the given
 * position. The other properties read entries by string key with defaults and write new PDF
 * objects in their setters. RegistryAttribute stores the dictionary returned by SearchFile.
 */
using System ;

namespace GARSALIX.Applications.PDFXplorer
{
    public class             XmlFileSite
    {
        /// <summary>
        /// Name table shared by all instances; a ConfigSet value is used directly as an index into
        /// it.
        /// </summary>
        static string[]          keywordsID ;
        private PdfDictionary   windowAvailable ;
        /// <summary>
        /// New dictionaries are tagged with previousReason under dataCount.
        /// </summary>
        public XmlFileSite ()
        {
            windowAvailable = new PdfDictionary () ;
            windowAvailable[AspectSettings.dataCount] = AspectSettings.previousReason ;
        }
        internal XmlFileSite (PdfDictionary keywordsID)
        {
            windowAvailable = keywordsID ;
        }
        /// <summary>
        /// Fills the name table once, before the class is first used; only eight positions are
        /// assigned, so any other positions of the array stay null.
        /// </summary>
        static XmlFileSite ()
        {
            string[]    sNames = new string[QueueHelper.SearchFile (12996)] ;
            sNames[QueueHelper.SearchFile (13000)] = LineManager.ExtractControl (2474) ;
            sNames[QueueHelper.SearchFile (13004)] = LineManager.ExtractControl (24360) ;
            sNames[QueueHelper.SearchFile (13008)] = LineManager.ExtractControl (16753) ;
            sNames[QueueHelper.SearchFile (13012)] = LineManager.ExtractControl (2346) ;
            sNames[QueueHelper.SearchFile (13016)] = LineManager.ExtractControl (2368) ;
            sNames[QueueHelper.SearchFile (13020)] = LineManager.ExtractControl (2148) ;
            sNames[QueueHelper.SearchFile (13024)] = LineManager.ExtractControl (2121) ;
            sNames[QueueHelper.SearchFile (13028)] = LineManager.ExtractControl (24817) ;
            keywordsID = sNames ;
        }
        internal PdfDictionary      SearchFile
        {
            get
            {
                return windowAvailable ;
            }
        }

        #region Properties

        public ConfigSet             RebuildToolbar
        {
            get
            {
                // With no stored name, the result is the default from
                // QueueHelper.SearchFile(12968). A stored name is looked up with Array.IndexOf, so
                // a name missing from the table gives -1, which is cast to ConfigSet as it stands.
                ConfigSet    sh = (ConfigSet)QueueHelper.SearchFile (12968) ;
                string  name = windowAvailable.BuildEmulator (LineManager.ExtractControl (2322), null) ;
                if (name != null)
                {
                    int   i = Array.IndexOf < string > (keywordsID, name) ;
                    sh = (ConfigSet)i ;
                }
                return sh ;
            }
            set
            {
                // Values below the bound from QueueHelper.SearchFile(12972) are refused; values
                // past the end of the table reach the array indexer, which throws
                // IndexOutOfRangeException.
                if ((int)value < QueueHelper.SearchFile (12972))
                {
                    throw (new ArgumentOutOfRangeException (LineManager.ExtractControl (2519), LineManager.ExtractControl (24669))) ;
                }
                string      sName = keywordsID[(int)value] ;
                windowAvailable[AspectSettings.logDisposed] = AspectSettings.HideOutline (sName) ;
            }
        }
        public string        ToggleDialog
        {
            get
            {
                return windowAvailable.BuildEmulator (LineManager.ExtractControl (16753), null) ;
            }
            set
            {
                if (value == null || value.Length == QueueHelper.SearchFile (12976))
                {
                    throw (new ArgumentNullException (LineManager.ExtractControl (2379), LineManager.ExtractControl (24748))) ;
                }
                windowAvailable[AspectSettings.containerDisposed] = new SolutionService (value) ;
            }
        }
        public int            ToggleAssistant
        {
            get
            {
                // An absent entry reads as the default from QueueHelper.SearchFile(12984); the
                // setter stores the int as a PdfNumber holding a double.
                return windowAvailable.ToggleMemory (LineManager.ExtractControl (14653), QueueHelper.SearchFile (12984)) ;
            }
            set
            {
                windowAvailable[AspectSettings.userDataList] = new PdfNumber ((double)value) ;
            }
        }
        public bool            BuildFile
        {
            get
            {
                // Both flags are read with a default formed by comparing a QueueHelper.SearchFile
                // value with zero, and both are written back as PdfBoolean objects.
                return windowAvailable.SelectFile (LineManager.ExtractControl (24807), QueueHelper.SearchFile (12988) != 0) ;
            }
            set
            {
                windowAvailable[AspectSettings.propStoreCollection] = new PdfBoolean (value) ;
            }
        }
        public bool             DeleteDomain
        {
            get
            {
                return windowAvailable.SelectFile (LineManager.ExtractControl (24812), QueueHelper.SearchFile (12992) != 0) ;
            }
            set
            {
                windowAvailable[AspectSettings.uriID] = new PdfBoolean (value) ;
            }
        }
        #endregion // Properties
    }
}
