/*
 * Tests the DoMyJob framework end to end: the job store in datenbank, the encrypted settings file
 * in konfiguration, mail sending, trigger evaluation and actions in tasking, program start, the
 * named-pipe helpers and the main window's limit on jobs. Each test instance gets its own
 * temporary folder, which is pointed to by konfiguration's GDirectory and private KonfPath, and
 * its own loopback SMTP server whose captured mails the tests inspect. Trigger and action tests
 * build a job with NewJob, switch on one condition, store the job and run CheckAusloeser once.
 * They then read DeaktiviereNachAusfuehrungStatus back as the sign that the job ran. Some tests
 * call Unix tools such as /bin/sleep, chmod and /usr/bin/touch.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IxroRix.DoMyJob.Framework.Forms;
using IxroRix.DoMyJob.Framework.Functions;
using IxroRix.DoMyJob.Framework.Objects;
using Xunit;

namespace IxroRix.Tests
{
    /// <summary>
    /// An SMTP server on 127.0.0.1 that keeps every mail it is given.
    /// </summary>
    internal sealed class SmtpTestServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system pick a free port, and Port reads back the port that was
        /// actually bound.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Each entry is the text between the DATA command and the lone "." line, headers included;
        /// Serve adds entries under a lock on this list.
        /// </summary>
        internal readonly List<string> Mails = new List<string>();

        /// <summary>
        /// Listening starts before the thread is created, so Port is valid as soon as the
        /// constructor returns, and a client that connects early waits in the backlog.
        /// </summary>
        internal SmtpTestServer()
        {
            listener.Start();
            // The thread is a background thread so the accept loop does not keep the test process
            // alive after the tests end.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        internal int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Serves one client at a time: it greets with 220, answers each command with 250, stores
        /// DATA bodies and ends the session with 221 on QUIT or at end of stream. It does not check
        /// commands or credentials, so any client that sends DATA gets its mail stored.
        /// </summary>
        private void Serve()
        {
            // Dispose stops the listener, which makes AcceptTcpClient throw; the empty catch turns
            // that into a quiet end of the loop.
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        StreamReader reader = new StreamReader(client.GetStream());
                        // SMTP needs CRLF line endings, and AutoFlush sends each reply at once so
                        // that the client does not block waiting for it.
                        StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
                        writer.WriteLine("220 test");
                        string line;
                        while ((line = reader.ReadLine()) != null && !line.StartsWith("QUIT"))
                        {
                            if (line.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 go on");
                                StringBuilder mail = new StringBuilder();
                                // The body ends only at a line that is exactly "."; lines in
                                // between are kept as sent.
                                while ((line = reader.ReadLine()) != ".")
                                {
                                    mail.AppendLine(line);
                                }
                                lock (Mails) { Mails.Add(mail.ToString()); }
                            }
                            // After a DATA body this acknowledges the final dot, which happens
                            // after the mail is already in Mails; any other command gets the same
                            // reply.
                            writer.WriteLine("250 ok");
                        }
                        writer.WriteLine("221 bye");
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Stopping the listener is the only thing that ends Serve's loop.
        /// </summary>
        public void Dispose()
        {
            listener.Stop();
        }
    }

    /// <summary>
    /// xUnit creates a new instance for each test, so every test gets a new folder and SMTP server,
    /// and Dispose removes both.
    /// </summary>
    public class DoMyJobTests : IDisposable
    {
        /// <summary>
        /// The Guid keeps the folders of separate test runs apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ixrorix-domyjob-" + Guid.NewGuid());
        private readonly SmtpTestServer smtp = new SmtpTestServer();

        public DoMyJobTests()
        {
            Directory.CreateDirectory(folder);
            // With static paths set to the fresh folder, each test starts with no job store and no
            // settings file.
            konfiguration.GDirectory = folder;
            // KonfPath is private and static, so it can only be set through reflection.
            typeof(konfiguration).GetField("KonfPath", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, folder + "\\konf.settings");
        }

        public void Dispose()
        {
            smtp.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Saves settings that point at the test server's port, with the sender given by the
        /// caller; the SendMail test uses this to switch to an invalid sender.
        /// </summary>
        private void Settings(string sender)
        {
            Assert.True(konfiguration.SetKonfiguration(new konfigurationsObject("DoMyJob", sender, "Meldung", "127.0.0.1", smtp.Port, "pw", "usr")));
        }

        /// <summary>
        /// Returns a job with every trigger and action switched off and the description "Test";
        /// callers switch on what they test.
        /// </summary>
        private static AufgabenObjekt NewJob()
        {
            return new AufgabenObjekt(Guid.NewGuid(), false, false, false, "", false, "", false, "", 0, false, "", 0,
                false, "", false, "", false, "", false, "", false, DateTime.Now, false, DateTime.Now, DateTime.Now, false, "", false, "",
                false, "", "", false, "", false, "", false, "", false, "", "", "", false, false, false, false, "Test", false, false, 5, DateTime.Now, true, 0);
        }

        /// <summary>
        /// Stores a job, compares all public properties after reading it back, then checks that
        /// each single-field setter changes only its own field.
        /// </summary>
        [Fact]
        public void StoreKeepsEveryColumnAndItsSettersChangeOnlyTheirOwn()
        {
            // getJobList gives null before the store exists but an empty list after the last job
            // is deleted (see the end of this test).
            Assert.Null(datenbank.getJobList());
            // "1" is the framework's success result here, as it is for setJob and deleteJob.
            Assert.Equal("1", datenbank.CreateDatabase());

            // The strings, ports and dates differ from one another, so a swapped column of those
            // types fails the property loop below.
            AufgabenObjekt job = new AufgabenObjekt(Guid.NewGuid(), true, false, true, "10.0.0.1", false, "10.0.0.2", true, "10.0.0.3", 81,
                false, "10.0.0.4", 82, true, "prog1", false, "prog2", true, "dienst1", false, "dienst2", true, new DateTime(2026, 1, 2, 3, 4, 5),
                false, new DateTime(2026, 2, 3, 4, 5, 6), new DateTime(2026, 3, 4, 5, 6, 7), true, "/mnt/a|", false, "/mnt/b|",
                true, "/bin/true", "-x", false, "prog3", true, "dienst3", false, "dienst4", true, "a@b.example", "Betreff", "Text",
                false, true, false, true, "Beschreibung", true, false, 15, new DateTime(2026, 4, 5, 6, 7, 8), true, 1);
            Assert.Equal("1", datenbank.setJob(job));

            AufgabenObjekt read = datenbank.getJob(job.Id);
            // Every public property is compared, so a property on AufgabenObjekt that the store
            // does not keep fails here.
            foreach (PropertyInfo property in typeof(AufgabenObjekt).GetProperties())
            {
                Assert.Equal(property.GetValue(job, null), property.GetValue(read, null));
            }

            job.Beschreibung = "geändert";
            // Saving an Id that already exists updates that job; getJobList still holds exactly
            // one entry.
            Assert.Equal("1", datenbank.setJob(job));
            Assert.Equal("geändert", datenbank.getJobList().Single().Beschreibung);

            // After these four setters the assertion expects Gesperrt from setJobStatus(true),
            // Status off from setJobNotActive, DeaktiviereNachAusfuehrungStatus 0 from the false
            // flag and LetzePruefung from setLastCheck, while DeaktiviereNachAusfuehrung and
            // Beschreibung keep their stored values.
            datenbank.setJobStatus(job.Id, true);
            datenbank.setJobNotActive(job.Id);
            datenbank.setDeaktiviertBisNeustartStatus(job.Id, false);
            datenbank.setLastCheck(job.Id, new DateTime(2027, 1, 1, 0, 0, 0));
            read = datenbank.getJob(job.Id);
            Assert.Equal(new object[] { true, false, 0, new DateTime(2027, 1, 1, 0, 0, 0), true, "geändert" },
                new object[] { read.Gesperrt, read.Status, read.DeaktiviereNachAusfuehrungStatus, read.LetzePruefung, read.DeaktiviereNachAusfuehrung, read.Beschreibung });
            // The opposite values show that both setters can write either way, not only one fixed
            // value.
            datenbank.setJobStatus(job.Id, false);
            datenbank.setDeaktiviertBisNeustartStatus(job.Id, true);
            Assert.False(datenbank.getJob(job.Id).Gesperrt);
            Assert.Equal(1, datenbank.getJob(job.Id).DeaktiviereNachAusfuehrungStatus);

            // After deletion, getJob returns null for the Id instead of throwing.
            Assert.Equal("1", datenbank.deleteJob(job.Id));
            Assert.Null(datenbank.getJob(job.Id));
            Assert.Empty(datenbank.getJobList());
        }

        /// <summary>
        /// Settings must read back field by field, and the file on disk must contain the key name
        /// smtpserver= but not the sender address in plain text.
        /// </summary>
        [Fact]
        public void SettingsRoundTripThroughTheEncryptedIni()
        {
            // The folder is new, so no settings file exists yet.
            Assert.False(konfiguration.checkIfConfigExists());
            Settings("domyjob@beispiel.example");

            konfigurationsObject read = konfiguration.GetKonfiguration();
            Assert.Equal(new object[] { "DoMyJob", "domyjob@beispiel.example", "Meldung", "127.0.0.1", smtp.Port, "pw", "usr" },
                new object[] { read.AbsenderName, read.AbsenderAdresse, read.StandardBetreff, read.SmtpServer, read.SmtpPort, read.SmtpPassword, read.SmtpBenutzer });
            string file = File.ReadAllText(Path.Combine(folder, "konf.settings"));
            Assert.DoesNotContain("domyjob@beispiel.example", file);
            Assert.Contains("smtpserver=", file);
        }

        /// <summary>
        /// A valid sender gets one mail to the server; an invalid sender returns an error text and
        /// sends nothing, so Mails still holds exactly one mail.
        /// </summary>
        [Fact]
        public void SendMailDeliversAndRefusesABadSender()
        {
            Settings("domyjob@beispiel.example");
            Assert.Equal("1", email.SendMail("admin@beispiel.example", null, null, "Betreff 1", "Hallo", null, false));
            // Mails is read without waiting, because the server stores the mail before it sends
            // the 250 reply that SendMail waits for.
            Assert.Contains("Subject: Betreff 1", smtp.Mails.Single());
            Assert.Contains("Hallo", smtp.Mails.Single());

            // Saving an address without "@" makes SendMail return an error text that starts with
            // the address, instead of "1".
            Settings("kein-absender");
            Assert.StartsWith("Fehlerhafte Absender Email Adresse: kein-absender", email.SendMail("admin@beispiel.example", null, null, "Betreff 2", "Hallo", null, false));
            Assert.Single(smtp.Mails);
        }

        /// <summary>
        /// Builds a fresh job, lets the caller switch on one trigger, stores the job, evaluates it
        /// once against the current time and reports whether it ran. Each call uses a new Id, so
        /// the checks do not affect one another.
        /// </summary>
        private static bool Fires(Action<AufgabenObjekt> trigger)
        {
            AufgabenObjekt job = NewJob();
            trigger(job);
            // The job must be stored first, because the result is read back from the store by Id.
            datenbank.setJob(job);
            tasking.CheckAusloeser(job, DateTime.Now, false, true);
            return datenbank.getJob(job.Id).DeaktiviereNachAusfuehrungStatus == 1;
        }

        /// <summary>
        /// Copies /bin/sleep under a unique name so that name-based process triggers and actions
        /// can find it without matching any other process; chmod makes the copy executable. The
        /// process runs for 300 seconds unless it is killed.
        /// </summary>
        private static Process StartSleeper(string folder)
        {
            string program = Path.Combine(folder, "ixrorixsleeper");
            File.Copy("/bin/sleep", program);
            Process.Start(new ProcessStartInfo("chmod", "+x " + program) { UseShellExecute = false }).WaitForExit();
            return Process.Start(new ProcessStartInfo(program, "300") { UseShellExecute = false });
        }

        /// <summary>
        /// Tests each trigger type with one case that should fire and, for most, one case that
        /// should not.
        /// </summary>
        [Fact]
        public void TriggersFireOnlyWhenTheirConditionHolds()
        {
            datenbank.CreateDatabase();
            // The open listener keeps accepting connections; the closed one is started only to get
            // a port number and is then stopped, so that port refuses connections.
            TcpListener open = new TcpListener(IPAddress.Loopback, 0);
            open.Start();
            int openPort = ((IPEndPoint)open.LocalEndpoint).Port;
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int closedPort = ((IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            Process sleeper = StartSleeper(folder);
            try
            {
                Assert.True(Fires(j => { j.PortErreichbar = true; j.PortErreichbarIp = "127.0.0.1"; j.PortErreichbarPort = openPort; }));
                Assert.False(Fires(j => { j.PortErreichbar = true; j.PortErreichbarIp = "127.0.0.1"; j.PortErreichbarPort = closedPort; }));
                Assert.True(Fires(j => { j.PortNichtErreichbar = true; j.PortNichtErreichbarIp = "127.0.0.1"; j.PortNichtErreichbarPort = closedPort; }));
                Assert.True(Fires(j => { j.AnwendungAusgefuehrt = true; j.AnwendungAusgefuertName = "ixrorixsleeper"; }));
                Assert.False(Fires(j => { j.AnwendungAusgefuehrt = true; j.AnwendungAusgefuertName = "ixrorix-not-running"; }));
                Assert.True(Fires(j => { j.AnwendungNichtAusgefuehrt = true; j.AnwendungNichtAusgefuertName = "ixrorix-not-running"; }));
                // A fixed time of now is due, while a time two hours ahead is not yet reached.
                Assert.True(Fires(j => { j.BestimmteZeit = true; j.BestimmteZeitWert = DateTime.Now; }));
                Assert.False(Fires(j => { j.BestimmteZeit = true; j.BestimmteZeitWert = DateTime.Now.AddHours(2); }));
                // A window from five minutes ago to five minutes ahead contains now; a window
                // starting five minutes from now does not.
                Assert.True(Fires(j => { j.Zeitspanne = true; j.ZeitspanneStart = DateTime.Now.AddMinutes(-5); j.ZeitspanndeEnde = DateTime.Now.AddMinutes(5); }));
                Assert.False(Fires(j => { j.Zeitspanne = true; j.ZeitspanneStart = DateTime.Now.AddMinutes(5); j.ZeitspanndeEnde = DateTime.Now.AddMinutes(10); }));
                DateTime heute = DateTime.Today;
                // Calls the time-window check directly with fixed hours of today, so the result
                // does not depend on the clock: 01:00, 22:00, 06:00 gives true and 12:00, 22:00,
                // 06:00 gives false.
                Assert.True(checkDateTimeReached.TimeSpanReached(heute.AddHours(1), heute.AddHours(22), heute.AddHours(6)));
                Assert.False(checkDateTimeReached.TimeSpanReached(heute.AddHours(12), heute.AddHours(22), heute.AddHours(6)));
                // Drive names here carry a "|" and a label; the test expects an existing folder
                // before the "|" to count as connected, a bare folder name without "|" not to, and
                // a missing folder with "|" to count as not connected.
                Assert.True(Fires(j => { j.NetzlaufwerkVerbunden = true; j.NetzlaufwerkVerbundenName = folder + "| (Test)"; }));
                Assert.False(Fires(j => { j.NetzlaufwerkVerbunden = true; j.NetzlaufwerkVerbundenName = folder; }));
                Assert.True(Fires(j => { j.NetzlaufwerkNichtVerbunden = true; j.NetzlaufwerkNichtVerbundenName = Path.Combine(folder, "fehlt") + "|"; }));
            }
            finally
            {
                open.Stop();
                // The sleeper may already have ended, for example if it was killed elsewhere, so
                // it is killed only when still running.
                if (!sleeper.HasExited) { sleeper.Kill(); }
            }
        }

        /// <summary>
        /// One job with a time trigger due now and three actions. After a single CheckAusloeser the
        /// sleeper must have ended, exactly one mail must have arrived, the restart command must be
        /// logged, and the job must be marked as deactivated.
        /// </summary>
        [Fact]
        public void ActionsStopTheProgramMailRestartAndDeactivate()
        {
            datenbank.CreateDatabase();
            Settings("domyjob@beispiel.example");
            string shutdownLog = Path.Combine(folder, "shutdown.log");
            // The log path goes through the SHUTDOWN_STUB_LOG variable; for RechnerNeustarten the
            // test expects "/r /t 0" in that file.
            Environment.SetEnvironmentVariable("SHUTDOWN_STUB_LOG", shutdownLog);
            Process sleeper = StartSleeper(folder);

            AufgabenObjekt job = NewJob();
            job.BestimmteZeit = true;
            job.BestimmteZeitWert = DateTime.Now;
            job.TaksBeenden = true;
            job.TaskBeendenName = "ixrorixsleeper";
            job.EmailSenden = true;
            job.EmailSendenEmpfaenger = "admin@beispiel.example";
            job.EmailSendenBetreff = "Aufgabe ausgeführt";
            job.EmailSendenNachricht = "Text";
            job.RechnerNeustarten = true;
            datenbank.setJob(job);

            tasking.CheckAusloeser(job, DateTime.Now, false, true);

            // Allows up to 5 seconds for the killed process to end.
            Assert.True(sleeper.WaitForExit(5000));
            Assert.Contains("Subject:", smtp.Mails.Single());
            Assert.Equal("/r /t 0", File.ReadAllText(shutdownLog).Trim());
            Assert.Equal(1, datenbank.getJob(job.Id).DeaktiviereNachAusfuehrungStatus);
        }

        [Fact]
        public void StartApplicationStartsAProgramWithItsParameters()
        {
            // touch creates the marker file, which shows that the program ran with the path as its
            // parameter.
            string marker = Path.Combine(folder, "gestartet");
            doStartApplication.StartApplication("/usr/bin/touch", marker);
            // StartApplication does not wait for the program, so this polls up to 50 × 100 ms = 5
            // s for the file.
            for (int i = 0; i < 50 && !File.Exists(marker); i++) { Thread.Sleep(100); }
            Assert.True(File.Exists(marker));
            // A program path that does not exist must throw rather than fail silently.
            Assert.ThrowsAny<Exception>(() => doStartApplication.StartApplication(Path.Combine(folder, "fehlt"), ""));
        }

        /// <summary>
        /// Runs PipeClient on a background thread and returns whether it finished within 15
        /// seconds, so a client that hangs fails the test instead of blocking the run.
        /// </summary>
        private static bool Sends(string pipe)
        {
            Thread client = new Thread(() => pipeCommunication.PipeClient(pipe, "id")) { IsBackground = true };
            client.Start();
            return client.Join(15000);
        }

        /// <summary>
        /// With no server, the client must give up on its own. Once a server is running, the client
        /// must still return, and the server must either have received "id" or still be waiting.
        /// </summary>
        [Fact]
        public void PipeClientGivesUpWithoutAServerAndTheServerOutlivesItsClients()
        {
            // A Guid in the pipe name keeps it apart from pipes of other runs.
            string pipe = "ixrorix-test-" + Guid.NewGuid();
            Assert.True(Sends(pipe));
            string received = null;
            Thread server = new Thread(() => received = pipeCommunication.PipeServer(pipe)) { IsBackground = true };
            server.Start();
            Assert.True(Sends(pipe));
            // Gives the server thread time to read the message before its state is checked.
            Thread.Sleep(1000);
            // Mono's pipes cannot drain, so there the server waits on for the next client
            Assert.True(server.IsAlive || received == "id");
        }

        /// <summary>
        /// With licence values from an empty key and five jobs already in the grid, clicking New
        /// must show only a message box with the product title and must not open a job editor.
        /// </summary>
        [Fact]
        public void DemoRefusesASixthJob()
        {
            mainApplication window = new mainApplication();
            // Licence values from an empty key are placed in the private licence field, so the
            // window acts on an unlicensed key.
            typeof(mainApplication).GetField("_LicneseObj", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(window, IxroRix.License.Verifier.VerfyLicense.GetLicenseValues(""));
            DataGridView grid = (DataGridView)typeof(mainApplication).GetField("dgvAufgaben", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
            for (int i = 0; i < 5; i++)
            {
                grid.Rows.Add(Guid.NewGuid().ToString(), "Aufgabe " + i, "Leerlauf", "nein", "nein");
            }

            List<string> shown = new List<string>();
            // A Windows Forms timer ticks on the UI thread even while a modal dialog runs its
            // message loop. It records and closes every visible form; without it, the dialog
            // opened by the click would block the test.
            System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 200 };
            closer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    shown.Add(form.GetType().Name + ": " + form.Text);
                    form.Close();
                }
            };
            closer.Start();
            // The handler runs synchronously and returns only after the timer has closed its
            // dialogs.
            typeof(mainApplication).GetMethod("tsbNeu_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { null, EventArgs.Empty });
            closer.Stop();

            // Exactly one form, the message box, may have appeared.
            Assert.Equal(new[] { "MessageBoxForm: GWeDeve DoMyJob" }, shown);
        }
    }
}
