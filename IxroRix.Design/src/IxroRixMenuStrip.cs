/*
 * Applies a fixed look to a MenuStrip and up to three levels of its menu items. setMenustripDesign
 * sets strip layout and background, then installs MyRenderer, whose MyColors table controls the
 * selection, pressed, border and drop-down colors. Item colors and fonts are then set directly on
 * each item. Each stage has its own try with an empty catch, so a failing stage or item is skipped
 * while the rest continue. The outer catch covers the strip-level assignments, and a failure there
 * ends the call early.
 */
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace IxroRix.Design
{
    public class IxroRixMenuStrip
    {
        /// <summary>
        /// Changes the given strip in place; thePadding applies to the strip and each top-level
        /// item, and theImageScaling sets the image size for item images.
        /// </summary>
        public static void setMenustripDesign(MenuStrip theMenuStrip, Padding thePadding, Point theImageScaling)
        {
            try
            {
                // An exception in any of these four lines reaches the outer catch, which skips the
                // renderer, item styling and image scaling.
                theMenuStrip.Padding = thePadding;
                theMenuStrip.BackgroundImage = Properties.Resources.IxroRix_MenuStrip_Background;
                theMenuStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
                theMenuStrip.GripStyle = ToolStripGripStyle.Hidden;
                try
                {
                    // Built fresh per call, so each strip owns its renderer and color table; if
                    // this fails, the manager render mode set above stays in effect.
                    theMenuStrip.Renderer = new MyRenderer();
                }
                catch
                {
                }
                try
                {
                    // OfType drops separators and other non-menu items from the loop, and the
                    // inner try lets the next top-level item proceed if one throws.
                    foreach (ToolStripMenuItem theItem in from p in theMenuStrip.Items.OfType<ToolStripMenuItem>() select p)
                    {
                        try
                        {
                            // Top-level items get no back color here, only white bold text and the
                            // strip background image, so they blend with the bar while
                            // dropped-down children get a solid 255,156,0 fill.
                            theItem.ForeColor = Color.White;
                            theItem.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
                            theItem.Padding = thePadding;
                            theItem.BackgroundImage = Properties.Resources.IxroRix_MenuStrip_Background;
                            // Second-level items get color and font but no padding or image; an
                            // exception skips this child's remaining settings and its children.
                            foreach (ToolStripMenuItem theChild1 in from p in theItem.DropDownItems.OfType<ToolStripMenuItem>() select p)
                            {
                                try
                                {
                                    theChild1.BackColor = Color.FromArgb(255, 156, 0);
                                    theChild1.ForeColor = Color.White;
                                    theChild1.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
                                    // Third level is the last one visited; items nested below it
                                    // are not restyled by these loops.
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

                // Runs only if no earlier step escaped to the outer catch; X and Y map to width
                // and height, so Point(16, 16) yields a 16 by 16 image size.
                theMenuStrip.ImageScalingSize = new Size(theImageScaling.X, theImageScaling.Y);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Wraps the professional renderer around a MyColors table; all painting logic comes from
        /// the base class.
        /// </summary>
        private class MyRenderer : ToolStripProfessionalRenderer
        {
            public MyRenderer()
                : base(new MyColors())
            {

            }
        }

        /// <summary>
        /// Selected and pressed gradients have identical begin and end colors, so items highlight
        /// as a flat 255,156,0 fill, framed by 255,231,139 borders.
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
