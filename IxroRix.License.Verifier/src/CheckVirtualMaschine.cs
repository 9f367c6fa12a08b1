/*
 * Queries WMI for the baseboard and returns true when its manufacturer matches the listed name
 * case-insensitively; with several boards only the last one decides.
 */
using System;
using System.Management;

namespace IxroRix.License.Verifier
{
	public class CheckVirtualMaschine
	{	
		public static bool isVirtualMachine() {		
			bool CheckResult = false;
			try
			{
				
				ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");
				foreach (ManagementObject queryObj in searcher.Get())
				{
					CheckResult = queryObj["Manufacturer"].ToString().ToLower() == "microsoft corporation".ToLower();
				}

				return CheckResult;
			}
			catch (ManagementException)
			{
				return CheckResult;
			}
		}
	}
}
