using System;

namespace IxroRix.DoMyJob.Framework.Functions
{
    class konfiguration
    {

        /// <summary>
        /// Settings live per user under the roaming application data folder.
        /// </summary>
        internal static string GDirecroty = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "IxroRix", "IxroRix DoMyJob");
        private static string KonfPath = GDirecroty + "\\konf.settings";
        private static string IniSection = "konf";


        /// <summary>
        /// Prüfe ob Konfiguration vorhanden
        /// </summary>
        /// <returns></returns>
        public static bool checkIfConfigExists()
        {
           
            try
            {

                // Only the file is checked, not whether it holds valid or complete settings.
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


                // CreateDirectory also creates the missing parent folders.
                if (System.IO.Directory.Exists(GDirecroty) == false)
                {

                    System.IO.Directory.CreateDirectory(GDirecroty);

                }



                if (System.IO.Directory.Exists(GDirecroty))
                {

                    iniFile inifiLe = new iniFile(KonfPath);

                    inifiLe.IniWriteValue(IniSection, "absendername", konfigurationsObject.AbsenderName);
                    inifiLe.IniWriteValue(IniSection, "absenderadresse", konfigurationsObject.AbsenderAdresse);
                    inifiLe.IniWriteValue(IniSection, "standardbetreff", konfigurationsObject.StandardBetreff);
                    inifiLe.IniWriteValue(IniSection, "smtpserver", konfigurationsObject.SmtpServer);
                    // The port is stored as text and read back with Convert.ToInt32.
                    inifiLe.IniWriteValue(IniSection, "smtpport", konfigurationsObject.SmtpPort.ToString());
                    inifiLe.IniWriteValue(IniSection, "smtppassword", konfigurationsObject.SmtpPassword);
                    inifiLe.IniWriteValue(IniSection, "smtpbenutzer", konfigurationsObject.SmtpBenutzer);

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


                // Only the folder is checked; with no file, every value reads as empty and the
                // port conversion fails, giving null.
                if (System.IO.Directory.Exists(GDirecroty))
                {

                    iniFile inifiLe = new iniFile(KonfPath);

                    IxroRix.DoMyJob.Framework.Objects.konfigurationsObject konf =
                    new Objects.konfigurationsObject(
                         inifiLe.IniReadValue(IniSection, "absendername"),
                         inifiLe.IniReadValue(IniSection, "absenderadresse"),
                         inifiLe.IniReadValue(IniSection, "standardbetreff"),
                         inifiLe.IniReadValue(IniSection, "smtpserver"),
                         Convert.ToInt32(inifiLe.IniReadValue(IniSection, "smtpport")),
                         inifiLe.IniReadValue(IniSection, "smtppassword"),
                         inifiLe.IniReadValue(IniSection, "smtpbenutzer")
                         );
                    return konf;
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
