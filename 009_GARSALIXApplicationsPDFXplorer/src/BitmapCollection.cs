/*
 * Configures a FormScope subtype by filling inherited fields with values fetched from
 * FileStream.ProcessOutline, FileStream.AllocateMenu and DeploymentProvider.FindCondition at fixed
 * offsets, and by registering two EditorHelper entries in nameInstance under char keys.
 * DeleteBookmark looks up the EditorHelper for a char, picks one of two DetachSolution calls on
 * namesID from one element of its GenerateLine, and returns how far it advanced. ExitAssistant
 * turns a numeric string into text by prepending one of two fetched strings per step, and
 * SearchDockingPane adds a numeric range test to the base check. DeleteBookmark depends on the
 * entries and lockSet that EnableMemory stores.
 */
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    public class BitmapCollection : FormScope
    {
        /// <summary>
        /// Read and written through AllocateNetwork, set in EnableMemory, and used as the
        /// multiplier for currentCategory in DeleteBookmark's first branch.
        /// </summary>
        protected double lockSet;
        public BitmapCollection()
        {
        }

        public BitmapCollection(string wrapperSet) : base(wrapperSet)
        {
        }

        public double AllocateNetwork
        {
            get
            {
                return lockSet;
            }

            set
            {
                lockSet = value;
            }
        }

        /// <summary>
        /// Exposes the inherited pathAvailable field, which EnableMemory also sets.
        /// </summary>
        public double ConnectAddin
        {
            get
            {
                return pathAvailable;
            }

            set
            {
                pathAvailable = value;
            }
        }

        protected override void EnableMemory()
        {
            generatorAvailable = (char) FileStream.ProcessOutline(1313192);
            lineAvailable = (char) FileStream.ProcessOutline(1313196);
            timerCache = FileStream.AllocateMenu(1313200);
            lockSet = FileStream.AllocateMenu(1313208);
            pathAvailable = FileStream.AllocateMenu(1313216);
            categorySet = DeploymentProvider.FindCondition(363606);
            RegisterPattern(1313224);
            RegisterPattern(1313248);
        }

        /// <summary>
        /// Reads five values at offset, +4, +8, +12 and +16/+20: the key, a char, a width, the
        /// pattern length, and one index/value pair. Only that one pattern element is set, and the
        /// other elements stay zero. The second call at 1313248 starts 24 past the first, directly
        /// after the 1313224 block ends.
        /// </summary>
        private void RegisterPattern(int offset)
        {
            char key = (char) FileStream.ProcessOutline(offset);
            char first = (char) FileStream.ProcessOutline(offset + 4);
            int width = FileStream.ProcessOutline(offset + 8);
            byte[] pattern = new byte[FileStream.ProcessOutline(offset + 12)];
            pattern[FileStream.ProcessOutline(offset + 16)] = (byte) FileStream.ProcessOutline(offset + 20);
            nameInstance[key] = new EditorHelper(first, width, pattern);
        }

        /// <summary>
        /// The original colorInitialized is saved in result, so the return value is only the amount
        /// added in the chosen branch. For example, with currentCategory 2 and lockSet 3, the first
        /// branch returns 6 and the second returns 2.
        /// </summary>
        internal override double DeleteBookmark(char wrapperSet, double colorInitialized, double childCaption, double idInstance, double currentCategory)
        {
            EditorHelper editorHelper = nameInstance[wrapperSet];
            double result = colorInitialized;
            colorInitialized = wrapperCache + colorInitialized;
            if (editorHelper.GenerateLine[FileStream.ProcessOutline(1313272)] > FileStream.ProcessOutline(1313276))
            {
                // This branch scales currentCategory by lockSet for both the width passed to
                // DetachSolution and the position advance. The else branch uses currentCategory
                // unscaled.
                namesID.DetachSolution(colorInitialized + nameAvailable / FileStream.AllocateMenu(1313280), childCaption, currentCategory * lockSet - nameAvailable, idInstance, versionAvailable);
                colorInitialized += currentCategory * lockSet;
            }
            else
            {
                namesID.DetachSolution(colorInitialized + nameAvailable / FileStream.AllocateMenu(1313288), childCaption, currentCategory - nameAvailable, idInstance, versionAvailable);
                colorInitialized += currentCategory;
            }

            // Subtracting wrapperCache removes the offset added at the top of the method.
            return colorInitialized - wrapperCache - result;
        }

        protected override string ExitAssistant(string wrapperSet)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // int.Parse throws on text that is not an integer, so callers must pass digits.
            int num = int.Parse(wrapperSet);
            // The comparison is unsigned, so a negative num counts as a very large value and keeps
            // the loop running.
            while ((uint) num > (uint) FileStream.ProcessOutline(1313328))
            {
                // The remainder picks which fetched string is inserted. Each step then reduces num
                // by a subtraction and a division until it reaches the loop bound.
                if (num % FileStream.ProcessOutline(1313296) == FileStream.ProcessOutline(1313300))
                {
                    stringBuilder.Insert(FileStream.ProcessOutline(1313304), DeploymentProvider.FindCondition(1305));
                    num = (num - FileStream.ProcessOutline(1313308)) / FileStream.ProcessOutline(1313312);
                }
                else
                {
                    stringBuilder.Insert(FileStream.ProcessOutline(1313316), DeploymentProvider.FindCondition(13896));
                    num = (num - FileStream.ProcessOutline(1313320)) / FileStream.ProcessOutline(1313324);
                }
            }

            return stringBuilder.ToString();
        }

        protected internal override bool SearchDockingPane(string wrapperSet)
        {
            // int.Parse runs only after the base check succeeds, so failing input never reaches
            // the parse.
            bool result = base.SearchDockingPane(wrapperSet);
            if (result)
            {
                int num = int.Parse(wrapperSet);
                result = num < FileStream.ProcessOutline(1313332)
                    ? FileStream.ProcessOutline(1313344) != 0
                    : (num > FileStream.ProcessOutline(1313336) ? 1 : 0) == FileStream.ProcessOutline(1313340);
            }

            return result;
        }
    }
}
