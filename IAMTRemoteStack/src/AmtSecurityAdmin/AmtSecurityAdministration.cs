/*
 * Builds the security administration proxy for a system, pointed at its address and credentials
 * through InitService, and reads the firmware core version string from it.
 */
using System;

namespace IAMTRemoteStack.AmtSecurityAdmin
{
    /// <summary>
    /// Security administration of a system (the user accounts are in
    /// AmtSecurityAdministration.Users.cs).
    /// </summary>
    public partial class AmtSecurityAdministration
    {
        private AmtSystem system;
        private SecurityAdministrationService service;

        public AmtSecurityAdministration(AmtSystem system)
        {
            this.system = system;
            service = new SecurityAdministrationService();
            // InitService must run before any call, since it sets the proxy's URL and credentials.
            system.InitService(service);
        }

        public string GetCoreVersion()
        {
            string version;
            service.GetCoreVersion(out version);
            return version;
        }
    }
}
