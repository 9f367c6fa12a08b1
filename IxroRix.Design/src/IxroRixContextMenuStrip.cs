/*
 * Applies a fixed look to a ContextMenuStrip and up to three levels of its menu items.
 * setMenustripDesign sets strip-level layout and background, then installs MyRenderer, whose
 * MyColors table supplies the highlight, pressed, border and drop-down colors. Item colors and
 * fonts are set directly on each item. Every stage sits in its own try block with an empty catch,
 * so a failing stage is skipped and later stages still run. The outer catch is the exception: it
 * covers the strip-level assignments, and a failure there skips everything after it.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace IxroRix.Design
{
    public class IxroRixContextMenuStrip
    {
        /// <summary>
        /// Styles the given strip in place and returns nothing; thePadding is reused for the strip
        /// and for each top-level item, and theImageScaling becomes the image size for item images.
        /// </summary>
        public static void setMenustripDesign(ContextMenuStrip theMenuStrip, Padding thePadding, Point theImageScaling)
        {
            try
            {
                // These four assignments run before any inner try, so an exception here jumps to
                // the outer catch and the renderer, item styling and image scaling are all
                // skipped.
                theMenuStrip.Padding = thePadding;
                theMenuStrip.BackgroundImage = Properties.Resources.IxroRix_MenuStrip_Background;
                theMenuStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
                theMenuStrip.GripStyle = ToolStripGripStyle.Hidden;
                try
                {
                    // A new renderer and color table are created on every call, so styling several
                    // strips gives each its own instance; if this throws, the strip keeps its
                    // manager render mode.
                    theMenuStrip.Renderer = new MyRenderer();
                }
                catch
                {
                }
                try
                {
                    // OfType keeps only ToolStripMenuItem entries, so separators, text boxes and
                    // other item types are passed over untouched; the per-item try means one
                    // failing item does not stop its siblings.
                    foreach (ToolStripMenuItem theItem in from p in theMenuStrip.Items.OfType<ToolStripMenuItem>() select p)
                    {
                        try
                        {
                            theItem.ForeColor = Color.White;
                            // Top-level items in this context menu get the 255,156,0 back color as
                            // well as the background image, so the two layer on the same item.
                            theItem.BackColor = Color.FromArgb(255, 156, 0);
                            theItem.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
                            theItem.Padding = thePadding;
                            theItem.BackgroundImage = Properties.Resources.IxroRix_MenuStrip_Background;
                            // Second-level items get colors and font only, with no padding or
                            // background image; a failure here skips the rest of this child and
                            // its own children.
                            foreach (ToolStripMenuItem theChild1 in from p in theItem.DropDownItems.OfType<ToolStripMenuItem>() select p)
                            {
                                try
                                {
                                    theChild1.BackColor = Color.FromArgb(255, 156, 0);
                                    theChild1.ForeColor = Color.White;
                                    theChild1.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
                                    // This third level is the deepest the loops reach; items
                                    // nested below it keep their own colors and font, though the
                                    // renderer still paints their highlights and drop-down
                                    // background.
                                    foreach (ToolStripMenuItem theChild2 in from p in theChild1.DropDownItems.OfType<ToolStripMenuItem>() select p)
                                    {
                                        try
                                        {
                                            theChild2.BackColor = Color.FromArgb(255, 156, 0);
                                            theChild2.ForeColor = Color.White;
                                            theChild2.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                catch
                {
                }

                // The Point is only used as a width and height pair, so Point(24, 24) gives a 24
                // by 24 image size.
                theMenuStrip.ImageScalingSize = new Size(theImageScaling.X, theImageScaling.Y);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Exists only to pass a MyColors table to the professional renderer, which then draws
        /// every highlight and border from it.
        /// </summary>
        private class MyRenderer : ToolStripProfessionalRenderer
        {
            public MyRenderer()
                : base(new MyColors())
            {

            }
        }

        /// <summary>
        /// Each selected and pressed gradient has equal begin and end colors, so the renderer draws
        /// a flat 255,156,0 fill rather than a gradient; borders use 255,231,139.
        /// </summary>
        private class MyColors : ProfessionalColorTable
        {
            public override Color ToolStripContentPanelGradientBegin
            {
                get
                {
                    return Color.FromArgb(255, 231, 139);
                }
            }

            public override Color MenuItemBorder
            {
                get
                {
                    return Color.FromArgb(255, 231, 139);
                }
            }

            public override Color MenuItemPressedGradientBegin
            {
                get
                {
                    return Color.FromArgb(255, 156, 0);
                }
            }

            public override Color MenuItemPressedGradientEnd
            {
                get
                {
                    return Color.FromArgb(255, 156, 0);
                }
            }

            public override Color ToolStripDropDownBackground
            {
                get
                {
                    return Color.FromArgb(255, 156, 0);
                }
            }

            public override Color MenuItemSelected
            {
                get
                {
                    return Color.FromArgb(255, 156, 0);
                }
            }

            public override Color MenuItemSelectedGradientBegin
            {
                get
                {
                    return Color.FromArgb(255, 156, 0);
                }
            }

            public override Color MenuItemSelectedGradientEnd
            {
                get
                {
                    return Color.FromArgb(255, 156, 0);
                }
            }

            public override Color MenuBorder
            {
                get
                {
                    return Color.FromArgb(255, 231, 139);
                }
            }
        }
    }
}
