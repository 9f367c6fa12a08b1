/*
 * Disables, through WMI, each network adapter that has a NetConnectionID, and reports success as
 * true or any exception as false.
 */
namespace IxroRix.DoMyJob.Framework.Functions
{
    public class doDisableNetworkInterface
    {

        /// <summary>
        /// Deaktiviert das Netwerkinterface
        /// </summary>
        /// <returns>Bool</returns>
        public static bool DisableNetworkAdapter()
        {
            try
            {


                var mgmtClass = new System.Management.ManagementClass("Win32_NetworkAdapter");

                System.Management.ManagementObjectCollection networkAdapters = mgmtClass.GetInstances();

                foreach (System.Management.ManagementObject adapter in networkAdapters)
                {
                    // Adapters without a NetConnectionID are skipped and left unchanged.
                    if (adapter["NetConnectionID"] != null)
                    {
                        adapter.InvokeMethod("Disable", null);
                    }
                }

                return true;
            }
            catch
            {
                // An exception on any adapter ends the loop, so adapters already disabled stay
                // disabled even though false is returned.
                return false;
            }

        }




    }
}
