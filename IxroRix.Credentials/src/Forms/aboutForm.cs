/*
 * Builds a fixed-size about dialog entirely in code. The constructor puts an image on the left, a
 * label on the right with the passed product, version, year, company, web and e-mail text, and an
 * OK button that closes the form. Nothing is read from the assembly, so every shown value comes
 * from the constructor arguments.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxroRix.Credentials.Forms
{
    /// <summary>
    /// About box: shows the product's image, name, version, company, year, web address and e-mail.
    /// </summary>
    public class aboutForm : Form
    {
        public aboutForm(string company, string product, string year, string web, string email, Image image, Icon icon, string title, string version)
        {
            // Zoom scales the image to fit the 200 by 150 box and keeps its proportions.
            PictureBox pictureBoxImage = new PictureBox { Image = image, Location = new Point(12, 12), Size = new Size(200, 150), SizeMode = PictureBoxSizeMode.Zoom };
            Label labelInfo = new Label
            {
                Text = product + Environment.NewLine + "Version " + version + Environment.NewLine + Environment.NewLine +
                       "© " + year + " " + company + Environment.NewLine + web + Environment.NewLine + email,
                Location = new Point(225, 12),
                Size = new Size(260, 150)
            };
            Button buttonOk = new Button { Text = "OK", Location = new Point(390, 170), Size = new Size(95, 25) };
            buttonOk.Click += new EventHandler(this.buttonOk_Click);
            this.Controls.Add(pictureBoxImage);
            this.Controls.Add(labelInfo);
            this.Controls.Add(buttonOk);

            this.Text = title;
            this.Icon = icon;
            // AcceptButton makes Enter trigger buttonOk_Click, which closes the dialog.
            this.AcceptButton = buttonOk;
            this.ClientSize = new Size(497, 207);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
