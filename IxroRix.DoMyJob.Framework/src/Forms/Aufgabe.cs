/*
 * Shows one job in a three-tab dialog and writes it back. The constructor first builds every
 * control in InitializeComponent, then loads the job by Id through datenbank.getJob or creates a
 * blank one, and copies each property into its control. OK rebuilds a complete AufgabenObjekt from
 * the controls and passes it to datenbank.setJob, which updates the row with that Id or inserts a
 * new one. The Id and the run-time fields that the form does not show are carried over from the
 * stored job. The dialog closes only when the save returns "1"; Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IxroRix.DoMyJob.Framework.Functions;
using IxroRix.DoMyJob.Framework.Objects;

namespace IxroRix.DoMyJob.Framework.Forms
{
    /// <summary>
    /// Legt eine Aufgabe an oder bearbeitet sie: allgemeine Angaben, Auslöser mit ihren Zielen und
    /// Aktionen mit ihren Werten. "OK" speichert über die Datenbank, "Abbrechen" ändert nichts.
    /// </summary>
    public class Aufgabe : Form
    {
        /// <summary>
        /// The job as loaded or newly created. OK takes its Id, Status, LetzePruefung and
        /// DeaktiviereNachAusfuehrungStatus from here, because no control holds them.
        /// </summary>
        private readonly AufgabenObjekt _Aufgabe;

        public Aufgabe(bool bearbeiten, Guid id)
        {
            // Must run first because it creates every control field; the assignments below would
            // hit null fields otherwise.
            InitializeComponent();

            // When bearbeiten is true but getJob returns null (no row with that Id, or a failed
            // read), this falls through to a new job with a fresh Id, while the title still says
            // "Aufgabe bearbeiten".
            AufgabenObjekt l_Aufgabe = bearbeiten ? datenbank.getJob(id) : null;
            if (l_Aufgabe == null)
            {
                // Neue Aufgabe: neue Id, und die letzte Prüfung ist jetzt
                konfigurationsObject l_Konf = konfiguration.GetKonfiguration();
                // The arguments are positional and must follow the AufgabenObjekt constructor's
                // order. The default e-mail subject is the configuration's StandardBetreff, or
                // empty when GetKonfiguration returns null.
                l_Aufgabe = new AufgabenObjekt(Guid.NewGuid(), false, false, false, "", false, "", false, "", 0, false, "", 0,
                    false, "", false, "", false, "", false, "", false, DateTime.Now, false, DateTime.Now, DateTime.Now, false, "", false, "",
                    false, "", "", false, "", false, "", false, "", false, "", l_Konf == null ? "" : l_Konf.StandardBetreff, "",
                    false, false, false, false, "", false, false, 5, DateTime.Now, false, 0);
            }
            _Aufgabe = l_Aufgabe;
            this.Text = bearbeiten ? "Aufgabe bearbeiten" : "Neue Aufgabe";

            this.textBoxBeschreibung.Text = l_Aufgabe.Beschreibung;
            // NumericUpDown.Value throws outside Minimum..Maximum, so the stored interval is
            // clamped to the control's 0..100000 range first. A stored 250000 shows as 100000 and
            // is saved as 100000 on OK.
            this.numericPruefinterval.Value = Math.Max(0, Math.Min(100000, l_Aufgabe.Pruefinterval));
            this.cbxManuell.Checked = l_Aufgabe.ManuellAusfuehren;
            this.cbxNurBeiSystemstart.Checked = l_Aufgabe.NurBeiSystemstartAusfuehren;
            this.cbxGesperrt.Checked = l_Aufgabe.Gesperrt;
            this.cbxDeaktiviereNachAusfuehrung.Checked = l_Aufgabe.DeaktiviereNachAusfuehrung;

            this.cbxDeviceErreichbar.Checked = l_Aufgabe.DeviceErreichbar;
            this.textBoxDeviceErreichbarIp.Text = l_Aufgabe.DeviceErreichbarIp;
            this.cbxDeviceNichtErreichbar.Checked = l_Aufgabe.DeviceNichtErreichbar;
            this.textBoxDeviceNichtErreichbarIp.Text = l_Aufgabe.DeviceNichtErreichbarIp;
            this.cbxPortErreichbar.Checked = l_Aufgabe.PortErreichbar;
            this.textBoxPortErreichbarIp.Text = l_Aufgabe.PortErreichbarIp;
            // Ports get the same clamp against the control's maximum of 65535, so a stored -1
            // shows as 0.
            this.numericPortErreichbarPort.Value = Math.Max(0, Math.Min(65535, l_Aufgabe.PortErreichbarPort));
            this.cbxPortNichtErreichbar.Checked = l_Aufgabe.PortNichtErreichbar;
            this.textBoxPortNichtErreichbarIp.Text = l_Aufgabe.PortNichtErreichbarIp;
            this.numericPortNichtErreichbarPort.Value = Math.Max(0, Math.Min(65535, l_Aufgabe.PortNichtErreichbarPort));
            this.cbxAnwendungAusgefuehrt.Checked = l_Aufgabe.AnwendungAusgefuehrt;
            // Setting Text rather than SelectedItem keeps a stored name even when it is not in the
            // current process list, because the combo boxes accept free text.
            this.comboAnwendungAusgefuehrt.Text = l_Aufgabe.AnwendungAusgefuertName;
            this.cbxAnwendungNichtAusgefuehrt.Checked = l_Aufgabe.AnwendungNichtAusgefuehrt;
            this.comboAnwendungNichtAusgefuehrt.Text = l_Aufgabe.AnwendungNichtAusgefuertName;
            this.cbxDienstAusgefuehrt.Checked = l_Aufgabe.DienstAusgefuehrt;
            this.comboDienstAusgefuehrt.Text = l_Aufgabe.DienstAusgefuertName;
            this.cbxDienstBeendet.Checked = l_Aufgabe.DienstBeendet;
            this.comboDienstBeendet.Text = l_Aufgabe.DienstBeendetName;
            this.cbxBestimmteZeit.Checked = l_Aufgabe.BestimmteZeit;
            // The pickers display only the time of day, but Value holds the full DateTime. The
            // stored date part is therefore kept and saved back with the edited time.
            this.timeBestimmteZeit.Value = l_Aufgabe.BestimmteZeitWert;
            this.cbxZeitspanne.Checked = l_Aufgabe.Zeitspanne;
            this.timeZeitspanneStart.Value = l_Aufgabe.ZeitspanneStart;
            this.timeZeitspanneEnde.Value = l_Aufgabe.ZeitspanndeEnde;
            this.cbxNetzlaufwerkVerbunden.Checked = l_Aufgabe.NetzlaufwerkVerbunden;
            this.comboNetzlaufwerkVerbunden.Text = l_Aufgabe.NetzlaufwerkVerbundenName;
            this.cbxNetzlaufwerkNichtVerbunden.Checked = l_Aufgabe.NetzlaufwerkNichtVerbunden;
            this.comboNetzlaufwerkNichtVerbunden.Text = l_Aufgabe.NetzlaufwerkNichtVerbundenName;

            this.cbxDateiAusfuehren.Checked = l_Aufgabe.DateiAusfuehren;
            this.textBoxDateiAusfuehrenPfad.Text = l_Aufgabe.DateiAusfuehrenPfad;
            this.textBoxDateiAusfuehrenParameter.Text = l_Aufgabe.DateiAusfuehrenParameter;
            this.cbxTaskBeenden.Checked = l_Aufgabe.TaksBeenden;
            this.comboTaskBeenden.Text = l_Aufgabe.TaskBeendenName;
            this.cbxDienstBeenden.Checked = l_Aufgabe.DienstBeenden;
            this.comboDienstBeenden.Text = l_Aufgabe.DienstBeendenName;
            this.cbxDienstStarten.Checked = l_Aufgabe.DienstStarten;
            this.comboDienstStarten.Text = l_Aufgabe.DienstStartenName;
            this.cbxEmailSenden.Checked = l_Aufgabe.EmailSenden;
            this.textBoxEmailEmpfaenger.Text = l_Aufgabe.EmailSendenEmpfaenger;
            this.textBoxEmailBetreff.Text = l_Aufgabe.EmailSendenBetreff;
            this.textBoxEmailNachricht.Text = l_Aufgabe.EmailSendenNachricht;
            this.cbxNetzwerkDeaktivieren.Checked = l_Aufgabe.NetzwerkDeaktivieren;
            this.cbxRechnerNeustarten.Checked = l_Aufgabe.RechnerNeustarten;
            this.cbxRechnerAusschalten.Checked = l_Aufgabe.RechnerAusschalten;
            this.cbxRechnerInStandby.Checked = l_Aufgabe.RechnerInStandbyVersetzen;
        }

        /// <summary>
        /// Closes only after a successful save. On any other result the error text is shown and the
        /// dialog stays open with the user's input intact.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Builds a new object instead of changing _Aufgabe. The arguments are positional, so
            // their order must match the AufgabenObjekt constructor exactly; swapping two values
            // of the same type would still compile. The decimal NumericUpDown values are cast to
            // int, and those controls are left at zero decimal places.
            AufgabenObjekt l_Aufgabe = new AufgabenObjekt(_Aufgabe.Id,
                this.cbxNurBeiSystemstart.Checked, this.cbxManuell.Checked,
                this.cbxDeviceErreichbar.Checked, this.textBoxDeviceErreichbarIp.Text,
                this.cbxDeviceNichtErreichbar.Checked, this.textBoxDeviceNichtErreichbarIp.Text,
                this.cbxPortErreichbar.Checked, this.textBoxPortErreichbarIp.Text, (int)this.numericPortErreichbarPort.Value,
                this.cbxPortNichtErreichbar.Checked, this.textBoxPortNichtErreichbarIp.Text, (int)this.numericPortNichtErreichbarPort.Value,
                this.cbxAnwendungAusgefuehrt.Checked, this.comboAnwendungAusgefuehrt.Text,
                this.cbxAnwendungNichtAusgefuehrt.Checked, this.comboAnwendungNichtAusgefuehrt.Text,
                this.cbxDienstAusgefuehrt.Checked, this.comboDienstAusgefuehrt.Text,
                this.cbxDienstBeendet.Checked, this.comboDienstBeendet.Text,
                this.cbxBestimmteZeit.Checked, this.timeBestimmteZeit.Value,
                this.cbxZeitspanne.Checked, this.timeZeitspanneStart.Value, this.timeZeitspanneEnde.Value,
                this.cbxNetzlaufwerkVerbunden.Checked, this.comboNetzlaufwerkVerbunden.Text,
                this.cbxNetzlaufwerkNichtVerbunden.Checked, this.comboNetzlaufwerkNichtVerbunden.Text,
                this.cbxDateiAusfuehren.Checked, this.textBoxDateiAusfuehrenPfad.Text, this.textBoxDateiAusfuehrenParameter.Text,
                this.cbxTaskBeenden.Checked, this.comboTaskBeenden.Text,
                this.cbxDienstBeenden.Checked, this.comboDienstBeenden.Text,
                this.cbxDienstStarten.Checked, this.comboDienstStarten.Text,
                this.cbxEmailSenden.Checked, this.textBoxEmailEmpfaenger.Text, this.textBoxEmailBetreff.Text, this.textBoxEmailNachricht.Text,
                this.cbxNetzwerkDeaktivieren.Checked, this.cbxRechnerNeustarten.Checked, this.cbxRechnerAusschalten.Checked, this.cbxRechnerInStandby.Checked,
                this.textBoxBeschreibung.Text, _Aufgabe.Status, this.cbxGesperrt.Checked, (int)this.numericPruefinterval.Value,
                _Aufgabe.LetzePruefung, this.cbxDeaktiviereNachAusfuehrung.Checked, _Aufgabe.DeaktiviereNachAusfuehrungStatus);

            // setJob returns the string "1" on success and the exception's message otherwise; that
            // message is what the error box shows.
            string _Resultat = datenbank.setJob(l_Aufgabe);
            if (_Resultat == "1")
            {
                Close();
            }
            else
            {
                MessageBox.Show("Aufgabe konnte nicht gespeichert werden." + Environment.NewLine + _Resultat, "Aufgabe speichern Fehler",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Closes without calling the database, so nothing entered is kept. CancelButton also maps
        /// Escape to this handler.
        /// </summary>
        private void buttonAbbrechen_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Designer-Methods
        /// <summary>
        /// Builds all three tabs in code. The process, service and network-drive lists are each
        /// fetched once here and shared by every combo box of that kind. They reflect the system at
        /// the moment the dialog opens and are not refreshed. Rows are placed by index through the
        /// helpers below, and labels added directly use the same 28-pixel step.
        /// </summary>
        private void InitializeComponent()
        {
            List<string> l_Prozesse = getProcessList.GetProcessList();
            List<string> l_Dienste = getServiceList.GetServiceList();
            List<string> l_Laufwerke = getNetDriveList.GetNetDriveList();

            TabControl tabs = new TabControl { Location = new Point(8, 8), Size = new Size(584, 390) };
            TabPage allgemein = new TabPage("Allgemein");
            TabPage ausloeser = new TabPage("Auslöser");
            TabPage aktionen = new TabPage("Aktionen");
            tabs.TabPages.AddRange(new[] { allgemein, ausloeser, aktionen });

            allgemein.Controls.Add(new Label { Text = "Beschreibung", Location = new Point(10, 13), Size = new Size(190, 20) });
            this.textBoxBeschreibung = Field(allgemein, 0, 205, 350);
            allgemein.Controls.Add(new Label { Text = "Prüfintervall (Minuten)", Location = new Point(10, 13 + 28), Size = new Size(190, 20) });
            this.numericPruefinterval = Number(allgemein, 1, 205, 100000);
            this.cbxManuell = Switch(allgemein, "nur manuell ausführen", 2, 400);
            this.cbxNurBeiSystemstart = Switch(allgemein, "nur beim Systemstart ausführen", 3, 400);
            this.cbxGesperrt = Switch(allgemein, "deaktiviert", 4, 400);
            this.cbxDeaktiviereNachAusfuehrung = Switch(allgemein, "nach Ausführung bis zum Neustart deaktivieren", 5, 400);

            this.cbxDeviceErreichbar = Switch(ausloeser, "Gerät erreichbar (IP)", 0);
            this.textBoxDeviceErreichbarIp = Field(ausloeser, 0, 205, 200);
            this.cbxDeviceNichtErreichbar = Switch(ausloeser, "Gerät nicht erreichbar (IP)", 1);
            this.textBoxDeviceNichtErreichbarIp = Field(ausloeser, 1, 205, 200);
            this.cbxPortErreichbar = Switch(ausloeser, "Port offen (IP, Port)", 2);
            this.textBoxPortErreichbarIp = Field(ausloeser, 2, 205, 200);
            this.numericPortErreichbarPort = Number(ausloeser, 2, 410, 65535);
            this.cbxPortNichtErreichbar = Switch(ausloeser, "Port geschlossen (IP, Port)", 3);
            this.textBoxPortNichtErreichbarIp = Field(ausloeser, 3, 205, 200);
            this.numericPortNichtErreichbarPort = Number(ausloeser, 3, 410, 65535);
            this.cbxAnwendungAusgefuehrt = Switch(ausloeser, "Programm läuft", 4);
            this.comboAnwendungAusgefuehrt = Choice(ausloeser, 4, l_Prozesse);
            this.cbxAnwendungNichtAusgefuehrt = Switch(ausloeser, "Programm läuft nicht", 5);
            this.comboAnwendungNichtAusgefuehrt = Choice(ausloeser, 5, l_Prozesse);
            this.cbxDienstAusgefuehrt = Switch(ausloeser, "Dienst läuft", 6);
            this.comboDienstAusgefuehrt = Choice(ausloeser, 6, l_Dienste);
            this.cbxDienstBeendet = Switch(ausloeser, "Dienst beendet", 7);
            this.comboDienstBeendet = Choice(ausloeser, 7, l_Dienste);
            this.cbxBestimmteZeit = Switch(ausloeser, "Zeit erreicht", 8);
            this.timeBestimmteZeit = Time(ausloeser, 8, 205);
            this.cbxZeitspanne = Switch(ausloeser, "Zeitspanne (von, bis)", 9);
            this.timeZeitspanneStart = Time(ausloeser, 9, 205);
            this.timeZeitspanneEnde = Time(ausloeser, 9, 320);
            this.cbxNetzlaufwerkVerbunden = Switch(ausloeser, "Netzlaufwerk verbunden", 10);
            this.comboNetzlaufwerkVerbunden = Choice(ausloeser, 10, l_Laufwerke);
            this.cbxNetzlaufwerkNichtVerbunden = Switch(ausloeser, "Netzlaufwerk nicht verbunden", 11);
            this.comboNetzlaufwerkNichtVerbunden = Choice(ausloeser, 11, l_Laufwerke);

            this.cbxDateiAusfuehren = Switch(aktionen, "Datei ausführen (Pfad)", 0);
            this.textBoxDateiAusfuehrenPfad = Field(aktionen, 0, 205, 350);
            aktionen.Controls.Add(new Label { Text = "Parameter", Location = new Point(28, 13 + 28), Size = new Size(170, 20) });
            this.textBoxDateiAusfuehrenParameter = Field(aktionen, 1, 205, 350);
            this.cbxTaskBeenden = Switch(aktionen, "Programm beenden", 2);
            this.comboTaskBeenden = Choice(aktionen, 2, l_Prozesse);
            this.cbxDienstBeenden = Switch(aktionen, "Dienst beenden", 3);
            this.comboDienstBeenden = Choice(aktionen, 3, l_Dienste);
            this.cbxDienstStarten = Switch(aktionen, "Dienst starten", 4);
            this.comboDienstStarten = Choice(aktionen, 4, l_Dienste);
            this.cbxEmailSenden = Switch(aktionen, "E-Mail senden an", 5);
            this.textBoxEmailEmpfaenger = Field(aktionen, 5, 205, 350);
            aktionen.Controls.Add(new Label { Text = "Betreff", Location = new Point(28, 13 + 6 * 28), Size = new Size(170, 20) });
            this.textBoxEmailBetreff = Field(aktionen, 6, 205, 350);
            aktionen.Controls.Add(new Label { Text = "Nachricht", Location = new Point(28, 13 + 7 * 28), Size = new Size(170, 20) });
            this.textBoxEmailNachricht = Field(aktionen, 7, 205, 350);
            this.cbxNetzwerkDeaktivieren = Switch(aktionen, "Netzwerk deaktivieren", 8);
            this.cbxRechnerNeustarten = Switch(aktionen, "Rechner neu starten", 9);
            this.cbxRechnerAusschalten = Switch(aktionen, "Rechner ausschalten", 10);
            this.cbxRechnerInStandby = Switch(aktionen, "Rechner in Standby versetzen", 11);

            Button buttonOk = new Button { Text = "OK", Location = new Point(396, 405), Size = new Size(95, 25) };
            Button buttonAbbrechen = new Button { Text = "Abbrechen", Location = new Point(497, 405), Size = new Size(95, 25) };
            buttonOk.Click += new EventHandler(this.buttonOk_Click);
            buttonAbbrechen.Click += new EventHandler(this.buttonAbbrechen_Click);
            this.Controls.Add(tabs);
            this.Controls.Add(buttonOk);
            this.Controls.Add(buttonAbbrechen);

            this.CancelButton = buttonAbbrechen;
            this.ClientSize = new Size(600, 440);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Places a check box in a grid row at y = 10 + row * 28, so row 3 sits at y 94. The
        /// default width of 195 starting from x 10 ends at x 205, where Field, Choice and Time put
        /// the row's value control.
        /// </summary>
        private static CheckBox Switch(Control page, string caption, int row, int width = 195)
        {
            CheckBox checkBox = new CheckBox { Text = caption, Location = new Point(10, 10 + row * 28), Size = new Size(width, 22) };
            page.Controls.Add(checkBox);
            return checkBox;
        }

        /// <summary>
        /// Uses the same row formula as Switch with a caller-chosen x and width, so the box lines
        /// up with that row's check box or label.
        /// </summary>
        private static TextBox Field(Control page, int row, int x, int width)
        {
            TextBox textBox = new TextBox { Location = new Point(x, 10 + row * 28), Size = new Size(width, 20) };
            page.Controls.Add(textBox);
            return textBox;
        }

        /// <summary>
        /// Only Maximum is set, so Minimum stays at the control's default of 0. That is why the
        /// constructor clamps stored values into 0..maximum before assigning them.
        /// </summary>
        private static NumericUpDown Number(Control page, int row, int x, int maximum)
        {
            NumericUpDown number = new NumericUpDown { Maximum = maximum, Location = new Point(x, 10 + row * 28), Size = new Size(90, 20) };
            page.Controls.Add(number);
            return number;
        }

        /// <summary>
        /// Copies the given names into the list once, at creation. The combo keeps the default
        /// editable style, so any text can still be typed or stored.
        /// </summary>
        private static ComboBox Choice(Control page, int row, List<string> items)
        {
            ComboBox comboBox = new ComboBox { Location = new Point(205, 10 + row * 28), Size = new Size(350, 21) };
            comboBox.Items.AddRange(items.ToArray());
            page.Controls.Add(comboBox);
            return comboBox;
        }

        /// <summary>
        /// A time-only picker with an up/down spinner instead of a drop-down calendar.
        /// </summary>
        private static DateTimePicker Time(Control page, int row, int x)
        {
            DateTimePicker picker = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Location = new Point(x, 10 + row * 28), Size = new Size(105, 20) };
            page.Controls.Add(picker);
            return picker;
        }

        /// <summary>
        /// These control fields are created in InitializeComponent, not here, and stay null until
        /// it has run.
        /// </summary>
        private TextBox textBoxBeschreibung;
        private NumericUpDown numericPruefinterval;
        private CheckBox cbxManuell;
        private CheckBox cbxNurBeiSystemstart;
        private CheckBox cbxGesperrt;
        private CheckBox cbxDeaktiviereNachAusfuehrung;
        private CheckBox cbxDeviceErreichbar;
        private TextBox textBoxDeviceErreichbarIp;
        private CheckBox cbxDeviceNichtErreichbar;
        private TextBox textBoxDeviceNichtErreichbarIp;
        private CheckBox cbxPortErreichbar;
        private TextBox textBoxPortErreichbarIp;
        private NumericUpDown numericPortErreichbarPort;
        private CheckBox cbxPortNichtErreichbar;
        private TextBox textBoxPortNichtErreichbarIp;
        private NumericUpDown numericPortNichtErreichbarPort;
        private CheckBox cbxAnwendungAusgefuehrt;
        private ComboBox comboAnwendungAusgefuehrt;
        private CheckBox cbxAnwendungNichtAusgefuehrt;
        private ComboBox comboAnwendungNichtAusgefuehrt;
        private CheckBox cbxDienstAusgefuehrt;
        private ComboBox comboDienstAusgefuehrt;
        private CheckBox cbxDienstBeendet;
        private ComboBox comboDienstBeendet;
        private CheckBox cbxBestimmteZeit;
        private DateTimePicker timeBestimmteZeit;
        private CheckBox cbxZeitspanne;
        private DateTimePicker timeZeitspanneStart;
        private DateTimePicker timeZeitspanneEnde;
        private CheckBox cbxNetzlaufwerkVerbunden;
        private ComboBox comboNetzlaufwerkVerbunden;
        private CheckBox cbxNetzlaufwerkNichtVerbunden;
        private ComboBox comboNetzlaufwerkNichtVerbunden;
        private CheckBox cbxDateiAusfuehren;
        private TextBox textBoxDateiAusfuehrenPfad;
        private TextBox textBoxDateiAusfuehrenParameter;
        private CheckBox cbxTaskBeenden;
        private ComboBox comboTaskBeenden;
        private CheckBox cbxDienstBeenden;
        private ComboBox comboDienstBeenden;
        private CheckBox cbxDienstStarten;
        private ComboBox comboDienstStarten;
        private CheckBox cbxEmailSenden;
        private TextBox textBoxEmailEmpfaenger;
        private TextBox textBoxEmailBetreff;
        private TextBox textBoxEmailNachricht;
        private CheckBox cbxNetzwerkDeaktivieren;
        private CheckBox cbxRechnerNeustarten;
        private CheckBox cbxRechnerAusschalten;
        private CheckBox cbxRechnerInStandby;
        #endregion
    }
}
