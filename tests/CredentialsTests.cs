/*
 * Checks three Credentials pieces by what their controls show: the header text without a licence,
 * the about form's contents, and which file the release notes form loads.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxroRix.Credentials.Forms;
using IxroRix.Credentials.Functions;
using IxroRix.License.ControlV3.Functions;
using Xunit;

namespace IxroRix.Tests
{
    public class CredentialsTests
    {
        /// <summary>
        /// Joins the Text of direct child controls only, so the tests find given values only where
        /// they sit on top-level controls.
        /// </summary>
        private static string AllText(Control control)
        {
            return string.Join("\n", control.Controls.Cast<Control>().Select(c => c.Text));
        }

        [Fact]
        public void HeaderWithoutLicenceShowsNoEdition()
        {
            // A new GUID gives a folder name that is never created, so no licence file exists
            // there; both static paths stay set for later code in the same process.
            string folder = Path.Combine(Path.GetTempPath(), "ixrorix-empty-" + Guid.NewGuid());
            LicenseData.IxroRixLicenseProjektPath = folder;
            LicenseData._oldIxroRixLicenseProjektPath = folder;

            Assert.Equal("App NA 1.0", ShowAppInfoInHeader.ShowInfoInHeader("10", "App", "1.0"));
        }

        [Fact]
        public void AboutFormShowsWhatItWasGiven()
        {
            Icon icon = SystemIcons.Information;
            Bitmap image = new Bitmap(10, 10);
            aboutForm about = new aboutForm("IxroRix", "Produkt X", "2018", "www.vendor.example", "info@vendor.example", image, icon, "Über Produkt X", "1.2.3.4");

            string text = AllText(about);
            foreach (string given in new[] { "IxroRix", "Produkt X", "2018", "www.vendor.example", "info@vendor.example", "1.2.3.4" })
            {
                Assert.Contains(given, text);
            }
            Assert.Equal("Über Produkt X", about.Text);
            Assert.Same(icon, about.Icon);
            // Single fails the test if the form holds no PictureBox or more than one.
            Assert.Same(image, about.Controls.OfType<PictureBox>().Single().Image);
        }

        [Fact]
        public void ReleaseNotesShowTheGivenFileOnlyWhenAskedFor()
        {
            // ReleaseNotes.txt must lie beside the test assembly, or ReadAllText below throws.
            string folder = Path.GetDirectoryName(typeof(releaseNotesForm).Assembly.Location);
            string custom = Path.Combine(folder, "EigeneNotes.txt");
            File.WriteAllText(custom, "eigene Notizen");
            try
            {
                string standard = File.ReadAllText(Path.Combine(folder, "ReleaseNotes.txt"));
                releaseNotesForm given = new releaseNotesForm("App", SystemIcons.Information, "EigeneNotes.txt", false, "Notes");
                Assert.Contains("eigene Notizen", AllText(given));
                Assert.Contains("App", AllText(given));
                Assert.Equal("Notes", given.Text);

                // Passing true, or an empty file name, makes the form show the standard notes
                // instead of the given file.
                Assert.Contains(standard, AllText(new releaseNotesForm("App", SystemIcons.Information, "EigeneNotes.txt", true, "Notes")));
                Assert.Contains(standard, AllText(new releaseNotesForm("App", SystemIcons.Information, "", false, "Notes")));
            }
            finally
            {
                File.Delete(custom);
            }
        }
    }
}
