/*
 * Reads coded coordinate pairs from a source TreeNodeLoader, passes runs of them to a
 * ResourceAttribute, and returns what that target then yields. It also holds static predicates
 * that classify an int code by masking it, and small point holders. GroupList drives the flow, and
 * DetachEmulator must run before DisableVector or FindStore because both dereference source.
 * ViewProvider's tests decide where FindStore ends a run. SymbolResolver keeps a chain of
 * WindowInfo nodes whose tail advances on each add; DetachSolution rewinds it, so later adds
 * overwrite existing nodes instead of allocating.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A TreeNodeLoader that wraps another one. FindStore is a three-state machine: Read, then
    /// Process, then Pull, with state kept between calls.
    /// </summary>
    class GroupList : TreeNodeLoader
    {
        private TreeNodeLoader source;

        private ResourceAttribute target;

        private GroupList.ReadState state;

        /// <summary>
        /// Code and coordinates held from one stage to the next: Read fills them and Process
        /// consumes them. A run that ends early saves its next start point here.
        /// </summary>
        private int lastCode;

        private double lastX;

        private double lastY;

        internal GroupList()
        {
        }

        /// <summary>
        /// Stores both collaborators without checking them, so a null only fails at the first
        /// FindStore or DisableVector call.
        /// </summary>
        internal void DetachEmulator(TreeNodeLoader source, ResourceAttribute target)
        {
            this.source = source;
            this.target = target;
        }

        /// <summary>
        /// Resets the wrapped source first, then this stage's state, so the next FindStore starts
        /// its cycle fresh.
        /// </summary>
        internal override void DisableVector(int value)
        {
            this.source.DisableVector(value);
            this.state = (GroupList.ReadState)FileStream.ProcessOutline(76345);
        }

        /// <summary>
        /// The loop exits only through the early return in Process or when Pull reassigns flag. The
        /// caller's x and y are overwritten by both the source reads and the target's ListDatabase.
        /// </summary>
        internal override int FindStore(ref double x, ref double y)
        {
            int num = FileStream.ProcessOutline(76349);
            bool flag = FileStream.ProcessOutline(76353) != 0;
            while ((flag ? 1 : 0) == FileStream.ProcessOutline(76389))
            {
                switch (this.state)
                {
                    case GroupList.ReadState.Read:
                        // Fetches a single code and point into the saved fields, then moves on to
                        // Process.
                        this.lastCode = this.source.FindStore(ref this.lastX, ref this.lastY);
                        this.state = (GroupList.ReadState)FileStream.ProcessOutline(76357);
                        break;
                    case GroupList.ReadState.Process:
                        // A saved code passing ResolveToolbar is returned at once, with no call to
                        // target.
                        if (ViewProvider.ResolveToolbar(this.lastCode))
                        {
                            return FileStream.ProcessOutline(76361);
                        }
                        this.target.SortToolbar();
                        // The run's first point goes to target with a code from ProcessOutline,
                        // not with lastCode.
                        this.target.CheckMenuItem(this.lastX, this.lastY, FileStream.ProcessOutline(76365));
                        // Has no exit except the three breaks, so source must eventually yield a
                        // code that BuildLine, ResolveToolbar or GenerateDialog accepts. Codes
                        // failing AttachControl, ResolveToolbar and GenerateDialog are skipped
                        // silently.
                        for (; ; )
                        {
                            num = this.source.FindStore(ref x, ref y);
                            if (ViewProvider.AttachControl(num))
                            {
                                this.lastCode = num;
                                // A BuildLine code does not go to target. Its point is saved so
                                // that the next Process cycle begins from it.
                                if (ViewProvider.BuildLine(num))
                                {
                                    this.lastX = x;
                                    this.lastY = y;
                                    break;
                                }
                                this.target.CheckMenuItem(x, y, num);
                            }
                            else
                            {
                                if (ViewProvider.ResolveToolbar(num))
                                {
                                    // Replaces the saved code, so the next Process cycle sees
                                    // whatever ResolveToolbar makes of this value.
                                    this.lastCode = FileStream.ProcessOutline(76369);
                                    break;
                                }
                                if (ViewProvider.GenerateDialog(num))
                                {
                                    this.target.CheckMenuItem(x, y, num);
                                    break;
                                }
                            }
                        }
                        // Closes the run on target, then switches to the state that reads its
                        // output.
                        this.target.QuoteServer(FileStream.ProcessOutline(76373));
                        this.state = (GroupList.ReadState)FileStream.ProcessOutline(76377);
                        break;
                    case GroupList.ReadState.Pull:
                        // Pulls a result from target into x and y. A ResolveToolbar code changes
                        // state and keeps looping; any other code reassigns flag and is returned.
                        num = this.target.ListDatabase(ref x, ref y);
                        if (ViewProvider.ResolveToolbar(num))
                        {
                            this.state = (GroupList.ReadState)FileStream.ProcessOutline(76381);
                        }
                        else
                        {
                            flag = FileStream.ProcessOutline(76385) != 0;
                        }
                        break;
                }
            }
            return num;
        }

        private enum ReadState
        {
            Read,
            Process,
            Pull
        }
    }

    /// <summary>
    /// Constants plus stateless tests on an int code, each masking the value first. The bit
    /// constants 16, 32, 64 and 128 add up to outputHandle's 240, and 15 covers the four bits below
    /// them.
    /// </summary>
    class ViewProvider
    {
        internal const int
            wrapperSet = 0,

            colorInitialized = 1,
            childCaption = 2,
            idInstance = 3,

            currentCategory = 4,
            containerHandle = 15,
            outputInitialized = 15,

            rootName = 0,

            managerID = 16,
            propStoreCount = 32,
            syncObjectEnabled = 64,
            activeCancel = 128,

            outputHandle = 240;

        /// <summary>
        /// A range test. Below the first bound it yields a fixed answer from ProcessOutline;
        /// otherwise it checks the value against a second bound.
        /// </summary>
        internal static bool AttachControl(int value)
        {
            value &= FileStream.ProcessOutline(76393);
            return value < FileStream.ProcessOutline(76397)
                ? FileStream.ProcessOutline(76405) != 0
                : value < FileStream.ProcessOutline(76401);
        }

        internal static bool DisposeControl(int value)
        {
            value &= FileStream.ProcessOutline(76409);
            return value < FileStream.ProcessOutline(76413)
                ? FileStream.ProcessOutline(76421) != 0
                : value < FileStream.ProcessOutline(76417);
        }

        /// <summary>
        /// After masking, only the exact value from ProcessOutline matches, so bits outside the
        /// mask do not affect the result.
        /// </summary>
        internal static bool ResolveToolbar(int value)
        {
            value &= FileStream.ProcessOutline(76425);
            return value == FileStream.ProcessOutline(76429);
        }

        internal static bool BuildLine(int value)
        {
            value &= FileStream.ProcessOutline(76433);
            return value == FileStream.ProcessOutline(76437);
        }

        internal static bool LoadDrive(int value)
        {
            value &= FileStream.ProcessOutline(76441);
            return value == FileStream.ProcessOutline(76445);
        }

        /// <summary>
        /// An exact match on the first value yields a fixed answer; any other value is compared
        /// with a second one.
        /// </summary>
        internal static bool OrderClient(int value)
        {
            value &= FileStream.ProcessOutline(76449);
            return value == FileStream.ProcessOutline(76453)
                ? FileStream.ProcessOutline(76461) != 0
                : value == FileStream.ProcessOutline(76457);
        }

        internal static bool UpdateAction(int value)
        {
            value &= FileStream.ProcessOutline(76465);
            return value == FileStream.ProcessOutline(76469);
        }

        internal static bool FormatConfig(int value)
        {
            value &= FileStream.ProcessOutline(76473);
            return value == FileStream.ProcessOutline(76477);
        }

        /// <summary>
        /// Masks twice, then requires the remaining bits to equal a given pattern.
        /// </summary>
        internal static bool GenerateDialog(int value)
        {
            value &= FileStream.ProcessOutline(76481);
            return (value & FileStream.ProcessOutline(76485)) == FileStream.ProcessOutline(76489);
        }

        internal static bool SaveClient(int value)
        {
            value &= FileStream.ProcessOutline(76493);
            return (value & FileStream.ProcessOutline(76497)) == FileStream.ProcessOutline(76501);
        }

        /// <summary>
        /// The uint casts make the comparison unsigned, so a result with the sign bit set counts as
        /// large rather than negative.
        /// </summary>
        internal static bool NavigateOptions(int value)
        {
            value &= FileStream.ProcessOutline(76513);
            return (uint)(value & FileStream.ProcessOutline(76517)) > (uint)FileStream.ProcessOutline(76521);
        }

        internal static bool EditDockingPane(int value)
        {
            value &= FileStream.ProcessOutline(76525);
            return (uint)(value & FileStream.ProcessOutline(76529)) > (uint)FileStream.ProcessOutline(76533);
        }

        internal static bool ClearPage(int value)
        {
            value &= FileStream.ProcessOutline(76537);
            return (uint)(value & FileStream.ProcessOutline(76541)) > (uint)FileStream.ProcessOutline(76545);
        }

        internal static bool SortToolbar(int value)
        {
            value &= FileStream.ProcessOutline(76549);
            return (uint)(value & FileStream.ProcessOutline(76553)) > (uint)FileStream.ProcessOutline(76557);
        }

        /// <summary>
        /// Extracts a bit field by applying two masks in turn.
        /// </summary>
        internal static int CheckMenuItem(int value)
        {
            value &= FileStream.ProcessOutline(76561);
            return value & FileStream.ProcessOutline(76565);
        }

        internal static int QuoteServer(int value)
        {
            value &= FileStream.ProcessOutline(76569);
            return value & FileStream.ProcessOutline(76573);
        }

        internal static int ListDatabase(int value)
        {
            value &= FileStream.ProcessOutline(76577);
            return value & FileStream.ProcessOutline(76581);
        }

        /// <summary>
        /// Masks value, runs it through QuoteServer's masks, then ORs flags in unmasked. Bits in
        /// flags therefore survive even where the masks would clear them.
        /// </summary>
        internal static int AttachWindow(int value, int flags)
        {
            value &= FileStream.ProcessOutline(76585);
            return QuoteServer(value) | flags;
        }
    }

    /// <summary>
    /// A code and point with a link to a further instance for chaining. The constructor leaves the
    /// link null.
    /// </summary>
    class ViewSerializer
    {
        internal int wrapperSet;

        internal double colorInitialized;

        internal double childCaption;

        internal ViewSerializer idInstance;

        internal ViewSerializer(double x, double y, int code)
        {
            this.wrapperSet = code;
            this.colorInitialized = x;
            this.childCaption = y;
        }
    }

    /// <summary>
    /// The same shape as ViewSerializer with its fields in a different order: here wrapperSet and
    /// colorInitialized hold x and y, and childCaption holds the code.
    /// </summary>
    internal class SelectionEditor
    {
        internal double wrapperSet;

        internal double colorInitialized;

        internal int childCaption;

        internal SelectionEditor idInstance;

        internal SelectionEditor(double x, double y, int code)
        {
            this.wrapperSet = x;
            this.colorInitialized = y;
            this.childCaption = code;
        }

    }

    /// <summary>
    /// A point with a cached distance in idInstance.
    /// </summary>
    class LineToken
    {
        internal const double wrapperSet = 9.9999998245167E-15;

        internal double colorInitialized;

        internal double childCaption;

        internal double idInstance;

        internal LineToken(double x, double y)
        {
            this.colorInitialized = x;
            this.childCaption = y;
            // The distance starts at a value from AllocateMenu until GenerateLine overwrites it.
            this.idInstance = FileStream.AllocateMenu(77757);
        }

        /// <summary>
        /// Stores the Euclidean distance on this instance, not on other, and reports whether it
        /// exceeds a bound from AllocateMenu. For example, (0,0) to (3,4) stores 5.
        /// </summary>
        internal bool GenerateLine(LineToken other)
        {
            double dx = other.colorInitialized - this.colorInitialized;
            double dy = other.childCaption - this.childCaption;
            this.idInstance = System.Math.Sqrt(dx * dx + dy * dy);
            return this.idInstance > FileStream.AllocateMenu(77749);
        }

    }

    class SymbolResolver
    {
        /// <summary>
        /// A placeholder node built by AllocateStub. Real entries start at its containerHandle
        /// link.
        /// </summary>
        private WindowInfo head;

        private WindowInfo tail;

        internal SymbolResolver()
        {
            // Must run before any add, because ProcessOutline dereferences tail.
            AllocateStub();
        }

        /// <summary>
        /// Appends by reusing the node after tail when one exists. After three adds and
        /// DetachSolution, a new add overwrites the first of those nodes, and the other two stay
        /// linked after tail.
        /// </summary>
        internal WindowInfo ProcessOutline(double x, double y, int code)
        {
            WindowInfo next = this.tail.containerHandle;
            if (next == null)
            {
                next = new WindowInfo(x, y, code);
                this.tail.containerHandle = next;
            }
            else
            {
                next.colorInitialized = x;
                next.childCaption = y;
                next.currentCategory = code;
            }
            this.tail = this.tail.containerHandle;
            return next;
        }

        internal void DetachSolution()
        {
            this.tail = this.head;
        }

        /// <summary>
        /// Starts a new chain. The previous nodes are no longer reachable from head or tail.
        /// </summary>
        internal void AllocateStub()
        {
            this.head = (this.tail = new WindowInfo(FileStream.AllocateMenu(77765), FileStream.AllocateMenu(77773), FileStream.ProcessOutline(77781)));
        }
    }
}
