/*
 * Wraps a GeneralInfoService and caches the values that do not change during a session. The core
 * version, firmware version with its version list, provisioning state and provisioning mode are
 * fetched once and reused until ClearCache runs. Host name, network state, password model,
 * security parameters and the IDE-R log are read from the service on every call. FetchCache fills
 * all cached values in one pass.
 */
using System;

namespace IAMTRemoteStack
{
    public class AmtGeneralInfo
    {
        /// <summary>
        /// The raw mode number from the service is cast to this enum; a value outside 0 to 2 still
        /// casts without error.
        /// </summary>
        public enum ProvisioningMode
        {
            Current = 0,
            Enterprise = 1,
            SmallBusiness = 2
        }

        GeneralInfoService generalInfoService;

        string CoreVersionCache = null;
        string FirmwareVersionCache = null;
        /// <summary>
        /// Filled together with FirmwareVersionCache by a single GetCodeVersions call.
        /// </summary>
        FirmwareVersionType[] VersionsCache = null;
        /// <summary>
        /// Provisioning state uses a separate flag because every enum value could be a real answer,
        /// so no sentinel value is free.
        /// </summary>
        bool ProvisioningStateCacheSet = false;
        /// <summary>
        /// MaxValue marks "not fetched", so a real mode of MaxValue would be fetched again on each
        /// call.
        /// </summary>
        uint ProvisioningModeCache = System.UInt32.MaxValue;
        ProvisioningStateType ProvisioningStateCache = ProvisioningStateType.ProvisioningStatePost;

        public AmtGeneralInfo(GeneralInfoService service)
        {
            this.generalInfoService = service;
        }

        /// <summary>
        /// Cached getters still answer after this. Any call that has to reach the service would
        /// dereference the null field, so nothing else should be called once disposed.
        /// </summary>
        public void Dispose()
        {
            this.generalInfoService.Dispose();
            this.generalInfoService = null;
        }

        public void ClearCache()
        {
            CoreVersionCache = null;
            FirmwareVersionCache = null;
            VersionsCache = null;
            // Only the flag is reset; the old state value is overwritten on the next fetch.
            ProvisioningStateCacheSet = false;
            ProvisioningModeCache = System.UInt32.MaxValue;
        }

        public void FetchCache()
        {
            GetCoreVersion();
            GetFirmwareVersion();
            GetProvisioningState();
            GetProvisioningMode();
        }

        public string GetCoreVersion()
        {
            if (CoreVersionCache != null) return CoreVersionCache;
            // A null result is not cached, so the next call asks the service again.
            generalInfoService.GetCoreVersion(out CoreVersionCache);
            return CoreVersionCache;
        }

        public string GetFirmwareVersion()
        {
            if (FirmwareVersionCache != null) return FirmwareVersionCache;
            generalInfoService.GetCodeVersions(out FirmwareVersionCache, out VersionsCache);
            return FirmwareVersionCache;
        }

        public FirmwareVersionType[] GetVersions()
        {
            // The version list has no call of its own; it comes from the same service call as the
            // firmware version.
            if (VersionsCache == null) GetFirmwareVersion();
            return VersionsCache;
        }

        public string GetHostName()
        {
            string HostName;
            this.generalInfoService.GetHostName(out HostName);
            return HostName;
        }

        public Boolean GetNetworkState()
        {
            bool b;
            this.generalInfoService.GetNetworkState(out b);
            return b;
        }

        public PasswordModelType GetPasswordModel()
        {
            PasswordModelType t;
            this.generalInfoService.GetPasswordModel(out t);
            return t;
        }

        public ProvisioningMode GetProvisioningMode()
        {
            if (ProvisioningModeCache != System.UInt32.MaxValue) return (ProvisioningMode)ProvisioningModeCache;
            this.generalInfoService.GetProvisioningMode(out ProvisioningModeCache);
            return (ProvisioningMode)ProvisioningModeCache;
        }

        public ProvisioningStateType GetProvisioningState()
        {
            if (ProvisioningStateCacheSet) return ProvisioningStateCache;
            this.generalInfoService.GetProvisioningState(out ProvisioningStateCache);
            ProvisioningStateCacheSet = true;
            return ProvisioningStateCache;
        }

        public AmtCallStatus GetSecurityParameters(out bool EnterpriseMode, out bool TlsEnabled, out bool HwCryptoEnabled, out ProvisioningStateType ProvisioningState, out bool NetworkInterfaceEnabled, out bool SOLEnabled, out bool IDEREnabled, out bool FWUpdateEnabled, out bool LinkIsUp)
        {
            return (AmtCallStatus)this.generalInfoService.GetSecurityParameters(out EnterpriseMode, out TlsEnabled, out HwCryptoEnabled, out ProvisioningState, out NetworkInterfaceEnabled, out SOLEnabled, out IDEREnabled, out FWUpdateEnabled, out LinkIsUp);
        }

        public IderSessionLogEntryType[] GetIderSessionLog()
        {
            IderSessionLogEntryType[] log = null;
            this.generalInfoService.GetIderSessionLog(out log);
            return log;
        }
    }
}
