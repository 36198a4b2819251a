/*
 * Writes its stored name text straight to the queue, skipping the ResolveDisk step PDFCosName's
 * writer applies.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class PcitureSet : PDFCosName
    {
        public PcitureSet(String value) : base(value) { }

        internal override void InsertTreeNode(QueueOptions executionContext, long parentSyncObject)
        {
            AspectType.CloneServer(executionContext.ConnectQueue, value);
        }
    }
}
