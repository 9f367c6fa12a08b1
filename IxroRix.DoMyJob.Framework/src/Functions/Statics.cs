/*
 * Groups static helper checks for polling: matching a time of day or a time window, reaching a
 * host by ping or TCP port, writing to a directory, and reading service and process state, plus
 * DES and Base64 string conversion. The classes are independent and share no state; only crypting
 * keeps a lazily set encoding, which its encryption path reads. The network checks run their
 * blocking call on a worker thread and then wait until it ends, so callers still block for the
 * whole call. Most checks catch exceptions and report false, while the crypting methods throw.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Threading;
using System.IO;
using System.Security.Cryptography;

namespace IxroRix.DoMyJob.Framework.Functions
{
    public class checkDateTimeReached
    {
            /// <summary>
        /// Prüft ob jetzt ist gerade Zeit ist; überprüft, ob Stunden und Minuten des übergebenen DateTime-Objektknstante mat  der gegebenen Systemzeit übereinstimmen
        /// </summary>
        /// <param name="datetime">DateTime-Objekt für das überprüft werden soll, ob Stunden und Minuten mit der gegebenen Systemzeit übereinstimmen</param>
        /// <param name="datetimenow">Übergabe der aktuellen Systemzeit als DateTime-Objekt</param>
        /// <returns>True, wenn Stunden und Minuten überinstimmen, ansonsten False</returns>
        public static bool TimeReached(DateTime datetimenow, DateTime datetime)
        {
            try
            {
                // Only hour and minute are compared, ignoring date and seconds, so 14:30:59 and
                // 14:30:00 on any two days match; a caller polling more than once a minute gets
                // true on every poll within that minute.
                if(datetimenow.Hour == datetime.Hour && datetimenow.Minute == datetime.Minute)
                    return true;
                else
                    return false;
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// Prüft ob die aktuelle Systemzeit im Zeitfenster der StartTime und der EndTime liegt
        /// </summary>
        /// <param name="datetimenow">Aktuelle Systemzeit als Dateitime-Objekt</param>
        /// <param name="startTime">Start Time als Dateitime-Objekt</param>
        /// <param name="endTime">End Time als Dateitime-Objekt</param>
        /// <returns>True, wenn Registriver im angegebenen Zeitfenster, ansonsten False</returns>
        public static bool TimeSpanReached(DateTime datetimenow, DateTime startTime, DateTime endTime)
        {
            try
            {
                DateTime startTimeNow = DateTime.Now;
                DateTime endTimeNow = DateTime.Now; 

                // The window is rebuilt on today's date taken from DateTime.Now, not from
                // datetimenow, keeping only the time-of-day parts of startTime and endTime, so
                // datetimenow should lie on today's date for the comparisons to be meaningful.
                startTimeNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                            startTime.Hour, startTime.Minute, startTime.Second);
                // The full DateTime values are compared here, dates included; when end is not
                // before start the window lies within today, otherwise it is treated as crossing
                // midnight and its end is placed on tomorrow.
                if (endTime >= startTime)
                    endTimeNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                        endTime.Hour, endTime.Minute, endTime.Second);
                else
                {
                    DateTime tomorrow = DateTime.Now.AddDays(1);
                    endTimeNow = new DateTime(tomorrow.Year, tomorrow.Month, tomorrow.Day,
                                        endTime.Hour, endTime.Minute, endTime.Second);
                    // After midnight but before the end time the window began yesterday
                    if (datetimenow.TimeOfDay <= endTime.TimeOfDay)
                    {
                        // Example: window 22:00-06:00 at 02:00 gives 02:00 <= 06:00, so the window
                        // becomes yesterday 22:00 to today 06:00 and 02:00 is inside; at 23:00 it
                        // stays today 22:00 to tomorrow 06:00 (inside), and at 12:00 that same
                        // window leaves it outside.
                        startTimeNow = startTimeNow.AddDays(-1);
                        endTimeNow = endTimeNow.AddDays(-1);
                    }
                }

                // Both bounds are inclusive, so the exact start and end instants count as inside
                // the window.
                if (startTimeNow > endTimeNow)
                {
                    if (datetimenow >= startTimeNow && datetimenow <= endTimeNow)
                        return true;
                    else
                        return false;
                }
                else
                {
                    if (datetimenow >= startTimeNow && datetimenow <= endTimeNow)
                        return true;
                    else
                        return false;
                }
            }
            catch
            {
                // Any exception yields false instead of reaching the caller.
                return false;
            }
        }
    }

    public class checkDeviceAviable
    {
        /// <summary>
        /// Prüft ob ein Device verbunden ist
        /// </summary>
        /// <param name="IP">Ziel IP-Adresse vom Server</param>
        /// <returns>True, wenn das Ziel erreichbar ist, ansonsten False</returns>
        internal static bool DeviceAviable(string IP)
        {
             try
            {
                // Captured by the lambda, written by the worker thread and read only after that
                // thread has ended.
                bool result = false;

                // The ping runs on its own thread, but the caller waits below until it ends, so
                // this method still blocks for the ping's full duration.
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        using (var p = new System.Net.NetworkInformation.Ping())
                        {
                            // Send uses the default Ping timeout; an unresolvable host or other
                            // failure throws and is mapped to false.
                            var reply = p.Send(IP);

                            // Any status other than Success, such as a timeout or unreachable
                            // host, leaves result false.
                            if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                                result = true;
                        }
                    }
                    catch
                    {
                        result = false;
                    }
                });

                thread.Start();
                // Sleeps in 1 ms steps until the worker thread has finished.
                while (thread.IsAlive)
                    System.Threading.Thread.Sleep(1);

                return result;
            }
            catch
            {
                return false;
            }
        }
    }

    public class checkDevicePortAviable
    {

        public static bool PortAviable(string IpAddress, Int32 PortNumber)
        {
            // Set by the worker thread and read once the thread is no longer alive.
            bool returnValue = false;
            Thread thread = new Thread(() =>
            {
                // An IPv4 TCP socket only; the using block closes it as soon as the connect
                // attempt ends, so a successful check opens and immediately drops a connection.
                using (var client = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp))
                {
                    try
                    {
                        // Connect blocks until the handshake succeeds or fails; a refused or
                        // unreachable port throws and the catch reports false.
                        client.Connect(IpAddress, PortNumber);
                        returnValue = true;
                    }
                    catch
                    {
                        returnValue = false;
                    }
                }
            });
            thread.Start();
            // The caller waits here for the whole connect attempt.
            while (thread.IsAlive)
                Thread.Sleep(1);

            return returnValue;
        }
    }

    public class checkDriveAviable
    {
        #region Functions

        public static bool CheckDiskExists(string DiskPath)
        {
            try
            {
                // A fresh GUID name makes a clash with an existing file unlikely; the probe file
                // gets the .gtf extension.
                string FilePath = Path.Combine(DiskPath, Guid.NewGuid().ToString() + ".gtf");

                // Creating and writing the file is the real test: a missing drive or folder, or
                // lack of write permission, throws here and ends in false.
                TextWriter ti = new StreamWriter(FilePath);
                ti.WriteLine(DateTime.Now.ToString());
                ti.Close();
                ti.Dispose();

                // Deletion failures are ignored because writability is already proven, so the
                // result stays true even if the probe file is left behind.
                try
                {
                    if(File.Exists(FilePath))
                        File.Delete(FilePath);
                }
                catch
                {
                }

                return true;

            }
            catch
            {
                return false;
            }
        }
        #endregion
    }

    public class checkServiceRunning
    {

        /// <summary>
        /// Überprüft den Status eines Servies anhand des Dienst Namen
        /// </summary>
        /// <param name="Servicename">Name des Dienstes</param>
        /// <returns>True, wenn der Dienst Running ist, ansonsten False</returns>
        internal static bool ServiceRunning(string Servicename)
        {
            // The controller is created outside the try, so an exception from the constructor,
            // such as for an empty name, reaches the caller instead of returning false.
            ServiceController serv = new ServiceController(Servicename);

            try
            {
                // Reading Status queries the service control manager; a name with no installed
                // service throws and is caught below, and only Running counts, so states such as
                // StartPending or Paused give false.
                if (serv.Status == ServiceControllerStatus.Running)
                {
                    // The controller is disposed on every path before returning.
                    serv.Dispose();
                    return true;
                }
                else
                {
                    serv.Dispose();
                    return false;
                }
            }
            catch
            {
                serv.Dispose();
                return false;
            }
        }

    }

    public class checkTaskRunning
    {
        /// <summary>
        /// Prüft ob der angegebene Prozess gestartet ist
        /// </summary>
        /// <param name="processname">Hier wird der Prozesname (Taskmanager -> Prozesse) ohne ".exe" angegeben. Beispiel: "FirewallBlock".</param>
        /// <returns>True, wenn Prozess bereits läuft, ansonsten False</returns>
        public static bool CheckIfAProcessIsRunning(string processname)
        {
            bool running = false;
            // The loop continues after a match so that every Process object from GetProcesses is
            // disposed.
            foreach (Process proc in Process.GetProcesses())
            {
                // ProcessName carries no .exe extension, and this comparison is exact and
                // case-sensitive.
                if (proc.ProcessName == processname)
                    running = true;
                proc.Dispose();
            }

            return running;
        }
    }
    public class crypting
    {
        /// <summary>
        /// Backing field for Encoding; it stays null until the property getter first runs and sets
        /// it to UTF-8.
        /// </summary>
        private static System.Text.Encoding encoding;
        private static System.Text.Encoding Encoding
        {
            get
            {
                if (encoding == null)
                    encoding = System.Text.Encoding.UTF8;
                return encoding;
            }
            set
            {
                encoding = value;
            }
        }

        /// <summary>
        /// Verschlüsselt einen String
        /// </summary>
        /// <param name="ToCryptString">Zu verschlüsselnder String</param>
        /// <returns>Verschlüsselter String</returns>
        public static string VerschluessleString(string ToCryptString, string CryptKey)
        {
            return EncryptDES(ToCryptString, CryptKey);
        }

        private static string EncryptDES(string strString, string CryptKey)
        {

            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
            // DES takes an 8-byte key, so CryptKey must encode to exactly 8 UTF-8 bytes or setting
            // Key throws.
            DES.Key = Encoding.GetBytes(CryptKey);
            // ECB with zero padding: the same key and text always give the same Base64 output, and
            // the plaintext is filled with zero bytes up to a multiple of 8 bytes.
            DES.Mode = System.Security.Cryptography.CipherMode.ECB;
            DES.Padding = System.Security.Cryptography.PaddingMode.Zeros;
            ICryptoTransform DESEncrypt = DES.CreateEncryptor();
            // Reads the field directly; it is non-null here because the Encoding getter on the key
            // line assigned it first.
            byte[] Buffer = encoding.GetBytes(strString);

            return System.Convert.ToBase64String(DESEncrypt.TransformFinalBlock(Buffer, 0, Buffer.Length));
        }


        /// <summary>
        /// Entschlüsselt einen String
        /// </summary>
        /// <param name="ToDecryptString">Zu entschlüsselnder String</param>
        /// <returns>Entschlüsselter String</returns>
        public static string EntschluessleString(string ToDecryptString, string CryptKey)
        {
            // Zero padding cannot be told apart from data by the decryptor, so padding bytes
            // return as '\0' characters; Replace removes every '\0', including any that were part
            // of the original text.
            return DecryptDES(ToDecryptString, CryptKey).Replace("\0", "");
        }
        private static string DecryptDES(string strString, string CryptKey)
        {
            DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

            // Uses UTF-8 directly, matching the default that EncryptDES gets through the Encoding
            // property.
            DES.Key = System.Text.Encoding.UTF8.GetBytes(CryptKey);
            DES.Mode = System.Security.Cryptography.CipherMode.ECB;
            DES.Padding = System.Security.Cryptography.PaddingMode.Zeros;
            ICryptoTransform DESDecrypt = DES.CreateDecryptor();
            // The input must be Base64 text as produced by EncryptDES with the same key.
            byte[] Buffer = System.Convert.FromBase64String(strString);
            return System.Text.Encoding.UTF8.GetString(DESDecrypt.TransformFinalBlock(Buffer, 0, Buffer.Length));
        }

        public static string base64Encode(string Data)
        {
            try
            {
                byte[] Buffer = new byte[Data.Length];
                Buffer = System.Text.Encoding.UTF8.GetBytes(Data);
                // Example: "Hi" becomes the UTF-8 bytes 48 69 and encodes to "SGk=".
                return System.Convert.ToBase64String(Buffer);
            }
            catch (Exception ex)
            {
                // Any failure, such as a null Data, is rethrown as a plain Exception whose message
                // is this prefix joined directly to the inner message.
                throw new Exception("Error in base64Encode" + ex.Message);
            }
        }

        public static string base64Decode(string Data)
        {
            try
            {
                var encoder = new System.Text.UTF8Encoding();
                Decoder utf8Decode = encoder.GetDecoder();
                byte[] Buffer = Convert.FromBase64String(Data);
                // The character count is computed first so the output array fits the decoded text
                // exactly; invalid UTF-8 sequences become replacement characters instead of
                // throwing.
                int charCount = utf8Decode.GetCharCount(Buffer, 0, Buffer.Length);
                char[] DecodeData = new char[charCount];
                utf8Decode.GetChars(Buffer, 0, Buffer.Length, DecodeData, 0);
                return new String(DecodeData);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in base64Decode" + ex.Message);
            }
        }
    }
}
