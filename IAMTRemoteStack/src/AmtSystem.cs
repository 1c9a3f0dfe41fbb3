/*
 * Holds one managed system's address, credentials and connection state, and creates a manager for
 * each of its SOAP services, each pointed at the system through InitService. Connect bumps an
 * attempt counter, sets the connecting state and runs ConnectWorker on a background thread. The
 * worker reads the core version, the battery list and the event log. It applies its outcome only
 * if no later Connect, Disconnect or Dispose bumped the counter and the state is still connecting.
 * Every SetState call is logged and raised as OnStateChanged. AmtSerialSystemSettings saves and
 * rebuilds a system, and Utils holds string and serialization helpers.
 */
using System;
using System.Net;
using System.Threading;
using IAMTRemoteStack.AmtSecurityAdmin;

namespace IAMTRemoteStack
{
    /// <summary>
    /// Connection state of a system: one member per real state, the other names are aliases.
    /// </summary>
    public enum AmtSystemObjState
    {
        /// <summary>
        /// Members that share a number are the same value. Unauthorized, Discovered and
        /// disconnected all compare equal to NONE, and ToString cannot tell them apart.
        /// </summary>
        NONE = 0,
        Discovered = NONE,
        notConnected = NONE,
        disconnected = NONE,
        INGROUP = 1,
        Connecting = INGROUP,
        connectionPending = INGROUP,
        connecting = INGROUP,
        PROVISIONED = 2,
        Connected = PROVISIONED,
        connected = PROVISIONED,
        Enabled = PROVISIONED,
        Listening = PROVISIONED,
        // A refused login leaves the system not connected, so it can be connected again.
        Unauthorized = NONE
    }

    /// <summary>
    /// Proxy status codes are cast straight to this enum. A code above 10 keeps its number but has
    /// no name.
    /// </summary>
    public enum AmtCallStatus : uint
    {
        Success = 0,
        AMT_SUCCESS = Success,
        InternalError = 1,
        NotReady = 2,
        InvalidParameter = 3,
        NotPermitted = 4,
        InvalidHandle = 5,
        MaxLimitReached = 6,
        NotFound = 7,
        BufferTooSmall = 8,
        ScriptExecutionInProgress = 9,
        ASYNC_SET_CALL_STATUS = 10
    }

    public enum AmtImageRebootOptionSelected { FLOPPY_IMAGE_SELECTED, CD_IMAGE_SELECTED, SSP_IMAGE_SELECTED }

    public enum AmtNetworkPortSelected { AMT_NETWORK_LISTEN_TCP_PORT, AMT_NETWORK_LISTEN_TLS_PORT }

    public enum AmtRemoteControlOptionSelected { REMOTE_POWER_ON, REMOTE_POWER_OFF, BOOT_TO_BIOS, REMOTE_CYCLE, REMOTE_RESET }

    /// <summary>
    /// UpdateFloppyAndReboot and UpdateCdAndReboot are the same values as iderFloppy and iderCdrom.
    /// </summary>
    public enum AmtImageReboot { none, floppy, cdrom, iderFloppy, iderCdrom, UpdateFloppyAndReboot = iderFloppy, UpdateCdAndReboot = iderCdrom }

    public enum AmtRebootOption { none, useBios, hardReset, powerCycle, powerUp }

    /// <summary>
    /// One managed system: its address and credentials, the connection state and the managers of
    /// its services.
    /// </summary>
    public partial class AmtSystem
    {
        public delegate void ObjectStateHandler(AmtSystem system, AmtSystemObjState state, bool ider, bool sol);
        public event ObjectStateHandler OnStateChanged;

        private AmtGeneralInfo generalInfo;
        /// <summary>
        /// A generation counter. Each Connect, Disconnect and Dispose increments it, and a worker
        /// whose number is no longer current drops its result.
        /// </summary>
        private int connectAttempt = 0;
        public readonly bool RememberPassword;
        internal readonly bool Switchbox;

        /// <summary>
        /// Set by the constructor, SetState and Dispose. The assignment in Dispose raises no
        /// OnStateChanged.
        /// </summary>
        public AmtSystemObjState state { get; private set; }
        public string HostName { get; private set; }
        public int Port { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }
        /// <summary>
        /// The major and minor parts of the core version. They stay zero until ConnectWorker sets
        /// them.
        /// </summary>
        public int AmtRev { get; private set; }
        public int AmtRevMin { get; private set; }
        public bool IsMobile { get; private set; }
        /// <summary>Event log records of non-critical or worse severity found when connecting.</summary>
        public int Warnings { get; private set; }
        public string WebURL { get { return "http://" + HostName + ":" + Port + "/"; } }

        public string PCName { get; set; }
        public bool boDNSNameFound { get; set; }
        public IPAddress DnsIPaddress { get; set; }

        /// <summary>
        /// Window settings kept per system. They are not part of AmtSerialSystemSettings, so a
        /// rebuilt system starts with defaults.
        /// </summary>
        public bool IsBootImageChecked { get; set; }
        public bool IsBootImageEnabled { get; set; }
        public bool IsTargetImageGrpBoxEnabled { get; set; }
        public bool IsNetworkPortGrpBoxEnabled { get; set; }
        public bool IsRemoteCtrlCmdGrpBoxEnabled { get; set; }
        public bool IsShowConsoleChecked { get; set; }
        public AmtImageRebootOptionSelected ImageRebootOptionSelected { get; set; }
        public AmtNetworkPortSelected NetworkPortSelected { get; set; }
        public AmtRemoteControlOptionSelected RemoteControlOptionSelected { get; set; }
        public AmtImageReboot ImageOptions { get; set; }
        public AmtRebootOption RebootOptions { get; set; }
        public bool BootConsoleEnabled { get; set; }
        /// <summary>The terminal window open on this system, if any.</summary>
        public object ControlForm { get; set; }

        /// <summary>
        /// Managers are created once in the constructor and reused across connects. ClearCaches
        /// empties their cached data rather than replacing them.
        /// </summary>
        public AmtAssetManager Assets { get; private set; }
        public AmtEventManager Events { get; private set; }
        public AmtSecurityAdministration SecurityAdmin { get; private set; }
        public AmtNetworkAdmin Network { get; private set; }
        public AmtCircuitBreaker CircuitBreaker { get; private set; }
        public AmtStorage Storage { get; private set; }
        public AmtRedirection Redirection { get; private set; }

        /// <summary>
        /// A port of 0 (systems found by discovery) means the default SOAP port.
        /// </summary>
        public AmtSystem(string hostname, int port, string username, string password, bool rememberPassword, bool switchbox)
        {
            HostName = hostname;
            // Example: port 0 becomes 16992, while port 16993 is kept.
            Port = (port == 0) ? 16992 : port;
            Username = username;
            Password = password;
            RememberPassword = rememberPassword;
            Switchbox = switchbox;
            state = AmtSystemObjState.NONE;

            // InitService reads HostName, Port, Username and Password, so these must be set above
            // before any proxy is created.
            GeneralInfoService info = new GeneralInfoService();
            InitService(info);
            generalInfo = new AmtGeneralInfo(info);
            HardwareAssetService assets = new HardwareAssetService();
            InitService(assets);
            Assets = new AmtAssetManager(this, assets);
            Events = new AmtEventManager(this);
            SecurityAdmin = new AmtSecurityAdministration(this);
            Network = new AmtNetworkAdmin(this);
            CircuitBreaker = new AmtCircuitBreaker(this);
            Storage = new AmtStorage(this);
            Redirection = new AmtRedirection(this);
        }

        /// <summary>
        /// Points a service proxy at this system: the URL is named after the proxy class.
        /// </summary>
        internal void InitService(AmtSoapClient service)
        {
            service.Url = "http://" + HostName + ":" + Port + "/" + service.GetType().Name;
            // The credentials are taken from the properties now. Those are set only in the
            // constructor, so every proxy of a system uses the same pair.
            service.Credentials = new NetworkCredential(Username, Password);
            // After the first authenticated request, the credentials are sent with each later
            // request instead of waiting for a challenge.
            service.PreAuthenticate = true;
            // The timeout is ten seconds, in milliseconds. A device that does not answer in time
            // makes the call throw a WebException with no response, which ConnectWorker turns into
            // NONE.
            service.Timeout = 10000;
        }

        /// <summary>
        /// Connects in the background: the state goes to connecting, then to connected, to
        /// unauthorized on refused credentials, or back to not connected.
        /// </summary>
        public void Connect()
        {
            // The incremented value identifies this attempt, and the closure below captures it
            // rather than the field.
            int attempt = Interlocked.Increment(ref connectAttempt);
            // The state is set to connecting before the thread starts, so ConnectWorker's final
            // check finds it unless something changed it meanwhile.
            SetState(AmtSystemObjState.INGROUP);
            Thread t = new Thread(delegate() { ConnectWorker(attempt); });
            // A background thread does not keep the process alive on exit.
            t.IsBackground = true;
            t.Start();
        }

        private void ConnectWorker(int attempt)
        {
            AmtSystemObjState result;
            try
            {
                // Cached data from an earlier connection is dropped before fresh values are read.
                ClearCaches();
                string[] version = generalInfo.GetCoreVersion().Split('.');
                // Example: "3.2.1" gives 3 and 2, and "5" gives 5 and 0. A non-numeric part throws
                // FormatException, which is caught below as not connected.
                int rev = int.Parse(version[0]), revMin = (version.Length > 1) ? int.Parse(version[1]) : 0;
                AmtRev = rev;
                AmtRevMin = revMin;
                AmtHardwareBattery[] batteries = Assets.GetBatteries();
                IsMobile = (batteries != null && batteries.Length > 0);
                int warnings = 0;
                // Counts the records with severity 0x08 or higher.
                foreach (AmtEvent e in Events.GetEventLog(true)) if (e.EventSeverity >= 0x08) warnings++;
                Warnings = warnings;
                result = AmtSystemObjState.PROVISIONED;
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                // Only an HTTP 401 reply maps to Unauthorized, and everything else maps to NONE.
                // Since Unauthorized is an alias of NONE, both give the same state value.
                result = (response != null && response.StatusCode == HttpStatusCode.Unauthorized) ? AmtSystemObjState.Unauthorized : AmtSystemObjState.NONE;
                AmtDebugForm.LogEvent(this, HostName + ": " + ex.Message);
            }
            catch (Exception ex)
            {
                result = AmtSystemObjState.NONE;
                AmtDebugForm.LogEvent(this, HostName + ": " + ex.Message);
            }
            // A Disconnect or a new Connect while this one ran wins over its result.
            if (attempt == connectAttempt && state == AmtSystemObjState.INGROUP) SetState(result);
        }

        public void Disconnect()
        {
            // Incrementing here makes a running ConnectWorker drop its result.
            Interlocked.Increment(ref connectAttempt);
            ClearCaches();
            SetState(AmtSystemObjState.NONE);
        }

        /// <summary>
        /// Sets the state directly, so listeners get no OnStateChanged, then disposes the asset
        /// manager.
        /// </summary>
        public void Dispose()
        {
            Interlocked.Increment(ref connectAttempt);
            ClearCaches();
            state = AmtSystemObjState.NONE;
            Assets.Dispose();
        }

        private void ClearCaches()
        {
            generalInfo.ClearCache();
            Assets.ClearCache();
            Events.ClearCache();
        }

        /// <summary>
        /// Changes the state and tells the listeners; ider and sol say whether redirection sessions
        /// are open.
        /// </summary>
        internal void SetState(AmtSystemObjState newState, bool ider = false, bool sol = false)
        {
            // Runs on the caller's thread. From ConnectWorker that is the background thread, so a
            // listener that updates a window has to move that work to the window's thread.
            state = newState;
            AmtDebugForm.LogEvent(this, HostName + ": " + newState);
            // Copying the delegate first means a listener removed between the check and the call
            // cannot turn the call into a null call.
            ObjectStateHandler handler = OnStateChanged;
            if (handler != null) handler(this, newState, ider, sol);
        }

        public IPHostEntry GetDnsEntry()
        {
            // Any lookup failure, including an unknown host, gives null.
            try { return Dns.GetHostEntry(HostName); }
            catch (Exception) { return null; }
        }
    }

    /// <summary>
    /// The saved form of a system (binary and XML serialization); the password is kept only when
    /// it is to be remembered.
    /// </summary>
    [Serializable]
    public class AmtSerialSystemSettings
    {
        /// <summary>
        /// Public get/set properties and a parameterless constructor let XML serialization read and
        /// write this class, and [Serializable] lets the binary formatter do the same.
        /// </summary>
        public string Hostname { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool RememberPassword { get; set; }
        public bool Switchbox { get; set; }
        public string PCName { get; set; }
        public bool DNSNameFound { get; set; }
        public string DnsIPaddress { get; set; }

        public AmtSerialSystemSettings() { }

        public AmtSerialSystemSettings(AmtSystem system)
        {
            Hostname = system.HostName;
            Port = system.Port;
            Username = system.Username;
            RememberPassword = system.RememberPassword;
            // When the password is not remembered, an empty one is saved, and GetSystem builds the
            // system with that empty password.
            Password = RememberPassword ? system.Password : "";
            Switchbox = system.Switchbox;
            PCName = system.PCName;
            DNSNameFound = system.boDNSNameFound;
            // Stored as text. GetSystem parses it back with IPAddress.Parse, which throws on a
            // malformed string.
            DnsIPaddress = (system.DnsIPaddress == null) ? null : system.DnsIPaddress.ToString();
        }

        public AmtSystem GetSystem()
        {
            // A rebuilt system starts not connected, with fresh managers and default window
            // settings.
            AmtSystem system = new AmtSystem(Hostname, Port, Username, Password, RememberPassword, Switchbox);
            system.PCName = PCName;
            system.boDNSNameFound = DNSNameFound;
            if (DnsIPaddress != null) system.DnsIPaddress = IPAddress.Parse(DnsIPaddress);
            return system;
        }
    }

    public static class Utils
    {
        /// <summary>
        /// Cuts the string at the first NUL, writes the (R)/(C) signs as symbols and trims it; an
        /// empty result becomes "(Not Specified)".
        /// </summary>
        public static string FilterStr(string s)
        {
            // Example: "Board(R) 2\0xyz " is cut to "Board(R) 2" and becomes "Board® 2".
            if (s == null) return null;
            if (s.IndexOf((char)0) >= 0) s = s.Substring(0, s.IndexOf((char)0));
            s = s.Replace("(R)", "" + (char)174);
            s = s.Replace("(C)", "" + (char)169);
            s = s.Trim();
            // A string that is empty, all whitespace or starts with NUL becomes the placeholder.
            if (s.Length == 0) s = "(Not Specified)";
            return s;
        }

        public static string BytesToHex(byte[] buf)
        {
            string s = "";
            // Writes two uppercase hex digits per byte, so {0x0A, 0xFF} gives "0AFF" and an empty
            // array gives an empty string.
            foreach (byte b in buf) s += b.ToString("X02");
            return s;
        }

        public static byte[] SerializeBinary(object o)
        {
            // BinaryFormatter needs the object's type marked [Serializable], as
            // AmtSerialSystemSettings is; otherwise Serialize throws.
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            System.IO.MemoryStream stm = new System.IO.MemoryStream();
            bf.Serialize(stm, o);
            return stm.ToArray();
        }

        /// <summary>
        /// Returns null for anything that does not deserialize.
        /// </summary>
        public static object UnserializeBinary(byte[] buf)
        {
            try
            {
                // A null or truncated buffer throws inside the try, so the method returns null.
                System.IO.MemoryStream stm = new System.IO.MemoryStream(buf);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                return bf.Deserialize(stm);
            }
            catch (Exception) { }
            return null;
        }
    }
}
