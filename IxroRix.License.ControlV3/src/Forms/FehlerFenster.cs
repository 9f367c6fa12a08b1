/*
 * Builds a fixed-size error dialog in code whose label shows the text that
 * ErrorCodesInterpreter.InterpretCode returns for the given code. The caller reads _Abbrechen
 * after the dialog closes to decide whether to try again.
 */
using IxroRix.License.ControlV3.Functions;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroRix.License.ControlV3.Forms
{
    /// <summary>
    /// Shows the text for a licensing error code. "Aktivieren" asks for another try (_Abbrechen false);
    /// "Abbrechen" or closing the window leaves _Abbrechen true.
    /// </summary>
    public class FehlerFenster : Form
    {
        /// <summary>
        /// Starts true, so Abbrechen, the Esc key through CancelButton and the window's close box
        /// all report a cancel; only the Aktivieren handler clears it.
        /// </summary>
        public bool _Abbrechen = true;

        public FehlerFenster(int errorCode)
        {
            Label labelFehler = new Label { Text = ErrorCodesInterpreter.InterpretCode(errorCode), Location = new Point(12, 12), Size = new Size(420, 130) };
            Button buttonAktivieren = new Button { Text = "Aktivieren", Location = new Point(236, 150), Size = new Size(95, 25) };
            Button buttonAbbrechen = new Button { Text = "Abbrechen", Location = new Point(337, 150), Size = new Size(95, 25) };
            buttonAktivieren.Click += new EventHandler(this.buttonAktivieren_Click);
            buttonAbbrechen.Click += new EventHandler(this.buttonAbbrechen_Click);
            this.Controls.Add(labelFehler);
            this.Controls.Add(buttonAktivieren);
            this.Controls.Add(buttonAbbrechen);

            this.Text = "Lizenzierung";
            this.CancelButton = buttonAbbrechen;
            this.ClientSize = new Size(445, 185);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
        }

        private void buttonAktivieren_Click(object sender, EventArgs e)
        {
            this._Abbrechen = false;
            Close();
        }

        private void buttonAbbrechen_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
