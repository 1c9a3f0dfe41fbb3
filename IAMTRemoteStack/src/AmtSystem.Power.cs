using System;

namespace IAMTRemoteStack
{
    public partial class AmtSystem
    {
        /// <summary>
        /// Power states by their index in the 17-entry system power state table; the other
        /// names the program uses are aliases (a powered-down system is in S5, soft off).
        /// </summary>
        public enum AmtPowerStates
        {
            system_On = 0,
            system_Sleep = 8,
            system_SoftOff = 6,
            system_Off = 7,
            PwrUnknown = 16,
            PowerOn = system_On,
            SleepingDeep = system_SoftOff,
            Off = system_SoftOff,
            PowerOff = system_SoftOff
        }

        // The state each table entry (S0, S1, S2, S3, S4, S5, S4/S5, OFF, S1/S3, S1/S4, OFF, ON, OFF, ...) belongs to.
        static readonly AmtPowerStates[] PowerStateOfTableEntry = {
            AmtPowerStates.system_On, AmtPowerStates.system_Sleep, AmtPowerStates.system_Sleep, AmtPowerStates.system_Sleep,
            AmtPowerStates.system_SoftOff, AmtPowerStates.system_SoftOff, AmtPowerStates.system_SoftOff, AmtPowerStates.system_Off,
            AmtPowerStates.system_Sleep, AmtPowerStates.system_Sleep, AmtPowerStates.system_Off, AmtPowerStates.system_On,
            AmtPowerStates.system_Off };

        RemoteControlService remoteControlService;

        RemoteControlService RemoteControl
        {
            get
            {
                if (remoteControlService == null)
                {
                    remoteControlService = new RemoteControlService();
                    InitService(remoteControlService);
                }
                return remoteControlService;
            }
        }

        public AmtPowerStates GetSystemPowerState()
        {
            uint state;
            if (RemoteControl.GetSystemPowerState(out state) != 0 || state >= PowerStateOfTableEntry.Length)
                return AmtPowerStates.PwrUnknown;
            return PowerStateOfTableEntry[state];
        }

        public AmtCallStatus SendRemoteControl(byte command, uint ianaOemNumber, byte specialCommand, ushort specialCommandParameter, ushort bootOptions, ushort oemParameters)
        {
            return (AmtCallStatus)RemoteControl.RemoteControl(command, ianaOemNumber, specialCommand, specialCommandParameter, bootOptions, oemParameters);
        }
    }
}
