/*
 * Returns only the license string, key val5 in section DATA, from an application's "<code>.glc"
 * file. It first moves any copy from the per-user folder into the machine-wide one, the same way
 * LicenseData.getLicenseDataFromFile does. Unlike that method, it skips the last-write-time and
 * val6 checks, so it returns whatever val5 holds.
 */
namespace IxroRix.License.ControlV3.Functions
{
    public class LicenseParameters
    {
        public static string getLicense(string path, int Anwendungscode)
        {
            try
            {
                //Falls die Datei an gespeicherter Stelle existiert:
                if (System.IO.File.Exists(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc")))
                {
                    try
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc"));

                        System.IO.File.Copy(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc"), System.IO.Path.Combine(LicenseData.IxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc"), true);

                        System.IO.FileInfo fi2 = new System.IO.FileInfo(System.IO.Path.Combine(LicenseData._oldIxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc"));
                        fi2.Attributes = fi.Attributes;
                        System.IO.File.Delete(fi.FullName);
                        System.IO.File.Delete(fi2.FullName);
                    }
                    catch { }
                }

                string filename = Anwendungscode + ".glc";

                // Returns an empty string when the file is absent or anything throws, which
                // callers cannot tell apart from a stored empty value or a missing key.
                if (System.IO.File.Exists(System.IO.Path.Combine(path, filename)))
                {
                    IxroRix.License.ControlV3.Functions.IniFile iniFile = new IxroRix.License.ControlV3.Functions.IniFile(System.IO.Path.Combine(path, filename));
                    return iniFile.IniReadValue("DATA", "val5");
                }
                else
                {
                    return string.Empty;
                }
            }
            catch
            {
                return string.Empty;
            }
            
        }
    }
}
