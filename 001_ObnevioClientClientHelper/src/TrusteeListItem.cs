/*
 * Defines the list entry used for users and groups in security reports, with read-only fields and
 * one constructor per account source. Each constructor maps its source to a display name, trustee
 * ID, SID string, trustee type and user flag. Every constructor except the copy constructor
 * derives a search key from the display name, and CompareTo sorts by that key and then by SID.
 * GroupedTrusteeListItem adds a mutable Groups list, which ExpandGroups fills with the selected
 * groups a user belongs to.
 */
using System;
using System.Text;
using Obnevio.RepositoryAccess;
using LfPortable.Security.Principal;

namespace Obnevio.Client.ClientHelper
{
    public class TrusteeListItem : IComparable<TrusteeListItem>
    {
        public readonly string DisplayName;
        public readonly string TrusteeID;
        public readonly string SID;
        public readonly TrusteeType TrusteeType;

        public readonly bool IsUser;
        public readonly bool IsDisabled;

        /// <summary>
        /// Letters and digits of DisplayName, built by InitName and read only by CompareTo and the
        /// copy constructor.
        /// </summary>
        private string SearchName;

        /// <summary>
        /// Leaves every public field at its default, so DisplayName is null and SearchName is
        /// empty.
        /// </summary>
        public TrusteeListItem()
        {
            InitName();
        }

        /// <summary>
        /// Copies SearchName rather than recomputing it.
        /// </summary>
        public TrusteeListItem(TrusteeListItem inItem)
        {
            DisplayName = inItem.DisplayName;
            TrusteeID = inItem.TrusteeID;
            SID = inItem.SID;
            TrusteeType = inItem.TrusteeType;
            IsUser = inItem.IsUser;
            IsDisabled = inItem.IsDisabled;
            SearchName = inItem.SearchName;
        }

        public TrusteeListItem(string inDisplayName, string inTrusteeID, string inSID, TrusteeType inTrusteeType, bool inIsUser)
        {
            DisplayName = inDisplayName;
            TrusteeID = inTrusteeID;
            SID = inSID;
            TrusteeType = inTrusteeType;
            IsUser = inIsUser;
            InitName();
        }

        /// <summary>
        /// The display name becomes 'DisplayName (LoginName)', e.g. 'Sales (sales01)'. Besides the
        /// copy constructor, this is the only constructor that carries IsDisabled.
        /// </summary>
        public TrusteeListItem(ActiveDirectoryListEntry inADListEntry)
        {
            DisplayName = String.Format("{0} ({1})", inADListEntry.DisplayName, inADListEntry.LoginName);
            TrusteeID = inADListEntry.TrusteeID;

            SID = inADListEntry.SID;
            TrusteeType = TrusteeType.WindowsAccount;

            IsUser = inADListEntry.isUser;
            IsDisabled = inADListEntry.isDisabled;
            InitName();
        }

        public TrusteeListItem(LFLDAPListEntry inLDAPEntry)
        {

            DisplayName = String.Format("{0} ({1})", inLDAPEntry.Name, inLDAPEntry.DistinguishedName);
            TrusteeID = inLDAPEntry.DistinguishedName;

            SID = inLDAPEntry.SID;
            TrusteeType = TrusteeType.LdapAccount;

            IsUser = inLDAPEntry.IsUser;
            InitName();
        }

        /// <summary>
        /// Falls back to the directory-service name when the LDAP friendly name is empty, and
        /// counts the trustee as a user if it is either kind of user.
        /// </summary>
        public TrusteeListItem(TrusteeInfo trustee)
        {
            DisplayName = trustee.LdapFriendlyName;
            if (String.IsNullOrEmpty(DisplayName))
            {
                DisplayName = trustee.LfdsName;
            }
            TrusteeID = trustee.LdapDistinguishedName;
            SID = trustee.Sid.ToString();
            TrusteeType = trustee.TrusteeType;
            IsUser = trustee.IsLfdsUser || trustee.IsLdapUser;
            InitName();
        }

        public TrusteeListItem(AccountReference account)
        {
            DisplayName = account.AccountName;
            TrusteeID = account.AccountName;
            SID = account.ToSecurityIdentifier().ToString();
            IsUser = account.IsUser;
            TrusteeType = account.TrusteeType;
            IsDisabled = false;
            InitName();
        }

        /// <summary>
        /// The type is reduced to LFUser or LFGroup, with any source type other than LFUser
        /// becoming LFGroup.
        /// </summary>
        public TrusteeListItem(AccountInfo account)
        {
            DisplayName = account.Name;
            TrusteeID = account.Name;
            SID = account.Sid.ToString();
            IsUser = (account.TrusteeType == TrusteeType.LFUser);
            TrusteeType = IsUser ? TrusteeType.LFUser : TrusteeType.LFGroup;
            IsDisabled = false;
            InitName();
        }

        /// <summary>
        /// A directory-service SID decides the type over the user flag, giving LFDSAccount for
        /// users and groups alike.
        /// </summary>
        public TrusteeListItem(LFAccountInfo account)
        {
            DisplayName = account.Name;
            TrusteeID = account.Name;
            SID = account.Sid.ToString();
            IsUser = account.IsUser;
            if (AccountReference.IsLFDSAccountSid(account.Sid))
                TrusteeType = TrusteeType.LFDSAccount;
            else
                TrusteeType = IsUser ? TrusteeType.LFUser : TrusteeType.LFGroup;
            IsDisabled = false;
            InitName();
        }

        /// <summary>
        /// Example: 'Doe, J. (jdoe)' gives the search key 'DoeJjdoe'.
        /// </summary>
        private void InitName()
        {
            // Initialize the search name by striping all non alphabetic characters
            if (String.IsNullOrEmpty(DisplayName))
            {
                SearchName = "";
            }
            else
            {
                StringBuilder builder = new StringBuilder();
                for (int ii = 0; ii < DisplayName.Length; ii++)
                {
                    char curChar = DisplayName[ii];
                    if (Char.IsLetterOrDigit(curChar))
                    {
                        builder.Append(curChar);
                    }
                }
                SearchName = builder.ToString();
            }
        }

        /// <summary>
        /// Orders by search key with the culture-sensitive string comparison, then by SID, with a
        /// null SID compared as empty. Names that differ only in punctuation therefore sort by SID.
        /// </summary>
        public int CompareTo(TrusteeListItem other)
        {
            TrusteeListItem otherItem = other;

            int compare = this.SearchName.CompareTo(other.SearchName);

            if (0 != compare) return compare;

            string sid1 = "";
            if(!String.IsNullOrEmpty(this.SID))
            {
                sid1 = this.SID;
            }
            string sid2 = "";
            if (!String.IsNullOrEmpty(otherItem.SID))
            {
                sid2 = otherItem.SID;
            }
            return sid1.CompareTo(sid2);
        }
    }

    /// <summary>
    /// Groups holds the selected groups a user was reached through, filled by TraverseMembership;
    /// every constructor starts it empty.
    /// </summary>
    public class GroupedTrusteeListItem : TrusteeListItem
    {
        public System.Collections.Generic.List<TrusteeListItem> Groups = new System.Collections.Generic.List<TrusteeListItem>();

        public GroupedTrusteeListItem(string inDisplayName, string inTrusteeID, string inSID, TrusteeType inTrusteeType, bool inIsUser)
            : base(inDisplayName, inTrusteeID, inSID, inTrusteeType, inIsUser)
        {
        }

        public GroupedTrusteeListItem(ActiveDirectoryListEntry inADListEntry)
            : base(inADListEntry)
        {
        }

        public GroupedTrusteeListItem(LFLDAPListEntry inLDAPEntry)
            : base(inLDAPEntry)
        {
        }

        public GroupedTrusteeListItem(TrusteeInfo trustee)
            : base(trustee)
        {
        }

        public GroupedTrusteeListItem(AccountReference account)
            : base(account)
        {
        }

        public GroupedTrusteeListItem(AccountInfo account)
            : base(account)
        {
        }

        public GroupedTrusteeListItem(LFAccountInfo account)
            : base(account)
        {
        }

        /// <summary>
        /// ExpandGroups uses this constructor to copy caller items, so the copy's Groups starts
        /// empty even when item already has groups.
        /// </summary>
        public GroupedTrusteeListItem(TrusteeListItem item)
            : base(item)
        {
        }
    }
}
