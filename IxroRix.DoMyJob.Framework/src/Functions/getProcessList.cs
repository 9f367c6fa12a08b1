/*
 * Collects the names of all running processes, adds one empty string, and returns them sorted, so
 * the empty entry comes first. A process running in several instances appears once per instance.
 * The collection runs on a worker thread that is polled until it ends.
 */
using System;
using System.Collections.Generic;

namespace IxroRix.DoMyJob.Framework.Functions
{
    public class getProcessList
    {




        public static List<string> GetProcessList()
        {
            List<string> myList = new List<string>();
            myList.Add("");
            System.Threading.Thread threadGetTotal = null;
            try
            {
                System.Threading.ThreadStart methodInvokerGetTotal = new System.Threading.ThreadStart(delegate
                {
            
                    // get a list of all process

                    foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcesses())
                    {
                        myList.Add(process.ProcessName);
                    }

                }
                );
                threadGetTotal = new System.Threading.Thread(methodInvokerGetTotal);
                threadGetTotal.Start();

                while (threadGetTotal.IsAlive)
                    System.Threading.Thread.Sleep(1);
            }

            catch
            {

                // On failure the empty entry is dropped and only the error text remains.
                myList.Clear();
                myList.Add("Internet Fehler, erneut suchen");




            }

            myList.Sort();
            return myList;

            
        }

    }
}
