/*
 * Reads and replaces the device's user accounts through the security administration proxy. It
 * converts between the proxy's UserAclEntryType records, which hold the permission and realms as
 * numbers, and AmtUserAcl, which holds them as enums. ResetUserAclEntries reads the current list,
 * removes the names it was not given, then adds or updates each given account. It carries a single
 * status, so the first nonzero code stops further calls and is returned.
 */
using System;
using System.Collections.Generic;

namespace IAMTRemoteStack.AmtSecurityAdmin
{
    public partial class AmtSecurityAdministration
    {
        public AmtUserAcl[] GetUserAclEntries()
        {
            UserAclEntryType[] entries;
            service.GetUserAclEntries(out entries);
            List<AmtUserAcl> acls = new List<AmtUserAcl>();
            // A null list from the proxy, or null realms on an entry, is read as empty.
            foreach (UserAclEntryType entry in entries ?? new UserAclEntryType[0])
            {
                AmtUserAclRealm[] realms = Array.ConvertAll(entry.Realms ?? new uint[0], r => (AmtUserAclRealm)r);
                acls.Add(new AmtUserAcl(entry.Username, entry.Password, (AccessPermissionType)entry.AccessPermission, realms));
            }
            return acls.ToArray();
        }

        /// <summary>
        /// Makes the device's accounts equal to the given ones: missing accounts are added, the
        /// others updated, and accounts not given are removed. Stops at the first failure.
        /// </summary>
        public AmtCallStatus ResetUserAclEntries(AmtUserAcl[] acls)
        {
            UserAclEntryType[] current;
            // If this read fails, its nonzero status means nothing is removed, added or updated,
            // and that status is returned.
            uint status = service.GetUserAclEntries(out current);
            List<string> existing = new List<string>();
            foreach (UserAclEntryType entry in current ?? new UserAclEntryType[0])
            {
                // Names are compared exactly and case-sensitively. Example: the device holds alice
                // and bob, acls holds bob and carol; alice is removed, bob updated and carol
                // added.
                if (Array.Exists(acls, a => a.Username == entry.Username))
                    existing.Add(entry.Username);
                else if (status == 0)
                    status = service.RemoveUserAclEntry(entry.Username);
            }
            foreach (AmtUserAcl acl in acls)
            {
                if (status != 0)
                    break;
                UserAclEntryType entry = new UserAclEntryType();
                entry.Username = acl.Username;
                entry.Password = acl.Password;
                entry.AccessPermission = (uint)acl.AccessPermission;
                // Realms must not be null here, or Array.ConvertAll throws.
                entry.Realms = Array.ConvertAll(acl.Realms, r => (uint)r);
                status = existing.Contains(acl.Username) ? service.UpdateUserAclEntry(entry) : service.AddUserAclEntry(entry);
            }
            return (AmtCallStatus)status;
        }

        /// <summary>
        /// Applies the pending network settings.
        /// </summary>
        public AmtCallStatus CommitChanges()
        {
            return (AmtCallStatus)service.CommitChanges();
        }
    }
}
