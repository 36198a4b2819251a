using System.Windows.Forms;
using OculusAnalyser.Export;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ProjectOptions : QueueSet
    {
        public ProjectOptions() : base() { }
        public ProjectOptions(string nextValues) 
            : base(nextValues) { }

        protected override void QuoteCondition()
        {
            // These scalars are set before the per-character table is filled.
            timerList = (char)17;
            handlerInitialized = (char)23;
            windowCollection = -177;
            valuesInitialized = FC.UX;
            // The twelve keys 'a' to 'l' share identical parameters, so changing one entry makes
            // that key check differently from the rest.
            previousLine['a'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['b'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['c'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['d'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['e'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['f'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['g'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['h'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['i'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['j'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['k'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
            previousLine['l'] = new DriveScope('o', 6, new byte[4] { 0, 0, 0, 0 });
        }
    }
}
