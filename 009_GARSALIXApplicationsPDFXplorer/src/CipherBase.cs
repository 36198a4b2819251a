/*
 * Provides a base class of virtual byte-array and stream transform hooks that a subclass overrides
 * only where it supports them; the defaults do nothing or return null, except DisconnectBitmap,
 * which writes the given range to the stream unchanged.
 */
using System.IO;
using System.Security.Cryptography;

namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class CipherBase
    {
        /// <summary>
        /// Backing store for ReplaceFunction, which reads and writes it directly; it stays null
        /// until assigned.
        /// </summary>
        protected byte[] managerCache;
        public CipherBase() {}
        internal byte[] ReplaceFunction
        {
            get {return managerCache;}
            set {managerCache = value;}
        }
        internal virtual void CopyProcess()
        {
        }
        internal virtual byte[] SearchLine(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            // The default returns null rather than the input, so a caller that reaches this base
            // version gets no data back.
            return null;
        }
        internal virtual byte[] SelectResource(byte[] keywordsID, int windowAvailable, int firstCategory)
        {
            return null;
        }
        internal virtual void GenerateRegistry(int keywordsID, int windowAvailable)
        {
        }
        internal virtual void DisconnectBitmap(byte[] keywordsID, int windowAvailable, int firstCategory, Stream lastHandler)
        {
            // The offset and count go straight to Stream.Write, so they must lie within
            // keywordsID.
            lastHandler.Write(keywordsID, windowAvailable, firstCategory);
        }

        internal virtual void CheckDialog(Stream keywordsID)
        {
        }
        internal virtual void ExitDevice(Stream keywordsID, Stream windowAvailable, int firstCategory, int lastHandler)
        {
        }
        internal virtual Stream SearchLine(Stream keywordsID, int windowAvailable, int firstCategory)
        {
            return null;
        }
        internal virtual Stream SelectResource(Stream keywordsID, int windowAvailable, int firstCategory)
        {
            return null;
        }
        internal virtual ReferenceManager DeleteEditor()
        {
            return null;
        }

    }
}
