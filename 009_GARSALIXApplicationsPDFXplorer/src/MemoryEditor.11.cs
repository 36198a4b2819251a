/*
 * Builds a set of static MemoryEditor values on demand, each from numbers and objects returned by
 * FileStream and DeploymentProvider lookups keyed by integer constants. Every getter follows one
 * of two recipes. It creates an ExponentialFunction from a nonzero test and allocates a double
 * array whose length comes from a lookup. It then either lets FileStream.GenerateLine fill that
 * array or writes two chosen slots from FileStream.AllocateMenu. The array goes to the function's
 * AddPage, and the function is wrapped with a FindCondition result in a MenuDictionary that is
 * passed to the MemoryEditor constructor.
 */
namespace GARSALIX.Applications.PDFXplorer
{
  public partial class MemoryEditor : AssistantScope
  {
    /// <summary>
    /// Each read builds a new MemoryEditor, so two reads give two distinct objects and a change
    /// made through one is not seen through the next read. The property has only a getter, so
    /// callers cannot assign it. Callers that need one shared instance must keep the result
    /// themselves.
    /// </summary>
    public static MemoryEditor PublishTreeNode
    {
      get
      {
        // The constructor argument is true for any nonzero lookup result, negative values
        // included, and false only for exactly zero. This lookup runs first, so the flag is read
        // before the size lookup and before the fill. The result also serves as an array length
        // and index below, so it has an integral type.
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1347925) != 0);
        // The length comes from a lookup. Zero gives a valid empty array, while a negative length
        // makes the runtime throw OverflowException, so the getter fails before any MemoryEditor
        // exists. Every element starts at 0.0 until something writes it.
        var values = new double[FileStream.ProcessOutline(1347929)];
        // The array reference is passed by value, so GenerateLine can write into the elements but
        // cannot replace the array held in values. Any return value it has is ignored; only what
        // it stores in the elements reaches AddPage on the next line.
        FileStream.GenerateLine(values, 1347933);
        // AddPage is assigned only after the fill, so it receives the finished contents whether
        // its setter keeps the reference or copies the elements.
        factory.AddPage = values;
        // The object initializer runs after the MenuDictionary constructor. It sets SelectStore
        // from the FindCondition lookup and DisableDisk to the function built above, so the
        // MemoryEditor constructor sees both members already set. An exception from any earlier
        // call propagates out of the getter, and nothing is returned.
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387655), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the same GenerateLine recipe as PublishTreeNode; only the integer keys differ, so a
    /// change to the recipe has to be repeated in every getter that shares it.
    /// </summary>
    public static MemoryEditor ExtractMenu
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1347966) != 0);
        var values = new double[FileStream.ProcessOutline(1347970)];
        FileStream.GenerateLine(values, 1347974);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387682), DisableDisk = factory });
      }
    }
    /// <summary>
    /// None of the integer keys in this getter appears in any other getter of this class. Each
    /// getter owns its own set of five keys.
    /// </summary>
    public static MemoryEditor EnableTextFile
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348007) != 0);
        var values = new double[FileStream.ProcessOutline(1348011)];
        FileStream.GenerateLine(values, 1348015);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387709), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Every read repeats all four helper calls and both constructors. Code that reads this
    /// property inside a loop pays that cost on each pass; keep the result in a local when the same
    /// instance should be reused.
    /// </summary>
    public static MemoryEditor ProcessActivator
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348048) != 0);
        var values = new double[FileStream.ProcessOutline(1348052)];
        FileStream.GenerateLine(values, 1348056);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387736), DisableDisk = factory });
      }
    }
    public static MemoryEditor DisconnectTemplate
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348089) != 0);
        // If the size lookup returns zero, GenerateLine receives an empty array and AddPage is set
        // to that empty array. Nothing in this getter rejects that case.
        var values = new double[FileStream.ProcessOutline(1348093)];
        FileStream.GenerateLine(values, 1348097);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387763), DisableDisk = factory });
      }
    }
    public static MemoryEditor ViewPane
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348130) != 0);
        var values = new double[FileStream.ProcessOutline(1348134)];
        FileStream.GenerateLine(values, 1348138);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387790), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; its function, array and dictionary are all created per read
    /// and are not kept anywhere in this class.
    /// </summary>
    public static MemoryEditor HideStore
    {
      get
      {
        // The local named factory holds the ExponentialFunction that becomes the dictionary's
        // DisableDisk. It is created anew per read, so no two MemoryEditor objects from these
        // getters share a function instance.
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348171) != 0);
        var values = new double[FileStream.ProcessOutline(1348175)];
        FileStream.GenerateLine(values, 1348179);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387817), DisableDisk = factory });
      }
    }
    public static MemoryEditor OpenCondition
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348212) != 0);
        var values = new double[FileStream.ProcessOutline(1348216)];
        FileStream.GenerateLine(values, 1348220);
        factory.AddPage = values;
        // FindCondition is called last, after the function and its array are complete. If it
        // throws, the function and array built above are simply discarded.
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387844), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the two-slot recipe instead of GenerateLine: a lookup sizes the array, and only two
    /// positions, themselves chosen by lookups, receive values from AllocateMenu. Every other
    /// element stays 0.0. For example, with a size of 4 and indices 0 and 2, the array passed on is
    /// [a, 0.0, b, 0.0], where a and b are the two AllocateMenu results.
    /// </summary>
    public static MemoryEditor UnregisterConnection
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348253) != 0);
        var values = new double[FileStream.ProcessOutline(1348257)];
        // C# evaluates the index on the left before the right-hand side, so the index lookup runs
        // before AllocateMenu. The AllocateMenu result is stored as a double. An index below zero,
        // or at or beyond the array length, throws IndexOutOfRangeException.
        values[FileStream.ProcessOutline(1348261)] = FileStream.AllocateMenu(1348265);
        // The second write happens after the first. If both index lookups return the same
        // position, this value replaces the earlier one, and only one slot differs from 0.0.
        values[FileStream.ProcessOutline(1348273)] = FileStream.AllocateMenu(1348277);
        // The array reaches AddPage with only the two written slots set. Unlike the GenerateLine
        // getters, no call here sees the whole array before it is handed over.
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387871), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the same two-slot recipe as UnregisterConnection with its own keys, so the same length
    /// and index limits apply.
    /// </summary>
    public static MemoryEditor CleanPane
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348285) != 0);
        // The length is fixed here, before either index is looked up. For example, if this returns
        // 1, both index lookups must return 0 to avoid IndexOutOfRangeException, and the second
        // AllocateMenu value then overwrites the first.
        var values = new double[FileStream.ProcessOutline(1348289)];
        values[FileStream.ProcessOutline(1348293)] = FileStream.AllocateMenu(1348297);
        values[FileStream.ProcessOutline(1348305)] = FileStream.AllocateMenu(1348309);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387898), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the two-slot recipe. As in the others, any slot the two indices do not name reaches
    /// AddPage as 0.0.
    /// </summary>
    public static MemoryEditor OpenPciture
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348317) != 0);
        var values = new double[FileStream.ProcessOutline(1348321)];
        values[FileStream.ProcessOutline(1348325)] = FileStream.AllocateMenu(1348329);
        values[FileStream.ProcessOutline(1348337)] = FileStream.AllocateMenu(1348341);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387925), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Returns to the GenerateLine recipe, which fills the array through a single call instead of
    /// two indexed writes.
    /// </summary>
    public static MemoryEditor OpenTemplate
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348349) != 0);
        var values = new double[FileStream.ProcessOutline(1348353)];
        FileStream.GenerateLine(values, 1348357);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387952), DisableDisk = factory });
      }
    }
    public static MemoryEditor JoinConnection
    {
      get
      {
        // The flag only sets the constructor argument. The array's length and contents come from
        // separate lookups, so a false flag still yields an array built and filled as usual.
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348390) != 0);
        var values = new double[FileStream.ProcessOutline(1348394)];
        FileStream.GenerateLine(values, 1348398);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(387981), DisableDisk = factory });
      }
    }
    public static MemoryEditor SaveNetwork
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348431) != 0);
        var values = new double[FileStream.ProcessOutline(1348435)];
        FileStream.GenerateLine(values, 1348439);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388010), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe. The key given to GenerateLine is separate from the size key,
    /// so the fill lookup and the length lookup are independent calls.
    /// </summary>
    public static MemoryEditor DisableFile
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348472) != 0);
        var values = new double[FileStream.ProcessOutline(1348476)];
        FileStream.GenerateLine(values, 1348480);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388039), DisableDisk = factory });
      }
    }
    public static MemoryEditor UncheckComponent
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348513) != 0);
        var values = new double[FileStream.ProcessOutline(1348517)];
        FileStream.GenerateLine(values, 1348521);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388068), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; the MenuDictionary built here goes only to the MemoryEditor
    /// constructor and is not stored by this class.
    /// </summary>
    public static MemoryEditor SearchBuilder
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348554) != 0);
        var values = new double[FileStream.ProcessOutline(1348558)];
        FileStream.GenerateLine(values, 1348562);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388097), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the two-slot recipe: two AllocateMenu values are placed at looked-up indices in an
    /// otherwise zeroed array.
    /// </summary>
    public static MemoryEditor DeployDevice
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348595) != 0);
        var values = new double[FileStream.ProcessOutline(1348599)];
        // For example, with a length of 3 and index lookups returning 2 and 0, this write fills
        // slot 2, the next fills slot 0, and slot 1 stays 0.0.
        values[FileStream.ProcessOutline(1348603)] = FileStream.AllocateMenu(1348607);
        values[FileStream.ProcessOutline(1348615)] = FileStream.AllocateMenu(1348619);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388126), DisableDisk = factory });
      }
    }
    public static MemoryEditor ShowAction
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348627) != 0);
        var values = new double[FileStream.ProcessOutline(1348631)];
        FileStream.GenerateLine(values, 1348635);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388155), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; the whole getter runs from top to bottom on every read, with
    /// no early return and no branch.
    /// </summary>
    public static MemoryEditor FormatToolbox
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348668) != 0);
        var values = new double[FileStream.ProcessOutline(1348672)];
        FileStream.GenerateLine(values, 1348676);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388182), DisableDisk = factory });
      }
    }
    public static MemoryEditor DisposeEditor
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348709) != 0);
        var values = new double[FileStream.ProcessOutline(1348713)];
        FileStream.GenerateLine(values, 1348717);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388209), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; the array is built as a local and leaves the getter only
    /// through AddPage.
    /// </summary>
    public static MemoryEditor ChangeReference
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348750) != 0);
        var values = new double[FileStream.ProcessOutline(1348754)];
        FileStream.GenerateLine(values, 1348758);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388236), DisableDisk = factory });
      }
    }
    public static MemoryEditor ExitMemory
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348791) != 0);
        var values = new double[FileStream.ProcessOutline(1348795)];
        FileStream.GenerateLine(values, 1348799);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388263), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; because it is static, it reads no instance state, and its
    /// result depends only on what the helper lookups return.
    /// </summary>
    public static MemoryEditor ExitDockingPane
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348832) != 0);
        var values = new double[FileStream.ProcessOutline(1348836)];
        FileStream.GenerateLine(values, 1348840);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388290), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the two-slot recipe, so only two elements of the looked-up length are set before
    /// handover.
    /// </summary>
    public static MemoryEditor UncheckPath
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348873) != 0);
        var values = new double[FileStream.ProcessOutline(1348877)];
        values[FileStream.ProcessOutline(1348881)] = FileStream.AllocateMenu(1348885);
        // Runs after the write above. If a negative or too-large index throws here, the first slot
        // has already been written, but the array is discarded because the exception leaves the
        // getter.
        values[FileStream.ProcessOutline(1348893)] = FileStream.AllocateMenu(1348897);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388317), DisableDisk = factory });
      }
    }
    public static MemoryEditor CopyPartition
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348905) != 0);
        var values = new double[FileStream.ProcessOutline(1348909)];
        FileStream.GenerateLine(values, 1348913);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388344), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe. Reads of different properties build unrelated objects, even
    /// when the values returned by the lookups happen to match.
    /// </summary>
    public static MemoryEditor SelectStream
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348946) != 0);
        var values = new double[FileStream.ProcessOutline(1348950)];
        FileStream.GenerateLine(values, 1348954);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388373), DisableDisk = factory });
      }
    }
    public static MemoryEditor NavigateNode
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1348987) != 0);
        var values = new double[FileStream.ProcessOutline(1348991)];
        FileStream.GenerateLine(values, 1348995);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388402), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; the flag, length, fill and condition lookups run in that order
    /// on every read.
    /// </summary>
    public static MemoryEditor JoinAction
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349028) != 0);
        var values = new double[FileStream.ProcessOutline(1349032)];
        FileStream.GenerateLine(values, 1349036);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388431), DisableDisk = factory });
      }
    }
    public static MemoryEditor AddAspect
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349069) != 0);
        var values = new double[FileStream.ProcessOutline(1349073)];
        FileStream.GenerateLine(values, 1349077);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388460), DisableDisk = factory });
      }
    }
    public static MemoryEditor SortTreeNode
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349110) != 0);
        var values = new double[FileStream.ProcessOutline(1349114)];
        FileStream.GenerateLine(values, 1349118);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388489), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; the ExponentialFunction is fully set up, including AddPage,
    /// before it is placed in the dictionary.
    /// </summary>
    public static MemoryEditor OpenControl
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349151) != 0);
        var values = new double[FileStream.ProcessOutline(1349155)];
        FileStream.GenerateLine(values, 1349159);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388518), DisableDisk = factory });
      }
    }
    public static MemoryEditor OpenDeployment
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349192) != 0);
        var values = new double[FileStream.ProcessOutline(1349196)];
        FileStream.GenerateLine(values, 1349200);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388547), DisableDisk = factory });
      }
    }
    public static MemoryEditor CleanOutline
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349233) != 0);
        var values = new double[FileStream.ProcessOutline(1349237)];
        FileStream.GenerateLine(values, 1349241);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388576), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe, with the same zero-length and negative-length behaviour as
    /// PublishTreeNode.
    /// </summary>
    public static MemoryEditor EditQueue
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349274) != 0);
        var values = new double[FileStream.ProcessOutline(1349278)];
        FileStream.GenerateLine(values, 1349282);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388605), DisableDisk = factory });
      }
    }
    public static MemoryEditor ShowImage
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349315) != 0);
        var values = new double[FileStream.ProcessOutline(1349319)];
        FileStream.GenerateLine(values, 1349323);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388634), DisableDisk = factory });
      }
    }
    public static MemoryEditor ChangeContext
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349356) != 0);
        var values = new double[FileStream.ProcessOutline(1349360)];
        FileStream.GenerateLine(values, 1349364);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388663), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; SelectStore is the only dictionary member that depends on
    /// DeploymentProvider.
    /// </summary>
    public static MemoryEditor ClearDeployment
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349397) != 0);
        var values = new double[FileStream.ProcessOutline(1349401)];
        FileStream.GenerateLine(values, 1349405);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388692), DisableDisk = factory });
      }
    }
    public static MemoryEditor InsertSolution
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349438) != 0);
        var values = new double[FileStream.ProcessOutline(1349442)];
        FileStream.GenerateLine(values, 1349446);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388721), DisableDisk = factory });
      }
    }
    public static MemoryEditor ExitDirectory
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349479) != 0);
        var values = new double[FileStream.ProcessOutline(1349483)];
        FileStream.GenerateLine(values, 1349487);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388750), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; the getter touches no static field of the class, so reading it
    /// leaves nothing behind apart from the returned object.
    /// </summary>
    public static MemoryEditor SaveVector
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349520) != 0);
        var values = new double[FileStream.ProcessOutline(1349524)];
        FileStream.GenerateLine(values, 1349528);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388777), DisableDisk = factory });
      }
    }
    public static MemoryEditor CloseMethod
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349561) != 0);
        var values = new double[FileStream.ProcessOutline(1349565)];
        FileStream.GenerateLine(values, 1349569);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388804), DisableDisk = factory });
      }
    }
    public static MemoryEditor SelectNetwork
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349602) != 0);
        var values = new double[FileStream.ProcessOutline(1349606)];
        FileStream.GenerateLine(values, 1349610);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388831), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; any exception from GenerateLine leaves the getter before
    /// AddPage is assigned.
    /// </summary>
    public static MemoryEditor UncheckDrive
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349643) != 0);
        var values = new double[FileStream.ProcessOutline(1349647)];
        FileStream.GenerateLine(values, 1349651);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388858), DisableDisk = factory });
      }
    }
    public static MemoryEditor OrderPath
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349684) != 0);
        var values = new double[FileStream.ProcessOutline(1349688)];
        FileStream.GenerateLine(values, 1349692);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388885), DisableDisk = factory });
      }
    }
    public static MemoryEditor CleanNetwork
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349725) != 0);
        var values = new double[FileStream.ProcessOutline(1349729)];
        FileStream.GenerateLine(values, 1349733);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388912), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; the function receives its AddPage array after construction, so
    /// the constructor itself sees only the flag.
    /// </summary>
    public static MemoryEditor AllocateCondition
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349766) != 0);
        var values = new double[FileStream.ProcessOutline(1349770)];
        FileStream.GenerateLine(values, 1349774);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388939), DisableDisk = factory });
      }
    }
    public static MemoryEditor CleanForm
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349807) != 0);
        var values = new double[FileStream.ProcessOutline(1349811)];
        FileStream.GenerateLine(values, 1349815);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388968), DisableDisk = factory });
      }
    }
    public static MemoryEditor SaveIcon
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349848) != 0);
        var values = new double[FileStream.ProcessOutline(1349852)];
        FileStream.GenerateLine(values, 1349856);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(388997), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; like every getter here, it creates its own MenuDictionary for
    /// its own MemoryEditor.
    /// </summary>
    public static MemoryEditor SortDomain
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349889) != 0);
        var values = new double[FileStream.ProcessOutline(1349893)];
        FileStream.GenerateLine(values, 1349897);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389026), DisableDisk = factory });
      }
    }
    public static MemoryEditor FormatPlugin
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349930) != 0);
        var values = new double[FileStream.ProcessOutline(1349934)];
        FileStream.GenerateLine(values, 1349938);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389055), DisableDisk = factory });
      }
    }
    public static MemoryEditor AllocateServer
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1349971) != 0);
        var values = new double[FileStream.ProcessOutline(1349975)];
        FileStream.GenerateLine(values, 1349979);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389084), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; the returned object always has SelectStore and DisableDisk
    /// set, unless a lookup throws first.
    /// </summary>
    public static MemoryEditor GenerateSymbol
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1350012) != 0);
        var values = new double[FileStream.ProcessOutline(1350016)];
        FileStream.GenerateLine(values, 1350020);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389113), DisableDisk = factory });
      }
    }
    public static MemoryEditor SortIcon
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1350053) != 0);
        var values = new double[FileStream.ProcessOutline(1350057)];
        FileStream.GenerateLine(values, 1350061);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389142), DisableDisk = factory });
      }
    }
    public static MemoryEditor EditToolbar
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1350094) != 0);
        var values = new double[FileStream.ProcessOutline(1350098)];
        FileStream.GenerateLine(values, 1350102);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389169), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the GenerateLine recipe; this and the next getter are the last ones built that way
    /// before the two closing two-slot getters.
    /// </summary>
    public static MemoryEditor DeployBuilder
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1350135) != 0);
        var values = new double[FileStream.ProcessOutline(1350139)];
        FileStream.GenerateLine(values, 1350143);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389196), DisableDisk = factory });
      }
    }
    public static MemoryEditor SortCommand
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1350176) != 0);
        var values = new double[FileStream.ProcessOutline(1350180)];
        FileStream.GenerateLine(values, 1350184);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389223), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the two-slot recipe: the array length and both indices come from lookups, and the
    /// values come from AllocateMenu.
    /// </summary>
    public static MemoryEditor DisposePackage
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1350217) != 0);
        var values = new double[FileStream.ProcessOutline(1350221)];
        // The index lookup runs before AllocateMenu. Any element not named by either index lookup
        // reaches AddPage as 0.0.
        values[FileStream.ProcessOutline(1350225)] = FileStream.AllocateMenu(1350229);
        values[FileStream.ProcessOutline(1350237)] = FileStream.AllocateMenu(1350241);
        factory.AddPage = values;
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389250), DisableDisk = factory });
      }
    }
    /// <summary>
    /// Uses the two-slot recipe, like DisposePackage above but with its own keys, so the same index
    /// limits apply.
    /// </summary>
    public static MemoryEditor DisposePage
    {
      get
      {
        var factory = new ExponentialFunction(FileStream.ProcessOutline(1350249) != 0);
        var values = new double[FileStream.ProcessOutline(1350253)];
        values[FileStream.ProcessOutline(1350257)] = FileStream.AllocateMenu(1350261);
        // If this index equals the one written above, this AllocateMenu value overwrites the
        // earlier one in the same slot.
        values[FileStream.ProcessOutline(1350269)] = FileStream.AllocateMenu(1350273);
        factory.AddPage = values;
        // The condition lookup comes last here as well, so the MemoryEditor is built only after
        // both slots have been written.
        return new MemoryEditor(new MenuDictionary { SelectStore = DeploymentProvider.FindCondition(389277), DisableDisk = factory });
      }
    }
  }
}
