/*
 * Builds and wraps one kind of field as a PDF dictionary held in GenerateRegistry. The public
 * constructor fills a fresh dictionary with fixed entries, a numeric array, a number and a nested
 * dictionary, then derives DisconnectBitmap from it and calls JoinTextFile. The internal
 * constructor adopts an existing dictionary instead. EditPage and SaveConnection each keep a
 * backing field and a dictionary entry in step, and EditPage also has UncheckTextFile refresh a
 * child entry after every change.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.Windows.Forms;

    using System.ComponentModel.Design;
    using System.Drawing.Design;
    
    using System.Xml.Serialization;

public class ContextProvider : AssemblyInvoker
{

    private ResourceEditor nodeInitialized;
    private RegistryInvoker firstValues;
    #region Constructors/Destructors
    public ContextProvider(string keywordsID) : base(keywordsID)
    {
        SaveSymbol(keywordsID);

        ToggleMenu = (WindowSet) QueueHelper.SearchFile(22777);
        GenerateRegistry[AspectSettings.logEnabled]     = AspectSettings.parentTimer;
        GenerateRegistry[AspectSettings.currentFilter]    = new SolutionService(keywordsID);
        GenerateRegistry[AspectSettings.dataCount] = AspectSettings.parentColor;
        GenerateRegistry[AspectSettings.logDisposed]  = AspectSettings.wrapper;

        // The array length and the slots written are both looked up, so any slot the two writes
        // miss keeps the default 0.0.
        double[] versionValues = new double[QueueHelper.SearchFile(22781)];
        versionValues[QueueHelper.SearchFile(22785)] = QueueHelper.ToggleAssistant(22789);
        versionValues[QueueHelper.SearchFile(22797)] = QueueHelper.ToggleAssistant(22801);
        GenerateRegistry[AspectSettings.versionInitialized] = 
            new PdfArray(versionValues);

        GenerateRegistry[AspectSettings.previousVersion] =
                    new PdfNumber(QueueHelper.ToggleAssistant(22809));

        PdfDictionary positionDepth =  new PdfDictionary();

        positionDepth[AspectSettings.managerHeader]    = AspectSettings.managerHeader;
        positionDepth[AspectSettings.firstSyncObject] = new PdfNumber(QueueHelper.ToggleAssistant(22817));

        GenerateRegistry[AspectSettings.idCollection]     = positionDepth;

        // This runs after all the entries above are written, so whatever DeleteDomain reads from
        // GenerateRegistry already includes them.
        DisconnectBitmap = ConditionLayout.DeleteDomain(GenerateRegistry);
        JoinTextFile(QueueHelper.SearchFile(22825) != 0);
     }

    /// <summary>
    /// Wraps an existing field dictionary, as the other field kinds' constructors do.
    /// </summary>
    internal ContextProvider(string keywordsID, PdfDictionary windowAvailable, bool firstCategory, bool lastHandler) : base(keywordsID)
    {
        ToggleMenu = (WindowSet) QueueHelper.SearchFile(22777);
        GenerateRegistry = windowAvailable;
        // urlLength and DisconnectBitmap are set only when firstCategory is true; otherwise this
        // constructor leaves both untouched.
        if (firstCategory)
        {
            urlLength = keywordsID;
            DisconnectBitmap = ConditionLayout.DeleteDomain(GenerateRegistry);
        }
        JoinTextFile(lastHandler);
    }
    #endregion // Constructors/Destructors

    #region Custom Events
        public ResourceEditor EditPage
    {
        get
        {
            return nodeInitialized;
        }
        set
        {
            // The field is stored before the refresh because UncheckTextFile tests nodeInitialized
            // to choose between clearing and formatting.
            nodeInitialized = value;
            if (nodeInitialized == null)
    			GenerateRegistry[AspectSettings.propStoreCollection] = null;
            else
    			GenerateRegistry[AspectSettings.propStoreCollection] = nodeInitialized.DeployEditor;
		    UncheckTextFile();
        }
    }
    public RegistryInvoker SaveConnection
    {
        get
        {
            return firstValues;
        }
        set
        {
            // Unlike EditPage, this setter only mirrors the value into the dictionary and triggers
            // no refresh.
            firstValues = value;
            if (firstValues == null)
                GenerateRegistry[AspectSettings.syncObjectMap] = null;
            else 
    			GenerateRegistry[AspectSettings.syncObjectMap] = firstValues.ExtractControl;
        }
    }

    protected internal override void UncheckTextFile()
    {
        // The looked-up entry must be a SymbolTree, because as gives null for anything else and
        // the next member access then throws a NullReferenceException.
        SymbolTree generateReferences = UncheckDevice[QueueHelper.SearchFile(22769)] as SymbolTree;
        if(nodeInitialized == null)
            generateReferences.RemoveFile = null;
        else
            generateReferences.FormatRegistry(QueueHelper.SearchFile(22773) != 0);
    }
     #endregion // Custom Events
}
}
