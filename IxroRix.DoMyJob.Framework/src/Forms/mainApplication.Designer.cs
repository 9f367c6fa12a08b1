namespace IxroRix.DoMyJob.Framework.Forms
{
    partial class mainApplication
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainApplication));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.schließenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.überToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lizenzNutzungsbedingungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.vollversionAktivierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbNeu = new System.Windows.Forms.ToolStripButton();
            this.tsbBearbeiten = new System.Windows.Forms.ToolStripButton();
            this.tsbloeschen = new System.Windows.Forms.ToolStripButton();
            this.tsbEinzelntesten = new System.Windows.Forms.ToolStripButton();
            this.tsbTesten = new System.Windows.Forms.ToolStripButton();
            this.tsbAktivieren = new System.Windows.Forms.ToolStripButton();
            this.tsbDeaktivieren = new System.Windows.Forms.ToolStripButton();
            this.tsbFreigeben = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tsbTestTrayAgent = new System.Windows.Forms.ToolStripButton();
            this.dgvAufgaben = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAufgaben)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.extrasToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(824, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.schließenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(46, 20);
            this.dateiToolStripMenuItem.Text = "Datei";
            // 
            // schließenToolStripMenuItem
            // 
            this.schließenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("schließenToolStripMenuItem.Image")));
            this.schließenToolStripMenuItem.Name = "schließenToolStripMenuItem";
            this.schließenToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.schließenToolStripMenuItem.Text = "&Schließen";
            this.schließenToolStripMenuItem.Click += new System.EventHandler(this.schließenToolStripMenuItem_Click);
            // 
            // extrasToolStripMenuItem
            // 
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einstellungenToolStripMenuItem});
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            this.extrasToolStripMenuItem.Size = new System.Drawing.Size(49, 20);
            this.extrasToolStripMenuItem.Text = "Extras";
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.settings_48x48;
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            this.einstellungenToolStripMenuItem.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.überToolStripMenuItem,
            this.lizenzNutzungsbedingungenToolStripMenuItem,
            this.vollversionAktivierenToolStripMenuItem,
            this.releaseNotesToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
            this.toolStripMenuItem1.Text = "?";
            // 
            // überToolStripMenuItem
            // 
            this.überToolStripMenuItem.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.information_48x48;
            this.überToolStripMenuItem.Name = "überToolStripMenuItem";
            this.überToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.überToolStripMenuItem.Text = "Über";
            this.überToolStripMenuItem.Click += new System.EventHandler(this.überToolStripMenuItem_Click);
            // 
            // lizenzNutzungsbedingungenToolStripMenuItem
            // 
            this.lizenzNutzungsbedingungenToolStripMenuItem.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.information_48x48;
            this.lizenzNutzungsbedingungenToolStripMenuItem.Name = "lizenzNutzungsbedingungenToolStripMenuItem";
            this.lizenzNutzungsbedingungenToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.lizenzNutzungsbedingungenToolStripMenuItem.Text = "Lizenz- && Nutzungsbedingungen";
            this.lizenzNutzungsbedingungenToolStripMenuItem.Click += new System.EventHandler(this.lizenzNutzungsbedingungenToolStripMenuItem_Click);
            // 
            // vollversionAktivierenToolStripMenuItem
            // 
            this.vollversionAktivierenToolStripMenuItem.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.Licensekey;
            this.vollversionAktivierenToolStripMenuItem.Name = "vollversionAktivierenToolStripMenuItem";
            this.vollversionAktivierenToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.vollversionAktivierenToolStripMenuItem.Text = "Lizenz ändern";
            this.vollversionAktivierenToolStripMenuItem.Click += new System.EventHandler(this.vollversionAktivierenToolStripMenuItem_Click);
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.information_48x48;
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Size = new System.Drawing.Size(249, 22);
            this.releaseNotesToolStripMenuItem.Text = "Release Notes";
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.releaseNotesToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Location = new System.Drawing.Point(0, 580);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(824, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNeu,
            this.tsbBearbeiten,
            this.tsbloeschen,
            this.tsbEinzelntesten,
            this.tsbTesten,
            this.tsbAktivieren,
            this.tsbDeaktivieren,
            this.tsbFreigeben,
            this.toolStripButton1,
            this.tsbTestTrayAgent});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(824, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbNeu
            // 
            this.tsbNeu.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.add_48x481;
            this.tsbNeu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNeu.Name = "tsbNeu";
            this.tsbNeu.Size = new System.Drawing.Size(49, 22);
            this.tsbNeu.Text = "Neu";
            this.tsbNeu.Click += new System.EventHandler(this.tsbNeu_Click);
            // 
            // tsbBearbeiten
            // 
            this.tsbBearbeiten.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.edit_48x481;
            this.tsbBearbeiten.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBearbeiten.Name = "tsbBearbeiten";
            this.tsbBearbeiten.Size = new System.Drawing.Size(83, 22);
            this.tsbBearbeiten.Text = "bearbeiten";
            this.tsbBearbeiten.Click += new System.EventHandler(this.tsbBearbeiten_Click);
            // 
            // tsbloeschen
            // 
            this.tsbloeschen.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.edit_48x481;
            this.tsbloeschen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbloeschen.Name = "tsbloeschen";
            this.tsbloeschen.Size = new System.Drawing.Size(68, 22);
            this.tsbloeschen.Text = "löschen";
            this.tsbloeschen.Click += new System.EventHandler(this.tsbloeschen_Click);
            // 
            // tsbEinzelntesten
            // 
            this.tsbEinzelntesten.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.play_48x481;
            this.tsbEinzelntesten.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEinzelntesten.Name = "tsbEinzelntesten";
            this.tsbEinzelntesten.Size = new System.Drawing.Size(59, 22);
            this.tsbEinzelntesten.Text = "testen";
            this.tsbEinzelntesten.Click += new System.EventHandler(this.tsbEinzelntesten_Click);
            // 
            // tsbTesten
            // 
            this.tsbTesten.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.testall_48x48;
            this.tsbTesten.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTesten.Name = "tsbTesten";
            this.tsbTesten.Size = new System.Drawing.Size(80, 22);
            this.tsbTesten.Text = "alle testen";
            this.tsbTesten.Click += new System.EventHandler(this.tsbTesten_Click);
            // 
            // tsbAktivieren
            // 
            this.tsbAktivieren.Image = ((System.Drawing.Image)(resources.GetObject("tsbAktivieren.Image")));
            this.tsbAktivieren.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAktivieren.Name = "tsbAktivieren";
            this.tsbAktivieren.Size = new System.Drawing.Size(78, 22);
            this.tsbAktivieren.Text = "aktivieren";
            this.tsbAktivieren.Click += new System.EventHandler(this.tsbAktivieren_Click);
            // 
            // tsbDeaktivieren
            // 
            this.tsbDeaktivieren.Image = ((System.Drawing.Image)(resources.GetObject("tsbDeaktivieren.Image")));
            this.tsbDeaktivieren.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDeaktivieren.Name = "tsbDeaktivieren";
            this.tsbDeaktivieren.Size = new System.Drawing.Size(91, 22);
            this.tsbDeaktivieren.Text = "deaktivieren";
            this.tsbDeaktivieren.Click += new System.EventHandler(this.tsbDeaktivieren_Click);
            // 
            // tsbFreigeben
            // 
            this.tsbFreigeben.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.share_48x48;
            this.tsbFreigeben.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFreigeben.Name = "tsbFreigeben";
            this.tsbFreigeben.Size = new System.Drawing.Size(77, 22);
            this.tsbFreigeben.Text = "freigeben";
            this.tsbFreigeben.Click += new System.EventHandler(this.tsbFreigeben_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.refresh_white_48x48;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(93, 22);
            this.toolStripButton1.Text = "aktualisieren";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // tsbTestTrayAgent
            // 
            this.tsbTestTrayAgent.Image = global::IxroRix.DoMyJob.Framework.Properties.Resources.play_48x481;
            this.tsbTestTrayAgent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTestTrayAgent.Name = "tsbTestTrayAgent";
            this.tsbTestTrayAgent.Size = new System.Drawing.Size(110, 22);
            this.tsbTestTrayAgent.Text = "teste TrayAgent";
            this.tsbTestTrayAgent.Visible = false;
            this.tsbTestTrayAgent.Click += new System.EventHandler(this.tsbTestTrayAgent_Click);
            // 
            // dgvAufgaben
            // 
            this.dgvAufgaben.AllowUserToAddRows = false;
            this.dgvAufgaben.AllowUserToDeleteRows = false;
            this.dgvAufgaben.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvAufgaben.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.dgvAufgaben.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAufgaben.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5});
            this.dgvAufgaben.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvAufgaben.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvAufgaben.Location = new System.Drawing.Point(0, 49);
            this.dgvAufgaben.Name = "dgvAufgaben";
            this.dgvAufgaben.ReadOnly = true;
            this.dgvAufgaben.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dgvAufgaben.RowHeadersVisible = false;
            this.dgvAufgaben.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvAufgaben.Size = new System.Drawing.Size(824, 531);
            this.dgvAufgaben.TabIndex = 3;
            this.dgvAufgaben.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAufgaben_CellMouseDoubleClick);
            this.dgvAufgaben.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dgvAufgaben_KeyUp);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Column1.HeaderText = "ID";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Visible = false;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "Beschreibung";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column3.HeaderText = "Status";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 62;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column4.HeaderText = "Manuell";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 69;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Column5.HeaderText = "Deaktiviert";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Width = 83;
            // 
            // mainApplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 602);
            this.Controls.Add(this.dgvAufgaben);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "mainApplication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "mainApplication";
            this.Load += new System.EventHandler(this.mainApplication_Load);
            this.Shown += new System.EventHandler(this.mainApplication_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAufgaben)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbNeu;
        private System.Windows.Forms.ToolStripButton tsbBearbeiten;
        private System.Windows.Forms.ToolStripButton tsbloeschen;
        private System.Windows.Forms.ToolStripButton tsbTesten;
        private System.Windows.Forms.ToolStripButton tsbAktivieren;
        private System.Windows.Forms.ToolStripButton tsbDeaktivieren;
        private System.Windows.Forms.ToolStripButton tsbFreigeben;
        private System.Windows.Forms.DataGridView dgvAufgaben;
        private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton tsbEinzelntesten;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.ToolStripButton tsbTestTrayAgent;
        private System.Windows.Forms.ToolStripMenuItem schließenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem überToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lizenzNutzungsbedingungenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem vollversionAktivierenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseNotesToolStripMenuItem;
    }
}
