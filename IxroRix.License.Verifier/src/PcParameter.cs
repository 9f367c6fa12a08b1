/*
 * Collects machine identifiers as strings: the computer name, the current user name and the first
 * non-null processor ID from WMI. Each getter falls back to "Error" on failure, and getLicBounds
 * returns them together in that fixed order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;

namespace IxroRix.License.Verifier
{
	public class PcParameter
	{
		public static List<string> getLicBounds()
		{
			List<string> bounds = new List<string>();

			bounds.Add(getPcName());
			bounds.Add(getCurrentUser());
			bounds.Add(GetHardwareId());

			return bounds;
		}


		#region Rechnername
		public static String getPcName()
		{
			try
			{
				return SystemInformation.ComputerName.ToString();
			}
			catch
			{
				return "Error";
			}
		}
		#endregion

		#region HardwareID
		public static String GetHardwareId()
		{
			try
			{
				string cpuInfo = string.Empty;
				//get a ManagementClass object
				ManagementClass managClass = new ManagementClass("win32_processor");

				//get the ManagementObjectCollection
				ManagementObjectCollection managCollec = managClass.GetInstances();

				//use foreach to list all properties of the object

				try
				{
					foreach (ManagementObject managObj in managCollec)
					{
						// Takes the first processor that reports an ID and stops; processors
						// without one are skipped.
						if (cpuInfo == "" && managObj.Properties["processorID"].Value != null)
						{
							cpuInfo = managObj.Properties["processorID"].Value.ToString();
							break;
						}
					}
				}
				catch
				{
				}

				// If no processor reports an ID, or enumeration throws, the string stays empty and
				// becomes "Error", the same marker the other getters use.
				if (cpuInfo == null ||
					cpuInfo == string.Empty)
				{
					cpuInfo = "Error";
				}
				return cpuInfo;
			}
			catch
			{
				return "Error";
			}
		}
		#endregion

		#region getCurrentUser
		public static String getCurrentUser()
		{
			try
			{
				return Environment.UserName.ToString();
			}
			catch
			{
				return "Error";
			}
		}
		#endregion
	}
}
