using System.Text;
using System.Runtime.InteropServices;

namespace IxroRix.License.Verifier
{
	public class IniFile
	{
		public string path;

		/// <summary>
		/// Wraps the kernel32 profile functions. A missing file or key reads back as the empty
		/// default.
		/// </summary>
		[DllImport("kernel32")]
		private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
		[DllImport("kernel32")]
		private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

		/// <summary>
		/// Konstruktor, mit dem der Dateipfad festgelegt werden kann
		/// </summary>
		/// <param name="INIPath">Pfad zur INI-Datei</param>
		public IniFile(string INIPath)
		{
			path = INIPath;
		}

		/// <summary>
		/// Schreibt Daten in die INI-Datei
		/// </summary>
		/// <param name="Section">Name des Sektors</param>
		/// <param name="Key">Zu bearbeitender Schlüssel</param>
		/// <param name="Value">Wert von Schlüssel</param>
		public void IniWriteValue(string Section, string Key, string Value)
		{
			WritePrivateProfileString(Section, Key, Value, this.path);
		}

		/// <summary>
		/// Liest Daten aus einer INI-Datei
		/// </summary>
		/// <param name="Section">Name des Sektors</param>
		/// <param name="Key">Zu lesender Schlüssel</param>
		/// <returns>Den Wert des Schlüssels</returns>
		public string IniReadValue(string Section, string Key)
		{
			try
			{
				// Allocates a buffer of 9,999,999 characters on every read, which caps the value
				// length.
				StringBuilder temp = new StringBuilder(9999999);
				try
				{
					int i = GetPrivateProfileString(Section, Key, "", temp,
					9999999, this.path);
				}
				catch 
				{
				}
				return temp.ToString();

			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Löscht einen Sektor aus einer INI-Datei
		/// </summary>
		/// <param name="Section">Name des Sektors</param>
		public void IniDeleteSection(string Section = null)
		{
			IniWriteValue(Section, null, null);
		}

	}
}
