/*
 * Defines an abstract base whose central routine reads an array from the current FileManager
 * context and encodes its ViewEditor entries into a stream. It hands that stream to a FormSet,
 * wrapped by the PublishSolution and QuoteCondition hooks. The context is the shared state:
 * ToggleDialog reads it through PublishImage, and the helpers that take a ViewEditor or
 * PdfDictionary swap it out, run ToggleDialog, then put the earlier context back. Every other
 * virtual member is an empty hook, so a subclass only overrides what it needs.
 */
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
  public abstract class ControlQueue
  {
    /// <summary>
    /// Backing store for PublishImage; ToggleDialog reads it, so it must be assigned before
    /// ToggleDialog runs.
    /// </summary>
    protected FileManager context;
    protected byte[] registrationToken;
    protected bool UseResource;

    /// <summary>
    ///     Initializes a new instance of ControlQueue.
    /// </summary>
    public ControlQueue()
    {
      // The buffer length comes from a QueueHelper.SearchFile lookup; the same array instance is
      // passed to every FormSet built in ToggleDialog.
      registrationToken = new byte[QueueHelper.SearchFile(2641089)];
      // Any nonzero lookup result turns the flag on; HideNode reads and writes this same field.
      UseResource       = QueueHelper.SearchFile(2641093) != 0;
    }

    /// <summary>
    /// Get and Set context.
    /// </summary>
    public FileManager PublishImage
    {
      get { return context; }
      // The setter is internal, so code outside the assembly can read the context but not replace
      // it.
      internal set { context = value; }
    }

    public bool HideNode
    {
      get { return UseResource; }
      set { UseResource = value; }
    }

    /// <summary>
    /// Order matters: PublishSolution runs first, then the stream is built from the context and
    /// handed to FormSet.JoinAction and EnableSelection, then QuoteCondition runs last.
    /// </summary>
    internal virtual void ToggleDialog()
    {
      PublishSolution();

      PdfArray referenceType = PublishImage.GenerateView[AspectSettings.timerToken] as PdfArray;
      // When the key is absent or holds something other than a PdfArray, a new PdfArray is created
      // and given the GenerateView value instead.
      if (referenceType == null)
      {
        referenceType = new PdfArray();
        referenceType.CheckDeployment(PublishImage.GenerateView);
      }
      if (referenceType != null)
      {
        FormSet formSet = new FormSet(PublishImage, this, this.registrationToken);
        formSet.AttachDirectory = PublishImage;
        BitmapEventArgs stream = new BitmapEventArgs();
        // Start and step come from lookups, and the end is the array's JoinTextFile; entries that
        // are not ViewEditor are skipped without writing anything.
        for (int nbNode = QueueHelper.SearchFile(2641065); nbNode < referenceType.JoinTextFile; nbNode += QueueHelper.SearchFile(2641073))
        {
          ViewEditor actionSet = referenceType[nbNode] as ViewEditor;
          if (actionSet != null)
          {
            // Each kept entry contributes its Enable value followed by one extra byte. For
            // example, three ViewEditor entries produce three value-plus-byte pairs in array
            // order.
            stream.ToggleMenu(actionSet.Enable);
            stream.WriteByte((byte)QueueHelper.SearchFile(2641069));
          }
        }
        // The stream is repositioned after writing, so JoinAction reads from the looked-up offset
        // rather than from the end of the data.
        stream.Position = (long)QueueHelper.SearchFile(2641077);
        // Both boolean arguments are nonzero tests on lookup results, in the same way as
        // UseResource in the constructor.
        formSet.JoinAction(
          stream, 
          QueueHelper.SearchFile(2641081) != 0, 
          QueueHelper.SearchFile(2641085) != 0
        );
        formSet.EnableSelection();
      }

      // Runs even when nothing was read from the array, because the null check above is not an
      // early return.
      QuoteCondition();
    }

    /// <summary>
    /// Runs ToggleDialog with a RegistryType built from actionSet as context, then restores the
    /// previous context, so the caller's PublishImage is unchanged afterwards.
    /// </summary>
    internal void DeleteIcon(ViewEditor actionSet)
    {
      FileManager uriWindow = PublishImage;
      PublishImage = new RegistryType(actionSet);
      ToggleDialog();
      PublishImage = uriWindow;
    }

    /// <summary>
    /// Only a MemorySite result leads to a run, with its DeleteDomain as context; any other result,
    /// including null, makes the call do nothing.
    /// </summary>
    internal void FormatRegistry(PdfDictionary systemInvoker)
    {
      MemorySite memorySite = MenuItemAttribute.ToggleDialog(systemInvoker) as MemorySite;
      if (memorySite != null)
      {
        FileManager lastModule = PublishImage;
        PublishImage = memorySite.DeleteDomain;
        ToggleDialog();
        PublishImage = lastModule;
      }
    }

    /// <summary>
    /// Empty by default; a subclass overrides this and the hooks below to react to the calls that
    /// reach it.
    /// </summary>
    public virtual void ToggleAssistant()
    {
    }

    public virtual void BuildFile()
    {
    }

    public virtual void DeleteDomain()
    {
    }

    public virtual void DeployEditor()
    {

    }

    public virtual void LoadOutline()
    {
    }


    public virtual void ToggleBitmap()
    {
    }

    public virtual void IncreaseXmlFile()
    {
    }

    public virtual void OpenNetwork()
    {
    }

    public virtual void ListActivity()
    {
    }

    /// <summary>
    /// AspectLayout-taking hooks; each default does nothing with its argument.
    /// </summary>
    public virtual void AttachView(AspectLayout actionSet)
    {
    }

    public virtual void ExitProject(AspectLayout actionSet)
    {
    }

    public virtual void CheckBookmark(AspectLayout actionSet)
    {
    }	
    public virtual void ResolvePane(AspectLayout actionSet)
    {
    }
    public virtual void OpenOutline(AspectLayout actionSet)
    {
    }
    public virtual void JoinStub(AspectLayout actionSet)
    {
    }
    public virtual void FormatTextFile(AspectLayout actionSet)
    {
    }

    public virtual void DisableOutline(AspectLayout actionSet)
    {
    }

    public virtual void SortEmulator(AspectLayout actionSet)
    {
    }

    public virtual void PublishReference(AspectLayout actionSet)
    {
    }

    public virtual void BatchBuildToolbar(AspectLayout actionSet)
    {
    }

    public virtual void BuildDevice(AspectLayout actionSet)
    {
    }

    /// <summary>
    /// Geometry-style hooks receive raw doubles, and the base versions ignore every value.
    /// </summary>
    public virtual void IncreaseForm(double x, double y, double width, double height, double cellWidth, double cellHeight)
    {
    }

    public virtual void SaveComponent(double x, double y, double width, double height)
    {
    }

    public virtual void NavigateAssembly(double x, double y, double width, double height)
    {
    }

    public virtual void UncheckTextFile(double x, double y, double width, double height, double cellWidth, double cellHeight)
    {
    }

    public virtual void AllocateNode(double x, double y)
    {
    }

    public virtual void EnableWindow(double x, double y, double width, double height, double cellWidth, double cellHeight)
    {
    }

    public virtual void SearchLine(double width)
    {
    }

    public virtual void SelectResource(double width)
    {
    }

    public virtual void GenerateRegistry(double keyPressed, double x, double y)
    {
    }

    public virtual void DisconnectBitmap(double keyUnressed, double x, double y)
    {
    }

    public virtual void CheckDialog(double character, double x, double y, double wheel)
    {
    }

    public virtual void ExitDevice(double x, double y, double width, double height)
    {
    }

    public virtual void DeleteEditor(double fileDate)
    {
    }

    public virtual void CopyProcess(int storeProfile)
    {
    }


    public virtual void DisableAddin(int customizationMode)
    {
    }

    public virtual void UncheckDevice(double x)
    {
    }

    public virtual void ToggleMenu(double x)
    {
    }

    public virtual void LoadConnection(double[] x, double y)
    {
    }

    public virtual void OpenStream(double x, double y)
    {
    }

    public virtual void GenerateView(double x, double y)
    {
    }

    public virtual void AllocateTemplate(double x, double y, double width, double height) { }

    public virtual void ReplaceFunction(double x) { }

    public virtual void AttachProcess(double x) {}

    public virtual void JoinEmulator(double x) {}

    public virtual void NavigateTextFile(double x) {}

    public virtual void AllocateView(double x) {}

    public virtual void RegisterConfig(int x) { }

    public virtual void ExitTemplate(double x, double y) { }

    public virtual void EditMenu(double x, double y) { }

    public virtual void NavigateStub(double x, double y, double width, double height, double cellWidth, double cellHeight) { }

    /// <summary>
    /// GroupEditor-based hooks follow; like the rest, the base versions do nothing.
    /// </summary>
    public virtual void SaveSymbol(GroupEditor actionSet, double priority, PdfDictionary severity) { }

    public virtual void JoinTextFile(SolutionService actionSet, PageTextToken pluginToken) {}

    public virtual void FindDialog(PdfArray actionSet, PageTextToken pluginToken) { }

    public virtual void CheckDeployment(SolutionService actionSet, PageTextToken pluginToken) { }

    public virtual void ChangeResource(SolutionService actionSet, double x, double y, PageTextToken pluginToken) { }

    public virtual void TestCondition(double[] x) { }

    public virtual void SearchNode(double[] x) { }

    public virtual void DisposeDockingPane(double[] x, GroupEditor y) { }

    public virtual void ExitIcon(double[] x, GroupEditor y) { }

    public virtual void ConnectAction(GroupEditor actionSet, BitmapInvoker eventArguments) { }

    public virtual void QuoteAssembly(GroupEditor actionSet, BitmapInvoker eventArguments) { }

    public virtual void OrderTreeNode(GroupEditor actionSet, PdfDictionary systemInvoker) { }

    public virtual void SplitActivator(GroupEditor actionSet, PdfDictionary systemInvoker) { }

    public virtual void SaveConfig(GroupEditor actionSet) { }

    public virtual void AttachToolbox(GroupEditor actionSet, PdfDictionary systemInvoker) { }

    public virtual void QuoteRegistry(GroupEditor actionSet) { }

    public virtual void TestNetwork(GroupEditor actionSet, PdfDictionary systemInvoker) { }

    public virtual void IncreaseDomain(GroupEditor actionSet) { }

    public virtual void EditPage(GroupEditor actionSet, ViewEditor x, ActionSet severity) { }

    public virtual void SaveConnection(GroupEditor actionSet, ViewEditor x) { }

    public virtual void ClearDomain(PdfDictionary systemInvoker, ActionSet x) { }

    /// <summary>
    /// Called at the very start of ToggleDialog, before the context's array is looked up.
    /// </summary>
    public virtual void PublishSolution() { }

    /// <summary>
    /// Called at the very end of ToggleDialog, after FormSet.EnableSelection when the array was
    /// processed.
    /// </summary>
    public virtual void QuoteCondition() { }
  }
}
