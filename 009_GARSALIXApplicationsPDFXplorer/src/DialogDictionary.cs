/*
 * Wraps a DomainLoader in a MethodSerializer whose equality rests on the reference identity of
 * NavigateAssembly and whose copy wraps that same object again.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class DialogDictionary : MethodSerializer
    {
        public DialogDictionary(DomainLoader keywordsID) : base(keywordsID) { }

        public override bool Equals(object obj)
        {
            DialogDictionary data = obj as DialogDictionary;
            if (data == null) { return QueueHelper.SearchFile(1379942) != 0; }
            // Identity becomes 1 or 0 and is matched against a looked-up value, so that lookup
            // decides which outcome counts as equal.
            if ((ReferenceEquals(NavigateAssembly, data.NavigateAssembly) ? 1 : 0) == QueueHelper.SearchFile(1379946)) { return QueueHelper.SearchFile(1379950) != 0; }
            return QueueHelper.SearchFile(1379954) != 0;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        internal override int OpenOutline(double[] keywordsID, int windowAvailable) { return QueueHelper.SearchFile(1379958); }
        public override MethodSerializer ResolvePane()
        {
            // The "as" cast passes null when NavigateAssembly is not a DomainLoader.
            DialogDictionary options = new DialogDictionary(NavigateAssembly as DomainLoader);
            return options;
        }
    }
}
