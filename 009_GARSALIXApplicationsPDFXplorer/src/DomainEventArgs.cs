/*
 * Loads raw byte data for a Font through native calls and hands it to the ProjectLoader base as a
 * MemoryStream in uriSet. LoadOutline obtains a handle from ExitProject, creates a GDI font handle
 * with Font.ToHfont, passes both to OpenOutline and then runs AttachView. Its finally block passes
 * the font handle to ResolvePane and the other handle to CheckBookmark, even when those steps
 * throw. IncreaseXmlFile turns an int into a packed uint and calls JoinStub twice: first with a
 * null buffer, whose result sizes the buffer for the second call.
 */
using System;
using System.IO;
using BitMiracle.LibJpeg.Classic;
using System.Security;
using System.Drawing;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public class DomainEventArgs : ProjectLoader
    {
        Font keywordsID;
        IntPtr windowAvailable = IntPtr.Zero;
        IntPtr firstCategory = IntPtr.Zero;

        /// <summary>
        /// Chains to the public constructor with the inherited lastHandler array.
        /// </summary>
        internal DomainEventArgs(Font keywordsID)
            : this(keywordsID, lastHandler)
        {
        }

        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public DomainEventArgs(Font keywordsID, int[] windowAvailable)
            : base(windowAvailable)
        {
            this.keywordsID = keywordsID;
        }

        [SecuritySafeCritical]
        internal override void LoadOutline(ConfigSite keywordsID)
        {
            try
            {
                // Stores the handle in a field so that OpenNetwork can pass it to JoinStub while
                // AttachView runs.
                windowAvailable = ExitProject(LineManager.ExtractControl(494210), null, null, IntPtr.Zero);
                // Font.ToHfont creates a new GDI handle, and the caller has to free it; here it is
                // handed to ResolvePane in the finally block.
                firstCategory = this.keywordsID.ToHfont();
                OpenOutline(windowAvailable, firstCategory);
                AttachView(keywordsID);
            }
            finally
            {
                // If the try block fails before a handle is assigned, the field keeps its earlier
                // value, which is IntPtr.Zero on the first call.
                ResolvePane(firstCategory);
                int m = CheckBookmark(windowAvailable);
            }
        }

        protected override uint ToggleBitmap(int keywordsID)
        {
            // Ignores its argument and returns the length of the stream that IncreaseXmlFile last
            // created, so it needs uriSet to have been set.
            return (uint)uriSet.Length;
        }

        protected override bool IncreaseXmlFile(int keywordsID)
        {
            byte[] dataLock = OpenNetwork(keywordsID);
            // When no data comes back, it returns false and leaves the previous uriSet untouched.
            if (dataLock == null)
                return false;
            uriSet = new MemoryStream(dataLock);
            return true;
        }

        [SecuritySafeCritical]
        byte[] OpenNetwork(int keywordsID)
        {
            // Splits the int into four masked fields and then recombines them with different
            // shifts into one uint for JoinStub.
            uint elementStatus = (uint)(keywordsID & QueueHelper.SearchFile(1661810));
            uint postponedCommands = (uint)(keywordsID >> QueueHelper.SearchFile(1661814) & QueueHelper.SearchFile(1661818));
            uint runHandle = (uint)(keywordsID >> QueueHelper.SearchFile(1661822) & QueueHelper.SearchFile(1661826));
            uint linkId = (uint)(keywordsID >> QueueHelper.SearchFile(1661830) & QueueHelper.SearchFile(1661834));
            uint stubStatus = (elementStatus << QueueHelper.SearchFile(1661838)) + (postponedCommands << QueueHelper.SearchFile(1661842)) + (runHandle << QueueHelper.SearchFile(1661846)) + linkId;
            uint contextStatus = JoinStub(windowAvailable, stubStatus, (uint)QueueHelper.SearchFile(1661850), null, (uint)QueueHelper.SearchFile(1661854));
            // A buffer is allocated only when the first call's result equals this SearchFile
            // value; in every other case null is returned.
            if (contextStatus == QueueHelper.SearchFile(1661858))
            {
                byte[] dataLock = new byte[contextStatus + QueueHelper.SearchFile(1661866)];
                // The result of the second call is not checked, and the buffer is returned as
                // filled.
                uint timerStatus = JoinStub(windowAvailable, stubStatus, (uint)QueueHelper.SearchFile(1661870), dataLock, contextStatus);
                return dataLock;
            }
            return null;
        }
    }
}
