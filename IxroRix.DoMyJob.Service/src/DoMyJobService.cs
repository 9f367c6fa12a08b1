using System.ServiceProcess;
using System.Threading;
using IxroRix.DoMyJob.Framework.Functions;

namespace IxroRix.DoMyJob.Service
{
    /// <summary>
    /// The service "IxroRix DoMyJob": runs the scheduler in its service mode, with its results going
    /// to the event log, after a start of the system or of the service.
    /// </summary>
    public class DoMyJobService : ServiceBase
    {
        public DoMyJobService()
        {
            this.ServiceName = "IxroRix DoMyJob";
        }

        protected override void OnStart(string[] args)
        {
            new Thread(() => tasking.startTasking(false, true, false)) { IsBackground = true }.Start();
        }

        static void Main()
        {
            ServiceBase.Run(new DoMyJobService());
        }
    }
}
