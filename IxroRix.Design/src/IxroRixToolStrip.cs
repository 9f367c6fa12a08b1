/*
 * Applies a fixed look to a ToolStrip and its plain buttons. The method sets strip layout and
 * background, installs MyToolStripRenderer with its MyToolStripColors table, and styles each
 * ToolStripButton. It then sets the image scaling size. The renderer, button loop and scaling
 * steps each have their own try, while the first four strip assignments can throw to the caller.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace IxroRix.Design
{
    public class IxroRixToolStrip
    {
        /// <summary>
        /// Styles in place; thePadding goes to the strip and each button, and the alignments and
        /// text/image relation apply to buttons only.
        /// </summary>
        public static void setToolStripButtonDesign(ToolStrip theToolStrip, 
            Padding thePadding, Point theImageScaling, 
            ContentAlignment theImagesAlignment, 
            ContentAlignment theTextsAlignment,
            TextImageRelation theTextImageRelation)
        {
            // Uses a separate toolstrip background resource, and no try guards these four lines,
            // so their exceptions propagate.
            theToolStrip.BackgroundImage = Properties.Resources.IxroRix_Toolstrip_Background;
            theToolStrip.Padding = thePadding;
            theToolStrip.RenderMode = ToolStripRenderMode.ManagerRenderMode;
            theToolStrip.GripStyle = ToolStripGripStyle.Hidden;
            try
            {
                // Each call builds its own renderer and color table; a failure leaves manager
                // rendering in place.
                theToolStrip.Renderer = new MyToolStripRenderer();
            }
            catch
            {
            }
            try
            {
                // OfType restricts styling to ToolStripButton, so labels, separators, drop-down
                // and split buttons are skipped.
                foreach (ToolStripButton theButton in from p in theToolStrip.Items.OfType<ToolStripButton>() select p)
                {
                    try
                    {
                        theButton.ForeColor = Color.White;
                        theButton.Font = new Font("Tahoma", 8, FontStyle.Bold, GraphicsUnit.Point);
                        theButton.Padding = thePadding;
                        theButton.ImageAlign = theImagesAlignment;
                        theButton.TextAlign = theTextsAlignment;
                        // TextImageRelation decides where the text sits relative to the image, for
                        // example text below the image with TextImageRelation.ImageAboveText.
                        theButton.TextImageRelation = theTextImageRelation;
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
                // Kept in its own try so it still runs when the button loop fails; Point(32, 32)
                // yields 32 by 32 images.
                theToolStrip.ImageScalingSize = new Size(theImageScaling.X, theImageScaling.Y);
            }
            catch
            {
            }
        }


        private class MyToolStripRenderer : ToolStripProfessionalRenderer
        {
            public MyToolStripRenderer()
                : base(new MyToolStripColors())
            {

            }
        }

        /// <summary>
        /// Selected and pressed states draw as a flat 255,156,0 fill because each gradient's two
        /// ends match, and borders use 255,231,139.
        /// </summary>
        private class MyToolStripColors : ProfessionalColorTable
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
