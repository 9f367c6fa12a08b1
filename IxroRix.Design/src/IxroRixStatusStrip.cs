/*
 * Applies a fixed look to a StatusStrip and to its status labels and progress bars. The method
 * sets strip layout and background, installs a professional renderer built on MyStatusStripColors,
 * then styles the two item kinds in separate loops. The strip-level assignments are outside any
 * try, so their exceptions reach the caller. The renderer step and both loops each catch and
 * ignore failures.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace IxroRix.Design
{
    public class IxroRixStatusStrip
    {
        /// <summary>
        /// Styles in place; thePadding is used for the strip and every styled item, and the two
        /// alignments apply only to status labels.
        /// </summary>
        public static void setToolStripButtonDesign(StatusStrip theStatusStrip,
            Padding thePadding,
            ContentAlignment theImagesAlignment,
            ContentAlignment theTextsAlignment,
            TextImageRelation theTextImageRelation)
        {
            // With no surrounding try, a failure here or in the next three lines stops the call
            // before the renderer or any item is touched.
            theStatusStrip.BackgroundImage = Properties.Resources.IxroRix_MenuStrip_Background;
            theStatusStrip.Padding = thePadding;
            theStatusStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            theStatusStrip.GripStyle = ToolStripGripStyle.Hidden;
            try
            {
                // A new renderer and color table per call; if construction fails, the strip stays
                // in manager render mode.
                theStatusStrip.Renderer = new MyStatusStripRenderer();
            }
            catch
            {
            }
            try
            {
                // Only ToolStripStatusLabel items match, so drop-down and split buttons or other
                // items on the strip keep their existing look.
                foreach (ToolStripStatusLabel theItem in from p in theStatusStrip.Items.OfType<ToolStripStatusLabel>() select p)
                {
                    try
                    {
                        theItem.ForeColor = Color.White;
                        theItem.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
                        theItem.Padding = thePadding;
                        // Image and text alignment come from the caller, letting one call align
                        // every label the same way.
                        theItem.ImageAlign = theImagesAlignment;
                        theItem.TextAlign = theTextsAlignment;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
            try
            {
                // A second, separate pass over progress bars; its own try means a failure among
                // labels does not prevent this loop from running.
                foreach (ToolStripProgressBar theItem in from p in theStatusStrip.Items.OfType<ToolStripProgressBar>() select p)
                {
                    try
                    {
                        theItem.ForeColor = Color.White;
                        theItem.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
                        theItem.Padding = thePadding;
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


        /// <summary>
        /// Hands MyStatusStripColors to the professional renderer, which draws borders and
        /// highlights from that table.
        /// </summary>
        private class MyStatusStripRenderer : ToolStripProfessionalRenderer
        {
            public MyStatusStripRenderer()
                : base(new MyStatusStripColors())
            {

            }
        }

        /// <summary>
        /// Same color set as the menu tables: flat 255,156,0 fills for selected and pressed states
        /// and 255,231,139 borders.
        /// </summary>
        private class MyStatusStripColors : ProfessionalColorTable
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
