/*
 * A borderless splash form of fixed size shows an image, a progress bar and a status label, with
 * its own minimize and close buttons whose images swap on hover and leave. When the form first
 * appears, the Shown handler fills the bar in 100 short steps, then runs a worker thread and polls
 * it with the bar in marquee mode, and finally shows the bar full. All of this runs on the UI
 * thread, so the form only repaints through Application.DoEvents calls. The close button ends the
 * whole application.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using  IxroRix.License;

namespace IxroRix.License.ControlV3.Forms
{
    public class xOLD_SplashScreen : Form
    {
        #region Install Splash and Form-Filling-methods
        public xOLD_SplashScreen()
        {
            InitializeComponent();
        }

        #region 

        private static string _LicensePath = String.Empty;  

        #endregion

        #region Eigene methoden
        
        /// <summary>
        /// MouseHover fires only after the pointer rests on the button, so the hover image appears
        /// with a short delay; MouseLeave restores the normal image.
        /// </summary>
        private void buttonMinimizeWindow_MouseHover(object sender, EventArgs e)
        {
            this.buttonMinimizeWindow.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleMinimizeButtonHover;
        }

        private void buttonMinimizeWindow_MouseLeave(object sender, EventArgs e)
        {
            this.buttonMinimizeWindow.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleMinimizeButton;
        }


        private void buttonCloseWindow_MouseHover(object sender, EventArgs e)
        {
            this.buttonCloseWindow.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleCloseButtonHover;
        }

        private void buttonCloseWindow_MouseLeave(object sender, EventArgs e)
        {
            this.buttonCloseWindow.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleCloseButton;
        } 
        #endregion
        #endregion

        #region Form-Methods
        private void SplashScreen_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Application.Exit after Close ends every message loop, so the whole program stops, not
        /// just this form.
        /// </summary>
        private void buttonCloseWindow_Click(object sender, EventArgs e)
        {
            Close();
            Application.Exit();
        } 
        private void buttonMinimizeWindow_Click(object sender, EventArgs e)
        {
            // The form has no system title bar, so this button is the only way to minimize it.
            this.WindowState = FormWindowState.Minimized;
        }
        #endregion

        #region Check License
        private void SplashScreen_Shown(object sender, EventArgs e)
        {
            // Maximum is 99 so that the loop below, running i from 0 to 99, ends with the bar
            // exactly full.
            this.progessBarSplashProgress.Style = ProgressBarStyle.Blocks;
            this.progessBarSplashProgress.Value = 0;
            this.progessBarSplashProgress.Maximum = 99;
            this.progessBarSplashProgress.Minimum = 0;
            this.labelLicenseCheckSteps.Text = "Lade Lizenzmanager...";
            // About 100 steps of 2 ms each; DoEvents lets the bar and label repaint even though
            // this handler blocks the UI thread.
            for (int i = 0; i < 100; i++)
            {
                Thread.Sleep(2);
                Application.DoEvents();
                this.progessBarSplashProgress.Value = i;
            }
            Thread check = null;
            try
            {
                check = new Thread(delegate()
                {
                });
            }
            catch (Exception)
            {
                MessageBox.Show("Während der Lizenzprüfung ist ein Fehler aufgetreten." + Environment.NewLine + 
                    "Starten Sie die Anwendung bitte erneut." + Environment.NewLine +
                    "Sollte der Fehler erneut auftreten, wenden Sie sich bitte an unseren Support", "Die Anweundung wird nun beendet!", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            // Marquee style ignores Value and animates on its own while the duration of the check
            // is unknown.
            this.progessBarSplashProgress.Style = ProgressBarStyle.Marquee;
            this.progessBarSplashProgress.MarqueeAnimationSpeed = 2;
            this.labelLicenseCheckSteps.Text = "Prüfe Lizenz...";
            check.Start();
            // Polling with DoEvents keeps the form responsive; Join would freeze it until the
            // thread ends.
            while (check.IsAlive)
            {
                System.Threading.Thread.Sleep(2);
                Application.DoEvents();
            }
            this.progessBarSplashProgress.Style = ProgressBarStyle.Blocks;
            // Switching back to Blocks and setting Value to Maximum shows the finished state.
            this.progessBarSplashProgress.Value = this.progessBarSplashProgress.Maximum;
            this.labelLicenseCheckSteps.Text = "Lizenzprüfung beendet...";
        } 
        #endregion

        #region Designer-Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Minimum and maximum size both equal the client size of 783 by 594, so the form cannot be
        /// resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxSplashImage = new System.Windows.Forms.PictureBox();
            this.progessBarSplashProgress = new System.Windows.Forms.ProgressBar();
            this.labelProduktInformation = new System.Windows.Forms.Label();
            this.labelLicenseCheckSteps = new System.Windows.Forms.Label();
            this.buttonMinimizeWindow = new System.Windows.Forms.Button();
            this.buttonMaximizeWindow = new System.Windows.Forms.Button();
            this.buttonCloseWindow = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSplashImage)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxSplashImage
            // 
            this.pictureBoxSplashImage.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxSplashImage.Location = new System.Drawing.Point(11, 12);
            this.pictureBoxSplashImage.Name = "pictureBoxSplashImage";
            this.pictureBoxSplashImage.Size = new System.Drawing.Size(760, 512);
            this.pictureBoxSplashImage.TabIndex = 11;
            this.pictureBoxSplashImage.TabStop = false;
            // 
            // progessBarSplashProgress
            // 
            this.progessBarSplashProgress.Location = new System.Drawing.Point(11, 563);
            this.progessBarSplashProgress.Name = "progessBarSplashProgress";
            this.progessBarSplashProgress.Size = new System.Drawing.Size(760, 23);
            this.progessBarSplashProgress.Step = 1;
            this.progessBarSplashProgress.TabIndex = 13;
            // 
            // labelProduktInformation
            // 
            this.labelProduktInformation.Location = new System.Drawing.Point(11, 530);
            this.labelProduktInformation.Name = "labelProduktInformation";
            this.labelProduktInformation.Size = new System.Drawing.Size(759, 13);
            this.labelProduktInformation.TabIndex = 12;
            this.labelProduktInformation.Text = "Licensetext";
            this.labelProduktInformation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLicenseCheckSteps
            // 
            this.labelLicenseCheckSteps.BackColor = System.Drawing.Color.Transparent;
            this.labelLicenseCheckSteps.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseCheckSteps.Location = new System.Drawing.Point(11, 546);
            this.labelLicenseCheckSteps.Name = "labelLicenseCheckSteps";
            this.labelLicenseCheckSteps.Size = new System.Drawing.Size(760, 17);
            this.labelLicenseCheckSteps.TabIndex = 14;
            this.labelLicenseCheckSteps.Text = "Prüfe Lizenz....";
            this.labelLicenseCheckSteps.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // buttonMinimizeWindow
            // 
            this.buttonMinimizeWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMinimizeWindow.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleMinimizeButton;
            this.buttonMinimizeWindow.FlatAppearance.BorderSize = 0;
            this.buttonMinimizeWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMinimizeWindow.Location = new System.Drawing.Point(682, 7);
            this.buttonMinimizeWindow.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMinimizeWindow.Name = "buttonMinimizeWindow";
            this.buttonMinimizeWindow.Size = new System.Drawing.Size(25, 19);
            this.buttonMinimizeWindow.TabIndex = 10;
            this.buttonMinimizeWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonMinimizeWindow.UseVisualStyleBackColor = true;
            this.buttonMinimizeWindow.Click += new System.EventHandler(this.buttonMinimizeWindow_Click);
            this.buttonMinimizeWindow.MouseLeave += new System.EventHandler(this.buttonMinimizeWindow_MouseLeave);
            this.buttonMinimizeWindow.MouseHover += new System.EventHandler(this.buttonMinimizeWindow_MouseHover);
            // 
            // buttonMaximizeWindow
            // 
            this.buttonMaximizeWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMaximizeWindow.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleShrinkButtonGrayed;
            this.buttonMaximizeWindow.FlatAppearance.BorderSize = 0;
            this.buttonMaximizeWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMaximizeWindow.Location = new System.Drawing.Point(707, 7);
            this.buttonMaximizeWindow.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMaximizeWindow.Name = "buttonMaximizeWindow";
            this.buttonMaximizeWindow.Size = new System.Drawing.Size(25, 19);
            this.buttonMaximizeWindow.TabIndex = 9;
            this.buttonMaximizeWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonMaximizeWindow.UseVisualStyleBackColor = true;
            // 
            // buttonCloseWindow
            // 
            this.buttonCloseWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCloseWindow.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleCloseButton;
            this.buttonCloseWindow.FlatAppearance.BorderSize = 0;
            this.buttonCloseWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCloseWindow.Location = new System.Drawing.Point(732, 7);
            this.buttonCloseWindow.Name = "buttonCloseWindow";
            this.buttonCloseWindow.Size = new System.Drawing.Size(42, 19);
            this.buttonCloseWindow.TabIndex = 8;
            this.buttonCloseWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonCloseWindow.UseVisualStyleBackColor = true;
            this.buttonCloseWindow.Click += new System.EventHandler(this.buttonCloseWindow_Click);
            this.buttonCloseWindow.MouseLeave += new System.EventHandler(this.buttonCloseWindow_MouseLeave);
            this.buttonCloseWindow.MouseHover += new System.EventHandler(this.buttonCloseWindow_MouseHover);
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.Splash;
            this.ClientSize = new System.Drawing.Size(783, 594);
            this.Controls.Add(this.progessBarSplashProgress);
            this.Controls.Add(this.labelProduktInformation);
            this.Controls.Add(this.labelLicenseCheckSteps);
            this.Controls.Add(this.buttonMinimizeWindow);
            this.Controls.Add(this.buttonMaximizeWindow);
            this.Controls.Add(this.buttonCloseWindow);
            this.Controls.Add(this.pictureBoxSplashImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(783, 594);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(783, 594);
            this.Name = "SplashScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this.Shown += new System.EventHandler(this.SplashScreen_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSplashImage)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Dispose disposes this container only when it is not null.
        /// </summary>
        private global::System.ComponentModel.IContainer components;

        private global::System.Windows.Forms.PictureBox pictureBoxSplashImage;

        private global::System.Windows.Forms.ProgressBar progessBarSplashProgress;

        private global::System.Windows.Forms.Label labelProduktInformation;

        private global::System.Windows.Forms.Label labelLicenseCheckSteps;

        private global::System.Windows.Forms.Button buttonMinimizeWindow;

        private global::System.Windows.Forms.Button buttonMaximizeWindow;

        private global::System.Windows.Forms.Button buttonCloseWindow;
        #endregion  
    }
}
