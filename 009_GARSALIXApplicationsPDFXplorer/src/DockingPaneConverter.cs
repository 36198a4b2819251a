/*
 * Holds an int array and edits it in place. ListDatabase rewrites the elements whose masked bits
 * pass a threshold. AttachWindow scales one shifted byte-sized field of every element by a factor
 * and leaves the element's other bits as they were. InsertGroup fills the inherited
 * containerHandle array with OutlineContext objects that are given this instance, and
 * ReplaceWindow forwards to the IncreaseStub hook.
 */
using System.ComponentModel;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a 32-bit ARGB color buffer.
    /// </summary>
    internal class DockingPaneConverter : PartitionSettings
    {
        /// <summary>
        /// This is the array returned by DisableQueue. Nothing in this class allocates it, so it
        /// must be assigned before ListDatabase or AttachWindow runs, or either method throws
        /// NullReferenceException.
        /// </summary>
        protected int[] argbBuffer;
        internal DockingPaneConverter() { }
        /// <summary>
        /// Gets the color buffer.
        /// </summary>
        public int[] DisableQueue { get { return argbBuffer; } }
        internal override void InsertGroup(int count)
        {
            containerHandle =
                new OutlineContext[count];
            for (int i = FileStream.ProcessOutline(59017); i < count; i += FileStream.ProcessOutline(59021)) { containerHandle[i] = new OutlineContext(this); }
        }

        public override void ListDatabase(int value)
        {
            // The loop covers rootName * managerID elements rather than argbBuffer.Length, so the
            // array must hold at least that many. Only elements whose masked value exceeds the
            // threshold change. Each keeps one masked part of its own bits and takes the other
            // part from value.
            for (int i = FileStream.ProcessOutline(59025);
                        i < rootName * managerID; i += FileStream.ProcessOutline(59045))
            {
                if ((ulong)(argbBuffer[i] &
                        (uint)FileStream.ProcessOutline(59029)) > (ulong)(long)FileStream.ProcessOutline(59033))
                {
                    argbBuffer[i] = (int)((argbBuffer[i] &
                        (uint)FileStream.ProcessOutline(59037)) +
                        (value & FileStream.ProcessOutline(59041)));
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void AttachWindow(byte factor)
        {
            byte alpha = (byte)FileStream.ProcessOutline(59049);
            for (int i = FileStream.ProcessOutline(59053);
                        i < argbBuffer.Length; i += FileStream.ProcessOutline(59077))
            {
                alpha =
                    (byte)(argbBuffer[i] >>
                    FileStream.ProcessOutline(59057));
                // Operator precedence makes this (constant + field * factor) >> shift. The result
                // is truncated to a byte before it is shifted back into place.
                alpha =
                    (byte)(FileStream.ProcessOutline(59061) +
                            alpha * factor >> FileStream.ProcessOutline(59065));
                argbBuffer[i] =
                    (alpha << FileStream.ProcessOutline(59069)) +
                    (argbBuffer[i] & FileStream.ProcessOutline(59073));
            }
        }

        internal override void ReplaceWindow()
        {
            IncreaseStub();
        }
        /// <summary>
        /// This empty hook is called by ReplaceWindow, and subclasses override it to add behavior.
        /// </summary>
        internal virtual void IncreaseStub()
        {
        }
    }
}
