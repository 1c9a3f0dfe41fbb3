using System;

namespace IAMTRemoteStack
{
    /// <summary>
    /// System defense: filters and policies kept by the device under creation handles.
    /// </summary>
    public class AmtCircuitBreaker
    {
        CircuitBreakerService service;

        public AmtCircuitBreaker(AmtSystem system)
        {
            service = new CircuitBreakerService();
            system.InitService(service);
        }

        public CircuitBreakerPolicyInfoType[] GetCircuitBreakerPolicies()
        {
            CircuitBreakerPolicyInfoType[] policies;
            service.GetPolicies(out policies);
            return policies ?? new CircuitBreakerPolicyInfoType[0];
        }

        public CircuitBreakerFilterInfoType[] GetCircuitBreakerFilters()
        {
            CircuitBreakerFilterInfoType[] filters;
            service.GetFilters(out filters);
            return filters ?? new CircuitBreakerFilterInfoType[0];
        }

        /// <summary>
        /// Null when the device refuses the handle.
        /// </summary>
        public CircuitBreakerFilterInfoType GetCircuitBreakerFilter(uint filterHandle)
        {
            CircuitBreakerFilterType filter;
            if (service.GetFilter(filterHandle, out filter) != 0)
                return null;
            CircuitBreakerFilterInfoType info = new CircuitBreakerFilterInfoType();
            info.Filter = filter;
            info.FilterCreationHandle = filterHandle;
            return info;
        }

        public bool IsPolicyActive(uint policyHandle, uint hardwareInterface)
        {
            uint enabled;
            return service.GetEnabledPolicy(hardwareInterface, out enabled) == 0 && enabled == policyHandle;
        }

        /// <summary>
        /// Disables the policy enabled on the wired interface.
        /// </summary>
        public AmtCallStatus CircuitBreakerDisablePolicy()
        {
            return (AmtCallStatus)service.DisablePolicy(0);
        }

        public AmtCallStatus CircuitBreakerRemovePolicy(uint policyHandle)
        {
            return (AmtCallStatus)service.RemovePolicy(policyHandle);
        }

        public AmtCallStatus CircuitBreakerRemoveFilter(uint filterHandle)
        {
            return (AmtCallStatus)service.RemoveFilter(filterHandle);
        }

        /// <summary>
        /// Returns the policy's handle, or uint.MaxValue when the device refuses it.
        /// </summary>
        public uint CircuitBreakerCreatePolicy(CircuitBreakerPolicyType policy)
        {
            uint handle;
            return service.CreatePolicy(policy, out handle) == 0 ? handle : uint.MaxValue;
        }

        public AmtCallStatus CircuitBreakerEnablePolicy(uint policyHandle, uint hardwareInterface)
        {
            return (AmtCallStatus)service.EnablePolicy(policyHandle, hardwareInterface);
        }

        /// <summary>
        /// Returns the filter's handle, or uint.MaxValue when the device refuses it.
        /// </summary>
        public uint CircuitBreakerCreateFilter(CircuitBreakerFilterType filter)
        {
            uint handle;
            return service.CreateFilter(filter, out handle) == 0 ? handle : uint.MaxValue;
        }
    }
}
