/*
 * Builds the trustee lists behind a security rights report. For the all-users case it reads
 * repository accounts and named users. It asks the repository, the directory-service store or the
 * Windows domain for group members, and flattens selected groups into the users they cover.
 * ExpandGroups drives the work: it drains the caller's list depth first while filling a SID-keyed
 * user table and a map from each group to its direct members, then TraverseMembership walks that
 * map from each selected group. Two static caches are filled on first use and shared by all
 * callers: the domain list from GetAllDomains and the access-right table behind the abbreviation
 * and display-name lookups.
 */
using Obnevio.DocumentServices;
using Obnevio.RepositoryAccess;
using Obnevio.RepositoryAccess.Admin;
using Obnevio.RepositoryAccess.Data;
using LfPortable.Security.Principal;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using LFAccess = Obnevio.RepositoryAccess;

namespace Obnevio.Client.ClientHelper
{
    public class SecurityReportManager
    {
        /// <summary>
        /// Domain names cached by GetAllDomains; null means not yet gathered, and GetGroupMembers
        /// reads it without forcing a refresh.
        /// </summary>
        static List<String> m_allDomains = null;

        /// <summary>
        /// Categories into which the access-right table built in initAccessRightsHelpers sorts each
        /// entry right.
        /// </summary>
        public enum AccessRightCategory
        {
            CATEGORY_VIEW,
            CATEGORY_ADD,
            CATEGORY_MODIFY,
            CATEGORY_DELETE,
            CATEGORY_SEETHRUREDACTIONS,
            CATEGORY_RECORDS_MANAGEMENT,
            CATEGORY_MANAGE_SECURITY,
            CATEGORY_DISCUSSIONS
        }

        /// <summary>
        /// One row of the access-right table; DisplayName holds a string-table resource id rather
        /// than final text, and GetEntryAccessRightDisplayName resolves it.
        /// </summary>
        public class EntryRightDef
        {
            public string DisplayName;
            public string Abbreviation;
            public AccessRightCategory Category;

            public EntryRightDef(string _DisplayName, string _Abbreviation, AccessRightCategory _Category)
            {
                DisplayName = _DisplayName;
                Abbreviation = _Abbreviation;
                Category = _Category;
            }
        }

        /// <summary>
        /// Turns each trustee row into an LFAccountInfo. Rows whose name ends in '$' are skipped,
        /// as are rows whose type is neither U (user) nor G (group). The result is the first pass
        /// of GetDefaultReportUserList.
        /// </summary>
        static List<LFAccountInfo> EnumObnevioAccounts(ISession session)
        {
            List<LFAccountInfo> obnevioAccounts = new List<LFAccountInfo>();
            using (LfConnection conn = new LfConnection(session))
            {
                conn.Open();
                using (LfCommand cmd = new LfCommand(@"SELECT trustee_name, sid, type, trustee_id FROM LF.trustee where trustee_id is not null", conn))
                using (LfDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        string trusteeName = (string)rdr[0];

                        // skip { NOBODY TESTGROUP1$ }
                        if (trusteeName.EndsWith("$")) continue;

                        LFSecurityIdentifier sid = new LFSecurityIdentifier((string)rdr[1]);
                        Byte[] sidBuffer = new Byte[sid.BinaryLength];
                        sid.GetBinaryForm(sidBuffer, 0);
                        string trusteeType = (string)rdr[2];
                        bool isUser = false;
                        if (trusteeType == "U") isUser = true;
                        else if (trusteeType == "G") isUser = false;
                        else continue;

                        if (rdr[3] != null)
                        {
                            Int32 trustee_id = (Int32)rdr[3];
                            obnevioAccounts.Add(new LFAccountInfo() { Name = trusteeName, Sid = sid, IsUser = isUser });
                        }

                    }
                }
            }

            return obnevioAccounts;
        }

        /// <summary>
        /// Returns the cached list unless it is still null or forceRefresh is set. A rebuild
        /// gathers the source and target names of every trust of each forest domain, then the
        /// domain's own name. Example: domains corp and eu with trusts between them yield corp and
        /// eu once each after Distinct.
        /// </summary>
        public static List<string> GetAllDomains(bool forceRefresh)
        {
            if ((m_allDomains == null) || forceRefresh)
            {
                List<string> allDomains = new List<string>();
                // A failure while listing the forest is logged and whatever was gathered so far is
                // still cached. A machine outside any domain therefore keeps an empty list until a
                // forced refresh.
                try
                {
                    foreach (System.DirectoryServices.ActiveDirectory.Domain dm in Forest.GetCurrentForest().Domains)
                    {
                        // dm.GetAllTrustRelationships() may throw an exception if NetBIOS is not enabled in DNS. 
                        // We want anything found by Forest.GetCurrentForest().Domains to be accessible.
                        try
                        {
                            TrustRelationshipInformationCollection trustRelations = dm.GetAllTrustRelationships();
                            foreach (TrustRelationshipInformation tr in trustRelations)
                            {
                                allDomains.Add(tr.SourceName);
                                allDomains.Add(tr.TargetName);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(ex, Logger.LogLevel.Informational);
                        }
                        allDomains.Add(dm.Name);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(ex, Logger.LogLevel.Informational);
                }

                // Distinct keeps first occurrences in order and compares strings case-sensitively,
                // so names differing only in case both stay.
                m_allDomains = allDomains.Distinct().ToList();
            }
            return m_allDomains;
        }

        //Given the SID of a group (LdapGroup or Azure AD group), return its non-recursive membership as ActiveDirectoryListEntry.
        public static List<ActiveDirectoryListEntry> GetGroupMembers(LFSecurityIdentifier groupSid)
        {
            // Members are read from the machine's own domain context, looked up by the group SID
            // string; a SID not found there gives an empty list.
            List<ActiveDirectoryListEntry> memberEntries = new List<ActiveDirectoryListEntry>();
            //If no domain is found from this machine (e.g. an Azure AD group on an on-premises server), no members are returned.
            if (GetAllDomains(false).Count <= 0)
            {
                return memberEntries;
            }
            // A directory failure during enumeration is logged and the entries added before it are
            // still returned, so the list can be partial.
            try
            {
                using (PrincipalContext pc = new PrincipalContext(ContextType.Domain))
                {
                    GroupPrincipal group = GroupPrincipal.FindByIdentity(pc, IdentityType.Sid, groupSid.ToString());
                    if (group != null)
                    {
                        foreach (Principal member in group.Members)
                        {
                            bool isUser = member is UserPrincipal;
                            // SID is stored as a string that ExpandGroups parses back into an
                            // LFSecurityIdentifier; TrusteeID takes the user principal name and
                            // LoginName the SAM account name.
                            memberEntries.Add(new ActiveDirectoryListEntry()
                            {
                                DisplayName = member.DisplayName,
                                DN = member.DistinguishedName,
                                SID = member.Sid.ToString(),
                                isUser = isUser,
                                Name = member.Name,
                                LoginName = member.SamAccountName,
                                TrusteeID = member.UserPrincipalName
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex, Logger.LogLevel.Informational);
            }

            return memberEntries;
        }

        //This is called when a report was executed for "All Users", which means entire Database user and Ad users.
        public static List<TrusteeListItem> GetDefaultReportUserList(ISession session)
        {
            List<TrusteeListItem> trusteeResults = new List<TrusteeListItem>();

            // Only key membership matters here; it lets the named-user pass below add just the
            // users missing from the trustee table.
            Dictionary<LFSecurityIdentifier, bool> dicAddedAcctInfo = new Dictionary<LFSecurityIdentifier, bool>();
            foreach (LFAccountInfo accountInfo in EnumObnevioAccounts(session))
            {
                // Add throws on a duplicate SID, so EnumObnevioAccounts must return each
                // account once.
                dicAddedAcctInfo.Add(accountInfo.Sid, true);

                TrusteeListItem listItem = new TrusteeListItem(accountInfo);

                trusteeResults.Add(listItem);
            }

            //add users that were deleted
            NamedUserCollection namedUserCollection = NamedUserDatabase.GetFromSession(session).GetNamedUserCollection();

            foreach (NamedUser nu in namedUserCollection)
            {
                // Named-user SIDs go through ToLFSid so they compare against the keys added from
                // the trustee table.
                if (dicAddedAcctInfo.ContainsKey(LFSecurityIdentifier.ToLFSid(nu.Sid))) continue;

                // The type is picked by the first SID test that matches, in the order Windows,
                // directory-service, LDAP; a SID matching none stays LFUser. These entries carry
                // no trustee ID and are always flagged as users.
                TrusteeType trusteeType = TrusteeType.LFUser;
                if (AccountReference.IsWindowsAccountSid(nu.Sid))
                    trusteeType = TrusteeType.WindowsAccount;
                else if (AccountReference.IsLFDSAccountSid(LFSecurityIdentifier.ToLFSid(nu.Sid)))
                    trusteeType = TrusteeType.LFDSAccount;
                else if (AccountReference.IsLdapAccountSid(nu.Sid))
                    trusteeType = TrusteeType.LdapAccount;

                trusteeResults.Add(new TrusteeListItem(nu.Name, null, nu.Sid.ToString(), trusteeType, true));
            }

            return trusteeResults;
        }

        /// <summary>
        /// Turns a selection of users and groups into the users it covers, each carrying the
        /// selected groups it was reached through. The caller's list is consumed: items are taken
        /// from the front, and nested groups found while expanding are pushed back onto the front,
        /// so expansion is depth first and the list is empty on return. A null list, or one that
        /// leaves userInfo empty, returns the default report list instead.
        /// </summary>
        public static List<GroupedTrusteeListItem> ExpandGroups(ISession session, List<GroupedTrusteeListItem> trustees)
        {
            Dictionary<LFSecurityIdentifier, GroupedTrusteeListItem> userInfo = new Dictionary<LFSecurityIdentifier, GroupedTrusteeListItem>();
            if (trustees != null)
            {
                // This is a lazy filter over a copy taken before draining, so it later yields only
                // the groups the caller passed in and never the nested ones found below; those are
                // the roots given to TraverseMembership.
                IEnumerable<GroupedTrusteeListItem> trusteeGroups = new List<GroupedTrusteeListItem>(trustees).Where(tr => !tr.IsUser);

                //membershipDict is the backward direction of group membership ship, that is 
                //key: group_sid -> value [user1_sid, user2_sid, ...] 
                Dictionary<LFSecurityIdentifier, HashSet<LFSecurityIdentifier>> membershipDict = new Dictionary<LFSecurityIdentifier, HashSet<LFSecurityIdentifier>>();
                while (trustees.Count > 0)
                {
                    // Example: select group A holding user U1 and group B, where B holds user U2.
                    // A is taken, U1 goes into userInfo, B is pushed to the front, and the map
                    // holds A->{U1,B}. B is taken next, giving B->{U2}, and U2 is stored. The
                    // result lists U1 and U2, each with A in Groups, and B appears in no Groups
                    // list.
                    GroupedTrusteeListItem tr = trustees[0];
                    trustees.RemoveAt(0);

                    LFSecurityIdentifier sid = tr.SID != null ? new LFSecurityIdentifier(tr.SID) : null;
                    // Only the first occurrence of a SID is stored, and only then does a group get
                    // a fresh member set; an item without a SID never enters userInfo. The stored
                    // item is a new copy, so Groups filled later leave the caller's objects
                    // untouched.
                    if ((sid != null) && !userInfo.ContainsKey(sid))
                    {
                        userInfo.Add(sid, new GroupedTrusteeListItem(tr));
                        if (!tr.IsUser) membershipDict[sid] = new HashSet<LFSecurityIdentifier>();
                    }

                    if (!tr.IsUser)
                    {
                        // Only repository groups, directory-service accounts and Windows accounts
                        // fetch members. A non-user item typed LFUser, or of a type with no case
                        // here such as LDAP, is dropped without expansion.
                        switch (tr.TrusteeType)
                        {
                            case TrusteeType.LFUser:
                                continue;
                            case TrusteeType.LFGroup:
                                // Direct members and linked accounts both become edges of this
                                // group. Each member must be an AccountReference for the cast
                                // below.
                                GroupInfo group = Account.GetInfo(sid, session) as GroupInfo;
                                if (group != null)
                                {
                                    foreach (IAccountReference member in group.Members)
                                    {
                                        AccountReference accountRef = (AccountReference)member;
                                        LFSecurityIdentifier accountRefSid = accountRef.LFToSecurityIdentifier();

                                        membershipDict[sid].Add(accountRefSid);

                                        // A member already in userInfo is not queued again, and
                                        // every group is stored before it is expanded. This ends
                                        // the walk for cycles such as A containing B containing A,
                                        // while the edge is still recorded for the traversal.
                                        if (!userInfo.ContainsKey(accountRefSid))
                                        {
                                            if (accountRef.IsUser)
                                            {
                                                GroupedTrusteeListItem member_item = new GroupedTrusteeListItem(accountRef);
                                                userInfo.Add(accountRefSid, member_item);
                                            }
                                            else
                                            {
                                                GroupedTrusteeListItem member_item = new GroupedTrusteeListItem(accountRef);
                                                trustees.Insert(0, member_item);
                                            }
                                        }
                                    }

                                    foreach (LFSecurityIdentifier linkedAccountSid in group.LinkedAccounts)
                                    {
                                        AccountReference linkedRef = new AccountReference(linkedAccountSid, session);
                                        membershipDict[sid].Add(linkedAccountSid);
                                        if (!userInfo.ContainsKey(linkedAccountSid))
                                        {
                                            if (linkedRef.IsUser)
                                            {
                                                GroupedTrusteeListItem member_item = new GroupedTrusteeListItem(linkedRef);
                                                userInfo.Add(linkedAccountSid, member_item);
                                            }
                                            else
                                            {
                                                GroupedTrusteeListItem member_item = new GroupedTrusteeListItem(linkedRef);
                                                trustees.Insert(0, member_item);
                                            }
                                        }
                                    }
                                }
                                continue;
                            case TrusteeType.LFDSAccount:
                                // Directory-service members come from GetLFDSGroupMembers, and
                                // their SID strings are parsed back into identifiers.
                                foreach (TrusteeListItem member in GetLFDSGroupMembers(sid, session))
                                {
                                    LFSecurityIdentifier memberSid = new LFSecurityIdentifier(member.SID);

                                    membershipDict[sid].Add(memberSid);

                                    if (!userInfo.ContainsKey(memberSid))
                                    {
                                        if (member.IsUser)
                                        {
                                            GroupedTrusteeListItem member_item = new GroupedTrusteeListItem(member);
                                            userInfo.Add(memberSid, member_item);
                                        }
                                        else
                                        {
                                            GroupedTrusteeListItem member_item = new GroupedTrusteeListItem(member);
                                            trustees.Insert(0, member_item);
                                        }
                                    }
                                }
                                continue;
                            case TrusteeType.WindowsAccount:
                                // Windows members come from the domain through GetGroupMembers, so
                                // with no reachable domain such a group adds no users.
                                foreach (ActiveDirectoryListEntry member in GetGroupMembers(sid))
                                {
                                    LFSecurityIdentifier memberSid = new LFSecurityIdentifier(member.SID);

                                    membershipDict[sid].Add(memberSid);

                                    if (!userInfo.ContainsKey(memberSid))
                                    {
                                        if (member.isUser)
                                        {
                                            GroupedTrusteeListItem member_item = new GroupedTrusteeListItem(member);
                                            userInfo.Add(memberSid, member_item);
                                        }
                                        else
                                        {
                                            GroupedTrusteeListItem member_item = new GroupedTrusteeListItem(member);
                                            trustees.Insert(0, member_item);
                                        }
                                    }
                                }
                                continue;
                        }
                    }
                    else
                    {
                        //This is for "all users" the last fixed item in the Trustee selection window
                        if ((tr.DisplayName == StringTable.GetString("RIGHTS_REPORT_ALL_USERS")) && (tr.SID == null))
                        {
                            // The all-users marker is recognized by its localized display name
                            // together with a null SID, so it never enters userInfo itself. It
                            // adds every default report account not already present, and those
                            // accounts get no group edges.
                            foreach (TrusteeListItem accountInfo in GetDefaultReportUserList(session))
                            {
                                if (!userInfo.ContainsKey(new LFSecurityIdentifier(accountInfo.SID)))
                                {
                                    userInfo.Add(new LFSecurityIdentifier(accountInfo.SID), new GroupedTrusteeListItem(accountInfo));
                                }
                            }
                        }
                    }
                }

                // Populate information about group membership for each user
                foreach (GroupedTrusteeListItem trusteeGroup in trusteeGroups)
                {
                    // Runs once per selected group, so a user reached through two selected groups
                    // carries both in Groups.
                    TraverseMembership(trusteeGroup, membershipDict, userInfo);
                }
            }

            // A non-null input has been drained to empty but not null here, so the fallback branch
            // covers a null input or an empty userInfo.
            if ((trustees != null) && (userInfo.Count != 0))
            {
                List<LFSecurityIdentifier> keys = new List<LFSecurityIdentifier>(userInfo.Keys);
                List<GroupedTrusteeListItem> results = new List<GroupedTrusteeListItem>();
                foreach (LFSecurityIdentifier sid in keys)
                {
                    // Only entries flagged as users are returned, in the order userInfo enumerates
                    // its keys; groups gathered during expansion stay out.
                    if (userInfo[sid].IsUser)
                    {
                        results.Add(userInfo[sid]);
                    }
                }

                return results;
            }
            else
            {
                // Fallback items are wrapped as GroupedTrusteeListItem with empty Groups.
                return GetDefaultReportUserList(session)
                    .Select(tr => new GroupedTrusteeListItem(tr))
                    .ToList();
            }
        }

        /// <summary>
        /// Breadth-first walk from root over the group-to-members map, adding root to the Groups
        /// list of each member it reaches, nested groups included. The visited set ends cycles.
        /// Every member SID in the map must be a key of results for the lookup below.
        /// </summary>
        static void TraverseMembership(GroupedTrusteeListItem root, Dictionary<LFSecurityIdentifier, HashSet<LFSecurityIdentifier>> membershipDict, Dictionary<LFSecurityIdentifier, GroupedTrusteeListItem> results)
        {
            HashSet<LFSecurityIdentifier> visitedNodes = new HashSet<LFSecurityIdentifier>();
            Queue<LFSecurityIdentifier> traverseSids = new Queue<LFSecurityIdentifier>();
            traverseSids.Enqueue(new LFSecurityIdentifier(root.SID));
            while (traverseSids.Count > 0)
            {
                LFSecurityIdentifier treverseSid = traverseSids.Dequeue();
                if (!visitedNodes.Contains(treverseSid))
                {
                    visitedNodes.Add(treverseSid);
                    if (membershipDict.ContainsKey(treverseSid))
                    {
                        foreach (LFSecurityIdentifier member in membershipDict[treverseSid])
                        {
                            results[member].Groups.Add(root);
                            traverseSids.Enqueue(member);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds items through the LFAccountInfo constructor, so a directory-service SID gets type
        /// LFDSAccount and any other SID gets LFUser or LFGroup by its user flag. Each returned
        /// account must be an AccountReference for the cast.
        /// </summary>
        public static List<TrusteeListItem> GetLFDSGroupMembers(LFSecurityIdentifier grpSid, ISession session)
        {
            List<TrusteeListItem> members = new List<TrusteeListItem>();

            foreach (IAccountReference acct in Obnevio.RepositoryAccess.Trustee.EnumGroups(grpSid, session))
            {
                AccountReference acctRef = (AccountReference)acct;
                TrusteeListItem item = new TrusteeListItem
                    (new LFAccountInfo() { IsUser = acctRef.IsUser, Name = acctRef.AccountName, Sid = acctRef.LFToSecurityIdentifier() }
                    );

                members.Add(item);
            }

            return members;
        }

        /// <summary>
        /// Lookup from each entry right to its resource id, abbreviation and category; null until
        /// the first lookup builds it.
        /// </summary>
        static Dictionary<EntryRights, EntryRightDef> dictAccessRights = null;

        /// <summary>
        /// Builds the table once. A right with no row here makes both lookups below throw
        /// KeyNotFoundException.
        /// </summary>
        static void initAccessRightsHelpers()
        {
            if (dictAccessRights != null)
                return;

            dictAccessRights = new Dictionary<EntryRights, EntryRightDef>();

            // Example: Browse gives abbreviation Brs in CATEGORY_VIEW, and its display text comes
            // from resource ACCESS_RIGHT_BROWSE_DESC.
            dictAccessRights[EntryRights.Browse] = new EntryRightDef("ACCESS_RIGHT_BROWSE_DESC", "Brs", AccessRightCategory.CATEGORY_VIEW);
            dictAccessRights[EntryRights.ReadContent] = new EntryRightDef("ACCESS_RIGHT_READ_DESC", "Rea", AccessRightCategory.CATEGORY_VIEW);
            dictAccessRights[EntryRights.WriteContent] = new EntryRightDef("ACCESS_RIGHT_WRITECONTENT_DESC", "MCn", AccessRightCategory.CATEGORY_MODIFY);
            dictAccessRights[EntryRights.AddDocument] = new EntryRightDef("ACCESS_RIGHT_ADDPAGE_DESC", "ADa", AccessRightCategory.CATEGORY_ADD);
            dictAccessRights[EntryRights.DeleteEntry] = new EntryRightDef("ACCESS_RIGHT_DELETE_DESC", "Del", AccessRightCategory.CATEGORY_DELETE);
            dictAccessRights[EntryRights.RenameEntry] = new EntryRightDef("ACCESS_RIGHT_RENAME_DESC", "Ren", AccessRightCategory.CATEGORY_MODIFY);
            dictAccessRights[EntryRights.RemovePages] = new EntryRightDef("ACCESS_RIGHT_REMOVEPAGE_DESC", "DPg", AccessRightCategory.CATEGORY_DELETE);
            dictAccessRights[EntryRights.ViewAnnotations] = new EntryRightDef("ACCESS_RIGHT_SEEANNOTATIONS_DESC", "SAn", AccessRightCategory.CATEGORY_VIEW);
            dictAccessRights[EntryRights.EditAnnotations] = new EntryRightDef("ACCESS_RIGHT_ANNOTATE_DESC", "Ann", AccessRightCategory.CATEGORY_MODIFY);
            dictAccessRights[EntryRights.SeeThroughRedactions] = new EntryRightDef("ACCESS_RIGHT_SEETHROUGHREDACTIONS_DESC", "Red", AccessRightCategory.CATEGORY_SEETHRUREDACTIONS);
            dictAccessRights[EntryRights.WriteMetadata] = new EntryRightDef("ACCESS_RIGHT_WRITEMETADATA_DESC", "WMe", AccessRightCategory.CATEGORY_MODIFY);
            dictAccessRights[EntryRights.CreateDocument] = new EntryRightDef("ACCESS_RIGHT_CREATEDOCUMENT_DESC", "CrD", AccessRightCategory.CATEGORY_ADD);
            dictAccessRights[EntryRights.CreateFolder] = new EntryRightDef("ACCESS_RIGHT_CREATEFOLDER_DESC", "CrF", AccessRightCategory.CATEGORY_ADD);
            dictAccessRights[EntryRights.ChangeSecurity] = new EntryRightDef("ACCESS_RIGHT_READPERMISSIONS_DESC", "RAc", AccessRightCategory.CATEGORY_MANAGE_SECURITY);
            dictAccessRights[EntryRights.ChangePermissions] = new EntryRightDef("ACCESS_RIGHT_CHANGEPERMISSIONS_DESC", "WAc", AccessRightCategory.CATEGORY_MANAGE_SECURITY);
            dictAccessRights[EntryRights.TakeOwnership] = new EntryRightDef("ACCESS_RIGHT_TAKEOWNERSHIP_DESC", "COw", AccessRightCategory.CATEGORY_MANAGE_SECURITY);
            dictAccessRights[EntryRights.SetReviewDate] = new EntryRightDef("ACCESS_RIGHT_SETREVIEWDATE_DESC", "SRD", AccessRightCategory.CATEGORY_RECORDS_MANAGEMENT);
            dictAccessRights[EntryRights.Freeze] = new EntryRightDef("ACCESS_RIGHT_FREEZE_DESC", "Frz", AccessRightCategory.CATEGORY_RECORDS_MANAGEMENT);
            dictAccessRights[EntryRights.SetEventDate] = new EntryRightDef("ACCESS_RIGHT_SETEVENTDATE_DESC", "EvT", AccessRightCategory.CATEGORY_RECORDS_MANAGEMENT);
            dictAccessRights[EntryRights.Close] = new EntryRightDef("ACCESS_RIGHT_CLOSE_DESC", "Cls", AccessRightCategory.CATEGORY_RECORDS_MANAGEMENT);
        }

        /// <summary>
        /// Returns the short code of a right, e.g. DeleteEntry gives Del.
        /// </summary>
        public static string GetEntryAccessRightAbbreviation(EntryRights right)
        {
            initAccessRightsHelpers();

            return dictAccessRights[right].Abbreviation;
        }

        /// <summary>
        /// Passes the stored resource id to StringTable.GetString, which returns the id itself when
        /// no text is found.
        /// </summary>
        public static string GetEntryAccessRightDisplayName(EntryRights ar)
        {
            initAccessRightsHelpers();

            return StringTable.GetString(dictAccessRights[ar].DisplayName);
        }
    }
}
