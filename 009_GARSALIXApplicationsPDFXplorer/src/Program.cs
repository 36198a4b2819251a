/*
 * Builds RegistryType and AssistantEditor objects sized from a value measured for a string, and
 * merges equal PDF objects reachable from forms or templates. ComponentScope gets that value from
 * a MenuManager, adds padding taken from three static lookups, and for a RegistryType runs a fixed
 * sequence of calls on its InsertActivity before writing the text through a ServerOptions.
 * FormHelper replaces each childPath value that equals one already seen with that earlier object,
 * and follows each qualifying lineInstance reference once per top-level call.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
  internal class ComponentScope
  {
    public ComponentScope()
    {
    }

    /// <summary>
    /// These statics are shadowed by same-named parameters in RebuildToolbar, so the methods reach
    /// them as ComponentScope.keywordsID and so on; leaving off the qualifier silently uses the
    /// parameter.
    /// </summary>
    private static double keywordsID = QueueHelper.ToggleAssistant(60681);
    private static double windowAvailable = QueueHelper.ToggleAssistant(60689);
    private static double firstCategory = QueueHelper.ToggleAssistant(60697);


    internal static RegistryType RebuildToolbar(string keywordsID, ConditionContext windowAvailable, double firstCategory)
    {
      ActivatorService activatorService = new MenuManager();
      // num is what LoadConnection returns for the text and the static keywordsID. RegistryType
      // gets num plus a looked-up multiple of the sum of the other two statics, and the static
      // keywordsID plus another such multiple.
      double num = activatorService.LoadConnection(keywordsID, ComponentScope.keywordsID);
      RegistryType registryType = new RegistryType(
        num + QueueHelper.ToggleAssistant(60461) * (ComponentScope.windowAvailable + ComponentScope.firstCategory),
        ComponentScope.keywordsID + QueueHelper.ToggleAssistant(60469) *
        (ComponentScope.windowAvailable + ComponentScope.firstCategory));
      // The parameter firstCategory is applied only when it is below a looked-up threshold,
      // through an ActionAttribute that sets both DeleteDomain and DeployEditor to it.
      if (firstCategory < QueueHelper.ToggleAssistant(60477))
      {
        ActionAttribute obj = new ActionAttribute
        {
          DeleteDomain = firstCategory,
          DeployEditor = firstCategory
        };
        registryType.InsertActivity.LoadConnection(obj);
      }

      MenuItemInfo menuItemInfo = new MenuItemInfo(windowAvailable,
        QueueHelper.ToggleAssistant(60485));
      IconInfo propertyVectorBoundingBox = new IconInfo();
      // Two corners are offset from the static firstCategory by a fraction of
      // menuItemInfo.LoadOutline. The other two are RegistryType's ToggleMenu and LoadConnection
      // less LoadOutline and a multiple of firstCategory.
      propertyVectorBoundingBox.SortEmulator(
        ComponentScope.firstCategory + menuItemInfo.LoadOutline / QueueHelper.ToggleAssistant(60493),
        ComponentScope.firstCategory + menuItemInfo.LoadOutline / QueueHelper.ToggleAssistant(60501),
        registryType.ToggleMenu - menuItemInfo.LoadOutline - QueueHelper.ToggleAssistant(60509) *
        ComponentScope.firstCategory,
        registryType.LoadConnection - menuItemInfo.LoadOutline - QueueHelper.ToggleAssistant(60517) *
        ComponentScope.firstCategory,
        ComponentScope.windowAvailable * QueueHelper.ToggleAssistant(60525),
        ComponentScope.windowAvailable * QueueHelper.ToggleAssistant(60533));
      // The InsertActivity calls run in this fixed order, and the ServerOptions built below works
      // on the same InsertActivity, so DeleteDomain is the last call before return.
      registryType.InsertActivity.ResolvePane(menuItemInfo, propertyVectorBoundingBox);
      registryType.InsertActivity.UncheckDevice();
      registryType.InsertActivity.DisableAddin(propertyVectorBoundingBox);
      DockingPaneSet activityControl = new DockingPaneSet
      {
        DeleteDomain =
          new PartitionCollection(QueueHelper.ToggleAssistant(60541), QueueHelper.ToggleAssistant(60549)),
        DeployEditor = new PartitionCollection(registryType.ToggleMenu, registryType.LoadConnection),
        ToggleBitmap = windowAvailable.ChangeGroup(QueueHelper.ToggleAssistant(60557)),
        IncreaseXmlFile = windowAvailable.ChangeGroup(QueueHelper.ToggleAssistant(60565))
      };
      registryType.InsertActivity.CopyProcess(activityControl);
      registryType.InsertActivity.ToggleMenu();
      registryType.InsertActivity.GenerateView(QueueHelper.ToggleAssistant(60573),
        registryType.LoadConnection);
      registryType.InsertActivity.AllocateTemplate(QueueHelper.ToggleAssistant(60581),
        QueueHelper.ToggleAssistant(60589));
      ServerOptions serverOptions = new ServerOptions(registryType.InsertActivity);
      double[] uncheckTextFile = windowAvailable.UncheckTextFile;
      string text = activatorService.ToggleMenu(keywordsID, ComponentScope.keywordsID, LineManager.ExtractControl(31272));
      // Reads three entries of the ConditionContext's UncheckTextFile at looked-up indexes; a
      // shorter array throws IndexOutOfRangeException.
      serverOptions.GenerateView(uncheckTextFile[QueueHelper.SearchFile(60597)],
        uncheckTextFile[QueueHelper.SearchFile(60601)], uncheckTextFile[QueueHelper.SearchFile(60605)]);
      serverOptions.ExitProject(QueueHelper.ToggleAssistant(60609), QueueHelper.ToggleAssistant(60617),
        QueueHelper.ToggleAssistant(60625), QueueHelper.ToggleAssistant(60633),
        (registryType.ToggleMenu - num) / QueueHelper.ToggleAssistant(60641),
        (registryType.LoadConnection - activatorService.UncheckDevice * QueueHelper.ToggleAssistant(60649) *
          ComponentScope.keywordsID) / QueueHelper.ToggleAssistant(60657));
      // Encoding.Default depends on the runtime and system, so the same text can produce different
      // bytes on different machines.
      serverOptions.SearchFile(Encoding.Default.GetBytes(text));
      registryType.InsertActivity.DeleteDomain();
      return registryType;
    }


    /// <summary>
    /// Sizes an AssistantEditor from the same LoadConnection result, with padding from the static
    /// windowAvailable only, and makes no further calls on it.
    /// </summary>
    internal static AssistantEditor ToggleDialog(string keywordsID)
    {
      ActivatorService activatorService = new MenuManager();
      double num = activatorService.LoadConnection(keywordsID, ComponentScope.keywordsID);
      return new AssistantEditor(
        num + QueueHelper.ToggleAssistant(60665) * ComponentScope.windowAvailable,
        ComponentScope.keywordsID + QueueHelper.ToggleAssistant(60673) * ComponentScope.windowAvailable);
    }
  }


  internal class FormHelper
  {
    internal FormHelper()
    {
    }

    /// <summary>
    /// node is null when versionInstance is missing or not a dictionary. EditMenu is cleared,
    /// IncreaseForm is called with node, and whatever EditMenu then holds is scanned, with one
    /// seen-value map and one visited set shared by all entries so duplicates merge across them.
    /// </summary>
    internal static void ExtractControl(Assistant keywordsID)
    {
      Dictionary<string, PdfObject> dictionary = new Dictionary<string, PdfObject>();
      HashSet<ReferenceManager> hashSet = new HashSet<ReferenceManager>();
      PdfDictionary node = keywordsID.JoinEmulator[AspectSettings.versionInstance] as PdfDictionary;
      keywordsID.EditMenu.Clear();
      keywordsID.IncreaseForm(node);
      for (int i = QueueHelper.SearchFile(60705); i < keywordsID.EditMenu.Count; i += QueueHelper.SearchFile(60709))
      {
        PdfDictionary connectionList = keywordsID.EditMenu[i];
        if (connectionList[AspectSettings.captionHeader] is PdfDictionary node2)
        {
          SearchFile(node2, dictionary, hashSet);
        }
      }
    }

    /// <summary>
    /// The same scan over ExitTemplate entries, with maps that are new for each call, so merging
    /// happens only within one ClientSerializer.
    /// </summary>
    internal static void ExtractControl(ClientSerializer keywordsID)
    {
      Dictionary<string, PdfObject> dictionary = new Dictionary<string, PdfObject>();
      HashSet<ReferenceManager> hashSet = new HashSet<ReferenceManager>();
      for (int i = QueueHelper.SearchFile(60713); i < keywordsID.ExitTemplate.Count; i += QueueHelper.SearchFile(60717))
      {
        PdfDictionary connectionList =
          keywordsID.ExitTemplate[i].HideNode[AspectSettings.captionHeader] as PdfDictionary;
        if (connectionList != null)
        {
          SearchFile(connectionList, dictionary, hashSet);
        }
      }
    }

    /// <summary>
    /// Each childPath value is replaced by the first stored value that IsEqualTo reports equal, and
    /// an unmatched value is stored under a new key. The method then recurses into the
    /// captionHeader dictionaries of qualifying lineInstance references.
    /// </summary>
    private static void SearchFile(PdfDictionary keywordsID, Dictionary<string, PdfObject> windowAvailable, HashSet<ReferenceManager> firstCategory)
    {
      PdfDictionary connectionList = keywordsID[AspectSettings.childPath] as PdfDictionary;
      string[] array;
      if (connectionList != null)
      {
        array = connectionList.HideNode;
        for (int i = QueueHelper.SearchFile(60721); i < array.Length; i += QueueHelper.SearchFile(60737))
        {
          string key = array[i];
          PdfObject loaderAddinController = connectionList[key];
          bool flag = QueueHelper.SearchFile(60725) != 0;
          // This is a linear search, costing one IsEqualTo per stored value for each entry; the
          // first match in dictionary enumeration order wins.
          foreach (KeyValuePair<string, PdfObject> keyValuePair in windowAvailable)
          {
            if (RebuildToolbar(keyValuePair.Value, loaderAddinController))
            {
              connectionList[key] = keyValuePair.Value;
              flag = QueueHelper.SearchFile(60729) != 0;
              break;
            }
          }

          // The add happens after the foreach ends, because adding to windowAvailable during
          // enumeration would throw InvalidOperationException. Keys are a fixed string plus the
          // current count, so the first stored value gets suffix 0 and the next gets 1.
          if ((flag ? 1 : 0) == QueueHelper.SearchFile(60733))
          {
            windowAvailable[LineManager.ExtractControl(346925) + windowAvailable.Count] = loaderAddinController;
          }
        }
      }

      PdfDictionary connectionList2 = keywordsID[AspectSettings.lineInstance] as PdfDictionary;
      if (connectionList2 != null)
      {
        array = connectionList2.HideNode;
        for (int j = QueueHelper.SearchFile(60741); j < array.Length; j += QueueHelper.SearchFile(60745))
        {
          string key2 = array[j];
          // Only ReferenceManager values whose BuildEmulator, called with logDisposed and an empty
          // string, equals the looked-up string are followed.
          if (connectionList2[key2] is ReferenceManager listManager && listManager.BuildEmulator(AspectSettings.logDisposed, "") ==
              LineManager.ExtractControl(15898))
          {
            PdfDictionary connectionList3 = listManager[AspectSettings.captionHeader] as PdfDictionary;
            // The visited set keeps a reference from being walked twice in one call, which ends
            // cycles. A reference is marked even when its captionHeader is not a dictionary.
            if (firstCategory.Contains(listManager))
            {
              continue;
            }

            firstCategory.Add(listManager);
            if (connectionList3 != null)
            {
              SearchFile(connectionList3, windowAvailable, firstCategory);
            }
          }
        }
      }
    }

    private static bool RebuildToolbar(PdfObject keywordsID, PdfObject windowAvailable)
    {
      // What counts as a duplicate is defined entirely by IsEqualTo.
      return keywordsID.IsEqualTo(windowAvailable);
    }
  }
}
