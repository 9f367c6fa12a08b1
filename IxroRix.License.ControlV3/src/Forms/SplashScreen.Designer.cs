namespace IxroRix.License.ControlV3.Forms
{
    partial class SplashScreen
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelLoadingProgress = new System.Windows.Forms.Label();
            this.labelVersionText = new System.Windows.Forms.Label();
            this.labelApplicationName = new System.Windows.Forms.Label();
            this.pictureBoxSplashImage = new System.Windows.Forms.PictureBox();
            this.buttonMinimizeWindow = new System.Windows.Forms.Button();
            this.buttonCloseWindow = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSplashImage)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCopyright
            // 
            this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
            this.labelCopyright.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelCopyright.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright.ForeColor = System.Drawing.Color.White;
            this.labelCopyright.Location = new System.Drawing.Point(11, 378);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(303, 13);
            this.labelCopyright.TabIndex = 1;
            this.labelCopyright.Text = "\u00A9 IxroRix - Jonas Beispiel";
            // 
            // labelLoadingProgress
            // 
            this.labelLoadingProgress.BackColor = System.Drawing.Color.Transparent;
            this.labelLoadingProgress.Cursor = System.Windows.Forms.Cursors.Default;
            this.labelLoadingProgress.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLoadingProgress.ForeColor = System.Drawing.Color.White;
            this.labelLoadingProgress.Location = new System.Drawing.Point(11, 358);
            this.labelLoadingProgress.Name = "labelLoadingProgress";
            this.labelLoadingProgress.Size = new System.Drawing.Size(324, 13);
            this.labelLoadingProgress.TabIndex = 2;
            this.labelLoadingProgress.Text = "Prüfe Lizenz...";
            // 
            // labelVersionText
            // 
            this.labelVersionText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelVersionText.BackColor = System.Drawing.Color.Transparent;
            this.labelVersionText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelVersionText.ForeColor = System.Drawing.Color.White;
            this.labelVersionText.Location = new System.Drawing.Point(200, 34);
            this.labelVersionText.Name = "labelVersionText";
            this.labelVersionText.Size = new System.Drawing.Size(300, 44);
            this.labelVersionText.TabIndex = 4;
            this.labelVersionText.Text = "12.00";
            this.labelVersionText.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelApplicationName
            // 
            this.labelApplicationName.BackColor = System.Drawing.Color.Transparent;
            this.labelApplicationName.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.labelApplicationName.ForeColor = System.Drawing.Color.White;
            this.labelApplicationName.Location = new System.Drawing.Point(5, 295);
            this.labelApplicationName.Name = "labelApplicationName";
            this.labelApplicationName.Size = new System.Drawing.Size(361, 63);
            this.labelApplicationName.TabIndex = 5;
            this.labelApplicationName.Text = "IxroRix Installer Suite";
            // 
            // pictureBoxSplashImage
            // 
            this.pictureBoxSplashImage.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxSplashImage.Location = new System.Drawing.Point(10, 8);
            this.pictureBoxSplashImage.Name = "pictureBoxSplashImage";
            this.pictureBoxSplashImage.Size = new System.Drawing.Size(370, 280);
            this.pictureBoxSplashImage.TabIndex = 6;
            this.pictureBoxSplashImage.TabStop = false;
            // 
            // buttonMinimizeWindow
            // 
            this.buttonMinimizeWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMinimizeWindow.FlatAppearance.BorderSize = 0;
            this.buttonMinimizeWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMinimizeWindow.Image = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleMinimizeButton;
            this.buttonMinimizeWindow.Location = new System.Drawing.Point(433, -2);
            this.buttonMinimizeWindow.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMinimizeWindow.Name = "buttonMinimizeWindow";
            this.buttonMinimizeWindow.Size = new System.Drawing.Size(25, 19);
            this.buttonMinimizeWindow.TabIndex = 9;
            this.buttonMinimizeWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonMinimizeWindow.UseVisualStyleBackColor = true;
            this.buttonMinimizeWindow.Click += new System.EventHandler(this.buttonMinimizeWindow_Click);
            // 
            // buttonCloseWindow
            // 
            this.buttonCloseWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCloseWindow.FlatAppearance.BorderSize = 0;
            this.buttonCloseWindow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCloseWindow.Image = global::IxroRix.License.ControlV3.Properties.Resources.IxroRixFormTitleCloseButton;
            this.buttonCloseWindow.Location = new System.Drawing.Point(458, -2);
            this.buttonCloseWindow.Name = "buttonCloseWindow";
            this.buttonCloseWindow.Size = new System.Drawing.Size(42, 19);
            this.buttonCloseWindow.TabIndex = 8;
            this.buttonCloseWindow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.buttonCloseWindow.UseVisualStyleBackColor = true;
            this.buttonCloseWindow.Click += new System.EventHandler(this.buttonCloseWindow_Click);
            // 
            // SplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(156)))), ((int)(((byte)(0)))));
            this.BackgroundImage = global::IxroRix.License.ControlV3.Properties.Resources.Background;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.buttonMinimizeWindow);
            this.Controls.Add(this.buttonCloseWindow);
            this.Controls.Add(this.pictureBoxSplashImage);
            this.Controls.Add(this.labelLoadingProgress);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersionText);
            this.Controls.Add(this.labelApplicationName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SplashScreen_FormClosing);
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this.Shown += new System.EventHandler(this.SplashScreen_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSplashImage)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelLoadingProgress;
        private System.Windows.Forms.Label labelVersionText;
        private System.Windows.Forms.Label labelApplicationName;
        private System.Windows.Forms.PictureBox pictureBoxSplashImage;
        private System.Windows.Forms.Button buttonMinimizeWindow;
        private System.Windows.Forms.Button buttonCloseWindow;
    }
}
