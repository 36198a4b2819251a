// Stand-in for the repository SDK's security identifiers, accounts, trustees, named users and its
// SQL data classes, working on the trustees of the in-memory repository. SIDs of this stand-in:
// S-1-5-... Windows accounts, S-1-1000-... repository users and groups, S-1-1001-... directory
// service (LFDS) accounts, S-1-1002-... LDAP accounts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Obnevio.RepositoryAccess;

namespace LfPortable.Security.Principal
{
    public class LFSecurityIdentifier
    {
        private SecurityIdentifier m_sid;

        public LFSecurityIdentifier(string sid)
        {
            m_sid = new SecurityIdentifier(sid);
        }

        public int BinaryLength { get { return m_sid.BinaryLength; } }

        public void GetBinaryForm(byte[] binaryForm, int offset)
        {
            m_sid.GetBinaryForm(binaryForm, offset);
        }

        public static LFSecurityIdentifier ToLFSid(SecurityIdentifier sid)
        {
            return new LFSecurityIdentifier(sid.Value);
        }

        public override bool Equals(object obj)
        {
            return obj is LFSecurityIdentifier && ((LFSecurityIdentifier)obj).m_sid.Equals(m_sid);
        }

        public override int GetHashCode()
        {
            return m_sid.GetHashCode();
        }

        public override string ToString()
        {
            return m_sid.Value;
        }
    }
}

namespace Obnevio.RepositoryAccess
{
    using LfPortable.Security.Principal;

    public interface IAccountReference
    {
    }

    /// <summary>A trustee by SID; one the repository does not know is named by its SID.</summary>
    public class AccountReference : IAccountReference
    {
        private LFSecurityIdentifier m_sid;
        private TrusteeRecord m_trustee;

        public AccountReference(LFSecurityIdentifier sid, ISession session)
        {
            m_sid = sid;
            m_trustee = Session.Repo(session).FindTrustee(sid);
        }

        public string AccountName { get { return m_trustee != null ? m_trustee.Name : m_sid.ToString(); } }
        public bool IsUser { get { return m_trustee == null || m_trustee.Type == "U"; } }
        public TrusteeType TrusteeType { get { return m_trustee != null ? m_trustee.TrusteeType : TrusteeType.LFUser; } }
        public string LdapFriendlyName { get { return m_trustee != null ? m_trustee.FriendlyName : null; } }

        public SecurityIdentifier ToSecurityIdentifier()
        {
            return new SecurityIdentifier(m_sid.ToString());
        }

        public LFSecurityIdentifier LFToSecurityIdentifier()
        {
            return m_sid;
        }

        public static bool IsWindowsAccountSid(SecurityIdentifier sid)
        {
            return sid.Value.StartsWith("S-1-5-");
        }

        public static bool IsLFDSAccountSid(LFSecurityIdentifier sid)
        {
            return sid.ToString().StartsWith("S-1-1001-");
        }

        public static bool IsLdapAccountSid(SecurityIdentifier sid)
        {
            return sid.Value.StartsWith("S-1-1002-");
        }
    }

    public class AccountInfo
    {
        public string Name { get; internal set; }
        public LFSecurityIdentifier Sid { get; internal set; }
        public TrusteeType TrusteeType { get; internal set; }
    }

    public class GroupInfo : AccountInfo
    {
        public List<IAccountReference> Members { get; internal set; }
        public List<LFSecurityIdentifier> LinkedAccounts { get; internal set; }
    }

    public class TrusteeInfo
    {
        public LFSecurityIdentifier Sid { get; internal set; }
        public TrusteeType TrusteeType { get; internal set; }
        public string LdapFriendlyName { get; internal set; }
        public string LfdsName { get; internal set; }
        public string LdapDistinguishedName { get; internal set; }
        public bool IsLfdsUser { get; internal set; }
        public bool IsLdapUser { get; internal set; }
    }

    public static class Account
    {
        /// <summary>A GroupInfo for a group, with its members and linked accounts.</summary>
        public static AccountInfo GetInfo(LFSecurityIdentifier sid, ISession session)
        {
            TrusteeRecord trustee = Session.Repo(session).FindTrustee(sid);
            if (trustee == null)
                throw new Exception("Account not found: " + sid);
            if (trustee.Type != "G")
                return new AccountInfo { Name = trustee.Name, Sid = sid, TrusteeType = trustee.TrusteeType };
            return new GroupInfo
            {
                Name = trustee.Name,
                Sid = sid,
                TrusteeType = trustee.TrusteeType,
                Members = trustee.Members.Select(m => (IAccountReference)new AccountReference(m, session)).ToList(),
                LinkedAccounts = trustee.LinkedAccounts.ToList()
            };
        }
    }

    public static class Trustee
    {
        /// <summary>The members of a directory service group.</summary>
        public static IEnumerable<IAccountReference> EnumGroups(LFSecurityIdentifier groupSid, ISession session)
        {
            TrusteeRecord trustee = Session.Repo(session).FindTrustee(groupSid);
            return trustee == null ? new IAccountReference[0] : trustee.Members.Select(m => (IAccountReference)new AccountReference(m, session)).ToList();
        }
    }
}

namespace Obnevio.RepositoryAccess.Admin
{
    public class NamedUser
    {
        public string Name { get; internal set; }
        public SecurityIdentifier Sid { get; internal set; }
    }

    public class NamedUserCollection : List<NamedUser>
    {
    }

    public class NamedUserDatabase
    {
        private ISession m_session;

        public static NamedUserDatabase GetFromSession(ISession session)
        {
            return new NamedUserDatabase { m_session = session };
        }

        public NamedUserCollection GetNamedUserCollection()
        {
            var result = new NamedUserCollection();
            result.AddRange(Session.Repo(m_session).NamedUsers.Select(u => new NamedUser { Name = u.Key, Sid = new SecurityIdentifier(u.Value) }));
            return result;
        }
    }
}

namespace Obnevio.RepositoryAccess.Data
{
    public class LfConnection : IDisposable
    {
        internal Repository Repository;

        public LfConnection(ISession session)
        {
            Repository = Session.Repo(session);
        }

        public void Open()
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Runs "SELECT col, ... FROM LF.trustee [WHERE col IS [NOT] NULL]" over the repository's
    /// trustees (columns trustee_name, sid, type, trustee_id); other statements are refused.
    /// </summary>
    public class LfCommand : IDisposable
    {
        private string m_sql;
        private LfConnection m_connection;

        public LfCommand(string sql, LfConnection connection)
        {
            m_sql = sql;
            m_connection = connection;
        }

        public LfDataReader ExecuteReader()
        {
            Match m = Regex.Match(m_sql, @"^\s*SELECT\s+(.+?)\s+FROM\s+LF\.trustee(?:\s+WHERE\s+(\w+)\s+IS\s+(NOT\s+)?NULL)?\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success)
                throw new NotSupportedException("Statement not supported by the repository stand-in: " + m_sql);
            var rows = m_connection.Repository.Trustees.Select(t => new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
            {
                { "trustee_name", t.Name }, { "sid", t.Sid.ToString() }, { "type", t.Type }, { "trustee_id", t.TrusteeId ?? DBNull.Value }
            });
            if (m.Groups[2].Success)
            {
                string column = m.Groups[2].Value;
                bool notNull = m.Groups[3].Success;
                rows = rows.Where(r => (r[column] is DBNull) != notNull);
            }
            string[] columns = m.Groups[1].Value.Split(',').Select(c => c.Trim()).ToArray();
            return new LfDataReader { Rows = rows.Select(r => columns.Select(c => r[c]).ToArray()).ToList() };
        }

        public void Dispose()
        {
        }
    }

    public class LfDataReader : IDisposable
    {
        internal List<object[]> Rows;
        private int m_row = -1;

        public bool Read()
        {
            return ++m_row < Rows.Count;
        }

        public object this[int column]
        {
            get { return Rows[m_row][column]; }
        }

        public void Dispose()
        {
        }
    }
}

namespace Obnevio.DocumentServices
{
    // The helper imports this namespace; it uses none of its classes.
    internal static class NamespaceMarker
    {
    }
}
