/*
 * Declares the enums and structs that mirror Windows service control manager data. They keep only
 * the fields the installer reads: start type, current state, delayed start and failure actions.
 */
namespace Installer.Core.WindowsApi.Advapi32Api
{
    public static class Advapi32Api
    {
        /// <summary>
        /// Members take implicit values 0 to 4 in declaration order, so Manual is 3, matching the
        /// Win32 start type codes.
        /// </summary>
        public enum StartType { Boot, System, Automatic, Manual, Disabled }
        /// <summary>
        /// Numbering starts at 1 so that a raw dwCurrentState casts straight across: 4 is Running.
        /// </summary>
        public enum ServiceState { Stopped = 1, StartPending, StopPending, Running, ContinuePending, PausePending, Paused }
        public enum ActionType { None, Restart, Reboot, RunCommand }
        public struct QUERY_SERVICE_CONFIG { public StartType dwStartType; }
        public struct SERVICE_STATUS { public uint dwCurrentState; }
        public struct SERVICE_DELAYED_AUTO_START_INFO { public bool fDelayedAutostart; }
        public struct SERVICE_FAILURE_ACTIONS { public uint dwResetPeriod; public string lpRebootMsg, lpCommand; }
        public struct SERVICE_FAILURE_ACTIONS_FLAG { public bool fFailureActionsOnNonCrashFailures; }
        public struct SC_ACTION { public ActionType Type; public uint Delay; }
        public struct SERVICE_DESCRIPTION { }
        public struct SERVICE_PREFERRED_NODE_INFO { }
        public struct SERVICE_PRESHUTDOWN_INFO { }
        public struct SERVICE_REQUIRED_PRIVILEGES_INFO { }
        public struct SERVICE_SID_INFO { }
        public struct SERVICE_TRIGGER_INFO { }
        public struct SERVICE_LAUNCH_PROTECTED_INFO { }
    }
}
