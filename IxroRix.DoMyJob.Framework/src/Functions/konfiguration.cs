/*
 * Stores and loads the mail settings in an INI file named konf.settings under the user's
 * application data folder, with one key per setting in section "konf". SetKonfiguration creates
 * the folder if needed and writes each value through iniFile, which encrypts it. GetKonfiguration
 * reads the values back into a konfigurationsObject. Both methods report failure as false or null
 * instead of throwing.
 */
using System;

namespace IxroRix.DoMyJob.Framework.Functions
{
    class konfiguration
    {

        /// <summary>
        /// The folder is ApplicationData\IxroRix\IxroRix DoMyJob, which is per user, so each
        /// Windows account has its own settings.
        /// </summary>
        internal static string GDirectory = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "IxroRix", "IxroRix DoMyJob");
        private static string KonfPath = GDirectory + "\\konf.settings";
        private static string IniSection = "konf";


        /// <summary>
        /// Prüfe ob Konfiguration vorhanden
        /// </summary>
        /// <returns></returns>
        public static bool checkIfConfigExists()
        {
           
            try
            {

                // Only the file's existence is checked, not whether it holds all the keys.
                if (System.IO.File.Exists(KonfPath) == false) { return false; } else { return true; }
            }
            catch
            {
                return false;
            }


           




        }

        /// <summary>
        /// Daten für Konfiguration in die ini Datei setzen
        /// </summary>
        /// <param name="konfigurationsObject"></param>
        /// <returns>bool</returns>
        internal static bool SetKonfiguration(Objects.konfigurationsObject konfigurationsObject)
        {
            try
            {


                if (System.IO.Directory.Exists(GDirectory) == false)
                {

                    System.IO.Directory.CreateDirectory(GDirectory);

                }



                if (System.IO.Directory.Exists(GDirectory))
                {

                    // Each IniWriteValue call writes one key of section "konf" and replaces any
                    // existing value.
                    iniFile iniFile = new iniFile(KonfPath);

                    iniFile.IniWriteValue(IniSection, "absendername", konfigurationsObject.AbsenderName);
                    iniFile.IniWriteValue(IniSection, "absenderadresse", konfigurationsObject.AbsenderAdresse);
                    iniFile.IniWriteValue(IniSection, "standardbetreff", konfigurationsObject.StandardBetreff);
                    iniFile.IniWriteValue(IniSection, "smtpserver", konfigurationsObject.SmtpServer);
                    // The port is written as decimal text and read back with Convert.ToInt32 in
                    // GetKonfiguration.
                    iniFile.IniWriteValue(IniSection, "smtpport", konfigurationsObject.SmtpPort.ToString());
                    iniFile.IniWriteValue(IniSection, "smtppassword", konfigurationsObject.SmtpPassword);
                    iniFile.IniWriteValue(IniSection, "smtpbenutzer", konfigurationsObject.SmtpBenutzer);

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
        /// Daten aus die ini Datei holen
        /// </summary>
        /// <returns>konfigurationsObject</returns>
        internal static Objects.konfigurationsObject GetKonfiguration()
        {
            try
            {


                // A missing folder returns null, so callers such as SendMail must handle a null
                // result.
                if (System.IO.Directory.Exists(GDirectory))
                {

                    iniFile iniFile = new iniFile(KonfPath);

                    // An empty or non-numeric port value makes Convert.ToInt32 throw. An
                    // incomplete file therefore yields null rather than an object with a default
                    // port.
                    return new Objects.konfigurationsObject(
                         iniFile.IniReadValue(IniSection, "absendername"),
                         iniFile.IniReadValue(IniSection, "absenderadresse"),
                         iniFile.IniReadValue(IniSection, "standardbetreff"),
                         iniFile.IniReadValue(IniSection, "smtpserver"),
                         Convert.ToInt32(iniFile.IniReadValue(IniSection, "smtpport")),
                         iniFile.IniReadValue(IniSection, "smtppassword"),
                         iniFile.IniReadValue(IniSection, "smtpbenutzer")
                         );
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
