using System.Diagnostics;
using System.Windows.Forms;

namespace IxroRix.DoMyJob.Framework.Functions
{
    /// <summary>
    /// Startet den Rechner neu, fährt ihn herunter oder versetzt ihn in den Standby
    /// </summary>
    internal class doShutdownRebootStandby
    {
        internal static void RebootSystem()
        {
            Process.Start("shutdown.exe", "/r /t 0");
        }

        internal static void ShutdownSystem()
        {
            Process.Start("shutdown.exe", "/s /t 0");
        }

        internal static void StandBy()
        {
            Application.SetSuspendState(PowerState.Suspend, false, false);
        }
    }
}
