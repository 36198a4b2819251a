/*
 * Stands in as an imported object that contributes nothing: both writing overrides emit no bytes,
 * and pdf4net_symbol00005 returns 0 for any save session.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace GARSALIX.Components.PDF4NET.Internal.Imported
{
    class EmptyImportedObject : PDFImportedObject
    {
        public EmptyImportedObject()
        {
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
        {
        }

        internal override void pdf4net_symbol00004(Stream stream)
        {
        }

        internal override int pdf4net_symbol00005(Guid saveSession)
        {
            return 0;
        }
    }
}
