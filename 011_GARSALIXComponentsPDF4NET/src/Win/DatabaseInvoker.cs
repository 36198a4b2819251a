/*
 * A plain holder of five settable values: an EmulatorContext handler, a TreeNodeCollection
 * acceptor, an unsigned message number, a double ListLeft and an int item index. It has no logic;
 * each property reads or writes its backing field directly, and every value starts at its default.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    class DatabaseInvoker
    {
        private EmulatorContext _Handler;

        private TreeNodeCollection _Acceptor;

        private uint _MessageNumber;

        private double _ListLeft;

        private int _ItemIndex;

        internal DatabaseInvoker()
        {
        }

        internal EmulatorContext Handler
        {
            get { return _Handler; }
            set { _Handler = value; }
        }

        internal TreeNodeCollection Acceptor
        {
            get { return _Acceptor; }
            set { _Acceptor = value; }
        }

        internal uint MessageNumber
        {
            get { return _MessageNumber; }
            set { _MessageNumber = value; }
        }

        internal double ListLeft
        {
            get { return _ListLeft; }
            set { _ListLeft = value; }
        }

        internal int ItemIndex
        {
            get { return _ItemIndex; }
            set { _ItemIndex = value; }
        }
    }
}
