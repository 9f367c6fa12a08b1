/*
 * Launches the program or document at path with the given command-line arguments and returns
 * without waiting for it; exceptions from Process.Start reach the caller.
 */
namespace IxroRix.DoMyJob.Framework.Functions
{
    public class doStartApplication
    {
        /// <summary>
        /// Startet ein Programm mit Parametern
        /// </summary>
        /// <param name="path"></param>
        /// <param name="parameter"></param>
        public static void StartApplication(string path, string parameter)
        {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = path;
            startInfo.Arguments = parameter;
            System.Diagnostics.Process.Start(startInfo);
        }
    }
}
