/*
 * Supplies a built-in context menu for a ProcessToken, with four commands whose texts and images
 * can be set in the designer. The constructor subscribes to the token's cancelCount event, and
 * each time it fires ReplaceRegistry builds the menu once, then attaches or detaches it depending
 * on whether the token's OpenDatabase is set. When the menu opens, each item's Enabled state is
 * refreshed from a matching ProcessToken query. Each click forwards to one ProcessToken method.
 */
namespace GARSALIX.Applications.PDFXplorer;

using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

/// <summary>
/// ExpandableObjectConverter lets a property grid show these properties nested under the owning
/// property.
/// </summary>
[TypeConverter(typeof(ExpandableObjectConverter))]
public sealed class ProcessAttribute : Component
{

    #region Constructor
    internal ProcessAttribute(ProcessToken component) {
        progIdValues = component;
        component.cancelCount += DisposeServer;
    }
	
    private void DisposeServer(object sender, EventArgs e) {
        ReplaceRegistry();
    }
	
    /// <summary>
    /// While SolutionOptions.ShowBuilder is true this returns at once, so an attached menu is not
    /// detached either.
    /// </summary>
    private void ReplaceRegistry() {
        if (SolutionOptions.ShowBuilder) return;
			
        // The menu is built only once, so texts and images are read at that moment; changing
        // RebuildDrive, SplitImage or the others afterward does not update the existing items.
        if (keywordsToken == null) {
            ContextMenuStrip importStart = new ContextMenuStrip();				
            addressPosition = new ToolStripMenuItem(NavigateDockingPane, SplitImage, RemovePartition);	
            importStart.Items.Add(addressPosition);
            outputCache = new ToolStripMenuItem(CleanBitmap, SaveProcess, AddProject);				
            importStart.Items.Add(outputCache);
            parentValues = new ToolStripMenuItem(CloseBuilder, HideBitmap, IncreaseComponent);
            importStart.Items.Add(parentValues);
            ToolStripSeparator importHandle = new ToolStripSeparator();
            importStart.Items.Add(importHandle);
            childLock = new ToolStripMenuItem(CloneWindow, ListPartition, AddMethod);
            importStart.Items.Add(childLock);
            // Enabled states are computed on every Opening rather than once, so they follow the
            // token's current state.
            importStart.Opening += BatchBuildToolbar;								
            keywordsToken = importStart;				
        }
			
        // Removes only the menu built here, leaving any other ContextMenuStrip in place, and
        // attaches only when the token has none. Example: OpenDatabase set and ContextMenuStrip
        // null attaches this menu; OpenDatabase later null removes it again.
        if (progIdValues.OpenDatabase == null && progIdValues.ContextMenuStrip == keywordsToken) progIdValues.ContextMenuStrip = null;
        else if (progIdValues.OpenDatabase != null && progIdValues.ContextMenuStrip == null) progIdValues.ContextMenuStrip = keywordsToken;
    }
	
    /// <summary>
    /// Items map in order to DeployBitmap, ConnectSelection, GenerateEditor and, after the
    /// separator, ReplaceClient.
    /// </summary>
    private void BatchBuildToolbar(object exportOptions, System.ComponentModel.CancelEventArgs afterOutputLocalItems) {
        addressPosition.Enabled = progIdValues.DeployBitmap();
        outputCache.Enabled = progIdValues.ConnectSelection();
        parentValues.Enabled = progIdValues.GenerateEditor();
        childLock.Enabled = progIdValues.ReplaceClient();
    }
	
    /// <summary>
    /// Click handlers, each forwarding to one ProcessToken action in the same item order as the
    /// Opening handler.
    /// </summary>
    private void RemovePartition(object sender, EventArgs e) {
        progIdValues.TestServer();
    }
    private void AddProject(object sender, EventArgs e) {
        progIdValues.DeleteStub();
    }
    private void IncreaseComponent(object sender, EventArgs e) {
        progIdValues.CloneView();
    }
    private void AddMethod(object sender, EventArgs e) {
        progIdValues.DetachBookmark();
    }
    #endregion
	
    #region Variables
    private ProcessToken progIdValues;
    private string menuEditItem;
    private string variableLength = null;
    private string keywordStructsName;
    private string indentLimit;
		
    private ContextMenuStrip keywordsToken;
    private System.Windows.Forms.ToolStripMenuItem addressPosition;
    private System.Windows.Forms.ToolStripMenuItem outputCache;
    private System.Windows.Forms.ToolStripMenuItem parentValues;
    private System.Windows.Forms.ToolStripMenuItem childLock;
    private Image urlCache = null;
    private Image namesEnabled = null;
    private Image rootAddress = null;
    private Image lockInstance = null;
    #endregion
	
    #region Properties
    /// <summary>
    /// User-set texts; the first item uses UncheckLine, the second RebuildDrive, the third
    /// OrderCondition and the fourth ClearPciture.
    /// </summary>
    [Category("BuiltIn-ContextMenu"), Localizable(true)]
    [DefaultValue(null)]
    public string RebuildDrive { get { return menuEditItem; } set { menuEditItem = value; } }
    [Category("BuiltIn-ContextMenu"), Localizable(true)]
    [DefaultValue(null)]
    public string UncheckLine { get { return keywordStructsName; } set { keywordStructsName = value; } }
    [Category("BuiltIn-ContextMenu"), Localizable(true)]
    [DefaultValue(null)]
    public string OrderCondition { get { return indentLimit; } set { indentLimit = value; } }
    [Category("BuiltIn-ContextMenu"), Localizable(true)]
    [DefaultValue(null)]
    public string ClearPciture { get { return variableLength; } set { variableLength = value; } }

    #region Processed
    /// <summary>
    /// Effective item texts: each falls back to TextFileSerializer.ShowBuilder with a fixed index
    /// when its property is null or empty.
    /// </summary>
    internal string NavigateDockingPane
    {
        get { return string.IsNullOrEmpty(UncheckLine)? TextFileSerializer.ShowBuilder(1): UncheckLine; }
    }
    internal string CleanBitmap
    {
        get { return string.IsNullOrEmpty(RebuildDrive) ? TextFileSerializer.ShowBuilder(8) : RebuildDrive; }
    }
    internal string CloseBuilder
    {
        get { return string.IsNullOrEmpty(OrderCondition) ? TextFileSerializer.ShowBuilder(17) : OrderCondition; }
    }
    internal string CloneWindow
    {
        get { return string.IsNullOrEmpty(ClearPciture) ? TextFileSerializer.ShowBuilder(28) : ClearPciture; }
    }
	
    /// <summary>Menu image</summary>
    [Category("BuiltIn-ContextMenu"),
    DefaultValue(null)]
    public Image SplitImage
    {
        // SplitImage, SaveProcess, HideBitmap and ListPartition are the images of the first to
        // fourth items, passed in only when the menu is first built.
        get { return urlCache; } set { urlCache = value; }
    }	
    /// <summary>Menu image</summary>
    [Category("BuiltIn-ContextMenu"),
    DefaultValue(null)]
    public Image SaveProcess
    {
        get { return namesEnabled; } set { namesEnabled = value; }
    }
    /// <summary>Menu image</summary>
    [Category("BuiltIn-ContextMenu"),
    DefaultValue(null)]
    public Image HideBitmap
    {
        get { return rootAddress; } set { rootAddress = value; }
    }	
    /// <summary>Menu image</summary>
    [Category("BuiltIn-ContextMenu"),
    DefaultValue(null)]
    public Image ListPartition
    {
        get { return lockInstance; } set { lockInstance = value; }
    }
    #endregion
	
    #endregion
}
