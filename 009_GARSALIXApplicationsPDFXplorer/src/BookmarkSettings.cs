/*
 * Runs byte buffers through a DiskContext and returns what it produces. The constructor builds the
 * context, hands it the parameters and initial data, and may push that data through once.
 * ShowBuilder then feeds chunks of input, DisposeTreeNode collects what the context still holds at
 * the end, and UncheckView does both for a whole buffer at once. The context is the only state
 * these methods share, so the order of use is: construct, feed chunks, then finish.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Wraps a data transformation context and returns the processed bytes.
    /// </summary>
    internal class BookmarkSettings
    {
        /// <summary>
        /// One context per instance; it keeps all transformation state between ShowBuilder and
        /// DisposeTreeNode calls.
        /// </summary>
        private DiskContext context;

        public BookmarkSettings(bool processInitialData, byte[] parameters, byte[] initialData)
        {
            context = new DiskContext();
            // When processInitialData is set, the same initialData is also pushed through
            // ShowBuilder below, and that call's output is dropped, so only the context state
            // changes.
            context.AllocateQueue(processInitialData, initialData, parameters);
            if (processInitialData)
            {
                ShowBuilder(initialData, AspectSettings.DisposeTreeNode(1453627), initialData.Length);
            }
        }

        internal byte[] ShowBuilder(byte[] input)
        {
            return ShowBuilder(input, AspectSettings.DisposeTreeNode(1453567), input.Length);
        }

        internal byte[] ShowBuilder(byte[] input, int offset, int count)
        {
            // PublishPciture reports how many output bytes this input count yields. When that does
            // not pass the threshold, output stays null, LoadMenu gets a null target and callers
            // receive null.
            int outputSize = context.PublishPciture(count);
            byte[] output = null;
            if (outputSize > AspectSettings.DisposeTreeNode(1453571))
            {
                output = new byte[outputSize];
            }
            context.LoadMenu(input, offset, count, output, AspectSettings.DisposeTreeNode(1453579));
            return output;
        }

        internal byte[] DisposeTreeNode()
        {
            // GenerateOutline sizes the final buffer, and FormatSelection fills it and returns the
            // number of bytes it actually wrote.
            int outputSize = context.GenerateOutline(AspectSettings.DisposeTreeNode(1453583));
            byte[] output = new byte[outputSize];
            int written = context.FormatSelection(output, AspectSettings.DisposeTreeNode(1453591));
            // The result of comparing the written count with the buffer length selects the return:
            // either a copy holding exactly written bytes, or the whole buffer.
            if ((written == output.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1453595))
            {
                byte[] trimmed = new byte[written];
                Array.Copy(output, AspectSettings.DisposeTreeNode(1453599), trimmed, AspectSettings.DisposeTreeNode(1453603), written);
                return trimmed;
            }
            return output;
        }

        internal byte[] UncheckView(byte[] input)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // ShowBuilder can return null, so hasData guards the write and the null case is
                // decided by the constant in the else branch.
                byte[] processed = ShowBuilder(input, AspectSettings.DisposeTreeNode(1453607), input.Length);
                bool hasData;
                if (processed != null)
                {
                    hasData = (uint)processed.Length > (uint)AspectSettings.DisposeTreeNode(1453611);
                }
                else
                {
                    hasData = AspectSettings.DisposeTreeNode(1453615) != 0;
                }
                if (hasData)
                {
                    stream.Write(processed, AspectSettings.DisposeTreeNode(1453619), processed.Length);
                }
                // Any exception while finishing is passed on to the caller.
                byte[] remaining = DisposeTreeNode();
                stream.Write(remaining, AspectSettings.DisposeTreeNode(1453623), remaining.Length);
                // The result is the chunk output followed by the finishing output, joined in one
                // array.
                return stream.ToArray();
            }
        }
    }
}
