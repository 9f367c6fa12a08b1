/*
 * Collects licensee, licence and proxy input in a dialog whose controls are built in code, and
 * returns it through public fields that the caller reads after the dialog closes. The constructor
 * prefills five boxes from the licensee file in LicenseData.IxroRixLicenseProjektPath. TakeInput
 * serves both accepting buttons: it copies every box into the fields, writes those five values
 * back to that file, then clears _Aborted and closes.
 */
using IxroRix.License.ControlV3.Functions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroRix.License.ControlV3.Forms
{
    /// <summary>
    /// Asks for the licensee's data at the first licensing. "Aktivieren" takes the entered licence key,
    /// "Demo" takes the demo from today on, "Abbrechen" or closing the window cancels (_Aborted stays true).
    /// The licensee's data is prefilled from and saved to the licensee file in the licence folder.
    /// </summary>
    public class CustomerData : Form
    {
        /// <summary>
        /// Only TakeInput sets this to false, so every other way of closing reports a cancel, and
        /// the other fields keep their defaults.
        /// </summary>
        public bool _Aborted = true;
        public bool _Demo = false;
        public string _Email = string.Empty;
        public string _Firma = string.Empty;
        public string _Kundennummer = string.Empty;
        public string _Nachname = string.Empty;
        public string _Vorname = string.Empty;
        /// <summary>
        /// The entered licence key, or for the demo its start date as text.
        /// </summary>
        public string _Lizenzschlüssel = string.Empty;
        public string _OfflineKey = string.Empty;
        public bool _BenutzeProxy = false;
        public string _ProxyAdresse = string.Empty;
        public int _ProxyPort = 0;

        public CustomerData(string appname, Icon icon)
        {
            InitializeComponent();
            this.Text = appname;
            this.Icon = icon;

            // A null result leaves the boxes empty; the licence key, offline key and proxy boxes
            // are never prefilled.
            LicenseeData licensee = LicenseeData.getLicenseeDataFromFile(LicenseData.IxroRixLicenseProjektPath);
            if (licensee != null)
            {
                this.textBoxVorname.Text = licensee.Vorname;
                this.textBoxNachname.Text = licensee.Nachname;
                this.textBoxFirma.Text = licensee.Firma;
                this.textBoxKundennummer.Text = licensee.Kundennummer;
                this.textBoxEmail.Text = licensee.Email;
            }
        }

        private void buttonAktivieren_Click(object sender, EventArgs e)
        {
            TakeInput(false);
        }

        private void buttonDemo_Click(object sender, EventArgs e)
        {
            TakeInput(true);
        }

        private void buttonAbbrechen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TakeInput(bool demo)
        {
            this._Demo = demo;
            this._Vorname = this.textBoxVorname.Text;
            this._Nachname = this.textBoxNachname.Text;
            this._Firma = this.textBoxFirma.Text;
            this._Kundennummer = this.textBoxKundennummer.Text;
            this._Email = this.textBoxEmail.Text;
            // In the demo case the key box is ignored, and the text is the current local time in
            // the current culture's format.
            this._Lizenzschlüssel = demo ? DateTime.Now.ToString() : this.textBoxLizenzschluessel.Text;
            this._OfflineKey = this.textBoxOfflineKey.Text;
            this._BenutzeProxy = this.checkBoxBenutzeProxy.Checked;
            this._ProxyAdresse = this.textBoxProxyAdresse.Text;
            this._ProxyPort = Helper.Converter.EmptyProxyPortToInt(this.textBoxProxyPort.Text);

            // If this write throws, the two lines below are skipped, so the dialog stays open and
            // _Aborted stays true.
            LicenseeData.setLicenseeDataToFile(new LicenseeData(this._Email, this._Firma, this._Kundennummer, this._Nachname, this._Vorname), LicenseData.IxroRixLicenseProjektPath);

            this._Aborted = false;
            Close();
        }

        #region Designer-Methods
        /// <summary>
        /// Lays out ten rows 28 pixels apart: AddRow fills rows 0 to 6, 8 and 9, the proxy check
        /// box takes row 7 in the box column, and the buttons sit below at y 300.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxVorname = AddRow("Vorname", 0);
            this.textBoxNachname = AddRow("Nachname", 1);
            this.textBoxFirma = AddRow("Firma", 2);
            this.textBoxKundennummer = AddRow("Kundennummer", 3);
            this.textBoxEmail = AddRow("E-Mail", 4);
            this.textBoxLizenzschluessel = AddRow("Lizenzschlüssel", 5);
            this.textBoxOfflineKey = AddRow("Offline-Key", 6);
            this.checkBoxBenutzeProxy = new CheckBox { Text = "Proxy benutzen", Location = new Point(130, 12 + 7 * 28), Size = new Size(300, 20) };
            this.Controls.Add(this.checkBoxBenutzeProxy);
            this.textBoxProxyAdresse = AddRow("Proxy-Adresse", 8);
            this.textBoxProxyPort = AddRow("Proxy-Port", 9);

            Button buttonAktivieren = new Button { Text = "Aktivieren", Location = new Point(130, 300), Size = new Size(95, 25) };
            Button buttonDemo = new Button { Text = "Demo", Location = new Point(233, 300), Size = new Size(95, 25) };
            Button buttonAbbrechen = new Button { Text = "Abbrechen", Location = new Point(336, 300), Size = new Size(95, 25) };
            buttonAktivieren.Click += new EventHandler(this.buttonAktivieren_Click);
            buttonDemo.Click += new EventHandler(this.buttonDemo_Click);
            buttonAbbrechen.Click += new EventHandler(this.buttonAbbrechen_Click);
            this.Controls.Add(buttonAktivieren);
            this.Controls.Add(buttonDemo);
            this.Controls.Add(buttonAbbrechen);

            this.CancelButton = buttonAbbrechen;
            this.ClientSize = new Size(445, 340);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        /// <summary>
        /// The label sits 3 pixels lower than its box so the texts line up; for row 2 the label is
        /// at y 71 and the box at y 68.
        /// </summary>
        private TextBox AddRow(string caption, int row)
        {
            this.Controls.Add(new Label { Text = caption, Location = new Point(12, 15 + row * 28), Size = new Size(115, 20) });
            TextBox textBox = new TextBox { Location = new Point(130, 12 + row * 28), Size = new Size(300, 20) };
            this.Controls.Add(textBox);
            return textBox;
        }

        private TextBox textBoxVorname;
        private TextBox textBoxNachname;
        private TextBox textBoxFirma;
        private TextBox textBoxKundennummer;
        private TextBox textBoxEmail;
        private TextBox textBoxLizenzschluessel;
        private TextBox textBoxOfflineKey;
        private CheckBox checkBoxBenutzeProxy;
        private TextBox textBoxProxyAdresse;
        private TextBox textBoxProxyPort;
        #endregion
    }
}
