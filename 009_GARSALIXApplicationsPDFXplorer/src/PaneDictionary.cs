/*
 * Holds a GroupEditor and an optional ReferenceManager, builds a StreamCollection from the manager
 * on demand, and writes itself to a stream through the base ConfigTable only when an editor is
 * set.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
namespace GARSALIX.Applications.PDFXplorer
{
    public class PaneDictionary : ConfigTable
    {
        private ReferenceManager propStoreCache;
        private GroupEditor userDataCount;
        private StreamCollection lockAvailable;
        public PaneDictionary() : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654809))
        {
        }
        public PaneDictionary(GroupEditor keywordsID) : this(keywordsID, null)
        {
        }
        /// <summary>
        /// This internal overload also stores the ReferenceManager that SortNetwork later builds
        /// from.
        /// </summary>
        internal PaneDictionary(GroupEditor keywordsID, ReferenceManager windowAvailable) : base((PDFContentStreamOperatorType)QueueHelper.SearchFile(1654813))
        {
            userDataCount = keywordsID;
            propStoreCache = windowAvailable;
        }
        public GroupEditor CleanGroup
        {
            get
            {
                return userDataCount;
            }
            set
            {
                // Null is refused here, though the parameterless constructor leaves the field
                // null.
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(423905));
                }
                userDataCount = value;
            }
        }
        public StreamCollection SortNetwork
        {
            get
            {
                // With nothing cached, a collection is built only when a ReferenceManager exists.
                // Once cached, it is rebuilt only if the looked-up byte is nonzero.
                if (lockAvailable != default
                    ? (byte)QueueHelper.SearchFile(1654801) != 0
                    : propStoreCache != default)
                {
                    lockAvailable = StreamCollection.SortEmulator(propStoreCache);
                }
                return lockAvailable;
            }
        }
        internal override void PublishSolution(Stream keywordsID)
        {
            // Without an editor nothing is written, so the base output is skipped too.
            if (userDataCount != default)
            {
                PaneSerializer.FindFile(keywordsID, userDataCount.EditPage);
                // The NotPresent operator byte sits between the editor's page data and the base
                // output.
                keywordsID.WriteByte(
                    (byte)PDFContentStreamOperatorType.NotPresent);
                base.PublishSolution(keywordsID);
            }
        }
    }
}
