/*
 * Runs byte arrays through a single SelectionFactory that the constructor sets up once with the
 * flag and both byte arrays. ToggleFunction chains the two steps: SortEmulator asks the factory
 * for an output size, allocates that buffer and has UncheckAspect fill it, then FindProject
 * collects whatever the factory still holds. Every call works on the same factory instance, so the
 * order of calls matters: SortEmulator input comes first, then FindProject.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    class DeploymentConverter
    {
        private SelectionFactory lastHandler;

        public DeploymentConverter(bool lastHandler,
            byte[] managerMap,
            byte[] messageCount)
        {
            this.lastHandler = new SelectionFactory();
            // The arguments go in as flag, messageCount, managerMap, which reverses the order of
            // the two arrays in the constructor's parameter list.
            this.lastHandler.AddBuilder(lastHandler, messageCount, managerMap);
            // When the flag is true, messageCount is passed through SortEmulator once, straight
            // after the factory is set up.
            if (lastHandler)
            {
                byte[] obfuscated = SortEmulator(messageCount,
                        0,
                        messageCount.Length);
            }
        }

        /// <summary>
        /// Processes the whole array, from offset 0 for its full length.
        /// </summary>
        internal byte[] SortEmulator(byte[] lastHandler)
        {
            return SortEmulator(lastHandler, 0, lastHandler.Length);
        }


        internal byte[] SortEmulator(byte[] lastHandler, int managerMap, int messageCount)
        {
            // The factory turns the input length into an output size. A result of zero or less
            // leaves result null, and that null is what UncheckAspect receives as its output
            // buffer.
            int length = this.lastHandler.ReduceFunction(messageCount);

            byte[] result = null;
            if (length > 0)
            {
                result = new byte[length];
            }
            else
            {
                length = 0;
            }

            int managerPosition = this.lastHandler.UncheckAspect(
                lastHandler,
                managerMap,
                messageCount,
                result,
                0);

            // This can be null, so callers must check it, as ToggleFunction does.
            return result;
        }

        internal byte[] FindProject()
        {
            // CleanMemory(0) gives the buffer's capacity and CleanProcess returns how many bytes
            // it wrote. For example, with capacity 16 and 5 written, only a 5-byte copy is
            // returned.
            byte[] buffer = new byte[lastHandler.CleanMemory(0)];
            int activeWindow = 0;
            activeWindow = lastHandler.CleanProcess(buffer, 0);

            if (activeWindow != buffer.Length)
            {
                byte[] b = new byte[activeWindow];
                Array.Copy(buffer, 0, b, 0, activeWindow);
                return b;
            }

            return buffer;
        }

        internal byte[] ToggleFunction(byte[] lastHandler)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                byte[] middle = SortEmulator(lastHandler, 0, lastHandler.Length);
                if (middle != null)
                {
                    if (middle.Length > 0)
                        ms.Write(middle, 0, middle.Length);
                }
                // Any exception from FindProject is swallowed, and the result then holds only the
                // SortEmulator output.
                try
                {
                    byte[] obfuscatedSuffix = FindProject();
                    ms.Write(obfuscatedSuffix, 0, obfuscatedSuffix.Length);
                }
                catch { }
                return ms.ToArray();
            }
        }


    }
}
