/*
 * Configures a ProjectAttribute subtype. EnableMemory sets both char fields to one fetched value,
 * assigns categorySet and lockSet, and registers eleven EditorHelper entries in nameInstance. The
 * entries come from data blocks spaced 22 apart.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class QueueSet : ProjectAttribute
    {
        public QueueSet()
        {
        }

        public QueueSet(string wrapperSet) : base(wrapperSet)
        {
        }

        protected override void EnableMemory()
        {
            // base.EnableMemory is not called, so these assignments are the whole setup for this
            // type.
            generatorAvailable = lineAvailable = (char) FileStream.ProcessOutline(1312540);
            categorySet = DeploymentProvider.FindCondition(363606);
            lockSet = FileStream.AllocateMenu(1312544);
            RegisterPattern(1312552);
            RegisterPattern(1312574);
            RegisterPattern(1312596);
            RegisterPattern(1312618);
            RegisterPattern(1312640);
            RegisterPattern(1312662);
            RegisterPattern(1312684);
            RegisterPattern(1312706);
            RegisterPattern(1312728);
            RegisterPattern(1312750);
            RegisterPattern(1312772);
        }

        /// <summary>
        /// Reads key, char, width and length from offset through +12. GenerateLine then fills the
        /// full pattern from +16, and the result is stored as an EditorHelper under key.
        /// </summary>
        private void RegisterPattern(int offset)
        {
            char key = (char) FileStream.ProcessOutline(offset);
            char first = (char) FileStream.ProcessOutline(offset + 4);
            int width = FileStream.ProcessOutline(offset + 8);
            byte[] pattern = new byte[FileStream.ProcessOutline(offset + 12)];
            FileStream.GenerateLine(pattern, offset + 16);
            nameInstance[key] = new EditorHelper(first, width, pattern);
        }
    }
}
