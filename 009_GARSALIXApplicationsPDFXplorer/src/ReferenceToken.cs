using System.Security.Cryptography;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>The SHA-256 hash that the keys of revisions 5 and 6 start from.</summary>
    internal class ReferenceToken
    {
        internal byte[] PublishReference(byte[] data)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(data);
            }
        }
    }
}
