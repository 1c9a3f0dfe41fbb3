/*
 * Defines the account record passed to and from the security administration: the name, the
 * password, where the account may log in from, and the realms it is granted. Both enums take
 * implicit values from 0 in declaration order, so the realms run 0 to 15. These are the numbers
 * the Users code converts to and from uint.
 */
using System;

namespace IAMTRemoteStack.AmtSecurityAdmin
{
    public enum AccessPermissionType
    {
        LocalOnly,
        NetworkOnly,
        AnyNetworkAndLocal
    }

    /// <summary>
    /// The sixteen realms an account can be given.
    /// </summary>
    public enum AmtUserAclRealm
    {
        Redirection,
        PT_Administration,
        Hardware_Asset,
        Remote_Control,
        Storage,
        Event_Manager,
        Storage_Administration,
        Agent_Presence_Local,
        Agent_Presence_Remote,
        Circuit_Breaker,
        Network_Time,
        General_Info,
        Firmware_Update,
        Event_Log_Reader,
        Local_PET_Alerts,
        Admin
    }

    public class AmtUserAcl
    {
        string username;
        string password;
        AccessPermissionType accessPermission;

        public AmtUserAcl(string username, string password, AccessPermissionType accessPermission, AmtUserAclRealm[] realms)
        {
            this.username = username;
            this.password = password;
            this.accessPermission = accessPermission;
            Realms = realms;
        }

        public string Username
        {
            get { return username; }
        }

        /// <summary>
        /// Null for an account read from the device.
        /// </summary>
        public string Password
        {
            get { return password; }
        }

        public AccessPermissionType AccessPermission
        {
            get { return accessPermission; }
        }

        /// <summary>
        /// Unlike the other fields, the realms can be replaced after construction.
        /// ResetUserAclEntries converts them and fails on null.
        /// </summary>
        public AmtUserAclRealm[] Realms { get; set; }
    }
}
