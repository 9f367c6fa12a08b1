/*
 * Starts, stops or restarts a Windows service by name, then waits for the target status within a
 * timeout given in milliseconds. Each method returns "1" on success or the exception message as
 * text. Each method disposes its ServiceController in its finally block, whether it succeeds or
 * fails.
 */
using System;

namespace IxroRix.DoMyJob.Framework.Functions
{
    public class doServiceStuff
    {
        /// <summary>
        /// Startet einen Dienst
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="timeoutMilliseconds"></param>
        /// <returns>string</returns>
        public static string StartService(string serviceName, int timeoutMilliseconds)
        {
            System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                service.Start();
                // WaitForStatus throws when Running is not reached in time, so a slow start
                // returns an error message even though the start request was already sent.
                service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, timeout);
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            finally
            {
                service.Dispose();
            }
        }


        /// <summary>
        /// Stoppt einen Dienst
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="timeoutMilliseconds"></param>
        /// <returns>string</returns>
        public static string StopService(string serviceName, int timeoutMilliseconds)
        {
            System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController(serviceName);
            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // Stop throws on a service that cannot be stopped, and that message is returned
                // instead of "1".
                service.Stop();
                service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, timeout);
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            finally
            {
                service.Dispose();
            }
        }


        /// <summary>
        /// Neustartet einen Dienst
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="timeoutMilliseconds"></param>
        /// <returns></returns>
        public static string RestartService(string serviceName, int timeoutMilliseconds)
        {
            System.ServiceProcess.ServiceController service = new System.ServiceProcess.ServiceController(serviceName);
            try
            {
                // The tick count is taken before the stop, so the stop wait and the start wait
                // share one total timeout.
                int millisec1 = Environment.TickCount;

                TimeSpan timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds);

                // A service that is already stopped is only started
                if (service.Status != System.ServiceProcess.ServiceControllerStatus.Stopped)
                {
                    service.Stop();
                    service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, timeout);
                }

                // count the rest of the timeout
                int millisec2 = Environment.TickCount;
                // Example: with 10000 ms given and a stop that took 3000 ms, the start gets the
                // remaining 7000 ms.
                timeout = TimeSpan.FromMilliseconds(timeoutMilliseconds - (millisec2 - millisec1));

                service.Start();
                // A timeout here returns its message after the service was already stopped, so a
                // failed restart can leave the service stopped.
                service.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, timeout);
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message.ToString();
            }
            finally
            {
                service.Dispose();
            }
        }

    }
}
