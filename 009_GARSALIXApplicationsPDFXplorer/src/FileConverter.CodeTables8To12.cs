/*
 * Builds five lookup tables that map a char to an int, and stores each one in its own static field
 * of FileConverter. Every key and every value comes from a QueueHelper.SearchFile call with an
 * integer literal argument: the key is cast to char and the value is stored as returned. Four
 * methods each put a single pair into a fresh dictionary, and DisconnectBitmap writes 189 pairs.
 * Together the five methods use one unbroken run of SearchFile arguments from 1407158 to 1408698
 * in steps of 4, 386 calls in all, and no argument is used twice. Each method is private and
 * static, so only code inside FileConverter can run it, and every run replaces its field's
 * dictionary instead of adding to it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    partial class FileConverter
    {
        /// <summary>
        /// Leaves linePosition holding a dictionary with one entry whose key comes from
        /// SearchFile(1407158) and whose value comes from SearchFile(1407162). Running it a second
        /// time discards the earlier table and rebuilds it from the same two calls.
        /// </summary>
        private static void EnableWindow()
        {
            // A new instance is created on every call, so code that kept a reference to the
            // previous dictionary still sees its old contents, while reads through the field see
            // only the pair written below.
            FileConverter.linePosition = new System.Collections.Generic.Dictionary<char, int>();
            // The value argument is the key argument plus 4: 1407158 yields the char key and
            // 1407162 yields the int value. If SearchFile returns a number below zero or above
            // 65535, the char cast keeps only its low 16 bits in an unchecked context. In a
            // checked context it throws OverflowException instead.
            FileConverter.linePosition[(char)QueueHelper.SearchFile(1407158)] = QueueHelper.SearchFile(1407162);
        }

        /// <summary>
        /// Same shape as EnableWindow, but for managerCache, using the next two arguments in the
        /// run, 1407166 and 1407170. The key argument 1407166 is 8 above EnableWindow's key
        /// argument 1407158.
        /// </summary>
        private static void SearchLine()
        {
            // The field is assigned before the pair is written. If SearchFile throws on the next
            // line, managerCache is left holding this new, empty dictionary rather than the one it
            // had before the call.
            FileConverter.managerCache = new System.Collections.Generic.Dictionary<char, int>();
            // This uses the indexer setter rather than Add, so a repeated key overwrites instead
            // of throwing. With one pair that cannot happen here, but anyone who adds more pairs
            // in this style gets overwrite semantics on duplicate keys.
            FileConverter.managerCache[(char)QueueHelper.SearchFile(1407166)] = QueueHelper.SearchFile(1407170);
        }

        /// <summary>
        /// Sets activeWrapper to a one-entry table built from arguments 1407174 and 1407178,
        /// continuing the run exactly where SearchLine stopped at 1407170.
        /// </summary>
        private static void SelectResource()
        {
            FileConverter.activeWrapper = new System.Collections.Generic.Dictionary<char, int>();
            // A lookup by any char other than the one produced by SearchFile(1407174) misses. The
            // indexer getter then throws KeyNotFoundException, while TryGetValue returns false and
            // leaves the out value at zero.
            FileConverter.activeWrapper[(char)QueueHelper.SearchFile(1407174)] = QueueHelper.SearchFile(1407178);
        }

        /// <summary>
        /// Builds nextUrl from arguments 1407182 and 1407186. This is the last single-pair table;
        /// DisconnectBitmap picks up the run at 1407190.
        /// </summary>
        private static void GenerateRegistry()
        {
            FileConverter.nextUrl = new System.Collections.Generic.Dictionary<char, int>();
            // C# evaluates an indexer assignment left to right, so SearchFile(1407182) for the key
            // runs before SearchFile(1407186) for the value. That order matters only if SearchFile
            // depends on the sequence of calls.
            FileConverter.nextUrl[(char)QueueHelper.SearchFile(1407182)] = QueueHelper.SearchFile(1407186);
        }

        /// <summary>
        /// Fills activePropStore with 189 writes, one per line below. On each line the key argument
        /// is 8 above the previous line's key argument, and the value argument is 4 above its own
        /// key argument. The table ends with 189 entries only if every returned key is distinct
        /// after the char cast. Any repeat overwrites the earlier value, so the final count can be
        /// smaller, and the write furthest down the list wins for that key.
        /// </summary>
        private static void DisconnectBitmap()
        {
            // Reassigning first means the store is visible through the field, and empty, while the
            // writes below run. An exception part way through leaves it partly filled, keeping
            // every pair written before the failing line.
            FileConverter.activePropStore = new System.Collections.Generic.Dictionary<char, int>();
            // First pair: the key comes from SearchFile(1407190) and the value from
            // SearchFile(1407194). The next line's key argument is 1407190 + 8 = 1407198, and its
            // value argument is 1407198 + 4 = 1407202.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407190)] = QueueHelper.SearchFile(1407194);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407198)] = QueueHelper.SearchFile(1407202);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407206)] = QueueHelper.SearchFile(1407210);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407214)] = QueueHelper.SearchFile(1407218);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407222)] = QueueHelper.SearchFile(1407226);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407230)] = QueueHelper.SearchFile(1407234);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407238)] = QueueHelper.SearchFile(1407242);
            // To find the arguments of the nth write in this method, counting from 1, use key =
            // 1407190 + 8 × (n − 1) and value = key + 4. For n = 8: key = 1407190 + 56 = 1407246
            // and value = 1407250, as on this line.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407246)] = QueueHelper.SearchFile(1407250);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407254)] = QueueHelper.SearchFile(1407258);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407262)] = QueueHelper.SearchFile(1407266);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407270)] = QueueHelper.SearchFile(1407274);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407278)] = QueueHelper.SearchFile(1407282);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407286)] = QueueHelper.SearchFile(1407290);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407294)] = QueueHelper.SearchFile(1407298);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407302)] = QueueHelper.SearchFile(1407306);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407310)] = QueueHelper.SearchFile(1407314);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407318)] = QueueHelper.SearchFile(1407322);
            // Keys are compared with the default char equality, so two keys match only when their
            // 16-bit code units are equal. No case folding or culture rules apply, so an
            // upper-case letter and its lower-case form are separate entries.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407326)] = QueueHelper.SearchFile(1407330);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407334)] = QueueHelper.SearchFile(1407338);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407342)] = QueueHelper.SearchFile(1407346);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407350)] = QueueHelper.SearchFile(1407354);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407358)] = QueueHelper.SearchFile(1407362);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407366)] = QueueHelper.SearchFile(1407370);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407374)] = QueueHelper.SearchFile(1407378);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407382)] = QueueHelper.SearchFile(1407386);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407390)] = QueueHelper.SearchFile(1407394);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407398)] = QueueHelper.SearchFile(1407402);
            // Each line is independent of the others. Deleting one pair removes only that entry
            // and leaves every other line's arguments unchanged, because every argument is a
            // literal rather than a running counter.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407406)] = QueueHelper.SearchFile(1407410);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407414)] = QueueHelper.SearchFile(1407418);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407422)] = QueueHelper.SearchFile(1407426);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407430)] = QueueHelper.SearchFile(1407434);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407438)] = QueueHelper.SearchFile(1407442);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407446)] = QueueHelper.SearchFile(1407450);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407454)] = QueueHelper.SearchFile(1407458);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407462)] = QueueHelper.SearchFile(1407466);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407470)] = QueueHelper.SearchFile(1407474);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407478)] = QueueHelper.SearchFile(1407482);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407486)] = QueueHelper.SearchFile(1407490);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407494)] = QueueHelper.SearchFile(1407498);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407502)] = QueueHelper.SearchFile(1407506);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407510)] = QueueHelper.SearchFile(1407514);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407518)] = QueueHelper.SearchFile(1407522);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407526)] = QueueHelper.SearchFile(1407530);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407534)] = QueueHelper.SearchFile(1407538);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407542)] = QueueHelper.SearchFile(1407546);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407550)] = QueueHelper.SearchFile(1407554);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407558)] = QueueHelper.SearchFile(1407562);
            // A new pair inserted into this list needs two arguments not already taken. Copying
            // the pattern from a neighbouring line and adding 8 reuses the arguments of the line
            // that follows, which repeats that key and value.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407566)] = QueueHelper.SearchFile(1407570);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407574)] = QueueHelper.SearchFile(1407578);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407582)] = QueueHelper.SearchFile(1407586);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407590)] = QueueHelper.SearchFile(1407594);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407598)] = QueueHelper.SearchFile(1407602);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407606)] = QueueHelper.SearchFile(1407610);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407614)] = QueueHelper.SearchFile(1407618);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407622)] = QueueHelper.SearchFile(1407626);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407630)] = QueueHelper.SearchFile(1407634);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407638)] = QueueHelper.SearchFile(1407642);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407646)] = QueueHelper.SearchFile(1407650);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407654)] = QueueHelper.SearchFile(1407658);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407662)] = QueueHelper.SearchFile(1407666);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407670)] = QueueHelper.SearchFile(1407674);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407678)] = QueueHelper.SearchFile(1407682);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407686)] = QueueHelper.SearchFile(1407690);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407694)] = QueueHelper.SearchFile(1407698);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407702)] = QueueHelper.SearchFile(1407706);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407710)] = QueueHelper.SearchFile(1407714);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407718)] = QueueHelper.SearchFile(1407722);
            // Values are stored with no cast, so any int that SearchFile returns is kept
            // unchanged, negative numbers included. Only the keys are narrowed to char.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407726)] = QueueHelper.SearchFile(1407730);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407734)] = QueueHelper.SearchFile(1407738);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407742)] = QueueHelper.SearchFile(1407746);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407750)] = QueueHelper.SearchFile(1407754);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407758)] = QueueHelper.SearchFile(1407762);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407766)] = QueueHelper.SearchFile(1407770);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407774)] = QueueHelper.SearchFile(1407778);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407782)] = QueueHelper.SearchFile(1407786);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407790)] = QueueHelper.SearchFile(1407794);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407798)] = QueueHelper.SearchFile(1407802);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407806)] = QueueHelper.SearchFile(1407810);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407814)] = QueueHelper.SearchFile(1407818);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407822)] = QueueHelper.SearchFile(1407826);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407830)] = QueueHelper.SearchFile(1407834);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407838)] = QueueHelper.SearchFile(1407842);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407846)] = QueueHelper.SearchFile(1407850);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407854)] = QueueHelper.SearchFile(1407858);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407862)] = QueueHelper.SearchFile(1407866);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407870)] = QueueHelper.SearchFile(1407874);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407878)] = QueueHelper.SearchFile(1407882);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407886)] = QueueHelper.SearchFile(1407890);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407894)] = QueueHelper.SearchFile(1407898);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407902)] = QueueHelper.SearchFile(1407906);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407910)] = QueueHelper.SearchFile(1407914);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407918)] = QueueHelper.SearchFile(1407922);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407926)] = QueueHelper.SearchFile(1407930);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407934)] = QueueHelper.SearchFile(1407938);
            // Midpoint of the table: this is the 95th of 189 writes. Its key argument is 1407190 +
            // 94 × 8 = 1407942, and its value argument is 1407946.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407942)] = QueueHelper.SearchFile(1407946);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407950)] = QueueHelper.SearchFile(1407954);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407958)] = QueueHelper.SearchFile(1407962);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407966)] = QueueHelper.SearchFile(1407970);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407974)] = QueueHelper.SearchFile(1407978);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407982)] = QueueHelper.SearchFile(1407986);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407990)] = QueueHelper.SearchFile(1407994);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1407998)] = QueueHelper.SearchFile(1408002);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408006)] = QueueHelper.SearchFile(1408010);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408014)] = QueueHelper.SearchFile(1408018);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408022)] = QueueHelper.SearchFile(1408026);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408030)] = QueueHelper.SearchFile(1408034);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408038)] = QueueHelper.SearchFile(1408042);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408046)] = QueueHelper.SearchFile(1408050);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408054)] = QueueHelper.SearchFile(1408058);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408062)] = QueueHelper.SearchFile(1408066);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408070)] = QueueHelper.SearchFile(1408074);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408078)] = QueueHelper.SearchFile(1408082);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408086)] = QueueHelper.SearchFile(1408090);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408094)] = QueueHelper.SearchFile(1408098);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408102)] = QueueHelper.SearchFile(1408106);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408110)] = QueueHelper.SearchFile(1408114);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408118)] = QueueHelper.SearchFile(1408122);
            // A check of the stride formula further down: for n = 118, key = 1407190 + 8 × 117 =
            // 1408126 and value = 1408130, as written here.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408126)] = QueueHelper.SearchFile(1408130);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408134)] = QueueHelper.SearchFile(1408138);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408142)] = QueueHelper.SearchFile(1408146);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408150)] = QueueHelper.SearchFile(1408154);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408158)] = QueueHelper.SearchFile(1408162);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408166)] = QueueHelper.SearchFile(1408170);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408174)] = QueueHelper.SearchFile(1408178);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408182)] = QueueHelper.SearchFile(1408186);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408190)] = QueueHelper.SearchFile(1408194);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408198)] = QueueHelper.SearchFile(1408202);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408206)] = QueueHelper.SearchFile(1408210);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408214)] = QueueHelper.SearchFile(1408218);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408222)] = QueueHelper.SearchFile(1408226);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408230)] = QueueHelper.SearchFile(1408234);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408238)] = QueueHelper.SearchFile(1408242);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408246)] = QueueHelper.SearchFile(1408250);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408254)] = QueueHelper.SearchFile(1408258);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408262)] = QueueHelper.SearchFile(1408266);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408270)] = QueueHelper.SearchFile(1408274);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408278)] = QueueHelper.SearchFile(1408282);
            // Writes run strictly from top to bottom and each one makes two SearchFile calls, so
            // every run of this method makes 378 calls. A key call always comes before the value
            // call on the same line.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408286)] = QueueHelper.SearchFile(1408290);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408294)] = QueueHelper.SearchFile(1408298);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408302)] = QueueHelper.SearchFile(1408306);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408310)] = QueueHelper.SearchFile(1408314);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408318)] = QueueHelper.SearchFile(1408322);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408326)] = QueueHelper.SearchFile(1408330);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408334)] = QueueHelper.SearchFile(1408338);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408342)] = QueueHelper.SearchFile(1408346);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408350)] = QueueHelper.SearchFile(1408354);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408358)] = QueueHelper.SearchFile(1408362);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408366)] = QueueHelper.SearchFile(1408370);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408374)] = QueueHelper.SearchFile(1408378);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408382)] = QueueHelper.SearchFile(1408386);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408390)] = QueueHelper.SearchFile(1408394);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408398)] = QueueHelper.SearchFile(1408402);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408406)] = QueueHelper.SearchFile(1408410);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408414)] = QueueHelper.SearchFile(1408418);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408422)] = QueueHelper.SearchFile(1408426);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408430)] = QueueHelper.SearchFile(1408434);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408438)] = QueueHelper.SearchFile(1408442);
            // The dictionary grows as needed while these pairs are added, because it is created
            // with no initial capacity. Its final size depends only on how many distinct char keys
            // the writes produced.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408446)] = QueueHelper.SearchFile(1408450);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408454)] = QueueHelper.SearchFile(1408458);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408462)] = QueueHelper.SearchFile(1408466);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408470)] = QueueHelper.SearchFile(1408474);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408478)] = QueueHelper.SearchFile(1408482);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408486)] = QueueHelper.SearchFile(1408490);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408494)] = QueueHelper.SearchFile(1408498);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408502)] = QueueHelper.SearchFile(1408506);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408510)] = QueueHelper.SearchFile(1408514);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408518)] = QueueHelper.SearchFile(1408522);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408526)] = QueueHelper.SearchFile(1408530);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408534)] = QueueHelper.SearchFile(1408538);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408542)] = QueueHelper.SearchFile(1408546);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408550)] = QueueHelper.SearchFile(1408554);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408558)] = QueueHelper.SearchFile(1408562);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408566)] = QueueHelper.SearchFile(1408570);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408574)] = QueueHelper.SearchFile(1408578);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408582)] = QueueHelper.SearchFile(1408586);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408590)] = QueueHelper.SearchFile(1408594);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408598)] = QueueHelper.SearchFile(1408602);
            // The entries come from one fixed list of literal arguments, so every run of this
            // method asks SearchFile for the same 378 arguments in the same order. The table
            // differs between runs only if SearchFile returns different numbers for those
            // arguments.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408606)] = QueueHelper.SearchFile(1408610);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408614)] = QueueHelper.SearchFile(1408618);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408622)] = QueueHelper.SearchFile(1408626);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408630)] = QueueHelper.SearchFile(1408634);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408638)] = QueueHelper.SearchFile(1408642);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408646)] = QueueHelper.SearchFile(1408650);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408654)] = QueueHelper.SearchFile(1408658);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408662)] = QueueHelper.SearchFile(1408666);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408670)] = QueueHelper.SearchFile(1408674);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408678)] = QueueHelper.SearchFile(1408682);
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408686)] = QueueHelper.SearchFile(1408690);
            // Last pair: the key argument is 1408694 = 1407190 + 188 × 8 and the value argument is
            // 1408698, the highest argument used in any of the five methods. The difference
            // 1408694 − 1407190 = 1504 divided by 8 gives 188, and adding one for the first line
            // gives the 189 writes.
            FileConverter.activePropStore[(char)QueueHelper.SearchFile(1408694)] = QueueHelper.SearchFile(1408698);
        }
    }
}
