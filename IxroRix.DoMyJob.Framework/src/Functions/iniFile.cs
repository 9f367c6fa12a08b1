using System.Text;
using System.Runtime.InteropServices;

namespace IxroRix.DoMyJob.Framework.Functions
{
    /// <summary>
    /// Every value is encrypted on write and decrypted on read, so the file is only readable
    /// through this class.
    /// </summary>
    class iniFile
    {

        /// <summary>
        /// INI Datei
        /// </summary>
        internal string path;
        internal iniFile(string INIPath)
        {
            path = INIPath;
        }


        /// <summary>
        /// Schreibt in eine INI Datei
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        internal void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, crypting.VerschluessleString(Value, "KEY_HERE"), path);
        }


        /// <summary>
        /// Liest eine INI Datei aus
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        internal string IniReadValue(string Section, string Key)
        {

            try
            {


                // Roughly 10 million characters are reserved for each read, about 20 MB per call.
                System.Text.StringBuilder temp = new System.Text.StringBuilder(9999999);
                try
                {
                    GetPrivateProfileString(Section, Key, "", temp, 9999999, path);
                }
                catch
                { }

                // A missing key reads as an empty string, which is then passed to the decryption;
                // any decryption failure returns an empty string.
                return crypting.EntschluessleString(temp.ToString(), "KEY_HERE");

            }
            catch
            {
                return string.Empty;
               
            }
        }

        /// <summary>
        /// Entfernt eine Sektion der INI Datei
        /// </summary>
        /// <param name="Section"></param>
        internal void IniDeleteSection(string Section = null)
        {
            // A null key with a null value makes WritePrivateProfileString remove the whole
            // section, but here the null value is sent through encryption first.
            IniWriteValue(Section, null, null);
        }






        #region "IMPORTE"


        //Import der Methoden zum Umgang mit INI-Dateien
        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        #endregion

    }
}
