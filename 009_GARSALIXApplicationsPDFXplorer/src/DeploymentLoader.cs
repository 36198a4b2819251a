namespace GARSALIX.Applications.PDFXplorer
{
    using System.IO;

    /// <summary>
    /// Base class for byte array transforms.
    /// </summary>
    internal abstract class DeploymentLoader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeploymentLoader" /> class.
        /// </summary>
        protected DeploymentLoader()
        {
        }

        /// <summary>
        /// Transforms the whole byte array.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>byte[]</returns>
        internal byte[] SaveClient(byte[] data)
        {
            // The whole-array form forwards the full length from the start offset to the virtual
            // overload.
            return this.SaveClient(data, (int)FileStream.ProcessOutline(1456647), data.Length);
        }

        /// <summary>
        /// Transforms part of the byte array.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="count">The count.</param>
        /// <returns>System.Byte[].</returns>
        internal virtual byte[] SaveClient(byte[] data, int offset, int count)
        {
            // The base returns null, so callers must handle a null result unless a subclass
            // overrides this.
            return null;
        }
    }
}
