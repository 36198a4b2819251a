/*
 * Runs a fixed sequence of passes over the DialogOptions array in an AssistantManager's
 * FormatTextFile. The passes give each entry an integer level in OpenOutline and rewrite its
 * DirectoryManager type in OpenNetwork. ToggleDialog calls the passes in order and stops at the
 * first status that does not match its looked-up value. DisableOutline cuts the array into a
 * linked list of LineProvider runs, and SortEmulator groups those runs into a FunctionCollection
 * chain with merged entry arrays. ToggleAssistant then applies each rule delegate from the static
 * commands table to every collection. Passes share the manager's ExitProject change marker and its
 * AttachView stage marker.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class BitmapAttribute
    {
        /// <summary>
        /// Rule table read by ToggleAssistant, indexed by the integer value of a ContextManager.
        /// Each CommandDesigner wraps one OutlineService delegate to a rule method in this class,
        /// plus three values from LineManager.ExtractControl. The static constructor fills the
        /// table once and nothing in this class replaces it afterwards. Adding a rule means adding
        /// both a slot here and a ContextManager value that maps to that slot.
        /// </summary>
        private static CommandDesigner[] commands;

        /// <summary>
        /// Every member is static, so an instance carries no state. Constructing one has no effect
        /// on the rule table or on any manager.
        /// </summary>
        public BitmapAttribute()
        {
        }

        /// <summary>
        /// The runtime runs a static constructor once, before the first access to any static
        /// member. Every pass in ToggleDialog can therefore rely on commands being fully populated.
        /// </summary>
        static BitmapAttribute()
        {
            // The array length comes from QueueHelper.SearchFile. Every slot index assigned below
            // must be lower than that length. Otherwise the static constructor throws, and the
            // runtime then raises TypeInitializationException on every later use of the class, not
            // only on the rule that failed.
            CommandDesigner[] list = new CommandDesigner[QueueHelper.SearchFile(1646004)];
            // Registers eleven rules, one per line. The slot index and the three
            // LineManager.ExtractControl arguments of each are looked up separately, so a slot's
            // position in the table says nothing about its rule's place in the ToggleDialog
            // sequence. That sequence is fixed by the ContextManager values that ToggleDialog and
            // BuildFile cast.
            list[QueueHelper.SearchFile(1646008)] = new CommandDesigner(new OutlineService(IncreaseForm), LineManager.ExtractControl(417964), LineManager.ExtractControl(418007), LineManager.ExtractControl(418012));
            list[QueueHelper.SearchFile(1646012)] = new CommandDesigner(new OutlineService(SaveComponent), LineManager.ExtractControl(418063), LineManager.ExtractControl(418108), LineManager.ExtractControl(418113));
            list[QueueHelper.SearchFile(1646016)] = new CommandDesigner(new OutlineService(NavigateAssembly), LineManager.ExtractControl(418166), LineManager.ExtractControl(418185), LineManager.ExtractControl(418190));
            list[QueueHelper.SearchFile(1646020)] = new CommandDesigner(new OutlineService(UncheckTextFile), LineManager.ExtractControl(418215), LineManager.ExtractControl(418250), LineManager.ExtractControl(418255));
            list[QueueHelper.SearchFile(1646024)] = new CommandDesigner(new OutlineService(AllocateNode), LineManager.ExtractControl(418296), LineManager.ExtractControl(418333), LineManager.ExtractControl(418338));
            list[QueueHelper.SearchFile(1646028)] = new CommandDesigner(new OutlineService(EnableWindow), LineManager.ExtractControl(418381), LineManager.ExtractControl(418408), LineManager.ExtractControl(418413));
            list[QueueHelper.SearchFile(1646032)] = new CommandDesigner(new OutlineService(SearchLine), LineManager.ExtractControl(418454), LineManager.ExtractControl(418473), LineManager.ExtractControl(418478));
            list[QueueHelper.SearchFile(1646036)] = new CommandDesigner(new OutlineService(ExitProject), LineManager.ExtractControl(418503), LineManager.ExtractControl(418546), LineManager.ExtractControl(418551));
            list[QueueHelper.SearchFile(1646040)] = new CommandDesigner(new OutlineService(CheckBookmark), LineManager.ExtractControl(418602), LineManager.ExtractControl(418651), LineManager.ExtractControl(418656));
            list[QueueHelper.SearchFile(1646044)] = new CommandDesigner(new OutlineService(ResolvePane), LineManager.ExtractControl(418715), LineManager.ExtractControl(418760), LineManager.ExtractControl(418765));
            list[QueueHelper.SearchFile(1646048)] = new CommandDesigner(new OutlineService(OpenOutline), LineManager.ExtractControl(418820), LineManager.ExtractControl(418831), LineManager.ExtractControl(418836));
            // The local array is published only after every slot is set. The field is therefore
            // never observed holding a partly filled table.
            commands = list;
        }

        /// <summary>
        /// Tests whether any code in the array belongs to a chosen category. Each code goes through
        /// WindowFactory.CheckBookmark to give a byte, which is masked down to a DirectoryManager
        /// value and compared. The first match returns at once with one looked-up boolean. If
        /// nothing matches, or the array is empty and the loop body never runs, the fallback
        /// boolean after the loop is returned. A null array throws on codes.Length before any
        /// lookup.
        /// </summary>
        internal static bool ExtractControl(int[] codes)
        {
            for (int count = QueueHelper.SearchFile(1642920); count < codes.Length; count += QueueHelper.SearchFile(1642948))
            {
                byte features = WindowFactory.CheckBookmark(codes[count]);
                // The mask keeps only the bits that encode the category. Any other bits returned
                // by WindowFactory.CheckBookmark cannot affect the comparisons below.
                DirectoryManager command = (DirectoryManager)(features & QueueHelper.SearchFile(1642924));

                // If the category equals either of the first two compared values, the outcome is
                // the fixed boolean from this lookup. Otherwise it is whether the category equals
                // the third value. When that fixed boolean is true, the whole expression is a
                // membership test over three values.
                bool matches = ((int)command == QueueHelper.SearchFile(1642928) || (int)command == QueueHelper.SearchFile(1642932))
                    ? QueueHelper.SearchFile(1642940) != 0
                    : (int)command == QueueHelper.SearchFile(1642936);
                if (matches)
                {
                    return (QueueHelper.SearchFile(1642944) != 0);
                }
            }
            return (QueueHelper.SearchFile(1642952) != 0);
        }

        /// <summary>
        /// Groups the entries of manager.FormatTextFile that pass an OpenOutline filter into
        /// AddinSettings runs, one run per stretch of consecutive kept entries sharing the same
        /// OpenOutline value. The IncreaseXmlFile values of the kept entries are packed densely
        /// into values. Each run records where its slice starts (keywordsID) and how long it is
        /// (windowAvailable). The second loop then copies each slice into that run's own
        /// lastHandler array.
        /// </summary>
        internal static List<AddinSettings> SearchFile(AssistantManager manager, NodeQueue order)
        {
            // The packed buffer is sized to the whole input, so it is large enough even if every
            // entry passes the filter. Slots past the last kept entry are never read.
            int[] values = new int[manager.FormatTextFile.Length];
            AddinSettings info = null;
            List<AddinSettings> posInfo = new List<AddinSettings>();

            // count is the next free position in values, and so also the start offset given to a
            // new run. type holds the OpenOutline value of the run currently being extended.
            int count = QueueHelper.SearchFile(1642956), type = QueueHelper.SearchFile(1642960);

            for (int current = QueueHelper.SearchFile(1642964); current < manager.FormatTextFile.Length; current += QueueHelper.SearchFile(1643004))
            {
                // Entries that fail this OpenOutline test are skipped entirely. They neither
                // extend a run nor take a slot in values, so runs can join across skipped entries
                // if their OpenOutline values agree.
                if ((manager.FormatTextFile[current].OpenOutline == QueueHelper.SearchFile(1642968) ? 1 : 0) == QueueHelper.SearchFile(1642972))
                {
                    // A change of OpenOutline value from the value in type starts a new run. An
                    // equal value falls through to the else branch and lengthens the current run
                    // by one step.
                    if ((type == manager.FormatTextFile[current].OpenOutline ? 1 : 0) == QueueHelper.SearchFile(1642976))
                    {
                        info = new AddinSettings();
                        posInfo.Add(info);

                        // Recording count before it is advanced ties the run to the first slot it
                        // writes into values.
                        info.keywordsID = count;
                        info.windowAvailable = QueueHelper.SearchFile(1642980);
                        // The run's category is chosen by whether its OpenOutline value divides
                        // evenly by a looked-up divisor. Runs with different values can therefore
                        // share a category.
                        info.firstCategory = (NodeQueue)(manager.FormatTextFile[current].OpenOutline % QueueHelper.SearchFile(1642984) == 0 ? QueueHelper.SearchFile(1642992) : QueueHelper.SearchFile(1642988));

                        // Updating type only when a run opens means every following entry is
                        // compared against the run's first value, and those are equal while the
                        // run continues.
                        type = manager.FormatTextFile[current].OpenOutline;
                    }
                    else
                    {
                        info.windowAvailable += QueueHelper.SearchFile(1642996);
                    }

                    // Every kept entry writes here, whether it opened a run or extended one.
                    // values therefore holds the kept entries' IncreaseXmlFile numbers back to
                    // back, in input order.
                    values[count] = manager.FormatTextFile[current].IncreaseXmlFile;
                    count += QueueHelper.SearchFile(1643000);
                }
            }

            for (int num = QueueHelper.SearchFile(1643008); num < posInfo.Count; num += QueueHelper.SearchFile(1643024))
            {
                // lastHandler is sized by the run's element count, so the copy below fills it
                // exactly when the byte length passed to BlockCopy matches that count.
                posInfo[num].lastHandler = new int[posInfo[num].windowAvailable];
                // Buffer.BlockCopy measures its offsets and length in bytes rather than elements.
                // The products built here from keywordsID and windowAvailable are therefore byte
                // positions and byte lengths into values and lastHandler.
                System.Buffer.BlockCopy(values, QueueHelper.SearchFile(1643012) * posInfo[num].keywordsID, posInfo[num].lastHandler, QueueHelper.SearchFile(1643016), QueueHelper.SearchFile(1643020) * posInfo[num].windowAvailable);
            }

            // Only the order of the runs in the list is reversed for the looked-up order value.
            // Each run's lastHandler keeps its elements in input order.
            if ((int)order == QueueHelper.SearchFile(1643028)) posInfo.Reverse();

            return (posInfo);
        }

        /// <summary>
        /// Sets manager.SaveComponent, the ceiling that AttachProcess and JoinEmulator compare
        /// their computed levels against, and then runs the full pipeline. Calling ToggleDialog
        /// directly skips this step and leaves whatever SaveComponent value the manager already
        /// holds.
        /// </summary>
        internal static int RebuildToolbar(AssistantManager manager)
        {
            manager.SaveComponent = QueueHelper.SearchFile(1643032);
            int ret = ToggleDialog(manager);
            return (ret);
        }

        /// <summary>
        /// Runs every pass in a fixed order and returns a final status only if all of them succeed.
        /// Each call's result is compared with a looked-up value, and a nonmatching result ends the
        /// run with that step's own status. A later pass is therefore never run over data that an
        /// earlier failing pass left half processed. The order matters because DisableOutline
        /// builds the run list that SortEmulator groups, and the rule calls walk the collections
        /// SortEmulator builds.
        /// </summary>
        internal static int ToggleDialog(AssistantManager manager)
        {
            // DeleteDomain goes first because it can set manager.OpenOutline, the base level that
            // the level-assignment pass right after it reads.
            int err = DeleteDomain(manager);
            if ((err == QueueHelper.SearchFile(1643036) ? 1 : 0) == QueueHelper.SearchFile(1643040))
                return (QueueHelper.SearchFile(1643044));

            // OpenNetwork assigns levels and rewrites types entry by entry. It has to finish
            // before ListActivity, which reads those types to reset some levels.
            err = OpenNetwork(manager);
            if ((err == QueueHelper.SearchFile(1643048) ? 1 : 0) == QueueHelper.SearchFile(1643052))
                return (QueueHelper.SearchFile(1643056));

            err = ListActivity(manager);
            if ((err == QueueHelper.SearchFile(1643060) ? 1 : 0) == QueueHelper.SearchFile(1643064))
                return (QueueHelper.SearchFile(1643068));

            // DisableOutline needs the final OpenOutline values, because it splits the array
            // wherever the level changes.
            err = DisableOutline(manager);
            if ((err == QueueHelper.SearchFile(1643072) ? 1 : 0) == QueueHelper.SearchFile(1643076))
                return (QueueHelper.SearchFile(1643080));

            // SortEmulator links the runs built by DisableOutline into FunctionCollection chains.
            // It must run before any ToggleAssistant call, since those calls walk
            // manager.PublishReference.
            err = SortEmulator(manager);
            if ((err == QueueHelper.SearchFile(1643084) ? 1 : 0) == QueueHelper.SearchFile(1643088))
                return (QueueHelper.SearchFile(1643092));

            // BuildFile applies seven rules one after another across every collection. The three
            // ToggleAssistant calls that follow apply three more rules, each chosen by its cast
            // ContextManager value.
            err = BuildFile(manager);
            if ((err == QueueHelper.SearchFile(1643096) ? 1 : 0) == QueueHelper.SearchFile(1643100))
                return (QueueHelper.SearchFile(1643104));

            err = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643108));
            if ((err == QueueHelper.SearchFile(1643112) ? 1 : 0) == QueueHelper.SearchFile(1643116))
                return (QueueHelper.SearchFile(1643120));

            err = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643124));
            if ((err == QueueHelper.SearchFile(1643128) ? 1 : 0) == QueueHelper.SearchFile(1643132))
                return (QueueHelper.SearchFile(1643136));

            err = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643140));
            if ((err == QueueHelper.SearchFile(1643144) ? 1 : 0) == QueueHelper.SearchFile(1643148))
                return (QueueHelper.SearchFile(1643152));

            err = JoinStub(manager);
            if ((err == QueueHelper.SearchFile(1643156) ? 1 : 0) == QueueHelper.SearchFile(1643160))
                return (QueueHelper.SearchFile(1643164));

            // RegisterConfig and EditMenu work on manager.FormatTextFile directly, after all rule
            // passes have finished rewriting types through the collections.
            err = RegisterConfig(manager);
            if ((err == QueueHelper.SearchFile(1643168) ? 1 : 0) == QueueHelper.SearchFile(1643172))
                return (QueueHelper.SearchFile(1643176));

            err = EditMenu(manager);
            if ((err == QueueHelper.SearchFile(1643180) ? 1 : 0) == QueueHelper.SearchFile(1643184))
                return (QueueHelper.SearchFile(1643188));

            return (QueueHelper.SearchFile(1643192));
        }

        /// <summary>
        /// Applies one rule to every collection in the manager's chain. It looks up the
        /// CommandDesigner for context and resets manager.ExitProject. For each FunctionCollection
        /// reached through LoadOutline, it copies the collection's merged entries, entry count and
        /// two boundary types into a single ServerEditor and calls the rule through
        /// command.ToggleDialog. One result value sets manager.ExitProject again, and another stops
        /// the walk early. An empty chain skips the loop, so ret keeps its initial value.
        /// </summary>
        private static int ToggleAssistant(AssistantManager manager, ContextManager context)
        {
            CommandDesigner command;
            // One ServerEditor is reused for every collection, so each field read by the rules is
            // reassigned on every iteration. A new field on the collection that a rule needs must
            // be copied here as well, or the rule sees the previous collection's value.
            ServerEditor results = new ServerEditor();
            // The integer value of context must be a valid index into commands. A value outside
            // the table throws IndexOutOfRangeException before any collection is touched.
            command = commands[(int)context];
            manager.ExitProject = QueueHelper.SearchFile(1643196);
            int ret = QueueHelper.SearchFile(1643200);

            for (FunctionCollection last = manager.PublishReference; last != null; last = last.LoadOutline)
            {
                // ResolvePane is the array FormatTextFile merged from the collection's runs, and
                // OpenNetwork is its length. Rules index results.ToggleAssistant only up to
                // results.BuildFile.
                results.ToggleAssistant = last.ResolvePane;
                results.BuildFile = last.OpenNetwork;
                results.DeleteDomain = last.AttachView;
                // ExitProject and CheckBookmark are the start and end boundary types that
                // OpenStream computed. Rules that search past the ends of the slice fall back to
                // these.
                results.DeployEditor = last.ExitProject;
                results.LoadOutline = last.CheckBookmark;

                ret = command.ToggleDialog(results);

                // This result marks that the rule changed something, so the manager's change
                // marker is raised. The loop goes on to the next collection.
                if (ret == QueueHelper.SearchFile(1643204))
                {
                    manager.ExitProject = QueueHelper.SearchFile(1643208);
                }
                else if (ret == QueueHelper.SearchFile(1643212))
                {
                    // Stops the walk at this collection. Collections later in the chain are not
                    // processed by this rule during this call.
                    break;
                }
            }

            // Records in manager.AttachView which rule ran last. A context not listed here leaves
            // AttachView as it was.
            switch (context)
            {
                case ContextManager.keywordsID: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643220); break;
                case ContextManager.windowAvailable: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643224); break;
                case ContextManager.firstCategory: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643228); break;
                case ContextManager.lastHandler: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643232); break;
                case ContextManager.previousLock: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643236); break;
                case ContextManager.uriSet: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643240); break;
                case ContextManager.urlCollection: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643244); break;
                case ContextManager.urlLength: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643248); break;
                case ContextManager.firstPropStore: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643252); break;
                case ContextManager.linePosition: manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643256); break;
            }

            // ret comes from the last collection the rule processed, or from the one that ended
            // the walk. It is mapped to one of two looked-up statuses, and ToggleDialog and
            // BuildFile compare that status to decide whether to continue.
            return (ret == QueueHelper.SearchFile(1643260)) ? QueueHelper.SearchFile(1643268) : QueueHelper.SearchFile(1643264);
        }

        /// <summary>
        /// Applies seven rules in sequence, each over every collection, so each rule sees the types
        /// the earlier rules wrote. The first rule whose status fails the comparison ends the
        /// sequence with that step's status, and the later rules are not run.
        /// </summary>
        private static int BuildFile(AssistantManager manager)
        {
            int ret = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643272));
            if ((ret == QueueHelper.SearchFile(1643276) ? 1 : 0) == QueueHelper.SearchFile(1643280))
                return (QueueHelper.SearchFile(1643284));

            ret = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643288));
            if ((ret == QueueHelper.SearchFile(1643292) ? 1 : 0) == QueueHelper.SearchFile(1643296))
                return (QueueHelper.SearchFile(1643300));

            ret = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643304));
            if ((ret == QueueHelper.SearchFile(1643308) ? 1 : 0) == QueueHelper.SearchFile(1643312))
                return (QueueHelper.SearchFile(1643316));

            ret = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643320));
            if ((ret == QueueHelper.SearchFile(1643324) ? 1 : 0) == QueueHelper.SearchFile(1643328))
                return (QueueHelper.SearchFile(1643332));

            ret = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643336));
            if ((ret == QueueHelper.SearchFile(1643340) ? 1 : 0) == QueueHelper.SearchFile(1643344))
                return (QueueHelper.SearchFile(1643348));

            ret = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643352));
            if ((ret == QueueHelper.SearchFile(1643356) ? 1 : 0) == QueueHelper.SearchFile(1643360))
                return (QueueHelper.SearchFile(1643364));

            ret = ToggleAssistant(manager, (ContextManager)QueueHelper.SearchFile(1643368));
            if ((ret == QueueHelper.SearchFile(1643372) ? 1 : 0) == QueueHelper.SearchFile(1643376))
                return (QueueHelper.SearchFile(1643380));

            return (QueueHelper.SearchFile(1643384));
        }

        /// <summary>
        /// Decides manager.OpenOutline, the base level. One ResolvePane value sets it directly.
        /// Another scans the entries for the first one whose type settles it, without the scan
        /// itself changing anything. A stop type ends the scan and leaves OpenOutline as it was.
        /// Opener entries, flagged by ExitProject, are skipped together with everything up to their
        /// matching closer, so content inside a bracketed span never decides the base level. Any
        /// other ResolvePane value leaves OpenOutline untouched.
        /// </summary>
        private static int DeleteDomain(AssistantManager manager)
        {
            if ((int)manager.ResolvePane == QueueHelper.SearchFile(1643388))
            {
                manager.OpenOutline = QueueHelper.SearchFile(1643392);
            }
            else if ((int)manager.ResolvePane == QueueHelper.SearchFile(1643396))
            {
                int current = QueueHelper.SearchFile(1643400);
                while (current < manager.FormatTextFile.Length)
                {
                    DirectoryManager type = manager.FormatTextFile[current].OpenNetwork;

                    // This type ends the scan without changing manager.OpenOutline, so the
                    // previously held base level stays in force.
                    if ((int)type == QueueHelper.SearchFile(1643404))
                    {
                        break;
                    }
                    // If the type equals the first value, the looked-up boolean decides. Otherwise
                    // the test is whether the type equals the second value. When it holds, the
                    // base level is fixed and the scan stops at this first deciding entry.
                    if ((int)type == QueueHelper.SearchFile(1643408) ? QueueHelper.SearchFile(1643416) != 0 : (int)type == QueueHelper.SearchFile(1643412))
                    {
                        manager.OpenOutline = QueueHelper.SearchFile(1643420);
                        break;
                    }

                    if (manager.FormatTextFile[current].ExitProject)
                    {
                        int count;
                        // LoadOutline returns the index of the matching closer in count. Resuming
                        // one step past it skips the whole span. An unmatched opener ends the
                        // scan, because nothing after it can be placed outside a span.
                        bool ret = LoadOutline(current, manager.FormatTextFile, out count);
                        if (ret)
                            current = count + QueueHelper.SearchFile(1643424);
                        else
                            break;
                    }
                    else
                    {
                        current += QueueHelper.SearchFile(1643428);
                    }
                }
            }
            // The two markers are set whichever branch ran, so ToggleDialog always sees this stage
            // recorded.
            manager.ExitProject = QueueHelper.SearchFile(1643432);
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643436);
            return (QueueHelper.SearchFile(1643440));
        }

        /// <summary>
        /// Works like DeleteDomain, with two differences. The scan is bounded by manager.JoinStub
        /// rather than by the array length. Opener entries are not skipped, so types inside
        /// bracketed spans can also decide manager.OpenOutline.
        /// </summary>
        private static int DeployEditor(AssistantManager manager)
        {
            if ((int)manager.ResolvePane == QueueHelper.SearchFile(1643444))
            {
                manager.OpenOutline = QueueHelper.SearchFile(1643448);
            }
            else if ((int)manager.ResolvePane == QueueHelper.SearchFile(1643452))
            {
                DialogOptions[] items = manager.FormatTextFile;
                int count = QueueHelper.SearchFile(1643456);
                int total = manager.JoinStub;
                // manager.JoinStub must not exceed items.Length, since items[count] is read for
                // every count below it.
                while (count < total)
                {
                    DirectoryManager type = items[count].OpenNetwork;
                    if ((int)type == QueueHelper.SearchFile(1643460))
                    {
                        break;
                    }
                    if ((int)type == QueueHelper.SearchFile(1643464) ? QueueHelper.SearchFile(1643472) != 0 : (int)type == QueueHelper.SearchFile(1643468))
                    {
                        manager.OpenOutline = QueueHelper.SearchFile(1643476);
                        break;
                    }
                    count += QueueHelper.SearchFile(1643480);
                }
            }
            manager.ExitProject = QueueHelper.SearchFile(1643484);
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643488);
            return (QueueHelper.SearchFile(1643492));
        }

        /// <summary>
        /// Finds the closer that matches the opener at index, scanning forward from the next
        /// position. A closer type applies -= to count and a nested opener (ExitProject) applies
        /// +=, so an inner pair cancels out and does not end the outer span. The first closer that
        /// brings count to the target value is returned through current. If the array ends first,
        /// current keeps its initial value and the false result tells the caller there is no match.
        /// </summary>
        private static bool LoadOutline(int index, DialogOptions[] items, out int current)
        {
            // current is assigned before the scan because out parameters must be set on every
            // path, including the no-match path.
            current = QueueHelper.SearchFile(1643496);
            DirectoryManager type;
            int count = QueueHelper.SearchFile(1643500);
            // The opener itself is stepped over, so it is not counted again as a nested opener.
            index += QueueHelper.SearchFile(1643504);

            while (index < items.Length)
            {
                type = items[index].OpenNetwork;
                if ((int)type == QueueHelper.SearchFile(1643508))
                {
                    count -= QueueHelper.SearchFile(1643512);
                    if (count == QueueHelper.SearchFile(1643516))
                    {
                        current = index;
                        return (QueueHelper.SearchFile(1643520) != 0);
                    }
                }
                else if (items[index].ExitProject)
                {
                    count += QueueHelper.SearchFile(1643524);
                }
                index += QueueHelper.SearchFile(1643528);
            }

            return (QueueHelper.SearchFile(1643532) != 0);
        }

        /// <summary>
        /// Scans backward from index toward lower, keeping a counter. One type applies += to it,
        /// and a group of other types applies -=. The scan reports success when the counter reaches
        /// the target value, meaning an earlier entry balances the one at index. IncreaseXmlFile
        /// uses this to decide whether a closing entry has an opening one to restore state from.
        /// </summary>
        private static bool ToggleBitmap(DialogOptions[] items, int index, int lower)
        {
            DirectoryManager type;
            int number = QueueHelper.SearchFile(1643536);

            int current = index;
            while (current > lower)
            {
                // current is decremented before the read, so items[index] is never examined. The
                // scan covers only the entries before it, down to the first position not greater
                // than lower.
                current -= QueueHelper.SearchFile(1643540);

                type = items[current].OpenNetwork;

                if ((int)type == QueueHelper.SearchFile(1643544))
                {
                    number += QueueHelper.SearchFile(1643548);
                }
                else if (((int)type == QueueHelper.SearchFile(1643552) || (int)type == QueueHelper.SearchFile(1643556) || (int)type == QueueHelper.SearchFile(1643560))
                    ? QueueHelper.SearchFile(1643568) != 0
                    : (int)type == QueueHelper.SearchFile(1643564))
                {
                    number -= QueueHelper.SearchFile(1643572);
                    if (number == QueueHelper.SearchFile(1643576))
                    {
                        return (QueueHelper.SearchFile(1643580) != 0);
                    }
                }
            }
            return (QueueHelper.SearchFile(1643584) != 0);
        }

        /// <summary>
        /// Assigns a level to every entry in one forward pass and keeps the current level in count,
        /// starting from manager.OpenOutline. The switch uses the type's offset from a looked-up
        /// base. Offsets 7 to 10 compute a new level and save the old level and override type.
        /// Offset 6 restores them if ToggleBitmap finds a balancing earlier entry. Offset 0 takes
        /// the base level. Every other offset takes the current level and may be retyped.
        /// </summary>
        private static int IncreaseXmlFile(AssistantManager manager)
        {
            manager.ExitProject = QueueHelper.SearchFile(1643588);

            DirectoryManager type;
            DialogOptions textOption;
            int tmpOutlineNumber;

            int count = manager.OpenOutline;
            // outDataType holds the override applied to ordinary entries while a level is open.
            // Its initial value applies at the base level.
            ConfigOptions outDataType = (ConfigOptions)QueueHelper.SearchFile(1643592);
            PluginStream outlines;
            // engine holds the saved level states. Cases 7 to 10 hand one in through
            // engine.ToggleDialog, and case 6 takes one back through engine.ToggleAssistant.
            ConditionDesigner engine = new ConditionDesigner();

            int current = QueueHelper.SearchFile(1643596);
            while (current < manager.FormatTextFile.Length)
            {
                textOption = manager.FormatTextFile[current];
                type = textOption.OpenNetwork;

                switch ((int)type - QueueHelper.SearchFile(1643600))
                {
                    // Offsets 9 and 10 run identical code, and so do offsets 7 and 8. Each pair
                    // differs from the other only in whether AttachProcess or JoinEmulator derives
                    // the next level.
                    case 9:
                        tmpOutlineNumber = AttachProcess(manager, count);
                        // AttachProcess returns a sentinel when the next level would pass
                        // manager.SaveComponent. This comparison against a looked-up value decides
                        // whether the new level is taken or the entry is ignored, leaving count
                        // unchanged.
                        if ((tmpOutlineNumber == QueueHelper.SearchFile(1643604) ? 1 : 0) == QueueHelper.SearchFile(1643608))
                        {
                            // The state is saved before count is overwritten. A later case 6 can
                            // then restore exactly the level and override that were in force here.
                            outlines = engine.SearchFile(count, outDataType);
                            engine.ToggleDialog(manager, outlines);

                            count = tmpOutlineNumber;
                            outDataType = (ConfigOptions)QueueHelper.SearchFile(1643612);
                        }
                        break;
                    case 7:
                        tmpOutlineNumber = JoinEmulator(manager, count);
                        if ((tmpOutlineNumber == QueueHelper.SearchFile(1643616) ? 1 : 0) == QueueHelper.SearchFile(1643620))
                        {
                            outlines = engine.SearchFile(count, outDataType);
                            engine.ToggleDialog(manager, outlines);

                            count = tmpOutlineNumber;
                            outDataType = (ConfigOptions)QueueHelper.SearchFile(1643624);
                        }
                        break;
                    case 10:
                        tmpOutlineNumber = AttachProcess(manager, count);
                        if ((tmpOutlineNumber == QueueHelper.SearchFile(1643628) ? 1 : 0) == QueueHelper.SearchFile(1643632))
                        {
                            outlines = engine.SearchFile(count, outDataType);
                            engine.ToggleDialog(manager, outlines);

                            count = tmpOutlineNumber;
                            outDataType = (ConfigOptions)QueueHelper.SearchFile(1643636);
                        }
                        break;
                    case 8:
                        tmpOutlineNumber = JoinEmulator(manager, count);
                        if ((tmpOutlineNumber == QueueHelper.SearchFile(1643640) ? 1 : 0) == QueueHelper.SearchFile(1643644))
                        {
                            outlines = engine.SearchFile(count, outDataType);
                            engine.ToggleDialog(manager, outlines);

                            count = tmpOutlineNumber;
                            outDataType = (ConfigOptions)QueueHelper.SearchFile(1643648);
                        }
                        break;
                    case 6:
                        // The restore happens only when an earlier entry balances this one. A
                        // closing entry with no match leaves count and outDataType as they are.
                        if (ToggleBitmap(manager.FormatTextFile, current, QueueHelper.SearchFile(1643652)))
                        {
                            // The popped PluginStream carries the saved level in RebuildToolbar
                            // and the saved override in ToggleDialog. Both are restored together,
                            // so later entries pick up the outer state again.
                            outlines = engine.ToggleAssistant();
                            count = outlines.RebuildToolbar;
                            outDataType = outlines.ToggleDialog;
                        }
                        break;
                    case 5:
                        // Entries at this offset are passed over. They keep whatever OpenOutline
                        // they already had, and they do not raise the change marker.
                        break;
                    case 0:
                        // These entries take the base level rather than the current nested level.
                        // textOption is the array element itself, read from manager.FormatTextFile
                        // on this iteration.
                        textOption.OpenOutline = manager.OpenOutline;
                        manager.ExitProject = QueueHelper.SearchFile(1643656);
                        break;
                    default:
                        // An ordinary entry takes the level currently in force. Only the two
                        // looked-up override values retype it, each also setting AttachView. Any
                        // other outDataType leaves the type untouched.
                        textOption.OpenOutline = count;
                        if ((int)outDataType == QueueHelper.SearchFile(1643660))
                        {
                            textOption.OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1643664);
                            textOption.AttachView = (QueueHelper.SearchFile(1643668) != 0);
                        }
                        else if ((int)outDataType == QueueHelper.SearchFile(1643672))
                        {
                            textOption.OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1643676);
                            textOption.AttachView = (QueueHelper.SearchFile(1643680) != 0);
                        }
                        manager.ExitProject = QueueHelper.SearchFile(1643684);
                        break;
                }
                current += QueueHelper.SearchFile(1643688);
            }
            // The stage marker is set after the whole array has been processed. A partial walk
            // never records this stage.
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1643692);
            return (QueueHelper.SearchFile(1643696));
        }

        /// <summary>
        /// Assigns levels with overflow handling. Saved states live in engine. lastOutlineNumber
        /// counts openings rejected because their level was out of range, element counts certain
        /// rejections that occur when lastOutlineNumber is at its looked-up value, and numElements
        /// counts accepted openings from offsets 11 to 13. Offset 14 consumes those counts, so a
        /// closing entry for a rejected opening does not pop a state that was never pushed.
        /// </summary>
        private static int OpenNetwork(AssistantManager manager)
        {
            manager.ExitProject = QueueHelper.SearchFile(1643700);
            DirectoryManager type;
            int tmpOutlineNumber, lastOutlineNumber, element, numElements;
            PluginStream outlines;

            ConditionDesigner engine = new ConditionDesigner();
            // The first state is built from manager.OpenOutline before the scan. Every
            // engine.BuildFile call below reads a current state, and here that is this base record
            // if nothing else has been handed in.
            outlines = engine.RebuildToolbar(manager.OpenOutline, (ConfigOptions)QueueHelper.SearchFile(1643704), QueueHelper.SearchFile(1643708) != 0);
            engine.ToggleDialog(manager, outlines);

            lastOutlineNumber = QueueHelper.SearchFile(1643712);
            element = QueueHelper.SearchFile(1643716);
            numElements = QueueHelper.SearchFile(1643720);

            int current = QueueHelper.SearchFile(1643724);
            while (current < manager.FormatTextFile.Length)
            {
                type = manager.FormatTextFile[current].OpenNetwork;

                switch ((int)type - QueueHelper.SearchFile(1643728))
                {
                    case 9:
                        outlines = engine.BuildFile();
                        tmpOutlineNumber = AttachProcess(manager, outlines.RebuildToolbar);
                        // When the new level is in range and no rejected opening is pending
                        // (lastOutlineNumber 0), the test is element against a looked-up value.
                        // Otherwise the looked-up boolean decides. When it holds, a new state with
                        // the new level is handed to engine. When it fails, the rejection is
                        // counted instead.
                        if (!(tmpOutlineNumber != QueueHelper.SearchFile(1643732) && lastOutlineNumber == 0) ? QueueHelper.SearchFile(1643740) != 0 : element == QueueHelper.SearchFile(1643736))
                        {
                            outlines = engine.RebuildToolbar(tmpOutlineNumber, (ConfigOptions)QueueHelper.SearchFile(1643744), QueueHelper.SearchFile(1643748) != 0);
                            engine.ToggleDialog(manager, outlines);
                        }
                        else if (lastOutlineNumber == QueueHelper.SearchFile(1643752))
                        {
                            element += QueueHelper.SearchFile(1643756);
                        }
                        break;
                    case 7:
                        outlines = engine.BuildFile();
                        tmpOutlineNumber = JoinEmulator(manager, outlines.RebuildToolbar);
                        if (!(tmpOutlineNumber != QueueHelper.SearchFile(1643760) && lastOutlineNumber == 0) ? QueueHelper.SearchFile(1643768) != 0 : element == QueueHelper.SearchFile(1643764))
                        {
                            outlines = engine.RebuildToolbar(tmpOutlineNumber, (ConfigOptions)QueueHelper.SearchFile(1643772), QueueHelper.SearchFile(1643776) != 0);
                            engine.ToggleDialog(manager, outlines);
                        }
                        else if (lastOutlineNumber == QueueHelper.SearchFile(1643780))
                        {
                            element += QueueHelper.SearchFile(1643784);
                        }
                        break;
                    case 10:
                        outlines = engine.BuildFile();
                        tmpOutlineNumber = AttachProcess(manager, outlines.RebuildToolbar);
                        if (!(tmpOutlineNumber != QueueHelper.SearchFile(1643788) && lastOutlineNumber == 0) ? QueueHelper.SearchFile(1643796) != 0 : element == QueueHelper.SearchFile(1643792))
                        {
                            outlines = engine.RebuildToolbar(tmpOutlineNumber, (ConfigOptions)QueueHelper.SearchFile(1643800), QueueHelper.SearchFile(1643804) != 0);
                            engine.ToggleDialog(manager, outlines);
                        }
                        else if (lastOutlineNumber == QueueHelper.SearchFile(1643808))
                        {
                            element += QueueHelper.SearchFile(1643812);
                        }
                        break;
                    case 8:
                        outlines = engine.BuildFile();
                        tmpOutlineNumber = JoinEmulator(manager, outlines.RebuildToolbar);
                        if (!(tmpOutlineNumber != QueueHelper.SearchFile(1643816) && lastOutlineNumber == 0) ? QueueHelper.SearchFile(1643824) != 0 : element == QueueHelper.SearchFile(1643820))
                        {
                            outlines = engine.RebuildToolbar(tmpOutlineNumber, (ConfigOptions)QueueHelper.SearchFile(1643828), QueueHelper.SearchFile(1643832) != 0);
                            engine.ToggleDialog(manager, outlines);
                        }
                        else if (lastOutlineNumber == QueueHelper.SearchFile(1643836))
                        {
                            element += QueueHelper.SearchFile(1643840);
                        }
                        break;
                    // Offsets 11, 12 and 13 first label the entry itself with the current state's
                    // level. The unsigned comparison below makes a negative override value count
                    // as larger than any nonnegative bound, so it passes the test.
                    case 12:
                        outlines = engine.BuildFile();
                        manager.FormatTextFile[current].OpenOutline = outlines.RebuildToolbar;
                        if ((uint)(int)outlines.ToggleDialog > (uint)QueueHelper.SearchFile(1643844))
                        {
                            // The entry is retyped by the current override. When the override
                            // equals the looked-up value the entry gets one type, and any other
                            // override that passed the test gives the other.
                            manager.FormatTextFile[current].OpenNetwork = (DirectoryManager)((int)outlines.ToggleDialog == QueueHelper.SearchFile(1643848) ? QueueHelper.SearchFile(1643856) : QueueHelper.SearchFile(1643852));
                        }
                        manager.ExitProject = QueueHelper.SearchFile(1643860);
                        tmpOutlineNumber = AttachProcess(manager, outlines.RebuildToolbar);
                        if (!(tmpOutlineNumber != QueueHelper.SearchFile(1643864) && lastOutlineNumber == 0) ? QueueHelper.SearchFile(1643872) != 0 : element == QueueHelper.SearchFile(1643868))
                        {
                            // numElements counts only accepted openings from offsets 11 to 13.
                            // Offset 14 decrements it once it has unwound back to the matching
                            // state.
                            numElements += QueueHelper.SearchFile(1643876);
                            outlines = engine.RebuildToolbar(tmpOutlineNumber, (ConfigOptions)QueueHelper.SearchFile(1643880), QueueHelper.SearchFile(1643884) != 0);
                            engine.ToggleDialog(manager, outlines);
                        }
                        else
                        {
                            // A rejected opening is counted in lastOutlineNumber, so the matching
                            // offset 14 entry decrements it and leaves the engine states
                            // untouched.
                            lastOutlineNumber += QueueHelper.SearchFile(1643888);
                        }
                        break;
                    case 11:
                        outlines = engine.BuildFile();
                        manager.FormatTextFile[current].OpenOutline = outlines.RebuildToolbar;
                        if ((uint)(int)outlines.ToggleDialog > (uint)QueueHelper.SearchFile(1643892))
                        {
                            manager.FormatTextFile[current].OpenNetwork = (DirectoryManager)((int)outlines.ToggleDialog == QueueHelper.SearchFile(1643896) ? QueueHelper.SearchFile(1643904) : QueueHelper.SearchFile(1643900));
                        }
                        manager.ExitProject = QueueHelper.SearchFile(1643908);
                        tmpOutlineNumber = JoinEmulator(manager, outlines.RebuildToolbar);
                        if (!(tmpOutlineNumber != QueueHelper.SearchFile(1643912) && lastOutlineNumber == 0) ? QueueHelper.SearchFile(1643920) != 0 : element == QueueHelper.SearchFile(1643916))
                        {
                            numElements += QueueHelper.SearchFile(1643924);
                            outlines = engine.RebuildToolbar(tmpOutlineNumber, (ConfigOptions)QueueHelper.SearchFile(1643928), QueueHelper.SearchFile(1643932) != 0);
                            engine.ToggleDialog(manager, outlines);
                        }
                        else
                        {
                            lastOutlineNumber += QueueHelper.SearchFile(1643936);
                        }
                        break;
                    case 13:
                        int element_ID;
                        // Finds where this opening's span ends, or uses the array end if no closer
                        // matches. NavigateTextFile inspects the span's content, and its answer
                        // picks AttachProcess or JoinEmulator for the new level.
                        bool ret = LoadOutline(current, manager.FormatTextFile, out element_ID);
                        int number;
                        if (ret)
                        {
                            number = NavigateTextFile(manager.FormatTextFile, current + QueueHelper.SearchFile(1643940), element_ID);
                        }
                        else
                        {
                            number = NavigateTextFile(manager.FormatTextFile, current + QueueHelper.SearchFile(1643944), manager.FormatTextFile.Length);
                        }

                        outlines = engine.BuildFile();
                        manager.FormatTextFile[current].OpenOutline = outlines.RebuildToolbar;
                        if ((uint)(int)outlines.ToggleDialog > (uint)QueueHelper.SearchFile(1643948))
                        {
                            manager.FormatTextFile[current].OpenNetwork = (DirectoryManager)((int)outlines.ToggleDialog == QueueHelper.SearchFile(1643952) ? QueueHelper.SearchFile(1643960) : QueueHelper.SearchFile(1643956));
                        }
                        manager.ExitProject = QueueHelper.SearchFile(1643964);

                        // The result of NavigateTextFile is the only thing that differs between
                        // offset 13 and offsets 11 and 12.
                        if (number == QueueHelper.SearchFile(1643968))
                            tmpOutlineNumber = AttachProcess(manager, outlines.RebuildToolbar);
                        else
                            tmpOutlineNumber = JoinEmulator(manager, outlines.RebuildToolbar);

                        if (!(tmpOutlineNumber != QueueHelper.SearchFile(1643972) && lastOutlineNumber == 0) ? QueueHelper.SearchFile(1643980) != 0 : element == QueueHelper.SearchFile(1643976))
                        {
                            numElements += QueueHelper.SearchFile(1643984);
                            outlines = engine.RebuildToolbar(tmpOutlineNumber, (ConfigOptions)QueueHelper.SearchFile(1643988), QueueHelper.SearchFile(1643992) != 0);
                            engine.ToggleDialog(manager, outlines);
                        }
                        else
                        {
                            lastOutlineNumber += QueueHelper.SearchFile(1643996);
                        }
                        break;
                    case 14:
                        // A closing entry for a rejected opening only reduces the rejection count.
                        // The level state is left as it is.
                        if (lastOutlineNumber > QueueHelper.SearchFile(1644000))
                        {
                            lastOutlineNumber -= QueueHelper.SearchFile(1644004);
                        }
                        else if (numElements != QueueHelper.SearchFile(1644008))
                        {
                            element = QueueHelper.SearchFile(1644012);

                            bool quit = QueueHelper.SearchFile(1644016) != 0;
                            // Each pass first reads the current state through engine.BuildFile.
                            // The loop ends once a state's flag stops matching, so only the states
                            // stacked above the one being closed are discarded.
                            while (quit)
                            {
                                outlines = engine.BuildFile();
                                if ((outlines.ToggleAssistant ? 1 : 0) == QueueHelper.SearchFile(1644020))
                                {
                                    outlines = engine.ToggleAssistant();
                                }
                                else
                                {
                                    quit = QueueHelper.SearchFile(1644024) != 0;
                                }
                            }
                            outlines = engine.ToggleAssistant();
                            numElements -= QueueHelper.SearchFile(1644028);
                        }

                        // After any unwinding, the closing entry is labelled with the level of the
                        // state that is now current. It is the enclosing level, since the closed
                        // state has been removed.
                        outlines = engine.BuildFile();
                        manager.FormatTextFile[current].OpenOutline = outlines.RebuildToolbar;
                        if ((uint)(int)outlines.ToggleDialog > (uint)QueueHelper.SearchFile(1644032))
                        {
                            manager.FormatTextFile[current].OpenNetwork = (DirectoryManager)((int)outlines.ToggleDialog == QueueHelper.SearchFile(1644036) ? QueueHelper.SearchFile(1644044) : QueueHelper.SearchFile(1644040));
                        }
                        manager.ExitProject = QueueHelper.SearchFile(1644048);
                        break;
                    case 6:
                        // Pending rejections take precedence, so this closing entry changes
                        // nothing.
                        if (lastOutlineNumber > QueueHelper.SearchFile(1644052))
                        {
                            break;
                        }
                        else if (element > QueueHelper.SearchFile(1644056))
                        {
                            element -= QueueHelper.SearchFile(1644060);
                        }
                        else
                        {
                            outlines = engine.BuildFile();
                            // A state is popped here only when its flag does not match the
                            // looked-up value and engine.ExtractControl passes its comparison. The
                            // base state pushed before the loop is never the one taken off by a
                            // stray closing entry when that comparison guards it.
                            if ((outlines.ToggleAssistant ? 1 : 0) == QueueHelper.SearchFile(1644064))
                            {
                                if ((engine.ExtractControl < QueueHelper.SearchFile(1644068) ? 1 : 0) == QueueHelper.SearchFile(1644072))
                                {
                                    outlines = engine.ToggleAssistant();
                                }
                            }
                        }
                        break;
                    case 5:
                        // The first entry has no predecessor, so it is not considered. Later
                        // entries whose IncreaseXmlFile passes the test inherit the level of the
                        // entry just before them.
                        if (current > QueueHelper.SearchFile(1644076))
                        {
                            if (manager.FormatTextFile[current].IncreaseXmlFile == QueueHelper.SearchFile(1644080) ? QueueHelper.SearchFile(1644088) != 0 : manager.FormatTextFile[current].IncreaseXmlFile == QueueHelper.SearchFile(1644084))
                            {
                                manager.FormatTextFile[current].OpenOutline = manager.FormatTextFile[current - QueueHelper.SearchFile(1644092)].OpenOutline;
                            }
                        }
                        break;
                    case 0:
                        // As in IncreaseXmlFile, these entries take the base level rather than the
                        // current nested level.
                        manager.FormatTextFile[current].OpenOutline = manager.OpenOutline;
                        manager.ExitProject = QueueHelper.SearchFile(1644096);
                        break;
                    default:
                        // Ordinary entries take the current state's level. They are retyped only
                        // when the state's override equals one of the two looked-up values, and
                        // each of those also sets AttachView.
                        outlines = engine.BuildFile();
                        manager.FormatTextFile[current].OpenOutline = outlines.RebuildToolbar;
                        if ((int)outlines.ToggleDialog == QueueHelper.SearchFile(1644100))
                        {
                            manager.FormatTextFile[current].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1644104);
                            manager.FormatTextFile[current].AttachView = (QueueHelper.SearchFile(1644108) != 0);
                        }
                        else if ((int)outlines.ToggleDialog == QueueHelper.SearchFile(1644112))
                        {
                            manager.FormatTextFile[current].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1644116);
                            manager.FormatTextFile[current].AttachView = (QueueHelper.SearchFile(1644120) != 0);
                        }
                        manager.ExitProject = QueueHelper.SearchFile(1644124);
                        break;
                }
                current += QueueHelper.SearchFile(1644128);
            }
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1644132);
            return (QueueHelper.SearchFile(1644136));
        }

        /// <summary>
        /// Resets levels for particular entries after level assignment. Types inside a looked-up
        /// range take a fixed OpenOutline. Entries of one specific type take it only when their
        /// IncreaseXmlFile passes a test. Any entry whose level then equals a looked-up value also
        /// has its FormatTextFile and DisableOutline fields reset, so later passes see uniform
        /// values for those entries.
        /// </summary>
        private static int ListActivity(AssistantManager manager)
        {
            manager.ExitProject = QueueHelper.SearchFile(1644140);

            DirectoryManager type;
            int current = QueueHelper.SearchFile(1644144);
            while (current < manager.FormatTextFile.Length)
            {
                type = manager.FormatTextFile[current].OpenNetwork;
                if ((int)type != QueueHelper.SearchFile(1644148))
                {
                    // Subtracting the base and comparing as unsigned checks a range with one
                    // comparison. A type below the base wraps around to a very large unsigned
                    // number and fails, so only base through base plus the bound pass.
                    if ((uint)((int)type - QueueHelper.SearchFile(1644152)) <= (uint)QueueHelper.SearchFile(1644156))
                    {
                        manager.FormatTextFile[current].OpenOutline = QueueHelper.SearchFile(1644160);
                        manager.ExitProject = QueueHelper.SearchFile(1644164);
                    }
                }
                else if (manager.FormatTextFile[current].IncreaseXmlFile == QueueHelper.SearchFile(1644168)
                    ? QueueHelper.SearchFile(1644180) != 0
                    : (manager.FormatTextFile[current].IncreaseXmlFile == QueueHelper.SearchFile(1644172) ? 1 : 0) == QueueHelper.SearchFile(1644176))
                {
                    manager.FormatTextFile[current].OpenOutline = QueueHelper.SearchFile(1644184);
                    manager.ExitProject = QueueHelper.SearchFile(1644188);
                }

                // This check also covers entries whose level was already at this value before the
                // pass, not only those reset just above.
                if (manager.FormatTextFile[current].OpenOutline == QueueHelper.SearchFile(1644192))
                {
                    manager.FormatTextFile[current].FormatTextFile = QueueHelper.SearchFile(1644196);
                    manager.FormatTextFile[current].DisableOutline = QueueHelper.SearchFile(1644200);
                }
                current += QueueHelper.SearchFile(1644204);
            }
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1644208);
            return (QueueHelper.SearchFile(1644212));
        }

        /// <summary>
        /// Looks through the PageTable for an entry whose SearchFile matches number, or that
        /// matches one of the looked-up special pairings. On a match it gives DatabaseLoader an
        /// OptionsSerializer built from that entry's RebuildToolbar and element, then calls
        /// pt.RebuildToolbar on the matched position. A failing fetch returns at once with its own
        /// status, and reaching the end without a match returns the fallback.
        /// </summary>
        private static int AttachView(PageTable pt, DatabaseLoader pdb, int number, int element)
        {
            int err;
            int current;
            ComponentEditor ph = null;
            current = QueueHelper.SearchFile(1644216);
            while ((current > QueueHelper.SearchFile(1644260) ? 1 : 0) == QueueHelper.SearchFile(1644264))
            {
                // ph is passed by ref so that PageTable can hand back the entry at current. On the
                // error status ph is not used, because the method returns first.
                err = pt.ToggleDialog(ref ph, current);
                if (err == QueueHelper.SearchFile(1644220))
                {
                    return (QueueHelper.SearchFile(1644224));
                }

                bool found;
                // An exact match on number is enough. The looked-up pairing also lets one stored
                // value match one particular requested value.
                if (ph.SearchFile == number || (ph.SearchFile == QueueHelper.SearchFile(1644228) && number == QueueHelper.SearchFile(1644232)))
                    found = QueueHelper.SearchFile(1644248) != 0;
                else
                    found = ph.SearchFile != QueueHelper.SearchFile(1644236) ? QueueHelper.SearchFile(1644244) != 0 : number == QueueHelper.SearchFile(1644240);

                if (found)
                {
                    //found it
                    OptionsSerializer encEngine = new OptionsSerializer(ph.RebuildToolbar, element);
                    pdb.ExtractControl(encEngine);

                    // pt.RebuildToolbar(current) is called only after pdb has received the
                    // OptionsSerializer for the matched entry.
                    pt.RebuildToolbar(current);
                    return (QueueHelper.SearchFile(1644252));
                }
                current += QueueHelper.SearchFile(1644256);
            }

            return (QueueHelper.SearchFile(1644268));
        }

        /// <summary>
        /// Rule that pairs entries across a collection's merged slice. element advances together
        /// with current, giving each entry its position number. Entries chosen by type, or every
        /// entry when noDrawPage is set, are either registered in the PageTable (one ResolvePane
        /// value) or matched against earlier registrations through AttachView. If
        /// pdb.RebuildToolbar then reports true, it returns a status right away. Otherwise pdb runs
        /// its three finishing calls against results.
        /// </summary>
        private static int ExitProject(ServerEditor results)
        {
            int err;
            PageTable pt = new PageTable();
            DatabaseLoader pdb = new DatabaseLoader();

            DialogOptions[] types = results.ToggleAssistant;

            int start = QueueHelper.SearchFile(1644272);
            // The scan stops at results.BuildFile minus a looked-up amount. results.BuildFile is
            // the merged entry count that ToggleAssistant copied from the collection.
            int end = results.BuildFile - QueueHelper.SearchFile(1644276);

            bool noDrawPage = QueueHelper.SearchFile(1644280) != 0;

            for (int current = start, element = QueueHelper.SearchFile(1644284); (current > end ? 1 : 0) == QueueHelper.SearchFile(1644320); current += QueueHelper.SearchFile(1644312), element += QueueHelper.SearchFile(1644316))
            {
                // When the entry's ResolvePane equals the first value, the looked-up boolean
                // decides. Otherwise its type is compared with the second value. noDrawPage, fixed
                // before the loop, can force every entry through.
                if (((int)types[current].ResolvePane == QueueHelper.SearchFile(1644288) ? QueueHelper.SearchFile(1644296) != 0 : (int)types[current].OpenNetwork == QueueHelper.SearchFile(1644292)) || noDrawPage)
                {
                    if ((int)types[current].ResolvePane == QueueHelper.SearchFile(1644300))
                    {
                        // A failed registration ends the rule with its own status. No later entry
                        // is paired, and the finishing calls on pdb are skipped.
                        err = pt.SearchFile(types[current].CheckBookmark, element);
                        if (err == QueueHelper.SearchFile(1644304))
                        {
                            return (QueueHelper.SearchFile(1644308));
                        }
                    }
                    else
                    {
                        err = AttachView(pt, pdb, types[current].IncreaseXmlFile, element);
                    }
                }
            }

            if (pdb.RebuildToolbar)
            {
                return (QueueHelper.SearchFile(1644324));
            }

            // The three finishing calls run only when pdb.RebuildToolbar reports false, in this
            // order, with results passed to the second.
            pdb.ToggleDialog();
            pdb.ToggleAssistant(results);
            pdb.SearchFile();

            return (QueueHelper.SearchFile(1644328));
        }

        /// <summary>
        /// Retypes every entry in the slice whose type PublishReference accepts, choosing between
        /// two types by OpenOutline modulo a looked-up divisor. Entries with the same remainder get
        /// the same type whatever their original type in that group. offset starts at one status
        /// and becomes another once any entry is rewritten, which tells ToggleAssistant whether to
        /// raise the change marker.
        /// </summary>
        private static int ResolvePane(ServerEditor results)
        {
            int offset = QueueHelper.SearchFile(1644376);
            DialogOptions[] types = results.ToggleAssistant;

            int start = QueueHelper.SearchFile(1644380);
            for (int end = results.BuildFile - QueueHelper.SearchFile(1644384), current = start; (current > end ? 1 : 0) == QueueHelper.SearchFile(1644412); current += QueueHelper.SearchFile(1644408))
            {
                if (PublishReference(types[current].OpenNetwork))
                {
                    if (types[current].OpenOutline % QueueHelper.SearchFile(1644388) == QueueHelper.SearchFile(1644392))
                        types[current].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1644396);
                    else
                        types[current].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1644400);

                    offset = QueueHelper.SearchFile(1644404);
                }
            }
            return (offset);
        }

        /// <summary>
        /// The rule ignores results and returns a fixed status, so it never rewrites an entry.
        /// </summary>
        private static int OpenOutline(ServerEditor results)
        {
            return (QueueHelper.SearchFile(1644416));
        }

        /// <summary>
        /// Builds each collection's merged entry array. For every FunctionCollection it adds up the
        /// ResolvePane counts of its LineProviders and stores the total in OpenNetwork. It then
        /// copies each line's ListActivity to ExitProject range of OpenNetwork entries, line by
        /// line, into one array stored in ResolvePane. ToggleAssistant later passes that array and
        /// total to the rules.
        /// </summary>
        private static int FormatTextFile(FunctionCollection collection)
        {
            // A null head means no collections were built. The method reports this with its own
            // status and leaves nothing to merge.
            if (collection == null)
                return (QueueHelper.SearchFile(1644492));

            for (FunctionCollection engine = collection; engine != null; engine = engine.LoadOutline)
            {
                int total = QueueHelper.SearchFile(1644496);
                DirectorySettings docOrders = engine.ToggleBitmap;
                for (; docOrders != null; docOrders = docOrders.SearchFile)
                {
                    total += docOrders.RebuildToolbar.ResolvePane;
                }
                engine.OpenNetwork = total;

                // A total equal to this value ends the whole method, not just this collection.
                // Collections after it in the chain get no merged array and no total.
                if (total == QueueHelper.SearchFile(1644500))
                {
                    return QueueHelper.SearchFile(1644504);
                }

                // mergedInfo is sized by the summed ResolvePane counts. The copy loop below must
                // write exactly that many entries, or current either runs past the end or leaves
                // trailing slots unset.
                DialogOptions[] mergedInfo = new DialogOptions[total];

                docOrders = engine.ToggleBitmap;
                int current = QueueHelper.SearchFile(1644508);

                for (; docOrders != null; docOrders = docOrders.SearchFile)
                {
                    LineProvider outlines = docOrders.RebuildToolbar;
                    for (int num = outlines.ListActivity; (num > outlines.ExitProject ? 1 : 0) == QueueHelper.SearchFile(1644520); num += QueueHelper.SearchFile(1644516))
                    {
                        // Entries are copied in line order and, within each line, in index order.
                        // Rules that look at neighbours therefore see adjacent entries of
                        // consecutive runs side by side.
                        mergedInfo[current] = outlines.OpenNetwork[num];
                        current += QueueHelper.SearchFile(1644512);
                    }
                }

                engine.ResolvePane = mergedInfo;
            }
            return (QueueHelper.SearchFile(1644524));
        }

        /// <summary>
        /// Splits manager.FormatTextFile into runs. ToggleMenu measures the next run from start,
        /// and when its key passes the check a LineProvider numbered by count is appended with
        /// CopyProcess. The loop ends once ToggleMenu reports that it reached the last entry.
        /// AllocateView then gives each run its own copy of its entries, and LoadConnection sets
        /// each run's boundary types from its neighbours' levels.
        /// </summary>
        private static int DisableOutline(AssistantManager manager)
        {
            manager.ExitProject = QueueHelper.SearchFile(1644528);
            int tmpLibrary;
            LineProvider segments;

            int count = QueueHelper.SearchFile(1644532);
            bool nonZeroCase = QueueHelper.SearchFile(1644536) != 0;
            int last, pageOffset;

            int start = QueueHelper.SearchFile(1644540);
            int end = QueueHelper.SearchFile(1644544);

            while ((nonZeroCase ? 1 : 0) == QueueHelper.SearchFile(1644580))
            {
                // The last index, not the length, is passed as the bound. end receives where the
                // next run starts, last the run's key level and pageOffset the run's length.
                nonZeroCase = ToggleMenu(manager.FormatTextFile, start, manager.FormatTextFile.Length - QueueHelper.SearchFile(1644548), out end, out last, out pageOffset);

                if ((last == QueueHelper.SearchFile(1644552) ? 1 : 0) == QueueHelper.SearchFile(1644556))
                {
                    // On the final run the range is closed at the last array index. On any other
                    // run it is closed one step before the next run's start.
                    if (nonZeroCase)
                    {
                        segments = GenerateView(count, manager.FormatTextFile, start, manager.FormatTextFile.Length - QueueHelper.SearchFile(1644560), last, pageOffset);
                    }
                    else
                    {
                        segments = GenerateView(count, manager.FormatTextFile, start, end - QueueHelper.SearchFile(1644564), last, pageOffset);
                    }

                    // GenerateView only calls the LineProvider constructor, so this return is the
                    // single failure exit of the splitting loop. Runs already appended stay in the
                    // list.
                    if (segments == null)
                    {
                        return (QueueHelper.SearchFile(1644568));
                    }

                    CopyProcess(manager, segments);
                }

                // start and the run number advance only while more input remains. On the final run
                // the loop condition fails next, so advancing is not needed.
                if ((nonZeroCase ? 1 : 0) == QueueHelper.SearchFile(1644572))
                {
                    start = end;
                    count += QueueHelper.SearchFile(1644576);
                }
            }

            // AllocateView reports a null list with its own status. That status is returned here
            // unchanged, before boundary types are set.
            tmpLibrary = AllocateView(manager.DisableOutline);
            if ((tmpLibrary == QueueHelper.SearchFile(1644584) ? 1 : 0) == QueueHelper.SearchFile(1644588))
                return tmpLibrary;

            LoadConnection(manager);

            manager.ExitProject = QueueHelper.SearchFile(1644592);
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1644596);

            return (QueueHelper.SearchFile(1644600));
        }

        /// <summary>
        /// Groups LineProvider runs into FunctionCollections. Each run not yet grouped starts a new
        /// collection with the next number. If that run's Right_Info.ExitProject is set, later
        /// ungrouped runs with the same key level are added until an added run no longer carries
        /// the flag. Each grouped run is stamped in JoinStub with its collection number.
        /// FormatTextFile then merges each collection's entries, and OpenStream sets its boundary
        /// types.
        /// </summary>
        private static int SortEmulator(AssistantManager manager)
        {
            manager.ExitProject = QueueHelper.SearchFile(1644604);
            FunctionCollection collection;
            LineProvider next;
            int first;
            int number = QueueHelper.SearchFile(1644612);

            for (LineProvider line = manager.DisableOutline; line != null; line = line.IncreaseXmlFile)
            {
                // JoinStub at this looked-up value marks a run that no collection has claimed yet.
                // Runs stamped by an earlier collection's continuation are skipped here.
                if (line.JoinStub == QueueHelper.SearchFile(1644616))
                {
                    number += QueueHelper.SearchFile(1644620);
                    collection = new FunctionCollection(number, line);
                    DisableAddin(manager, collection);
                    // The stamp stops this run from starting another collection later in the outer
                    // loop.
                    line.JoinStub = number;

                    if (line.Right_Info.ExitProject)
                    {
                        next = line;
                        first = line.FormatTextFile;
                        while (next.IncreaseXmlFile != null)
                        {
                            next = next.IncreaseXmlFile;
                            // A later run qualifies only if it is unclaimed (JoinStub 0) and has
                            // the same key level as the first run. For those, the answer is
                            // whether ReplaceFunction's type equals a looked-up value. Any other
                            // run gets the looked-up boolean.
                            if (!(next.JoinStub == 0 && next.FormatTextFile == first) ? QueueHelper.SearchFile(1644632) != 0 : (int)ReplaceFunction(next) == QueueHelper.SearchFile(1644628))
                            {
                                DirectorySettings settings = new DirectorySettings();
                                next.JoinStub = number;
                                settings.RebuildToolbar = next;
                                UncheckDevice(collection, settings);
                                // The chain continues only while each added run also has
                                // Right_Info.ExitProject set. A run without it closes the
                                // collection and ends the search.
                                if ((next.Right_Info.ExitProject ? 1 : 0) == QueueHelper.SearchFile(1644640))
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            FormatTextFile(manager.PublishReference);
            OpenStream(manager);
            manager.ExitProject = QueueHelper.SearchFile(1644644);
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1644648);
            return (QueueHelper.SearchFile(1644652));
        }

        /// <summary>
        /// Type test used by ResolvePane and by the neighbour searches. If the type is one of four
        /// values directly, or one of the four that AllocateTemplate checks, the result comes from
        /// one of two looked-up booleans. Otherwise it comes from a third.
        /// </summary>
        private static bool PublishReference(DirectoryManager type)
        {
            if (((int)type == QueueHelper.SearchFile(1644656) || (int)type == QueueHelper.SearchFile(1644660) || (int)type == QueueHelper.SearchFile(1644664))
                ? QueueHelper.SearchFile(1644672) != 0
                : (int)type == QueueHelper.SearchFile(1644668))
            {
                return (QueueHelper.SearchFile(1644676) != 0);
            }
            else if (AllocateTemplate(type))
            {
                return (QueueHelper.SearchFile(1644680) != 0);
            }
            return (QueueHelper.SearchFile(1644684) != 0);
        }

        /// <summary>
        /// Searches backward from index for an entry of the given type. It passes over entries
        /// whose OpenOutline equals a looked-up value and stops at the first other entry. When
        /// index already equals lower, the method returns at once without reading items.
        /// </summary>
        private static bool BatchBuildToolbar(DialogOptions[] items, int lower, int index, DirectoryManager type)
        {
            if (index == lower)
                return (QueueHelper.SearchFile(1644688) != 0);

            int current = index - QueueHelper.SearchFile(1644692);
            while ((current < lower ? 1 : 0) == QueueHelper.SearchFile(1644712))
            {
                if (items[current].OpenNetwork == type)
                {
                    return (QueueHelper.SearchFile(1644696) != 0);
                }
                if (items[current].OpenOutline == QueueHelper.SearchFile(1644700))
                {
                    current -= QueueHelper.SearchFile(1644704);
                }
                else
                {
                    return (QueueHelper.SearchFile(1644708) != 0);
                }
            }
            return (QueueHelper.SearchFile(1644716) != 0);
        }

        /// <summary>
        /// Forward counterpart of BatchBuildToolbar. It searches from index toward upper, passing
        /// over entries whose OpenOutline equals a looked-up value, and answers at once when index
        /// equals upper.
        /// </summary>
        private static bool BuildDevice(DialogOptions[] items, int upper, int index, DirectoryManager type)
        {
            if (index == upper)
                return (QueueHelper.SearchFile(1644720) != 0);

            int current = index + QueueHelper.SearchFile(1644724);
            while ((current > upper ? 1 : 0) == QueueHelper.SearchFile(1644744))
            {
                if (items[current].OpenNetwork == type)
                {
                    return (QueueHelper.SearchFile(1644728) != 0);
                }
                if (items[current].OpenOutline == QueueHelper.SearchFile(1644732))
                {
                    current += QueueHelper.SearchFile(1644736);
                }
                else
                {
                    return (QueueHelper.SearchFile(1644740) != 0);
                }
            }
            return (QueueHelper.SearchFile(1644748) != 0);
        }

        /// <summary>
        /// Rule that gives entries of one type the type of the nearest earlier entry whose
        /// OpenOutline passes a test, starting from the collection's start type in DeployEditor.
        /// For example, if DeployEditor is A and the entries are X, a passing B, then X again
        /// (where X is the matched type), the first X becomes A and the second becomes B.
        /// </summary>
        private static int IncreaseForm(ServerEditor results)
        {
            DirectoryManager type;
            int ret = QueueHelper.SearchFile(1644752);
            type = results.DeployEditor;
            DialogOptions[] types = results.ToggleAssistant;
            int current = QueueHelper.SearchFile(1644756);
            int total = results.BuildFile;

            while (current < total)
            {
                // Rewritten entries do not update type, because of the else branch. A run of
                // consecutive matched entries therefore all receive the same carried type.
                if ((int)types[current].OpenNetwork == QueueHelper.SearchFile(1644760))
                {
                    types[current].OpenNetwork = type;
                    // When the carried type equals the first value, the looked-up boolean decides.
                    // Otherwise the test is whether it equals the second. When it holds,
                    // AttachView is set on the rewritten entry.
                    if ((int)type == QueueHelper.SearchFile(1644764) ? QueueHelper.SearchFile(1644772) != 0 : (int)type == QueueHelper.SearchFile(1644768))
                    {
                        types[current].AttachView = (QueueHelper.SearchFile(1644776) != 0);
                    }
                    ret = QueueHelper.SearchFile(1644780);
                }
                else if ((types[current].OpenOutline == QueueHelper.SearchFile(1644784) ? 1 : 0) == QueueHelper.SearchFile(1644788))
                {
                    type = types[current].OpenNetwork;
                }
                current += QueueHelper.SearchFile(1644792);
            }
            return (ret);
        }

        /// <summary>
        /// Rule that walks the slice backward. For each entry of one type it looks further back for
        /// the nearest entry of three marker types, using the collection's start type when none is
        /// found or at the first position. If that type equals a looked-up value, the entry is
        /// retyped. Because the scan goes backward, the entries it looks back at have not been
        /// rewritten by this rule yet.
        /// </summary>
        private static int SaveComponent(ServerEditor results)
        {
            DirectoryManager type;
            int ret = QueueHelper.SearchFile(1644796);
            DialogOptions[] types = results.ToggleAssistant;
            int last = results.BuildFile - QueueHelper.SearchFile(1644800);

            for (int current = last; (current < QueueHelper.SearchFile(1644860) ? 1 : 0) == QueueHelper.SearchFile(1644864); current -= QueueHelper.SearchFile(1644856))
            {
                if ((int)types[current].OpenNetwork == QueueHelper.SearchFile(1644804))
                {
                    type = results.DeployEditor;
                    if (current > QueueHelper.SearchFile(1644808))
                    {
                        for (int prev = current - QueueHelper.SearchFile(1644812); (prev < QueueHelper.SearchFile(1644836) ? 1 : 0) == QueueHelper.SearchFile(1644840); prev -= QueueHelper.SearchFile(1644832))
                        {
                            bool found;
                            // Any of the three marker types ends the inner search with that type.
                            // Every other type is passed over.
                            if ((int)types[prev].OpenNetwork != QueueHelper.SearchFile(1644816) && (int)types[prev].OpenNetwork != QueueHelper.SearchFile(1644820))
                                found = (int)types[prev].OpenNetwork == QueueHelper.SearchFile(1644824);
                            else
                                found = QueueHelper.SearchFile(1644828) != 0;

                            if (found)
                            {
                                type = types[prev].OpenNetwork;
                                break;
                            }
                        }
                    }
                    if ((int)type == QueueHelper.SearchFile(1644844))
                    {
                        types[current].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1644848);
                        ret = QueueHelper.SearchFile(1644852);
                    }
                }
            }
            return (ret);
        }

        /// <summary>
        /// Rule that does two rewrites in one forward pass. Entries of one type become another
        /// type. Entries of a second type copy the type of the entry just before them, when the
        /// position test or their IncreaseXmlFile allows. Because the copy is in place, a run of
        /// such entries all take the first predecessor's type. For example, L C C becomes L L L
        /// when both C entries pass.
        /// </summary>
        private static int NavigateAssembly(ServerEditor results)
        {
            int ret = QueueHelper.SearchFile(1644868);
            DialogOptions[] types = results.ToggleAssistant;

            for (int end = results.BuildFile - QueueHelper.SearchFile(1644872), current = QueueHelper.SearchFile(1644876); (current > end ? 1 : 0) == QueueHelper.SearchFile(1644928); current += QueueHelper.SearchFile(1644924))
            {
                if ((int)types[current].OpenNetwork == QueueHelper.SearchFile(1644880))
                {
                    types[current].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1644884);
                    ret = QueueHelper.SearchFile(1644888);
                }
                else if ((int)types[current].OpenNetwork == QueueHelper.SearchFile(1644892))
                {
                    // At or below the looked-up position, which includes the first entry with no
                    // predecessor, the looked-up boolean decides. Past it, IncreaseXmlFile is
                    // compared with two values in turn.
                    if (current <= QueueHelper.SearchFile(1644896)
                        ? QueueHelper.SearchFile(1644912) != 0
                        : types[current].IncreaseXmlFile == QueueHelper.SearchFile(1644900) ? QueueHelper.SearchFile(1644908) != 0 : types[current].IncreaseXmlFile == QueueHelper.SearchFile(1644904))
                    {
                        types[current].OpenNetwork = types[current - QueueHelper.SearchFile(1644916)].OpenNetwork;
                        ret = QueueHelper.SearchFile(1644920);
                    }
                }
            }
            return (ret);
        }

        /// <summary>
        /// Rule that, for each entry of one type, retypes entries of another type on both sides of
        /// it and sets their AttachView flag. It spreads outward in each direction until it meets
        /// an entry whose OpenOutline fails the test. After the forward spread, current jumps to
        /// where that spread stopped, so the entries already covered are not visited again as
        /// anchors.
        /// </summary>
        private static int AllocateNode(ServerEditor results)
        {
            int ret = QueueHelper.SearchFile(1645032);
            DialogOptions[] types = results.ToggleAssistant;
            int start = QueueHelper.SearchFile(1645036);
            int end = results.BuildFile - QueueHelper.SearchFile(1645040);
            int current = QueueHelper.SearchFile(1645044);

            while ((current > end ? 1 : 0) == QueueHelper.SearchFile(1645136))
            {
                if ((int)types[current].OpenNetwork == QueueHelper.SearchFile(1645048))
                {
                    int other;
                    if (current > QueueHelper.SearchFile(1645052))
                    {
                        // The backward spread goes as far back as start. It passes over entries
                        // that neither match nor stop it, so only the stop entry halts it early.
                        for (other = current - QueueHelper.SearchFile(1645056); (other < start ? 1 : 0) == QueueHelper.SearchFile(1645088); other -= QueueHelper.SearchFile(1645084))
                        {
                            if ((int)types[other].OpenNetwork == QueueHelper.SearchFile(1645060))
                            {
                                types[other].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1645064);
                                types[other].AttachView = (QueueHelper.SearchFile(1645068) != 0);
                                ret = QueueHelper.SearchFile(1645072);
                            }
                            else if ((types[other].OpenOutline == QueueHelper.SearchFile(1645076) ? 1 : 0) == QueueHelper.SearchFile(1645080))
                            {
                                break;
                            }
                        }
                    }
                    // An anchor at the last position has nothing after it, so it advances by one
                    // step instead of spreading forward.
                    if (current < end)
                    {
                        for (other = current + QueueHelper.SearchFile(1645092); (other > end ? 1 : 0) == QueueHelper.SearchFile(1645124); other += QueueHelper.SearchFile(1645120))
                        {
                            if ((int)types[other].OpenNetwork == QueueHelper.SearchFile(1645096))
                            {
                                types[other].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1645100);
                                types[other].AttachView = (QueueHelper.SearchFile(1645104) != 0);
                                ret = QueueHelper.SearchFile(1645108);
                            }
                            else if ((types[other].OpenOutline == QueueHelper.SearchFile(1645112) ? 1 : 0) == QueueHelper.SearchFile(1645116))
                            {
                                break;
                            }
                        }
                        // current lands on the entry that ended the forward spread. That entry is
                        // examined next and may itself be an anchor.
                        current = other;
                    }
                    else
                    {
                        current += QueueHelper.SearchFile(1645128);
                    }
                }
                else
                {
                    current += QueueHelper.SearchFile(1645132);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Rule that maps any of three types to one fixed type across the slice. ret reports
        /// whether at least one entry changed.
        /// </summary>
        private static int EnableWindow(ServerEditor results)
        {
            int ret = QueueHelper.SearchFile(1645140);
            DialogOptions[] types = results.ToggleAssistant;
            int start = QueueHelper.SearchFile(1645144);

            for (int end = results.BuildFile - QueueHelper.SearchFile(1645148), current = start; (current > end ? 1 : 0) == QueueHelper.SearchFile(1645180); current += QueueHelper.SearchFile(1645176))
            {
                bool found;
                if ((int)types[current].OpenNetwork != QueueHelper.SearchFile(1645152) && (int)types[current].OpenNetwork != QueueHelper.SearchFile(1645156))
                    found = (int)types[current].OpenNetwork == QueueHelper.SearchFile(1645160);
                else
                    found = QueueHelper.SearchFile(1645164) != 0;

                if (found)
                {
                    types[current].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1645168);
                    ret = QueueHelper.SearchFile(1645172);
                }
            }
            return (ret);
        }

        /// <summary>
        /// Rule that walks the slice backward. For each entry of one type it finds the nearest
        /// earlier entry of two marker types, or uses DeployEditor when the search reaches the
        /// start. If that type equals a looked-up value, the entry is retyped and its AttachView
        /// flag is set.
        /// </summary>
        private static int SearchLine(ServerEditor results)
        {
            DirectoryManager type;
            int ret = QueueHelper.SearchFile(1645184);
            DialogOptions[] types = results.ToggleAssistant;
            int start = QueueHelper.SearchFile(1645188);
            int last = results.BuildFile - QueueHelper.SearchFile(1645192);

            for (int current = last; (current < start ? 1 : 0) == QueueHelper.SearchFile(1645248); current -= QueueHelper.SearchFile(1645244))
            {
                if ((int)types[current].OpenNetwork == QueueHelper.SearchFile(1645196))
                {
                    // This placeholder type is overwritten on every path below before it is
                    // compared, unless the inner loop runs zero times.
                    type = (DirectoryManager)QueueHelper.SearchFile(1645200);
                    if (current == start)
                    {
                        type = results.DeployEditor;
                    }
                    else
                    {
                        int prev = current - QueueHelper.SearchFile(1645204);
                        while ((prev < start ? 1 : 0) == QueueHelper.SearchFile(1645224))
                        {
                            type = types[prev].OpenNetwork;
                            // A marker type ends the search with the type just read. Other types
                            // are overwritten when prev moves on, and only the start-of-slice case
                            // swaps in DeployEditor.
                            if ((int)type == QueueHelper.SearchFile(1645208) ? QueueHelper.SearchFile(1645216) != 0 : (int)type == QueueHelper.SearchFile(1645212))
                            {
                                break;
                            }
                            if (prev == start)
                            {
                                type = results.DeployEditor;
                                break;
                            }
                            prev -= QueueHelper.SearchFile(1645220);
                        }
                    }
                    if ((int)type == QueueHelper.SearchFile(1645228))
                    {
                        types[current].OpenNetwork = (DirectoryManager)QueueHelper.SearchFile(1645232);
                        types[current].AttachView = (QueueHelper.SearchFile(1645236) != 0);
                        ret = QueueHelper.SearchFile(1645240);
                    }
                }
            }
            return (ret);
        }

        /// <summary>
        /// Looks back from index, passing over entries whose OpenOutline equals a looked-up value
        /// or whose type PublishReference accepts. It answers from the first entry that is neither:
        /// one specific type gives one boolean and any other gives another. When it runs off the
        /// start, or index is already lower, the result is whether type equals a looked-up value,
        /// so type matters only at the boundary.
        /// </summary>
        internal static bool SelectResource(DialogOptions[] items, int lower, int index, DirectoryManager type)
        {
            if (index == lower)
                return ((int)type == QueueHelper.SearchFile(1645252));

            int current = index - QueueHelper.SearchFile(1645256);
            while ((current < lower ? 1 : 0) == QueueHelper.SearchFile(1645284))
            {
                if ((int)items[current].OpenNetwork == QueueHelper.SearchFile(1645260))
                {
                    return (QueueHelper.SearchFile(1645264) != 0);
                }
                if (items[current].OpenOutline == QueueHelper.SearchFile(1645268))
                {
                    current -= QueueHelper.SearchFile(1645272);
                }
                else if (PublishReference(items[current].OpenNetwork))
                {
                    current -= QueueHelper.SearchFile(1645276);
                }
                else
                {
                    return (QueueHelper.SearchFile(1645280) != 0);
                }
            }
            return ((int)type == QueueHelper.SearchFile(1645288));
        }

        /// <summary>
        /// Forward mirror of SelectResource. It uses the same skip rules toward upper and the same
        /// boundary answer based on type.
        /// </summary>
        private static bool GenerateRegistry(DialogOptions[] items, int upper, int index, DirectoryManager type)
        {
            if (index == upper)
                return ((int)type == QueueHelper.SearchFile(1645292));

            int current = index + QueueHelper.SearchFile(1645296);
            while ((current > upper ? 1 : 0) == QueueHelper.SearchFile(1645324))
            {
                if ((int)items[current].OpenNetwork == QueueHelper.SearchFile(1645300))
                {
                    return (QueueHelper.SearchFile(1645304) != 0);
                }
                if (items[current].OpenOutline == QueueHelper.SearchFile(1645308))
                {
                    current += QueueHelper.SearchFile(1645312);
                }
                else if (PublishReference(items[current].OpenNetwork))
                {
                    current += QueueHelper.SearchFile(1645316);
                }
                else
                {
                    return (QueueHelper.SearchFile(1645320) != 0);
                }
            }
            return ((int)type == QueueHelper.SearchFile(1645328));
        }

        /// <summary>
        /// Same shape as SelectResource, a backward search with the same skip rules. It differs
        /// only in the looked-up values it compares against.
        /// </summary>
        private static bool DisconnectBitmap(DialogOptions[] items, int lower, int index, DirectoryManager type)
        {
            if (index == lower)
                return ((int)type == QueueHelper.SearchFile(1645332));

            int current = index - QueueHelper.SearchFile(1645336);
            while ((current < lower ? 1 : 0) == QueueHelper.SearchFile(1645364))
            {
                if ((int)items[current].OpenNetwork == QueueHelper.SearchFile(1645340))
                {
                    return (QueueHelper.SearchFile(1645344) != 0);
                }
                if (items[current].OpenOutline == QueueHelper.SearchFile(1645348))
                {
                    current -= QueueHelper.SearchFile(1645352);
                }
                else if (PublishReference(items[current].OpenNetwork))
                {
                    current -= QueueHelper.SearchFile(1645356);
                }
                else
                {
                    return (QueueHelper.SearchFile(1645360) != 0);
                }
            }
            return ((int)type == QueueHelper.SearchFile(1645368));
        }

        /// <summary>
        /// Same shape as GenerateRegistry, a forward search with the same skip rules. It differs
        /// only in the looked-up values it compares against.
        /// </summary>
        private static bool CheckDialog(DialogOptions[] items, int upper, int index, DirectoryManager type)
        {
            if (index == upper)
                return ((int)type == QueueHelper.SearchFile(1645372));

            int current = index + QueueHelper.SearchFile(1645376);
            while ((current > upper ? 1 : 0) == QueueHelper.SearchFile(1645404))
            {
                if ((int)items[current].OpenNetwork == QueueHelper.SearchFile(1645380))
                {
                    return (QueueHelper.SearchFile(1645384) != 0);
                }
                if (items[current].OpenOutline == QueueHelper.SearchFile(1645388))
                {
                    current += QueueHelper.SearchFile(1645392);
                }
                else if (PublishReference(items[current].OpenNetwork))
                {
                    current += QueueHelper.SearchFile(1645396);
                }
                else
                {
                    return (QueueHelper.SearchFile(1645400) != 0);
                }
            }
            return ((int)type == QueueHelper.SearchFile(1645408));
        }

        /// <summary>
        /// Appends to the run list whose head is manager.DisableOutline and whose tail is
        /// manager.SortEmulator, so the append never walks the list. The head and tail must be
        /// changed together. Setting the head alone would make the next append attach to a stale
        /// tail.
        /// </summary>
        private static void CopyProcess(AssistantManager manager, LineProvider segments)
        {
            if (manager.DisableOutline == null)
            {
                manager.DisableOutline = segments;
            }
            else
            {
                manager.SortEmulator.IncreaseXmlFile = segments;
            }
            manager.SortEmulator = segments;
        }

        /// <summary>
        /// Same tail-append pattern for the collection chain, with head manager.PublishReference
        /// and tail manager.BatchBuildToolbar. ToggleAssistant and OpenStream walk the chain from
        /// the head.
        /// </summary>
        private static void DisableAddin(AssistantManager manager, FunctionCollection collection)
        {
            if (manager.PublishReference == null)
            {
                manager.PublishReference = collection;
            }
            else
            {
                manager.BatchBuildToolbar.LoadOutline = collection;
            }
            manager.BatchBuildToolbar = collection;
        }

        /// <summary>
        /// Same tail-append pattern for a collection's run list, with head ToggleBitmap and tail
        /// IncreaseXmlFile. OpenStream reads the head's first run and the tail's last run as the
        /// collection's two ends.
        /// </summary>
        private static void UncheckDevice(FunctionCollection collection, DirectorySettings settings)
        {
            if (collection.ToggleBitmap == null)
            {
                collection.ToggleBitmap = settings;
            }
            else
            {
                collection.IncreaseXmlFile.SearchFile = settings;
            }
            collection.IncreaseXmlFile = settings;
        }

        /// <summary>
        /// Measures one run starting at start. The run's key is the OpenOutline of its first entry
        /// that passes the filter. A later passing entry with a different key ends the run before
        /// it is consumed. A passing entry flagged ExitProject is consumed and then ends the run.
        /// number gets the key, length the distance advanced, and next where the following run
        /// starts. Running past end returns the looked-up "finished" result.
        /// </summary>
        private static bool ToggleMenu(DialogOptions[] items, int start, int end, out int next, out int number, out int length)
        {
            int found, value;
            bool stop;
            int current = start;
            found = QueueHelper.SearchFile(1645500);

            while ((current > end ? 1 : 0) == QueueHelper.SearchFile(1645532))
            {
                value = items[current].OpenOutline;
                stop = QueueHelper.SearchFile(1645504) != 0;
                // Entries that fail this filter never set or break the key. They are simply
                // absorbed into the current run.
                if ((value == QueueHelper.SearchFile(1645508) ? 1 : 0) == QueueHelper.SearchFile(1645512))
                {
                    if (items[current].ExitProject)
                    {
                        stop = QueueHelper.SearchFile(1645516) != 0;
                    }
                    if (found == QueueHelper.SearchFile(1645520))
                    {
                        found = value;
                    }
                    else if ((value == found ? 1 : 0) == QueueHelper.SearchFile(1645524))
                    {
                        break;
                    }
                }
                current += QueueHelper.SearchFile(1645528);
                // The stop check comes after current has advanced, so the flagged entry belongs to
                // this run and not to the next.
                if (stop)
                {
                    break;
                }
            }

            number = found;
            length = current - start;
            // Once the scan has passed end there is no next run, so next gets a looked-up value.
            // The caller uses the returned boolean, not next, to stop.
            if (current > end)
            {
                next = QueueHelper.SearchFile(1645536);
                return (QueueHelper.SearchFile(1645540) != 0);
            }
            next = current;
            return (QueueHelper.SearchFile(1645544) != 0);
        }

        /// <summary>
        /// Sets each run's two boundary types from the larger of its own key level and its
        /// neighbour's, using manager.OpenOutline in place of a missing neighbour at either end.
        /// For example, with a base of 0 and runs keyed 1 then 2, the first run compares max(0,1)=1
        /// for its start and max(2,1)=2 for its end. The second run compares max(1,2)=2 and
        /// max(0,2)=2.
        /// </summary>
        private static void LoadConnection(AssistantManager manager)
        {
            int previous, next, highest;
            LineProvider line = manager.DisableOutline;
            if (line != null)
            {
                previous = manager.OpenOutline;
                for (; line != null; line = line.IncreaseXmlFile)
                {
                    if (line.IncreaseXmlFile == null)
                    {
                        next = manager.OpenOutline;
                    }
                    else
                    {
                        next = line.IncreaseXmlFile.FormatTextFile;
                    }
                    highest = previous > line.FormatTextFile ? previous : line.FormatTextFile;
                    // Only the remainder of the larger level modulo a looked-up divisor picks the
                    // type. Levels with equal remainders get the same boundary type.
                    line.DisableOutline = (DirectoryManager)(highest % QueueHelper.SearchFile(1645548) == QueueHelper.SearchFile(1645552) ? QueueHelper.SearchFile(1645560) : QueueHelper.SearchFile(1645556));
                    highest = next > line.FormatTextFile ? next : line.FormatTextFile;
                    line.SortEmulator = (DirectoryManager)(highest % QueueHelper.SearchFile(1645564) == QueueHelper.SearchFile(1645568) ? QueueHelper.SearchFile(1645576) : QueueHelper.SearchFile(1645572));
                    // previous carries this run's key forward, so the next run compares against
                    // its actual predecessor.
                    previous = line.FormatTextFile;
                }
            }
        }

        /// <summary>
        /// Gives each collection the start type of its first run and the end type of its last run.
        /// When the last run's Right_Info.ExitProject is set, the end type is worked out again from
        /// the larger of manager.OpenOutline and the collection's AttachView level. ToggleBitmap
        /// and IncreaseXmlFile are dereferenced without checks, so every collection must already
        /// hold at least one run.
        /// </summary>
        private static void OpenStream(AssistantManager manager)
        {
            int number, highest;
            for (FunctionCollection collection = manager.PublishReference; collection != null; collection = collection.LoadOutline)
            {
                collection.ExitProject = collection.ToggleBitmap.RebuildToolbar.DisableOutline;
                collection.CheckBookmark = collection.IncreaseXmlFile.RebuildToolbar.SortEmulator;
                if (collection.IncreaseXmlFile.RebuildToolbar.Right_Info.ExitProject)
                {
                    number = manager.OpenOutline;
                    highest = number > collection.AttachView ? number : collection.AttachView;
                    collection.CheckBookmark = (DirectoryManager)(highest % QueueHelper.SearchFile(1645580) == QueueHelper.SearchFile(1645584) ? QueueHelper.SearchFile(1645592) : QueueHelper.SearchFile(1645588));
                }
            }
        }

        /// <summary>
        /// Thin factory, kept separate so that DisableOutline has one place where a run is built
        /// from its range, key and length.
        /// </summary>
        private static LineProvider GenerateView(int count, DialogOptions[] items, int start, int end, int number, int offset)
        {
            LineProvider segments = new LineProvider(count, items, start, end, number, offset);
            return (segments);
        }

        /// <summary>
        /// If the type is one of the first three values, the looked-up boolean decides. Otherwise
        /// the test is whether it equals the fourth. PublishReference and RegisterConfig both defer
        /// to this test.
        /// </summary>
        private static bool AllocateTemplate(DirectoryManager type)
        {
            return ((int)type == QueueHelper.SearchFile(1645596) || (int)type == QueueHelper.SearchFile(1645600) || (int)type == QueueHelper.SearchFile(1645604))
                ? QueueHelper.SearchFile(1645612) != 0
                : (int)type == QueueHelper.SearchFile(1645608);
        }

        /// <summary>
        /// Returns the type of the first entry in the run's ListActivity to ExitProject range whose
        /// OpenOutline passes the test. If no entry passes, it returns a looked-up default type.
        /// </summary>
        internal static DirectoryManager ReplaceFunction(LineProvider line)
        {
            for (int current = line.ListActivity; (current > line.ExitProject ? 1 : 0) == QueueHelper.SearchFile(1645628); current += QueueHelper.SearchFile(1645624))
            {
                if ((line.OpenNetwork[current].OpenOutline == QueueHelper.SearchFile(1645616) ? 1 : 0) == QueueHelper.SearchFile(1645620))
                {
                    return line.OpenNetwork[current].OpenNetwork;
                }
            }
            return (DirectoryManager)QueueHelper.SearchFile(1645632);
        }

        /// <summary>
        /// Derives the next level from number, adding one of two looked-up steps chosen by number
        /// modulo a looked-up divisor. A result above manager.SaveComponent is replaced by a
        /// sentinel. That sentinel is what the level passes check to reject an opening.
        /// </summary>
        private static int AttachProcess(AssistantManager manager, int number)
        {
            int next;
            if (number % QueueHelper.SearchFile(1645636) == QueueHelper.SearchFile(1645640))
            {
                next = number + QueueHelper.SearchFile(1645644);
            }
            else
            {
                next = number + QueueHelper.SearchFile(1645648);
            }
            return next > manager.SaveComponent ? QueueHelper.SearchFile(1645652) : next;
        }

        /// <summary>
        /// Same derivation as AttachProcess with its own steps and divisor. Its ceiling is
        /// manager.SaveComponent minus a looked-up amount, so the two can disagree on whether a
        /// level fits.
        /// </summary>
        private static int JoinEmulator(AssistantManager manager, int number)
        {
            int next;
            if (number % QueueHelper.SearchFile(1645656) == QueueHelper.SearchFile(1645660))
            {
                next = number + QueueHelper.SearchFile(1645664);
            }
            else
            {
                next = number + QueueHelper.SearchFile(1645668);
            }
            return next > manager.SaveComponent - QueueHelper.SearchFile(1645672) ? QueueHelper.SearchFile(1645676) : next;
        }

        /// <summary>
        /// Classifies the span from start up to, but not including, end by the first deciding type.
        /// One type gives one result and two others give another. Nested bracketed spans are
        /// skipped whole using LoadOutline, and an unmatched opener gives its own result. Reaching
        /// end gives the fallback. OpenNetwork case 13 uses the answer to choose its level
        /// function.
        /// </summary>
        private static int NavigateTextFile(DialogOptions[] items, int start, int end)
        {
            DirectoryManager type;
            int current = start;
            while (current < end)
            {
                type = items[current].OpenNetwork;
                if ((int)type == QueueHelper.SearchFile(1645680))
                {
                    return (QueueHelper.SearchFile(1645684));
                }
                if ((int)type == QueueHelper.SearchFile(1645688) ? QueueHelper.SearchFile(1645696) != 0 : (int)type == QueueHelper.SearchFile(1645692))
                {
                    return (QueueHelper.SearchFile(1645700));
                }
                if (items[current].ExitProject)
                {
                    int close;
                    bool ret = LoadOutline(current, items, out close);
                    if (ret)
                    {
                        current = close + QueueHelper.SearchFile(1645704);
                        continue;
                    }
                    return (QueueHelper.SearchFile(1645708));
                }
                current += QueueHelper.SearchFile(1645712);
            }
            return (QueueHelper.SearchFile(1645716));
        }

        /// <summary>
        /// Gives each run its own array of its entries, indexed from zero. Entry ListActivity of
        /// OpenNetwork goes to position 0. Each run's ResolvePane must be at least as large as its
        /// range, or the copy writes past the new array.
        /// </summary>
        private static int AllocateView(LineProvider line)
        {
            if (line == null)
                return (QueueHelper.SearchFile(1645720));

            for (; line != null; line = line.IncreaseXmlFile)
            {
                line.PublishReference = new DialogOptions[line.ResolvePane];
                for (int current = line.ListActivity; (current > line.ExitProject ? 1 : 0) == QueueHelper.SearchFile(1645728); current += QueueHelper.SearchFile(1645724))
                {
                    line.PublishReference[current - line.ListActivity] = line.OpenNetwork[current];
                }
            }
            return (QueueHelper.SearchFile(1645732));
        }

        /// <summary>
        /// Resets levels around entries whose ListActivity type matches. Each such entry, and the
        /// qualifying entries just before it, take manager.OpenOutline. At the last entry, the
        /// trailing qualifying entries take it too. The decisions read ListActivity rather than
        /// OpenNetwork, and no method in this class writes ListActivity, so the types rewritten by
        /// earlier passes do not affect them.
        /// </summary>
        private static int RegisterConfig(AssistantManager manager)
        {
            manager.ExitProject = QueueHelper.SearchFile(1645736);
            DialogOptions[] items = manager.FormatTextFile;
            int current = QueueHelper.SearchFile(1645740);
            int prev;
            int total = manager.JoinStub;

            while (current < total)
            {
                if ((int)items[current].ListActivity == QueueHelper.SearchFile(1645744) ? QueueHelper.SearchFile(1645752) != 0 : (int)items[current].ListActivity == QueueHelper.SearchFile(1645748))
                {
                    // Only an entry whose level differs is rewritten, so the change marker rises
                    // only on a real change.
                    if ((items[current].OpenOutline == manager.OpenOutline ? 1 : 0) == QueueHelper.SearchFile(1645756))
                    {
                        items[current].OpenOutline = manager.OpenOutline;
                        manager.ExitProject = QueueHelper.SearchFile(1645760);
                    }
                    if (current > QueueHelper.SearchFile(1645764))
                    {
                        prev = current - QueueHelper.SearchFile(1645768);
                        // The backward walk passes over entries whose JoinStub equals a looked-up
                        // value and resets qualifying types. It stops at the first entry that is
                        // neither, so only the run directly before the matched entry is touched.
                        while ((prev < QueueHelper.SearchFile(1645784) ? 1 : 0) == QueueHelper.SearchFile(1645788))
                        {
                            if ((int)items[prev].ListActivity == QueueHelper.SearchFile(1645772))
                            {
                                items[prev].OpenOutline = manager.OpenOutline;
                            }
                            else if (AllocateTemplate(items[prev].ListActivity))
                            {
                                items[prev].OpenOutline = manager.OpenOutline;
                            }
                            else if (items[prev].JoinStub != QueueHelper.SearchFile(1645776))
                            {
                                break;
                            }
                            prev -= QueueHelper.SearchFile(1645780);
                        }
                    }
                }
                // The tail walk starts at the last counted entry itself. It stops at the first
                // entry that neither qualifies nor has the looked-up OpenOutline.
                if (current == total - QueueHelper.SearchFile(1645792))
                {
                    prev = current;
                    while ((prev < QueueHelper.SearchFile(1645816) ? 1 : 0) == QueueHelper.SearchFile(1645820))
                    {
                        if ((int)items[prev].ListActivity == QueueHelper.SearchFile(1645796))
                        {
                            items[prev].OpenOutline = manager.OpenOutline;
                            manager.ExitProject = QueueHelper.SearchFile(1645800);
                        }
                        else if (AllocateTemplate(items[prev].ListActivity))
                        {
                            items[prev].OpenOutline = manager.OpenOutline;
                            manager.ExitProject = QueueHelper.SearchFile(1645804);
                        }
                        else if (items[prev].OpenOutline != QueueHelper.SearchFile(1645808))
                        {
                            break;
                        }
                        prev -= QueueHelper.SearchFile(1645812);
                    }
                }
                current += QueueHelper.SearchFile(1645824);
            }
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1645828);
            return (QueueHelper.SearchFile(1645832));
        }

        /// <summary>
        /// Reverses the FormatTextFile values of the entries from first to last. The first loop
        /// writes each value into the DisableOutline of its mirror position, while current and
        /// other move in opposite directions. The second loop copies them back into FormatTextFile.
        /// The two passes are needed because a single in-place pass would overwrite values before
        /// their mirrors read them. The DisableOutline fields in the range are overwritten as
        /// scratch.
        /// </summary>
        private static void ExitTemplate(AssistantManager manager, int first, int last)
        {
            for (int current = first, other = last; (current > last ? 1 : 0) == QueueHelper.SearchFile(1645844); current += QueueHelper.SearchFile(1645836), other -= QueueHelper.SearchFile(1645840))
            {
                manager.FormatTextFile[current].DisableOutline = manager.FormatTextFile[other].FormatTextFile;
            }
            for (int current = first; (current > last ? 1 : 0) == QueueHelper.SearchFile(1645852); current += QueueHelper.SearchFile(1645848))
            {
                manager.FormatTextFile[current].FormatTextFile = manager.FormatTextFile[current].DisableOutline;
            }
        }

        /// <summary>
        /// Reorders FormatTextFile values by level. The first scan finds the highest level (sge)
        /// and a lowest level (sle) among entries passing the filter, and returns early depending
        /// on foundBookmark. Then for each level k from sge toward sle it finds maximal stretches
        /// of entries at level k or above, with special-value entries extending a stretch already
        /// open. It reverses each stretch that took at least two start-or-extend positions, using
        /// ExitTemplate.
        /// </summary>
        private static int EditMenu(AssistantManager manager)
        {
            manager.ExitProject = QueueHelper.SearchFile(1645856);
            int unknownOrder;
            int k;
            bool unknownNum, differentOrder;
            int i, j;

            DialogOptions[] infoList = manager.FormatTextFile;
            int kwp = QueueHelper.SearchFile(1645860), kwlen = manager.JoinStub, sge = QueueHelper.SearchFile(1645864), sle = QueueHelper.SearchFile(1645868);
            bool foundBookmark = QueueHelper.SearchFile(1645872) != 0;

            while (kwp < kwlen)
            {
                if ((infoList[kwp].OpenOutline == QueueHelper.SearchFile(1645876) ? 1 : 0) == QueueHelper.SearchFile(1645880))
                {
                    foundBookmark = QueueHelper.SearchFile(1645884) != 0;

                    // sge keeps the largest level seen. sle takes a level only when its remainder
                    // modulo a looked-up divisor passes the test and it is below the current
                    // minimum.
                    if (infoList[kwp].OpenOutline > sge) sge = infoList[kwp].OpenOutline;

                    if (infoList[kwp].OpenOutline % QueueHelper.SearchFile(1645888) != QueueHelper.SearchFile(1645892) ? QueueHelper.SearchFile(1645896) != 0 : infoList[kwp].OpenOutline < sle)
                        sle = infoList[kwp].OpenOutline;
                }
                kwp += QueueHelper.SearchFile(1645900);
            }

            // foundBookmark starts at one looked-up value and is switched whenever an entry passes
            // the filter. When it ends the scan true, the stage is recorded and nothing is
            // reordered.
            if (foundBookmark)
            {
                manager.AttachView = (DriveStream)QueueHelper.SearchFile(1645904);
                return (QueueHelper.SearchFile(1645908));
            }

            // Higher levels are reversed first. For each k, reversing every stretch at k or above
            // nests the reversals, so entries at the highest level are flipped the most times.
            for (k = sge; (k < sle ? 1 : 0) == QueueHelper.SearchFile(1645992); k -= QueueHelper.SearchFile(1645988))
            {
                unknownOrder = QueueHelper.SearchFile(1645912);
                infoList = manager.FormatTextFile;
                kwp = QueueHelper.SearchFile(1645916);

                unknownNum = QueueHelper.SearchFile(1645920) != 0;
                differentOrder = QueueHelper.SearchFile(1645924) != 0;

                i = QueueHelper.SearchFile(1645928);
                j = QueueHelper.SearchFile(1645932);
                while (unknownOrder < manager.JoinStub)
                {
                    // An entry at level k or above either opens a stretch at i or, once one is
                    // open, extends its end j and notes through differentOrder that the stretch
                    // has more than one position.
                    if ((infoList[kwp].OpenOutline < k ? 1 : 0) == QueueHelper.SearchFile(1645936))
                    {
                        if ((unknownNum ? 1 : 0) == QueueHelper.SearchFile(1645940))
                        {
                            unknownNum = QueueHelper.SearchFile(1645944) != 0;
                            i = unknownOrder;
                        }
                        else
                        {
                            differentOrder = QueueHelper.SearchFile(1645948) != 0;
                            j = unknownOrder;
                        }
                    }
                    else if (infoList[kwp].OpenOutline == QueueHelper.SearchFile(1645952))
                    {
                        if (unknownNum)
                            j = unknownOrder;
                    }
                    else
                    {
                        // Any lower-level entry closes the stretch. It is reversed only when j is
                        // past i and differentOrder was set, and i and j are then reset for the
                        // next stretch.
                        unknownNum = QueueHelper.SearchFile(1645956) != 0;
                        if (j > i && differentOrder)
                        {
                            ExitTemplate(manager, i, j);
                            manager.ExitProject = QueueHelper.SearchFile(1645960);
                        }

                        i = QueueHelper.SearchFile(1645964);
                        j = QueueHelper.SearchFile(1645968);
                    }
                    unknownOrder += QueueHelper.SearchFile(1645972);
                    kwp += QueueHelper.SearchFile(1645976);
                }
                // A stretch still open when the entries run out is closed here under the same
                // rule. Without this, a stretch reaching the final entry would never be reversed.
                if ((!unknownNum ? QueueHelper.SearchFile(1645980) != 0 : j > i) && differentOrder)
                {
                    ExitTemplate(manager, i, j);
                    manager.ExitProject = QueueHelper.SearchFile(1645984);
                }
            }

            // The stage marker is recorded only after every level from sge down to sle has been
            // handled.
            manager.AttachView = (DriveStream)QueueHelper.SearchFile(1645996);
            return (QueueHelper.SearchFile(1646000));
        }
    }
}
