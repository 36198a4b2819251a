using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer{ 
internal class AssemblyList
{
	public AssemblyList()
	{
	}
  /// <summary>
  /// Converts a page-space point to view space using the page's box (ListEditor, or NavigatePage
  /// when ListEditor is null) and its rotation. A copy is converted, so the caller's point is left
  /// unchanged.
  /// </summary>
  internal static PartitionCollection DisconnectBookmark ( PartitionCollection point, DialogFactory pageView ) {
    DomainDesigner box = pageView.ListEditor;
    if ( box == null ) box = pageView.NavigatePage;
    PartitionCollection result = new PartitionCollection ( point.keywordsID, point.windowAvailable );
    DisconnectBookmark ( result, box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile, pageView.OpenPartition );
    return result;
  }
  /// <summary>
  /// Converts in place. Each rotation branch accepts two values. A rotation that matches no branch
  /// leaves x and y at their initial constants, not at the input point.
  /// </summary>
  internal static void DisconnectBookmark ( PartitionCollection point, double lowerLeftX, double lowerLeftY, double upperRightX,
                                            double upperRightY, int rotation ) {
    double x = FileStream.AllocateMenu ( 53153 );
    double y = FileStream.AllocateMenu ( 53161 );
    // With no rotation, x is the offset from the left edge and y is measured down from the top.
    // Example: upperRightY 792 and point y 700 give y 92.
    if ( rotation == 0 ) {
      x = point.keywordsID - lowerLeftX;
      y = upperRightY - point.windowAvailable;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53173 ) || rotation == FileStream.ProcessOutline ( 53189 ) ) {
      x = point.windowAvailable - lowerLeftY;
      y = point.keywordsID - lowerLeftX;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53177 ) || rotation == FileStream.ProcessOutline ( 53193 ) ) {
      x = upperRightX - point.keywordsID;
      y = point.windowAvailable - lowerLeftY;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53181 ) || rotation == FileStream.ProcessOutline ( 53197 ) ) {
      x = upperRightY - point.windowAvailable;
      y = upperRightX - point.keywordsID;
    }
    // The point is written back only after the branch runs, so every formula reads the original
    // coordinates.
    point.keywordsID = x;
    point.windowAvailable = y;
  }
  /// <summary>
  /// Inverse of DisconnectBookmark. It returns a new point and does not modify the input.
  /// </summary>
  internal static PartitionCollection FindCondition ( PartitionCollection point, DialogFactory pageView ) {
    DomainDesigner box = pageView.ListEditor;
    if ( box == null ) box = pageView.NavigatePage;
    return FindCondition ( point, box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile, pageView.OpenPartition );
  }
  /// <summary>
  /// Each branch undoes the matching branch of DisconnectBookmark. For example, x = lowerLeftX + px
  /// reverses px - lowerLeftX. Keep the two sets of rotation cases in step.
  /// </summary>
  internal static PartitionCollection FindCondition ( PartitionCollection point, double lowerLeftX, double lowerLeftY, double upperRightX,
                                                  double upperRightY, int rotation ) {
    double x = FileStream.AllocateMenu ( 53201 );
    double y = FileStream.AllocateMenu ( 53209 );
    if ( rotation == 0 ) {
      x = lowerLeftX + point.SearchFile;
      y = upperRightY - point.RebuildToolbar;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53221 ) || rotation == FileStream.ProcessOutline ( 53237 ) ) {
      x = lowerLeftX + point.RebuildToolbar;
      y = lowerLeftY + point.SearchFile;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53225 ) || rotation == FileStream.ProcessOutline ( 53241 ) ) {
      x = upperRightX - point.SearchFile;
      y = lowerLeftY + point.RebuildToolbar;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53229 ) || rotation == FileStream.ProcessOutline ( 53245 ) ) {
      x = upperRightX - point.RebuildToolbar;
      y = upperRightY - point.SearchFile;
    }
    return new PartitionCollection ( x, y );
  }
  /// <summary>
  /// Builds a view rectangle from two converted corners. Rotation can swap which corner is smaller,
  /// so Min and Abs normalise the result. Example: corners (100,20) and (40,80) give left 40, top
  /// 20, width 60, height 60.
  /// </summary>
  internal static WindowSettings ProcessOutline ( DomainDesigner box, DialogFactory pageView ) {
    PartitionCollection first = DisconnectBookmark ( box.ToggleDialog, pageView );
    PartitionCollection second = DisconnectBookmark ( box.DeleteDomain, pageView );
    double left = Math.Min ( first.SearchFile, second.SearchFile );
    double top = Math.Min ( first.RebuildToolbar, second.RebuildToolbar );
    double width = Math.Abs ( second.SearchFile - first.SearchFile );
    double height = Math.Abs ( second.RebuildToolbar - first.RebuildToolbar );
    return new WindowSettings ( left, top, width, height );
  }
  /// <summary>
  /// Maps the rectangle's top-left and bottom-right corners back to page space. The result is not
  /// normalised, so its corner order depends on the rotation.
  /// </summary>
  internal static DomainDesigner DetachSolution ( WindowSettings bounds, DialogFactory pageView ) {
    PartitionCollection first = FindCondition ( new PartitionCollection ( bounds.AllocateStub, bounds.AllocateMenu ), pageView );
    PartitionCollection second = FindCondition ( new PartitionCollection ( bounds.AllocateStub + bounds.GenerateLine,
                                                                   bounds.AllocateMenu + bounds.ReplaceFunction ), pageView );
    return new DomainDesigner ( first.SearchFile, first.RebuildToolbar, second.SearchFile, second.RebuildToolbar );
  }
  /// <summary>
  /// Walks a page and its child pages and rebuilds the appearance of each field whose stored stamp
  /// is out of date. Every field that gets rebuilt is given the current stamp.
  /// </summary>
  internal static void AllocateStub ( ConnectionList page, Dictionary< ConnectionList, ConnectionList > visited, int stamp ) {
    if ( visited.ContainsKey ( page ) ) {
      return;
    }
    // The page is recorded before any processing, so a child chain that leads back to it returns
    // at once instead of recursing forever.
    visited[page] = page;
    ConnectionList fields = page[AspectSettings.addressCollection] as ConnectionList;
    if ( fields != null ) {
      string[] fieldKeys = fields.HideNode;
      for ( int i = FileStream.ProcessOutline ( 53249 ); i < fieldKeys.Length; i += FileStream.ProcessOutline ( 53289 ) ) {
        GroupEditor fieldName = AspectSettings.HideOutline ( fieldKeys[i] );
        ConnectionList field = fields[fieldName] as ConnectionList;
        if ( field == null ) continue;
        StoreConverter owner = field[MenuStream.idInstance] as StoreConverter;
        if ( owner == null ) continue;
        ImageLoader fieldStamp = field[MenuStream.currentCategory] as ImageLoader;
        // Compares the field's stored stamp with the current one. A field with no stamp entry
        // takes the constant branch instead of the comparison.
        bool outdated = fieldStamp == null ? FileStream.ProcessOutline ( 53257 ) != 0 :
                        ( fieldStamp.EditPage == stamp ? 1 : 0 ) == FileStream.ProcessOutline ( 53253 );
        if ( !outdated ) continue;
        SolutionResolver resolver = owner.ShowMethod as SolutionResolver;
        string kind = field.BuildEmulator ( DeploymentProvider.FindCondition ( 342422 ), "" );
        if ( kind == DeploymentProvider.FindCondition ( 342441 ) ) {
          field[DeploymentProvider.FindCondition ( 342464 )] = resolver.ListClient ();
        }
        if ( ( resolver.SaveClient ? 1 : 0 ) == FileStream.ProcessOutline ( 53261 ) ) continue;
        // The resolver writes resource data into resourceStream and returns the content stream
        // separately.
        DiskContext resourceStream = new DiskContext ();
        DiskContext contentStream = resolver.HideSelection ( resourceStream );
        bool checkedState = resolver.RebuildMethod;
        string state = field.BuildEmulator ( AspectSettings.timerSet, "" );
        if ( ( checkedState ? 1 : 0 ) == FileStream.ProcessOutline ( 53265 ) ) {
          // When the checked flag matches, the state name has its leading part replaced by a fixed
          // prefix before it is written back.
          if ( ( state.IndexOf ( DeploymentProvider.FindCondition ( 342485 ) ) == FileStream.ProcessOutline ( 53269 ) ? 1 : 0 )
               == FileStream.ProcessOutline ( 53273 ) ) {
            state = string.Concat ( DeploymentProvider.FindCondition ( 2002 ), state.Substring ( FileStream.ProcessOutline ( 53277 ) ) );
            field[AspectSettings.timerSet] = new GroupEditor ( state );
          }
        }
        // A field without its own appearance dictionary falls back to its first kid. That kid also
        // receives the state.
        ConnectionList appearance = field[AspectSettings.parentKeywords] as ConnectionList;
        if ( appearance == null ) {
          AspectFactory kids = field[AspectSettings.handlerInitialized] as AspectFactory;
          if ( kids != null ) {
            field = kids[FileStream.ProcessOutline ( 53281 )] as ConnectionList;
            if ( field != null ) {
              field[AspectSettings.timerSet] = new GroupEditor ( state );
              appearance = field[AspectSettings.parentKeywords] as ConnectionList;
            }
          }
        }
        if ( appearance != null ) {
          // The state is written on the appearance as well as on the field.
          appearance[AspectSettings.parentPath] = new GroupEditor ( state );
          ViewEditor normal = new ViewEditor ();
          normal.UnregisterActivator = PathEditor.AddPage ( contentStream );
          normal[AspectSettings.lineID] = AspectSettings.activeUri;
          // The stream length is stored as an entry next to the content.
          normal[AspectSettings.currentName] = new ImageLoader ( ( double ) contentStream.Length );
          appearance[AspectSettings.previousGenerator] = normal;
          // A resource entry is attached only when the resource stream has content beyond the
          // threshold. An empty one is skipped.
          if ( resourceStream.Length > FileStream.ProcessOutline ( 53285 ) ) {
            ViewEditor resources = new ViewEditor ();
            resources.UnregisterActivator = PathEditor.AddPage ( resourceStream );
            resources[AspectSettings.lineID] = AspectSettings.activeUri;
            appearance[AspectSettings.previousContainer] = resources;
          }
        }
        // Stamping happens after the rebuild, so a later pass with the same stamp skips this
        // field.
        field[MenuStream.currentCategory] = new GroupDictionary ( stamp );
      }
    }
    // Only child entries of one particular type are followed into their pages.
    ConnectionList children = page[AspectSettings.sessionMap] as ConnectionList;
    if ( children != null ) {
      string[] childKeys = children.HideNode;
      for ( int i = FileStream.ProcessOutline ( 53293 ); i < childKeys.Length; i += FileStream.ProcessOutline ( 53297 ) ) {
        GroupEditor childName = AspectSettings.HideOutline ( childKeys[i] );
        ConnectionList child = children[childName] as ConnectionList;
        if ( child != null ) {
          string childType = child.BuildEmulator ( DeploymentProvider.FindCondition ( 2322 ), "" );
          if ( childType == DeploymentProvider.FindCondition ( 15763 ) ) {
            ConnectionList childPage = child[AspectSettings.parentFont] as ConnectionList;
            if ( childPage != null ) {
              AllocateStub ( childPage, visited, stamp );
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Merges the resource categories of two dictionaries. The first dictionary wins on duplicate
  /// keys because entries are added only when absent. Either source may be null.
  /// </summary>
  internal static ConnectionList AllocateMenu ( ConnectionList first, ConnectionList second ) {
    ConnectionList resources = new ConnectionList ();
    string[] categories = new string[] {
      DeploymentProvider.FindCondition ( 342488 ),
      DeploymentProvider.FindCondition ( 342499 ),
      DeploymentProvider.FindCondition ( 342516 ),
      DeploymentProvider.FindCondition ( 342537 ),
      DeploymentProvider.FindCondition ( 15931 ),
      DeploymentProvider.FindCondition ( 342554 ),
      DeploymentProvider.FindCondition ( 3031 )
    };
    foreach ( ConnectionList source in new ConnectionList[] { first, second } ) {
      foreach ( string category in categories ) {
        AllocateMenu ( category, resources, source );
      }
    }
    // The procedure set list is always rebuilt from fixed names, whatever the sources contain.
    AspectFactory procedureSets = new AspectFactory ();
    procedureSets.CheckDeployment ( new GroupEditor ( DeploymentProvider.FindCondition ( 342577 ) ) );
    procedureSets.CheckDeployment ( new GroupEditor ( DeploymentProvider.FindCondition ( 17037 ) ) );
    procedureSets.CheckDeployment ( new GroupEditor ( DeploymentProvider.FindCondition ( 342586 ) ) );
    procedureSets.CheckDeployment ( new GroupEditor ( DeploymentProvider.FindCondition ( 342601 ) ) );
    resources[DeploymentProvider.FindCondition ( 342616 )] = procedureSets;
    return resources;
  }
  private static void AllocateMenu ( string category, ConnectionList target, ConnectionList source ) {
    // A null source, or one without this category, contributes nothing.
    bool missing = source == null ? FileStream.ProcessOutline ( 53301 ) != 0 : source[category] == null;
    if ( missing ) {
      return;
    }
    GroupEditor categoryName = AspectSettings.HideOutline ( category );
    ConnectionList merged = target[categoryName] as ConnectionList;
    if ( merged == null ) {
      merged = new ConnectionList ();
      target[category] = merged;
    }
    ConnectionList entries = source[categoryName] as ConnectionList;
    if ( entries != null ) {
      string[] keys = entries.HideNode;
      for ( int i = FileStream.ProcessOutline ( 53305 ); i < keys.Length; i += FileStream.ProcessOutline ( 53309 ) ) {
        string key = keys[i];
        // An existing key is never overwritten.
        if ( merged[key] == null ) {
          merged[key] = entries[key];
        }
      }
    }
  }
  /// <summary>
  /// Looks up a key, then walks the parent chain for an inherited value. A parent that points to
  /// itself ends the walk.
  /// </summary>
  internal static ComponentLoader GenerateLine ( ConnectionList dictionary, GroupEditor key ) {
    ComponentLoader value = dictionary[key];
    if ( value == null ) {
      ConnectionList parent = dictionary[AspectSettings.pathEnabled] as ConnectionList;
      while ( parent != null ) {
        value = parent[key];
        if ( value != null ) {
          break;
        }
        ConnectionList next = parent[AspectSettings.pathEnabled] as ConnectionList;
        if ( object.ReferenceEquals ( next, parent ) ) {
          break;
        }
        parent = next;
      }
    }
    return value;
  }
  /// <summary>
  /// Tries the first box key and falls back to the second. Both lookups include inherited values.
  /// </summary>
  internal static AspectFactory ReplaceFunction ( ConnectionList dictionary ) {
    AspectFactory box = GenerateLine ( dictionary, AspectSettings.childUserData ) as AspectFactory;
    if ( box == null ) {
      box = GenerateLine ( dictionary, AspectSettings.currentCancel ) as AspectFactory;
    }
    return box;
  }
}
}
