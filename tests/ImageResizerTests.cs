/*
 * Tests Form1's size table and image helpers by reaching private fields and methods through
 * reflection, with one set of binding flags that covers every member. A size table test writes a
 * cell, tells the form which cell was edited, then calls its KeyUp handler, which fills the other
 * column from _EinzelbildSize.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using IxroRix.ImageResizer;
using Xunit;

namespace IxroRix.Tests
{
    /// <summary>
    /// Drives Form1's own code behind the licence check: the form is made but never shown, so its
    /// Load (the licence splash) does not run.
    /// </summary>
    public class ImageResizerTests
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly Form1 form = new Form1();

        private object Field(string name)
        {
            return typeof(Form1).GetField(name, Any).GetValue(form);
        }

        private void Set(string name, object value)
        {
            typeof(Form1).GetField(name, Any).SetValue(form, value);
        }

        private object Call(string name, params object[] args)
        {
            return typeof(Form1).GetMethod(name, Any).Invoke(form, args);
        }

        private DataGridView Grid
        {
            get { return (DataGridView)Field("dgvEinzelbilderGroessen"); }
        }

        /// <summary>
        /// Imitates typing into row 0 and returns both cells afterwards, width first.
        /// </summary>
        private string[] TypeInRow(int column, string value)
        {
            Grid[column, 0].Value = value;
            Set("_EinzelbildCurrentCellIndex", column);
            Set("_EinzelbildCurrentRowIndex", 0);
            Call("dgvEinzelbilderGroessen_KeyUp", null, new KeyEventArgs(Keys.D0));
            return new[] { (string)Grid[0, 0].Value, (string)Grid[1, 0].Value };
        }

        [Fact]
        public void SizeTableKeepsTheAspectRatio()
        {
            Set("_EinzelbildSize", new Size(800, 600));
            Grid.Rows.Add("", "");

            // For 800×600, a width of 400 gives a height of 400 × 600 / 800 = 300, and a height of
            // 150 gives a width of 150 × 800 / 600 = 200.
            Assert.Equal(new[] { "400", "300" }, TypeInRow(0, "400"));
            Assert.Equal(new[] { "200", "150" }, TypeInRow(1, "150"));
            // A width of zero leaves the height empty, and an empty height clears both cells.
            Assert.Equal(new[] { "0", "" }, TypeInRow(0, "0"));
            Assert.Equal(new[] { "", "" }, TypeInRow(1, ""));

            // setNewValuesToEinzelbilderGroessen recalculates the table for a new source size: a
            // width of 400 on 400×600 gives a height of 600.
            Grid[0, 0].Value = "400";
            Set("_EinzelbildSize", new Size(400, 600));
            Call("setNewValuesToEinzelbilderGroessen");
            Assert.Equal("600", Grid[1, 0].Value);

            ((CheckBox)Field("cbxEinzelbildProportionenBeibehalten")).Checked = false;
            // With the proportions box cleared, the height stays at 600 while the width becomes
            // 100.
            Assert.Equal(new[] { "100", "600" }, TypeInRow(0, "100"));
        }

        [Fact]
        public void ResizeAndWatermarkWorkOnARealPicture()
        {
            Bitmap picture = new Bitmap(200, 100);
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
            }

            // A 200×100 picture asked to become 100×50 must come back at exactly that size.
            Image resized = (Image)Call("ResizeImage", picture, new Size(100, 50));
            Assert.Equal(new Size(100, 50), resized.Size);

            Bitmap marked = Form1.WatermarkImage(new Bitmap(picture), new Bitmap(IxroRix.ImageResizer.Properties.Resources.watermark));
            // The watermark is placed in the middle: the centre pixel changes, while a pixel near
            // the left edge stays white.
            Assert.NotEqual(Color.White.ToArgb(), marked.GetPixel(100, 50).ToArgb());
            Assert.Equal(Color.White.ToArgb(), marked.GetPixel(20, 50).ToArgb());

            // The portrait case checks the same along the long vertical axis, with centre (50,
            // 100) and a pixel near the top.
            Bitmap portrait = Form1.WatermarkImage(new Bitmap(picture, new Size(100, 200)), new Bitmap(IxroRix.ImageResizer.Properties.Resources.watermark));
            Assert.NotEqual(Color.White.ToArgb(), portrait.GetPixel(50, 100).ToArgb());
            Assert.Equal(Color.White.ToArgb(), portrait.GetPixel(50, 20).ToArgb());
        }
    }
}
