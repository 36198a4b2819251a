using System.Security.Cryptography.X509Certificates;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal partial class ResourceOptions
    {
        /// <summary>
        /// Creates an instance without setting any state, because the constructor body is empty.
        /// </summary>
        public ResourceOptions()
        {
        }
    }
}
