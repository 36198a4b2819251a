/*
 * Runs the main explorer window. IncreaseDomain parses a file into a DatabaseQueue held in
 * firstCategory, then fills an object tree (activeLog), a page tree (queryDisposed) and a grid
 * (pathDisposed). Selecting something in those controls opens a tab in lineCache. Tree children
 * are created only when a node is first expanded. Each object-tree node's Tag is either the
 * document or a ConfigSettings that pairs an object with the dictionary or array containing it,
 * and the context-menu handlers use that pairing to edit the document and relabel nodes. Four
 * BaseDocument fields hold opened tabs until FreeBitmap clears them on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;

namespace GARSALIX.Applications.PDFXplorer
{
  public partial class ViewLayout : XtraForm
  {
    /// <summary>
    /// Node on which the page tree's context menu was last opened. ConnectMethod sets it and
    /// LoadGroup reads it when that menu's item is clicked, so it is only meaningful after a menu
    /// has been shown.
    /// </summary>
    private TreeListNode keywordsID;
    /// <summary>
    /// Path of the current file. The constructor, ClearDomain and Save As write it; DeleteIcon,
    /// Save and the PageContext dialogs read it. ClearDomain stores the path before loading, so the
    /// field still changes when the load fails.
    /// </summary>
    private string windowAvailable = null;
    /// <summary>
    /// The parsed document, replaced only when GenerateRegistry returns in IncreaseDomain. It stays
    /// null until a load succeeds, so the handlers that dereference it assume a file has already
    /// been opened.
    /// </summary>
    private DatabaseQueue firstCategory;

    /// <summary>
    /// Tab hosting the StoreEditor that shows the focused object. Detach and OpenVector create it
    /// on first use and reuse it afterwards; FreeBitmap sets it back to null when the tab closes,
    /// so the next focus change builds a fresh one.
    /// </summary>
    private BaseDocument lastHandler = null;
    /// <summary>
    /// Tab hosting the DatabaseStream viewer. RemoveFile creates it lazily and FreeBitmap clears it
    /// on close.
    /// </summary>
    private BaseDocument previousLock = null;
    /// <summary>
    /// Tab hosting the ProjectSet page viewer. ReplaceFile creates it; IncreaseDomain removes and
    /// disposes it before each load; FormatRegistry calls into it while the form closes.
    /// </summary>
    private BaseDocument uriSet = null;
    /// <summary>
    /// Tab most recently created by InsertPath for a rendered page. Only FreeBitmap resets it;
    /// InsertPath looks for existing page tabs through lineCache.Documents, not through this field.
    /// </summary>
    private BaseDocument urlCollection = null;

    /// <summary>
    /// FunctionEditor objects that SplitActivator creates for leaf-value nodes. ClearDomain
    /// disposes and empties the list before loading another file, so each entry lives only as long
    /// as the tree that produced it.
    /// </summary>
    private List<FunctionEditor> urlLength;

    /// <summary>
    /// Controls are built first by AllocateCondition so that fields such as activeLog exist before
    /// anything else runs. The file itself is not opened here: DeleteIcon opens it when the form is
    /// first shown.
    /// </summary>
    public ViewLayout(string fileName)
    {
      AllocateCondition();
      urlLength = new List<FunctionEditor>();
      windowAvailable = fileName;
    }

    /// <summary>
    /// Gives other code the form's image collection. The same collection is passed to every value
    /// dialog created in the context-menu handlers below.
    /// </summary>
    internal DevExpress.Utils.SharedImageCollection ChangeResource
    {
      get { return logCount; }
    }

    /// <summary>
    /// Gives other code access to the object tree, e.g. to call AttachToolbox or TestNetwork on its
    /// nodes.
    /// </summary>
    internal TreeList TestCondition
    {
      get { return activeLog; }
    }

    /// <summary>
    /// Replaces the whole object tree with one root node whose Tag is the document itself.
    /// EnableSelection recognises the root by that Tag type when it fills the first level. When
    /// HasChildren is set, the tree shows an expander before any child exists, which is what makes
    /// lazy loading possible.
    /// </summary>
    private void DisposeDockingPane(DatabaseQueue document, string fileName)
    {
      activeLog.Nodes.Clear();
      TreeListNode node = activeLog.AppendNode(new object[] { fileName }, (TreeListNode)null, document);
      node.StateImageIndex = QueueHelper.SearchFile(2659527);
      node.HasChildren = QueueHelper.SearchFile(2659531) != 0;
    }

    /// <summary>
    /// Resets the page tree to one root labelled with the file name (directory removed) followed by
    /// LoadConnection between two fixed strings. A further suffix is added when LoadConnection
    /// exceeds a threshold value. The root's Tag is the document, which ResolvePackage needs in
    /// order to list pages.
    /// </summary>
    private void ExitIcon(DatabaseQueue document, string fileName)
    {
      queryDisposed.Nodes.Clear();
      string text = Path.GetFileName(fileName) + LineManager.ExtractControl(656621) + document.LoadConnection.ToString() + LineManager.ExtractControl(656626);
      if (document.LoadConnection > QueueHelper.SearchFile(2659535))
      {
        text += LineManager.ExtractControl(351694);
      }
      TreeListNode node = queryDisposed.AppendNode(new object[] { text }, (TreeListNode)null, document);
      node.StateImageIndex = QueueHelper.SearchFile(2659547);
      node.HasChildren = QueueHelper.SearchFile(2659551) != 0;
    }

    /// <summary>
    /// Binds the grid to the document's DisableAddin collection. HideNode repeats this binding
    /// after a save so the grid picks up the rewritten data.
    /// </summary>
    private void ConnectAction(DatabaseQueue document, string fileName)
    {
      pathDisposed.DataSource = document.DisableAddin;
    }

    /// <summary>
    /// Creates the children of a non-root object-tree node the first time it is expanded. If the
    /// node's object is a ReferenceManager, an extra node carrying that dictionary with a null
    /// owner is inserted first, and all entries go under it. settings.Type then selects how child
    /// labels are prefixed, and Data.Kind selects array or dictionary enumeration.
    /// </summary>
    private void QuoteAssembly(TreeListNode node)
    {
      ConfigSettings settings = node.Tag as ConfigSettings;
      ReferenceManager dictionary = settings.Data as ReferenceManager;
      if (dictionary != null)
      {
        string text = string.Format(LineManager.ExtractControl(656637), dictionary.ProcessActivity, dictionary.CheckContext);
        // node is reassigned here, so every OrderTreeNode call below adds children under the new
        // intermediate node, not under the node that was expanded.
        node = node.TreeList.AppendNode(new object[] { text }, node, new MenuItemLayout(null, dictionary, null));
        node.HasChildren = QueueHelper.SearchFile(2659563) != 0;
        node.StateImageIndex = QueueHelper.SearchFile(2659567);
      }

      // One Type code takes the label prefix from the node's current display text; the other takes
      // it from the MenuItemLayout key. Any other code adds no entries at all.
      char type = settings.Type;
      if (type == QueueHelper.SearchFile(2659571))
      {
        if ((int)settings.Data.Kind == QueueHelper.SearchFile(2659599))
        {
          // The prefix is the visible label cut just before its first occurrence of a marker
          // string, minus an offset. The label must contain that marker for Substring to get a
          // valid length.
          string prefix = node.GetDisplayText((object)handlerEnabled);
          int position = prefix.IndexOf(LineManager.ExtractControl(347636));
          prefix = prefix.Substring(QueueHelper.SearchFile(2659603), position - QueueHelper.SearchFile(2659607));
          // Array elements become ClientList nodes that remember their array and position. Each
          // label is the prefix plus the element index in a fixed format, so element i of a
          // "Kids"-style label reads as prefix plus i.
          PdfArray array = settings.Data as PdfArray;
          for (int i = QueueHelper.SearchFile(2659611); i < array.JoinTextFile; i += QueueHelper.SearchFile(2659615))
          {
            string text = prefix + string.Format(LineManager.ExtractControl(656660), i);
            OrderTreeNode(node, text, new ClientList(array, array[i], i));
          }
        }
        else
        {
          PdfDictionary list = settings.Data as PdfDictionary;
          // HideNode supplies the dictionary's key strings. The raw string is shown as the label,
          // while AspectSettings.HideOutline converts it into the key object stored in the
          // MenuItemLayout that later edit and delete handlers use.
          string[] keys = list.HideNode;
          for (int i = QueueHelper.SearchFile(2659619); i < keys.Length; i += QueueHelper.SearchFile(2659623))
          {
            string key = keys[i];
            OrderTreeNode(node, key, new MenuItemLayout(list, list[key], AspectSettings.HideOutline(key)));
          }
        }
      }
      else if (type == QueueHelper.SearchFile(2659575))
      {
        // A hard cast: this branch relies on this Type code being carried only by MenuItemLayout
        // instances, whose Key gives the prefix for array element labels.
        MenuItemLayout item = (MenuItemLayout)settings;
        if ((int)settings.Data.Kind == QueueHelper.SearchFile(2659579))
        {
          string prefix = item.Key.ToString();
          PdfArray array = settings.Data as PdfArray;
          for (int i = QueueHelper.SearchFile(2659583); i < array.JoinTextFile; i += QueueHelper.SearchFile(2659587))
          {
            string text = prefix + string.Format(LineManager.ExtractControl(656660), i);
            OrderTreeNode(node, text, new ClientList(array, array[i], i));
          }
        }
        else
        {
          PdfDictionary list = settings.Data as PdfDictionary;
          string[] keys = list.HideNode;
          for (int i = QueueHelper.SearchFile(2659591); i < keys.Length; i += QueueHelper.SearchFile(2659595))
          {
            string key = keys[i];
            OrderTreeNode(node, key, new MenuItemLayout(list, list[key], AspectSettings.HideOutline(key)));
          }
        }
      }

      // Only the intermediate node created at the top has its Expanded state set, and this happens
      // after its children exist so that opening it does not trigger another load.
      if (dictionary != null)
      {
        node.Expanded = QueueHelper.SearchFile(2659627) != 0;
      }
    }

    /// <summary>
    /// Convenience overload used when a child is simply appended. It passes a default index taken
    /// from QueueHelper, and the four-argument version compares that against its own sentinel to
    /// decide whether to reposition the node.
    /// </summary>
    private void OrderTreeNode(TreeListNode parent, string text, ConfigSettings settings)
    {
      OrderTreeNode(parent, text, settings, QueueHelper.SearchFile(2659631));
    }

    /// <summary>
    /// Label is stored on the settings before the node is created; PublishImage later rebuilds
    /// dictionary labels from it after a save. The node is appended under parent, moved with
    /// SetNodeIndex only when index differs from the sentinel, and then SplitActivator sets its
    /// final text, icon and expander.
    /// </summary>
    private void OrderTreeNode(TreeListNode parent, string text, ConfigSettings settings, int index)
    {
      if (settings != null)
      {
        settings.Label = text;
      }
      TreeListNode node = parent.TreeList.AppendNode(new object[] { text }, parent, settings);
      // ProcessActivity and UnregisterTemplate pass a real position here so that an inserted array
      // element appears at the same place in the tree as in the array.
      if (index != QueueHelper.SearchFile(2659643))
      {
        activeLog.SetNodeIndex(node, index);
      }
      SplitActivator(node, text, settings);
    }

    /// <summary>
    /// Finishes a node from its object's Kind. The passed text is the base name, and each case
    /// appends a type-specific suffix and picks an icon. Kind is shifted by a QueueHelper offset so
    /// that cases 0 to 8 cover the handled kinds. A kind matching no case, including 7, keeps the
    /// default text, icon and expander flag set at the top.
    /// </summary>
    private void SplitActivator(TreeListNode node, string text, ConfigSettings settings)
    {
      bool hasChildren = QueueHelper.SearchFile(2659651) != 0;
      int imageIndex = QueueHelper.SearchFile(2659655);
      switch ((int)settings.Data.Kind - QueueHelper.SearchFile(2659659))
      {
        // Dictionary-like objects get their ProcessActivity and CheckContext numbers appended and
        // become expandable.
        case 0:
          ReferenceManager dictionary = settings.Data as ReferenceManager;
          text += string.Format(LineManager.ExtractControl(656684), dictionary.ProcessActivity, dictionary.CheckContext);
          hasChildren = QueueHelper.SearchFile(2659671) != 0;
          imageIndex = QueueHelper.SearchFile(2659675);
          break;
        // This kind gets a fixed suffix and its own expander setting, without reading any value
        // from the object.
        case 1:
          text += LineManager.ExtractControl(656705);
          hasChildren = QueueHelper.SearchFile(2659679) != 0;
          imageIndex = QueueHelper.SearchFile(2659683);
          break;
        // Arrays show their element count, read from JoinTextFile, so the label changes whenever
        // elements are inserted or removed.
        case 2:
          int count = (settings.Data as PdfArray).JoinTextFile;
          text += string.Format(LineManager.ExtractControl(656671), count);
          hasChildren = QueueHelper.SearchFile(2659663) != 0;
          imageIndex = QueueHelper.SearchFile(2659667);
          break;
        // Leaf values register a FunctionEditor that captures the node and the base text before
        // the value is appended. Cases 3, 5 and 6 use the same separator string that SaveConfig,
        // BuildEmulator and the delete handlers search for to cut the name back out of a label.
        case 3:
          urlLength.Add(new FunctionEditor(settings.Data, node, text));
          text = text + LineManager.ExtractControl(1317) + settings.Data.ToString();
          imageIndex = QueueHelper.SearchFile(2659699);
          break;
        // This case places the value between two other strings rather than after the common
        // separator, so label parsing that looks for the separator does not find it in these
        // labels.
        case 4:
          urlLength.Add(new FunctionEditor(settings.Data, node, text));
          text = text + LineManager.ExtractControl(656718) + settings.Data.ToString() + LineManager.ExtractControl(350156);
          imageIndex = QueueHelper.SearchFile(2659703);
          break;
        case 5:
          urlLength.Add(new FunctionEditor(settings.Data, node, text));
          text = text + LineManager.ExtractControl(1317) + settings.Data.ToString();
          imageIndex = QueueHelper.SearchFile(2659691);
          break;
        case 6:
          urlLength.Add(new FunctionEditor(settings.Data, node, text));
          text = text + LineManager.ExtractControl(1317) + settings.Data.ToString();
          imageIndex = QueueHelper.SearchFile(2659687);
          break;
        // This kind is shown with the common separator and its value but gets no FunctionEditor,
        // so ClearDomain has nothing to dispose for it.
        case 8:
          text = text + LineManager.ExtractControl(1317) + settings.Data.ToString();
          imageIndex = QueueHelper.SearchFile(2659695);
          break;
      }
      // The text goes into the column chosen by QueueHelper; the icon and expander flag are
      // applied after it.
      node.SetValue((object)QueueHelper.SearchFile(2659707), text);
      node.StateImageIndex = imageIndex;
      node.HasChildren = hasChildren;
    }

    /// <summary>
    /// Relabels an array node and all of its children after an insertion. The array's label is cut
    /// at the common separator to recover its base name, then rebuilt with the current element
    /// count. Each child is passed through SplitActivator again with base name plus its current
    /// position, so indices shown in the tree follow tree order. For example, after inserting at
    /// position 1, the old element 1 is relabelled with index 2.
    /// </summary>
    private void SaveConfig(TreeListNode node)
    {
      string text = node.GetDisplayText((object)QueueHelper.SearchFile(2659711));
      int position = text.IndexOf(LineManager.ExtractControl(1317));
      // IndexOf returns -1 when the separator is missing, so the comparison value decides whether
      // the whole label is kept as the base name.
      if (position != QueueHelper.SearchFile(2659715))
      {
        text = text.Substring(QueueHelper.SearchFile(2659723), position);
      }
      PdfArray array = (node.Tag as ConfigSettings).Data as PdfArray;
      node.SetValue((object)QueueHelper.SearchFile(2659727), text + string.Format(LineManager.ExtractControl(656671), array.JoinTextFile));
      for (int i = QueueHelper.SearchFile(2659731); i < node.Nodes.Count; i += QueueHelper.SearchFile(2659735))
      {
        SplitActivator(node.Nodes[i], text + string.Format(LineManager.ExtractControl(656660), i), node.Nodes[i].Tag as ConfigSettings);
      }
    }

    /// <summary>
    /// Follows a path of labels down the object tree from node. It expands the node and may step
    /// into its single child. It then looks for a child whose label starts with a fixed string,
    /// then one starting with firstName, then one starting with secondName. Nodes whose
    /// ConfigSettings has a null Owner are the container nodes QuoteAssembly inserts, so the walk
    /// steps through them into their child. The deepest node reached is returned; if the
    /// fixed-prefix child is missing, that is node or its single child.
    /// </summary>
    internal TreeListNode AttachToolbox(TreeListNode node, string firstName, string secondName)
    {
      // Opening a node with Expanded raises BeforeExpand, which lets EnableSelection create the
      // children before the loops below search node.Nodes.
      node.Expanded = QueueHelper.SearchFile(2659739) != 0;
      if (node.Nodes.Count == QueueHelper.SearchFile(2659743))
      {
        node = node.Nodes[QueueHelper.SearchFile(2659747)];
        node.Expanded = QueueHelper.SearchFile(2659751) != 0;
      }
      TreeListNode result = node;
      TreeListNode found = null;
      for (int i = QueueHelper.SearchFile(2659755); i < node.Nodes.Count; i += QueueHelper.SearchFile(2659759))
      {
        if (node.Nodes[i].GetDisplayText((object)handlerEnabled).StartsWith(LineManager.ExtractControl(496630)))
        {
          found = node.Nodes[i];
          break;
        }
      }
      if (found != null)
      {
        found.Expanded = QueueHelper.SearchFile(2659763) != 0;
        // A null Owner marks a container node whose entries sit one level lower, so the search
        // moves into that child before comparing labels.
        if ((found.Tag as ConfigSettings).Owner == null)
        {
          found = found.Nodes[QueueHelper.SearchFile(2659767)];
        }
        result = found;
        bool matched = QueueHelper.SearchFile(2659771) != 0;
        for (int i = QueueHelper.SearchFile(2659775); i < found.Nodes.Count; i += QueueHelper.SearchFile(2659783))
        {
          if (found.Nodes[i].GetDisplayText((object)handlerEnabled).StartsWith(firstName))
          {
            found = found.Nodes[i];
            matched = QueueHelper.SearchFile(2659779) != 0;
            break;
          }
        }
        // If no child matched firstName, result stays at the fixed-prefix node, so callers get the
        // nearest level that was found.
        if (matched)
        {
          found.Expanded = QueueHelper.SearchFile(2659787) != 0;
          if ((found.Tag as ConfigSettings).Owner == null)
          {
            found = found.Nodes[QueueHelper.SearchFile(2659791)];
          }
          for (int i = QueueHelper.SearchFile(2659795); i < found.Nodes.Count; i += QueueHelper.SearchFile(2659807))
          {
            if (found.Nodes[i].GetDisplayText((object)handlerEnabled).StartsWith(secondName))
            {
              found = found.Nodes[i];
              if ((found.Tag as ConfigSettings).Owner == null)
              {
                found.Expanded = QueueHelper.SearchFile(2659799) != 0;
                found = found.Nodes[QueueHelper.SearchFile(2659803)];
              }
              break;
            }
          }
          result = found;
        }
      }
      return result;
    }

    /// <summary>
    /// Finds the object-tree node for a page dictionary. It first collects the page and its
    /// ancestors by following the AspectSettings.userDataInitialized entry of each dictionary. It
    /// then locates the root child whose Data is the same object as firstCategory.DisconnectBitmap.
    /// From there it descends one tree level per path entry, matching nodes by ProcessActivity
    /// rather than by reference. It returns the node for the last entry, or null as soon as a level
    /// has no match.
    /// </summary>
    internal TreeListNode QuoteRegistry(ReferenceManager page)
    {
      List<ReferenceManager> path = new List<ReferenceManager>();
      path.Add(page);
      ReferenceManager parent = page[AspectSettings.userDataInitialized] as ReferenceManager;
      while (parent != null)
      {
        // Each parent is inserted at a fixed position. The matching loop below walks the list in
        // order while descending the tree, so the list has to run from the outermost ancestor down
        // to the page.
        path.Insert(QueueHelper.SearchFile(2659811), parent);
        parent = parent[AspectSettings.userDataInitialized] as ReferenceManager;
      }
      TreeListNode root = activeLog.Nodes[QueueHelper.SearchFile(2659815)];
      root.Expanded = QueueHelper.SearchFile(2659819) != 0;
      TreeListNode catalogNode = null;
      for (int i = QueueHelper.SearchFile(2659823); i < root.Nodes.Count; i += QueueHelper.SearchFile(2659827))
      {
        ConfigSettings settings = root.Nodes[i].Tag as ConfigSettings;
        // The object casts force a reference comparison, so only the node created for this exact
        // DisconnectBitmap instance qualifies.
        if ((object)settings.Data == (object)firstCategory.DisconnectBitmap)
        {
          catalogNode = root.Nodes[i];
          break;
        }
      }
      TreeListNode result = null;
      if (catalogNode != null)
      {
        catalogNode.Expanded = QueueHelper.SearchFile(2659831) != 0;
        // The catalog node's first child is the container that QuoteAssembly adds, and page nodes
        // are searched among that container's children.
        TreeListNodes nodes = catalogNode.Nodes[QueueHelper.SearchFile(2659835)].Nodes;
        for (int level = QueueHelper.SearchFile(2659839); level < path.Count; level += QueueHelper.SearchFile(2659883))
        {
          // result is cleared at every level, so a chain that breaks part-way returns null instead
          // of an ancestor node.
          result = null;
          for (int i = QueueHelper.SearchFile(2659843); i < nodes.Count; i += QueueHelper.SearchFile(2659851))
          {
            ConfigSettings settings = nodes[i].Tag as ConfigSettings;
            if (settings != null)
            {
              ReferenceManager dictionary = settings.Data as ReferenceManager;
              if (dictionary != null && dictionary.ProcessActivity == path[level].ProcessActivity)
              {
                result = nodes[i];
                break;
              }
            }
          }
          if (result == null)
          {
            break;
          }
          // The last path entry is the page itself, so descending below it is skipped. For an
          // ancestor, the walk opens the matched node's container, then the child whose label
          // starts with a fixed string, which holds the next level's nodes.
          if (level != path.Count - QueueHelper.SearchFile(2659855))
          {
            result.Expanded = QueueHelper.SearchFile(2659863) != 0;
            nodes = result.Nodes[QueueHelper.SearchFile(2659867)].Nodes;
            for (int i = QueueHelper.SearchFile(2659871); i < nodes.Count; i += QueueHelper.SearchFile(2659879))
            {
              string text = nodes[i].GetDisplayText((object)handlerEnabled);
              if (text.StartsWith(LineManager.ExtractControl(656723)))
              {
                nodes[i].Expanded = QueueHelper.SearchFile(2659875) != 0;
                nodes = nodes[i].Nodes;
                break;
              }
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Setting FocusedNode raises FocusedNodeChanged, so Detach loads the node's object into the
    /// editor tab. The panel holding the tree is then shown in case it was hidden.
    /// </summary>
    internal void TestNetwork(TreeListNode node)
    {
      activeLog.FocusedNode = node;
      propStoreInitialized.Show();
    }

    /// <summary>
    /// Loads fileName with the given password and rebuilds all views. The page-viewer tab is closed
    /// first because it shows a page of the old document. If GenerateRegistry throws, firstCategory
    /// and the trees stay as they were, but that tab is already gone. ClearDomain catches the
    /// exception.
    /// </summary>
    private void IncreaseDomain(string fileName, string password)
    {
      if (uriSet != null)
      {
        lineCache.RemoveDocument(uriSet.Control);
        uriSet.Dispose();
        uriSet = null;
      }
      long length;
      // The file length is captured for the status text while the stream is open. The stream is
      // closed as soon as GenerateRegistry returns.
      using (System.IO.FileStream stream = System.IO.File.OpenRead(fileName))
      {
        length = stream.Length;
        firstCategory = DatabaseQueue.GenerateRegistry(stream, password);
      }
      // The status bar shows the version text, byte length and revision count, plus an extra
      // suffix when the revision count differs from a reference value.
      string version = EditPage(firstCategory);
      int revisions = SaveConnection(firstCategory);
      string status = string.Format(LineManager.ExtractControl(656738), version, length, revisions,
        revisions != QueueHelper.SearchFile(2659907) ? LineManager.ExtractControl(351694) : "");
      nextCancel.Caption = status;
      rootPath.Show();
      keywordsDisposed.Show();
      propStoreInitialized.Show();
      // The editor tab may still show an object of the previous document, so it is cleared before
      // the trees are rebuilt.
      if (lastHandler != null)
      {
        StoreEditor editor = lastHandler.Control as StoreEditor;
        editor.SetCurrentObject(null, null);
      }
      // The grid, page tree and object tree are filled in that order. The object tree comes last
      // and starts collapsed; its children appear on first expansion.
      ConnectAction(firstCategory, fileName);
      ExitIcon(firstCategory, fileName);
      DisposeDockingPane(firstCategory, fileName);
    }

    /// <summary>
    /// Builds the version text from the DisconnectBitmap entry read through BuildEmulator with a
    /// default. A known leading prefix is cut off by a fixed length. If an extension dictionary
    /// holds an entry under AspectSettings.optionsPosition, that value is appended after a
    /// separator.
    /// </summary>
    private string EditPage(DatabaseQueue document)
    {
      string version = document.DisconnectBitmap.BuildEmulator(AspectSettings.parentCaption, LineManager.ExtractControl(3159));
      if (version.StartsWith(LineManager.ExtractControl(2002)))
      {
        version = version.Substring(QueueHelper.SearchFile(2659911));
      }
      PdfDictionary extensions = document.DisconnectBitmap[AspectSettings.variableInitialized] as PdfDictionary;
      if (extensions != null)
      {
        PdfDictionary extension = extensions[AspectSettings.propStoreID] as PdfDictionary;
        if (extension != null && extension[AspectSettings.optionsPosition] != null)
        {
          version = version + LineManager.ExtractControl(656827) + extension[AspectSettings.optionsPosition].ToString();
        }
      }
      return version;
    }

    /// <summary>
    /// Reads a count from the dictionary stored under AspectSettings.versionInstance through
    /// LoadDeployment with a default. When that dictionary is absent, the initial value is returned
    /// unchanged.
    /// </summary>
    private int SaveConnection(DatabaseQueue document)
    {
      int count = QueueHelper.SearchFile(2659919);
      PdfDictionary info = document.DisconnectBitmap[AspectSettings.versionInstance] as PdfDictionary;
      if (info != null)
      {
        count = (int)info.LoadDeployment(AspectSettings.urlToken, QueueHelper.ToggleAssistant(2659923));
      }
      return count;
    }

    /// <summary>
    /// Opens a file, asking for a password as often as needed. Editors from the previous tree are
    /// disposed first because their nodes are about to be discarded. Each ResourceInvoker failure
    /// shows the password dialog and retries with the entered text, so a wrong password simply
    /// prompts again. Cancelling that dialog, or any other exception, ends the attempt. The second
    /// case also shows a message box.
    /// </summary>
    internal void ClearDomain(string fileName)
    {
      foreach (FunctionEditor editor in urlLength)
      {
        editor.Dispose();
      }
      urlLength.Clear();
      windowAvailable = fileName;
      // The first attempt uses an empty password; only a ResourceInvoker failure leads to a real
      // one being requested.
      string password = "";
      while (true)
      {
        try
        {
          IncreaseDomain(fileName, password);
          return;
        }
        catch (ResourceInvoker)
        {
          ConditionInvoker dialog = new ConditionInvoker();
          DialogResult result = dialog.ShowDialog();
          dialog.Dispose();
          if (result == (DialogResult)QueueHelper.SearchFile(2659931))
          {
            password = dialog.BuildFile;
          }
          else
          {
            return;
          }
        }
        catch (Exception)
        {
          XtraMessageBox.Show(LineManager.ExtractControl(656852), Application.ProductName,
            (MessageBoxButtons)QueueHelper.SearchFile(2659935), (MessageBoxIcon)QueueHelper.SearchFile(2659939));
          return;
        }
      }
    }

    /// <summary>
    /// Writes the document held by the object tree's root Tag to fileName. One random buffer is
    /// passed as both identifier arguments, with no cipher object. On success the root's label
    /// becomes the full path. Any exception is shown to the user, and the method then returns the
    /// failure value, so callers relabel only after a successful write.
    /// </summary>
    private bool PublishSolution(string fileName)
    {
      bool saved = QueueHelper.SearchFile(2659947) != 0;
      try
      {
        Random random = new Random();
        // The identifier length, and the FileStream mode, access and share settings, come from
        // QueueHelper values.
        byte[] fileId = new byte[QueueHelper.SearchFile(2659951)];
        random.NextBytes(fileId);
        using (System.IO.FileStream stream = new System.IO.FileStream(fileName, (FileMode)QueueHelper.SearchFile(2659955), (FileAccess)QueueHelper.SearchFile(2659959), (FileShare)QueueHelper.SearchFile(2659963)))
        {
          DatabaseQueue document = activeLog.Nodes[QueueHelper.SearchFile(2659967)].Tag as DatabaseQueue;
          document.JoinEmulator(stream, fileId, fileId, (CipherBase)null, QueueHelper.SearchFile(2659971) != 0, random.Next(), QueueHelper.SearchFile(2659975) != 0);
        }
        activeLog.Nodes[QueueHelper.SearchFile(2659979)].SetValue((object)QueueHelper.SearchFile(2659983), fileName);
      }
      catch (Exception ex)
      {
        saved = QueueHelper.SearchFile(2659987) != 0;
        XtraMessageBox.Show(LineManager.ExtractControl(657094) + ex.Message, PackageContext.ExtractControl.Text);
      }
      return saved;
    }

    /// <summary>
    /// Relabels every node below the object-tree root after a save by recursing through
    /// PublishImage.
    /// </summary>
    private void QuoteCondition()
    {
      TreeListNode root = activeLog.Nodes[QueueHelper.SearchFile(2659991)];
      for (int i = QueueHelper.SearchFile(2659995); i < root.Nodes.Count; i += QueueHelper.SearchFile(2659999))
      {
        PublishImage(root.Nodes[i]);
      }
    }

    /// <summary>
    /// Rebuilds a dictionary node's label from its stored Label plus BatchBuildEditor and
    /// CheckContext, the values the object reports after saving. Only dictionary nodes change;
    /// others are just recursed into.
    /// </summary>
    private void PublishImage(TreeListNode node)
    {
      ConfigSettings settings = node.Tag as ConfigSettings;
      if (settings != null)
      {
        // Label is set only by OrderTreeNode, so container and first-level nodes created elsewhere
        // start from an empty base name.
        string text = settings.Label != null ? settings.Label : "";
        ReferenceManager dictionary = settings.Data as ReferenceManager;
        if (dictionary != null)
        {
          text += string.Format(LineManager.ExtractControl(656684), dictionary.BatchBuildEditor, dictionary.CheckContext);
          node.SetValue((object)QueueHelper.SearchFile(2660003), text);
        }
      }
      for (int i = QueueHelper.SearchFile(2660007); i < node.Nodes.Count; i += QueueHelper.SearchFile(2660011))
      {
        PublishImage(node.Nodes[i]);
      }
    }

    /// <summary>
    /// Runs after a successful save: relabels the object tree and rebinds the grid so both reflect
    /// the written document.
    /// </summary>
    private void HideNode()
    {
      QuoteCondition();
      pathDisposed.DataSource = firstCategory.DisableAddin;
    }

    /// <summary>
    /// Handler for the form's first Shown event; opens the path given to the constructor, if any.
    /// </summary>
    private void DeleteIcon(object sender, EventArgs e)
    {
      if (windowAvailable != null)
      {
        ClearDomain(windowAvailable);
      }
    }

    /// <summary>
    /// While the form closes, the page viewer tab, if one is still open, has ToggleAssistant called
    /// on it.
    /// </summary>
    private void FormatRegistry(object sender, FormClosingEventArgs e)
    {
      if (uriSet != null)
      {
        (uriSet.Control as ProjectSet).ToggleAssistant();
      }
    }

    /// <summary>
    /// Open command: loads the chosen file only when the dialog returns the accepted result.
    /// </summary>
    private void CheckServer(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (captionCache.ShowDialog() == (DialogResult)QueueHelper.SearchFile(2660015))
      {
        ClearDomain(captionCache.FileName);
      }
    }

    /// <summary>
    /// Save command. Pending edits in the editor are committed first so they are part of the
    /// document that PublishSolution writes. The labels are refreshed only when the write succeeds.
    /// </summary>
    private void ClearFile(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (lastHandler != null)
      {
        StoreEditor editor = lastHandler.Control as StoreEditor;
        editor.UpdateObject();
      }
      if (PublishSolution(windowAvailable))
      {
        HideNode();
      }
    }

    /// <summary>
    /// Save As command. The new path is recorded before writing, so a failed write still leaves
    /// windowAvailable pointing at the new name.
    /// </summary>
    private void InsertActivity(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (lastHandler != null)
      {
        StoreEditor editor = lastHandler.Control as StoreEditor;
        editor.UpdateObject();
      }
      if (childLog.ShowDialog() == (DialogResult)QueueHelper.SearchFile(2660019))
      {
        windowAvailable = childLog.FileName;
        if (PublishSolution(childLog.FileName))
        {
          HideNode();
        }
      }
    }

    /// <summary>
    /// Shows the About dialog modally and disposes it afterwards.
    /// </summary>
    private void LoadReference(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      StreamToken dialog = new StreamToken();
      dialog.ShowDialog();
      dialog.Dispose();
    }

    /// <summary>
    /// Creates the first level of children when an object-tree node is expanded. A node that
    /// already has children returns at once, so each node is loaded a single time. For the root, up
    /// to three nodes are added, for DisconnectBitmap, CheckDialog and ExitDevice, each with null
    /// owner and key. Any other node is filled by QuoteAssembly.
    /// </summary>
    private void EnableSelection(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
    {
      if (e.Node.Nodes.Count > QueueHelper.SearchFile(2660023))
      {
        return;
      }
      MenuItemLayout item = e.Node.Tag as MenuItemLayout;
      // Container nodes (null Owner) are skipped when their dictionary's PublishImage equals a
      // given value, so such a node stays without children.
      if (item != null && item.Owner == null)
      {
        PdfDictionary list = item.Data as PdfDictionary;
        if (list.PublishImage == QueueHelper.SearchFile(2660031))
        {
          return;
        }
      }
      // BeginUnboundLoad and EndUnboundLoad bracket the additions so the tree updates once, after
      // all children are appended.
      activeLog.BeginUnboundLoad();
      DatabaseQueue document = e.Node.Tag as DatabaseQueue;
      if (document != null)
      {
        if (document.DisconnectBitmap != null)
        {
          string text = string.Format(LineManager.ExtractControl(657141), document.DisconnectBitmap.ProcessActivity, document.DisconnectBitmap.CheckContext);
          TreeListNode node = activeLog.AppendNode(new object[] { text }, e.Node, new MenuItemLayout(null, document.DisconnectBitmap, null));
          node.StateImageIndex = QueueHelper.SearchFile(2660043);
          node.HasChildren = QueueHelper.SearchFile(2660047) != 0;
        }
        if (document.CheckDialog != null)
        {
          string text = string.Format(LineManager.ExtractControl(657172), document.CheckDialog.ProcessActivity, document.CheckDialog.CheckContext);
          TreeListNode node = activeLog.AppendNode(new object[] { text }, e.Node, new MenuItemLayout(null, document.CheckDialog, null));
          node.StateImageIndex = QueueHelper.SearchFile(2660059);
          node.HasChildren = QueueHelper.SearchFile(2660063) != 0;
        }
        if (document.ExitDevice != null)
        {
          TreeListNode node = activeLog.AppendNode(new object[] { LineManager.ExtractControl(496211) }, e.Node, new MenuItemLayout(null, document.ExitDevice, null));
          node.StateImageIndex = QueueHelper.SearchFile(2660075);
          node.HasChildren = QueueHelper.SearchFile(2660079) != 0;
        }
      }
      else
      {
        QuoteAssembly(e.Node);
      }
      activeLog.EndUnboundLoad();
    }

    /// <summary>
    /// After any expansion, column widths are refitted so the new, possibly longer labels are not
    /// cut off.
    /// </summary>
    private void LoadDeployment(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
    {
      activeLog.BestFitColumns();
    }

    /// <summary>
    /// Runs before focus moves, committing the editor's pending changes to the current object
    /// before Detach replaces it.
    /// </summary>
    private void ToggleMemory(object sender, DevExpress.XtraTreeList.BeforeFocusNodeEventArgs e)
    {
      if (lastHandler != null)
      {
        StoreEditor editor = lastHandler.Control as StoreEditor;
        editor.UpdateObject();
      }
    }

    /// <summary>
    /// Shows the newly focused object-tree node in the editor tab, creating the tab on first use.
    /// For the root, a temporary ReferenceManager holding DisconnectBitmap and CheckDialog under
    /// two keys is shown; it is not added to the document. A dictionary node is shown directly. For
    /// any other node, the editor is reloaded only when focus comes from outside the current parent
    /// or from a dictionary node.
    /// </summary>
    private void Detach(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
    {
      if (e.Node == null)
      {
        return;
      }
      StoreEditor editor = null;
      if (lastHandler == null)
      {
        editor = new StoreEditor();
        lastHandler = lineCache.AddDocument(editor, (string)null);
        lastHandler.ImageIndex = QueueHelper.SearchFile(2660083);
      }
      editor = lastHandler.Control as StoreEditor;
      DatabaseQueue document = e.Node.Tag as DatabaseQueue;
      if (document != null)
      {
        ReferenceManager trailer = new ReferenceManager();
        trailer[AspectSettings.rootNode] = (PdfObject)document.DisconnectBitmap;
        trailer[AspectSettings.parentVersion] = (PdfObject)document.CheckDialog;
        editor.SetCurrentObject(trailer, e.Node);
        lastHandler.Caption = LineManager.ExtractControl(657203);
      }
      else
      {
        ConfigSettings settings = e.Node.Tag as ConfigSettings;
        ReferenceManager dictionary = settings.Data as ReferenceManager;
        if (dictionary != null)
        {
          editor.SetCurrentObject(dictionary, e.Node);
          lastHandler.Caption = string.Format(LineManager.ExtractControl(656637), dictionary.ProcessActivity, dictionary.CheckContext);
        }
        else if (e.OldNode == null || e.Node.ParentNode != e.OldNode.ParentNode
          || (e.OldNode.Tag as ConfigSettings).Data is ReferenceManager)
        {
          TreeListNode parent = e.Node;
          // Climbs until a node whose settings has a null Owner, i.e. a container node, and shows
          // that node's dictionary with the focused node.
          while (settings.Owner != null)
          {
            parent = parent.ParentNode;
            settings = parent.Tag as ConfigSettings;
          }
          dictionary = settings.Data as ReferenceManager;
          editor.SetCurrentObject(dictionary, e.Node);
          lastHandler.Caption = string.Format(LineManager.ExtractControl(656637), dictionary.ProcessActivity, dictionary.CheckContext);
        }
      }
      // The tab is activated only when it is not already the active document.
      if (lineCache.ActiveDocument != lastHandler)
      {
        lineCache.ActivateDocument(editor);
      }
    }

    /// <summary>
    /// Builds the object tree's context menu for a non-root node carrying ConfigSettings. Each flag
    /// decides one group of items. Export needs a ViewEditor object. Add needs a container node.
    /// Delete needs a dictionary key. Insert and remove need an array element. Dictionary and array
    /// nodes get extra submenus. Each item's Tag carries the node, and for value submenus also a
    /// kind string, because the click handlers receive only the sender.
    /// </summary>
    private void BuildEmulator(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
    {
      TreeListNodeMenu menu = e.Menu as TreeListNodeMenu;
      if (menu == null || menu.Node.ParentNode == null)
      {
        return;
      }
      ConfigSettings settings = menu.Node.Tag as ConfigSettings;
      if (settings == null)
      {
        return;
      }
      bool canExport = settings.Data is ViewEditor;
      bool canCompress = QueueHelper.SearchFile(2660107) != 0;
      bool isImage = (byte)QueueHelper.SearchFile(2660111) != 0;
      bool canShowContent = QueueHelper.SearchFile(2660115) != 0;
      bool canAddEntry = settings.Owner == null;
      bool canDeleteEntry = QueueHelper.SearchFile(2660119) != 0;
      bool isDictionary = (int)settings.Data.Kind == QueueHelper.SearchFile(2660123);
      string key = "";
      bool isArray = (int)settings.Data.Kind == QueueHelper.SearchFile(2660131);
      PdfDictionary owner = null;
      // For dictionary entries, the Add and Delete flags are recalculated, and the key is kept for
      // captions.
      MenuItemLayout item = settings as MenuItemLayout;
      if (item != null)
      {
        canAddEntry = QueueHelper.SearchFile(2660139) != 0;
        canDeleteEntry = item.Key != null;
        key = item.Key != null ? item.Key.ToString() : "";
        // Entries under AspectSettings.timerToken are checked against their owner's
        // AspectSettings.dataCount value. One match enables the merge item (ClearDisk), provided
        // the entry's Kind matches. Another enables the content viewer (RemoveFile).
        if (AspectSettings.timerToken.Equals(item.Key))
        {
          owner = item.Owner as PdfDictionary;
          isImage = AspectSettings.lastData.Equals(owner[AspectSettings.dataCount]);
          canCompress = isImage && (int)item.Data.Kind == QueueHelper.SearchFile(2660143);
          canShowContent = AspectSettings.parentTimer.Equals(owner[AspectSettings.dataCount]);
        }
      }

      if (canExport)
      {
        DXMenuItem exportItem = new DXMenuItem(LineManager.ExtractControl(657218), new EventHandler(SelectFile));
        exportItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660151)];
        exportItem.Tag = menu.Node;
        e.Menu.Items.Add(exportItem);
      }
      if (canCompress)
      {
        DXMenuItem compressItem = new DXMenuItem(LineManager.ExtractControl(657241), new EventHandler(ClearDisk));
        compressItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660155)];
        compressItem.Tag = menu.Node;
        e.Menu.Items.Add(compressItem);
      }
      if (canShowContent)
      {
        DXMenuItem contentItem = new DXMenuItem(LineManager.ExtractControl(657284), new EventHandler(RemoveFile));
        contentItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660159)];
        contentItem.Tag = menu.Node;
        e.Menu.Items.Add(contentItem);
      }

      // Array element nodes are ClientList instances; only they can have a sibling inserted after
      // them or be removed.
      bool canInsertItem = settings is ClientList;
      bool canRemoveItem = settings is ClientList;

      // Add-entry submenu: each of the five items carries the same node with a different kind
      // string, and BatchBuildEditor uses the kind to pick the value dialog.
      if (canAddEntry)
      {
        DXSubMenuItem addMenu = new DXSubMenuItem(LineManager.ExtractControl(657333));
        DXMenuItem valueItem = new DXMenuItem(LineManager.ExtractControl(657374), new EventHandler(BatchBuildEditor));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657409), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660175)];
        addMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657422), new EventHandler(BatchBuildEditor));
        valueItem.Tag = new object[] { LineManager.ExtractControl(527484), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660191)];
        addMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657433), new EventHandler(BatchBuildEditor));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657454), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660207)];
        addMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(26133), new EventHandler(BatchBuildEditor));
        valueItem.Tag = new object[] { LineManager.ExtractControl(263), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660223)];
        addMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657475), new EventHandler(BatchBuildEditor));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657512), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660239)];
        addMenu.Items.Add(valueItem);
        e.Menu.Items.Add(addMenu);
      }
      // The same five kinds, handled by CheckContext, which always adds into this node's own
      // dictionary. The caption includes the entry key.
      if (isDictionary)
      {
        DXSubMenuItem addMenu = new DXSubMenuItem(LineManager.ExtractControl(657547) + key + LineManager.ExtractControl(657576));
        DXMenuItem valueItem = new DXMenuItem(LineManager.ExtractControl(657374), new EventHandler(CheckContext));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657409), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660255)];
        addMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657422), new EventHandler(CheckContext));
        valueItem.Tag = new object[] { LineManager.ExtractControl(527484), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660271)];
        addMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657433), new EventHandler(CheckContext));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657454), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660287)];
        addMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(26133), new EventHandler(CheckContext));
        valueItem.Tag = new object[] { LineManager.ExtractControl(263), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660303)];
        addMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657475), new EventHandler(CheckContext));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657512), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660319)];
        addMenu.Items.Add(valueItem);
        e.Menu.Items.Add(addMenu);
      }
      // item is non-null here because the delete flag is recalculated from item.Key in the
      // dictionary-entry branch above.
      if (canDeleteEntry)
      {
        DXMenuItem deleteItem = new DXMenuItem(string.Format(LineManager.ExtractControl(657601), item.Key), new EventHandler(BatchBuildPciture));
        deleteItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660323)];
        deleteItem.Tag = menu.Node;
        e.Menu.Items.Add(deleteItem);
      }
      // Insert-after submenu for array elements; ProcessActivity inserts the new value right after
      // this element.
      if (canInsertItem)
      {
        DXSubMenuItem insertMenu = new DXSubMenuItem(LineManager.ExtractControl(657660));
        DXMenuItem valueItem = new DXMenuItem(LineManager.ExtractControl(657374), new EventHandler(ProcessActivity));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657409), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660339)];
        insertMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657422), new EventHandler(ProcessActivity));
        valueItem.Tag = new object[] { LineManager.ExtractControl(527484), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660355)];
        insertMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657433), new EventHandler(ProcessActivity));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657454), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660371)];
        insertMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(26133), new EventHandler(ProcessActivity));
        valueItem.Tag = new object[] { LineManager.ExtractControl(263), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660387)];
        insertMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657475), new EventHandler(ProcessActivity));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657512), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660403)];
        insertMenu.Items.Add(valueItem);
        e.Menu.Items.Add(insertMenu);
      }
      // For arrays, the label is cut at the common separator so the caption names the array
      // without its count. UnregisterTemplate inserts at a fixed position inside this array.
      if (isArray)
      {
        string name = menu.Node.GetDisplayText((object)QueueHelper.SearchFile(2660407));
        int position = name.IndexOf(LineManager.ExtractControl(1317));
        if (position != QueueHelper.SearchFile(2660411))
        {
          name = name.Substring(QueueHelper.SearchFile(2660419), position);
        }
        DXSubMenuItem insertMenu = new DXSubMenuItem(LineManager.ExtractControl(657695) + name + LineManager.ExtractControl(657728));
        DXMenuItem valueItem = new DXMenuItem(LineManager.ExtractControl(657374), new EventHandler(UnregisterTemplate));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657409), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660435)];
        insertMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657422), new EventHandler(UnregisterTemplate));
        valueItem.Tag = new object[] { LineManager.ExtractControl(527484), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660451)];
        insertMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657433), new EventHandler(UnregisterTemplate));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657454), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660467)];
        insertMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(26133), new EventHandler(UnregisterTemplate));
        valueItem.Tag = new object[] { LineManager.ExtractControl(263), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660483)];
        insertMenu.Items.Add(valueItem);
        valueItem = new DXMenuItem(LineManager.ExtractControl(657475), new EventHandler(UnregisterTemplate));
        valueItem.Tag = new object[] { LineManager.ExtractControl(657512), menu.Node };
        valueItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660499)];
        insertMenu.Items.Add(valueItem);
        e.Menu.Items.Add(insertMenu);
      }
      // The remove item's caption is the element's label cut before the separator; CheckPlugin
      // later parses the index out of the same label.
      if (canRemoveItem)
      {
        string name = menu.Node.GetDisplayText((object)QueueHelper.SearchFile(2660503));
        int position = name.IndexOf(LineManager.ExtractControl(1317));
        if (position != QueueHelper.SearchFile(2660507))
        {
          name = name.Substring(QueueHelper.SearchFile(2660515), position);
        }
        DXMenuItem removeItem = new DXMenuItem(LineManager.ExtractControl(657743) + name + LineManager.ExtractControl(657760), new EventHandler(CheckPlugin));
        removeItem.ImageOptions.Image = logCount.ImageSource.Images[QueueHelper.SearchFile(2660519)];
        removeItem.Tag = menu.Node;
        e.Menu.Items.Add(removeItem);
      }
    }

    /// <summary>
    /// Exports a stream object. After the save dialog is accepted, the bytes in the object's
    /// UnregisterActivator stream are copied into the chosen file.
    /// </summary>
    private void SelectFile(object sender, EventArgs e)
    {
      SaveFileDialog dialog = new SaveFileDialog();
      dialog.Title = LineManager.ExtractControl(657218);
      dialog.Filter = LineManager.ExtractControl(657791);
      if (dialog.ShowDialog() == (DialogResult)QueueHelper.SearchFile(2660523))
      {
        DXMenuItem item = sender as DXMenuItem;
        TreeListNode node = item.Tag as TreeListNode;
        ConfigSettings settings = node.Tag as ConfigSettings;
        ViewEditor stream = settings.Data as ViewEditor;
        using (System.IO.FileStream output = System.IO.File.Create(dialog.FileName))
        {
          stream.UnregisterActivator.CopyTo(output);
          output.Flush();
        }
      }
    }

    /// <summary>
    /// Merges the streams of an array entry into one stream object. Each ViewEditor element's
    /// Enable data is written to a buffer followed by one separator byte; elements of other types
    /// are skipped. TemplateResolver.ToggleBitmap writes its output from that buffer into the new
    /// stream. For example, for three elements where the middle one is not a stream, the buffer
    /// holds part 0, a separator, part 2 and a separator.
    /// </summary>
    private void ClearDisk(object sender, EventArgs e)
    {
      DXMenuItem item = sender as DXMenuItem;
      TreeListNode node = item.Tag as TreeListNode;
      TreeListNode parent = node.ParentNode;
      PdfDictionary owner = (parent.Tag as ConfigSettings).Data as PdfDictionary;
      PdfArray array = (node.Tag as ConfigSettings).Data as PdfArray;
      BitmapEventArgs buffer = new BitmapEventArgs();
      for (int i = QueueHelper.SearchFile(2660527); i < array.JoinTextFile; i += QueueHelper.SearchFile(2660535))
      {
        ViewEditor part = array[i] as ViewEditor;
        if (part != null)
        {
          part.Enable.WriteTo(buffer);
          buffer.WriteByte((byte)QueueHelper.SearchFile(2660531));
        }
      }
      ViewEditor merged = new ViewEditor();
      merged.UnregisterActivator = new BitmapEventArgs();
      TemplateResolver.ToggleBitmap(buffer, merged.UnregisterActivator);
      // The length entry is computed after ToggleBitmap, so it records the size of the written
      // output, not the size of the concatenated buffer.
      merged[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
      merged[AspectSettings.timer] = (PdfObject)new PdfNumber((double)merged.UnregisterActivator.Length);
      // The merged stream replaces the array in the owning dictionary under the same key, so the
      // array is no longer referenced from there.
      owner[AspectSettings.timerToken] = (PdfObject)merged;
      // Old element nodes are dropped and the node's Tag is replaced, so later menus and edits
      // treat it as a single stream entry rather than an array.
      node.Nodes.Clear();
      node.SetValue((object)QueueHelper.SearchFile(2660539), LineManager.ExtractControl(657830));
      node.StateImageIndex = QueueHelper.SearchFile(2660543);
      node.Tag = new MenuItemLayout(owner, merged, AspectSettings.timerToken);
      node.Collapse(QueueHelper.SearchFile(2660547) != 0);
      node.HasChildren = QueueHelper.SearchFile(2660551) != 0;
    }

    /// <summary>
    /// Shows a content stream in the viewer tab, creating the tab on first use. The caption uses
    /// the numbers of the parent node's dictionary, which must be a ReferenceManager for the format
    /// call to work.
    /// </summary>
    private void RemoveFile(object sender, EventArgs e)
    {
      DXMenuItem item = sender as DXMenuItem;
      TreeListNode node = item.Tag as TreeListNode;
      SolutionService content = (node.Tag as ConfigSettings).Data as SolutionService;
      TreeListNode parent = node.ParentNode;
      ReferenceManager page = (parent.Tag as ConfigSettings).Data as ReferenceManager;
      DatabaseStream viewer;
      if (previousLock == null)
      {
        viewer = new DatabaseStream();
        previousLock = lineCache.AddDocument(viewer, (string)null);
        previousLock.ImageIndex = QueueHelper.SearchFile(2660555);
      }
      previousLock.Caption = string.Format(LineManager.ExtractControl(657865), page.ProcessActivity, page.CheckContext);
      viewer = previousLock.Control as DatabaseStream;
      viewer.LoadOutline(content.AttachDirectory);
      if (lineCache.ActiveDocument != previousLock)
      {
        lineCache.ActivateDocument(viewer);
      }
    }

    /// <summary>
    /// Adds a dictionary entry with one of five value dialogs selected by kind string. Four dialogs
    /// are set up through LoadConnection with a caption, prompt, type character and image
    /// collection. PageContext uses PrintNode and additionally receives the document and file path.
    /// On OK, ToggleMenu returns an array in which a key and a value sit in slots chosen by
    /// QueueHelper.
    /// </summary>
    private void BatchBuildEditor(object sender, EventArgs e)
    {
      object[] tag = (object[])(sender as DXMenuItem).Tag;
      string kind = (string)tag[0];
      TreeListNode node = (TreeListNode)tag[1];
      EmulatorContext editor = null;
      XtraForm dialog = null;
      if (kind == LineManager.ExtractControl(657409))
      {
        AssemblyLayout form = new AssemblyLayout();
        form.LoadConnection(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660571), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(527484))
      {
        EmulatorTable form = new EmulatorTable();
        form.LoadConnection(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660575), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(657454))
      {
        FOpenFirstSelection form = new FOpenFirstSelection();
        form.LoadConnection(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660579), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(263))
      {
        OutlineHelper form = new OutlineHelper();
        form.LoadConnection(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660583), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(657512))
      {
        PageContext form = new PageContext();
        form.PrintNode(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660587), logCount);
        form.BatchBuild(firstCategory, windowAvailable, logCount);
        dialog = form;
        editor = form;
      }
      if (dialog.ShowDialog() == (DialogResult)QueueHelper.SearchFile(2660591))
      {
        PdfObject[] values = editor.ToggleMenu();
        MenuItemLayout item = node.Tag as MenuItemLayout;
        // A container node (null Owner) receives the entry in its own dictionary and shows it as a
        // child. A dictionary entry node adds to the dictionary that owns it, and the new node is
        // appended next to it under the parent.
        if (item.Owner == null)
        {
          PdfDictionary list = item.Data as PdfDictionary;
          GroupEditor key = (GroupEditor)values[QueueHelper.SearchFile(2660595)];
          list[key] = values[QueueHelper.SearchFile(2660599)];
          OrderTreeNode(node, key.ToString(), new MenuItemLayout(list, values[QueueHelper.SearchFile(2660603)], key));
        }
        else
        {
          PdfDictionary list = item.Owner as PdfDictionary;
          GroupEditor key = (GroupEditor)values[QueueHelper.SearchFile(2660607)];
          list[key] = values[QueueHelper.SearchFile(2660611)];
          OrderTreeNode(node.ParentNode, key.ToString(), new MenuItemLayout(list, values[QueueHelper.SearchFile(2660615)], key));
        }
      }
    }

    /// <summary>
    /// Adds an entry to the node's own dictionary with the same five dialogs as BatchBuildEditor.
    /// The document is updated in every case, but a tree node is added only when the node is open
    /// or already loaded. Otherwise the later lazy load shows the entry, and adding a child now
    /// would stop EnableSelection from loading the rest.
    /// </summary>
    private void CheckContext(object sender, EventArgs e)
    {
      object[] tag = (object[])(sender as DXMenuItem).Tag;
      string kind = (string)tag[0];
      TreeListNode node = (TreeListNode)tag[1];
      EmulatorContext editor = null;
      XtraForm dialog = null;
      if (kind == LineManager.ExtractControl(657409))
      {
        AssemblyLayout form = new AssemblyLayout();
        form.LoadConnection(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660627), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(527484))
      {
        EmulatorTable form = new EmulatorTable();
        form.LoadConnection(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660631), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(657454))
      {
        FOpenFirstSelection form = new FOpenFirstSelection();
        form.LoadConnection(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660635), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(263))
      {
        OutlineHelper form = new OutlineHelper();
        form.LoadConnection(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660639), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(657512))
      {
        PageContext form = new PageContext();
        form.PrintNode(LineManager.ExtractControl(657333), LineManager.ExtractControl(657906), (char)QueueHelper.SearchFile(2660643), logCount);
        form.BatchBuild(firstCategory, windowAvailable, logCount);
        dialog = form;
        editor = form;
      }
      if (dialog.ShowDialog() == (DialogResult)QueueHelper.SearchFile(2660647))
      {
        PdfObject[] values = editor.ToggleMenu();
        MenuItemLayout item = node.Tag as MenuItemLayout;
        PdfDictionary list = item.Data as PdfDictionary;
        GroupEditor key = (GroupEditor)values[QueueHelper.SearchFile(2660651)];
        list[key] = values[QueueHelper.SearchFile(2660655)];
        if (node.Expanded || node.Nodes.Count > QueueHelper.SearchFile(2660659))
        {
          OrderTreeNode(node, key.ToString(), new MenuItemLayout(list, values[QueueHelper.SearchFile(2660667)], key));
        }
      }
    }

    /// <summary>
    /// Deletes a dictionary entry after confirmation. The confirmation shows the label cut before
    /// the separator. On the confirming answer, null is assigned under the entry's key in the
    /// parent node's dictionary and the node is removed. Nothing changes on any other answer.
    /// </summary>
    private void BatchBuildPciture(object sender, EventArgs e)
    {
      DXMenuItem menuItem = sender as DXMenuItem;
      TreeListNode node = menuItem.Tag as TreeListNode;
      string name = node.GetDisplayText((object)QueueHelper.SearchFile(2660671));
      int position = name.IndexOf(LineManager.ExtractControl(1317));
      if (position != QueueHelper.SearchFile(2660675))
      {
        name = name.Substring(QueueHelper.SearchFile(2660683), position);
      }
      TreeListNode parent = node.ParentNode;
      PdfDictionary list = (parent.Tag as ConfigSettings).Data as PdfDictionary;
      MenuItemLayout item = node.Tag as MenuItemLayout;
      DialogResult answer = XtraMessageBox.Show(LineManager.ExtractControl(657915) + name + LineManager.ExtractControl(658042),
        LineManager.ExtractControl(658047), (MessageBoxButtons)QueueHelper.SearchFile(2660687));
      if (answer == (DialogResult)QueueHelper.SearchFile(2660691))
      {
        list[item.Key] = (PdfObject)null;
        node.Remove();
      }
    }

    /// <summary>
    /// Inserts a new array element after the clicked element. The element's tree position from
    /// GetNodeIndex is used as its array index, and both the array insertion and the new node use
    /// that index plus an offset. This keeps tree order and array order aligned. SaveConfig then
    /// relabels the array and every element with its new position.
    /// </summary>
    private void ProcessActivity(object sender, EventArgs e)
    {
      object[] tag = (object[])(sender as DXMenuItem).Tag;
      string kind = (string)tag[0];
      TreeListNode node = (TreeListNode)tag[1];
      EmulatorContext editor = null;
      XtraForm dialog = null;
      if (kind == LineManager.ExtractControl(657409))
      {
        AssemblyLayout form = new AssemblyLayout();
        form.LoadConnection(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660703), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(527484))
      {
        EmulatorTable form = new EmulatorTable();
        form.LoadConnection(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660707), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(657454))
      {
        FOpenFirstSelection form = new FOpenFirstSelection();
        form.LoadConnection(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660711), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(263))
      {
        OutlineHelper form = new OutlineHelper();
        form.LoadConnection(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660715), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(657512))
      {
        PageContext form = new PageContext();
        form.PrintNode(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660719), logCount);
        form.BatchBuild(firstCategory, windowAvailable, logCount);
        dialog = form;
        editor = form;
      }
      if (dialog.ShowDialog() == (DialogResult)QueueHelper.SearchFile(2660723))
      {
        PdfObject[] values = editor.ToggleMenu();
        ClientList item = node.Tag as ClientList;
        int index = activeLog.GetNodeIndex(node);
        PdfArray array = item.Owner as PdfArray;
        array.TestCondition(index + QueueHelper.SearchFile(2660727), values[QueueHelper.SearchFile(2660731)]);
        OrderTreeNode(node.ParentNode,
          string.Format(LineManager.ExtractControl(656660), index + QueueHelper.SearchFile(2660735)),
          new ClientList(array, values[QueueHelper.SearchFile(2660739)], index + QueueHelper.SearchFile(2660743)),
          index + QueueHelper.SearchFile(2660747));
        SaveConfig(node.ParentNode);
      }
    }

    /// <summary>
    /// Inserts a new element at a fixed position of the clicked array. As in CheckContext, the tree
    /// node is added only when the array node is open or loaded. SaveConfig(node) runs in every
    /// case, so the count in the array's label is updated.
    /// </summary>
    private void UnregisterTemplate(object sender, EventArgs e)
    {
      object[] tag = (object[])(sender as DXMenuItem).Tag;
      string kind = (string)tag[0];
      TreeListNode node = (TreeListNode)tag[1];
      EmulatorContext editor = null;
      XtraForm dialog = null;
      if (kind == LineManager.ExtractControl(657409))
      {
        AssemblyLayout form = new AssemblyLayout();
        form.LoadConnection(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660759), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(527484))
      {
        EmulatorTable form = new EmulatorTable();
        form.LoadConnection(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660763), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(657454))
      {
        FOpenFirstSelection form = new FOpenFirstSelection();
        form.LoadConnection(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660767), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(263))
      {
        OutlineHelper form = new OutlineHelper();
        form.LoadConnection(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660771), logCount);
        dialog = form;
        editor = form;
      }
      else if (kind == LineManager.ExtractControl(657512))
      {
        PageContext form = new PageContext();
        form.PrintNode(LineManager.ExtractControl(657660), LineManager.ExtractControl(658090), (char)QueueHelper.SearchFile(2660775), logCount);
        form.BatchBuild(firstCategory, windowAvailable, logCount);
        dialog = form;
        editor = form;
      }
      if (dialog.ShowDialog() == (DialogResult)QueueHelper.SearchFile(2660779))
      {
        PdfObject[] values = editor.ToggleMenu();
        ConfigSettings settings = node.Tag as ConfigSettings;
        PdfArray array = settings.Data as PdfArray;
        array.TestCondition(QueueHelper.SearchFile(2660783), values[QueueHelper.SearchFile(2660787)]);
        if (node.Expanded || node.Nodes.Count > QueueHelper.SearchFile(2660791))
        {
          OrderTreeNode(node, LineManager.ExtractControl(658107),
            new ClientList(array, values[QueueHelper.SearchFile(2660799)], QueueHelper.SearchFile(2660803)),
            QueueHelper.SearchFile(2660807));
        }
        SaveConfig(node);
      }
    }

    /// <summary>
    /// Removes an array element after confirmation. Its index is parsed from the label: the digits
    /// between the first start marker and the first end marker, read with the invariant culture.
    /// The element is removed from the array and from the tree. The parent's label is rebuilt from
    /// its key and the new count, and each remaining child is relabelled by position. This assumes
    /// the tree children and the array elements line up one to one.
    /// </summary>
    private void CheckPlugin(object sender, EventArgs e)
    {
      DXMenuItem menuItem = sender as DXMenuItem;
      TreeListNode node = menuItem.Tag as TreeListNode;
      string name = node.GetDisplayText((object)QueueHelper.SearchFile(2660811));
      int position = name.IndexOf(LineManager.ExtractControl(1317));
      if (position != QueueHelper.SearchFile(2660815))
      {
        name = name.Substring(QueueHelper.SearchFile(2660823), position);
      }
      TreeListNode parent = node.ParentNode;
      PdfArray array = (parent.Tag as ConfigSettings).Data as PdfArray;
      DialogResult answer = XtraMessageBox.Show(LineManager.ExtractControl(658114) + name + LineManager.ExtractControl(658042),
        LineManager.ExtractControl(658047), (MessageBoxButtons)QueueHelper.SearchFile(2660827));
      if (answer == (DialogResult)QueueHelper.SearchFile(2660831))
      {
        int start = name.IndexOf(LineManager.ExtractControl(347636));
        int end = name.IndexOf(LineManager.ExtractControl(366668));
        string number = name.Substring(start + QueueHelper.SearchFile(2660835), end - start - QueueHelper.SearchFile(2660839));
        // int.Parse throws on anything but a plain integer, so labels whose bracketed part was
        // changed by other formatting would fail here before anything is removed.
        int index = int.Parse(number, CultureInfo.InvariantCulture);
        array.DisposeDockingPane(index);
        node.Remove();
        MenuItemLayout parentItem = parent.Tag as MenuItemLayout;
        parent.SetValue((object)QueueHelper.SearchFile(2660843), parentItem.Key.ToString() + string.Format(LineManager.ExtractControl(656671), array.JoinTextFile));
        for (int i = QueueHelper.SearchFile(2660847); i < parent.Nodes.Count; i += QueueHelper.SearchFile(2660863))
        {
          // Dictionary elements show the number returned by ProcessActivity; all other elements
          // show their own value.
          if ((int)array[i].Kind == QueueHelper.SearchFile(2660851))
          {
            ReferenceManager dictionary = array[i] as ReferenceManager;
            parent.Nodes[i].SetValue((object)QueueHelper.SearchFile(2660855), string.Format(LineManager.ExtractControl(658235), parentItem.Key, i, dictionary.ProcessActivity));
          }
          else
          {
            parent.Nodes[i].SetValue((object)QueueHelper.SearchFile(2660859), string.Format(LineManager.ExtractControl(658268), parentItem.Key, i, array[i]));
          }
        }
      }
    }

    /// <summary>
    /// Fills the page tree when its root is first expanded, with one node per entry in
    /// document.CopyProcess.EditMenu. Each node's Tag is an object array holding the page index and
    /// the page dictionary. ReplaceFile and LoadGroup later replace that second slot with a
    /// FileLayout cache.
    /// </summary>
    private void ResolvePackage(object sender, DevExpress.XtraTreeList.BeforeExpandEventArgs e)
    {
      if (e.Node.Nodes.Count > QueueHelper.SearchFile(2660867))
      {
        return;
      }
      queryDisposed.BeginUnboundLoad();
      DatabaseQueue document = e.Node.Tag as DatabaseQueue;
      if (document != null)
      {
        int count = document.CopyProcess.EditMenu.Count;
        for (int i = QueueHelper.SearchFile(2660871); i < count; i += QueueHelper.SearchFile(2660907))
        {
          ReferenceManager page = document.CopyProcess.EditMenu[i];
          object[] entry = new object[] { i, page };
          // Page numbers are shown as the zero-based index plus an offset, together with the page
          // dictionary's numbers.
          string text = string.Format(LineManager.ExtractControl(658293), i + QueueHelper.SearchFile(2660887), page.ProcessActivity, page.CheckContext);
          TreeListNode node = queryDisposed.AppendNode(new object[] { text }, e.Node, entry);
          node.StateImageIndex = QueueHelper.SearchFile(2660899);
          node.HasChildren = QueueHelper.SearchFile(2660903) != 0;
        }
      }
      queryDisposed.EndUnboundLoad();
    }

    /// <summary>
    /// Shows the focused page in the page-viewer tab, but only while the page tree is visible. The
    /// tab is recreated when missing or when its control is gone. The first time a page is shown,
    /// its slot still holds the dictionary, so PublishReference builds a FileLayout for that index.
    /// The result is stored back into the Tag array for later selections.
    /// </summary>
    private void ReplaceFile(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
    {
      if (!queryDisposed.Visible)
      {
        return;
      }
      if (e.Node == null)
      {
        return;
      }
      object[] entry = e.Node.Tag as object[];
      if (entry == null)
      {
        return;
      }
      ProjectSet viewer;
      if (uriSet == null || uriSet.Control == null)
      {
        viewer = new ProjectSet();
        uriSet = lineCache.AddDocument(viewer, (string)null);
        uriSet.ImageIndex = QueueHelper.SearchFile(2660919);
      }
      viewer = uriSet.Control as ProjectSet;
      int pageIndex = (int)entry[QueueHelper.SearchFile(2660923)];
      FileLayout page = entry[QueueHelper.SearchFile(2660927)] as FileLayout;
      if (page == null)
      {
        // PublishReference receives a one-element index array, and the FileLayout is taken from
        // the returned collection.
        page = firstCategory.PublishReference(new int[] { pageIndex }, QueueHelper.SearchFile(2660939) != 0)[QueueHelper.SearchFile(2660943)];
        entry[QueueHelper.SearchFile(2660947)] = page;
      }
      viewer.RebuildToolbar = page;
      uriSet.Caption = string.Format(LineManager.ExtractControl(658332), pageIndex + QueueHelper.SearchFile(2660951));
      lineCache.ActivateDocument(viewer);
    }

    /// <summary>
    /// When a tab closes, the field that refers to it is reset, so the next request creates a new
    /// tab instead of reusing a disposed control.
    /// </summary>
    private void FreeBitmap(object sender, DocumentEventArgs e)
    {
      if (e.Document == lastHandler)
      {
        lastHandler = null;
      }
      if (e.Document == previousLock)
      {
        previousLock = null;
      }
      if (e.Document == urlCollection)
      {
        urlCollection = null;
      }
      if (e.Document == uriSet)
      {
        uriSet = null;
      }
    }

    /// <summary>
    /// When the View menu opens, the check items are synced with the current panel visibility,
    /// since a panel can also be closed from its own caption button.
    /// </summary>
    private void FindDatabase(object sender, EventArgs e)
    {
      dataInitialized.Checked = propStoreInitialized.Visibility == (DevExpress.XtraBars.Docking.DockVisibility)QueueHelper.SearchFile(2660955);
      lastOptions.Checked = keywordsDisposed.Visibility == (DevExpress.XtraBars.Docking.DockVisibility)QueueHelper.SearchFile(2660959);
      versionDisposed.Checked = rootPath.Visibility == (DevExpress.XtraBars.Docking.DockVisibility)QueueHelper.SearchFile(2660963);
    }

    /// <summary>
    /// Shows or hides the object-tree panel to match its View-menu check item.
    /// </summary>
    private void FormatControl(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (dataInitialized.Checked)
      {
        propStoreInitialized.Show();
      }
      else
      {
        propStoreInitialized.Hide();
      }
    }

    /// <summary>
    /// Shows or hides the page-tree panel to match its check item.
    /// </summary>
    private void CloseAssistant(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (lastOptions.Checked)
      {
        keywordsDisposed.Show();
      }
      else
      {
        keywordsDisposed.Hide();
      }
    }

    /// <summary>
    /// Shows or hides the grid panel to match its check item.
    /// </summary>
    private void SplitBookmark(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      if (versionDisposed.Checked)
      {
        rootPath.Show();
      }
      else
      {
        rootPath.Hide();
      }
    }

    /// <summary>
    /// Opens the address shown on the status-bar item with the shell's default handler.
    /// </summary>
    private void DisableEmulator(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Process.Start("http://www.vendor.example");
    }

    /// <summary>
    /// Exit command. Close raises FormClosing, so FormatRegistry still runs.
    /// </summary>
    private void ToggleXmlFile(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Page-tree menu command that locates the clicked page in the object tree. It builds and
    /// caches the page's FileLayout if needed, then asks QuoteRegistry for the matching node. If
    /// that node is found, it is opened and its first child is focused, which shows that child in
    /// the editor through Detach.
    /// </summary>
    private void LoadGroup(object sender, EventArgs e)
    {
      object[] entry = keywordsID.Tag as object[];
      if (entry == null)
      {
        return;
      }
      FileLayout page = entry[QueueHelper.SearchFile(2660967)] as FileLayout;
      if (page == null)
      {
        page = firstCategory.PublishReference((int)entry[QueueHelper.SearchFile(2660971)]);
        entry[QueueHelper.SearchFile(2660975)] = page;
      }
      TreeListNode node = QuoteRegistry(page.HideNode as ReferenceManager);
      if (node != null)
      {
        node.Expanded = QueueHelper.SearchFile(2660979) != 0;
        TestNetwork(node.Nodes[QueueHelper.SearchFile(2660983)]);
      }
    }

    /// <summary>
    /// Renders a page into a new tab unless one already exists. The menu item's Tag slot may hold
    /// the page dictionary, which is wrapped in a new FileLayout, or a FileLayout, whose HideNode
    /// gives the dictionary. Existing page tabs are matched by reference on their dictionary and
    /// simply activated.
    /// </summary>
    private void InsertPath(object sender, EventArgs e)
    {
      object[] entry = ((DXMenuItem)sender).Tag as object[];
      FileLayout page = null;
      ReferenceManager pageDictionary = entry[QueueHelper.SearchFile(2660987)] as ReferenceManager;
      if (pageDictionary == null)
      {
        page = entry[QueueHelper.SearchFile(2660991)] as FileLayout;
        if (page != null)
        {
          pageDictionary = page.HideNode as ReferenceManager;
        }
      }
      else
      {
        page = new FileLayout(pageDictionary, QueueHelper.SearchFile(2660995), QueueHelper.SearchFile(2660999) != 0, QueueHelper.SearchFile(2661003) != 0);
      }
      if (pageDictionary == null)
      {
        return;
      }

      // IndexOf returns -1 if the dictionary is not among the document's pages, and the captions
      // then show that value plus the display offset.
      int pageIndex = firstCategory.CopyProcess.EditMenu.IndexOf(pageDictionary);
      PcitureSet pageView = null;
      for (int i = QueueHelper.SearchFile(2661007); i < lineCache.Documents.Count; i += QueueHelper.SearchFile(2661015))
      {
        pageView = lineCache.Documents[i].Control as PcitureSet;
        if (pageView != null && pageView.UncheckTextFile == pageDictionary)
        {
          lineCache.ActivateDocument(pageView);
          break;
        }
        pageView = null;
      }
      if (pageView != null)
      {
        return;
      }

      // A wait form is shown and the main form is disabled for the duration of rendering. The
      // continuation undoes both.
      messageLength.ShowWaitForm();
      PackageContext.ExtractControl.messageLength.SetWaitFormDescription(string.Format(LineManager.ExtractControl(658394), pageIndex + QueueHelper.SearchFile(2661019)));
      PackageContext.ExtractControl.Enabled = QueueHelper.SearchFile(2661023) != 0;
      FormTree result = null;
      // The scheduler is captured on the UI thread, so the continuation can create controls and
      // tabs. The rendering itself runs on a pool thread after task.Start.
      TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
      Task task = new Task(() =>
      {
        result = new FormTree();
        PageService renderer = new PageService(page);
        renderer.ExtractControl(result);
      });
      // ContinueWith is called without options, so the continuation runs even if rendering throws.
      // result is assigned before rendering starts, so it is not null at that point.
      task.ContinueWith(t =>
      {
        messageLength.CloseWaitForm();
        PackageContext.ExtractControl.Enabled = QueueHelper.SearchFile(2677183) != 0;
        pageView = new PcitureSet();
        pageView.UncheckTextFile = pageDictionary;
        pageView.AllocateNode(result.CheckServer);
        urlCollection = lineCache.AddDocument(pageView, (string)null);
        urlCollection.ImageIndex = QueueHelper.SearchFile(2677187);
        urlCollection.Caption = string.Format(LineManager.ExtractControl(678704), pageIndex + QueueHelper.SearchFile(2677191));
        lineCache.ActivateDocument(pageView);
      }, scheduler);
      task.Start();
    }

    /// <summary>
    /// Remembers the right-clicked page node in keywordsID and adds the single menu item whose
    /// handler, LoadGroup, reads it.
    /// </summary>
    private void ConnectMethod(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e)
    {
      TreeListNodeMenu menu = e.Menu as TreeListNodeMenu;
      if (menu != null)
      {
        keywordsID = menu.Node;
        e.Menu.Items.Add(new DXMenuItem(LineManager.ExtractControl(658473), new EventHandler(LoadGroup)));
      }
    }

    /// <summary>
    /// Shows the focused grid row in the editor tab, creating the tab on first use. A row whose
    /// DeleteDomain is a ReferenceManager is shown directly, with its own number in the caption.
    /// Any other value is wrapped in a new ReferenceManager under a fixed key, and the caption uses
    /// the row's position in ExitTemplate. Without a value, the editor is cleared and a fixed
    /// caption is used.
    /// </summary>
    private void OpenVector(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      StoreEditor editor = null;
      if (lastHandler == null)
      {
        editor = new StoreEditor();
        lastHandler = lineCache.AddDocument(editor, (string)null);
        lastHandler.ImageIndex = QueueHelper.SearchFile(2661051);
      }
      editor = lastHandler.Control as StoreEditor;
      GridView view = sender as GridView;
      CrossReferenceEntry entry = view.FocusedRowObject as CrossReferenceEntry;
      ReferenceManager dictionary = null;
      long objectNumber = QueueHelper.SearchFile(2661055);
      if (entry != null && entry.DeleteDomain != null)
      {
        dictionary = entry.DeleteDomain as ReferenceManager;
        if (dictionary == null)
        {
          dictionary = new ReferenceManager();
          objectNumber = Array.IndexOf(firstCategory.CopyProcess.ExitTemplate, entry);
          dictionary[LineManager.ExtractControl(658662)] = entry.DeleteDomain;
        }
        else
        {
          objectNumber = dictionary.ProcessActivity;
        }
      }
      if (dictionary != null)
      {
        editor.SetCurrentObject(dictionary, null);
        lastHandler.Caption = string.Format(LineManager.ExtractControl(656637), objectNumber, dictionary.CheckContext);
      }
      else
      {
        editor.SetCurrentObject(null, null);
        lastHandler.Caption = LineManager.ExtractControl(658699);
      }
      // Unlike Detach, the tab is activated here even when it is already active.
      lineCache.ActivateDocument(editor);
    }

		/// <summary>
		/// Disposes the designer-created components together with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

    #region Designer
    /// <summary>
    /// Container owning the non-control components created in AllocateCondition, which Dispose
    /// releases.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Builds and wires all controls. Every BeginInit and SuspendLayout call is paired with an
    /// EndInit or ResumeLayout at the end, so properties set in between are applied together.
    /// </summary>
    private void AllocateCondition()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewLayout));
            this.linePosition = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.managerCache = new DevExpress.XtraBars.BarManager(this.components);
            this.activeWrapper = new DevExpress.XtraBars.Bar();
            this.nodeInitialized = new DevExpress.XtraBars.BarButtonItem();
            this.firstValues = new DevExpress.XtraBars.BarButtonItem();
            this.nextUrl = new DevExpress.XtraBars.Bar();
            this.categoryCount = new DevExpress.XtraBars.BarSubItem();
            this.cancelAvailable = new DevExpress.XtraBars.BarButtonItem();
            this.windowMap = new DevExpress.XtraBars.BarButtonItem();
            this.address = new DevExpress.XtraBars.BarSubItem();
            this.dataInitialized = new DevExpress.XtraBars.BarCheckItem();
            this.lastOptions = new DevExpress.XtraBars.BarCheckItem();
            this.versionDisposed = new DevExpress.XtraBars.BarCheckItem();
            this.rootReason = new DevExpress.XtraBars.BarSubItem();
            this.wrapperInitialized = new DevExpress.XtraBars.BarButtonItem();
            this.activePropStore = new DevExpress.XtraBars.Bar();
            this.nextCancel = new DevExpress.XtraBars.BarStaticItem();
            this.colorHeader = new DevExpress.XtraBars.BarButtonItem();
            this.rootVariable = new DevExpress.XtraBars.BarDockControl();
            this.versionMap = new DevExpress.XtraBars.BarDockControl();
            this.pathCollection = new DevExpress.XtraBars.BarDockControl();
            this.reasonList = new DevExpress.XtraBars.BarDockControl();
            this.logCount = new DevExpress.Utils.SharedImageCollection(this.components);
            this.idLength = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.captionPosition = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.nameDisposed = new DevExpress.XtraBars.Docking.DockPanel();
            this.propStoreInitialized = new DevExpress.XtraBars.Docking.DockPanel();
            this.dataMap = new DevExpress.XtraBars.Docking.ControlContainer();
            this.activeLog = new DevExpress.XtraTreeList.TreeList();
            this.handlerEnabled = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.keywordsDisposed = new DevExpress.XtraBars.Docking.DockPanel();
            this.containerToken = new DevExpress.XtraBars.Docking.ControlContainer();
            this.queryDisposed = new DevExpress.XtraTreeList.TreeList();
            this.lastUserData = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rootPath = new DevExpress.XtraBars.Docking.DockPanel();
            this.currentValues = new DevExpress.XtraBars.Docking.ControlContainer();
            this.pathDisposed = new DevExpress.XtraGrid.GridControl();
            this.propStoreCache = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.userDataCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lockAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.messageHandle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lineID = new DevExpress.XtraEditors.StyleController(this.components);
            this.keywordsList = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.captionCache = new System.Windows.Forms.OpenFileDialog();
            this.nodeHeader = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.lineCache = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.childLog = new System.Windows.Forms.SaveFileDialog();
            // The splash-screen manager that shows PageRenderWaitForm; InsertPath opens and closes
            // this wait form around page rendering.
            this.messageLength = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(PageRenderWaitForm), true, true);
            this.firstReason = new DevExpress.Utils.SvgImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.linePosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.managerCache)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logCount.ImageSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.idLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPosition)).BeginInit();
            this.nameDisposed.SuspendLayout();
            this.propStoreInitialized.SuspendLayout();
            this.dataMap.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activeLog)).BeginInit();
            this.keywordsDisposed.SuspendLayout();
            this.containerToken.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.queryDisposed)).BeginInit();
            this.rootPath.SuspendLayout();
            this.currentValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathDisposed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.propStoreCache)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineCache)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstReason)).BeginInit();
            this.SuspendLayout();
            // 
            // linePosition
            // 
            this.linePosition.PaintStyleName = "Skin";
            this.linePosition.PropertiesBar.AllowLinkLighting = false;
            // Three bars: a toolbar, the main menu and the status bar. MainMenu and StatusBar
            // below tell the manager which is which.
            this.managerCache.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.activeWrapper,
            this.nextUrl,
            this.activePropStore});
            this.managerCache.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("File", new System.Guid("b50a38bb-5211-4b6e-864c-ce1eb2e5c792")),
            new DevExpress.XtraBars.BarManagerCategory("View", new System.Guid("2e328d1b-7184-40a9-9f70-c0e55cccd09a")),
            new DevExpress.XtraBars.BarManagerCategory("Help", new System.Guid("f69cf6e6-237b-4226-86be-461cc1d36634"))});
            this.managerCache.Controller = this.linePosition;
            this.managerCache.DockControls.Add(this.rootVariable);
            this.managerCache.DockControls.Add(this.versionMap);
            this.managerCache.DockControls.Add(this.pathCollection);
            this.managerCache.DockControls.Add(this.reasonList);
            this.managerCache.DockWindowTabFont = new System.Drawing.Font("Tahoma", 9F);
            this.managerCache.Form = this;
            // Bar item ImageIndex values refer to positions in logCount, which the key list
            // further down names.
            this.managerCache.Images = this.logCount;
            this.managerCache.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.nodeInitialized,
            this.firstValues,
            this.categoryCount,
            this.cancelAvailable,
            this.windowMap,
            this.rootReason,
            this.wrapperInitialized,
            this.address,
            this.nextCancel,
            this.colorHeader,
            this.dataInitialized,
            this.lastOptions,
            this.versionDisposed});
            this.managerCache.MainMenu = this.nextUrl;
            // Upper bound for bar item Ids; new items must take Ids below it.
            this.managerCache.MaxItemId = 30;
            this.managerCache.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.idLength});
            this.managerCache.StatusBar = this.activePropStore;
            // 
            // activeWrapper
            // 
            this.activeWrapper.BarName = "Main Menu";
            this.activeWrapper.DockCol = 0;
            this.activeWrapper.DockRow = 0;
            this.activeWrapper.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.activeWrapper.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.nodeInitialized),
            new DevExpress.XtraBars.LinkPersistInfo(this.firstValues)});
            this.activeWrapper.OptionsBar.AllowQuickCustomization = false;
            this.activeWrapper.Text = "Main Menu";
            // 
            // nodeInitialized
            // 
            this.nodeInitialized.Caption = "&Open...";
            this.nodeInitialized.CategoryGuid = new System.Guid("b50a38bb-5211-4b6e-864c-ce1eb2e5c792");
            this.nodeInitialized.Id = 17;
            this.nodeInitialized.ImageOptions.ImageIndex = 0;
            this.nodeInitialized.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("nodeInitialized.ImageOptions.SvgImage")));
            this.nodeInitialized.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O);
            this.nodeInitialized.Name = "foaefvsiPackage";
            // Open item and its Ctrl+O shortcut run CheckServer.
            this.nodeInitialized.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CheckServer);
            // 
            // firstValues
            // 
            this.firstValues.Caption = "&Save...";
            this.firstValues.CategoryGuid = new System.Guid("b50a38bb-5211-4b6e-864c-ce1eb2e5c792");
            this.firstValues.Id = 18;
            this.firstValues.ImageOptions.ImageIndex = 1;
            this.firstValues.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("firstValues.ImageOptions.SvgImage")));
            this.firstValues.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S);
            this.firstValues.Name = "replaceOptimization";
            // Save item and its Ctrl+S shortcut run ClearFile.
            this.firstValues.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearFile);
            // 
            // nextUrl
            // 
            this.nextUrl.BarName = "Main menu";
            this.nextUrl.DockCol = 0;
            this.nextUrl.DockRow = 0;
            this.nextUrl.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            // The File, View and Help submenus make up the main menu bar.
            this.nextUrl.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.categoryCount),
            new DevExpress.XtraBars.LinkPersistInfo(this.address),
            new DevExpress.XtraBars.LinkPersistInfo(this.rootReason)});
            this.nextUrl.OptionsBar.AllowQuickCustomization = false;
            this.nextUrl.OptionsBar.MultiLine = true;
            this.nextUrl.OptionsBar.UseWholeRow = true;
            this.nextUrl.Text = "Main menu";
            // 
            // categoryCount
            // 
            this.categoryCount.Caption = "&File";
            this.categoryCount.CategoryGuid = new System.Guid("b50a38bb-5211-4b6e-864c-ce1eb2e5c792");
            this.categoryCount.Id = 9;
            this.categoryCount.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.nodeInitialized),
            new DevExpress.XtraBars.LinkPersistInfo(this.firstValues),
            new DevExpress.XtraBars.LinkPersistInfo(this.cancelAvailable),
            new DevExpress.XtraBars.LinkPersistInfo(this.windowMap, true)});
            this.categoryCount.Name = "referenceInitialized";
            // 
            // cancelAvailable
            // 
            this.cancelAvailable.Caption = "S&ave as...";
            this.cancelAvailable.CategoryGuid = new System.Guid("b50a38bb-5211-4b6e-864c-ce1eb2e5c792");
            this.cancelAvailable.Id = 20;
            this.cancelAvailable.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A));
            this.cancelAvailable.Name = "databaseSet";
            // Save As runs InsertActivity, which asks for a new path before writing.
            this.cancelAvailable.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.InsertActivity);
            // 
            // windowMap
            // 
            this.windowMap.Caption = "E&xit";
            this.windowMap.CategoryGuid = new System.Guid("b50a38bb-5211-4b6e-864c-ce1eb2e5c792");
            this.windowMap.Id = 10;
            this.windowMap.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4));
            this.windowMap.Name = "toggleCancel";
            // Exit closes the form through ToggleXmlFile.
            this.windowMap.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleXmlFile);
            // 
            // address
            // 
            this.address.Caption = "&View";
            this.address.CategoryGuid = new System.Guid("2e328d1b-7184-40a9-9f70-c0e55cccd09a");
            this.address.Id = 27;
            this.address.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.dataInitialized),
            new DevExpress.XtraBars.LinkPersistInfo(this.lastOptions),
            new DevExpress.XtraBars.LinkPersistInfo(this.versionDisposed)});
            this.address.Name = "backupVersion";
            // On popup, the View menu's check states are refreshed from panel visibility before
            // they are displayed.
            this.address.Popup += new System.EventHandler(this.FindDatabase);
            // 
            // dataInitialized
            // 
            this.dataInitialized.Caption = "&Properties";
            this.dataInitialized.Id = 25;
            this.dataInitialized.ImageOptions.ImageIndex = 5;
            this.dataInitialized.Name = "xactKeywords";
            // The three check items toggle their panels through FormatControl, CloseAssistant and
            // SplitBookmark.
            this.dataInitialized.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.FormatControl);
            // 
            // lastOptions
            // 
            this.lastOptions.Caption = "&Bookmarks";
            this.lastOptions.Id = 27;
            this.lastOptions.ImageOptions.ImageIndex = 6;
            this.lastOptions.Name = "projectXactAvailable";
            this.lastOptions.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.CloseAssistant);
            // 
            // versionDisposed
            // 
            this.versionDisposed.Caption = "F&ind/Replace";
            this.versionDisposed.Id = 28;
            this.versionDisposed.ImageOptions.ImageIndex = 7;
            this.versionDisposed.Name = "replaceStore";
            this.versionDisposed.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.SplitBookmark);
            // 
            // rootReason
            // 
            this.rootReason.Caption = "&Help";
            this.rootReason.CategoryGuid = new System.Guid("f69cf6e6-237b-4226-86be-461cc1d36634");
            this.rootReason.Id = 13;
            this.rootReason.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.wrapperInitialized)});
            this.rootReason.Name = "lineCheck";
            // 
            // wrapperInitialized
            // 
            this.wrapperInitialized.Caption = "A&bout...";
            this.wrapperInitialized.CategoryGuid = new System.Guid("f69cf6e6-237b-4226-86be-461cc1d36634");
            this.wrapperInitialized.Id = 19;
            this.wrapperInitialized.ImageOptions.ImageIndex = 11;
            this.wrapperInitialized.Name = "keywordsHeader";
            // The About item opens the dialog shown by LoadReference.
            this.wrapperInitialized.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadReference);
            // 
            // activePropStore
            // 
            this.activePropStore.BarName = "Status Bar";
            this.activePropStore.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.activePropStore.DockCol = 0;
            this.activePropStore.DockRow = 0;
            this.activePropStore.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            // Status bar: nextCancel receives the version and size text from IncreaseDomain;
            // colorHeader opens a web page when clicked.
            this.activePropStore.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.nextCancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.colorHeader)});
            this.activePropStore.OptionsBar.AllowQuickCustomization = false;
            this.activePropStore.OptionsBar.DrawDragBorder = false;
            this.activePropStore.OptionsBar.UseWholeRow = true;
            this.activePropStore.Text = "Status Bar";
            // 
            // nextCancel
            // 
            this.nextCancel.Id = 22;
            this.nextCancel.Name = "nextOptions";
            // 
            // colorHeader
            // 
            this.colorHeader.Caption = "http://www.vendor.example";
            this.colorHeader.Id = 23;
            this.colorHeader.ItemInMenuAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 10F);
            this.colorHeader.ItemInMenuAppearance.Normal.Options.UseFont = true;
            this.colorHeader.Name = "replaceDatabase";
            this.colorHeader.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DisableEmulator);
            // 
            // rootVariable
            // 
            this.rootVariable.CausesValidation = false;
            this.rootVariable.Dock = System.Windows.Forms.DockStyle.Top;
            this.rootVariable.Location = new System.Drawing.Point(0, 0);
            this.rootVariable.Manager = this.managerCache;
            this.rootVariable.Size = new System.Drawing.Size(1402, 37);
            // 
            // versionMap
            // 
            this.versionMap.CausesValidation = false;
            this.versionMap.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.versionMap.Location = new System.Drawing.Point(0, 761);
            this.versionMap.Manager = this.managerCache;
            this.versionMap.Size = new System.Drawing.Size(1402, 10);
            // 
            // pathCollection
            // 
            this.pathCollection.CausesValidation = false;
            this.pathCollection.Dock = System.Windows.Forms.DockStyle.Left;
            this.pathCollection.Location = new System.Drawing.Point(0, 37);
            this.pathCollection.Manager = this.managerCache;
            this.pathCollection.Size = new System.Drawing.Size(0, 724);
            // 
            // reasonList
            // 
            this.reasonList.CausesValidation = false;
            this.reasonList.Dock = System.Windows.Forms.DockStyle.Right;
            this.reasonList.Location = new System.Drawing.Point(1402, 37);
            this.reasonList.Manager = this.managerCache;
            this.reasonList.Size = new System.Drawing.Size(0, 724);
            // 
            // logCount
            // 
            this.logCount.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("logCount.ImageSource.ImageStream")));
            this.logCount.ImageSource.Images.SetKeyName(0, "Open_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(1, "Save2_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(2, "SaveAs_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(3, "NavigationBar_Style4_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(4, "NavigationBar_Style1_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(5, "PropertySheet_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(6, "Bookmarks_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(7, "Find_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(8, "WordCount_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(9, "Frame_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(10, "Aggregation_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(11, "Regex_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(12, "Joining_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(13, "MarkerToNumber_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(14, "Union_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(15, "Extract_16x16 - 复制.png");
            this.logCount.ImageSource.Images.SetKeyName(16, "Extract_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(17, "MarkerToNumber_16x16 - 复制.png");
            this.logCount.ImageSource.Images.SetKeyName(18, "MarkerToNumber_16x16 - 复制 - 复制.png");
            this.logCount.ImageSource.Images.SetKeyName(19, "Intersection_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(20, "ExtractToFolder_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(21, "NaturalSort_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(22, "RemoveDuplicates_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(23, "UnionAll_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(24, "Compress_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(25, "Condition_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(26, "SaveAll_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(27, "Insert_16x16.png");
            this.logCount.ImageSource.Images.SetKeyName(28, LineManager.ExtractControl(660736));
            this.logCount.ImageSource.Images.SetKeyName(29, LineManager.ExtractControl(660763));
            this.logCount.ImageSource.Images.SetKeyName(30, LineManager.ExtractControl(660788));
            this.logCount.ImageSource.Images.SetKeyName(31, LineManager.ExtractControl(660839));
            this.logCount.ParentControl = this;
            // 
            // idLength
            // 
            this.idLength.AutoHeight = false;
            this.idLength.Name = "foeckrvsitArbitary";
            // 
            // captionPosition
            // 
            this.captionPosition.Controller = this.linePosition;
            this.captionPosition.Form = this;
            this.captionPosition.Images = this.logCount;
            this.captionPosition.MenuManager = this.managerCache;
            // nameDisposed is the one root panel docked on the left. It holds the three other
            // panels as tabs.
            this.captionPosition.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.nameDisposed});
            this.captionPosition.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar"});
            // 
            // nameDisposed
            // 
            this.nameDisposed.ActiveChild = this.propStoreInitialized;
            this.nameDisposed.Controls.Add(this.propStoreInitialized);
            this.nameDisposed.Controls.Add(this.keywordsDisposed);
            this.nameDisposed.Controls.Add(this.rootPath);
            this.nameDisposed.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.nameDisposed.FloatVertical = true;
            this.nameDisposed.ID = new System.Guid("30cf4032-51ed-440c-8bf7-ab5d96b10ae7");
            this.nameDisposed.ImageOptions.ImageIndex = 10;
            this.nameDisposed.Location = new System.Drawing.Point(0, 37);
            this.nameDisposed.Name = "foipbqsgtApplication";
            this.nameDisposed.OriginalSize = new System.Drawing.Size(239, 200);
            this.nameDisposed.Size = new System.Drawing.Size(239, 724);
            this.nameDisposed.Tabbed = true;
            this.nameDisposed.Text = "foipbqsgtApplication";
            // 
            // propStoreInitialized
            // 
            this.propStoreInitialized.Controls.Add(this.dataMap);
            this.propStoreInitialized.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.propStoreInitialized.FloatVertical = true;
            this.propStoreInitialized.Font = new System.Drawing.Font("Tahoma", 9F);
            this.propStoreInitialized.ID = new System.Guid("933d1b27-b585-4c31-bf9c-5a19c78f35bd");
            this.propStoreInitialized.ImageOptions.ImageIndex = 5;
            this.propStoreInitialized.Location = new System.Drawing.Point(3, 33);
            this.propStoreInitialized.Name = "photoOptions";
            this.propStoreInitialized.OriginalSize = new System.Drawing.Size(200, 200);
            this.propStoreInitialized.Size = new System.Drawing.Size(233, 688);
            this.propStoreInitialized.Text = "&Properties";
            // 
            // dataMap
            // 
            this.dataMap.Controls.Add(this.activeLog);
            this.dataMap.Location = new System.Drawing.Point(2, 30);
            this.dataMap.Name = "port0MethodParameter";
            this.dataMap.Size = new System.Drawing.Size(229, 656);
            this.dataMap.TabIndex = 0;
            // 
            // activeLog
            // 
            this.activeLog.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.activeLog.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.activeLog.Appearance.FocusedRow.Options.UseBackColor = true;
            this.activeLog.Appearance.FocusedRow.Options.UseForeColor = true;
            this.activeLog.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.activeLog.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.activeLog.Appearance.SelectedRow.Options.UseBackColor = true;
            this.activeLog.Appearance.SelectedRow.Options.UseForeColor = true;
            this.activeLog.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.handlerEnabled});
            // The object tree fills its panel, with column headers hidden. The images shown next
            // to nodes come from logCount through StateImageList.
            this.activeLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeLog.Location = new System.Drawing.Point(0, 0);
            this.activeLog.MenuManager = this.managerCache;
            this.activeLog.Name = "bodyArbitarySettings";
            this.activeLog.OptionsMenu.ShowExpandCollapseItems = false;
            this.activeLog.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.activeLog.OptionsView.AutoWidth = false;
            this.activeLog.OptionsView.BestFitNodes = DevExpress.XtraTreeList.TreeListBestFitNodes.Visible;
            this.activeLog.OptionsView.ShowColumns = false;
            this.activeLog.Size = new System.Drawing.Size(229, 656);
            this.activeLog.StateImageList = this.logCount;
            this.activeLog.TabIndex = 2;
            // BeforeExpand loads children, AfterExpand refits widths, BeforeFocusNode commits
            // edits, FocusedNodeChanged shows the object and PopupMenuShowing builds the menu.
            // Each depends on the Tag conventions set when the nodes are created.
            this.activeLog.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.EnableSelection);
            this.activeLog.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.ToggleMemory);
            this.activeLog.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.LoadDeployment);
            this.activeLog.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.Detach);
            this.activeLog.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.BuildEmulator);
            // 
            // handlerEnabled
            // 
            this.handlerEnabled.Caption = "Catalog";
            this.handlerEnabled.FieldName = "bookmarkHeader";
            this.handlerEnabled.MinWidth = 32;
            this.handlerEnabled.Name = "bookmarkHeader";
            // Labels are read-only in the tree; they are changed only through SetValue in the
            // handlers above.
            this.handlerEnabled.OptionsColumn.AllowEdit = false;
            this.handlerEnabled.OptionsColumn.AllowMove = false;
            this.handlerEnabled.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.handlerEnabled.OptionsColumn.AllowSort = false;
            this.handlerEnabled.OptionsColumn.ReadOnly = true;
            this.handlerEnabled.OptionsColumn.ShowInCustomizationForm = false;
            this.handlerEnabled.Visible = true;
            this.handlerEnabled.VisibleIndex = 0;
            this.handlerEnabled.Width = 246;
            // 
            // keywordsDisposed
            // 
            this.keywordsDisposed.Controls.Add(this.containerToken);
            this.keywordsDisposed.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.keywordsDisposed.ID = new System.Guid("3e7ed929-3675-4a07-a7fb-4047e293e8c8");
            this.keywordsDisposed.ImageOptions.ImageIndex = 6;
            this.keywordsDisposed.Location = new System.Drawing.Point(3, 33);
            this.keywordsDisposed.Name = "toPropertyframeNameValue";
            this.keywordsDisposed.OriginalSize = new System.Drawing.Size(200, 200);
            this.keywordsDisposed.Size = new System.Drawing.Size(233, 688);
            this.keywordsDisposed.Text = "&Bookmarks";
            // 
            // containerToken
            // 
            this.containerToken.Controls.Add(this.queryDisposed);
            this.containerToken.Location = new System.Drawing.Point(2, 34);
            this.containerToken.Name = "sourceScenes0FishDisplay";
            this.containerToken.Size = new System.Drawing.Size(229, 652);
            this.containerToken.TabIndex = 0;
            // 
            // queryDisposed
            // 
            this.queryDisposed.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.lastUserData});
            this.queryDisposed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryDisposed.Location = new System.Drawing.Point(0, 0);
            this.queryDisposed.MenuManager = this.managerCache;
            this.queryDisposed.Name = "loadParameterInformation";
            this.queryDisposed.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.queryDisposed.OptionsView.ShowColumns = false;
            this.queryDisposed.Size = new System.Drawing.Size(229, 652);
            this.queryDisposed.StateImageList = this.logCount;
            this.queryDisposed.TabIndex = 1;
            // Page tree events: pages are listed on first expansion, shown on focus, and offered
            // the locate command on right-click.
            this.queryDisposed.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.ResolvePackage);
            this.queryDisposed.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ReplaceFile);
            this.queryDisposed.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.ConnectMethod);
            // 
            // lastUserData
            // 
            this.lastUserData.Caption = "&Thumbnails";
            this.lastUserData.FieldName = "photoTemplate";
            this.lastUserData.MinWidth = 32;
            this.lastUserData.Name = "photoTemplate";
            this.lastUserData.OptionsColumn.AllowEdit = false;
            this.lastUserData.OptionsColumn.AllowMove = false;
            this.lastUserData.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.lastUserData.OptionsColumn.AllowSort = false;
            this.lastUserData.Visible = true;
            this.lastUserData.VisibleIndex = 0;
            this.lastUserData.Width = 246;
            // 
            // rootPath
            // 
            this.rootPath.Controls.Add(this.currentValues);
            this.rootPath.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.rootPath.ID = new System.Guid("07fdec88-6b3e-4926-9947-c15acf1247ab");
            this.rootPath.ImageOptions.ImageIndex = 7;
            this.rootPath.Location = new System.Drawing.Point(3, 33);
            this.rootPath.Name = "signTestView";
            this.rootPath.OriginalSize = new System.Drawing.Size(200, 200);
            this.rootPath.Size = new System.Drawing.Size(233, 688);
            this.rootPath.Text = "F&ind/Replace";
            // 
            // currentValues
            // 
            this.currentValues.Controls.Add(this.pathDisposed);
            this.currentValues.Location = new System.Drawing.Point(2, 28);
            this.currentValues.Name = "frenchCancelManager";
            this.currentValues.Size = new System.Drawing.Size(229, 658);
            this.currentValues.TabIndex = 0;
            // 
            // pathDisposed
            // 
            this.pathDisposed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathDisposed.Location = new System.Drawing.Point(0, 0);
            this.pathDisposed.MainView = this.propStoreCache;
            this.pathDisposed.MenuManager = this.managerCache;
            this.pathDisposed.Name = "lockTextUserInterface";
            this.pathDisposed.Size = new System.Drawing.Size(229, 658);
            this.pathDisposed.TabIndex = 13;
            this.pathDisposed.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.propStoreCache});
            // 
            // propStoreCache
            // 
            this.propStoreCache.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.userDataCount,
            this.lockAvailable,
            this.messageHandle});
            this.propStoreCache.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.propStoreCache.GridControl = this.pathDisposed;
            this.propStoreCache.Name = "keywordsTemplate";
            // The grid is read-only. FocusedRowChanged opens the row's object, and the unbound
            // column data comes from the DeleteProject handler.
            this.propStoreCache.OptionsBehavior.Editable = false;
            this.propStoreCache.OptionsCustomization.AllowFilter = false;
            this.propStoreCache.OptionsCustomization.AllowGroup = false;
            this.propStoreCache.OptionsMenu.EnableColumnMenu = false;
            this.propStoreCache.OptionsMenu.EnableFooterMenu = false;
            this.propStoreCache.OptionsMenu.EnableGroupPanelMenu = false;
            this.propStoreCache.OptionsView.ShowGroupPanel = false;
            this.propStoreCache.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OpenVector);
            this.propStoreCache.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.DeleteProject);
            // 
            // userDataCount
            // 
            this.userDataCount.Caption = "IndexValue";
            this.userDataCount.FieldName = "processUser";
            this.userDataCount.Name = "processUser";
            // The three unbound columns declare the integer, long and string types their handler
            // must supply.
            this.userDataCount.UnboundDataType = typeof(int);
            this.userDataCount.Visible = true;
            this.userDataCount.VisibleIndex = 0;
            // 
            // lockAvailable
            // 
            this.lockAvailable.Caption = "Index";
            this.lockAvailable.FieldName = "userEvent";
            this.lockAvailable.Name = "userEvent";
            this.lockAvailable.UnboundDataType = typeof(long);
            this.lockAvailable.Visible = true;
            this.lockAvailable.VisibleIndex = 1;
            // 
            // messageHandle
            // 
            this.messageHandle.Caption = "Context";
            this.messageHandle.FieldName = "timerThread";
            this.messageHandle.Name = "timerThread";
            this.messageHandle.UnboundDataType = typeof(string);
            this.messageHandle.Visible = true;
            this.messageHandle.VisibleIndex = 2;
            // 
            // captionCache
            // 
            this.captionCache.DefaultExt = "xml";
            // The Open dialog's default extension and filter; the Save As dialog below uses the
            // same settings.
            this.captionCache.Filter = "Collection file(*.xml)|*.xml";
            // 
            // nodeHeader
            // 
            this.nodeHeader.BarAndDockingController = this.linePosition;
            this.nodeHeader.Images = this.logCount;
            // Documents are hosted as MDI children of this form, and the TabbedView shows each one
            // as a tab.
            this.nodeHeader.MdiParent = this;
            this.nodeHeader.MenuManager = this.managerCache;
            this.nodeHeader.View = this.lineCache;
            this.nodeHeader.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.lineCache});
            // DocumentClosed lets FreeBitmap drop the cached tab fields.
            this.lineCache.DocumentClosed += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(this.FreeBitmap);
            // 
            // childLog
            // 
            this.childLog.DefaultExt = "xml";
            this.childLog.Filter = "Collection file(*.xml)|*.xml";
            // 
            // messageLength
            // 
            this.messageLength.ClosingDelay = 500;
            // 
            // ViewLayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1402, 771);
            this.Controls.Add(this.nameDisposed);
            this.Controls.Add(this.pathCollection);
            this.Controls.Add(this.reasonList);
            this.Controls.Add(this.versionMap);
            this.Controls.Add(this.rootVariable);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("ViewLayout.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("ViewLayout.IconOptions.Image")));
            // Required for the DocumentManager to host documents as MDI children.
            this.IsMdiContainer = true;
            this.Name = "TestLayout";
            this.Text = "PDF Explorer";
            // FormClosing runs FormatRegistry; Shown runs DeleteIcon, which opens the initial
            // file.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormatRegistry);
            this.Shown += new System.EventHandler(this.DeleteIcon);
            ((System.ComponentModel.ISupportInitialize)(this.linePosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.managerCache)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logCount.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.idLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionPosition)).EndInit();
            this.nameDisposed.ResumeLayout(false);
            this.propStoreInitialized.ResumeLayout(false);
            this.dataMap.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.activeLog)).EndInit();
            this.keywordsDisposed.ResumeLayout(false);
            this.containerToken.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.queryDisposed)).EndInit();
            this.rootPath.ResumeLayout(false);
            this.currentValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pathDisposed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propStoreCache)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineCache)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.firstReason)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}


        #endregion

        private DevExpress.XtraBars.BarAndDockingController linePosition;
        private DevExpress.XtraBars.BarManager managerCache;
        private DevExpress.XtraBars.Bar activeWrapper;
        private DevExpress.XtraBars.Bar nextUrl;
        private DevExpress.XtraBars.Bar activePropStore;
        private DevExpress.XtraBars.BarDockControl rootVariable;
        private DevExpress.XtraBars.BarDockControl versionMap;
        private DevExpress.XtraBars.BarDockControl pathCollection;
        private DevExpress.XtraBars.BarDockControl reasonList;
        /// <summary>
        /// Internal, so the image collection can be reached outside this class; ChangeResource
        /// returns it as well.
        /// </summary>
        internal DevExpress.Utils.SharedImageCollection logCount;
        private DevExpress.XtraBars.BarButtonItem nodeInitialized;
        private DevExpress.XtraBars.BarButtonItem firstValues;
        private DevExpress.XtraBars.BarSubItem categoryCount;
        private DevExpress.XtraBars.BarButtonItem cancelAvailable;
        private DevExpress.XtraBars.BarButtonItem windowMap;
        private DevExpress.XtraBars.BarSubItem rootReason;
        private DevExpress.XtraBars.BarButtonItem wrapperInitialized;
        private DevExpress.XtraEditors.StyleController lineID;
        private DevExpress.LookAndFeel.DefaultLookAndFeel keywordsList;
        private DevExpress.XtraBars.Docking.DockManager captionPosition;
        private DevExpress.XtraBars.Docking.DockPanel propStoreInitialized;
        private DevExpress.XtraBars.Docking.ControlContainer dataMap;
        /// <summary>
        /// The object tree whose node Tags carry the document and ConfigSettings objects.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList activeLog;
        private DevExpress.XtraTreeList.Columns.TreeListColumn handlerEnabled;
        private DevExpress.XtraBars.BarSubItem address;
        private System.Windows.Forms.OpenFileDialog captionCache;
        private DevExpress.XtraBars.Docking2010.DocumentManager nodeHeader;
        /// <summary>
        /// The tabbed view whose documents are the editor, viewer and page tabs cached in the
        /// BaseDocument fields.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView lineCache;
        private DevExpress.XtraBars.BarStaticItem nextCancel;
        private DevExpress.XtraBars.BarButtonItem colorHeader;
        private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit idLength;
        private DevExpress.XtraBars.BarCheckItem dataInitialized;
        private System.Windows.Forms.SaveFileDialog childLog;
        private DevExpress.XtraBars.Docking.DockPanel keywordsDisposed;
        private DevExpress.XtraBars.Docking.ControlContainer containerToken;
        private DevExpress.XtraBars.BarCheckItem lastOptions;
        /// <summary>
        /// The page tree, whose node Tags are object arrays of page index and page object.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList queryDisposed;
        private DevExpress.XtraBars.Docking.DockPanel nameDisposed;
        private DevExpress.XtraTreeList.Columns.TreeListColumn lastUserData;
        /// <summary>
        /// Internal; InsertPath reaches a field of this name through PackageContext.ExtractControl
        /// to set the wait-form description.
        /// </summary>
        internal DevExpress.XtraSplashScreen.SplashScreenManager messageLength;
        private DevExpress.Utils.SvgImageCollection firstReason;
        private DevExpress.XtraBars.BarCheckItem versionDisposed;
        private DevExpress.XtraBars.Docking.DockPanel rootPath;
        private DevExpress.XtraBars.Docking.ControlContainer currentValues;
        /// <summary>
        /// The grid bound to the document's DisableAddin collection by ConnectAction and HideNode.
        /// </summary>
        private DevExpress.XtraGrid.GridControl pathDisposed;
        private DevExpress.XtraGrid.Views.Grid.GridView propStoreCache;
        private DevExpress.XtraGrid.Columns.GridColumn userDataCount;
        private DevExpress.XtraGrid.Columns.GridColumn lockAvailable;
        private DevExpress.XtraGrid.Columns.GridColumn messageHandle;
	}
}
