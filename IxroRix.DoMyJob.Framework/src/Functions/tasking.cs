/*
 * Runs a polling job scheduler. startTasking first blocks until a background license check reports
 * a positive result. It then starts a loop thread that, about every 60 seconds, loads the job list
 * from datenbank and decides for each job whether it is due. Each due job goes to CheckAusloeser,
 * which tests the job's triggers on its own thread and, for the first trigger that fires, calls
 * doJob to run the job's enabled actions on another thread. The threads share static fields:
 * stopTime ends the main loop once it is moved into the past, and naechsterDurchlauf holds when
 * the next pass may start. Output goes to the console in console mode and mostly to the Windows
 * event log otherwise; in form mode every wait loop pumps Windows Forms messages.
 */
namespace IxroRix.DoMyJob.Framework.Functions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using global::IxroRix.DoMyJob.Framework.Objects;
    using global::IxroRix.License.ControlV3.Functions;

    /// <summary>
    /// All state lives in static fields, so every call to startTasking in a process shares the same
    /// stop time, pass timing and thread references.
    /// </summary>
    public class tasking
    {
        /// <summary>
        /// Thread that runs the job loop; the outer catch in startTasking aborts it and sets this
        /// field to null before restarting.
        /// </summary>
        private static Thread mainTaskingThread = null;
        /// <summary>
        /// Thread that runs the license check; startTasking waits for it to end before any job is
        /// processed.
        /// </summary>
        private static Thread LicenseThread = null;
        private static bool ausloeserThreadAktiv = true, aufgabenThreadAktiv = true;
        /// <summary>
        /// The main loop runs while this lies in the future. It starts about 100 years ahead. doJob
        /// in form mode, or the error handler in startTasking, moves it 100 years into the past,
        /// which ends the loop after the iteration in progress.
        /// </summary>
        private static DateTime stopTime = DateTime.Now.AddYears(100);
        /// <summary>
        /// The next pass starts once this is earlier than now; it starts at the current time, so
        /// the first iteration can begin a pass at once.
        /// </summary>
        private static DateTime naechsterDurchlauf = DateTime.Now;

        /// <summary>
        /// Blocks the caller until the scheduler stops. isConsoleMode picks console output over the
        /// event log. firstStart makes the first pass reset every job and then run each non-manual,
        /// unlocked job whatever its interval. isFormMode pumps UI messages during waits and lets
        /// the first job run stop the loop. If an exception escapes the setup, the method calls
        /// itself again with the same flags.
        /// </summary>
        public static void startTasking(bool isConsoleMode, bool firstStart, bool isFormMode)
        {
            try
            {
                // cs bounds the whole check loop (10 years ahead at first) and dt bounds the
                // window in which checks are tried (100 minutes ahead at first). A successful
                // check moves both into the past, so the loop ends and the thread exits. A failed
                // check keeps dt 60 seconds ahead and cs 100 years ahead, so checks repeat after a
                // 100 ms pause until one succeeds.
                LicenseThread = new Thread(() =>
                {                    
                    DateTime cs = DateTime.Now.AddYears(10);
                    DateTime dt = DateTime.Now.AddMinutes(100);
                    while (cs > DateTime.Now)
                    {
                        if (dt > DateTime.Now)
                        {
                            try
                            {
                                ServiceLicenseCheck licenseCheck = new ServiceLicenseCheck();
                                int Licerr = -1;
                                // The arguments are a product name, the running assembly's version
                                // passed twice, and fixed numeric, key and server arguments, all
                                // passed as given. Only a code above zero counts as a valid
                                // license.
                                Licerr = licenseCheck.validateLicense("IxroRix AutoFileMover", Assembly.GetExecutingAssembly().GetName().Version.ToString(), 1, 1, Assembly.GetExecutingAssembly().GetName().Version.ToString(), 11, false, 30, "LICENSE_KEY_PLACEHOLDER", "LICENSE_SECRET_PLACEHOLDER", "http://lic2.licenses.example/lic.php");
                                if (Licerr > 0)
                                {
                                    // Success is reported on the console or, outside console mode,
                                    // in the event log; failures below are shown only in console
                                    // mode.
                                    if (isConsoleMode)
                                    {
                                        Console.ForegroundColor = ConsoleColor.Cyan;
                                        Console.WriteLine(DateTime.Now.ToString() + " LIZENZ: Lizenz ist gültig, starte Debugconsole");
                                        Console.ForegroundColor = ConsoleColor.White;
                                    }
                                    else
                                    {
                                        EventLog.WriteEntry("IxroRix DoMyJob", "Lizenz gültig");
                                    }
                                    // Moving both bounds into the past ends the while loop, which
                                    // releases the wait loop in startTasking that leads on to the
                                    // job loop.
                                    dt = DateTime.Now.AddYears(-100);
                                    cs = DateTime.Now.AddYears(-100);
                                }
                                else
                                {
                                    if (isConsoleMode) { Console.ForegroundColor = ConsoleColor.Red; Console.WriteLine(DateTime.Now.ToString() + " LIZENZ INVALID: Lizenz ist nicht gültig, " + Licerr); Console.ForegroundColor = ConsoleColor.White; }
                                    // Failure path: dt stays 60 seconds ahead, so after the 100 ms
                                    // pause the next iteration calls validateLicense again with
                                    // the same arguments.
                                    dt = DateTime.Now.AddSeconds(60);
                                    cs = DateTime.Now.AddYears(100);
                                    realPause(100);                                    
                                }
                            }
                            catch (Exception wc)
                            {
                                // An exception from the check leaves dt and cs unchanged, so the
                                // loop tries again on the next iteration without the 100 ms pause;
                                // the message appears only in console mode.
                                if (isConsoleMode) { Console.ForegroundColor = ConsoleColor.Red; Console.WriteLine(DateTime.Now.ToString() + " LIZENZFEHLER " + wc.Message.ToString()); Console.ForegroundColor = ConsoleColor.White; }
                            }
                        }
                    }


                });
                LicenseThread.Start();

                // Nothing below runs until the license thread has ended, that is, until one check
                // has returned a code above zero.
                while (LicenseThread.IsAlive)
                { realPause(10); }

                if (isConsoleMode)
                {
                    Console.WriteLine("Abarbeitung der Aufgaben gestartet");

                }

                // Limits the "next start" console message to once every 5 seconds while the loop
                // waits between passes.
                DateTime showNextStartInterval = DateTime.Now;
                // Each iteration either runs a full pass, once naechsterDurchlauf has passed, or
                // sleeps about 1 second. The lambda captures the firstStart parameter, so clearing
                // it in here also changes the value the outer catch passes to a recursive restart.
                mainTaskingThread = new Thread(() =>
                {
                    while (stopTime > DateTime.Now)
                    {
                        if (naechsterDurchlauf < DateTime.Now)
                        {
                            // Pass start time; it goes to CheckAusloeser so that the time triggers
                            // of every job in this pass compare against the same moment.
                            DateTime startTime = DateTime.Now;
                            // Set before the pass runs, so passes are spaced about 60 seconds from
                            // start to start. Example: a pass starting at 10:00:00 takes 20
                            // seconds; the next one becomes due after 10:01:00, not at 10:01:20.
                            naechsterDurchlauf = DateTime.Now.AddSeconds(60);
                            // First pass only: resets every stored job; the normal pass below then
                            // loads the list again.
                            if (firstStart)
                            {
                                try
                                {
                                    // A null list leaves nothing to reset. An exception here is
                                    // logged by the catch below, and the normal pass still runs
                                    // afterwards.
                                    List<AufgabenObjekt> tmpJobs = datenbank.getJobList();
                                    if (tmpJobs != null)
                                    {
                                        foreach (AufgabenObjekt jobItem in tmpJobs)
                                        {
                                            if (isConsoleMode)
                                            {
                                                // Each reset step returns a string that is compared
                                                // with "1". Only console mode reports these results;
                                                // outside it they are ignored.
                                                if (datenbank.setJobNotActive(jobItem.Id) == "1")
                                                {
                                                    Console.WriteLine(DateTime.Now.ToString() + " Erster start, Aufgabe: " + jobItem.Beschreibung + " freigegeben");
                                                }
                                                else
                                                {
                                                    Console.WriteLine(DateTime.Now.ToString() + " Erster start, Aufgabe: " + jobItem.Beschreibung + " leider nicht freigegeben");
                                                }
                                                // Writes false as the deactivated-until-restart
                                                // status, which doJob sets to true for jobs marked
                                                // DeaktiviereNachAusfuehrung.
                                                if (datenbank.setDeaktiviertBisNeustartStatus(jobItem.Id, false) == "1")
                                                {
                                                    Console.WriteLine(DateTime.Now.ToString() + " Erster start, Aufgabe: " + jobItem.Beschreibung + " aktiviert");
                                                }
                                                else
                                                {
                                                    Console.WriteLine(DateTime.Now.ToString() + " Erster start, Aufgabe: " + jobItem.Beschreibung + " leider nicht aktiviert");

                                                }
                                                // Moves the stored last check back by the interval
                                                // plus 100 minutes, so last check plus interval
                                                // lands 100 minutes before the old last check.
                                                // Example: a last check of 12:00 with a 30-minute
                                                // interval is stored as 09:50, so the job counts as
                                                // due from 10:20.
                                                if (datenbank.setLastCheck(jobItem.Id, jobItem.LetzePruefung.AddMinutes((-(jobItem.Pruefinterval + 100)))) == "1")
                                                {
                                                    Console.WriteLine(DateTime.Now.ToString() + " Erster start, Aufgabe: " + jobItem.Beschreibung + " letzte Prüfung zurückgesetzt");
                                                }
                                                else
                                                {
                                                    Console.WriteLine(DateTime.Now.ToString() + " Erster start, Aufgabe: " + jobItem.Beschreibung + " letzte Prüfung konnte zurückgesetzt werden");

                                                }
                                            }
                                            else
                                            {
                                                // The same three resets as the console branch, with
                                                // their results discarded.
                                                datenbank.setJobNotActive(jobItem.Id);
                                                datenbank.setDeaktiviertBisNeustartStatus(jobItem.Id, false);
                                                datenbank.setLastCheck(jobItem.Id, jobItem.LetzePruefung.AddMinutes((-(jobItem.Pruefinterval + 100))));
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Errors in the reset go to the console or the event log, and
                                    // execution moves on to the normal pass.
                                    if (isConsoleMode)
                                    {
                                        Console.ForegroundColor = ConsoleColor.Red;
                                        Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + ex.Message.ToString());
                                        Console.ForegroundColor = ConsoleColor.White;
                                    }
                                    else
                                    {
                                        EventLog.WriteEntry("IxroRix DoMyJob", ex.Message.ToString());
                                    }
                                }
                            }
                            try
                            {
                                // Read again after the reset so that this pass works on the stored
                                // state; the due test below uses LetzePruefung and Pruefinterval
                                // as read here.
                                List<AufgabenObjekt> lst = datenbank.getJobList();
                                if (lst != null)
                                {
                                    foreach (AufgabenObjekt jobItem in lst)
                                    {
                                        // On the first pass every job that is neither manual nor
                                        // locked runs at once, whatever its interval and even if
                                        // it is limited to system start.
                                        if (firstStart == true)
                                        {
                                            // The single & on two bools evaluates both sides and
                                            // gives the same result as &&.
                                            if (jobItem.ManuellAusfuehren == false & jobItem.Gesperrt == false)
                                            {
                                                // The job is announced before the triggers are
                                                // evaluated; whether it actually runs depends on
                                                // CheckAusloeser.
                                                if (isConsoleMode) { Console.WriteLine(DateTime.Now.ToString() + " Aufgabe \"" + jobItem.Beschreibung + "\" wird ausgeführt"); };
                                                // Stamped before the triggers are checked, so the
                                                // next interval counts from the moment the job was
                                                // picked, whether or not a trigger fires.
                                                datenbank.setLastCheck(jobItem.Id, DateTime.Now);
                                                // Returns right after starting the trigger thread
                                                // unless in form mode, so the trigger checks of
                                                // several jobs may overlap.
                                                CheckAusloeser(jobItem, startTime, isConsoleMode, isFormMode);
                                            }
                                        }

                                        else if (jobItem.NurBeiSystemstartAusfuehren)
                                        {
                                            // On later passes, jobs limited to system start are
                                            // never handed to CheckAusloeser; only their last
                                            // check is moved to now.
                                            if (jobItem.ManuellAusfuehren == false & jobItem.Gesperrt == false)
                                            {
                                                Console.ForegroundColor = ConsoleColor.Blue;
                                                if (isConsoleMode) { Console.WriteLine(DateTime.Now.ToString() + " Aufgabe \"" + jobItem.Beschreibung + "\" darf nur beim ersten Start ausgeführt werden und wird daher übersprungen"); Console.ForegroundColor = ConsoleColor.White; }
                                                datenbank.setLastCheck(jobItem.Id, DateTime.Now);
                                            }
                                        }

                                        else if (jobItem.ManuellAusfuehren == false & jobItem.Gesperrt == false)
                                        {
                                            // Due once last check plus interval is not later than
                                            // now. Example: a last check of 10:00 with a 15-minute
                                            // interval is due from 10:15; at 10:14 the else branch
                                            // prints 10:15 as the earliest start.
                                            if (jobItem.LetzePruefung.AddMinutes(jobItem.Pruefinterval) <= DateTime.Now)
                                            {
                                                if (isConsoleMode) { Console.WriteLine(DateTime.Now.ToString() + " Aufgabe \"" + jobItem.Beschreibung + "\" wird ausgeführt"); };
                                                datenbank.setLastCheck(jobItem.Id, DateTime.Now);
                                                CheckAusloeser(jobItem, startTime, isConsoleMode, isFormMode);
                                            }
                                            else
                                            {
                                                if (isConsoleMode) { Console.WriteLine(DateTime.Now.ToString() + " Aufgabe \"" + jobItem.Beschreibung + "\" kann erst wieder um " + jobItem.LetzePruefung.AddMinutes(jobItem.Pruefinterval) + " gestart werden"); }
                                            }
                                        }
                                    }
                                    // Cleared right after the first full walk of the list; the
                                    // clear at the end of the loop covers a null list or an
                                    // exception.
                                    firstStart = false;
                                }

                            }
                            catch (Exception ex)
                            {
                                // Errors of the normal pass are shown only in console mode;
                                // outside it they are not logged.
                                if (isConsoleMode) { Console.ForegroundColor = ConsoleColor.Red; Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + ex.Message.ToString()); Console.ForegroundColor = ConsoleColor.White; }
                                // Waits about 1 second before starting over after an error in the
                                // job pass: the next pass is due at once.
                                realPause(1050);
                                naechsterDurchlauf = DateTime.Now;
                            }
                        }
                        else
                        {
                            // Runs between passes; the console status line is limited by
                            // showNextStartInterval.
                            if (isConsoleMode && showNextStartInterval < DateTime.Now)
                            {
                                showNextStartInterval = DateTime.Now.AddSeconds(5);
                                Console.ForegroundColor = ConsoleColor.Yellow;

                                Console.WriteLine(DateTime.Now.ToString() + " Nächster Start : " + naechsterDurchlauf.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }

                            // Polling step: a due pass starts at most about 1 second late.
                            realPause(1050);
                        }
                        // Cleared after every iteration, including one that failed before the
                        // clear above, so first-start handling never carries over into a later
                        // pass.
                        firstStart = false;
                    }

                });
                // The caller's thread stays in the wait loop below for as long as this thread
                // runs.
                mainTaskingThread.Start();

                // Blocks startTasking until the loop thread ends, which happens only after
                // stopTime has moved into the past. In form mode, DoEvents handles pending UI
                // messages between the 100 ms waits.
                while (mainTaskingThread.IsAlive)
                {
                    realPause(100);
                    if (isFormMode) { System.Windows.Forms.Application.DoEvents(); }
                }

            }
            catch (Exception ex)
            {
                // Tears down the loop thread before restarting. Any failure in this cleanup is
                // ignored, including the case where mainTaskingThread is still null because the
                // exception came before it was created.
                try
                {
                    // stopTime is moved into the past first so the loop ends on its own if the
                    // abort does not stop it.
                    stopTime = DateTime.Now.AddYears(-10);
                    mainTaskingThread.Abort();
                    realPause(350);
                    mainTaskingThread = null;

                }
                catch { }
                if (isConsoleMode) { Console.ForegroundColor = ConsoleColor.Red; Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + ex.Message.ToString()); Console.ForegroundColor = ConsoleColor.White; }
                else
                {
                    // Outside console mode the setup error is written to the event log under a
                    // fixed source name.
                    EventLog.WriteEntry("IxroRix DoMyJob", ex.Message.ToString());
                }
                // The restarted main loop runs again until stopTime is moved into the past.
                stopTime = DateTime.Now.AddYears(100);
                // The restart runs the whole method again, license check included, with firstStart
                // as the loop last left it.
                startTasking(isConsoleMode, firstStart, isFormMode);
            }
        }

        /// <summary>
        /// Checks a job's triggers on a background thread and, when one fires, runs the job's
        /// actions through doJob. The thread starts only when DeaktiviereNachAusfuehrungStatus is
        /// 0; any other value skips the job and says so in console mode. In form mode the call
        /// waits for the trigger thread while pumping UI messages; otherwise it returns right after
        /// starting it.
        /// </summary>
        internal static void CheckAusloeser(AufgabenObjekt aufgObj, DateTime checkStartTime, bool isConsoleMode, bool isFormMode)
        {
            try
            {

                // Triggers are tested in a fixed order, each only when its flag is set and no
                // earlier trigger has fired. auslaufen records a fire, so doJob runs at most once
                // per call even if several triggers would fire. Example: with both the
                // reachable-device and the reachable-port triggers set and the device reachable,
                // the device trigger runs the job and the port is never probed.
                Thread ausloeserThread = new Thread(() =>
                {
                    bool auslaufen = false;

                    ///Device
                    if (aufgObj.DeviceErreichbar == true)
                    {
                        // Fires when checkDeviceAviable reports the configured address as
                        // reachable; an unreachable device only prints a gray report.
                        if (checkDeviceAviable.DeviceAviable(aufgObj.DeviceErreichbarIp) == true)
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Device ist erreichbar, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Device ist nicht erreichbar"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }
                    if (aufgObj.DeviceNichtErreichbar && auslaufen == false)
                    {
                        // Inverted check: this trigger fires when the configured address is not
                        // reported as reachable.
                        if (checkDeviceAviable.DeviceAviable(aufgObj.DeviceNichtErreichbarIp) == false)
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Device ist nicht erreichbar, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Device ist erreichbar"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }


                    ///PORT
                    if (aufgObj.PortErreichbar && auslaufen == false)
                    {
                        // Fires when PortAviable accepts the configured address and port.
                        if (checkDevicePortAviable.PortAviable(aufgObj.PortErreichbarIp, aufgObj.PortErreichbarPort))
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Port ist erreichbar, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Port ist nicht erreichbar"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }
                    if (aufgObj.PortNichtErreichbar && auslaufen == false)
                    {
                        // Inverted port check: fires when PortAviable returns false for the
                        // configured address and port.
                        if (checkDevicePortAviable.PortAviable(aufgObj.PortNichtErreichbarIp, aufgObj.PortNichtErreichbarPort) == false)
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Port ist nicht erreichbar, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Port ist erreichbar"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }

                    ///Anwendung
                    if (aufgObj.AnwendungAusgefuehrt && auslaufen == false)
                    {
                        // Fires when CheckIfAProcessIsRunning reports a process under the
                        // configured name.
                        if (checkTaskRunning.CheckIfAProcessIsRunning(aufgObj.AnwendungAusgefuertName))
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Anwendung wird ausgeführt, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Anwendung wird nicht ausgeführt"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }
                    if (aufgObj.AnwendungNichtAusgefuehrt && auslaufen == false)
                    {
                        // Inverted process check: fires when no process under the configured name
                        // is reported.
                        if (!checkTaskRunning.CheckIfAProcessIsRunning(aufgObj.AnwendungNichtAusgefuertName))
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Anwendung wird nicht ausgeführt, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Anwendung wird ausgeführt"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }

                    ///DIENST
                    if (aufgObj.DienstAusgefuehrt && auslaufen == false)
                    {
                        // Fires when ServiceRunning reports the configured service as running.
                        if (checkServiceRunning.ServiceRunning(aufgObj.DienstAusgefuertName))
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Dienst wird ausgeführt, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Dienst wird nicht ausgeführt"); Console.ForegroundColor = ConsoleColor.White; }
                        }

                    }
                    if (aufgObj.DienstBeendet && auslaufen == false)
                    {
                        // Inverted service check: fires when ServiceRunning returns false for the
                        // configured service.
                        if (!checkServiceRunning.ServiceRunning(aufgObj.DienstBeendetName))
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Dienst wird nicht ausgeführt, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Dienst wird ausgeführt"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }

                    ///Zeit
                    if (aufgObj.BestimmteZeit && auslaufen == false)
                    {
                        // Compares the pass start time, not the current time, so a job checked
                        // late in a long pass still uses the moment the pass began.
                        if (checkDateTimeReached.TimeReached(checkStartTime, aufgObj.BestimmteZeitWert))
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Bestimmte Zeit ist erreicht, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Bestimmte Zeit ist nicht erreicht"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }
                    if (aufgObj.Zeitspanne && auslaufen == false)
                    {
                        // Fires when TimeSpanReached accepts the pass start time together with the
                        // configured start and end values.
                        if (checkDateTimeReached.TimeSpanReached(checkStartTime, aufgObj.ZeitspanneStart, aufgObj.ZeitspanndeEnde))
                        {
                            auslaufen = true;
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Zeitspanne erreicht, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                            doJob(aufgObj, isConsoleMode, isFormMode);
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Zeitspanne nicht erreicht."); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }

                    ///Netzlaufwerk
                    if (aufgObj.NetzlaufwerkVerbunden && auslaufen == false)
                    {
                        // The stored name must contain '|' so that splitting gives at least two
                        // parts; only the first part is checked. Example: "A|B" checks "A", while
                        // "A" alone or an empty string gives one part and only the error message.
                        string[] strArr = aufgObj.NetzlaufwerkVerbundenName.Split('|');
                        if (strArr.Count() > 1)
                        {
                            if (checkDriveAviable.CheckDiskExists(strArr[0]))
                            {
                                auslaufen = true;
                                if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Netzlaufwerk verbunden, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                                doJob(aufgObj, isConsoleMode, isFormMode);
                            }
                            else
                            {
                                if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Netzlaufwerk nicht verbunden"); Console.ForegroundColor = ConsoleColor.White; }
                            }
                        }
                        else
                        {
                            // Without a '|' in the name this trigger never fires; it prints the
                            // error in console mode and later triggers are still tried.
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Red; Console.WriteLine(DateTime.Now.ToString() + " FEHLER: Netzlaufwerk Name nicht definiert!"); Console.ForegroundColor = ConsoleColor.White; }
                        }

                    }
                    if (aufgObj.NetzlaufwerkNichtVerbunden && auslaufen == false)
                    {
                        // Same name format as the connected trigger; fires when the first part is
                        // not found by CheckDiskExists.
                        string[] strArr = aufgObj.NetzlaufwerkNichtVerbundenName.Split('|');
                        if (strArr.Count() > 1)
                        {
                            if (checkDriveAviable.CheckDiskExists(strArr[0]) == false)
                            {
                                auslaufen = true;
                                if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.White; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Netzlaufwerk nicht verbunden, starte Aufgabe(n)"); Console.ForegroundColor = ConsoleColor.White; }
                                doJob(aufgObj, isConsoleMode, isFormMode);
                            }
                            else
                            {
                                if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Gray; Console.WriteLine(DateTime.Now.ToString() + " AUSLÖSERBERICHT: Netzlaufwerk verbunden"); Console.ForegroundColor = ConsoleColor.White; }
                            }
                        }
                        else
                        {
                            if (isConsoleMode == true) { Console.ForegroundColor = ConsoleColor.Red; Console.WriteLine(DateTime.Now.ToString() + " FEHLER: Netzlaufwerk Name nicht definiert!"); Console.ForegroundColor = ConsoleColor.White; }
                        }
                    }


                });
                // Any non-zero status skips the trigger check for this pass. The first-start reset
                // in startTasking writes false through setDeaktiviertBisNeustartStatus for every
                // job.
                if (aufgObj.DeaktiviereNachAusfuehrungStatus == 0)
                {
                    ausloeserThread.Start();
                    if (isFormMode)
                    {
                        // Only form mode waits here; in the other modes the main loop moves on to
                        // the next job while this thread runs.
                        while (ausloeserThread.IsAlive)
                        {
                            realPause(100);
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                }
                else if (isConsoleMode)
                {
                    Console.ForegroundColor = ConsoleColor.DarkGray;
                    // In console mode the skip is reported; outside it the job is passed over
                    // silently.
                    Console.WriteLine(DateTime.Now.ToString() + " Aufgabe " + aufgObj.Beschreibung + " kann erst nach einem neustart des Systems oder des Dienstes ausgeführt werden.");
                    Console.ForegroundColor = ConsoleColor.White;
                }
            }
            catch (Exception ex)
            {
                // Covers creating, starting and waiting on the thread; exceptions thrown inside
                // the thread's delegate are not caught by this handler.
                if (isConsoleMode) { Console.ForegroundColor = ConsoleColor.Red; Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + ex.Message.ToString()); Console.ForegroundColor = ConsoleColor.White; }
                else
                {
                    EventLog.WriteEntry("IxroRix DoMyJob", ex.Message.ToString());
                }
            }
        }
        /// <summary>
        /// Runs every enabled action of a job on its own thread, in a fixed order: a file start
        /// requested over a named pipe, ending a task, stopping and then starting a service,
        /// sending mail, disabling the network, reboot, shutdown and standby, and finally marking
        /// the job deactivated until restart. Most actions have their own try/catch, so one failure
        /// does not stop the next. In form mode the call waits for the thread and then moves
        /// stopTime into the past.
        /// </summary>
        private static void doJob(AufgabenObjekt aufgObj, bool isConsoleMode, bool isFormMode)
        {

            try
            {


                // Unlike triggers, several actions can run in one call. The string results of the
                // helpers count as success only when equal to "1"; anything else is printed as the
                // error text in console mode.
                Thread aufgabenThread = new Thread(delegate ()
                {
                    #region DateiAusfuehren
                    if (aufgObj.DateiAusfuehren)
                    {
                        try
                        {
                            // The pipe request gets 5 seconds. After that the wait loop below
                            // tries to abort the sending thread, and the job goes on with its
                            // other actions.
                            DateTime pipeStop = DateTime.Now.AddSeconds(5);
                            Thread pipeThread = new Thread(() =>
                            {
                                // The request is sent only when a process under the given name is
                                // running; it carries only the job's Id as text. Otherwise just a
                                // console message is written.
                                bool initpipeon = checkTaskRunning.CheckIfAProcessIsRunning("IxroRix.DoMyJob.TrayAgent");
                                if (initpipeon)
                                {                             
                                    pipeCommunication.PipeClient("IxroRix.DoMyJob.RequestPipe", aufgObj.Id.ToString());
                                    return;
                                }
                                else
                                {
                                    if (isConsoleMode)
                                    {
                                        Console.ForegroundColor = ConsoleColor.DarkRed;
                                        Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Datei/Anwendung kann nicht gestartet werden, da TrayAgent nicht läuft!");
                                        Console.ForegroundColor = ConsoleColor.White;                                      
                                    }
                                }

                            });
                            pipeThread.Start();
                            // Polls every 100 ms. After the deadline, Abort is tried on every poll
                            // until the thread is gone, and its errors are ignored. Example: a
                            // request that blocks for 8 seconds is targeted from about 5 seconds
                            // on.
                            while (pipeThread.IsAlive)
                            {
                                if (isConsoleMode) { System.Windows.Forms.Application.DoEvents(); }
                                realPause(100);
                                if (pipeStop < DateTime.Now)
                                {
                                    try
                                    {
                                        pipeThread.Abort();
                                    }
                                    catch
                                    {}

                                }
                            }
                            // Printed after the wait whether the request was sent, skipped or
                            // aborted.
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Blue;
                                Console.WriteLine(DateTime.Now.ToString() + " Fahre mit Anwendung fort.");
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Errors from the file-start step appear only in console mode.
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Green;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + ex.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }

                        }
                    }
                    #endregion
                    #region TaskAbbrechen
                    if (aufgObj.TaksBeenden)
                    {
                        try
                        {
                            // StopTask gets the configured task name; a result of "1" is reported
                            // as success and any other string is shown as the error text.
                            string taskResult = doStopTask.StopTask(aufgObj.TaskBeendenName);
                            if (taskResult == "1")
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Green;
                                    Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Task/Anwendung wird beendet.");
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                            else
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine(DateTime.Now.ToString() + " FEHLER: AUFGABENBERICHT: " + taskResult);
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + e.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                    }
                    #endregion
                    #region DienstBeenden
                    if (aufgObj.DienstBeenden)
                    {
                        try
                        {
                            // Stopping runs before starting, so a job that names the same service
                            // in both actions stops it and then starts it again.
                            string taskResult = doServiceStuff.StopService(aufgObj.DienstBeendenName, 1000);
                            if (taskResult == "1")
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Green;
                                    Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Dienst wird beendet.");
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                            else
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine(DateTime.Now.ToString() + " FEHLER: AUFGABENBERICHT: " + taskResult);
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                        }
                        catch (Exception f)
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + f.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                    }
                    #endregion
                    #region Dienst Starten
                    if (aufgObj.DienstStarten)
                    {
                        try
                        {
                            // StartService has the same result rule: "1" counts as started, and
                            // any other string is printed.
                            string taskResult = doServiceStuff.StartService(aufgObj.DienstStartenName, 1000);
                            if (taskResult == "1")
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Green;
                                    Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Dienst wird gestartet.");
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                            else
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine(DateTime.Now.ToString() + " FEHLER: AUFGABENBERICHT: " + taskResult);
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                        }
                        catch (Exception f)
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + f.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                    }
                    #endregion
                    #region EmailSenden
                    if (aufgObj.EmailSenden)
                    {
                        try
                        {
                            // Sends to the stored recipient with the stored subject and message,
                            // and passes null or false for the other arguments. Unlike the other
                            // actions, an exception here also goes to the event log outside
                            // console mode.
                            string taskResult = email.SendMail(aufgObj.EmailSendenEmpfaenger, null, null, aufgObj.EmailSendenBetreff, aufgObj.EmailSendenNachricht, null, false);
                            if (taskResult == "1")
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Green;
                                    Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Email wurde gesenet.");
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                            else
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine(DateTime.Now.ToString() + " FEHLER: AUFGABENBERICHT: " + taskResult);
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }


                        }
                        catch (Exception f)
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + f.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                            else
                            {
                                EventLog.WriteEntry("IxroRix DoMyJob", f.Message.ToString());
                            }
                        }
                    }
                    #endregion                   
                    #region NetzwerkDeaktivieren
                    if (aufgObj.NetzwerkDeaktivieren)
                    {
                        try
                        {
                            // The result is a boolean here instead of a string; true is reported
                            // as success.
                            if (doDisableNetworkInterface.DisableNetworkAdapter())
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Green;
                                    Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Netzwerk wurde deaktiviert.");
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                            else
                            {
                                if (isConsoleMode)
                                {
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.WriteLine(DateTime.Now.ToString() + " FEHLER: AUFGABENBERICHT: Netzwerk wurde nicht deaktiviert");
                                    Console.ForegroundColor = ConsoleColor.White;
                                }
                            }
                        }
                        catch (Exception f)
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + f.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                    }
                    #endregion
                    #region PCNeustarten
                    if (aufgObj.RechnerNeustarten)
                    {
                        try
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Green;
                                Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Rechner wird neugestartet.");
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                            // The 5-second wait comes before the call, so the actions after this
                            // one run only if RebootSystem returns.
                            realPause(5000);
                            doShutdownRebootStandby.RebootSystem();
                        }
                        catch (Exception f)
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + f.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                    }
                    #endregion
                    #region PCAusschalten
                    // Reboot, shutdown and standby are separate flags checked in this order; if
                    // several are set, each is tried after its own 5-second wait.
                    if (aufgObj.RechnerAusschalten)
                    {
                        try
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Green;
                                Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Rechner wird heruntergefahren.");
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                            realPause(5000);
                            doShutdownRebootStandby.ShutdownSystem();
                        }
                        catch (Exception f)
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + f.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                    }
                    #endregion
                    #region PCStandbyModus
                    if (aufgObj.RechnerInStandbyVersetzen)
                    {
                        try
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Green;
                                Console.WriteLine(DateTime.Now.ToString() + " AUFGABENBERICHT: Rechner wird in den Stnbymodus versetzt.");
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                            realPause(5000);
                            // Standby is tried last of the three power actions, after its own
                            // 5-second wait.
                            doShutdownRebootStandby.StandBy();
                        }
                        catch (Exception f)
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + f.Message.ToString());
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                    }
                    #endregion
                    #region Deaktiviere nach Ausführung (für Neustartoption)                    
                    if (aufgObj.DeaktiviereNachAusfuehrung)
                    {
                        // Writes true as the deactivated-until-restart status; the first-start
                        // reset in startTasking writes false again for every job. A result other
                        // than "1" is printed in console mode.
                        string resultstr = datenbank.setDeaktiviertBisNeustartStatus(aufgObj.Id, true);
                        if (resultstr != "1")
                        {
                            if (isConsoleMode)
                            {
                                Console.ForegroundColor = ConsoleColor.Red;
                                Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + resultstr);
                                Console.ForegroundColor = ConsoleColor.White;
                            }
                        }
                    }

                    #endregion

                }
                );
                // Outside form mode doJob returns right after this start, so the trigger thread in
                // CheckAusloeser can end while the actions are still running.
                aufgabenThread.Start();
                if (isFormMode)
                {
                    // In form mode the caller waits for all actions to finish, pumping UI messages
                    // every 100 ms.
                    while (aufgabenThread.IsAlive)
                    {
                        realPause(100);
                        System.Windows.Forms.Application.DoEvents();
                    }
                }

            }
            catch (Exception e)
            {
                // Covers only creating and starting the action thread; errors inside its actions
                // are handled by their own try/catch blocks.
                if (isConsoleMode)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine(DateTime.Now.ToString() + " FEHLER: " + e.Message.ToString());
                    Console.ForegroundColor = ConsoleColor.White;
                }
                else
                {
                    EventLog.WriteEntry("IxroRix DoMyJob", e.Message.ToString());
                }
            }
            try
            {
                // In form mode every doJob call moves stopTime into the past, even when its thread
                // failed to start. startTasking's main loop then stops once the pass in progress
                // has checked its remaining jobs.
                if (isFormMode) { stopTime = DateTime.Now.AddYears(-100); }
            }
            catch { }
        }

        /// <summary>
        /// The argument is in milliseconds. Example: realPause(100) waits about 100 ms. Exceptions
        /// from Sleep are swallowed.
        /// </summary>
        private static void realPause(int milliseconds)
        {
            try
            {
                // Every wait in this class goes through here and blocks only the thread that calls
                // it.
                System.Threading.Thread.Sleep(milliseconds);
            }
            catch { }
        }
    }
}
