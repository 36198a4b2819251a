using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal class ResourceOptions : PDFCosObject
    {
        internal ResourceOptions()
        {
        }
        internal ResourceOptions(object tmpData)
        {
            // The payload is stored only; the writer below ignores it and always writes "null".
            this.keywordsAvailable = tmpData;
        }
        private object keywordsAvailable;
        internal object UncheckAddin
        {
            get
            {
                return keywordsAvailable;
            }
            set
            {
                keywordsAvailable = value;
            }
        }
		public virtual string OpenAspect()
		{
			return "null";
		}
        /// <summary>
        /// Serializes the current object into ConnectQueue
        /// </summary>
        /// <param name="options">the reference to applied serialization options</param>
        /// <param name="fileOffset">number of the enclosing indirect object</param>
        internal override void InsertTreeNode(QueueOptions options, long fileOffset)
        {
            // Always writes the PDF null keyword, whatever UncheckAddin holds.
            AspectType.CloneServer(options.ConnectQueue, "null");
        }
    }
}
