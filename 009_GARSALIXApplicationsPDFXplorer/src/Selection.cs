/*
 * Models a choice field whose option items sit in UncheckDevice, each with a mark (CloseAssistant)
 * and a text (FormatControl). Reads scan the items for the first marked one. Writes mark one item
 * by index or by text, or apply one mark to all items through EnableWindow. BuildDevice and
 * IncreaseForm pass an incoming text through SaveConfig while AttachProcess is temporarily
 * replaced, and BuildDevice also derives TestNetwork from the flag words of its argument.
 * TestNetwork and IncreaseDomain read and write bits of the single ExitDevice integer.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using DevExpress.XtraEditors.Repository;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    
public class Selection : AssemblyInvoker
{
    #region  Constructors/Destructors

    public Selection(string keywordsID) : base(keywordsID)
     {
        SaveSymbol(keywordsID);

        ToggleMenu=(WindowSet)QueueHelper.SearchFile(22493);
        GenerateRegistry[AspectSettings.logEnabled]=AspectSettings.optionsEnabled;
        GenerateRegistry[AspectSettings.currentFilter]=new SolutionService(keywordsID);
        GenerateRegistry[AspectSettings.propStoreCollection]=AspectSettings.messageDisposed;
        GenerateRegistry[AspectSettings.filterToken]=new PdfArray();
        GenerateRegistry[AspectSettings.cancelPosition]=new PdfNumber(
            QueueHelper.ToggleAssistant(22497));

        DisconnectBitmap=ConditionLayout.DeleteDomain(GenerateRegistry);
    }
    internal Selection(string keywordsID,PdfDictionary windowAvailable
     ,bool firstCategory,bool lastHandler) : base(keywordsID)
     {
        SaveSymbol(keywordsID);
    
        ToggleMenu=(WindowSet)QueueHelper.SearchFile(22505);
        GenerateRegistry=windowAvailable;
    
        if (firstCategory) 
        {
            urlLength=keywordsID;
            DisconnectBitmap=ConditionLayout.DeleteDomain(GenerateRegistry);
        }
        JoinTextFile(lastHandler);
    }

    #endregion // Constructors/Destructors

    #region Properties

    public bool TestNetwork
    {
        get
        {
            int keywordsID = ExitDevice;		// Get the current value
            // The masked word is compared with a second looked-up value, so the result depends on
            // both numbers, not just on whether the masked bits are non-zero.
            return(keywordsID & QueueHelper.SearchFile(22221)) == QueueHelper.SearchFile(22225);
        }
        set
        {
            int keywordsID = ExitDevice;		// Get current value
            if(value)
                keywordsID |= QueueHelper.SearchFile(22229);	// Set bit
            else
                keywordsID &= QueueHelper.SearchFile(22233);	// Clear bit
            ExitDevice = keywordsID;            // overwrite
        }
    }

    public bool IncreaseDomain
    {
        get
        {
            int keywordsID = ExitDevice;		// Get the current value
            // This uses the same masking pattern as TestNetwork but with its own looked-up values.
            // Both properties share the ExitDevice word, so each reads it fresh before changing
            // it.
            return(keywordsID & QueueHelper.SearchFile(22237)) == QueueHelper.SearchFile(22241);
        }
        set
        {
            int keywordsID = ExitDevice;		// Get current value
            if(value)
                keywordsID |= QueueHelper.SearchFile(22245);	// Set bit
            else
                keywordsID &= QueueHelper.SearchFile(22249);	// Clear bit
            ExitDevice     = keywordsID;            // overwrite
        }
    }

    public int QuoteAssembly
    {
        get
        {
            // This looked-up default is returned when no scanned item is marked, for example when
            // the list is empty.
            int keywordsID = QueueHelper.SearchFile(22253);
            for (int projectCount = QueueHelper.SearchFile(22257); 
                projectCount < UncheckDevice.Count; projectCount+= QueueHelper.SearchFile(22261))
            {
                // Every scanned entry must be a ConditionHelper, because as yields null otherwise
                // and reading CloseAssistant then throws.
                ConditionHelper generateReferences = UncheckDevice[projectCount] as ConditionHelper;
                if(generateReferences.CloseAssistant)
                {
                    keywordsID = projectCount;
                    break;
                }
            }
            return keywordsID;
        } 
        set
        {
            // Below a looked-up lower bound, the throw depends on one looked-up flag. Otherwise it
            // depends on whether value is less than UncheckDevice.Count.
            if ((value < QueueHelper.SearchFile(22265))
                ? QueueHelper.SearchFile(22273) != 0
                : (value < UncheckDevice.Count ? 1 : 0) == QueueHelper.SearchFile(22269))
                    throw new ArgumentOutOfRangeException(LineManager.ExtractControl(31505), LineManager.ExtractControl(31914));
            // One looked-up index value is a special case that applies a mark to every item
            // through EnableWindow instead of indexing the list.
            if(value == QueueHelper.SearchFile(22277))
                EnableWindow = QueueHelper.SearchFile(22281) != 0;
            else
            {
                // Only the item at value changes, and the other items keep their marks.
                ConditionHelper generateReferences = UncheckDevice[value] as ConditionHelper;
                generateReferences.CloseAssistant  = QueueHelper.SearchFile(22285) != 0;
            }
        }
    }

    internal string SaveConfig
    {
        get
        {
           // QuoteAssembly is evaluated twice, and each evaluation rescans the items. When the
           // comparison fails the getter returns null; otherwise it returns the text of the item
           // at that index.
           if((QuoteAssembly == QueueHelper.SearchFile(22289) ? 1 : 0) == QueueHelper.SearchFile(22293))
           {
             		TextFileProvider keywordsID = UncheckDevice[QuoteAssembly] as TextFileProvider;
			        return keywordsID.FormatControl;
           } 
           return null;
        }
        // Marks the first option whose text equals the value; a text that no option has leaves the
        // choice as it is.
        set
        {
            for (int projectCount = 0; projectCount < UncheckDevice.Count; projectCount++)
            {
                TextFileProvider keywordsID = UncheckDevice[projectCount] as TextFileProvider;
                // The null check skips items that are not TextFileProvider. The string ==
                // comparison is ordinal and case-sensitive, so a null value can match an item
                // whose text is null.
                if (keywordsID != null && keywordsID.FormatControl == value)
                {
                    QuoteAssembly = projectCount;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Sets the same mark on every option item at once; reads true when every item is marked.
    /// </summary>
    public bool EnableWindow
    {
        get
        {
            // The scan starts at zero, so an empty list reads as true because no item can fail the
            // test.
            for (int projectCount = 0; projectCount < UncheckDevice.Count; projectCount++)
            {
                if (!(UncheckDevice[projectCount] as ConditionHelper).CloseAssistant)
                    return false;
            }
            return true;
        }
        set
        {
		for (int projectCount = QueueHelper.SearchFile(22369); projectCount < UncheckDevice.Count; projectCount+= QueueHelper.SearchFile(22373))
		{
			ConditionHelper generateReferences = UncheckDevice[projectCount] as ConditionHelper;
			generateReferences.CloseAssistant  = value;
		}
        }
    }

    #endregion // Properties

    #region Override Function

    protected override object SortEmulator()
    {
	    // Returns the text of the first marked item, or an empty string rather than null when no
	    // item is marked.
	    for (int projectCount = QueueHelper.SearchFile(22377); projectCount < UncheckDevice.Count; projectCount+= QueueHelper.SearchFile(22381))
	    {
            ConditionHelper generateReferences = UncheckDevice[projectCount] as ConditionHelper;
		    if(generateReferences.CloseAssistant)
			    return generateReferences.FormatControl;
	    }
        return "";
    }

    protected override void PublishReference(object keywordsID)
    {
        if (keywordsID == null)
        {
           EnableWindow = QueueHelper.SearchFile(22385) != 0;
        }
	    else 
        {
            // This is an exact type test: only a boxed bool sets every item to its value, and any
            // other object is matched by its ToString text.
            if(keywordsID.GetType() == typeof(bool))
                EnableWindow = (bool)keywordsID;
            else
            {
                string propertyName = keywordsID.ToString();
                // The bulk mark goes first so that the item matched below keeps its own mark,
                // since reversing the steps would overwrite it. Only the first item with matching
                // text is changed.
                EnableWindow = QueueHelper.SearchFile(22389) != 0;
                for (int projectCount = QueueHelper.SearchFile(22393); 
                        projectCount < UncheckDevice.Count; projectCount+= QueueHelper.SearchFile(22401))
                {
                    ConditionHelper generateReferences = UncheckDevice[projectCount] as ConditionHelper;
                    if(generateReferences.FormatControl == propertyName)
                    {
                        generateReferences.CloseAssistant = QueueHelper.SearchFile(22397) != 0;
                        break;
                    }
                }
            }
        }
    }

    protected override void BatchBuildToolbar(object keywordsID)
    {
       // The outcome of comparing the argument with GenerateView is tested against a looked-up
       // value. A null argument is stored as a GroupEditor with empty text.
       if ((keywordsID == GenerateView ? 1 : 0) == QueueHelper.SearchFile(22405))
        {
				string propertyName = keywordsID != null? keywordsID.ToString(): "";
                GenerateRegistry[AspectSettings.sessionPosition] = new GroupEditor(propertyName);
        }       
    }
         	
    internal override void BuildDevice(ViewAttribute keywordsID)
    {

            // AttachProcess is saved, replaced while SaveConfig is assigned, and restored before
            // the base call, so the base method sees the caller's value.
            bool firstValues = AttachProcess;
            AttachProcess = QueueHelper.SearchFile(22409) != 0;
			if(keywordsID.IncreaseXmlFile.Length > QueueHelper.SearchFile(22413))
            {
            // How many leading characters are dropped depends on whether the text starts with a
            // looked-up string. The outer check limits this to texts longer than a looked-up
            // length.
            int prefix = keywordsID.IncreaseXmlFile.StartsWith(LineManager.ExtractControl(2002))?
					QueueHelper.SearchFile(22421): QueueHelper.SearchFile(22417);
						SaveConfig = keywordsID.IncreaseXmlFile.Substring(prefix);
            }
            AttachProcess = firstValues;
			base.BuildDevice(keywordsID);

			// TestNetwork is set after the base call, so this value is the one that remains. When
			// the first test fails, AttachView and then ExitProject are tried, and an ExitProject
			// result replaces any AttachView result.
			if((keywordsID.ListActivity == QueueHelper.RebuildToolbar(22425) ? 1 : 0) == QueueHelper.SearchFile(22433))
			{
				TestNetwork = (keywordsID.ListActivity & 
					  QueueHelper.SearchFile(22437))
					  == QueueHelper.SearchFile(22441);
			}
			else
			{
				if((keywordsID.AttachView == QueueHelper.RebuildToolbar(22445) ? 1 : 0) == QueueHelper.SearchFile(22453))
				{
					TestNetwork = (keywordsID.AttachView & 
							QueueHelper.SearchFile(22457))
							== QueueHelper.SearchFile(22461);
				}
				if((keywordsID.ExitProject == QueueHelper.RebuildToolbar(22465) ? 1 : 0) == QueueHelper.SearchFile(22473))
				{
					TestNetwork = ((keywordsID.ExitProject & 
							QueueHelper.SearchFile(22477))
						  == QueueHelper.SearchFile(22481) ? 1 : 0) == QueueHelper.SearchFile(22485);
				}
			}
    }
	
    internal override void IncreaseForm(ConfigConverter keywordsID)
    {
        // This is the same save, replace and restore of AttachProcess as in BuildDevice, around a
        // single SaveConfig assignment from the argument.
        bool firstValues = AttachProcess;
        AttachProcess    = QueueHelper.SearchFile(22489) != 0;
        SaveConfig       = keywordsID.ToggleAssistant;
        AttachProcess    = firstValues;
    }
    #endregion // Override Function
}
}
