namespace IxroRix.ImageResizer
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.überToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lizenzNutzungsbedingungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vollversionAktivierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.labelEinzelbildDateiInfos = new System.Windows.Forms.Label();
            this.btnEinzelbildSpeichernUnter = new System.Windows.Forms.Button();
            this.btnEinzelbildBildOefnnen = new System.Windows.Forms.Button();
            this.pBeinzelbild = new System.Windows.Forms.PictureBox();
            this.dgvEinzelbilderGroessen = new System.Windows.Forms.DataGridView();
            this.EinzelbildColumnBreite = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EinzelbildColumnHoehe = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbxEinzelbildProportionenBeibehalten = new System.Windows.Forms.CheckBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBeinzelbild)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEinzelbilderGroessen)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.hilfeToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(621, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.beendenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.dateiToolStripMenuItem.Text = "Datei";
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.überToolStripMenuItem,
            this.lizenzNutzungsbedingungenToolStripMenuItem,
            this.releaseNotesToolStripMenuItem,
            this.vollversionAktivierenToolStripMenuItem});
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.hilfeToolStripMenuItem.Text = "Hilfe";
            // 
            // überToolStripMenuItem
            // 
            this.überToolStripMenuItem.Name = "überToolStripMenuItem";
            this.überToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.überToolStripMenuItem.Text = "&Über";
            this.überToolStripMenuItem.Click += new System.EventHandler(this.überToolStripMenuItem_Click);
            // 
            // lizenzNutzungsbedingungenToolStripMenuItem
            // 
            this.lizenzNutzungsbedingungenToolStripMenuItem.Name = "lizenzNutzungsbedingungenToolStripMenuItem";
            this.lizenzNutzungsbedingungenToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.lizenzNutzungsbedingungenToolStripMenuItem.Text = "&Lizenz- && Nutzungsbedingungen";
            this.lizenzNutzungsbedingungenToolStripMenuItem.Click += new System.EventHandler(this.lizenzNutzungsbedingungenToolStripMenuItem_Click);
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.releaseNotesToolStripMenuItem.Text = "Release Notes";
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.releaseNotesToolStripMenuItem_Click);
            // 
            // vollversionAktivierenToolStripMenuItem
            // 
            this.vollversionAktivierenToolStripMenuItem.Name = "vollversionAktivierenToolStripMenuItem";
            this.vollversionAktivierenToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.vollversionAktivierenToolStripMenuItem.Text = "Lizenz ändern";
            this.vollversionAktivierenToolStripMenuItem.Click += new System.EventHandler(this.vollversionAktivierenToolStripMenuItem_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(621, 535);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.labelEinzelbildDateiInfos);
            this.tabPage1.Controls.Add(this.btnEinzelbildSpeichernUnter);
            this.tabPage1.Controls.Add(this.btnEinzelbildBildOefnnen);
            this.tabPage1.Controls.Add(this.pBeinzelbild);
            this.tabPage1.Controls.Add(this.dgvEinzelbilderGroessen);
            this.tabPage1.Controls.Add(this.cbxEinzelbildProportionenBeibehalten);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(613, 509);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Einzelbild";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // labelEinzelbildDateiInfos
            // 
            this.labelEinzelbildDateiInfos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelEinzelbildDateiInfos.Location = new System.Drawing.Point(261, 384);
            this.labelEinzelbildDateiInfos.Name = "labelEinzelbildDateiInfos";
            this.labelEinzelbildDateiInfos.Size = new System.Drawing.Size(344, 62);
            this.labelEinzelbildDateiInfos.TabIndex = 5;
            this.labelEinzelbildDateiInfos.Text = "Bildgröße: 0px x 0px (0 DPI)";
            this.labelEinzelbildDateiInfos.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnEinzelbildSpeichernUnter
            // 
            this.btnEinzelbildSpeichernUnter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEinzelbildSpeichernUnter.Enabled = false;
            this.btnEinzelbildSpeichernUnter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEinzelbildSpeichernUnter.Location = new System.Drawing.Point(348, 478);
            this.btnEinzelbildSpeichernUnter.Name = "btnEinzelbildSpeichernUnter";
            this.btnEinzelbildSpeichernUnter.Size = new System.Drawing.Size(155, 23);
            this.btnEinzelbildSpeichernUnter.TabIndex = 4;
            this.btnEinzelbildSpeichernUnter.Text = "Bild(er) speichern unter...";
            this.btnEinzelbildSpeichernUnter.UseVisualStyleBackColor = true;
            this.btnEinzelbildSpeichernUnter.Click += new System.EventHandler(this.btnEinzelbildSpeichernUnter_Click);
            // 
            // btnEinzelbildBildOefnnen
            // 
            this.btnEinzelbildBildOefnnen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEinzelbildBildOefnnen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEinzelbildBildOefnnen.Location = new System.Drawing.Point(348, 449);
            this.btnEinzelbildBildOefnnen.Name = "btnEinzelbildBildOefnnen";
            this.btnEinzelbildBildOefnnen.Size = new System.Drawing.Size(155, 23);
            this.btnEinzelbildBildOefnnen.TabIndex = 3;
            this.btnEinzelbildBildOefnnen.Text = "Bild öffnen";
            this.btnEinzelbildBildOefnnen.UseVisualStyleBackColor = true;
            this.btnEinzelbildBildOefnnen.Click += new System.EventHandler(this.btnEinzelbildBildOefnnen_Click);
            // 
            // pBeinzelbild
            // 
            this.pBeinzelbild.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pBeinzelbild.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pBeinzelbild.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pBeinzelbild.ImageLocation = "";
            this.pBeinzelbild.Location = new System.Drawing.Point(264, 40);
            this.pBeinzelbild.Name = "pBeinzelbild";
            this.pBeinzelbild.Size = new System.Drawing.Size(341, 341);
            this.pBeinzelbild.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pBeinzelbild.TabIndex = 2;
            this.pBeinzelbild.TabStop = false;
            this.pBeinzelbild.Click += new System.EventHandler(this.pBeinzelbild_Click);
            this.pBeinzelbild.DragDrop += new System.Windows.Forms.DragEventHandler(this.pBeinzelbild_DragDrop);
            this.pBeinzelbild.DragEnter += new System.Windows.Forms.DragEventHandler(this.pBeinzelbild_DragEnter);
            // 
            // dgvEinzelbilderGroessen
            // 
            this.dgvEinzelbilderGroessen.AllowUserToOrderColumns = true;
            this.dgvEinzelbilderGroessen.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvEinzelbilderGroessen.BackgroundColor = System.Drawing.Color.White;
            this.dgvEinzelbilderGroessen.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvEinzelbilderGroessen.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvEinzelbilderGroessen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEinzelbilderGroessen.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.EinzelbildColumnBreite,
            this.EinzelbildColumnHoehe});
            this.dgvEinzelbilderGroessen.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvEinzelbilderGroessen.Location = new System.Drawing.Point(8, 40);
            this.dgvEinzelbilderGroessen.Name = "dgvEinzelbilderGroessen";
            this.dgvEinzelbilderGroessen.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvEinzelbilderGroessen.RowHeadersVisible = false;
            this.dgvEinzelbilderGroessen.Size = new System.Drawing.Size(240, 461);
            this.dgvEinzelbilderGroessen.TabIndex = 1;
            this.dgvEinzelbilderGroessen.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEinzelbilderGroessen_CellEnter);
            this.dgvEinzelbilderGroessen.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvEinzelbilderGroessen_CellValueChanged);
            this.dgvEinzelbilderGroessen.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvEinzelbilderGroessen_EditingControlShowing);
            // 
            // EinzelbildColumnBreite
            // 
            this.EinzelbildColumnBreite.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.EinzelbildColumnBreite.HeaderText = "Breite";
            this.EinzelbildColumnBreite.Name = "EinzelbildColumnBreite";
            // 
            // EinzelbildColumnHoehe
            // 
            this.EinzelbildColumnHoehe.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.EinzelbildColumnHoehe.HeaderText = "Höhe";
            this.EinzelbildColumnHoehe.Name = "EinzelbildColumnHoehe";
            // 
            // cbxEinzelbildProportionenBeibehalten
            // 
            this.cbxEinzelbildProportionenBeibehalten.AutoSize = true;
            this.cbxEinzelbildProportionenBeibehalten.Checked = true;
            this.cbxEinzelbildProportionenBeibehalten.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxEinzelbildProportionenBeibehalten.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbxEinzelbildProportionenBeibehalten.Location = new System.Drawing.Point(8, 17);
            this.cbxEinzelbildProportionenBeibehalten.Name = "cbxEinzelbildProportionenBeibehalten";
            this.cbxEinzelbildProportionenBeibehalten.Size = new System.Drawing.Size(141, 17);
            this.cbxEinzelbildProportionenBeibehalten.TabIndex = 0;
            this.cbxEinzelbildProportionenBeibehalten.Text = "Proportionen beibehalten";
            this.cbxEinzelbildProportionenBeibehalten.UseVisualStyleBackColor = true;
            this.cbxEinzelbildProportionenBeibehalten.CheckedChanged += new System.EventHandler(this.cbxEinzelbildProportionenBeibehalten_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(613, 509);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Massenverarbeitung";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // Form1
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(621, 559);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxroRix ImageResizer";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pBeinzelbild)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEinzelbilderGroessen)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnEinzelbildSpeichernUnter;
        private System.Windows.Forms.Button btnEinzelbildBildOefnnen;
        private System.Windows.Forms.PictureBox pBeinzelbild;
        private System.Windows.Forms.DataGridView dgvEinzelbilderGroessen;
        private System.Windows.Forms.DataGridViewTextBoxColumn EinzelbildColumnBreite;
        private System.Windows.Forms.DataGridViewTextBoxColumn EinzelbildColumnHoehe;
        private System.Windows.Forms.CheckBox cbxEinzelbildProportionenBeibehalten;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label labelEinzelbildDateiInfos;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem überToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lizenzNutzungsbedingungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseNotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vollversionAktivierenToolStripMenuItem;
    }
}
