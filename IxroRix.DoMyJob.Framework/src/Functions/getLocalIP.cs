/*
 * Returns the first IPv4 address in the DNS entry of the local host name. If the lookup fails or
 * no IPv4 address exists, First throws and the fixed fallback string is returned.
 */
using System.Linq;
using System.Net;

namespace IxroRix.DoMyJob.Framework.Functions
{
    public class getLocalIp
    {
        public static string GetLocalIp()
        {
            try
            {
                string hostname = Dns.GetHostName();
                IPHostEntry hostentry = Dns.GetHostEntry(hostname);
                return hostentry.AddressList.First(f => f.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString();

            }
            catch
            {
                return ("192.168.0.0");
            }
        }
    }
}
