/*
 * Serves as the common base for every COS value: subclasses record their kind in _type from their
 * constructors, write themselves to the output through InsertTreeNode, copy themselves through
 * ViewContext and compare values through IsLogicalMatch. The static byte arrays hold the framing
 * text around indirect objects and streams, with their lengths cached for writers that copy them
 * into output.
 */
using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// Represents the base type for COS objects.
    /// </summary>
    public abstract class PDFCosObject
    {
        #region Internal Fields
        /// <summary>
        /// Stays at the enum default until a subclass constructor assigns it.
        /// </summary>
        internal PDFCosObjectType _type;

        internal static byte[] OBJ = Encoding.UTF8.GetBytes("0 obj\n"); // indirect_object
        internal static int OBJECT_LENGTH = OBJ.Length;
        internal static byte[] ENDOBJ = Encoding.UTF8.GetBytes("\nendobj\r\n");
        internal static int ENDOBJECT_LENGTH = ENDOBJ.Length;
        internal static byte[] STREAM = Encoding.UTF8.GetBytes("\nstream\n"); // stream_first_line
        internal static int STREAM_LENGTH = STREAM.Length;
        internal static byte[] ENDSTREAM = Encoding.UTF8.GetBytes("\nendstream"); // stream_last_line
        internal static int ENDSTREAM_LENGTH = ENDSTREAM.Length;
        // The same markers and the object type under the names the writers use.
        internal static byte[] optionsHeader { get { return OBJ; } }
        /// <summary>
        /// These aliases hand out the same array instances as the fields above, not copies.
        /// </summary>
        internal static int optionsID { get { return OBJECT_LENGTH; } }
        internal static byte[] variableLength { get { return ENDOBJ; } }
        internal static int logInstance { get { return ENDOBJECT_LENGTH; } }
        internal static byte[] messageHandle { get { return STREAM; } }
        internal static int variableMap { get { return STREAM_LENGTH; } }
        internal static byte[] pathHeader { get { return ENDSTREAM; } }
        internal static int filterID { get { return ENDSTREAM_LENGTH; } }
        /// <summary>
        /// Writes through to _type, so setting it changes what Type reports.
        /// </summary>
        internal PDFCosObjectType activeVersion { get { return _type; } set { _type = value; } }
        #endregion

        #region Constructors
        public PDFCosObject()
        {
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the type of the PDF COS object.
        /// </summary>
        public PDFCosObjectType Type
        {
            get { return _type; }
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Writes nothing unless overridden.
        /// </summary>
        internal virtual void InsertTreeNode(GARSALIX.Components.PDF4NET.NetStandard.QueueOptions executionContext, long parentSyncObject)
        {
        }

        internal virtual void EnablePciture()
        {
        }

        internal virtual PDFCosObject ViewContext()
        {
            // Types without an override share this instance rather than being copied.
            return this;
        }

        protected internal virtual bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            // A subclass that does not override this never matches anything, not even itself.
            return false;
        }


        #endregion
    }
}
