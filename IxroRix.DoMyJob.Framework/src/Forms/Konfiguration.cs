/*
 * Edits the e-mail settings in a small dialog built in code. The constructor creates the rows and
 * then fills them from konfiguration.GetKonfiguration when that returns an object. Speichern
 * passes a new konfigurationsObject to SetKonfiguration and closes only when that returns true;
 * otherwise an error box appears and the input stays.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxroRix.DoMyJob.Framework.Functions;
using IxroRix.DoMyJob.Framework.Objects;

namespace IxroRix.DoMyJob.Framework.Forms
{
    /// <summary>
    /// Einstellungen für den E-Mail-Versand: Absender, Standardbetreff und SMTP-Zugang.
    /// "Speichern" schreibt sie verschlüsselt in die Konfigurationsdatei, "Abbrechen" ändert nichts.
    /// </summary>
    public class Konfiguration : Form
    {
        public Konfiguration()
        {
            InitializeComponent();

            konfigurationsObject konf = konfiguration.GetKonfiguration();
            // With no configuration the boxes stay empty, and the port keeps the 25 set in
            // InitializeComponent.
            if (konf != null)
            {
                this.textBoxAbsenderName.Text = konf.AbsenderName;
                this.textBoxAbsenderAdresse.Text = konf.AbsenderAdresse;
                this.textBoxStandardBetreff.Text = konf.StandardBetreff;
                this.textBoxSmtpServer.Text = konf.SmtpServer;
                // Clamped because NumericUpDown.Value throws outside 0..65535.
                this.numericSmtpPort.Value = Math.Max(0, Math.Min(65535, konf.SmtpPort));
                this.textBoxSmtpBenutzer.Text = konf.SmtpBenutzer;
                this.textBoxSmtpPassword.Text = konf.SmtpPassword;
            }
        }

        private void buttonSpeichern_Click(object sender, EventArgs e)
        {
            // The constructor takes the password before the user name, the reverse of the form's
            // row order, so these two arguments must not be swapped.
            if (konfiguration.SetKonfiguration(new konfigurationsObject(this.textBoxAbsenderName.Text, this.textBoxAbsenderAdresse.Text,
                    this.textBoxStandardBetreff.Text, this.textBoxSmtpServer.Text, (int)this.numericSmtpPort.Value,
                    this.textBoxSmtpPassword.Text, this.textBoxSmtpBenutzer.Text)))
            {
                Close();
            }
            else
            {
                MessageBox.Show("Die Einstellungen konnten nicht gespeichert werden.", "Einstellungen", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonAbbrechen_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Designer-Methods
        /// <summary>
        /// Row 4 is built by hand because it needs a NumericUpDown. Every other row comes from
        /// AddRow, and the password box masks its text with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxAbsenderName = AddRow("Absender Name", 0);
            this.textBoxAbsenderAdresse = AddRow("Absender Adresse", 1);
            this.textBoxStandardBetreff = AddRow("Standardbetreff", 2);
            this.textBoxSmtpServer = AddRow("SMTP-Server", 3);
            this.Controls.Add(new Label { Text = "SMTP-Port", Location = new Point(12, 15 + 4 * 28), Size = new Size(125, 20) });
            this.numericSmtpPort = new NumericUpDown { Maximum = 65535, Value = 25, Location = new Point(140, 12 + 4 * 28), Size = new Size(100, 20) };
            this.Controls.Add(this.numericSmtpPort);
            this.textBoxSmtpBenutzer = AddRow("SMTP-Benutzer", 5);
            this.textBoxSmtpPassword = AddRow("SMTP-Passwort", 6);
            this.textBoxSmtpPassword.PasswordChar = '*';

            Button buttonSpeichern = new Button { Text = "Speichern", Location = new Point(244, 210), Size = new Size(95, 25) };
            Button buttonAbbrechen = new Button { Text = "Abbrechen", Location = new Point(345, 210), Size = new Size(95, 25) };
            buttonSpeichern.Click += new EventHandler(this.buttonSpeichern_Click);
            buttonAbbrechen.Click += new EventHandler(this.buttonAbbrechen_Click);
            this.Controls.Add(buttonSpeichern);
            this.Controls.Add(buttonAbbrechen);

            this.Text = "Einstellungen";
            this.CancelButton = buttonAbbrechen;
            this.ClientSize = new Size(455, 250);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// The label sits at y = 15 + row * 28 and the box at 12 + row * 28, so the 3-pixel offset
        /// lines up the two texts. Row 2, for example, gives 71 and 68.
        /// </summary>
        private TextBox AddRow(string caption, int row)
        {
            this.Controls.Add(new Label { Text = caption, Location = new Point(12, 15 + row * 28), Size = new Size(125, 20) });
            TextBox textBox = new TextBox { Location = new Point(140, 12 + row * 28), Size = new Size(300, 20) };
            this.Controls.Add(textBox);
            return textBox;
        }

        private TextBox textBoxAbsenderName;
        private TextBox textBoxAbsenderAdresse;
        private TextBox textBoxStandardBetreff;
        private TextBox textBoxSmtpServer;
        private NumericUpDown numericSmtpPort;
        private TextBox textBoxSmtpBenutzer;
        private TextBox textBoxSmtpPassword;
        #endregion
    }
}
