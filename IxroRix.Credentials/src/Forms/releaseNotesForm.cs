using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace IxroRix.Credentials.Forms
{
    /// <summary>
    /// Shows the release notes file that lies next to this assembly. The given file name is used only
    /// when UseStandardFileName is false and the name is not empty; otherwise ReleaseNotes.txt.
    /// </summary>
    public class releaseNotesForm : Form
    {
        public releaseNotesForm(string ApplicationName, Icon icon, string ReleaseNotesDateiname, bool UseStandardFileName, string title)
        {
            string fileName = (UseStandardFileName == false && ReleaseNotesDateiname != string.Empty) ? ReleaseNotesDateiname : "ReleaseNotes.txt";
            string notes;
            try
            {
                notes = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), fileName));
            }
            catch (Exception Fehler)
            {
                notes = Fehler.Message;
            }

            TextBox textBoxNotes = new TextBox { Text = notes, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Location = new Point(12, 35), Size = new Size(560, 320) };
            this.Controls.Add(new Label { Text = ApplicationName, Font = new Font("Tahoma", 10F, FontStyle.Bold), Location = new Point(12, 9), Size = new Size(560, 20) });
            this.Controls.Add(textBoxNotes);

            this.Text = title;
            this.Icon = icon;
            this.ClientSize = new Size(584, 367);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
