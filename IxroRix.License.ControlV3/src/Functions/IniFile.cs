/*
 * Reads and writes key–value pairs in Windows INI-format files by calling the kernel32
 * private-profile functions, each time on the file path stored when the object was constructed.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace IxroRix.License.ControlV3.Functions
{
    public class IniFile
    {
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, System.Text.StringBuilder retVal, int size, string filePath);

        internal string path;

        internal IniFile(string INIPath)
        {
            path = INIPath;
        }

        internal void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, path);
        }

        /// <summary>
        /// Passes an empty default, so a missing section or key yields an empty string, and any
        /// exception also yields an empty string.
        /// </summary>
        internal string IniReadValue(string Section, string Key)
        {
            try
            {
                // The buffer holds 9,999,999 characters and the same size is passed to the call,
                // which caps the length of a value that can be read.
                System.Text.StringBuilder temp = new System.Text.StringBuilder(9999999);
                
                try
                {
                    int i = GetPrivateProfileString(Section, Key, "", temp, 9999999, path);
                }
                catch { }

                return temp.ToString();
            }
            catch
            {
                return string.Empty;
            }
            
        }

        /// <summary>
        /// A null key makes the underlying write remove the whole section.
        /// </summary>
        internal void IniDeleteSection(string Section = null)    
        {
            IniWriteValue(Section, null, null);
        }

    }
}
