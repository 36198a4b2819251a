// Stand-in for System.DirectoryServices.AccountManagement (absent from Mono): no directory domain
// can be reached, so a domain context cannot be opened and no group is found. Only the members
// ClientHelper's SecurityReportManager calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Principal;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.DirectoryServices.AccountManagement
{
    // The helper is compiled against the framework's assembly, so each called member keeps its value there.
    public enum ContextType { Domain = 1 }
    public enum IdentityType { Sid = 4 }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
            throw new PlatformNotSupportedException("No directory domain can be reached from this machine.");
        }

        public void Dispose()
        {
        }
    }

    public abstract class Principal
    {
        public string DisplayName { get { return null; } }
        public string DistinguishedName { get { return null; } }
        public SecurityIdentifier Sid { get { return null; } }
        public string Name { get { return null; } }
        public string SamAccountName { get { return null; } }
        public string UserPrincipalName { get { return null; } }
    }

    public class UserPrincipal : Principal
    {
    }

    public class PrincipalCollection : IEnumerable<Principal>
    {
        public IEnumerator<Principal> GetEnumerator()
        {
            return new List<Principal>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GroupPrincipal : Principal
    {
        public PrincipalCollection Members { get { return new PrincipalCollection(); } }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, IdentityType identityType, string identityValue)
        {
            return null;
        }
    }
}
