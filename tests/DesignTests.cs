/*
 * Checks the IxroRix design helpers by applying each one to a freshly built strip or grid and
 * asserting both the properties it sets and those it leaves alone. Every strip test also requires
 * a background image. The menu tests end by passing a null strip, which passes only if those
 * helpers return without throwing, while the ToolStrip test expects a NullReferenceException
 * instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxroRix.Design;
using Xunit;

namespace IxroRix.Tests
{
    public class DesignTests
    {
        /// <summary>
        /// The highlight colour that the menu helpers give to drop-down items and that the fixed
        /// grid scheme gives to selected cells.
        /// </summary>
        private static readonly Color Orange = Color.FromArgb(255, 156, 0);

        [Fact]
        public void MenuStripGetsSchemeOnTwoDropDownLevels()
        {
            MenuStrip strip = new MenuStrip();
            ToolStripMenuItem top = new ToolStripMenuItem("Datei");
            ToolStripMenuItem child = new ToolStripMenuItem("Neu");
            ToolStripMenuItem grandChild = new ToolStripMenuItem("Aufgabe");
            // Builds four levels, top, child, grandChild and deeper, to find where the helper
            // stops.
            ToolStripMenuItem deeper = new ToolStripMenuItem("tiefer");
            grandChild.DropDownItems.Add(deeper);
            child.DropDownItems.Add(grandChild);
            top.DropDownItems.Add(child);
            strip.Items.Add(top);

            IxroRixMenuStrip.setMenustripDesign(strip, new Padding(3), new Point(16, 24));

            Assert.NotNull(strip.BackgroundImage);
            Assert.Equal(ToolStripGripStyle.Hidden, strip.GripStyle);
            Assert.IsAssignableFrom<ToolStripProfessionalRenderer>(strip.Renderer);
            Assert.Equal(new Size(16, 24), strip.ImageScalingSize);
            // The top item gets white text, child and grandChild (the first two drop-down levels)
            // get the orange background, and deeper (a third level) is left unstyled.
            Assert.Equal(Color.White, top.ForeColor);
            Assert.Equal(Orange, child.BackColor);
            Assert.Equal(Orange, grandChild.BackColor);
            Assert.NotEqual(Orange, deeper.BackColor);
            IxroRixMenuStrip.setMenustripDesign(null, new Padding(3), new Point(16, 16));
        }

        [Fact]
        public void ContextMenuStripAlsoColoursTopItems()
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            ToolStripMenuItem item = new ToolStripMenuItem("Beenden");
            strip.Items.Add(item);
            // The separator makes the test pass only if the helper handles non-menu items without
            // throwing.
            strip.Items.Add(new ToolStripSeparator());

            IxroRixContextMenuStrip.setMenustripDesign(strip, new Padding(2), new Point(20, 20));

            Assert.NotNull(strip.BackgroundImage);
            // Here a top-level item gets the orange background too; the menu strip test asserts
            // orange only for drop-down items.
            Assert.Equal(Orange, item.BackColor);
            Assert.Equal(Color.White, item.ForeColor);
            Assert.Equal(new Size(20, 20), strip.ImageScalingSize);
            IxroRixContextMenuStrip.setMenustripDesign(null, new Padding(2), new Point(20, 20));
        }

        [Fact]
        public void ToolStripStylesButtonsOnlyAndThrowsOnNull()
        {
            ToolStrip strip = new ToolStrip();
            ToolStripButton button = new ToolStripButton("Neu");
            ToolStripLabel label = new ToolStripLabel("Info");
            strip.Items.Add(button);
            strip.Items.Add(label);

            IxroRixToolStrip.setToolStripButtonDesign(strip, new Padding(4), new Point(24, 24), ContentAlignment.MiddleLeft, ContentAlignment.MiddleRight, TextImageRelation.ImageBeforeText);

            Assert.NotNull(strip.BackgroundImage);
            Assert.Equal(new Size(24, 24), strip.ImageScalingSize);
            Assert.Equal(Color.White, button.ForeColor);
            Assert.Equal(new Padding(4), button.Padding);
            // Of the two alignments passed, the second becomes the button's TextAlign.
            Assert.Equal(ContentAlignment.MiddleRight, button.TextAlign);
            Assert.Equal(TextImageRelation.ImageBeforeText, button.TextImageRelation);
            // The label keeps its default colour, showing that only ToolStripButton items are
            // styled.
            Assert.NotEqual(Color.White, label.ForeColor);
            Assert.Throws<NullReferenceException>(() => IxroRixToolStrip.setToolStripButtonDesign(null, new Padding(4), new Point(24, 24), ContentAlignment.MiddleLeft, ContentAlignment.MiddleRight, TextImageRelation.ImageBeforeText));
        }

        [Fact]
        public void StatusStripStylesLabelsAndProgressBars()
        {
            StatusStrip strip = new StatusStrip();
            ToolStripStatusLabel label = new ToolStripStatusLabel("bereit");
            ToolStripProgressBar bar = new ToolStripProgressBar();
            strip.Items.Add(label);
            strip.Items.Add(bar);

            // This helper takes no image size; the second alignment becomes each status label's
            // TextAlign.
            IxroRixStatusStrip.setToolStripButtonDesign(strip, new Padding(1), ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, TextImageRelation.Overlay);

            Assert.NotNull(strip.BackgroundImage);
            Assert.Equal(Color.White, label.ForeColor);
            Assert.Equal(ContentAlignment.MiddleCenter, label.TextAlign);
            // The progress bar gets the padding as well, though it is not a label.
            Assert.Equal(new Padding(1), bar.Padding);
        }

        [Fact]
        public void DataGridViewDesignsStyleEveryRow()
        {
            DataGridView grid = new DataGridView();
            grid.Columns.Add("Eintrag", "Eintrag");
            grid.Rows.Add("erste Zeile");
            grid.Rows.Add("zweite Zeile");
            Font font = new Font("Tahoma", 9);
            IxroRixDataGridView.setDataGridViewDesign(grid, Color.Red, Color.Blue, BorderStyle.None, DataGridViewHeaderBorderStyle.Raised,
                DataGridViewHeaderBorderStyle.Sunken, Color.Green, Color.Yellow, DataGridViewContentAlignment.BottomRight,
                DataGridViewTriState.True, font, Color.Black, Color.White);

            Assert.Equal(Color.Red, grid.GridColor);
            Assert.Equal(BorderStyle.None, grid.BorderStyle);
            foreach (DataGridViewRow row in new[] { grid.Rows[0], grid.Rows[1] })
            {
                // InheritedStyle merges the cell, row, column and grid defaults, so the check
                // holds wherever the helper put the style.
                DataGridViewCellStyle style = row.Cells[0].InheritedStyle;
                Assert.Equal(new object[] { Color.Green, Color.Yellow, DataGridViewContentAlignment.BottomRight, font, Color.White },
                    new object[] { style.BackColor, style.ForeColor, style.Alignment, style.Font, style.SelectionBackColor });
            }

            // Runs on the same grid, so the fixed scheme must overwrite the custom values set
            // above.
            IxroRixDataGridView.setIxroRixDataGridViewDesign(grid);
            Assert.Equal(Color.FromArgb(255, 231, 139), grid.GridColor);
            Assert.Equal(Orange, grid.RowsDefaultCellStyle.SelectionBackColor);
            Assert.Equal(Color.White, grid.RowsDefaultCellStyle.BackColor);
        }
    }
}
