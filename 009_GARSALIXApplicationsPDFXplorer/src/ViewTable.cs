/*
 * Builds and wraps one kind of field as a PDF dictionary held in GenerateRegistry. The public
 * constructor fills fixed entries, derives DisconnectBitmap and calls JoinTextFile, and then sets
 * two properties on UncheckDevice entries. The internal constructor adopts an existing dictionary
 * instead. QuoteRegistry reads and writes the SortNetwork text of one entry, and SaveComponent
 * falls back to that text when its own value is empty.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System.ComponentModel.Design;
    
    
public class ViewTable : AssemblyInvoker
{
    #region Constructors/Destructors

    public ViewTable(string keywordsID) : base(keywordsID)
    {
        SaveSymbol(keywordsID);

        ToggleMenu = (WindowSet) QueueHelper.SearchFile(21541);
        GenerateRegistry[AspectSettings.logEnabled] = AspectSettings.optionsEnabled;
        GenerateRegistry[AspectSettings.cancelPosition] = new PdfNumber(QueueHelper.ToggleAssistant(21545));
        GenerateRegistry[AspectSettings.dataCount] = AspectSettings.parentColor;
        GenerateRegistry[AspectSettings.logDisposed] = AspectSettings.wrapper;
        GenerateRegistry[AspectSettings.wrapperID] = AspectSettings.filterHandle;

        double[] versionValues = new double[QueueHelper.SearchFile(21553)];
        versionValues[QueueHelper.SearchFile(21557)] = QueueHelper.ToggleAssistant(21561);
        versionValues[QueueHelper.SearchFile(21569)] = QueueHelper.ToggleAssistant(21573);
        GenerateRegistry[AspectSettings.versionInitialized] = new PdfArray(versionValues);

        GenerateRegistry[AspectSettings.previousVersion] = new PdfNumber(QueueHelper.ToggleAssistant(21581));
        GenerateRegistry[AspectSettings.currentFilter] = new SolutionService(keywordsID);

        PdfDictionary positionDepth =  new PdfDictionary();

        positionDepth[AspectSettings.managerHeader]    = AspectSettings.managerHeader;
        positionDepth[AspectSettings.firstSyncObject] = new PdfNumber(QueueHelper.ToggleAssistant(21589));

        GenerateRegistry[AspectSettings.idCollection]     = positionDepth;

        DisconnectBitmap = ConditionLayout.DeleteDomain(GenerateRegistry);
        JoinTextFile(QueueHelper.SearchFile(21597) != 0);

        // Both entry assignments come after JoinTextFile. In the default unchecked context, each
        // byte cast keeps only the low eight bits of its looked-up number.
        UncheckDevice[QueueHelper.SearchFile(21601)].SearchMemory = new FileDesigner((IconSite) QueueHelper.SearchFile(21605), QueueHelper.ToggleAssistant(21609));
        UncheckDevice[QueueHelper.SearchFile(21617)].CloseDisk = new ConditionContext(
                            (byte) QueueHelper.SearchFile(21621), (byte) QueueHelper.SearchFile(21625), (byte) QueueHelper.SearchFile(21629));
    }
    internal ViewTable(string keywordsID, PdfDictionary windowAvailable, bool firstCategory, bool lastHandler) : base(keywordsID)
    {
        ToggleMenu = (WindowSet) QueueHelper.SearchFile(21633);
        GenerateRegistry = windowAvailable;

        // When firstCategory is false, urlLength and DisconnectBitmap are not set here.
        if (firstCategory)
        {
            urlLength = keywordsID;
            DisconnectBitmap = ConditionLayout.DeleteDomain(GenerateRegistry);
        }
        JoinTextFile(lastHandler);
    }

    #endregion  // Constructors/Destructors

    
    #region Properties
    public string QuoteRegistry
    {
        get
        {   
            // The getter and the setter each look up their own index. The entry there must be a
            // StreamOptions, because as gives null otherwise and the member access throws.
            return (UncheckDevice[QueueHelper.SearchFile(21533)] as StreamOptions).SortNetwork;
        }
        set
        {
            (UncheckDevice[QueueHelper.SearchFile(21537)] as StreamOptions).SortNetwork = value;
        }
    }
    public override string SaveComponent

    {
        get
        {
            // Only an empty base value falls back to QuoteRegistry, and a null base value is
            // returned as is. For example, a base of "" and a QuoteRegistry of "abc" give "abc".
            string value = base.SaveComponent;
            if(value == "")
                value = QuoteRegistry;
            return value;
        }
        set
        {
            // Writes go only to the base value, so the fallback affects reads alone.
            base.SaveComponent = value;
        }
    }
      
    #endregion // Properties
}
}
