/*
 * Ends all processes with a given name in two rounds: it asks each one to close its main window,
 * waits half a second, then looks them up again and kills those still running. Returns "1", or the
 * message of the first exception.
 */
using System;

namespace IxroRix.DoMyJob.Framework.Functions
{
    class doStopTask
    {

        /// <summary>
        /// Beendet einen Prozess
        /// </summary>
        /// <param name="Taskname"></param>
        /// <returns>string</returns>
        internal static string StopTask(string Taskname)
        {

            try
            {
                System.Diagnostics.Process[] proc = System.Diagnostics.Process.GetProcessesByName(Taskname);
                foreach (System.Diagnostics.Process process in proc)
                {
                    process.CloseMainWindow();
                }
                // The 500 ms pause gives processes time to close on their own before the second
                // lookup.
                System.Threading.Thread.Sleep(500);
                proc = System.Diagnostics.Process.GetProcessesByName(Taskname);
                foreach (System.Diagnostics.Process process in proc)
                {
                    process.Kill();
                }

                return "1";

            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }


        }


    }
}
