/*
 * Holds one Windows service's settings as raw Advapi32 structures, grouped by the query that fills
 * them, and offers readable properties over them. ServiceProperties owns one ServiceConfig,
 * ServiceConfig2 and ServiceStatus container. Its StartMode, DelayedStart, Status and
 * RecoveryOptions read those fields on each access, so they show whatever was stored last.
 */
using System.Collections.Generic;

namespace Installer.Core.WindowsApi.Advapi32Api
{
    public class ServiceProperties
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public Advapi32Api.StartType StartMode => ServiceConfig.QUERY_SERVICE_CONFIG.dwStartType;
        public bool DelayedStart => ServiceConfig2.SERVICE_DELAYED_AUTO_START_INFO.fDelayedAutostart;
        /// <summary>
        /// The checked cast throws OverflowException if the raw state value does not fit in an int.
        /// </summary>
        public Advapi32Api.ServiceState Status => (Advapi32Api.ServiceState)checked((int)ServiceStatus.SERVICE_STATUS.dwCurrentState);
        /// <summary>
        /// A new wrapper is built on every read, and it shares the SERVICE_ACTIONS list rather than
        /// copying it.
        /// </summary>
        public RecoveryOptions RecoveryOptions => new RecoveryOptions(ServiceConfig2.SERVICE_FAILURE_ACTIONS, ServiceConfig2.SERVICE_FAILURE_ACTIONS_FLAG, ServiceConfig2.SERVICE_ACTIONS);
        /// <summary>
        /// These containers are created up front, so the computed properties above never reach
        /// through a null container.
        /// </summary>
        public ServiceConfig ServiceConfig = new ServiceConfig();
        public ServiceConfig2 ServiceConfig2 = new ServiceConfig2();
        public ServiceStatus ServiceStatus = new ServiceStatus();
    }
    
    public class ServiceConfig
    {
        public Advapi32Api.QUERY_SERVICE_CONFIG QUERY_SERVICE_CONFIG;
    }
    
    public class ServiceConfig2
    {
        public Advapi32Api.SERVICE_DELAYED_AUTO_START_INFO SERVICE_DELAYED_AUTO_START_INFO;
        public Advapi32Api.SERVICE_DESCRIPTION SERVICE_DESCRIPTION;
        public Advapi32Api.SERVICE_PREFERRED_NODE_INFO SERVICE_PREFERRED_NODE_INFO;
        public Advapi32Api.SERVICE_PRESHUTDOWN_INFO SERVICE_PRESHUTDOWN_INFO;
        public Advapi32Api.SERVICE_REQUIRED_PRIVILEGES_INFO SERVICE_REQUIRED_PRIVILEGES_INFO;
        public Advapi32Api.SERVICE_SID_INFO SERVICE_SID_INFO;
        public Advapi32Api.SERVICE_TRIGGER_INFO SERVICE_TRIGGER_INFO;
        public Advapi32Api.SERVICE_LAUNCH_PROTECTED_INFO SERVICE_LAUNCH_PROTECTED_INFO;
        public Advapi32Api.SERVICE_FAILURE_ACTIONS SERVICE_FAILURE_ACTIONS;
        public Advapi32Api.SERVICE_FAILURE_ACTIONS_FLAG SERVICE_FAILURE_ACTIONS_FLAG;
        /// <summary>
        /// Starts empty, so Actions gives an empty list rather than null when no failure actions
        /// were stored.
        /// </summary>
        public List<Advapi32Api.SC_ACTION> SERVICE_ACTIONS = new List<Advapi32Api.SC_ACTION>();
    }
    
    public class ServiceStatus
    {
        public Advapi32Api.SERVICE_STATUS SERVICE_STATUS;
    }
    
    public class RecoveryOptions(Advapi32Api.SERVICE_FAILURE_ACTIONS failureActions, Advapi32Api.SERVICE_FAILURE_ACTIONS_FLAG flag, List<Advapi32Api.SC_ACTION> actions)
    {
        /// <summary>
        /// The reset period is counted in seconds, so 86400 gives a TimeSpan of one day.
        /// </summary>
        public System.TimeSpan ResetPeriod => System.TimeSpan.FromSeconds(failureActions.dwResetPeriod);
        public string RebootMessage => failureActions.lpRebootMsg;
        public string Command => failureActions.lpCommand;
        public bool ActionsOnNonCrashFailures => flag.fFailureActionsOnNonCrashFailures;
        /// <summary>
        /// Returns the same list instance passed in, so changes made through it also change
        /// ServiceConfig2.SERVICE_ACTIONS.
        /// </summary>
        public List<Advapi32Api.SC_ACTION> Actions => actions;
    }
}
