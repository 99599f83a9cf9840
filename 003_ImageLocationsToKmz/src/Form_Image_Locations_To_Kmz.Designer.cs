namespace Image_Locations_To_Kmz
{
    partial class Form_Image_Locations_To_Kmz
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Image_Locations_To_Kmz));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.button_createKmzF = new System.Windows.Forms.Button();
            this.groupBox_ShpIn = new System.Windows.Forms.GroupBox();
            this.checkBox_Subdirectory = new System.Windows.Forms.CheckBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
            this.label_PathIn = new System.Windows.Forms.Label();
            this.button_PathIn = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.checkBox_shp = new System.Windows.Forms.CheckBox();
            this.groupBox_Options = new System.Windows.Forms.GroupBox();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox_ShpIn.SuspendLayout();
            this.groupBox_Options.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(584, 24);
            this.menuStrip1.TabIndex = 48;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.licenseToolStripMenuItem.Tag = "100";
            this.licenseToolStripMenuItem.Text = "About";
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 169);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(584, 22);
            this.statusStrip1.TabIndex = 51;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel1.Text = "...";
            // 
            // button_createKmzF
            // 
            this.button_createKmzF.Enabled = false;
            this.button_createKmzF.Location = new System.Drawing.Point(412, 119);
            this.button_createKmzF.Name = "button_createKmzF";
            this.button_createKmzF.Size = new System.Drawing.Size(154, 40);
            this.button_createKmzF.TabIndex = 3;
            this.button_createKmzF.Text = "Create Kmz File";
            this.button_createKmzF.UseVisualStyleBackColor = true;
            this.button_createKmzF.Click += new System.EventHandler(this.button_createShapeF_Click);
            // 
            // groupBox_ShpIn
            // 
            this.groupBox_ShpIn.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox_ShpIn.Controls.Add(this.checkBox_Subdirectory);
            this.groupBox_ShpIn.Controls.Add(this.StatusLabel);
            this.groupBox_ShpIn.Controls.Add(this.comboBox_PathIn);
            this.groupBox_ShpIn.Controls.Add(this.label_PathIn);
            this.groupBox_ShpIn.Controls.Add(this.button_PathIn);
            this.groupBox_ShpIn.Location = new System.Drawing.Point(12, 27);
            this.groupBox_ShpIn.Name = "groupBox_ShpIn";
            this.groupBox_ShpIn.Size = new System.Drawing.Size(560, 80);
            this.groupBox_ShpIn.TabIndex = 1;
            this.groupBox_ShpIn.TabStop = false;
            this.groupBox_ShpIn.Text = "Input Picture Gallery";
            // 
            // checkBox_Subdirectory
            // 
            this.checkBox_Subdirectory.AutoSize = true;
            this.checkBox_Subdirectory.Location = new System.Drawing.Point(45, 53);
            this.checkBox_Subdirectory.Name = "checkBox_Subdirectory";
            this.checkBox_Subdirectory.Size = new System.Drawing.Size(131, 17);
            this.checkBox_Subdirectory.TabIndex = 5;
            this.checkBox_Subdirectory.Text = "Include Subdirectories";
            this.checkBox_Subdirectory.UseVisualStyleBackColor = true;
            this.checkBox_Subdirectory.CheckedChanged += new System.EventHandler(this.checkBox_Subdirectory_CheckedChanged);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = true;
            this.StatusLabel.Location = new System.Drawing.Point(175, 92);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(0, 13);
            this.StatusLabel.TabIndex = 4;
            // 
            // comboBox_PathIn
            // 
            this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn.FormattingEnabled = true;
            this.comboBox_PathIn.Location = new System.Drawing.Point(46, 26);
            this.comboBox_PathIn.MaxDropDownItems = 4;
            this.comboBox_PathIn.Name = "comboBox_PathIn";
            this.comboBox_PathIn.Size = new System.Drawing.Size(465, 21);
            this.comboBox_PathIn.TabIndex = 3;
            this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
            // 
            // label_PathIn
            // 
            this.label_PathIn.AutoSize = true;
            this.label_PathIn.Location = new System.Drawing.Point(8, 30);
            this.label_PathIn.Name = "label_PathIn";
            this.label_PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_PathIn.TabIndex = 0;
            this.label_PathIn.Text = "Path:";
            // 
            // button_PathIn
            // 
            this.button_PathIn.Location = new System.Drawing.Point(517, 25);
            this.button_PathIn.Name = "button_PathIn";
            this.button_PathIn.Size = new System.Drawing.Size(37, 22);
            this.button_PathIn.TabIndex = 2;
            this.button_PathIn.Text = "...";
            this.button_PathIn.UseVisualStyleBackColor = true;
            this.button_PathIn.Click += new System.EventHandler(this.button_ShpFileIn_Click_1);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            // 
            // checkBox_shp
            // 
            this.checkBox_shp.AutoSize = true;
            this.checkBox_shp.Checked = true;
            this.checkBox_shp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_shp.Location = new System.Drawing.Point(6, 19);
            this.checkBox_shp.Name = "checkBox_shp";
            this.checkBox_shp.Size = new System.Drawing.Size(183, 17);
            this.checkBox_shp.TabIndex = 8;
            this.checkBox_shp.Text = "Also create a GIS point shape file";
            this.checkBox_shp.UseVisualStyleBackColor = true;
            this.checkBox_shp.CheckedChanged += new System.EventHandler(this.checkBox_shp_CheckedChanged);
            // 
            // groupBox_Options
            // 
            this.groupBox_Options.Controls.Add(this.checkBox_shp);
            this.groupBox_Options.Location = new System.Drawing.Point(12, 113);
            this.groupBox_Options.Name = "groupBox_Options";
            this.groupBox_Options.Size = new System.Drawing.Size(371, 46);
            this.groupBox_Options.TabIndex = 52;
            this.groupBox_Options.TabStop = false;
            this.groupBox_Options.Text = "Other Options";
            // 
            // Form_Image_Locations_To_Kmz
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 191);
            this.Controls.Add(this.groupBox_Options);
            this.Controls.Add(this.groupBox_ShpIn);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.button_createKmzF);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 230);
            this.MinimumSize = new System.Drawing.Size(600, 230);
            this.Name = "Form_Image_Locations_To_Kmz";
            this.Text = "Create Kmz File from GPS Location in the header of the Images";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Image_Locations_To_Kmz_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_Image_Locations_To_Kmz_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_ShpIn.ResumeLayout(false);
            this.groupBox_ShpIn.PerformLayout();
            this.groupBox_Options.ResumeLayout(false);
            this.groupBox_Options.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button button_createKmzF;
        private System.Windows.Forms.GroupBox groupBox_ShpIn;
        private System.Windows.Forms.Label label_PathIn;
        private System.Windows.Forms.Button button_PathIn;
        private System.Windows.Forms.ComboBox comboBox_PathIn;
        private System.Windows.Forms.Label StatusLabel;
        private System.Windows.Forms.CheckBox checkBox_Subdirectory;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox checkBox_shp;
        private System.Windows.Forms.GroupBox groupBox_Options;
    }
}
