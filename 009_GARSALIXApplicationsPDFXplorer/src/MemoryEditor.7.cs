/*
 * Builds preset MemoryEditor instances, each exposed as a static read-only property. Every getter
 * runs the same steps. It creates an ExponentialFunction whose boolean comes from a
 * FileStream.ProcessOutline lookup, then sizes a double array by another lookup. The array is
 * filled either by two indexed writes of FileStream.AllocateMenu values or in place by
 * FileStream.GenerateLine. The array is attached as AddPage, and the factory is paired with a
 * DeploymentProvider.FindCondition result in a MenuDictionary passed to the MemoryEditor
 * constructor. No field holds state between calls, so each read repeats every lookup and
 * allocation and returns a new object.
 */
using System.Windows.Forms;
using Microsoft.Win32;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraGrid.Views.Grid;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class MemoryEditor : AssistantScope
	{
    /// <summary>
    /// No backing field caches the result, so each read of SaveImage builds a separate
    /// MemoryEditor. Two reads never compare equal by reference, and any change made to one
    /// instance is not seen through the next read.
    /// </summary>
    public static MemoryEditor SaveImage {
    
      get
      {
        // The constructor flag is true exactly when the ProcessOutline lookup returns a nonzero
        // value. A result of 0 gives false, and 1 or -5 both give true.
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335457) != 0);
        // The length comes from a lookup rather than a literal. A negative result makes the array
        // creation throw OverflowException. A result of 0 gives an empty array, on which both
        // indexed writes below throw IndexOutOfRangeException.
        var pages = new double[FileStream.ProcessOutline(1335461)];
        // The slot index is also looked up, so it must lie between 0 and length minus 1 of the
        // array just created. For a length of 2, only 0 and 1 are accepted, and anything else
        // throws before the factory is touched.
        pages[FileStream.ProcessOutline(1335465)] = FileStream.AllocateMenu(1335469);
        // This write uses its own index lookup. If that index equals the first one, this value
        // overwrites the earlier write and only one slot ends up set. Every slot not written keeps
        // the 0.0 a new double array starts with.
        pages[FileStream.ProcessOutline(1335477)] = FileStream.AllocateMenu(1335481);
        // The array is fully written before it is handed over, so the factory receives populated
        // values whether AddPage keeps the reference or copies the elements.
        factory.AddPage = pages;
        // The MenuDictionary is the only argument the MemoryEditor constructor gets here. It
        // carries the FindCondition result as SelectStore and the configured factory as
        // DisableDisk.
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(377995),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Built the same way as SaveImage with two indexed writes. Every key differs from SaveImage's,
    /// so the flag, length, indices and stored values come from separate lookups.
    /// </summary>
    public static MemoryEditor PublishStub {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335489) != 0);
        var pages = new double[FileStream.ProcessOutline(1335493)];
        // With a length of 3, for example, one slot stays 0.0, because only the two looked-up
        // indices are written.
        pages[FileStream.ProcessOutline(1335497)] = FileStream.AllocateMenu(1335501);
        pages[FileStream.ProcessOutline(1335509)] = FileStream.AllocateMenu(1335513);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378024),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Uses the bulk variant. Instead of two indexed writes, the whole array goes to GenerateLine
    /// together with a key, and the array is filled in place before it is attached.
    /// </summary>
    public static MemoryEditor ProcessContext {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335521) != 0);
        var pages = new double[FileStream.ProcessOutline(1335525)];
        // GenerateLine receives the same array object that is assigned to AddPage on the next
        // line, so whatever it writes into the elements is what the factory holds. Keeping the
        // call first fills the array before attachment even if AddPage copies.
        FileStream.GenerateLine(pages, 1335529);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378053),
          DisableDisk = factory
        };
        // A new MemoryEditor is returned on each read, as in the other getters.
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Same bulk construction as ProcessContext. Its own keys select the flag, the array length,
    /// the GenerateLine input and the FindCondition value.
    /// </summary>
    public static MemoryEditor LoadActivator {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335562) != 0);
        // If this lookup returns 0, GenerateLine is handed an empty array, and AddPage still
        // receives it.
        var pages = new double[FileStream.ProcessOutline(1335566)];
        FileStream.GenerateLine(pages, 1335570);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378082),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. Nothing here bounds the array length, so the size GenerateLine works on is
    /// whatever the lookup on the next lines yields.
    /// </summary>
    public static MemoryEditor DisableActivator {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335603) != 0);
        var pages = new double[FileStream.ProcessOutline(1335607)];
        FileStream.GenerateLine(pages, 1335611);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378111),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. Like every getter here, it shares no state with its neighbours, so reading it
    /// never affects the values another property returns.
    /// </summary>
    public static MemoryEditor AttachToolbar {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335644) != 0);
        var pages = new double[FileStream.ProcessOutline(1335648)];
        FileStream.GenerateLine(pages, 1335652);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378140),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. Both indexed writes must land inside the array sized just before them, or
    /// the getter throws IndexOutOfRangeException and no MemoryEditor is produced.
    /// </summary>
    public static MemoryEditor IncreaseStore {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335685) != 0);
        var pages = new double[FileStream.ProcessOutline(1335689)];
        pages[FileStream.ProcessOutline(1335693)] = FileStream.AllocateMenu(1335697);
        pages[FileStream.ProcessOutline(1335705)] = FileStream.AllocateMenu(1335709);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378169),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant with its own key set. Reusing another property's keys would make both
    /// getters issue identical calls.
    /// </summary>
    public static MemoryEditor JoinPackage {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335717) != 0);
        var pages = new double[FileStream.ProcessOutline(1335721)];
        // The value stored comes from AllocateMenu and is kept as a double in the slot the index
        // lookup selects.
        pages[FileStream.ProcessOutline(1335725)] = FileStream.AllocateMenu(1335729);
        pages[FileStream.ProcessOutline(1335737)] = FileStream.AllocateMenu(1335741);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378196),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. The factory sees exactly two written slots at most, and fewer if both
    /// index lookups coincide.
    /// </summary>
    public static MemoryEditor ViewStore {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335749) != 0);
        var pages = new double[FileStream.ProcessOutline(1335753)];
        pages[FileStream.ProcessOutline(1335757)] = FileStream.AllocateMenu(1335761);
        pages[FileStream.ProcessOutline(1335769)] = FileStream.AllocateMenu(1335773);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378223),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. The array passed to GenerateLine is newly allocated on this read, so nothing
    /// left over from an earlier read can leak into it.
    /// </summary>
    public static MemoryEditor RegisterXmlFile {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335781) != 0);
        var pages = new double[FileStream.ProcessOutline(1335785)];
        FileStream.GenerateLine(pages, 1335789);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378250),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. A new ExponentialFunction is created per read, so setting AddPage here never
    /// alters a factory held by an earlier MemoryEditor.
    /// </summary>
    public static MemoryEditor SplitStub {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335822) != 0);
        var pages = new double[FileStream.ProcessOutline(1335826)];
        FileStream.GenerateLine(pages, 1335830);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378277),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant following the same create, size, fill, attach and wrap order as ProcessContext.
    /// </summary>
    public static MemoryEditor FormatActivator {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335863) != 0);
        var pages = new double[FileStream.ProcessOutline(1335867)];
        FileStream.GenerateLine(pages, 1335871);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378304),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. If GenerateLine throws, the exception leaves the getter before any
    /// MenuDictionary or MemoryEditor is built.
    /// </summary>
    public static MemoryEditor DeployAddin {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335904) != 0);
        var pages = new double[FileStream.ProcessOutline(1335908)];
        FileStream.GenerateLine(pages, 1335912);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378331),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. The flag lookup runs before the length lookup, so a failure in the first
    /// stops the getter before any array is allocated.
    /// </summary>
    public static MemoryEditor SortStub {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335945) != 0);
        var pages = new double[FileStream.ProcessOutline(1335949)];
        // The index lookup is evaluated before AllocateMenu is called, following C#'s
        // left-to-right evaluation of an element assignment. The index is therefore known before
        // the value is fetched.
        pages[FileStream.ProcessOutline(1335953)] = FileStream.AllocateMenu(1335957);
        pages[FileStream.ProcessOutline(1335965)] = FileStream.AllocateMenu(1335969);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378358),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant with its own keys for flag, length, both indices, both values and the
    /// FindCondition call.
    /// </summary>
    public static MemoryEditor HidePlugin {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1335977) != 0);
        var pages = new double[FileStream.ProcessOutline(1335981)];
        pages[FileStream.ProcessOutline(1335985)] = FileStream.AllocateMenu(1335989);
        pages[FileStream.ProcessOutline(1335997)] = FileStream.AllocateMenu(1336001);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378385),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. Any slot beyond the two written indices stays 0.0 when the factory
    /// receives the array.
    /// </summary>
    public static MemoryEditor ClearDisk {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336009) != 0);
        var pages = new double[FileStream.ProcessOutline(1336013)];
        pages[FileStream.ProcessOutline(1336017)] = FileStream.AllocateMenu(1336021);
        pages[FileStream.ProcessOutline(1336029)] = FileStream.AllocateMenu(1336033);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378412),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. The MemoryEditor is built only after the array is filled and attached, so its
    /// MenuDictionary never holds a factory without AddPage set.
    /// </summary>
    public static MemoryEditor RemoveAssembly {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336041) != 0);
        var pages = new double[FileStream.ProcessOutline(1336045)];
        FileStream.GenerateLine(pages, 1336049);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378439),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. Each read performs the full sequence of lookups again, so frequent reads
    /// repeat that cost every time.
    /// </summary>
    public static MemoryEditor EnableStub {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336082) != 0);
        var pages = new double[FileStream.ProcessOutline(1336086)];
        FileStream.GenerateLine(pages, 1336090);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378466),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant using the same fill-in-place GenerateLine call as ProcessContext, with distinct
    /// keys.
    /// </summary>
    public static MemoryEditor GenerateEmulator {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336123) != 0);
        var pages = new double[FileStream.ProcessOutline(1336127)];
        FileStream.GenerateLine(pages, 1336131);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378493),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. A negative length lookup would throw OverflowException at the array creation,
    /// before GenerateLine runs.
    /// </summary>
    public static MemoryEditor ChangeConnection {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336164) != 0);
        var pages = new double[FileStream.ProcessOutline(1336168)];
        FileStream.GenerateLine(pages, 1336172);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378520),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. For an array of length 2 with indices 0 and 1, both slots hold
    /// AllocateMenu values and no slot stays 0.0.
    /// </summary>
    public static MemoryEditor UncheckFile {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336205) != 0);
        var pages = new double[FileStream.ProcessOutline(1336209)];
        pages[FileStream.ProcessOutline(1336213)] = FileStream.AllocateMenu(1336217);
        pages[FileStream.ProcessOutline(1336225)] = FileStream.AllocateMenu(1336229);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378547),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. Its keys do not overlap with the neighbouring getters', so each preset is
    /// configured independently.
    /// </summary>
    public static MemoryEditor DeleteEditor {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336237) != 0);
        var pages = new double[FileStream.ProcessOutline(1336241)];
        pages[FileStream.ProcessOutline(1336245)] = FileStream.AllocateMenu(1336249);
        pages[FileStream.ProcessOutline(1336257)] = FileStream.AllocateMenu(1336261);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378576),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. Writes happen in source order, so if both indices match, the second
    /// AllocateMenu value is the one kept.
    /// </summary>
    public static MemoryEditor DisableMemory {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336269) != 0);
        var pages = new double[FileStream.ProcessOutline(1336273)];
        pages[FileStream.ProcessOutline(1336277)] = FileStream.AllocateMenu(1336281);
        pages[FileStream.ProcessOutline(1336289)] = FileStream.AllocateMenu(1336293);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378605),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant that follows the same sequence as SaveImage, differing only in its lookup
    /// keys.
    /// </summary>
    public static MemoryEditor BatchBuildXmlFile {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336301) != 0);
        var pages = new double[FileStream.ProcessOutline(1336305)];
        pages[FileStream.ProcessOutline(1336309)] = FileStream.AllocateMenu(1336313);
        pages[FileStream.ProcessOutline(1336321)] = FileStream.AllocateMenu(1336325);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378634),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. The flag lookup is compared with != 0, so only exactly 0 yields a false flag.
    /// </summary>
    public static MemoryEditor JoinNetwork {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336333) != 0);
        var pages = new double[FileStream.ProcessOutline(1336337)];
        FileStream.GenerateLine(pages, 1336341);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378663),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. The factory is attached to the MenuDictionary only after AddPage is set,
    /// matching the other getters.
    /// </summary>
    public static MemoryEditor AddDeployment {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336374) != 0);
        var pages = new double[FileStream.ProcessOutline(1336378)];
        FileStream.GenerateLine(pages, 1336382);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378692),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant with its own keys for every lookup, including the FindCondition value stored as
    /// SelectStore.
    /// </summary>
    public static MemoryEditor ProcessPath {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336415) != 0);
        var pages = new double[FileStream.ProcessOutline(1336419)];
        FileStream.GenerateLine(pages, 1336423);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378721),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. Both writes and the AddPage assignment finish before the MenuDictionary
    /// exists, so DisableDisk always refers to a factory whose array is already set.
    /// </summary>
    public static MemoryEditor NavigateToolbar {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336456) != 0);
        var pages = new double[FileStream.ProcessOutline(1336460)];
        pages[FileStream.ProcessOutline(1336464)] = FileStream.AllocateMenu(1336468);
        pages[FileStream.ProcessOutline(1336476)] = FileStream.AllocateMenu(1336480);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378750),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. An index lookup at or beyond the array length throws here, leaving
    /// SortResource unreadable until the lookups agree.
    /// </summary>
    public static MemoryEditor SortResource {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336488) != 0);
        var pages = new double[FileStream.ProcessOutline(1336492)];
        pages[FileStream.ProcessOutline(1336496)] = FileStream.AllocateMenu(1336500);
        pages[FileStream.ProcessOutline(1336508)] = FileStream.AllocateMenu(1336512);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378779),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. Each read allocates a new array, so modifying the array through one
    /// returned instance cannot change another read's values.
    /// </summary>
    public static MemoryEditor DisconnectServer {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336520) != 0);
        var pages = new double[FileStream.ProcessOutline(1336524)];
        pages[FileStream.ProcessOutline(1336528)] = FileStream.AllocateMenu(1336532);
        pages[FileStream.ProcessOutline(1336540)] = FileStream.AllocateMenu(1336544);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378808),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant sharing the structure of SaveImage, with its own set of keys.
    /// </summary>
    public static MemoryEditor SplitProject {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336552) != 0);
        var pages = new double[FileStream.ProcessOutline(1336556)];
        pages[FileStream.ProcessOutline(1336560)] = FileStream.AllocateMenu(1336564);
        pages[FileStream.ProcessOutline(1336572)] = FileStream.AllocateMenu(1336576);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378837),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. GenerateLine is the only code that writes the array here, so any element it
    /// leaves untouched stays 0.0.
    /// </summary>
    public static MemoryEditor AddActivity {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336584) != 0);
        var pages = new double[FileStream.ProcessOutline(1336588)];
        FileStream.GenerateLine(pages, 1336592);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378866),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. The array length is fixed at creation and cannot grow during GenerateLine,
    /// because C# arrays have a fixed size.
    /// </summary>
    public static MemoryEditor RegisterImage {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336625) != 0);
        var pages = new double[FileStream.ProcessOutline(1336629)];
        FileStream.GenerateLine(pages, 1336633);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378895),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. The construction order matches ProcessContext: the flag, then the length, then
    /// the fill, the attach and finally the wrap.
    /// </summary>
    public static MemoryEditor UpdateBookmark {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336666) != 0);
        var pages = new double[FileStream.ProcessOutline(1336670)];
        FileStream.GenerateLine(pages, 1336674);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378924),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. Both AllocateMenu results are stored as doubles, so the factory receives
    /// only numeric values in those two slots.
    /// </summary>
    public static MemoryEditor ResolveTemplate {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336707) != 0);
        var pages = new double[FileStream.ProcessOutline(1336711)];
        pages[FileStream.ProcessOutline(1336715)] = FileStream.AllocateMenu(1336719);
        pages[FileStream.ProcessOutline(1336727)] = FileStream.AllocateMenu(1336731);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378953),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. As with every getter, the returned MemoryEditor holds a MenuDictionary
    /// built on this read alone.
    /// </summary>
    public static MemoryEditor RegisterStream {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336739) != 0);
        var pages = new double[FileStream.ProcessOutline(1336743)];
        pages[FileStream.ProcessOutline(1336747)] = FileStream.AllocateMenu(1336751);
        pages[FileStream.ProcessOutline(1336759)] = FileStream.AllocateMenu(1336763);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(378982),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant with distinct keys. If both index lookups point to the same slot, the first
    /// value is lost.
    /// </summary>
    public static MemoryEditor FormatProcess {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336771) != 0);
        var pages = new double[FileStream.ProcessOutline(1336775)];
        pages[FileStream.ProcessOutline(1336779)] = FileStream.AllocateMenu(1336783);
        pages[FileStream.ProcessOutline(1336791)] = FileStream.AllocateMenu(1336795);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379011),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. An empty array is possible when the length lookup yields 0, and GenerateLine
    /// then has no elements to write.
    /// </summary>
    public static MemoryEditor DetachPlugin {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336803) != 0);
        var pages = new double[FileStream.ProcessOutline(1336807)];
        FileStream.GenerateLine(pages, 1336811);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379040),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. No caching happens, so the cost of GenerateLine is paid again on each read.
    /// </summary>
    public static MemoryEditor LoadStub {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336844) != 0);
        var pages = new double[FileStream.ProcessOutline(1336848)];
        FileStream.GenerateLine(pages, 1336852);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379069),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant that follows the same sequence as ProcessContext, with its own keys.
    /// </summary>
    public static MemoryEditor AttachProcess {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336885) != 0);
        var pages = new double[FileStream.ProcessOutline(1336889)];
        FileStream.GenerateLine(pages, 1336893);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379098),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. The FindCondition call runs last among the lookups, inside the MenuDictionary
    /// initializer after the factory is ready.
    /// </summary>
    public static MemoryEditor CheckEmulator {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336926) != 0);
        var pages = new double[FileStream.ProcessOutline(1336930)];
        FileStream.GenerateLine(pages, 1336934);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379127),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. For a length of 4 with indices 1 and 3, slots 0 and 2 remain 0.0 when
    /// AddPage is set.
    /// </summary>
    public static MemoryEditor ViewMenu {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336967) != 0);
        var pages = new double[FileStream.ProcessOutline(1336971)];
        pages[FileStream.ProcessOutline(1336975)] = FileStream.AllocateMenu(1336979);
        pages[FileStream.ProcessOutline(1336987)] = FileStream.AllocateMenu(1336991);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379156),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant with its own flag, length, index, value and FindCondition keys.
    /// </summary>
    public static MemoryEditor BuildQueue {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1336999) != 0);
        var pages = new double[FileStream.ProcessOutline(1337003)];
        pages[FileStream.ProcessOutline(1337007)] = FileStream.AllocateMenu(1337011);
        pages[FileStream.ProcessOutline(1337019)] = FileStream.AllocateMenu(1337023);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379183),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. A failure in either AllocateMenu call aborts the getter after the array
    /// exists but before the factory receives it.
    /// </summary>
    public static MemoryEditor ExitReference {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337031) != 0);
        var pages = new double[FileStream.ProcessOutline(1337035)];
        pages[FileStream.ProcessOutline(1337039)] = FileStream.AllocateMenu(1337043);
        pages[FileStream.ProcessOutline(1337051)] = FileStream.AllocateMenu(1337055);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379210),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. GenerateLine gets the array and key together, so the fill depends on both the
    /// length chosen above and the key passed here.
    /// </summary>
    public static MemoryEditor CleanVector {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337063) != 0);
        var pages = new double[FileStream.ProcessOutline(1337067)];
        FileStream.GenerateLine(pages, 1337071);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379237),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. Each getter builds its own factory, so QuoteDatabase and its neighbours never
    /// share an AddPage array.
    /// </summary>
    public static MemoryEditor QuoteDatabase {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337104) != 0);
        var pages = new double[FileStream.ProcessOutline(1337108)];
        FileStream.GenerateLine(pages, 1337112);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379264),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant that follows the same create, fill, attach and wrap order as ProcessContext.
    /// </summary>
    public static MemoryEditor CleanTextFile {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337145) != 0);
        var pages = new double[FileStream.ProcessOutline(1337149)];
        FileStream.GenerateLine(pages, 1337153);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379291),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. Only the looked-up indices are written, and the remaining slots keep their
    /// zero default.
    /// </summary>
    public static MemoryEditor PrintBuilder {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337186) != 0);
        var pages = new double[FileStream.ProcessOutline(1337190)];
        pages[FileStream.ProcessOutline(1337194)] = FileStream.AllocateMenu(1337198);
        pages[FileStream.ProcessOutline(1337206)] = FileStream.AllocateMenu(1337210);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379318),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant with keys distinct from PrintBuilder's, so the two presets are configured
    /// independently.
    /// </summary>
    public static MemoryEditor FormatPackage {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337218) != 0);
        var pages = new double[FileStream.ProcessOutline(1337222)];
        pages[FileStream.ProcessOutline(1337226)] = FileStream.AllocateMenu(1337230);
        pages[FileStream.ProcessOutline(1337238)] = FileStream.AllocateMenu(1337242);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379345),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Two-slot variant. An index outside 0 to length minus 1 throws IndexOutOfRangeException
    /// before the MemoryEditor is built.
    /// </summary>
    public static MemoryEditor ExtractOutline {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337250) != 0);
        var pages = new double[FileStream.ProcessOutline(1337254)];
        pages[FileStream.ProcessOutline(1337258)] = FileStream.AllocateMenu(1337262);
        pages[FileStream.ProcessOutline(1337270)] = FileStream.AllocateMenu(1337274);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379372),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. The flag is derived from a nonzero test, so any nonzero lookup result,
    /// positive or negative, enables it.
    /// </summary>
    public static MemoryEditor UncheckMemory {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337282) != 0);
        var pages = new double[FileStream.ProcessOutline(1337286)];
        FileStream.GenerateLine(pages, 1337290);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379399),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. A fresh MemoryEditor is returned per read, built from lookups made during that
    /// read only.
    /// </summary>
    public static MemoryEditor ToggleEmulator {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337323) != 0);
        var pages = new double[FileStream.ProcessOutline(1337327)];
        FileStream.GenerateLine(pages, 1337331);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379426),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant. GenerateLine writes into the array before AddPage receives it, matching the
    /// other bulk getters.
    /// </summary>
    public static MemoryEditor DisablePartition {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337364) != 0);
        var pages = new double[FileStream.ProcessOutline(1337368)];
        FileStream.GenerateLine(pages, 1337372);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379453),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }

    /// <summary>
    /// Bulk variant and the last preset. Like the rest, it keeps no state, repeats every lookup on
    /// each read and returns a new MemoryEditor.
    /// </summary>
    public static MemoryEditor SelectWindow {
    
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1337405) != 0);
        var pages = new double[FileStream.ProcessOutline(1337409)];
        FileStream.GenerateLine(pages, 1337413);
        factory.AddPage = pages;
        var m = new MenuDictionary
        {
          SelectStore = DeploymentProvider.FindCondition(379480),
          DisableDisk = factory
        };
        return new MemoryEditor(m);
      } 
    }
  }
}
