/*
 * Builds three fixed lookup tables when the class is first used. Each table is an array of
 * ServerAttribute entries, and each entry pairs an int with an array of TemplateStack entries.
 * Each TemplateStack pairs an int array with an int. The static constructor fills each table in
 * two steps: AddCategory places a category in a table slot and returns that category's empty
 * template array, and the AddTemplate calls after it fill slots of that array. Every size, slot
 * and value comes from QueueHelper.SearchFile. Each finished table is then stored in keywordsID,
 * windowAvailable or firstCategory.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Holds the three static tables and the helpers that build them. All of the data is created
    /// once, in the static constructor.
    /// </summary>
    internal class ConfigStack
    {
        /// <summary>
        /// An int array paired with one int. Both are set only by the constructor and are exposed
        /// through read-only properties.
        /// </summary>
        internal class TemplateStack
        {
            /// <summary>
            /// The same array instance AddTemplate allocated. Any element change made through
            /// SearchFile is seen by every holder of this TemplateStack.
            /// </summary>
            private int[] keywordsID;

            private int windowAvailable;

            /// <summary>
            /// Stores both arguments as given. The array is neither copied nor checked for null.
            /// </summary>
            internal TemplateStack(int[] keywordsID, int windowAvailable)
            {
                this.keywordsID = keywordsID;
                this.windowAvailable = windowAvailable;
            }

            /// <summary>
            /// Returns the stored array itself rather than a copy.
            /// </summary>
            internal int[] SearchFile
            {
                get { return keywordsID; }
            }

            /// <summary>
            /// Returns the int passed as the last argument of AddTemplate.
            /// </summary>
            internal int RebuildToolbar
            {
                get { return windowAvailable; }
            }
        }

        /// <summary>
        /// A category: an int paired with its array of TemplateStack entries.
        /// </summary>
        internal class ServerAttribute
        {
            private int keywordsID;

            /// <summary>
            /// AddCategory passes this array in while it is still empty and fills it afterwards
            /// through its own reference. Slots that no AddTemplate call targets stay null.
            /// </summary>
            private TemplateStack[] windowAvailable;

            /// <summary>
            /// Stores the array reference without copying it. That is why AddTemplate calls made
            /// after construction still show up through RebuildToolbar.
            /// </summary>
            internal ServerAttribute(int keywordsID, TemplateStack[] windowAvailable)
            {
                this.keywordsID = keywordsID;
                this.windowAvailable = windowAvailable;
            }

            internal int SearchFile
            {
                get { return keywordsID; }
            }

            /// <summary>
            /// Returns the shared template array. Its filled slots match the AddTemplate calls that
            /// followed the AddCategory call that created this category.
            /// </summary>
            internal TemplateStack[] RebuildToolbar
            {
                get { return windowAvailable; }
            }
        }

        /// <summary>
        /// The first table, assigned by the static constructor once every category and template in
        /// it has been added. Slots that no AddCategory call targets hold null.
        /// </summary>
        internal static ServerAttribute[] keywordsID;

        /// <summary>
        /// The second table, built the same way and assigned after the first one.
        /// </summary>
        internal static ServerAttribute[] windowAvailable;

        /// <summary>
        /// The third table, assigned last. Its templates come from the overload that sets two
        /// elements of each int array.
        /// </summary>
        internal static ServerAttribute[] firstCategory;

        /// <summary>
        /// Runs once, before the first access to any static member of ConfigStack. If an index or
        /// size from SearchFile is out of range, the exception surfaces as
        /// TypeInitializationException, and ConfigStack stays unusable for the rest of the process.
        /// </summary>
        static ConfigStack()
        {
            // The table length comes from SearchFile. Every slot passed to AddCategory below must
            // be within 0 to length minus 1, or the assignment throws IndexOutOfRangeException.
            ServerAttribute[] categories = new ServerAttribute[QueueHelper.SearchFile(1524937)];
            // Holds the template array of the most recent category. AddTemplate calls write into
            // whatever this currently refers to, so each group of them must stay directly after
            // its own AddCategory call.
            TemplateStack[] templates;

            // Arguments, in order: target table, slot in the table, the category's int, and the
            // number of templates. The returned array is empty until the next lines fill it.
            templates = AddCategory(categories, QueueHelper.SearchFile(1524941), QueueHelper.SearchFile(1524945), QueueHelper.SearchFile(1524949));
            // The five-int overload takes slot, array length, index, value and the TemplateStack
            // int. For example, slot 0, length 3, index 1, value 7 and 2 would store a
            // TemplateStack at templates[0] with array {0, 7, 0} and RebuildToolbar 2.
            AddTemplate(templates, QueueHelper.SearchFile(1524953), QueueHelper.SearchFile(1524957), QueueHelper.SearchFile(1524961), QueueHelper.SearchFile(1524965), QueueHelper.SearchFile(1524969));
            AddTemplate(templates, QueueHelper.SearchFile(1524973), QueueHelper.SearchFile(1524977), QueueHelper.SearchFile(1524981), QueueHelper.SearchFile(1524985), QueueHelper.SearchFile(1524989));
            AddTemplate(templates, QueueHelper.SearchFile(1524993), QueueHelper.SearchFile(1524997), QueueHelper.SearchFile(1525001), QueueHelper.SearchFile(1525005), QueueHelper.SearchFile(1525009));
            AddTemplate(templates, QueueHelper.SearchFile(1525013), QueueHelper.SearchFile(1525017), QueueHelper.SearchFile(1525021), QueueHelper.SearchFile(1525025), QueueHelper.SearchFile(1525029));
            AddTemplate(templates, QueueHelper.SearchFile(1525033), QueueHelper.SearchFile(1525037), QueueHelper.SearchFile(1525041), QueueHelper.SearchFile(1525045), QueueHelper.SearchFile(1525049));

            // Reassigning the local does not affect the previous category. That category keeps its
            // own reference to the array that was just filled.
            templates = AddCategory(categories, QueueHelper.SearchFile(1525053), QueueHelper.SearchFile(1525057), QueueHelper.SearchFile(1525061));
            AddTemplate(templates, QueueHelper.SearchFile(1525065), QueueHelper.SearchFile(1525069), QueueHelper.SearchFile(1525073), QueueHelper.SearchFile(1525077), QueueHelper.SearchFile(1525081));
            AddTemplate(templates, QueueHelper.SearchFile(1525085), QueueHelper.SearchFile(1525089), QueueHelper.SearchFile(1525093), QueueHelper.SearchFile(1525097), QueueHelper.SearchFile(1525101));
            AddTemplate(templates, QueueHelper.SearchFile(1525105), QueueHelper.SearchFile(1525109), QueueHelper.SearchFile(1525113), QueueHelper.SearchFile(1525117), QueueHelper.SearchFile(1525121));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525125), QueueHelper.SearchFile(1525129), QueueHelper.SearchFile(1525133));
            AddTemplate(templates, QueueHelper.SearchFile(1525137), QueueHelper.SearchFile(1525141), QueueHelper.SearchFile(1525145), QueueHelper.SearchFile(1525149), QueueHelper.SearchFile(1525153));
            AddTemplate(templates, QueueHelper.SearchFile(1525157), QueueHelper.SearchFile(1525161), QueueHelper.SearchFile(1525165), QueueHelper.SearchFile(1525169), QueueHelper.SearchFile(1525173));
            AddTemplate(templates, QueueHelper.SearchFile(1525177), QueueHelper.SearchFile(1525181), QueueHelper.SearchFile(1525185), QueueHelper.SearchFile(1525189), QueueHelper.SearchFile(1525193));
            AddTemplate(templates, QueueHelper.SearchFile(1525197), QueueHelper.SearchFile(1525201), QueueHelper.SearchFile(1525205), QueueHelper.SearchFile(1525209), QueueHelper.SearchFile(1525213));
            AddTemplate(templates, QueueHelper.SearchFile(1525217), QueueHelper.SearchFile(1525221), QueueHelper.SearchFile(1525225), QueueHelper.SearchFile(1525229), QueueHelper.SearchFile(1525233));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525237), QueueHelper.SearchFile(1525241), QueueHelper.SearchFile(1525245));
            AddTemplate(templates, QueueHelper.SearchFile(1525249), QueueHelper.SearchFile(1525253), QueueHelper.SearchFile(1525257), QueueHelper.SearchFile(1525261), QueueHelper.SearchFile(1525265));
            AddTemplate(templates, QueueHelper.SearchFile(1525269), QueueHelper.SearchFile(1525273), QueueHelper.SearchFile(1525277), QueueHelper.SearchFile(1525281), QueueHelper.SearchFile(1525285));
            AddTemplate(templates, QueueHelper.SearchFile(1525289), QueueHelper.SearchFile(1525293), QueueHelper.SearchFile(1525297), QueueHelper.SearchFile(1525301), QueueHelper.SearchFile(1525305));

            // A category whose template array is filled by a single call. If the count from
            // SearchFile is larger than one, the remaining slots stay null.
            templates = AddCategory(categories, QueueHelper.SearchFile(1525309), QueueHelper.SearchFile(1525313), QueueHelper.SearchFile(1525317));
            AddTemplate(templates, QueueHelper.SearchFile(1525321), QueueHelper.SearchFile(1525325), QueueHelper.SearchFile(1525329), QueueHelper.SearchFile(1525333), QueueHelper.SearchFile(1525337));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525341), QueueHelper.SearchFile(1525345), QueueHelper.SearchFile(1525349));
            AddTemplate(templates, QueueHelper.SearchFile(1525353), QueueHelper.SearchFile(1525357), QueueHelper.SearchFile(1525361), QueueHelper.SearchFile(1525365), QueueHelper.SearchFile(1525369));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525373), QueueHelper.SearchFile(1525377), QueueHelper.SearchFile(1525381));
            AddTemplate(templates, QueueHelper.SearchFile(1525385), QueueHelper.SearchFile(1525389), QueueHelper.SearchFile(1525393), QueueHelper.SearchFile(1525397), QueueHelper.SearchFile(1525401));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525405), QueueHelper.SearchFile(1525409), QueueHelper.SearchFile(1525413));
            AddTemplate(templates, QueueHelper.SearchFile(1525417), QueueHelper.SearchFile(1525421), QueueHelper.SearchFile(1525425), QueueHelper.SearchFile(1525429), QueueHelper.SearchFile(1525433));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525437), QueueHelper.SearchFile(1525441), QueueHelper.SearchFile(1525445));
            AddTemplate(templates, QueueHelper.SearchFile(1525449), QueueHelper.SearchFile(1525453), QueueHelper.SearchFile(1525457), QueueHelper.SearchFile(1525461), QueueHelper.SearchFile(1525465));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525469), QueueHelper.SearchFile(1525473), QueueHelper.SearchFile(1525477));
            AddTemplate(templates, QueueHelper.SearchFile(1525481), QueueHelper.SearchFile(1525485), QueueHelper.SearchFile(1525489), QueueHelper.SearchFile(1525493), QueueHelper.SearchFile(1525497));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525501), QueueHelper.SearchFile(1525505), QueueHelper.SearchFile(1525509));
            AddTemplate(templates, QueueHelper.SearchFile(1525513), QueueHelper.SearchFile(1525517), QueueHelper.SearchFile(1525521), QueueHelper.SearchFile(1525525), QueueHelper.SearchFile(1525529));

            // The template count for this category must exceed every slot passed in the
            // AddTemplate calls that follow, or one of them throws IndexOutOfRangeException.
            templates = AddCategory(categories, QueueHelper.SearchFile(1525533), QueueHelper.SearchFile(1525537), QueueHelper.SearchFile(1525541));
            AddTemplate(templates, QueueHelper.SearchFile(1525545), QueueHelper.SearchFile(1525549), QueueHelper.SearchFile(1525553), QueueHelper.SearchFile(1525557), QueueHelper.SearchFile(1525561));
            AddTemplate(templates, QueueHelper.SearchFile(1525565), QueueHelper.SearchFile(1525569), QueueHelper.SearchFile(1525573), QueueHelper.SearchFile(1525577), QueueHelper.SearchFile(1525581));
            AddTemplate(templates, QueueHelper.SearchFile(1525585), QueueHelper.SearchFile(1525589), QueueHelper.SearchFile(1525593), QueueHelper.SearchFile(1525597), QueueHelper.SearchFile(1525601));
            AddTemplate(templates, QueueHelper.SearchFile(1525605), QueueHelper.SearchFile(1525609), QueueHelper.SearchFile(1525613), QueueHelper.SearchFile(1525617), QueueHelper.SearchFile(1525621));
            AddTemplate(templates, QueueHelper.SearchFile(1525625), QueueHelper.SearchFile(1525629), QueueHelper.SearchFile(1525633), QueueHelper.SearchFile(1525637), QueueHelper.SearchFile(1525641));
            AddTemplate(templates, QueueHelper.SearchFile(1525645), QueueHelper.SearchFile(1525649), QueueHelper.SearchFile(1525653), QueueHelper.SearchFile(1525657), QueueHelper.SearchFile(1525661));
            AddTemplate(templates, QueueHelper.SearchFile(1525665), QueueHelper.SearchFile(1525669), QueueHelper.SearchFile(1525673), QueueHelper.SearchFile(1525677), QueueHelper.SearchFile(1525681));
            AddTemplate(templates, QueueHelper.SearchFile(1525685), QueueHelper.SearchFile(1525689), QueueHelper.SearchFile(1525693), QueueHelper.SearchFile(1525697), QueueHelper.SearchFile(1525701));
            AddTemplate(templates, QueueHelper.SearchFile(1525705), QueueHelper.SearchFile(1525709), QueueHelper.SearchFile(1525713), QueueHelper.SearchFile(1525717), QueueHelper.SearchFile(1525721));
            AddTemplate(templates, QueueHelper.SearchFile(1525725), QueueHelper.SearchFile(1525729), QueueHelper.SearchFile(1525733), QueueHelper.SearchFile(1525737), QueueHelper.SearchFile(1525741));
            AddTemplate(templates, QueueHelper.SearchFile(1525745), QueueHelper.SearchFile(1525749), QueueHelper.SearchFile(1525753), QueueHelper.SearchFile(1525757), QueueHelper.SearchFile(1525761));
            AddTemplate(templates, QueueHelper.SearchFile(1525765), QueueHelper.SearchFile(1525769), QueueHelper.SearchFile(1525773), QueueHelper.SearchFile(1525777), QueueHelper.SearchFile(1525781));
            AddTemplate(templates, QueueHelper.SearchFile(1525785), QueueHelper.SearchFile(1525789), QueueHelper.SearchFile(1525793), QueueHelper.SearchFile(1525797), QueueHelper.SearchFile(1525801));
            AddTemplate(templates, QueueHelper.SearchFile(1525805), QueueHelper.SearchFile(1525809), QueueHelper.SearchFile(1525813), QueueHelper.SearchFile(1525817), QueueHelper.SearchFile(1525821));

            // Starts a new group. Calls from here on fill this category's array, not the array of
            // the long group above.
            templates = AddCategory(categories, QueueHelper.SearchFile(1525825), QueueHelper.SearchFile(1525829), QueueHelper.SearchFile(1525833));
            AddTemplate(templates, QueueHelper.SearchFile(1525837), QueueHelper.SearchFile(1525841), QueueHelper.SearchFile(1525845), QueueHelper.SearchFile(1525849), QueueHelper.SearchFile(1525853));
            AddTemplate(templates, QueueHelper.SearchFile(1525857), QueueHelper.SearchFile(1525861), QueueHelper.SearchFile(1525865), QueueHelper.SearchFile(1525869), QueueHelper.SearchFile(1525873));
            AddTemplate(templates, QueueHelper.SearchFile(1525877), QueueHelper.SearchFile(1525881), QueueHelper.SearchFile(1525885), QueueHelper.SearchFile(1525889), QueueHelper.SearchFile(1525893));
            AddTemplate(templates, QueueHelper.SearchFile(1525897), QueueHelper.SearchFile(1525901), QueueHelper.SearchFile(1525905), QueueHelper.SearchFile(1525909), QueueHelper.SearchFile(1525913));
            AddTemplate(templates, QueueHelper.SearchFile(1525917), QueueHelper.SearchFile(1525921), QueueHelper.SearchFile(1525925), QueueHelper.SearchFile(1525929), QueueHelper.SearchFile(1525933));

            templates = AddCategory(categories, QueueHelper.SearchFile(1525937), QueueHelper.SearchFile(1525941), QueueHelper.SearchFile(1525945));
            AddTemplate(templates, QueueHelper.SearchFile(1525949), QueueHelper.SearchFile(1525953), QueueHelper.SearchFile(1525957), QueueHelper.SearchFile(1525961), QueueHelper.SearchFile(1525965));
            AddTemplate(templates, QueueHelper.SearchFile(1525969), QueueHelper.SearchFile(1525973), QueueHelper.SearchFile(1525977), QueueHelper.SearchFile(1525981), QueueHelper.SearchFile(1525985));
            AddTemplate(templates, QueueHelper.SearchFile(1525989), QueueHelper.SearchFile(1525993), QueueHelper.SearchFile(1525997), QueueHelper.SearchFile(1526001), QueueHelper.SearchFile(1526005));
            AddTemplate(templates, QueueHelper.SearchFile(1526009), QueueHelper.SearchFile(1526013), QueueHelper.SearchFile(1526017), QueueHelper.SearchFile(1526021), QueueHelper.SearchFile(1526025));

            templates = AddCategory(categories, QueueHelper.SearchFile(1526029), QueueHelper.SearchFile(1526033), QueueHelper.SearchFile(1526037));
            AddTemplate(templates, QueueHelper.SearchFile(1526041), QueueHelper.SearchFile(1526045), QueueHelper.SearchFile(1526049), QueueHelper.SearchFile(1526053), QueueHelper.SearchFile(1526057));
            AddTemplate(templates, QueueHelper.SearchFile(1526061), QueueHelper.SearchFile(1526065), QueueHelper.SearchFile(1526069), QueueHelper.SearchFile(1526073), QueueHelper.SearchFile(1526077));
            AddTemplate(templates, QueueHelper.SearchFile(1526081), QueueHelper.SearchFile(1526085), QueueHelper.SearchFile(1526089), QueueHelper.SearchFile(1526093), QueueHelper.SearchFile(1526097));
            AddTemplate(templates, QueueHelper.SearchFile(1526101), QueueHelper.SearchFile(1526105), QueueHelper.SearchFile(1526109), QueueHelper.SearchFile(1526113), QueueHelper.SearchFile(1526117));

            templates = AddCategory(categories, QueueHelper.SearchFile(1526121), QueueHelper.SearchFile(1526125), QueueHelper.SearchFile(1526129));
            AddTemplate(templates, QueueHelper.SearchFile(1526133), QueueHelper.SearchFile(1526137), QueueHelper.SearchFile(1526141), QueueHelper.SearchFile(1526145), QueueHelper.SearchFile(1526149));

            templates = AddCategory(categories, QueueHelper.SearchFile(1526153), QueueHelper.SearchFile(1526157), QueueHelper.SearchFile(1526161));
            AddTemplate(templates, QueueHelper.SearchFile(1526165), QueueHelper.SearchFile(1526169), QueueHelper.SearchFile(1526173), QueueHelper.SearchFile(1526177), QueueHelper.SearchFile(1526181));
            AddTemplate(templates, QueueHelper.SearchFile(1526185), QueueHelper.SearchFile(1526189), QueueHelper.SearchFile(1526193), QueueHelper.SearchFile(1526197), QueueHelper.SearchFile(1526201));
            AddTemplate(templates, QueueHelper.SearchFile(1526205), QueueHelper.SearchFile(1526209), QueueHelper.SearchFile(1526213), QueueHelper.SearchFile(1526217), QueueHelper.SearchFile(1526221));
            AddTemplate(templates, QueueHelper.SearchFile(1526225), QueueHelper.SearchFile(1526229), QueueHelper.SearchFile(1526233), QueueHelper.SearchFile(1526237), QueueHelper.SearchFile(1526241));

            templates = AddCategory(categories, QueueHelper.SearchFile(1526245), QueueHelper.SearchFile(1526249), QueueHelper.SearchFile(1526253));
            AddTemplate(templates, QueueHelper.SearchFile(1526257), QueueHelper.SearchFile(1526261), QueueHelper.SearchFile(1526265), QueueHelper.SearchFile(1526269), QueueHelper.SearchFile(1526273));
            AddTemplate(templates, QueueHelper.SearchFile(1526277), QueueHelper.SearchFile(1526281), QueueHelper.SearchFile(1526285), QueueHelper.SearchFile(1526289), QueueHelper.SearchFile(1526293));

            // Publishes the first table only now, so the static field never refers to a
            // half-filled array once construction has finished.
            keywordsID = categories;

            // The local now points at a new array. keywordsID still refers to the earlier array,
            // which is left unchanged.
            categories = new ServerAttribute[QueueHelper.SearchFile(1526297)];

            // The second table has a single category, and its slot must fit the length read just
            // above.
            templates = AddCategory(categories, QueueHelper.SearchFile(1526301), QueueHelper.SearchFile(1526305), QueueHelper.SearchFile(1526309));
            AddTemplate(templates, QueueHelper.SearchFile(1526313), QueueHelper.SearchFile(1526317), QueueHelper.SearchFile(1526321), QueueHelper.SearchFile(1526325), QueueHelper.SearchFile(1526329));
            AddTemplate(templates, QueueHelper.SearchFile(1526333), QueueHelper.SearchFile(1526337), QueueHelper.SearchFile(1526341), QueueHelper.SearchFile(1526345), QueueHelper.SearchFile(1526349));
            AddTemplate(templates, QueueHelper.SearchFile(1526353), QueueHelper.SearchFile(1526357), QueueHelper.SearchFile(1526361), QueueHelper.SearchFile(1526365), QueueHelper.SearchFile(1526369));
            AddTemplate(templates, QueueHelper.SearchFile(1526373), QueueHelper.SearchFile(1526377), QueueHelper.SearchFile(1526381), QueueHelper.SearchFile(1526385), QueueHelper.SearchFile(1526389));
            AddTemplate(templates, QueueHelper.SearchFile(1526393), QueueHelper.SearchFile(1526397), QueueHelper.SearchFile(1526401), QueueHelper.SearchFile(1526405), QueueHelper.SearchFile(1526409));

            // Stores the second table. The local is reused next for the third.
            windowAvailable = categories;

            // The third table's length also comes from SearchFile, and it is checked the same way
            // by AddCategory.
            categories = new ServerAttribute[QueueHelper.SearchFile(1526413)];

            templates = AddCategory(categories, QueueHelper.SearchFile(1526417), QueueHelper.SearchFile(1526421), QueueHelper.SearchFile(1526425));
            // The seven-int overload: slot, length, first index and value, second index and value,
            // then the TemplateStack int. For example, length 4, index 0 value 5, index 2 value 9
            // would give the array {5, 0, 9, 0}.
            AddTemplate(templates, QueueHelper.SearchFile(1526429), QueueHelper.SearchFile(1526433), QueueHelper.SearchFile(1526437), QueueHelper.SearchFile(1526441), QueueHelper.SearchFile(1526445), QueueHelper.SearchFile(1526449), QueueHelper.SearchFile(1526453));
            AddTemplate(templates, QueueHelper.SearchFile(1526457), QueueHelper.SearchFile(1526461), QueueHelper.SearchFile(1526465), QueueHelper.SearchFile(1526469), QueueHelper.SearchFile(1526473), QueueHelper.SearchFile(1526477), QueueHelper.SearchFile(1526481));
            AddTemplate(templates, QueueHelper.SearchFile(1526485), QueueHelper.SearchFile(1526489), QueueHelper.SearchFile(1526493), QueueHelper.SearchFile(1526497), QueueHelper.SearchFile(1526501), QueueHelper.SearchFile(1526505), QueueHelper.SearchFile(1526509));

            // Final assignment, after which all three tables are complete.
            firstCategory = categories;
        }

        /// <summary>
        /// Allocates the template array with templateCount null slots, wraps it with id in a new
        /// ServerAttribute at categories[slot], and returns the same array. A negative
        /// templateCount throws OverflowException. Reusing a slot replaces the earlier category,
        /// and the earlier category's templates can then no longer be reached from the table.
        /// </summary>
        private static TemplateStack[] AddCategory(ServerAttribute[] categories, int slot, int id, int templateCount)
        {
            // The constructor and the caller share this instance, so filling it later also fills
            // the stored category.
            TemplateStack[] templates = new TemplateStack[templateCount];
            // A slot outside the table's bounds throws here, before any template is added.
            categories[slot] = new ServerAttribute(id, templates);
            return templates;
        }

        /// <summary>
        /// Creates a zero-filled int array of the given length, sets one element, and stores a new
        /// TemplateStack at templates[slot]. Index must lie in 0 to length minus 1. With length 0,
        /// any index throws. Every element other than index stays 0.
        /// </summary>
        private static void AddTemplate(TemplateStack[] templates, int slot, int length, int index, int value, int id)
        {
            int[] keywords = new int[length];
            // The only non-zero candidate in the array. If value is 0 itself, the array stays all
            // zeros.
            keywords[index] = value;
            // An existing entry at this slot is replaced without any check.
            templates[slot] = new TemplateStack(keywords, id);
        }

        /// <summary>
        /// Same as the five-int overload, but sets two elements. Both indexes must lie within 0 to
        /// length minus 1.
        /// </summary>
        private static void AddTemplate(TemplateStack[] templates, int slot, int length, int index, int value, int secondIndex, int secondValue, int id)
        {
            int[] keywords = new int[length];
            keywords[index] = value;
            // Written after the first element, so if secondIndex equals index, secondValue
            // overwrites value. For example, index 1 value 3 and secondIndex 1 secondValue 8
            // leaves 8 at position 1.
            keywords[secondIndex] = secondValue;
            // Stores the result just as the five-int overload does. A slot outside the array's
            // bounds throws IndexOutOfRangeException.
            templates[slot] = new TemplateStack(keywords, id);
        }
    }
}
