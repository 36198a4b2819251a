/*
 * Lays out and draws a labelled graphic from values fetched by offset from FileStream.
 * EnableMemory fills inherited settings and registers two EditorHelper entries in nameInstance.
 * FormatMenu works out a total height from urlList plus scaled margins, optionally adding the
 * label height of messageAvailable. RegisterPage calls FormatMenu first and stops early on one
 * fetched value. Otherwise it draws one element per loop step through the text with
 * namesID.DetachSolution, then draws the label with namesID.AllocateStub when the caption mode
 * calls for it.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class AssemblyCollection : FormScope
    {
        public AssemblyCollection()
        {
        }

        public AssemblyCollection(string wrapperSet)
            : base(wrapperSet)
        {
        }
        protected override void EnableMemory()
        {
            // The chained assignment gives all four CleanEditor properties the same fetched
            // double.
            this.CleanEditor.GenerateLine = this.CleanEditor.ReplaceFunction = this.CleanEditor.AllocateMenu = this.CleanEditor.AllocateStub = FileStream.AllocateMenu(1316229);
            this.lineAvailable = (char)FileStream.ProcessOutline(1316237);
            this.captionCache = (ServerResolver)FileStream.ProcessOutline(1316241);
            this.categorySet = this.DeploymentProvider.FindCondition(13896);
            this.timerCache = FileStream.AllocateMenu(1316245);
            this.urlList = FileStream.AllocateMenu(1316253);
            this.pathAvailable = FileStream.AllocateMenu(1316261);

            int firstKey = FileStream.ProcessOutline(1316269);
            int firstSymbol = FileStream.ProcessOutline(1316273);
            int firstWidth = FileStream.ProcessOutline(1316277);
            // Only the positions set below get a value; every other byte of the new array stays
            // zero.
            byte[] firstPattern = new byte[FileStream.ProcessOutline(1316281)];
            firstPattern[FileStream.ProcessOutline(1316285)] = (byte)FileStream.ProcessOutline(1316289);
            firstPattern[FileStream.ProcessOutline(1316293)] = (byte)FileStream.ProcessOutline(1316297);
            this.nameInstance[(char)firstKey] = new EditorHelper((char)firstSymbol, firstWidth, firstPattern);

            int secondKey = FileStream.ProcessOutline(1316301);
            int secondSymbol = FileStream.ProcessOutline(1316305);
            int secondWidth = FileStream.ProcessOutline(1316309);
            // This pattern gets a single set position, so all its other bytes are zero.
            byte[] secondPattern = new byte[FileStream.ProcessOutline(1316313)];
            secondPattern[FileStream.ProcessOutline(1316317)] = (byte)FileStream.ProcessOutline(1316321);
            this.nameInstance[(char)secondKey] = new EditorHelper((char)secondSymbol, secondWidth, secondPattern);
        }

        protected override double FormatMenu()
        {
            // timerCache scales the margins; with urlList 10, GenerateOutline 2, QuotePage 3 and
            // timerCache 1.5 the result is 10 + 5 × 1.5 = 17.5.
            double result = this.urlList + (this.GenerateOutline + this.QuotePage) * this.timerCache;
            int caption = (int)this.captionCache;
            // For the two listed caption values, the label height counts only when
            // messageAvailable is set; for any other caption a fetched byte flag decides.
            bool addLabel = (caption == FileStream.ProcessOutline(1316325) || caption == FileStream.ProcessOutline(1316329))
                ? this.messageAvailable != null
                : (byte)FileStream.ProcessOutline(1316333) != 0;
            if (addLabel)
            {
                result += this.messageAvailable.OrderAssembly;
            }
            return result;
        }

        protected override double ResolveBookmark()
        {
            // The result of ViewTextFile is scaled by the same timerCache factor used for the
            // margins.
            return (double)this.ViewTextFile() * this.timerCache;
        }

        protected internal override void RegisterPage()
        {
            string text = this.RemoveDialog();
            double totalHeight = this.FormatMenu();
            // An exact match of the computed height against this fetched double ends drawing
            // before anything is output.
            if (totalHeight == FileStream.AllocateMenu(1316337))
                return;
            double labelWidth = FileStream.AllocateMenu(1316345);
            double labelHeight = FileStream.AllocateMenu(1316353);
            double remainingHeight = this.OrderPackage;
            double startOffset = this.CloseActivator;
            double currentY = this.logLength + this.GenerateOutline * this.timerCache;
            string label = this.TestOptions();
            // Going through uint makes a negative caption value very large, so it passes the
            // greater-than tests below.
            uint caption = (uint)(int)this.captionCache;
            if (caption > (uint)FileStream.ProcessOutline(1316361))
            {
                labelWidth = this.messageAvailable.ReplaceWindow(label);
                labelHeight = this.messageAvailable.OrderAssembly;
            }
            if (this.nameHandle != null)
            {
                this.namesID.DetachSolution(this.wrapperCache, this.logLength, startOffset, remainingHeight, this.nameHandle);
            }
            // remainingHeight loses the same scaled margin sum that FormatMenu adds to the total.
            remainingHeight -= (this.GenerateOutline + this.QuotePage) * this.timerCache;
            if (caption > (uint)FileStream.ProcessOutline(1316365))
            {
                bool labelAbove = (int)caption == FileStream.ProcessOutline(1316369)
                    ? (byte)FileStream.ProcessOutline(1316377) != 0
                    : (int)caption == FileStream.ProcessOutline(1316373);
                if (labelAbove)
                {
                    if ((int)caption == FileStream.ProcessOutline(1316381))
                    {
                        currentY = currentY + labelHeight + FileStream.AllocateMenu(1316385);
                    }
                }
            }
            double columnX = this.wrapperCache + this.SplitComponent * this.timerCache;
            // Only the text's length matters here: each step draws at the current Y and then moves
            // down by a fetched amount times timerCache.
            for (int i = FileStream.ProcessOutline(1316393); i < text.Length; i += FileStream.ProcessOutline(1316405))
            {
                this.namesID.DetachSolution(columnX, currentY, this.urlList, this.timerCache, this.versionAvailable);
                currentY += FileStream.AllocateMenu(1316397) * this.timerCache;
            }
            if (caption > (uint)FileStream.ProcessOutline(1316409))
            {
                bool firstAlignment = (int)caption == FileStream.ProcessOutline(1316413) || (int)caption == FileStream.ProcessOutline(1316417);
                PackageTable alignment = (PackageTable)(firstAlignment ? FileStream.ProcessOutline(1316425) : FileStream.ProcessOutline(1316421));
                // The label starts at the original top, logLength plus the scaled GenerateOutline,
                // not at the Y the loop left behind.
                this.namesID.AllocateStub(label, this.messageAvailable, this.wrapperCache, this.logLength + this.GenerateOutline * this.timerCache, totalHeight, remainingHeight, labelWidth, alignment, this.urlCache, this.nameHandle);
            }
        }
        protected override string ExitAssistant(string wrapperSet)
        {
            // Padding an empty string yields that many copies of the fetched character; a
            // 12-character input with a fetched 2 gives 10 copies, and a negative width makes
            // PadLeft throw ArgumentOutOfRangeException.
            return "".PadLeft(wrapperSet.Length - FileStream.ProcessOutline(1316429), (char)FileStream.ProcessOutline(1316433));
        }
    }
}
