/*
 * Collects the display names of the installed services, adds one empty string, and returns them
 * sorted, so the empty entry comes first. GetServices runs on a worker thread that the caller
 * polls every millisecond, so the call blocks until it finishes.
 */
using System;
using System.Collections.Generic;

namespace IxroRix.DoMyJob.Framework.Functions
{
    public class getServiceList
    {

        public static List<string> GetServiceList()
        {
            List<string> myList = new List<string>();
            myList.Add("");
            System.Threading.Thread threadGetTotal = null;
            try
            {
                System.Threading.ThreadStart methodInvokerGetTotal = new System.Threading.ThreadStart(delegate
                {
                    System.ServiceProcess.ServiceController[] scServices;
                    scServices = System.ServiceProcess.ServiceController.GetServices();

                    foreach (System.ServiceProcess.ServiceController scTemp in scServices)
                    {
                        myList.Add(scTemp.DisplayName);

                    }
                });

                threadGetTotal = new System.Threading.Thread(methodInvokerGetTotal);
                threadGetTotal.Start();

                while (threadGetTotal.IsAlive)
                    System.Threading.Thread.Sleep(1);
            }

            catch
            {

           
                // This block catches only errors from creating, starting or polling the thread.
                // Exceptions raised inside the delegate stay on the worker thread.
                myList.Clear();
                myList.Add("Internet Fehler, neustarten");
            }

            myList.Sort();
            return myList;


        }




    }
}
