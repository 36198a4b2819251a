/*
 * Converts points and rectangles between a page box and a rotated view. It also rebuilds
 * appearance data for fields across a tree of page dictionaries, merges resource categories from
 * two dictionaries, and looks keys up through a parent chain. The view-based point methods take
 * the view's ListEditor box, falling back to NavigatePage, and pass its four edges and the
 * OpenPartition rotation to their coordinate overloads. The rectangle methods convert two corners
 * through those. AllocateStub recurses through child pages, and a shared visited map stops any
 * page from being handled twice. It writes the stamp onto each processed field, and later calls
 * read it back to judge whether a field is out of date.
 */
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
  /// Builds a new point from the input's coordinates before converting it in place. The caller's
  /// point is left unchanged.
  /// </summary>
  internal static EditorAttribute DisconnectBookmark ( EditorAttribute point, DialogFactory pageView ) {
    DiskQueue box = pageView.ListEditor;
    if ( box == null ) box = pageView.NavigatePage;
    EditorAttribute result = new EditorAttribute ( point.wrapperSet, point.colorInitialized );
    DisconnectBookmark ( result, box.ProcessOutline, box.DetachSolution, box.AllocateMenu, box.GenerateLine, pageView.OpenPartition );
    return result;
  }
  /// <summary>
  /// Maps a point into view coordinates by the page rotation. For rotation 0, lowerLeftX = 0 and
  /// upperRightY = 792, the point (100, 700) becomes (100, 92), with x measured from the left edge
  /// and y flipped from the top. Each non-zero branch accepts two looked-up rotation values. A
  /// rotation that matches no branch stores the looked-up defaults.
  /// </summary>
  internal static void DisconnectBookmark ( EditorAttribute point, double lowerLeftX, double lowerLeftY, double upperRightX,
                                            double upperRightY, int rotation ) {
    double x = FileStream.AllocateMenu ( 53153 );
    double y = FileStream.AllocateMenu ( 53161 );
    if ( rotation == 0 ) {
      x = point.wrapperSet - lowerLeftX;
      y = upperRightY - point.colorInitialized;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53173 ) || rotation == FileStream.ProcessOutline ( 53189 ) ) {
      x = point.colorInitialized - lowerLeftY;
      y = point.wrapperSet - lowerLeftX;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53177 ) || rotation == FileStream.ProcessOutline ( 53193 ) ) {
      x = upperRightX - point.wrapperSet;
      y = point.colorInitialized - lowerLeftY;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53181 ) || rotation == FileStream.ProcessOutline ( 53197 ) ) {
      x = upperRightY - point.colorInitialized;
      y = upperRightX - point.wrapperSet;
    }
    point.wrapperSet = x;
    point.colorInitialized = y;
  }
  internal static EditorAttribute FindCondition ( EditorAttribute point, DialogFactory pageView ) {
    DiskQueue box = pageView.ListEditor;
    if ( box == null ) box = pageView.NavigatePage;
    return FindCondition ( point, box.ProcessOutline, box.DetachSolution, box.AllocateMenu, box.GenerateLine, pageView.OpenPartition );
  }
  /// <summary>
  /// Maps a view point back to page coordinates and returns a new point. For rotation 0 with
  /// lowerLeftX = 0 and upperRightY = 792, reading (100, 92) gives x = 0 + 100 = 100 and y = 792 -
  /// 92 = 700.
  /// </summary>
  internal static EditorAttribute FindCondition ( EditorAttribute point, double lowerLeftX, double lowerLeftY, double upperRightX,
                                                  double upperRightY, int rotation ) {
    double x = FileStream.AllocateMenu ( 53201 );
    double y = FileStream.AllocateMenu ( 53209 );
    if ( rotation == 0 ) {
      x = lowerLeftX + point.ProcessOutline;
      y = upperRightY - point.DetachSolution;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53221 ) || rotation == FileStream.ProcessOutline ( 53237 ) ) {
      x = lowerLeftX + point.DetachSolution;
      y = lowerLeftY + point.ProcessOutline;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53225 ) || rotation == FileStream.ProcessOutline ( 53241 ) ) {
      x = upperRightX - point.ProcessOutline;
      y = lowerLeftY + point.DetachSolution;
    }
    else if ( rotation == FileStream.ProcessOutline ( 53229 ) || rotation == FileStream.ProcessOutline ( 53245 ) ) {
      x = upperRightX - point.DetachSolution;
      y = upperRightY - point.ProcessOutline;
    }
    return new EditorAttribute ( x, y );
  }
  /// <summary>
  /// Converts two box corners and normalises them into left, top, width and height, so corner order
  /// does not matter. For example, corners (50, 300) and (10, 100) give left 10, top 100, width 40
  /// and height 200.
  /// </summary>
  internal static OptionsCollection ProcessOutline ( DiskQueue box, DialogFactory pageView ) {
    EditorAttribute first = DisconnectBookmark ( box.AllocateStub, pageView );
    EditorAttribute second = DisconnectBookmark ( box.ReplaceFunction, pageView );
    double left = Math.Min ( first.ProcessOutline, second.ProcessOutline );
    double top = Math.Min ( first.DetachSolution, second.DetachSolution );
    double width = Math.Abs ( second.ProcessOutline - first.ProcessOutline );
    double height = Math.Abs ( second.DetachSolution - first.DetachSolution );
    return new OptionsCollection ( left, top, width, height );
  }
  /// <summary>
  /// Converts the top-left corner and the corner at left + width, top + height back to the page.
  /// The box is built straight from the two results, without reordering them.
  /// </summary>
  internal static DiskQueue DetachSolution ( OptionsCollection bounds, DialogFactory pageView ) {
    EditorAttribute first = FindCondition ( new EditorAttribute ( bounds.AllocateStub, bounds.AllocateMenu ), pageView );
    EditorAttribute second = FindCondition ( new EditorAttribute ( bounds.AllocateStub + bounds.GenerateLine,
                                                                   bounds.AllocateMenu + bounds.ReplaceFunction ), pageView );
    return new DiskQueue ( first.ProcessOutline, first.DetachSolution, second.ProcessOutline, second.DetachSolution );
  }
  /// <summary>
  /// Rebuilds stream data for the outdated fields of one page, then recurses into child pages of
  /// the matching type. Marking the page visited first stops repeat work and endless recursion when
  /// dictionaries refer back to each other.
  /// </summary>
  internal static void AllocateStub ( MethodStack page, Dictionary< MethodStack, MethodStack > visited, int stamp ) {
    if ( visited.ContainsKey ( page ) ) {
      return;
    }
    visited[page] = page;
    MethodStack fields = page[ActivitySite.addressCollection] as MethodStack;
    if ( fields != null ) {
      string[] fieldKeys = fields.ListClient;
      for ( int i = FileStream.ProcessOutline ( 53249 ); i < fieldKeys.Length; i += FileStream.ProcessOutline ( 53289 ) ) {
        ConditionCollection fieldName = ActivitySite.RemoveToolbox ( fieldKeys[i] );
        MethodStack field = fields[fieldName] as MethodStack;
        // Fields that are not dictionaries, or that have no owning object under the owner key, are
        // skipped without being stamped.
        if ( field == null ) continue;
        StoreConverter owner = field[MenuStream.idInstance] as StoreConverter;
        if ( owner == null ) continue;
        SelectionService fieldStamp = field[MenuStream.currentCategory] as SelectionService;
        bool outdated = fieldStamp == null ? FileStream.ProcessOutline ( 53257 ) != 0 :
                        ( fieldStamp.CopyComponent == stamp ? 1 : 0 ) == FileStream.ProcessOutline ( 53253 );
        if ( !outdated ) continue;
        SolutionResolver resolver = owner.ShowMethod as SolutionResolver;
        string kind = field.ClearProject ( DeploymentProvider.FindCondition ( 342422 ), "" );
        if ( kind == DeploymentProvider.FindCondition ( 342441 ) ) {
          field[DeploymentProvider.FindCondition ( 342464 )] = resolver.ListClient ();
        }
        if ( ( resolver.SaveClient ? 1 : 0 ) == FileStream.ProcessOutline ( 53261 ) ) continue;
        // The resolver gets a fresh resource stream and returns the content stream. The content
        // stream becomes the normal appearance, with its length recorded. The resource stream is
        // attached only when its Length is above a looked-up threshold.
        DiskContext resourceStream = new DiskContext ();
        DiskContext contentStream = resolver.HideSelection ( resourceStream );
        bool checkedState = resolver.RebuildMethod;
        string state = field.ClearProject ( ActivitySite.timerSet, "" );
        // When the checked flag and the index test both pass, the state string is rebuilt as a
        // fixed prefix plus its tail. It is stored back on the field so the appearance state below
        // matches it.
        if ( ( checkedState ? 1 : 0 ) == FileStream.ProcessOutline ( 53265 ) ) {
          if ( ( state.IndexOf ( DeploymentProvider.FindCondition ( 342485 ) ) == FileStream.ProcessOutline ( 53269 ) ? 1 : 0 )
               == FileStream.ProcessOutline ( 53273 ) ) {
            state = string.Concat ( DeploymentProvider.FindCondition ( 2002 ), state.Substring ( FileStream.ProcessOutline ( 53277 ) ) );
            field[ActivitySite.timerSet] = new ConditionCollection ( state );
          }
        }
        // Without its own appearance dictionary, a field falls back to one entry of its kids
        // array. That kid receives the state and supplies the appearance, and a field with neither
        // gets no streams.
        MethodStack appearance = field[ActivitySite.parentKeywords] as MethodStack;
        if ( appearance == null ) {
          AspectFactory kids = field[ActivitySite.handlerInitialized] as AspectFactory;
          if ( kids != null ) {
            MethodStack kid = kids[FileStream.ProcessOutline ( 53281 )] as MethodStack;
            if ( kid != null ) {
              kid[ActivitySite.timerSet] = new ConditionCollection ( state );
              appearance = kid[ActivitySite.parentKeywords] as MethodStack;
            }
          }
        }
        if ( appearance != null ) {
          appearance[ActivitySite.parentPath] = new ConditionCollection ( state );
          BookmarkStack normal = new BookmarkStack ();
          normal.DisposeProcess = PathEditor.AddPage ( contentStream );
          normal[ActivitySite.lineID] = ActivitySite.activeUri;
          normal[ActivitySite.currentName] = new SelectionService ( ( double ) contentStream.Length );
          appearance[ActivitySite.previousGenerator] = normal;
          if ( resourceStream.Length > FileStream.ProcessOutline ( 53285 ) ) {
            BookmarkStack resources = new BookmarkStack ();
            resources.DisposeProcess = PathEditor.AddPage ( resourceStream );
            resources[ActivitySite.lineID] = ActivitySite.activeUri;
            appearance[ActivitySite.previousContainer] = resources;
          }
        }
        // The stamp is written even when no appearance was found, so the field counts as handled
        // for this stamp.
        field[MenuStream.currentCategory] = new GroupDictionary ( stamp );
      }
    }
    MethodStack children = page[ActivitySite.sessionMap] as MethodStack;
    if ( children != null ) {
      string[] childKeys = children.ListClient;
      for ( int i = FileStream.ProcessOutline ( 53293 ); i < childKeys.Length; i += FileStream.ProcessOutline ( 53297 ) ) {
        ConditionCollection childName = ActivitySite.RemoveToolbox ( childKeys[i] );
        MethodStack child = children[childName] as MethodStack;
        if ( child != null ) {
          string childType = child.ClearProject ( DeploymentProvider.FindCondition ( 2322 ), "" );
          if ( childType == DeploymentProvider.FindCondition ( 15763 ) ) {
            MethodStack childPage = child[ActivitySite.parentFont] as MethodStack;
            if ( childPage != null ) {
              AllocateStub ( childPage, visited, stamp );
            }
          }
        }
      }
    }
  }
  /// <summary>
  /// Merges the listed resource categories of both dictionaries into a new one, first source before
  /// second. Existing keys are never overwritten, so on a clash the entry from first wins. A fixed
  /// four-name procedure-set array is then added. A null source contributes nothing.
  /// </summary>
  internal static MethodStack AllocateMenu ( MethodStack first, MethodStack second ) {
    MethodStack resources = new MethodStack ();
    string[] categories = new string[] {
      DeploymentProvider.FindCondition ( 342488 ),
      DeploymentProvider.FindCondition ( 342499 ),
      DeploymentProvider.FindCondition ( 342516 ),
      DeploymentProvider.FindCondition ( 342537 ),
      DeploymentProvider.FindCondition ( 15931 ),
      DeploymentProvider.FindCondition ( 342554 ),
      DeploymentProvider.FindCondition ( 3031 )
    };
    foreach ( MethodStack source in new MethodStack[] { first, second } ) {
      foreach ( string category in categories ) {
        AllocateMenu ( category, resources, source );
      }
    }
    AspectFactory procedureSets = new AspectFactory ();
    procedureSets.DisableQueue ( new ConditionCollection ( DeploymentProvider.FindCondition ( 342577 ) ) );
    procedureSets.DisableQueue ( new ConditionCollection ( DeploymentProvider.FindCondition ( 17037 ) ) );
    procedureSets.DisableQueue ( new ConditionCollection ( DeploymentProvider.FindCondition ( 342586 ) ) );
    procedureSets.DisableQueue ( new ConditionCollection ( DeploymentProvider.FindCondition ( 342601 ) ) );
    resources[DeploymentProvider.FindCondition ( 342616 )] = procedureSets;
    return resources;
  }
  /// <summary>
  /// A category missing from the source leaves the target untouched. Otherwise the target gains a
  /// category dictionary if needed and each key is copied only if the target lacks it.
  /// </summary>
  private static void AllocateMenu ( string category, MethodStack target, MethodStack source ) {
    bool missing = source == null ? FileStream.ProcessOutline ( 53301 ) != 0 : source[category] == null;
    if ( missing ) {
      return;
    }
    ConditionCollection categoryName = ActivitySite.RemoveToolbox ( category );
    MethodStack merged = target[categoryName] as MethodStack;
    if ( merged == null ) {
      merged = new MethodStack ();
      target[category] = merged;
    }
    MethodStack entries = source[categoryName] as MethodStack;
    if ( entries != null ) {
      string[] keys = entries.ListClient;
      for ( int i = FileStream.ProcessOutline ( 53305 ); i < keys.Length; i += FileStream.ProcessOutline ( 53309 ) ) {
        string key = keys[i];
        if ( merged[key] == null ) {
          merged[key] = entries[key];
        }
      }
    }
  }
  /// <summary>
  /// Returns the key's own value, or climbs the parent links until one holds the key. The climb
  /// stops at a parent that points to itself. It returns null when no dictionary in the chain has
  /// the key.
  /// </summary>
  internal static ServerCollection GenerateLine ( MethodStack dictionary, ConditionCollection key ) {
    ServerCollection value = dictionary[key];
    if ( value == null ) {
      MethodStack parent = dictionary[ActivitySite.pathEnabled] as MethodStack;
      while ( parent != null ) {
        value = parent[key];
        if ( value != null ) {
          break;
        }
        MethodStack next = parent[ActivitySite.pathEnabled] as MethodStack;
        if ( object.ReferenceEquals ( next, parent ) ) {
          break;
        }
        parent = next;
      }
    }
    return value;
  }
  /// <summary>
  /// Tries the first key through the parent chain and falls back to the second only when the first
  /// gives nothing, or something that is not an array.
  /// </summary>
  internal static AspectFactory ReplaceFunction ( MethodStack dictionary ) {
    AspectFactory box = GenerateLine ( dictionary, ActivitySite.childUserData ) as AspectFactory;
    if ( box == null ) {
      box = GenerateLine ( dictionary, ActivitySite.currentCancel ) as AspectFactory;
    }
    return box;
  }
}
}
