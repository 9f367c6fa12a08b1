/*
 * Opens a license-terms PDF that sits next to the running assembly, using the program the system
 * has registered for that file. A caller-supplied file name is used only when the standard name is
 * not requested and the name is non-empty. Any failure is shown in an error message box titled
 * with the application name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace IxroRix.Credentials.Functions
{
    public class zeigeLizenzUndNutzungsbedingungen
    {
        public static void ZeigeLizenzUndNutzungsbedingungen(string ApplicationName, string LizenzUndNutzungsbedDateiname, bool UseStandarFileName)
        {
            string Path = string.Empty;

            try
            {
                // Uses the folder of the first module of the assembly that contains this code, not
                // the current working directory.
                Path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName).ToString();

                // For example, (false, "") and (true, "terms.pdf") both open the default file
                // name.
                if (UseStandarFileName == false && LizenzUndNutzungsbedDateiname != string.Empty)
                {
                    Process.Start(Path + "\\" + LizenzUndNutzungsbedDateiname);
                }
                else
                {
                    Process.Start(Path + "\\Lizenz- und Nutzungsbedingungen.pdf");
                }
            }
            catch (Exception Fehler)
            {
                // A missing file or any other error in starting the file ends up here and is shown
                // to the user, not rethrown.
                MessageBox.Show(Fehler.Message.ToString(), ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
