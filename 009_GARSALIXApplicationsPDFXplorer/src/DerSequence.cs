using System.Collections;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A constructed DER value (a SEQUENCE unless a subclass sets another tag): its child values in
    /// order. Its encoding (tag, length, the children's encodings) is made again on every change
    /// and before it is written.
    /// </summary>
    public class DerSequence : TreeNodeFactory, IList<TreeNodeFactory>
    {
        private readonly List<TreeNodeFactory> items = new List<TreeNodeFactory>();

        internal DerSequence()
        {
            this.lastHandler = (FormInfo)0x30;
            this.DeployEditor();
        }

        /// <summary>The child values.</summary>
        internal List<TreeNodeFactory> JoinStub
        {
            get { return this.items; }
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        public TreeNodeFactory this[int index]
        {
            get { return this.items[index]; }
            set { this.items[index] = value; this.DeployEditor(); }
        }

        public void Add(TreeNodeFactory item)
        {
            this.items.Add(item);
            this.DeployEditor();
        }

        public void Insert(int index, TreeNodeFactory item)
        {
            this.items.Insert(index, item);
            this.DeployEditor();
        }

        public bool Remove(TreeNodeFactory item)
        {
            bool removed = this.items.Remove(item);
            this.DeployEditor();
            return removed;
        }

        public void RemoveAt(int index)
        {
            this.items.RemoveAt(index);
            this.DeployEditor();
        }

        public void Clear()
        {
            this.items.Clear();
            this.DeployEditor();
        }

        public int IndexOf(TreeNodeFactory item) { return this.items.IndexOf(item); }
        public bool Contains(TreeNodeFactory item) { return this.items.Contains(item); }
        public void CopyTo(TreeNodeFactory[] array, int index) { this.items.CopyTo(array, index); }
        public bool IsReadOnly { get { return false; } }
        public IEnumerator<TreeNodeFactory> GetEnumerator() { return this.items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return this.items.GetEnumerator(); }

        internal override void LoadOutline(System.IO.Stream output)
        {
            this.DeployEditor();
            output.Write(this.previousLock, 0, this.previousLock.Length);
        }

        internal override int DeleteDomain()
        {
            return this.previousLock.Length;
        }

        /// <summary>Encodes the tag, the length and the children's encodings.</summary>
        protected override void DeployEditor()
        {
            List<byte> content = new List<byte>();
            foreach (TreeNodeFactory item in this.items)
            {
                // A nested container is encoded again, as a subclass may have set its tag after
                // its first encoding.
                DerSequence nested = item as DerSequence;
                if (nested != null)
                {
                    nested.DeployEditor();
                }
                content.AddRange(nested != null ? nested.previousLock : item.CheckBookmark());
            }
            List<byte> encoded = new List<byte>();
            encoded.Add((byte)(int)this.lastHandler);
            encoded.AddRange(this.ResolvePane(content.Count));
            encoded.AddRange(content);
            this.previousLock = encoded.ToArray();
        }
    }
}
