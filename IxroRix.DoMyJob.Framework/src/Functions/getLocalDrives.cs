/*
 * Lists the ready drives as strings of the form "name (label) (size GB)", using "Lokaler
 * Datenträger" for drives without a label, and returns them sorted. The lookup runs on a worker
 * thread that the caller polls every millisecond until it ends, so the method still blocks. If
 * creating or polling that thread throws, the list holds a single error text instead.
 */
using System;
using System.Collections.Generic;

namespace IxroRix.DoMyJob.Framework.Functions
{
    class getLocalDrives
    {

        public static List<string> GetLocalDrives()
        {
            List<string> myList = new List<string>();
            System.Threading.Thread threadGetTotal = null;
            try
            {
                System.Threading.ThreadStart methodInvokerGetTotal = new System.Threading.ThreadStart(delegate
                {
                    myList.Clear();
                    // get a list of all system drives
                    System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
                    // loop over all the drives
                    foreach (System.IO.DriveInfo drive in drives)
                    {
                        try
                        {
                            // A drive that is not ready, or that throws while being read, is left
                            // out silently, so the list can be empty.
                            if (drive.IsReady)
                            {
                                if (drive.VolumeLabel != string.Empty)
                                {
                                    // The size is total bytes divided down to whole GiB and
                                    // truncated: 500107862016 bytes gives 465.
                                    myList.Add(drive.Name + " (" + drive.VolumeLabel + ") (" + ((drive.TotalSize / 1024) / 1024 / 1024).ToString() + " GB)");
                                }
                                else
                                {
                                    myList.Add(drive.Name + " (Lokaler Datenträger" + ") (" + ((drive.TotalSize / 1024) / 1024 / 1024).ToString() + " GB)");

                                }
                            }
                        }
                        catch
                        {


                        }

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

               
                myList.Clear();
                myList.Add("Internet Fehler, neustarten");




            }

            myList.Sort();
            return myList;
        }

    }
}
