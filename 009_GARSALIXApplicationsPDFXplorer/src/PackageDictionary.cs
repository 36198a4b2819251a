/*
 * A ReferenceLayout subclass that works with a System.Drawing Font. AddPage obtains a handle from
 * ResolveToolbar, creates a GDI font handle with Font.ToHfont, passes both to OrderClient, and
 * then runs DisposeControl. Both handles go to ReferenceLayout helpers in a finally block, so this
 * happens even if a step throws. FindStore fetches a byte block for an int tag through
 * DetachEmulator and wraps it in a MemoryStream in containerHandle, whose length DisableVector
 * reports. FindStore must therefore succeed before DisableVector is called.
 */
using System;
using System.Drawing;
using System.IO;
using System.Security;
using System.ComponentModel;

using GARSALIX.Applications.PDFXplorer;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PackageDictionary : ReferenceLayout
    {
        private Font wrapperSet;
        private IntPtr colorInitialized;
        private IntPtr childCaption;

        /// <summary>
        /// Supplies ReferenceLayout.idInstance as the int array the base constructor receives.
        /// </summary>
        internal PackageDictionary(Font wrapperSet)
            : this(wrapperSet, ReferenceLayout.idInstance)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public PackageDictionary(Font wrapperSet, int[] colorInitialized)
            : base(colorInitialized)
        {
            this.wrapperSet = wrapperSet;
        }

        [SecuritySafeCritical]
        internal override void AddPage(FunctionSerializer wrapperSet)
        {
            try
            {
                colorInitialized = ReferenceLayout.ResolveToolbar(DeploymentProvider.FindCondition(416439), null, null, IntPtr.Zero);
                // Font.ToHfont creates a new GDI handle on each call, and the caller is
                // responsible for it.
                childCaption = this.wrapperSet.ToHfont();
                ReferenceLayout.OrderClient(colorInitialized, childCaption);
                DisposeControl(wrapperSet);
            }
            finally
            {
                // These run whether or not the try block completed; their return values are
                // discarded.
                int ah = ReferenceLayout.LoadDrive(childCaption);
                int ai = ReferenceLayout.BuildLine(colorInitialized);
            }
        }

        protected override uint DisableVector(int wrapperSet)
        {
            // The argument is ignored: the result is the length of whatever stream the last
            // successful FindStore stored.
            return (uint)containerHandle.Length;
        }

        protected override bool FindStore(int wrapperSet)
        {
            byte[] e = DetachEmulator(wrapperSet);
            if (e == null)
            {
                return FileStream.ProcessOutline(1433459) != 0;
            }

            // A successful call replaces containerHandle, so DisableVector always reflects the
            // most recent tag loaded.
            containerHandle = new MemoryStream(e);
            return FileStream.ProcessOutline(1433463) != 0;
        }

        [SecuritySafeCritical]
        private byte[] DetachEmulator(int wrapperSet)
        {
            uint e = (uint)(wrapperSet & FileStream.ProcessOutline(1433467));
            uint m = (uint)((uint)wrapperSet >> FileStream.ProcessOutline(1433471) & FileStream.ProcessOutline(1433475));
            uint x = (uint)((uint)wrapperSet >> FileStream.ProcessOutline(1433479) & FileStream.ProcessOutline(1433483));
            uint y = (uint)((uint)wrapperSet >> FileStream.ProcessOutline(1433487) & FileStream.ProcessOutline(1433491));
            uint ah = (e << FileStream.ProcessOutline(1433495)) + (m << FileStream.ProcessOutline(1433499)) + (x << FileStream.ProcessOutline(1433503)) + y;
            // The first call passes a null buffer, and its result ai is what sizes the buffer for
            // the second call.
            uint ai = ReferenceLayout.UpdateAction(colorInitialized, ah, (uint)FileStream.ProcessOutline(1433507), null, (uint)FileStream.ProcessOutline(1433511));
            if (((int)ai == FileStream.ProcessOutline(1433515) ? 1 : 0) == FileStream.ProcessOutline(1433519))
            {
                // The buffer is ai plus a constant in length. The second call fills it, and its
                // own return value is not checked.
                byte[] ak = new byte[(int)ai + FileStream.ProcessOutline(1433523)];
                uint am = ReferenceLayout.UpdateAction(colorInitialized, ah, (uint)FileStream.ProcessOutline(1433527), ak, ai);
                return ak;
            }

            // Null tells FindStore that nothing was loaded for this tag.
            return null;
        }
    }
}
