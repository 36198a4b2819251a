/*
 * Declares the operations for encrypting and decrypting strings and streams per object and for
 * producing the encryption dictionary, with defaults for handlers that don't override them. The
 * byte-array and stream methods return null, CloseComponent copies bytes unchanged, and
 * EnableFunction, BuildWindow and DeployAction do nothing.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Core.Security
{
    /// <summary>
    /// Base class defining methods that all type of security handlers should implement.
    /// </summary>
    public abstract class PDFSecurityHandler
    {
        /// <summary>
        /// Document identifier, read and set through InsertTreeNode.
        /// </summary>
        protected byte[] documentID;

        /// <summary>
        /// Create a new PDFSecurityHandler instance.
        /// </summary>
        public PDFSecurityHandler()
        {
            
        }

        internal byte[] InsertTreeNode
        {
            get { return documentID; }
            set { documentID = value; }
        }

		internal virtual void CloseNode()
		{
			
		}

        internal virtual byte[] TestTextFile(byte[] buf, int objectNumber, int generationNumber)
        {
            return null;
        }

        internal virtual byte[] DisposeReference(byte[] buf, int objectNumber, int generationNumber)
        {
            return null;
        }

        internal virtual void BuildWindow(int objectNumber, int generationNumber)
        {
            
        }

        internal virtual void CloseComponent(byte[] buf, int offset, int count, System.IO.Stream output)
        {
            // Without encryption, piecewise output is the input unchanged.
            output.Write(buf, offset, count);
        }

        internal virtual void DeployAction(System.IO.Stream output)
        {
            //nothing to do to finish encryption
        }

        internal virtual void EnableFunction(System.IO.Stream input, System.IO.Stream output, int objectNumber, int generationNumber)
        {
            //not necessary to implement
        }

        internal virtual Stream TestTextFile(System.IO.Stream input, int objectNumber, int generationNumber)
        {
			return null;	
        }

        internal virtual Stream DisposeReference(Stream input, int objectNumber, int generationNumber)
        {
			return null;	
        }

        internal virtual PDFCosDictionaryContainer CleanConnection()
        {
            return null;
        }
    }
}
