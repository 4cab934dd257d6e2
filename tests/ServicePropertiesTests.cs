/*
 * Tests that fill the raw structs inside a ServiceProperties and check that its typed properties
 * translate them correctly.
 */
using Xunit;

namespace Installer.Core.WindowsApi.Advapi32Api
{
    public class ServicePropertiesTests
    {
        [Fact]
        public void ReadsStartModeAndStatus()
        {
            var service = new ServiceProperties();
            service.ServiceConfig.QUERY_SERVICE_CONFIG.dwStartType = Advapi32Api.StartType.Manual;
            // The raw state 4 must read back as Running, the fourth member counting from Stopped =
            // 1.
            service.ServiceStatus.SERVICE_STATUS.dwCurrentState = 4;
            Assert.Equal(Advapi32Api.StartType.Manual, service.StartMode);
            Assert.Equal(Advapi32Api.ServiceState.Running, service.Status);
        }

        [Fact]
        public void ReadsRecoveryOptions()
        {
            var service = new ServiceProperties();
            // The reset period is given in seconds, so 60 must come out as a one-minute TimeSpan.
            service.ServiceConfig2.SERVICE_FAILURE_ACTIONS.dwResetPeriod = 60;
            service.ServiceConfig2.SERVICE_ACTIONS.Add(new Advapi32Api.SC_ACTION { Type = Advapi32Api.ActionType.Restart });
            Assert.Equal(System.TimeSpan.FromMinutes(1), service.RecoveryOptions.ResetPeriod);
            Assert.Equal(Advapi32Api.ActionType.Restart, Assert.Single(service.RecoveryOptions.Actions).Type);
        }
    }
}
