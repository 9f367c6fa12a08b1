/*
 * Shows the application's jobs in a grid and lets the user create, edit, delete, enable, disable,
 * release and test them. Each row action reads the job Guid from the hidden first column, which
 * FillJobTable fills from Functions.datenbank.getJobList. It passes that Guid to
 * Functions.datenbank or Functions.tasking, and most actions then reload the whole grid through
 * FillJobTable. The Load handler styles the controls and sets the window title from the licence
 * edition. The Shown handler runs later: it creates the database before the first fill, loads the
 * licence into _LicneseObj for tsbNeu_Click, and opens the configuration dialog when none exists.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Security.AccessControl;
using System.ServiceProcess;

using IxroRix.DoMyJob.Framework.Objects;
using IxroRix.License.Verifier;
using IxroRix.License.ControlV3.Functions;
using IxroRix.Design;
using IxroRix.Credentials.Functions;
using IxroRix.Credentials.Forms;

namespace IxroRix.DoMyJob.Framework.Forms
{
    public partial class mainApplication : Form
    {
        /// <summary>
        /// Assigned in mainApplication_Shown and read by tsbNeu_Click. It stays unassigned if
        /// reading the licence throws there.
        /// </summary>
        private LicenseObject _LicneseObj;
        /// <summary>
        /// Thread that waits on the answer pipe in tsbTestTrayAgent_Click; each click replaces it.
        /// </summary>
        private Thread _ServerThread;

        public mainApplication()
        {
            // Builds the controls and wires every event handler from the designer part, so it must
            // run before any handler can fire.
            InitializeComponent();
        }
    
        /// <summary>
        /// Runs before the window is first shown. It applies the shared visual styles and sets the
        /// title, first to the assembly version and then, if a licence can be read, to the edition
        /// name.
        /// </summary>
        private void mainApplication_Load(object sender, EventArgs e)
        {
            try
            {
                // Styling failures are ignored, so the window still opens with default looks.
                IxroRixMenuStrip.setMenustripDesign(this.menuStrip1, new Padding(0), new Point(20, 20));
                IxroRixToolStrip.setToolStripButtonDesign(this.toolStrip1, new Padding(0), new Point(15, 15), ContentAlignment.MiddleLeft, ContentAlignment.MiddleLeft, TextImageRelation.ImageBeforeText);
                IxroRixDataGridView.setIxroRixDataGridViewDesign(this.dgvAufgaben);
                IxroRixStatusStrip.setToolStripButtonDesign(this.statusStrip1, new Padding(0), ContentAlignment.MiddleLeft, ContentAlignment.MiddleLeft, TextImageRelation.ImageBeforeText);
            }
            catch { }
            // This version title stays in place when a licence is read but its edition code is
            // outside 1 to 3.
            this.Text = "IxroRix DoMyJob - " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
            try
            {
                // Edition names indexed by EditionsCode. Index 0 is an empty placeholder so codes
                // 1, 2 and 3 map directly; for example, code 2 yields the title "IxroRix DoMyJob
                // Professional".
                List<string> l_Lst = new List<string>();
                l_Lst.Add("");
                l_Lst.Add("Standard");
                l_Lst.Add("Professional");
                l_Lst.Add("Ultimate");

                LicenseObject licObj = null;
                try
                {
                    // Reads the same licence file as mainApplication_Shown. This copy only drives
                    // the title and is not stored in _LicneseObj.
                    licObj = VerfyLicense.GetLicenseValues(LicenseParameters.getLicense(LicenseData.IxroRixLicenseProjektPath, 11)); //Projekt Lizenz Pfad
                    if (licObj != null)
                    {
                        int Code = 0;
                        Code = licObj.EditionsCode;
                        if (Code == 1)
                        {
                            this.Text = "IxroRix DoMyJob " + l_Lst[Code];
                        }
                        if (Code == 2)
                        {
                            this.Text = "IxroRix DoMyJob " + l_Lst[Code];
                        }
                        if (Code == 3)
                        {
                            this.Text = "IxroRix DoMyJob " + l_Lst[Code];
                        }
                    }
                    else
                    {
                        // A missing licence object and a failing read both end in the demo title.
                        this.Text = "IxroRix DoMyJob Demo"; 
                    }
                }
                catch
                {
                    this.Text = "IxroRix DoMyJob Demo"; 
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens the job editor for a new job (false with Guid.Empty) and reloads the grid after
        /// the modal dialog closes.
        /// </summary>
        private void tsbNeu_Click(object sender, EventArgs e)
        {
             bool onlyDemo = true;
             // A licence of edition 1 to 3 adds jobs without a limit. Any other code, such as -2
             // without a licence, is the demo with at most 5 jobs.
             onlyDemo = _LicneseObj.EditionsCode >= 1 && _LicneseObj.EditionsCode <= 3 ? false : true;
             if (!onlyDemo)
             {
                 Aufgabe l_Aufgabe = new Aufgabe(false, System.Guid.Empty);
                 // ShowDialog blocks until the editor closes, so the following FillJobTable sees
                 // the saved job.
                 l_Aufgabe.ShowDialog();
                 l_Aufgabe.Dispose();
                 FillJobTable();
             }
             else
             {   // nur Demo
                 // AllowUserToAddRows is false, so the grid has no empty new row and Rows.Count
                 // equals the listed jobs. With 4 rows the editor opens; with 5 the limit message
                 // appears.
                 if (onlyDemo && dgvAufgaben.Rows.Count < 5)
                 {
                     Aufgabe l_Aufgabe = new Aufgabe(false, System.Guid.Empty);
                     l_Aufgabe.ShowDialog();
                     l_Aufgabe.Dispose();
                     FillJobTable();
                 }
                 else
                 {
                     System.Windows.Forms.MessageBox.Show("In der Demoversion werden maximal 5 Aufgaben unterstützt", "GWeDeve DoMyJob",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);                               

                 }
             }

        }

        /// <summary>
        /// Opens the editor for the row holding the current cell. A missing current cell or an id
        /// that isn't a Guid throws and is ignored, and the grid is reloaded either way.
        /// </summary>
        private void tsbBearbeiten_Click(object sender, EventArgs e)
        {
            try
            {
                Guid l_id = new Guid(dgvAufgaben.Rows[dgvAufgaben.CurrentCell.RowIndex].Cells[0].Value.ToString());
                if (l_id != System.Guid.Empty)
                {
                    Aufgabe l_Aufgabe = new Aufgabe(true, l_id);
                    l_Aufgabe.ShowDialog();
                    l_Aufgabe.Dispose();
                }
            }
            catch { }
            // Seven rounds of a 50 ms pause plus message processing, about 350 ms in all, run
            // before the reload while the window keeps handling pending messages.
            Thread.Sleep(50);
            Application.DoEvents();
            Thread.Sleep(50);
            Application.DoEvents();
            Thread.Sleep(50);
            Application.DoEvents();
            Thread.Sleep(50);
            Application.DoEvents();
            Thread.Sleep(50);
            Application.DoEvents();
            Thread.Sleep(50);
            Application.DoEvents();
            Thread.Sleep(50);
            Application.DoEvents();
            FillJobTable();
        }

        /// <summary>
        /// Asks a Yes/No question whose default button is No, then deletes every selected job. The
        /// grid is reloaded even if the user answers No or an exception stops the loop.
        /// </summary>
        private void tsbloeschen_Click(object sender, EventArgs e)
        {
            try 
            {
                if (System.Windows.Forms.MessageBox.Show("Wollen Sie die markierte(n) Aufgabe(n) wirklich löschen?", "Aufgabe(n) löschen?",
                                                         MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    Guid l_id;
                    foreach (DataGridViewRow l_dgvRow in dgvAufgaben.SelectedRows)
                    {
                        // SelectionMode is FullRowSelect, so SelectedRows holds each highlighted
                        // row; column 0 holds the Guid string written by FillJobTable.
                        l_id = new Guid(dgvAufgaben.Rows[l_dgvRow.Index].Cells[0].Value.ToString());
                        if (l_id != System.Guid.Empty)
                        {
                            // deleteJob returns "1" on success. Any other string is shown as the
                            // error, and the loop goes on with the remaining selected rows.
                            string _Resultat = Functions.datenbank.deleteJob(l_id);

                            if (_Resultat != "1")
                            {
                                System.Windows.Forms.MessageBox.Show("Aufgabe konnte nicht gelöscht werden." + Environment.NewLine + _Resultat,
                                    "Aufgabe löschen Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
            }
            catch { }
            FillJobTable();
        }

        /// <summary>
        /// Runs the trigger check with the current time for every row in the grid, not only the
        /// selection. The summary message appears only when the loop finishes without an exception.
        /// </summary>
        private void tsbTesten_Click(object sender, EventArgs e)
        {
            try
            {
                Guid l_id;
                foreach (DataGridViewRow l_dgvRow in dgvAufgaben.Rows)
                {
                    l_id = new Guid(dgvAufgaben.Rows[l_dgvRow.Index].Cells[0].Value.ToString());
                    if (l_id != System.Guid.Empty)
                    {
                        AufgabenObjekt _Aufgabe = Functions.datenbank.getJob(l_id);
                        if (_Aufgabe != null)
                        {
                            // Same call and arguments as tsbEinzelntesten_Click, so both buttons
                            // test a job the same way and differ only in which rows they visit.
                            Functions.tasking.CheckAusloeser(_Aufgabe, DateTime.Now, false,true);
                        }
                    }
                }
                System.Windows.Forms.MessageBox.Show("Aufgabe(n) testen abgeschlossen.", "Aufgabe(n) Testen",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            }
            catch { }
        }

        /// <summary>
        /// Enables each selected job by calling setJobStatus with false; tsbDeaktivieren_Click
        /// makes the same call with true. A result other than "1" is shown, and the loop goes on
        /// with the next row.
        /// </summary>
        private void tsbAktivieren_Click(object sender, EventArgs e)
        {
            try
            {
                Guid l_id;
                foreach (DataGridViewRow l_dgvRow in dgvAufgaben.SelectedRows)
                {
                    l_id = new Guid(dgvAufgaben.Rows[l_dgvRow.Index].Cells[0].Value.ToString());
                    if (l_id != System.Guid.Empty)
                    {
                        string _Resultat = Functions.datenbank.setJobStatus(l_id, false);
                        if (_Resultat != "1")
                        {
                            System.Windows.Forms.MessageBox.Show("Aufgabe konnte nicht aktiviert werden." + Environment.NewLine + _Resultat,
                                "Aufgabe aktivieren Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                // The reload sits inside the try, so an exception in the loop skips it and the
                // grid keeps its old values.
                FillJobTable();
            }
            catch { }
        }

        /// <summary>
        /// Mirror of tsbAktivieren_Click that passes true to setJobStatus; the error box names the
        /// step that failed.
        /// </summary>
        private void tsbDeaktivieren_Click(object sender, EventArgs e)
        {
            try
            {
                Guid l_id;
                foreach (DataGridViewRow l_dgvRow in dgvAufgaben.SelectedRows)
                {
                    l_id = new Guid(dgvAufgaben.Rows[l_dgvRow.Index].Cells[0].Value.ToString());
                    if (l_id != System.Guid.Empty)
                    {
                        string _Resultat = Functions.datenbank.setJobStatus(l_id, true);
                        if (_Resultat != "1")
                        {
                            System.Windows.Forms.MessageBox.Show("Aufgabe konnte nicht deaktiviert werden." + Environment.NewLine + _Resultat,
                                "Aufgabe deaktivieren Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                FillJobTable();
            }
            catch { }
        }

        /// <summary>
        /// Calls setJobNotActive for each selected job and reports any result other than "1". It
        /// then reloads inside the same try.
        /// </summary>
        private void tsbFreigeben_Click(object sender, EventArgs e)
        {
            try
            {
                Guid l_id;
                foreach (DataGridViewRow l_dgvRow in dgvAufgaben.SelectedRows)
                {
                    l_id = new Guid(dgvAufgaben.Rows[l_dgvRow.Index].Cells[0].Value.ToString());
                    if (l_id != System.Guid.Empty)
                    {
                        string _Resultat = Functions.datenbank.setJobNotActive(l_id);
                        if (_Resultat != "1")
                        {
                            System.Windows.Forms.MessageBox.Show("Aufgabe konnte nicht freigegeben werden." + Environment.NewLine + _Resultat,
                                "Aufgabe freigeben Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                FillJobTable();
            }
            catch { }
        }

        /// <summary>
        /// Opens the configuration dialog modally and disposes it when it closes.
        /// </summary>
        private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Konfiguration l_frmKon = new Konfiguration();

            l_frmKon.ShowDialog();
            l_frmKon.Dispose();
        }

        /// <summary>
        /// Runs after Load, once the window is visible. CreateDatabase comes first because
        /// FillJobTable reads the job list from it; if it does not return "1", its text is shown
        /// and the fill still runs.
        /// </summary>
        private void mainApplication_Shown(object sender, EventArgs e)
        {
            string _Resultat = Functions.datenbank.CreateDatabase();
            if (_Resultat != "1")
            {
                System.Windows.Forms.MessageBox.Show("Datenbank wurde nicht erzeugt, bzw kann nicht aufgerufen werden" + Environment.NewLine+_Resultat);
            }
            
            FillJobTable();
            try
            {
                // Loaded after the first fill and kept for tsbNeu_Click. A failure leaves
                // _LicneseObj unassigned.
                String filePath = LicenseParameters.getLicense(LicenseData.IxroRixLicenseProjektPath, 11);
                _LicneseObj = VerfyLicense.GetLicenseValues(filePath);
            }
            catch { }

            try
            {
                // Konfiguration abfragen
                if (!Functions.konfiguration.checkIfConfigExists())
                {
                    Konfiguration l_frmKon = new Konfiguration();
                    l_frmKon.ShowDialog();
                    l_frmKon.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the grid from the database: it clears all rows, re-applies the column styles,
        /// then adds one row per job in list order. The value order must match the columns: hidden
        /// Guid, description, state, manual run, blocked.
        /// </summary>
        private void FillJobTable()
        {
            try
            {
                // Clearing comes before the query, so a failing getJobList leaves an empty grid.
                dgvAufgaben.Rows.Clear();
                List<AufgabenObjekt> l_Lst = Functions.datenbank.getJobList();

                // Columns 2 to 4 hold short texts and are centred; column 1 wraps long
                // descriptions.
                dgvAufgaben.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvAufgaben.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvAufgaben.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dgvAufgaben.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                
                
                foreach (AufgabenObjekt l_obj in l_Lst)
                {
                    // Status true reads "arbeitet" and false reads "Leerlauf"; the other two flags
                    // show "ja" or "nein".
                    dgvAufgaben.Rows.Add(new object[] {
                        l_obj.Id.ToString(),
                        l_obj.Beschreibung.ToString(),
                        l_obj.Status ? "arbeitet" : "Leerlauf",
                        l_obj.ManuellAusfuehren ? "ja" : "nein",
                        l_obj.Gesperrt ? "ja" : "nein"
                    });
                }
            }
            catch { }
        }

        /// <summary>
        /// Same edit path as tsbBearbeiten_Click, using the current cell and opening the editor
        /// only for a non-empty Guid.
        /// </summary>
        private void dgvAufgaben_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                Guid l_id = new Guid(dgvAufgaben.Rows[dgvAufgaben.CurrentCell.RowIndex].Cells[0].Value.ToString());
                if (l_id != Guid.Empty)
                {
                    Aufgabe l_Aufgabe = new Aufgabe(true, l_id);
                    l_Aufgabe.ShowDialog();
                    l_Aufgabe.Dispose();
                }
            }
            catch { }
        }

        /// <summary>
        /// Reload button that re-reads all jobs from the database.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            FillJobTable();
        }

        /// <summary>
        /// Tests only the selected rows, using the same call as tsbTesten_Click.
        /// </summary>
        private void tsbEinzelntesten_Click(object sender, EventArgs e)
        {
            try
            {
                Guid l_id;
                foreach (DataGridViewRow l_dgvRow in dgvAufgaben.SelectedRows)
                {
                    l_id = new Guid(dgvAufgaben.Rows[l_dgvRow.Index].Cells[0].Value.ToString());
                    if (l_id != System.Guid.Empty)
                    {
                        AufgabenObjekt _Aufgabe = Functions.datenbank.getJob(l_id);
                        if (_Aufgabe != null)
                        {
                            Functions.tasking.CheckAusloeser(_Aufgabe, DateTime.Now, false, true);
                        }
                    }
                }
                System.Windows.Forms.MessageBox.Show("Aufgabe(n) testen abgeschlossen.", "Aufgabe(n) Testen",
                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);

            }
            catch { }
        }

        /// <summary>
        /// Sends the selected row's Guid to the request pipe, then waits on the answer pipe on a
        /// worker thread that shows the reply. The designer hides this button.
        /// </summary>
        private void tsbTestTrayAgent_Click(object sender, EventArgs e)
        {
            try
            {
                // SelectedCells[0] throws when nothing is selected, and the catch then skips the
                // whole exchange.
                System.Int32 _SelIndex = dgvAufgaben.SelectedCells[0].RowIndex;
                Functions.pipeCommunication.PipeClient("IxroRix.DoMyJob.RequestPipe", dgvAufgaben.Rows[_SelIndex].Cells[0].Value.ToString());

                // The pipe server runs on its own thread so the UI thread can keep pumping
                // messages in the loop below.
                _ServerThread = new Thread(() =>
                    {
                        System.Windows.Forms.MessageBox.Show(Functions.pipeCommunication.PipeServer("IxroRix.DoMyJob.AnswerPipe"), "MainApplication");
                    });
                _ServerThread.Start();
                // Polls every 100 ms and processes window messages until the worker thread ends
                // after its reply box is closed. The handler therefore returns only after the
                // whole round trip.
                while (_ServerThread.IsAlive)
                {
                    Application.DoEvents();
                    Thread.Sleep(100);
                }

            }
            catch { }
        }

        /// <summary>
        /// Environment.Exit ends the process at once with code 0, without the normal form closing
        /// sequence.
        /// </summary>
        private void schließenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Shows the about dialog with the product name, images and the running assembly version.
        /// </summary>
        private void überToolStripMenuItem_Click(object sender, EventArgs e)
        {
            aboutForm l_frmAbout = new aboutForm(
                "IxroRix", "IxroRix DoMyJob", "2015", "www.vendor.example", "info@vendor.example",
                global::IxroRix.DoMyJob.Framework.Properties.Resources.splashscreen,
                global::IxroRix.DoMyJob.Framework.Properties.Resources.icon,
                "Über IxroRix DoMyJob",
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            
            l_frmAbout.ShowDialog();
            l_frmAbout.Dispose();
        }

        private void lizenzNutzungsbedingungenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            zeigeLizenzUndNutzungsbedingungen.ZeigeLizenzUndNutzungsbedingungen("IxroRix AutoFileMover", "Lizenz- und Nutzungsbedingungen IxroRix.pdf", false);
        }

        /// <summary>
        /// Opens the licence activation flow. When it reports a changed licence, the application
        /// restarts so that Load and Shown read the new licence again.
        /// </summary>
        private void vollversionAktivierenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool isLicenseChanged = false;
            isLicenseChanged = IxroRix.Credentials.Functions.aktiviereVollversion.AktiviereVollversion(
                "IxroRix DoMyJob",
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                (System.Drawing.Image)global::IxroRix.DoMyJob.Framework.Properties.Resources.splashscreen,
                global::IxroRix.DoMyJob.Framework.Properties.Resources.icon,
                1,
                1,
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(),
                11,
                false,
                30,
                "<LICENSE_KEY>",
                "http://lic2.vendor.example/lic.php",
                "<LICENSE_APP_ID>",true);
            if (isLicenseChanged)
            {
                Application.Restart();
            }
        }

        /// <summary>
        /// Shows the release notes dialog modally and disposes it afterwards.
        /// </summary>
        private void releaseNotesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            releaseNotesForm l_frm = new releaseNotesForm(
                "IxroRix DoMyJob",
                global::IxroRix.DoMyJob.Framework.Properties.Resources.icon,
                "",
                false, 
                "Release Notes - IxroRix DoMyJob"
                );
            l_frm.ShowDialog();
            l_frm.Dispose();
        }

        /// <summary>
        /// The Delete key removes every selected job right away, with no confirmation prompt unlike
        /// tsbloeschen_Click. AllowUserToDeleteRows is false, so the grid drops no rows itself;
        /// only the reload shows the change.
        /// </summary>
        private void dgvAufgaben_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                try
                {
                    Guid l_id;
                    foreach (DataGridViewRow l_dgvRow in dgvAufgaben.SelectedRows)
                    {
                        l_id = new Guid(dgvAufgaben.Rows[l_dgvRow.Index].Cells[0].Value.ToString());
                        if (l_id != System.Guid.Empty)
                        {
                            string _Resultat = Functions.datenbank.deleteJob(l_id);

                            if (_Resultat != "1")
                            {
                                System.Windows.Forms.MessageBox.Show("Aufgabe konnte nicht gelöscht werden." + Environment.NewLine + _Resultat,
                                    "Aufgabe löschen Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
                catch { }
                FillJobTable();
            
            }
        }
    }
}
