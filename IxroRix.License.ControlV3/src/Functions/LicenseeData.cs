/*
 * Holds a licensee's contact details and stores them in a file named licenseeData.db inside the
 * given folder, as five keys of the "licensee" section written and read through IniFile. Unlike
 * the per-application license files, no timestamp or date check is made, and the data is not tied
 * to an application code.
 */
namespace IxroRix.License.ControlV3.Functions
{
    internal class LicenseeData
    {
        internal string Email { get; set; }
        internal string Firma { get; set; }
        internal string Kundennummer { get; set; }
        internal string Nachname { get; set; }
        internal string Vorname { get; set; }


        internal LicenseeData(string email, string firma, string kundennummer, string nachname, string vorname)
        {
            Email = email;
            Firma = firma;
            Kundennummer = kundennummer;
            Nachname = nachname;
            Vorname = vorname;
        }



        /// <summary>
        /// The name is fixed, so every call for the same folder uses the same file.
        /// </summary>
        static string LicenseeDataFileName = "licenseeData.db";

        /// <summary>
        /// Creates the folder if it is missing. Returns true once the writes are issued, since
        /// IniWriteValue does not report success, and false when the folder is still absent or an
        /// exception is thrown.
        /// </summary>
        internal static bool setLicenseeDataToFile(LicenseeData theData, string path)
        {
            try
            {
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(path)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path));
                }
                if (System.IO.Directory.Exists(System.IO.Path.Combine(path)))
                {
                    IxroRix.License.ControlV3.Functions.IniFile iniFile = new IxroRix.License.ControlV3.Functions.IniFile(System.IO.Path.Combine(path, LicenseeDataFileName));

                    // A null field removes its key rather than storing an empty value.
                    iniFile.IniWriteValue("licensee", "email", theData.Email);
                    iniFile.IniWriteValue("licensee", "firma", theData.Firma);
                    iniFile.IniWriteValue("licensee", "kundennummer", theData.Kundennummer);
                    iniFile.IniWriteValue("licensee", "nachname", theData.Nachname);
                    iniFile.IniWriteValue("licensee", "vorname", theData.Vorname);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            
        }

        /// <summary>
        /// Returns null when the file is missing or an exception occurs, while a key missing from
        /// an existing file comes back as an empty string.
        /// </summary>
        internal static LicenseeData getLicenseeDataFromFile(string path)
        {
            try
            {
                if (System.IO.File.Exists(System.IO.Path.Combine(path, LicenseeDataFileName)))
                {
                    IxroRix.License.ControlV3.Functions.IniFile iniFile = new IxroRix.License.ControlV3.Functions.IniFile(System.IO.Path.Combine(path, LicenseeDataFileName));
                    LicenseeData myData = new LicenseeData(
                        iniFile.IniReadValue("licensee", "email"),
                        iniFile.IniReadValue("licensee", "firma"),
                        iniFile.IniReadValue("licensee", "kundennummer"),
                        iniFile.IniReadValue("licensee", "nachname"),
                        iniFile.IniReadValue("licensee", "vorname"));

                    return myData;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
