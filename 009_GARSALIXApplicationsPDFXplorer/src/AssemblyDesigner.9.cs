/*
 * Exposes a set of static, read-only AssemblyDesigner presets, each built afresh on every read
 * from integer keys looked up through QueueHelper and LineManager. Every getter follows one
 * sequence: create a DockingPaneResolver whose flag says whether one lookup is nonzero, allocate a
 * double array sized by another lookup, fill it, attach it as the resolver's LoadOutline, then
 * wrap the resolver and a looked-up ChangeResource in an IconSettings passed to the
 * AssemblyDesigner constructor. The getters differ only in their keys and in how the array is
 * filled: either two slots written directly with ToggleAssistant results, or the whole array
 * handed to QueueHelper.BuildFile. The getters keep no fields of their own, so callers need no
 * particular order of reads.
 */
using DevExpress.Utils.Menu;
using GARSALIX.Components.ABXControls;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class AssemblyDesigner : MenuItemFactory
    {
        /// <summary>
        /// Two-slot variant. Each read runs the getter again, so callers get a new
        /// AssemblyDesigner, resolver and array every time. They must cache the result if they need
        /// one shared instance, because two reads yield distinct objects.
        /// </summary>
        public static AssemblyDesigner FormatMethod
        {
            get
            {
                // The flag is true for any nonzero lookup result, negatives included, and false
                // only for exactly zero. The resolver is constructed before the array exists, so
                // its constructor runs without any outline.
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354774) != 0);
                // The length comes from its own lookup. A negative length throws OverflowException
                // here, before anything is built. A zero length gives an empty array, on which
                // both index writes below throw IndexOutOfRangeException.
                double[] outline = new double[QueueHelper.SearchFile(1354778)];
                // C# evaluates the array, then the index lookup, then the ToggleAssistant call,
                // and only then checks bounds. An out-of-range index therefore fails after
                // ToggleAssistant has already run. Slots that are never written keep the default
                // 0.0: with length 3 and indices 0 and 2, slot 1 stays 0.0.
                outline[QueueHelper.SearchFile(1354782)] = QueueHelper.ToggleAssistant(1354786);
                // If this index equals the one above, this write replaces the earlier value and
                // only one distinct slot ends up set. For example, with indices 1 and 1, slot 1
                // holds this second ToggleAssistant value and every other slot stays 0.0.
                outline[QueueHelper.SearchFile(1354794)] = QueueHelper.ToggleAssistant(1354798);
                // The array is filled before it is assigned, so the setter sees the final values
                // whether it keeps the reference or copies the contents.
                resolver.LoadOutline = outline;
                // The object initializer sets ChangeResource and DisableAddin after IconSettings'
                // parameterless constructor runs and before the AssemblyDesigner constructor
                // receives it. ExtractControl is the last lookup, so a throw there discards the
                // resolver and array already built.
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386497), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Same two-slot build as FormatMethod but with its own keys. No key in this getter is used
        /// by any other getter in this class, so editing them changes only this preset.
        /// </summary>
        public static AssemblyDesigner AttachQueue
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354806) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1354810)];
                outline[QueueHelper.SearchFile(1354814)] = QueueHelper.ToggleAssistant(1354818);
                outline[QueueHelper.SearchFile(1354826)] = QueueHelper.ToggleAssistant(1354830);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386524), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Any exception from a lookup or from an out-of-range index propagates
        /// straight out of the property get, and the caller receives no partially built object.
        /// </summary>
        public static AssemblyDesigner DeleteOutline
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354838) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1354842)];
                outline[QueueHelper.SearchFile(1354846)] = QueueHelper.ToggleAssistant(1354850);
                outline[QueueHelper.SearchFile(1354858)] = QueueHelper.ToggleAssistant(1354862);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386551), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Its length key, 1354874, and its index keys, 1354878 and 1354890, are
        /// independent lookups. Keeping both indices below the length is the condition that lets
        /// this getter return.
        /// </summary>
        public static AssemblyDesigner SaveLine
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354870) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1354874)];
                outline[QueueHelper.SearchFile(1354878)] = QueueHelper.ToggleAssistant(1354882);
                outline[QueueHelper.SearchFile(1354890)] = QueueHelper.ToggleAssistant(1354894);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386578), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile variant: a single call fills the array instead of two direct writes, so only
        /// three QueueHelper lookups run here. The two-slot getters run six.
        /// </summary>
        public static AssemblyDesigner RebuildDeployment
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354902) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1354906)];
                // The array is passed by reference because arrays are reference types, so any
                // writes BuildFile makes land in outline before LoadOutline is set. Its return
                // value, if any, is ignored. The length lookup above is the only bound on what
                // BuildFile may write.
                QueueHelper.BuildFile(outline, 1354910);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386605), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset built like RebuildDeployment. Only the resolver flag key, the length
        /// key, the BuildFile key and the ExtractControl key differ.
        /// </summary>
        public static AssemblyDesigner SearchReference
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354943) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1354947)];
                QueueHelper.BuildFile(outline, 1354951);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386632), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. A zero length from key 1354988 gives BuildFile an empty array, so the
        /// outline it hands the resolver has no entries at all.
        /// </summary>
        public static AssemblyDesigner PrintXmlFile
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1354984) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1354988)];
                QueueHelper.BuildFile(outline, 1354992);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386659), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. The resolver's flag comes from key 1355025 alone and has no tie to the
        /// outline contents filled afterwards.
        /// </summary>
        public static AssemblyDesigner RemoveView
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355025) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355029)];
                outline[QueueHelper.SearchFile(1355033)] = QueueHelper.ToggleAssistant(1355037);
                outline[QueueHelper.SearchFile(1355045)] = QueueHelper.ToggleAssistant(1355049);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386686), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Because every read allocates, two threads reading this property at once
        /// each build their own array and resolver in this code.
        /// </summary>
        public static AssemblyDesigner SelectMemory
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355057) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355061)];
                outline[QueueHelper.SearchFile(1355065)] = QueueHelper.ToggleAssistant(1355069);
                outline[QueueHelper.SearchFile(1355077)] = QueueHelper.ToggleAssistant(1355081);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386713), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset using keys from 1355089 upward. The getter keeps no reference to the
        /// array after returning, so the returned designer is its only holder from this file.
        /// </summary>
        public static AssemblyDesigner DeployReference
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355089) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355093)];
                outline[QueueHelper.SearchFile(1355097)] = QueueHelper.ToggleAssistant(1355101);
                outline[QueueHelper.SearchFile(1355109)] = QueueHelper.ToggleAssistant(1355113);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386740), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. The value written to each slot is a double from ToggleAssistant, while
        /// the index comes from SearchFile, so the two helpers supply different kinds of data.
        /// </summary>
        public static AssemblyDesigner ListStream
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355121) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355125)];
                outline[QueueHelper.SearchFile(1355129)] = QueueHelper.ToggleAssistant(1355133);
                outline[QueueHelper.SearchFile(1355141)] = QueueHelper.ToggleAssistant(1355145);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386767), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Slot order follows the two index lookups rather than statement order:
        /// if the second index is smaller than the first, the later write fills the lower slot.
        /// </summary>
        public static AssemblyDesigner EditActivity
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355153) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355157)];
                outline[QueueHelper.SearchFile(1355161)] = QueueHelper.ToggleAssistant(1355165);
                outline[QueueHelper.SearchFile(1355173)] = QueueHelper.ToggleAssistant(1355177);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386794), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. The resolver and array exist only inside this getter until the
        /// AssemblyDesigner is returned, so a throw in BuildFile leaves nothing behind.
        /// </summary>
        public static AssemblyDesigner SortTemplate
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355185) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355189)];
                QueueHelper.BuildFile(outline, 1355193);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386821), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset keyed from 1355226. As in every BuildFile getter, no explicit index
        /// appears here, so out-of-range writes can only arise inside BuildFile itself.
        /// </summary>
        public static AssemblyDesigner CheckDirectory
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355226) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355230)];
                QueueHelper.BuildFile(outline, 1355234);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386848), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. If its length lookup exceeds two, the remaining slots keep 0.0, because
        /// only two writes happen here.
        /// </summary>
        public static AssemblyDesigner CheckToolbar
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355267) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355271)];
                outline[QueueHelper.SearchFile(1355275)] = QueueHelper.ToggleAssistant(1355279);
                outline[QueueHelper.SearchFile(1355287)] = QueueHelper.ToggleAssistant(1355291);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386875), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. A nonzero result for key 1355299 sets the resolver flag true regardless
        /// of the sign of that result.
        /// </summary>
        public static AssemblyDesigner DeleteLine
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355299) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355303)];
                outline[QueueHelper.SearchFile(1355307)] = QueueHelper.ToggleAssistant(1355311);
                outline[QueueHelper.SearchFile(1355319)] = QueueHelper.ToggleAssistant(1355323);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386902), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Its ChangeResource comes from ExtractControl(386929), which is looked
        /// up only after the outline is complete.
        /// </summary>
        public static AssemblyDesigner SearchResource
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355331) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355335)];
                outline[QueueHelper.SearchFile(1355339)] = QueueHelper.ToggleAssistant(1355343);
                outline[QueueHelper.SearchFile(1355351)] = QueueHelper.ToggleAssistant(1355355);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386929), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Reading this property has the side effect of six QueueHelper calls and
        /// one LineManager call per access, so a hot loop pays that cost each time.
        /// </summary>
        public static AssemblyDesigner OpenView
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355363) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355367)];
                outline[QueueHelper.SearchFile(1355371)] = QueueHelper.ToggleAssistant(1355375);
                outline[QueueHelper.SearchFile(1355383)] = QueueHelper.ToggleAssistant(1355387);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386956), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. The same array instance is both filled by BuildFile and assigned to
        /// LoadOutline; no copy is made in this getter.
        /// </summary>
        public static AssemblyDesigner ClearEditor
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355395) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355399)];
                QueueHelper.BuildFile(outline, 1355403);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(386983), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset keyed from 1355436. Its ChangeResource key is 387010.
        /// </summary>
        public static AssemblyDesigner PublishOptions
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355436) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355440)];
                QueueHelper.BuildFile(outline, 1355444);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387010), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. A negative length from key 1355481 throws at allocation, before
        /// BuildFile is ever called.
        /// </summary>
        public static AssemblyDesigner NavigateWindow
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355477) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355481)];
                QueueHelper.BuildFile(outline, 1355485);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387037), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Its index lookups, keys 1355526 and 1355538, must each yield a value
        /// from zero up to one less than the length from key 1355522.
        /// </summary>
        public static AssemblyDesigner DetachGroup
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355518) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355522)];
                outline[QueueHelper.SearchFile(1355526)] = QueueHelper.ToggleAssistant(1355530);
                outline[QueueHelper.SearchFile(1355538)] = QueueHelper.ToggleAssistant(1355542);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387064), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. The constructor flag, the outline and the ChangeResource are the only
        /// inputs this getter gives the new AssemblyDesigner.
        /// </summary>
        public static AssemblyDesigner LoadCommand
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355550) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355554)];
                outline[QueueHelper.SearchFile(1355558)] = QueueHelper.ToggleAssistant(1355562);
                outline[QueueHelper.SearchFile(1355570)] = QueueHelper.ToggleAssistant(1355574);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387091), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. With length 2 and indices 0 and 1, the array ends up fully populated
        /// with the two ToggleAssistant values in that order.
        /// </summary>
        public static AssemblyDesigner ResolveStore
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355582) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355586)];
                outline[QueueHelper.SearchFile(1355590)] = QueueHelper.ToggleAssistant(1355594);
                outline[QueueHelper.SearchFile(1355602)] = QueueHelper.ToggleAssistant(1355606);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387118), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset keyed from 1355614. With length 1 and indices 0 and 0, the second write
        /// wins and the outline holds a single value.
        /// </summary>
        public static AssemblyDesigner PrintDomain
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355614) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355618)];
                outline[QueueHelper.SearchFile(1355622)] = QueueHelper.ToggleAssistant(1355626);
                outline[QueueHelper.SearchFile(1355634)] = QueueHelper.ToggleAssistant(1355638);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387145), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. It differs from CleanWindow and UpdateNode only in its lookup keys.
        /// </summary>
        public static AssemblyDesigner ReduceOptions
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355646) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355650)];
                QueueHelper.BuildFile(outline, 1355654);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387172), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. The outline is assigned only after BuildFile returns, so the resolver
        /// never sees a half-filled array from this getter.
        /// </summary>
        public static AssemblyDesigner CleanWindow
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355687) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355691)];
                QueueHelper.BuildFile(outline, 1355695);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387199), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset keyed from 1355728. Its ChangeResource key is 387226.
        /// </summary>
        public static AssemblyDesigner UpdateNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355728) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355732)];
                QueueHelper.BuildFile(outline, 1355736);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387226), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. A throw from ToggleAssistant aborts the getter before the index is
        /// bounds-checked, since the value is evaluated first.
        /// </summary>
        public static AssemblyDesigner FormatServer
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355769) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355773)];
                outline[QueueHelper.SearchFile(1355777)] = QueueHelper.ToggleAssistant(1355781);
                outline[QueueHelper.SearchFile(1355789)] = QueueHelper.ToggleAssistant(1355793);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387253), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Its flag key, 1355801, is read once per access, so the flag reflects
        /// whatever SearchFile returns at that moment.
        /// </summary>
        public static AssemblyDesigner CheckDevice
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355801) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355805)];
                outline[QueueHelper.SearchFile(1355809)] = QueueHelper.ToggleAssistant(1355813);
                outline[QueueHelper.SearchFile(1355821)] = QueueHelper.ToggleAssistant(1355825);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387280), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Its keys run from 1355833 to 1355857, and its ChangeResource key is
        /// 387307.
        /// </summary>
        public static AssemblyDesigner ProcessDirectory
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355833) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355837)];
                outline[QueueHelper.SearchFile(1355841)] = QueueHelper.ToggleAssistant(1355845);
                outline[QueueHelper.SearchFile(1355853)] = QueueHelper.ToggleAssistant(1355857);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387307), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. The outline property is set exactly once per read, after both slot
        /// writes.
        /// </summary>
        public static AssemblyDesigner ConnectNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355865) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355869)];
                outline[QueueHelper.SearchFile(1355873)] = QueueHelper.ToggleAssistant(1355877);
                outline[QueueHelper.SearchFile(1355885)] = QueueHelper.ToggleAssistant(1355889);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387334), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. If BuildFile writes nothing, every slot stays 0.0, since a new double
        /// array starts zeroed.
        /// </summary>
        public static AssemblyDesigner ReduceClient
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355897) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355901)];
                QueueHelper.BuildFile(outline, 1355905);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387361), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset keyed from 1355938. Its ChangeResource key is 387388.
        /// </summary>
        public static AssemblyDesigner LoadQueue
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355938) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355942)];
                QueueHelper.BuildFile(outline, 1355946);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387388), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. An index equal to the length, for example 2 on a two-element array, is
        /// already out of range and throws.
        /// </summary>
        public static AssemblyDesigner TogglePane
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1355979) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1355983)];
                outline[QueueHelper.SearchFile(1355987)] = QueueHelper.ToggleAssistant(1355991);
                outline[QueueHelper.SearchFile(1355999)] = QueueHelper.ToggleAssistant(1356003);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387415), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Its length key is 1356015, and its index keys are 1356019 and 1356031.
        /// </summary>
        public static AssemblyDesigner ResolveFunction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356011) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356015)];
                outline[QueueHelper.SearchFile(1356019)] = QueueHelper.ToggleAssistant(1356023);
                outline[QueueHelper.SearchFile(1356031)] = QueueHelper.ToggleAssistant(1356035);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387442), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Its ChangeResource key, 387471, is the one this getter passes to
        /// ExtractControl.
        /// </summary>
        public static AssemblyDesigner UnregisterAction
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356043) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356047)];
                outline[QueueHelper.SearchFile(1356051)] = QueueHelper.ToggleAssistant(1356055);
                outline[QueueHelper.SearchFile(1356063)] = QueueHelper.ToggleAssistant(1356067);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387471), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. Each call returns a new designer with a new IconSettings, so changing
        /// one returned instance's settings does not affect later reads.
        /// </summary>
        public static AssemblyDesigner CloneActivity
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356075) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356079)];
                outline[QueueHelper.SearchFile(1356083)] = QueueHelper.ToggleAssistant(1356087);
                outline[QueueHelper.SearchFile(1356095)] = QueueHelper.ToggleAssistant(1356099);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387500), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset keyed from 1356107. Its ChangeResource key is 387529.
        /// </summary>
        public static AssemblyDesigner BuildNetwork
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356107) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356111)];
                outline[QueueHelper.SearchFile(1356115)] = QueueHelper.ToggleAssistant(1356119);
                outline[QueueHelper.SearchFile(1356127)] = QueueHelper.ToggleAssistant(1356131);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387529), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// Two-slot preset. A zero result for key 1356139 is the only case that yields a false
        /// resolver flag.
        /// </summary>
        public static AssemblyDesigner AllocateOptions
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356139) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356143)];
                outline[QueueHelper.SearchFile(1356147)] = QueueHelper.ToggleAssistant(1356151);
                outline[QueueHelper.SearchFile(1356159)] = QueueHelper.ToggleAssistant(1356163);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387558), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. Its length key, 1356175, alone decides how many entries BuildFile
        /// receives.
        /// </summary>
        public static AssemblyDesigner BatchBuildDomain
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356171) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356175)];
                QueueHelper.BuildFile(outline, 1356179);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387587), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset keyed from 1356212. Its ChangeResource key is 387616.
        /// </summary>
        public static AssemblyDesigner EnablePlugin
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356212) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356216)];
                QueueHelper.BuildFile(outline, 1356220);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387616), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. Exceptions from BuildFile(outline, 1356261) surface to whoever reads
        /// this property.
        /// </summary>
        public static AssemblyDesigner GenerateNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356253) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356257)];
                QueueHelper.BuildFile(outline, 1356261);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387645), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. Its keys run from 1356294 to 1356302, and its ChangeResource key is
        /// 387672.
        /// </summary>
        public static AssemblyDesigner HideRegistry
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356294) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356298)];
                QueueHelper.BuildFile(outline, 1356302);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387672), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. The array is sized before BuildFile runs and cannot grow, so BuildFile
        /// works within the length from key 1356339.
        /// </summary>
        public static AssemblyDesigner ListPackage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356335) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356339)];
                QueueHelper.BuildFile(outline, 1356343);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387699), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset keyed from 1356376. Its ChangeResource key is 387726.
        /// </summary>
        public static AssemblyDesigner ReducePage
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356376) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356380)];
                QueueHelper.BuildFile(outline, 1356384);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387726), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. Its resolver flag key, 1356417, is looked up before the length key.
        /// </summary>
        public static AssemblyDesigner ToggleClient
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356417) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356421)];
                QueueHelper.BuildFile(outline, 1356425);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387753), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. Its keys are 1356458, 1356462 and 1356466, and its ChangeResource key
        /// is 387780.
        /// </summary>
        public static AssemblyDesigner LoadDomain
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356458) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356462)];
                QueueHelper.BuildFile(outline, 1356466);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387780), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset. Like every getter here, it builds the resolver and its outline
        /// completely before constructing the AssemblyDesigner.
        /// </summary>
        public static AssemblyDesigner AddNode
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356499) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356503)];
                QueueHelper.BuildFile(outline, 1356507);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387807), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset keyed from 1356540. Its ChangeResource key is 387834.
        /// </summary>
        public static AssemblyDesigner FindComponent
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356540) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356544)];
                QueueHelper.BuildFile(outline, 1356548);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387834), DisableAddin = resolver });
            }
        }

        /// <summary>
        /// BuildFile preset and the last in this class. Its keys run from 1356581 to 1356589, and
        /// its ChangeResource key is 387861.
        /// </summary>
        public static AssemblyDesigner CloseEmulator
        {
            get
            {
                DockingPaneResolver resolver = new DockingPaneResolver(QueueHelper.SearchFile(1356581) != 0);
                double[] outline = new double[QueueHelper.SearchFile(1356585)];
                QueueHelper.BuildFile(outline, 1356589);
                resolver.LoadOutline = outline;
                return new AssemblyDesigner(new IconSettings { ChangeResource = LineManager.ExtractControl(387861), DisableAddin = resolver });
            }
        }
    }
}
