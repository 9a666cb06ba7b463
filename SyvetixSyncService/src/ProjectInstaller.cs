using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Syvetix.Sync.Service
{
    /// <summary>
    /// Registers SyncService with the service manager for -INSTALL/-UNINSTALL (installutil).
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        public ProjectInstaller()
        {
            Installers.Add(new ServiceProcessInstaller { Account = ServiceAccount.LocalSystem });
            Installers.Add(new ServiceInstaller
            {
                ServiceName = SyncService.Name,
                DisplayName = "Syvetix GO Sync Service",
                Description = "Runs the GO Connector's scheduled, automatic and requested syncs and uploads.",
                StartType = ServiceStartMode.Automatic
            });
        }
    }
}
