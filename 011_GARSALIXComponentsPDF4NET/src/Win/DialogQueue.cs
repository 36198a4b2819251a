using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{// class

    /// <summary>
    /// Base class for data encoders.
    /// </summary>
	internal class DialogQueue
	{
        public DialogQueue()
        {
        }

        /// <summary>
        /// Encodes the given data. The base implementation returns null.
        /// </summary>
        /// <param name="content">Original data array.</param>
        /// <returns>Returns the encoded byte array.</returns>
        internal virtual byte[] DisconnectAssistant(byte[] content)
        {
            // Subclasses override this; callers that hold the base type must handle a null result.
            return null;
        }

        
    }// class




}// namespace
