/*
 * Counts the running processes named like the entry assembly's file without its extension. It
 * returns that count only when it is above one, so a single instance or any exception yields 0.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace IxroRix.License.Verifier
{
	public static class GetInstancesCount
	{
		public static int getInstacesCount()
		{
			try
			{
				//Erstmal den vollständigen Pfad + Exe ohne ext holen
				if (System.Diagnostics.Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Count() > 1)
				{
					return Convert.ToInt32(System.Diagnostics.Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location)).Count());
				}

				return 0;
			}
			catch
			{
				return 0;
			}

		}
	}
}
