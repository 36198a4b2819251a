/*
 * Three plain data holders with public fields and no behaviour. Each pairs a name with a security
 * identifier and a user flag. The directory entry type also carries a path, distinguished name,
 * display and login names, a key and a disabled flag.
 */
using System.DirectoryServices;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Web;

namespace Obnevio.Client.ClientHelper
{
    public class LFAccountInfo
    {
        public string Name;
        /// <summary>
        /// This one holds the identifier as a typed value, whereas the other two classes keep SID
        /// as a string.
        /// </summary>
        public LfPortable.Security.Principal.LFSecurityIdentifier Sid;
        public bool IsUser;
    }
    public class ActiveDirectoryListEntry
    {
        public string Path;
        public string DN;
        public string DisplayName;
        public string LoginName;
        public string TrusteeID;
        public string Name;
        public string SID;
        public bool isUser;
        public string key;
        public bool isDisabled;

    }

    public class LFLDAPListEntry
    {
        public string DistinguishedName;
        public string Name;
        public string SID;
        public bool IsUser;
    }
}
