using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// Represents a list of normalPagers.
  /// </summary>
  internal sealed class ImageEditor : List<AssemblyList> { internal ImageEditor(GroupInvoker PropertyBrowser) { } }

  /// <summary>
  /// Represents a NodeScope
  /// </summary>
  internal class NodeScope
  {
    private XmlDocument PaperTool;
    private ImageEditor CheckVectorId;
    private List<XmlNode> AddActivity;
    private String ReduceOperation;

    /// <summary>
    /// NodeScope does not have a default constructor.
    /// </summary>
    /// <param name="PaperTool">The XmlDocument.</param>
    internal NodeScope(XmlDocument PaperTool)
    {
      this.PaperTool = PaperTool;
    }

    /// <summary>
    /// Gets the normalPagers.
    /// </summary>
    internal ImageEditor DetachView
    {
      get { return CheckVectorId; }
    }

    /// <summary>
    /// Gets the actions.
    /// </summary>
    internal List<XmlNode> AllocateQueue
    {
      get { return AddActivity; }
    }

    /// <summary>
    /// Gets the documentTitle.
    /// </summary>
    internal String GenerateOutline
    {
      get { return ReduceOperation; }
    }

    /// <summary>
    /// Gets the parsed items from the given XmlDocument. 
    /// </summary>
    internal void PublishPciture()
    {
      // Each lookup below is optional. A missing node leaves its field null rather than throwing.
      XmlNode root = PaperTool.Root;

      string[] documentTitlePath = new string[AspectSettings.DisposeTreeNode(23865)];
      documentTitlePath[AspectSettings.DisposeTreeNode(23869)] = TextFileSerializer.ShowBuilder(31056);
      XmlNode documentTitle = root.SelectSingleNode(documentTitlePath);

      XmlName documentTitleName = new XmlName(TextFileSerializer.ShowBuilder(31059));
      // When documentTitle is null, the test short-circuits and the attribute is never read. The
      // title is trimmed.
      if (documentTitle == null ? AspectSettings.DisposeTreeNode(23873) != 0 : documentTitle.Attributes[documentTitleName] != null)
      {
        this.ReduceOperation = documentTitle.Attributes[documentTitleName].Trim();
      }

      string[] userApplicationPath = new string[AspectSettings.DisposeTreeNode(23877)];
      userApplicationPath[AspectSettings.DisposeTreeNode(23881)] = TextFileSerializer.ShowBuilder(30776);
      XmlNode userApplication = root.SelectSingleNode(userApplicationPath);

      if (userApplication != null)
      {
        this.CheckVectorId = UnregisterPage(userApplication.ChildNodes);
      }

      string[] actionCollectionPath = new string[AspectSettings.DisposeTreeNode(23885)];
      actionCollectionPath[AspectSettings.DisposeTreeNode(23889)] = TextFileSerializer.ShowBuilder(31109);
      XmlNode actionCollection = root.SelectSingleNode(actionCollectionPath);

      if (actionCollection != null)
      {
        // Keeps the same list that ChildNodes returns, rather than building a new one.
        this.AddActivity = actionCollection.ChildNodes;
      }
    }

    /// <summary>
    /// Creates the normalPager tree.
    /// </summary>
    /// <param name="retVector">List of nodes.</param>
    /// <returns>The normalPager tree.</returns>
    private ImageEditor UnregisterPage(List<XmlNode> retVector)
    {
      // Builds the nested tree first, then flattens it into one list of leaf entries.
      ImageEditor normalPagers = LoadMenu(retVector);
      normalPagers = FormatSelection(normalPagers);

      return normalPagers;
    }

    /// <summary>
    /// Creates the normalPagers.
    /// </summary>
    /// <param name="retVector">List of nodes.</param>
    /// <returns>The normalPagers.</returns>
    private ImageEditor LoadMenu(List<XmlNode> retVector)
    {
      ImageEditor normalPagers = new ImageEditor(null);

      XmlName titleName = new XmlName(TextFileSerializer.ShowBuilder(25312));

      for (int i = AspectSettings.DisposeTreeNode(23893); i < retVector.Count; i += AspectSettings.DisposeTreeNode(23941))
      {
        String title = "";
        String actions = "";
        XmlNode node = retVector[i];

        //attribute title

        if (node.Attributes[titleName] != null)
        {
          title = node.Attributes[titleName].Trim();
        }

        // Entries whose trimmed title is empty are skipped, along with all of their children.
        if (title.Length > AspectSettings.DisposeTreeNode(23897))
        {
          AssemblyList normalPager = new AssemblyList(title, actions, null);
          normalPagers.Add(normalPager);

          string[] nodesPath = new string[AspectSettings.DisposeTreeNode(23901)];
          nodesPath[AspectSettings.DisposeTreeNode(23905)] = TextFileSerializer.ShowBuilder(31122);
          List<XmlNode> nodes = node.SelectNodes(nodesPath);

          // Child entries take priority: a node that has children never gets actions. A node with
          // one action gets AllocateQueue, a node with several gets the GenerateOutline array.
          if (nodes.Count > AspectSettings.DisposeTreeNode(23909))
          {
            normalPager.PublishPciture = LoadMenu(nodes);
          }
          else
          {
            string[] actionNamesPath = new string[AspectSettings.DisposeTreeNode(23913)];
            actionNamesPath[AspectSettings.DisposeTreeNode(23917)] = TextFileSerializer.ShowBuilder(30891);
            List<XmlNode> actionNames = node.SelectNodes(actionNamesPath);
            if (actionNames.Count > AspectSettings.DisposeTreeNode(23921))
            {
              if (actionNames.Count > AspectSettings.DisposeTreeNode(23925))
              {
                String[] evaluators = new String[actionNames.Count];

                for (int j = AspectSettings.DisposeTreeNode(23929); j < actionNames.Count; j += AspectSettings.DisposeTreeNode(23933))
                {
                  evaluators[j] = actionNames[j].Content;
                }

                normalPager.GenerateOutline = evaluators;
              }
              else
              {
                normalPager.AllocateQueue = actionNames[AspectSettings.DisposeTreeNode(23937)].Content;
              }
            }
          }
        }
      }

      return normalPagers;
    }

    /// <summary>
    /// Formats the normalPager tree.
    /// </summary>
    /// <param name="ReplaceMark">The normalPager tree.</param>
    /// <returns>The formatted normalPager tree.</returns>
    private ImageEditor FormatSelection(ImageEditor ReplaceMark)
    {
      ImageEditor outNormalPagers = new ImageEditor(null);

      for (int i = AspectSettings.DisposeTreeNode(23945); i < ReplaceMark.Count; i += AspectSettings.DisposeTreeNode(23949))
      {
        SplitProject(outNormalPagers, ReplaceMark[i].DetachView, ReplaceMark[i]);
      }

      return outNormalPagers;
    }

    /// <summary>
    /// Splits the normalPagers to single normalPagers.
    /// </summary>
    /// <param name="HandleDisplay">The new normalPagers.</param>
    /// <param name="CacheRadioButtonList">The title.</param>
    /// <param name="classifyToolbar">The normalPager.</param>
    private void SplitProject(ImageEditor HandleDisplay, String CacheRadioButtonList, AssemblyList classifyToolbar)
    {
      // Recurses until it reaches a node with no children. Each leaf keeps the titles of its
      // ancestors, joined by the separator, as its single title; for example, parent "A" and child
      // "B" give "A" + separator + "B". Parents are not added themselves.
      if (classifyToolbar.PublishPciture == null ? AspectSettings.DisposeTreeNode(23957) != 0 : classifyToolbar.PublishPciture.Count > AspectSettings.DisposeTreeNode(23953))
      {
        for (int i = AspectSettings.DisposeTreeNode(23961); i < classifyToolbar.PublishPciture.Count; i += AspectSettings.DisposeTreeNode(23965))
        {
          SplitProject(HandleDisplay, CacheRadioButtonList + TextFileSerializer.ShowBuilder(26393) + classifyToolbar.PublishPciture[i].DetachView, classifyToolbar.PublishPciture[i]);
        }
      }
      else
      {
        AssemblyList normalPager = new AssemblyList(CacheRadioButtonList, classifyToolbar.AllocateQueue, classifyToolbar.GenerateOutline);
        HandleDisplay.Add(normalPager);
      }
    }
  }
}
