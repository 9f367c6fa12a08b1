/*
 * Lists the ready network and removable drives as strings of the form "name| (label) (Total: n GB)
 * (Frei: m GB)", using "Unbekannter Name" for an empty label, and returns them sorted. The drive
 * walk runs on a worker thread that the caller polls until it finishes, so the call blocks. An
 * exception while creating or polling the thread leaves a single error text in the list.
 */
using System;
using System.Collections.Generic;

namespace IxroRix.DoMyJob.Framework.Functions
{
    public class getNetDriveList
    {
        public static List<string> GetNetDriveList()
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
                        // A drive that throws while its properties are read is skipped silently,
                        // so one unreachable share does not remove the other drives from the list.
                        try
                        {
                            if (drive.IsReady)
                            {
                                // Only network and removable drives are kept; fixed, optical and
                                // all other drive types are skipped.
                                if (drive.DriveType == System.IO.DriveType.Network ||
                                    drive.DriveType == System.IO.DriveType.Removable)
                                {

                                    // The "|" directly after the drive name marks where the name
                                    // ends and the label and size text begin.
                                    if (drive.VolumeLabel != string.Empty)
                                    {
                                        // Sizes are in whole GiB, truncated; a drive with 1.9 GiB
                                        // free shows 1 GB.
                                        myList.Add(drive.Name + "| (" + drive.VolumeLabel + ") (Total: " + ((drive.TotalSize / 1024) / 1024 / 1024).ToString() + " GB) (Frei: " + (( drive.AvailableFreeSpace / 1024) / 1024 / 1024).ToString() + " GB)");

                                    }
                                    else
                                    {
                                        myList.Add(drive.Name + "| (Unbekannter Name" + ") (Total: " + ((drive.TotalSize / 1024) / 1024 / 1024).ToString() + " GB) (Frei: " + ((drive.AvailableFreeSpace / 1024) / 1024 / 1024).ToString() + " GB)");

                                    }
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

            // Each entry starts with its drive name, so sorting puts the entries in drive-letter
            // order.
            myList.Sort();
            return myList;
        }
    }




}
