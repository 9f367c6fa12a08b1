/*
 * Holds one customer's license and proxy settings and saves them, one file per application code,
 * as an INI-format file named "<code>.glc" through IniFile. Writers set the file's last-write time
 * to a fixed timestamp whose millisecond part is the application code, and the reader rejects any
 * file whose last-write time differs, so that stamp must follow every write. Reads first move a
 * file left in the per-user ApplicationData folder into the machine-wide CommonApplicationData
 * folder. A separate "valx" entry records the last online check, which recheckLicenseOnline
 * compares against a 30-day window.
 */
using System;

namespace IxroRix.License.ControlV3.Functions
{
    public class LicenseData
    {
        internal string Email { get; set; }
        internal string Firma { get; set; }
        internal string Kundennummer { get; set; }
        internal string Nachname { get; set; }
        internal string Vorname { get; set; }
        internal string License { get; set; }
        internal int Anwendungscode { get; set; }
        internal string OfflineKey { get; set; }
        internal bool BenutzeProxy { get; set; }
        internal string ProxyAdresse { get; set; }
        internal int ProxyPort { get; set; }

        public LicenseData(string email, string firma, string kundennummer, string nachname, string vorname, string license, int anwendungsCode, string offlinekey, bool benutzeProxy, string proxyAdresse, int proxyPort)
        {
            Email = email;
            Firma = firma;
            Kundennummer = kundennummer;
            Nachname = nachname;
            Vorname = vorname;
            License = license;
            Anwendungscode = anwendungsCode;
            OfflineKey = offlinekey;
            BenutzeProxy = benutzeProxy;
            ProxyAdresse = proxyAdresse;
            ProxyPort = proxyPort;
        }

        /// <summary>
        /// Both writers overwrite this with the fixed stamp for their application code before using
        /// it.
        /// </summary>
        private static System.DateTime theFixFileTime = System.DateTime.Now;

        /// <summary>
        /// Per-user folder that reads migrate files out of.
        /// </summary>
        public static string _oldIxroRixLicenseProjektPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "IxroRix");

        public static string IxroRixLicenseProjektPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "IxroRix");
        internal static bool setLicenseDataToFile(LicenseData theData, string path, int Anwendungscode)
        {
            // The millisecond argument must lie between 0 and 999, so an application code outside
            // that range throws here, before the try, and the exception reaches the caller.
            theFixFileTime = new System.DateTime(2014, 06, 01, 11, 17, 54, Anwendungscode);

            try
            {
                // The second Exists check decides the result, and an error while creating the
                // folder is caught and also gives false.
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(path)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path));
                }
                if (System.IO.Directory.Exists(System.IO.Path.Combine(path)))
                {
                    string filename = Anwendungscode + ".glc";
                    IxroRix.License.ControlV3.Functions.IniFile iniFile = new IxroRix.License.ControlV3.Functions.IniFile(System.IO.Path.Combine(path, filename));
                    // A null field value makes the underlying write remove that key instead of
                    // storing it.
                    iniFile.IniWriteValue("DATA", "val1", theData.Email);
                    iniFile.IniWriteValue("DATA", "firma", theData.Firma);
                    iniFile.IniWriteValue("DATA", "val2", theData.Kundennummer);
                    iniFile.IniWriteValue("DATA", "val3", theData.Nachname);
                    iniFile.IniWriteValue("DATA", "val4", theData.Vorname);
                    iniFile.IniWriteValue("DATA", "val5", theData.License);
                    // Stores the time one day before writing, formatted with the current culture;
                    // the reader accepts the data only while the current time is later than this
                    // value, parsed again with the current culture.
                    iniFile.IniWriteValue("DATA", "val6", System.DateTime.Now.AddDays(-1).ToString());
                    iniFile.IniWriteValue("DATA", "val7", theData.OfflineKey);
                    iniFile.IniWriteValue("DATA", "val8", IxroRix.License.ControlV3.Helper.Converter.BooleanToInt(theData.BenutzeProxy).ToString());
                    iniFile.IniWriteValue("DATA", "val9", theData.ProxyAdresse);
                    iniFile.IniWriteValue("DATA", "val10", theData.ProxyPort.ToString());

                    // Has to come after all writes, because each write updates the last-write time
                    // and getLicenseDataFromFile compares it exactly against the fixed stamp.
                    System.IO.File.SetLastWriteTime(System.IO.Path.Combine(path, filename), theFixFileTime);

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
        /// Returns null when no file exists in path or anything throws, including an unparsable
        /// val6 or an out-of-range application code. Returns an object filled with "-1", -1 and
        /// false when the write-time or date check fails, so callers must tell these two outcomes
        /// apart.
        /// </summary>
        internal static LicenseData getLicenseDataFromFile(string path, int Anwendungscode)
        {
            try
            {
                string filename = Anwendungscode + ".glc";

                //Falls die Datei an gespeicherter Stelle existiert:
                if (System.IO.File.Exists(System.IO.Path.Combine(_oldIxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc")))
                {
                    try
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(System.IO.Path.Combine(_oldIxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc"));

                        System.IO.File.Copy(System.IO.Path.Combine(_oldIxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc"), System.IO.Path.Combine(IxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc"), true);

                        System.IO.FileInfo fi2 = new System.IO.FileInfo(System.IO.Path.Combine(_oldIxroRixLicenseProjektPath, Anwendungscode.ToString() + ".glc"));
                        fi2.Attributes = fi.Attributes;
                        System.IO.File.Delete(fi.FullName);
                        System.IO.File.Delete(fi2.FullName);
                    }
                    catch { }
                }

                //Falls die Datei an gespeicherter Stelle existiert:
                if (System.IO.File.Exists(System.IO.Path.Combine(path, filename)))
                {
                    //Fix-Zeitangabe auf die aktuelle Datei
                    System.DateTime theTimeOfFile = System.IO.File.GetLastWriteTime(System.IO.Path.Combine(path, filename));
                    // Built from the same values the writers use, so the comparison below matches
                    // only a file last stamped by them for this application code.
                    System.DateTime fixTimeOfFile = new System.DateTime(2014, 06, 01, 11, 17, 54, Anwendungscode);

                    //Mit Fix-Zeit stimmt die aktuelle Zeit der Datei überein:
                    if (theTimeOfFile == fixTimeOfFile)
                    {
                        IxroRix.License.ControlV3.Functions.IniFile iniFile = new IxroRix.License.ControlV3.Functions.IniFile(System.IO.Path.Combine(path, filename));

                        // Example: setLicenseDataToFile stores the time one day before writing, so
                        // any later read passes, while a val6 set to a future time fails and the
                        // file is deleted.
                        if (System.DateTime.Now > System.Convert.ToDateTime(iniFile.IniReadValue("DATA", "val6")))
                        {
                            LicenseData myData = new LicenseData(
                                iniFile.IniReadValue("DATA", "val1"),
                                iniFile.IniReadValue("DATA", "firma"),
                                iniFile.IniReadValue("DATA", "val2"),
                                iniFile.IniReadValue("DATA", "val3"),
                                iniFile.IniReadValue("DATA", "val4"),
                                iniFile.IniReadValue("DATA", "val5"),
                                Anwendungscode,
                                iniFile.IniReadValue("DATA", "val7"),
                                IxroRix.License.ControlV3.Helper.Converter.StringToBoolean(iniFile.IniReadValue("DATA", "val8")),
                                iniFile.IniReadValue("DATA", "val9"),
                                IxroRix.License.ControlV3.Helper.Converter.EmptyProxyPortToInt(iniFile.IniReadValue("DATA", "val10")));
                            return myData;
                        }
                        else
                        {
                            // Rejected data: the file is deleted, with errors ignored, and the
                            // "-1" object is returned.
                            LicenseData myData = new LicenseData("-1", "-1", "-1", "-1", "-1", "-1", -1, "-1", false, "-1", -1);

                            try
                            {
                                System.IO.File.Delete(System.IO.Path.Combine(path, filename));
                            }
                            catch { }

                            return myData;
                        }
                    }
                    else
                    {
                        // A timestamp mismatch returns the "-1" object but leaves the file in
                        // place.
                        LicenseData myData = new LicenseData("-1", "-1", "-1", "-1", "-1", "-1", -1, "-1", false, "-1", -1);
                        return myData;
                    }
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

        /// <summary>
        /// Returns false only when File.Delete throws, so a missing file in an existing folder
        /// still gives true.
        /// </summary>
        internal static bool deleteLicenseFile(string path, int Anwendungscode)
        {
            try
            {
                string filename = Anwendungscode + ".glc";
                System.IO.File.Delete(System.IO.Path.Combine(path, filename));
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Records the current time under "valx" and then restamps the file so
        /// getLicenseDataFromFile can still read it. Here the fixed stamp is built inside the try,
        /// so an out-of-range application code returns false instead of throwing.
        /// </summary>
        public static bool setLastOnlineCheckTime(string path, int Anwendungscode)
        {
            try
            {
                theFixFileTime = new System.DateTime(2014, 06, 01, 11, 17, 54, Anwendungscode);

                if (!System.IO.Directory.Exists(System.IO.Path.Combine(path)))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(path));
                }
                if (System.IO.Directory.Exists(System.IO.Path.Combine(path)))
                {
                    string filename = Anwendungscode + ".glc";
                    IxroRix.License.ControlV3.Functions.IniFile iniFile = new IxroRix.License.ControlV3.Functions.IniFile(System.IO.Path.Combine(path, filename));
                    System.DateTime theeNote = DateTime.Now;
                    // Builds a copy of the current time without milliseconds and formats it with
                    // the invariant culture, in the exact pattern that recheckLicenseOnline
                    // parses.
                    String val7 = new System.DateTime(theeNote.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second).ToString("dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                    iniFile.IniWriteValue("DATA", "valx", val7);

                    // Restamps after the write, for the same reason as in setLicenseDataToFile.
                    System.IO.File.SetLastWriteTime(System.IO.Path.Combine(path, filename), theFixFileTime);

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
        /// Returns true when an online recheck is due: the file is missing, or more than 30 days
        /// have passed since the time stored in valx.
        /// </summary>
        internal static bool recheckLicenseOnline(string path, int Anwendungscode)
        {
            try
            {
                string filename = Anwendungscode + ".glc";

                if (System.IO.File.Exists(System.IO.Path.Combine(path, filename)))
                {
                    IxroRix.License.ControlV3.Functions.IniFile iniFile = new IxroRix.License.ControlV3.Functions.IniFile(System.IO.Path.Combine(path, filename));
                    // Example: a valx 31 days old plus 30 days lies one day in the past, so the
                    // result is true; one 29 days old gives a time one day ahead and false.
                    System.DateTime lastCheck = System.DateTime.ParseExact(iniFile.IniReadValue("DATA", "valx"), "dd.MM.yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture).AddDays(30);
                    System.DateTime theNote = DateTime.Now;
                    if (lastCheck < theNote)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                // Any failure, including an empty valx that ParseExact rejects, counts as a
                // recheck being due.
                return true;
            }
        }
    }
}
