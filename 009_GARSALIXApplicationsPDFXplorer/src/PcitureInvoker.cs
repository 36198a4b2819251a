/*
 * Configures a DriveTable subtype whose characters map to DockingPane entries. EnableMemory fills
 * shared fields and the header array, registers ten DockingPane patterns through RegisterPattern,
 * and then builds one more entry inline. DisconnectForm, enabled by pathCache, sums character
 * codes of firstOptions from the end backwards and turns the remainder into a single check
 * character.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class PcitureInvoker : DriveTable
    {
        public PcitureInvoker()
        {
        }

        public PcitureInvoker(string wrapperSet) : base(wrapperSet)
        {
        }

        protected override void EnableMemory()
        {
            // Base setup runs first, so the assignments below take precedence.
            base.EnableMemory();
            generatorAvailable = lineAvailable = (char) FileStream.ProcessOutline(1313680);
            pathCache = FileStream.ProcessOutline(1313684) != 0;
            categorySet = DeploymentProvider.FindCondition(363606);
            int[] header = new int[FileStream.ProcessOutline(1313688)];
            // GenerateLine fills the whole header array from data starting at 1313692.
            FileStream.GenerateLine(header, 1313692);
            reasonHeader = header;
            // The ten blocks start 22 apart, and each is read as key, char, width, length and
            // pattern data.
            RegisterPattern(1313705);
            RegisterPattern(1313727);
            RegisterPattern(1313749);
            RegisterPattern(1313771);
            RegisterPattern(1313793);
            RegisterPattern(1313815);
            RegisterPattern(1313837);
            RegisterPattern(1313859);
            RegisterPattern(1313881);
            RegisterPattern(1313903);

            // The last entry is built inline. Unlike the loop-registered ones, only one element of
            // its pattern is set.
            char lastKey = (char) FileStream.ProcessOutline(1313925);
            char lastFirst = (char) FileStream.ProcessOutline(1313929);
            int lastWidth = FileStream.ProcessOutline(1313933);
            byte[] lastPattern = new byte[FileStream.ProcessOutline(1313937)];
            lastPattern[FileStream.ProcessOutline(1313941)] = (byte) FileStream.ProcessOutline(1313945);
            nameInstance[lastKey] = new DockingPane(lastFirst, lastWidth, lastPattern);
        }

        /// <summary>
        /// Unlike the BitmapCollection version, this fills the entire pattern array through
        /// GenerateLine and stores a DockingPane rather than an EditorHelper.
        /// </summary>
        private void RegisterPattern(int offset)
        {
            char key = (char) FileStream.ProcessOutline(offset);
            char first = (char) FileStream.ProcessOutline(offset + 4);
            int width = FileStream.ProcessOutline(offset + 8);
            byte[] pattern = new byte[FileStream.ProcessOutline(offset + 12)];
            FileStream.GenerateLine(pattern, offset + 16);
            nameInstance[key] = new DockingPane(first, width, pattern);
        }

        protected internal override char[] DisconnectForm()
        {
            // When pathCache is false, no check character exists and null is returned.
            if (pathCache)
            {
                char[] array = new char[FileStream.ProcessOutline(1313949)];
                int num = FileStream.ProcessOutline(1313953);
                // The index starts near the end of firstOptions and steps downward. Each code is
                // offset by a fetched base before it is added to the sum.
                for (int num2 = firstOptions.Length - FileStream.ProcessOutline(1313957); (num2 < FileStream.ProcessOutline(1313969) ? 1 : 0) == FileStream.ProcessOutline(1313973); num2 -= FileStream.ProcessOutline(1313965))
                {
                    int num3 = firstOptions[num2] - FileStream.ProcessOutline(1313961);
                    num += num3;
                }

                if (num % FileStream.ProcessOutline(1313977) == FileStream.ProcessOutline(1313981))
                {
                    array[FileStream.ProcessOutline(1313985)] = (char) FileStream.ProcessOutline(1313989);
                }
                else
                {
                    // When the remainder test fails, the character is computed as a base plus the
                    // difference between a fetched modulus-related value and the remainder.
                    array[FileStream.ProcessOutline(1313993)] = (char) (FileStream.ProcessOutline(1313997) + (FileStream.ProcessOutline(1314001) - num % FileStream.ProcessOutline(1314005)));
                }

                return array;
            }

            return null;
        }
    }
}
