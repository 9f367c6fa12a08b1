/*
 * Builds one window in code and runs it: a grid with two rows, a right-click menu on that grid,
 * and a bottom label that counts a two-item collection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxroRix.Credentials.Functions;
using IxroRix.Credentials.gControls;
using IxroRix.Design;
using IxroRix.License.ControlV3.Forms;

namespace IxroRix.LibraryExample
{
    /// <summary>
    /// Calls the library members that no program of the project calls: a grid and its context menu
    /// in the IxroRix design, the title from ShowAppInfoInHeader, a RichTextInformationCollection,
    /// and the context menu's entry opens the xOLD_SplashScreen.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // The header test shows that this call yields the name, "NA" and the version when no
            // licence is found.
            Form form = new Form { Text = ShowAppInfoInHeader.ShowInfoInHeader("10", "IxroRix Beispiel", "1.0"), ClientSize = new Size(400, 250) };

            DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
            grid.Columns.Add("Eintrag", "Eintrag");
            grid.Rows.Add("erste Zeile");
            grid.Rows.Add("zweite Zeile");
            // As the grid test shows, the orange and white pair becomes the cells' back and fore
            // colour, and the last colour becomes the selection background.
            IxroRixDataGridView.setDataGridViewDesign(grid, Color.FromArgb(255, 231, 139), Color.White, BorderStyle.FixedSingle,
                DataGridViewHeaderBorderStyle.Single, DataGridViewHeaderBorderStyle.Single, Color.FromArgb(255, 156, 0), Color.White,
                DataGridViewContentAlignment.MiddleLeft, DataGridViewTriState.False, new Font("Tahoma", 8), Color.White, Color.Black);

            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("Alten Splash öffnen", null, (sender, e) => new xOLD_SplashScreen().ShowDialog());
            IxroRixContextMenuStrip.setMenustripDesign(menu, new Padding(2), new Point(16, 16));
            grid.ContextMenuStrip = menu;

            RichTextInformationCollection infos = new RichTextInformationCollection();
            infos.Add(new RichTextInformation());
            infos.Add(new RichTextInformation());

            // The fill grid is added before the bottom label, so the label is docked first and the
            // grid takes only the space left above it.
            form.Controls.Add(grid);
            form.Controls.Add(new Label { Text = infos.Count + " RichTextInformation in der Sammlung; Rechtsklick öffnet das Menü", Dock = DockStyle.Bottom });
            Application.Run(form);
        }
    }
}
