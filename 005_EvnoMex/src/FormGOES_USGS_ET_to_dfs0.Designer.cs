namespace EvnoMex
{
    partial class FormGOES_USGS_ET_to_dfs0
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGOES_USGS_ET_to_dfs0));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog_FileCsv = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_PathCsv = new System.Windows.Forms.Label();
            this.textBox_NameCsv = new System.Windows.Forms.TextBox();
            this.button_FileCsv = new System.Windows.Forms.Button();
            this.label_NameCsv = new System.Windows.Forms.Label();
            this.button_CreateDfs0 = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox_Csv = new System.Windows.Forms.GroupBox();
            this.comboBox_PathCsv = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.button_ModifySHE = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboBox_PathSHE = new System.Windows.Forms.ComboBox();
            this.label_FileSHE = new System.Windows.Forms.Label();
            this.label_PathSHE = new System.Windows.Forms.Label();
            this.button_FileSHE = new System.Windows.Forms.Button();
            this.textBox_NameSHE = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboBox_PathDfs0 = new System.Windows.Forms.ComboBox();
            this.label_NameDfs0 = new System.Windows.Forms.Label();
            this.label_PathDfs0 = new System.Windows.Forms.Label();
            this.button_FileDfs0 = new System.Windows.Forms.Button();
            this.textBox_NameDfs0 = new System.Windows.Forms.TextBox();
            this.openFileDialog_FileDfs0 = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_FileSHE = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_Csv.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(579, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // openFileDialog_FileCsv
            // 
            this.openFileDialog_FileCsv.DefaultExt = "*.csv";
            this.openFileDialog_FileCsv.FileName = "*.csv";
            this.openFileDialog_FileCsv.Filter = "CSV file|*.csv|Text file|*.txt|All files|*.*";
            this.openFileDialog_FileCsv.Title = "CSV file with GOES ET data from USGS";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 357);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(579, 22);
            this.statusStrip1.TabIndex = 11;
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
            // label_PathCsv
            // 
            this.label_PathCsv.AutoSize = true;
            this.label_PathCsv.Location = new System.Drawing.Point(9, 55);
            this.label_PathCsv.Name = "label_PathCsv";
            this.label_PathCsv.Size = new System.Drawing.Size(32, 13);
            this.label_PathCsv.TabIndex = 15;
            this.label_PathCsv.Text = "Path:";
            // 
            // textBox_NameCsv
            // 
            this.textBox_NameCsv.Location = new System.Drawing.Point(123, 19);
            this.textBox_NameCsv.Name = "textBox_NameCsv";
            this.textBox_NameCsv.ReadOnly = true;
            this.textBox_NameCsv.Size = new System.Drawing.Size(354, 20);
            this.textBox_NameCsv.TabIndex = 1;
            // 
            // button_FileCsv
            // 
            this.button_FileCsv.Location = new System.Drawing.Point(483, 17);
            this.button_FileCsv.Name = "button_FileCsv";
            this.button_FileCsv.Size = new System.Drawing.Size(37, 22);
            this.button_FileCsv.TabIndex = 2;
            this.button_FileCsv.Text = "...";
            this.button_FileCsv.UseVisualStyleBackColor = true;
            this.button_FileCsv.Click += new System.EventHandler(this.button_FileCsv_Click);
            // 
            // label_NameCsv
            // 
            this.label_NameCsv.AutoSize = true;
            this.label_NameCsv.Location = new System.Drawing.Point(9, 23);
            this.label_NameCsv.Name = "label_NameCsv";
            this.label_NameCsv.Size = new System.Drawing.Size(55, 13);
            this.label_NameCsv.TabIndex = 16;
            this.label_NameCsv.Text = "File name:";
            // 
            // button_CreateDfs0
            // 
            this.button_CreateDfs0.Enabled = false;
            this.button_CreateDfs0.Location = new System.Drawing.Point(359, 217);
            this.button_CreateDfs0.Name = "button_CreateDfs0";
            this.button_CreateDfs0.Size = new System.Drawing.Size(129, 46);
            this.button_CreateDfs0.TabIndex = 2;
            this.button_CreateDfs0.Text = "Create dfs0 files from csv data";
            this.button_CreateDfs0.UseVisualStyleBackColor = true;
            this.button_CreateDfs0.Click += new System.EventHandler(this.button_CreateDfs0_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(12, 30);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(557, 319);
            this.tabControl1.TabIndex = 31;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox_Csv);
            this.tabPage1.Controls.Add(this.button_CreateDfs0);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(549, 293);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Create dfs0";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox_Csv
            // 
            this.groupBox_Csv.Controls.Add(this.comboBox_PathCsv);
            this.groupBox_Csv.Controls.Add(this.textBox_NameCsv);
            this.groupBox_Csv.Controls.Add(this.label_PathCsv);
            this.groupBox_Csv.Controls.Add(this.label_NameCsv);
            this.groupBox_Csv.Controls.Add(this.button_FileCsv);
            this.groupBox_Csv.Location = new System.Drawing.Point(11, 6);
            this.groupBox_Csv.Name = "groupBox_Csv";
            this.groupBox_Csv.Size = new System.Drawing.Size(528, 87);
            this.groupBox_Csv.TabIndex = 1;
            this.groupBox_Csv.TabStop = false;
            this.groupBox_Csv.Text = "Time series csv file";
            // 
            // comboBox_PathCsv
            // 
            this.comboBox_PathCsv.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_PathCsv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathCsv.FormattingEnabled = true;
            this.comboBox_PathCsv.Location = new System.Drawing.Point(45, 50);
            this.comboBox_PathCsv.MaxDropDownItems = 10;
            this.comboBox_PathCsv.Name = "comboBox_PathCsv";
            this.comboBox_PathCsv.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBox_PathCsv.Size = new System.Drawing.Size(477, 21);
            this.comboBox_PathCsv.TabIndex = 3;
            this.comboBox_PathCsv.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathCsv_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.button_ModifySHE);
            this.tabPage2.Controls.Add(this.groupBox4);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(549, 293);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Modify SHE file";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // button_ModifySHE
            // 
            this.button_ModifySHE.Enabled = false;
            this.button_ModifySHE.Location = new System.Drawing.Point(359, 217);
            this.button_ModifySHE.Name = "button_ModifySHE";
            this.button_ModifySHE.Size = new System.Drawing.Size(171, 46);
            this.button_ModifySHE.TabIndex = 3;
            this.button_ModifySHE.Text = "Modify the SHE file based on <PixelID>.dfs0 files";
            this.button_ModifySHE.UseVisualStyleBackColor = true;
            this.button_ModifySHE.Click += new System.EventHandler(this.button_ModifySHE_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.comboBox_PathSHE);
            this.groupBox4.Controls.Add(this.label_FileSHE);
            this.groupBox4.Controls.Add(this.label_PathSHE);
            this.groupBox4.Controls.Add(this.button_FileSHE);
            this.groupBox4.Controls.Add(this.textBox_NameSHE);
            this.groupBox4.Location = new System.Drawing.Point(10, 103);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(528, 87);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "SHE file";
            // 
            // comboBox_PathSHE
            // 
            this.comboBox_PathSHE.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_PathSHE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathSHE.FormattingEnabled = true;
            this.comboBox_PathSHE.Location = new System.Drawing.Point(45, 50);
            this.comboBox_PathSHE.MaxDropDownItems = 10;
            this.comboBox_PathSHE.Name = "comboBox_PathSHE";
            this.comboBox_PathSHE.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBox_PathSHE.Size = new System.Drawing.Size(477, 21);
            this.comboBox_PathSHE.TabIndex = 3;
            this.comboBox_PathSHE.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathSHE_SelectedIndexChanged);
            // 
            // label_FileSHE
            // 
            this.label_FileSHE.AutoSize = true;
            this.label_FileSHE.Location = new System.Drawing.Point(9, 23);
            this.label_FileSHE.Name = "label_FileSHE";
            this.label_FileSHE.Size = new System.Drawing.Size(55, 13);
            this.label_FileSHE.TabIndex = 21;
            this.label_FileSHE.Text = "File name:";
            // 
            // label_PathSHE
            // 
            this.label_PathSHE.AutoSize = true;
            this.label_PathSHE.Location = new System.Drawing.Point(9, 55);
            this.label_PathSHE.Name = "label_PathSHE";
            this.label_PathSHE.Size = new System.Drawing.Size(32, 13);
            this.label_PathSHE.TabIndex = 20;
            this.label_PathSHE.Text = "Path:";
            // 
            // button_FileSHE
            // 
            this.button_FileSHE.Location = new System.Drawing.Point(483, 17);
            this.button_FileSHE.Name = "button_FileSHE";
            this.button_FileSHE.Size = new System.Drawing.Size(37, 22);
            this.button_FileSHE.TabIndex = 2;
            this.button_FileSHE.Text = "...";
            this.button_FileSHE.UseVisualStyleBackColor = true;
            this.button_FileSHE.Click += new System.EventHandler(this.button_FileSHE_Click);
            // 
            // textBox_NameSHE
            // 
            this.textBox_NameSHE.Location = new System.Drawing.Point(123, 19);
            this.textBox_NameSHE.Name = "textBox_NameSHE";
            this.textBox_NameSHE.ReadOnly = true;
            this.textBox_NameSHE.Size = new System.Drawing.Size(354, 20);
            this.textBox_NameSHE.TabIndex = 1;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBox_PathDfs0);
            this.groupBox3.Controls.Add(this.label_NameDfs0);
            this.groupBox3.Controls.Add(this.label_PathDfs0);
            this.groupBox3.Controls.Add(this.button_FileDfs0);
            this.groupBox3.Controls.Add(this.textBox_NameDfs0);
            this.groupBox3.Location = new System.Drawing.Point(11, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(528, 87);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Dfs0 files path";
            // 
            // comboBox_PathDfs0
            // 
            this.comboBox_PathDfs0.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_PathDfs0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathDfs0.FormattingEnabled = true;
            this.comboBox_PathDfs0.Location = new System.Drawing.Point(45, 50);
            this.comboBox_PathDfs0.MaxDropDownItems = 10;
            this.comboBox_PathDfs0.Name = "comboBox_PathDfs0";
            this.comboBox_PathDfs0.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBox_PathDfs0.Size = new System.Drawing.Size(477, 21);
            this.comboBox_PathDfs0.TabIndex = 3;
            this.comboBox_PathDfs0.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathDfs0_SelectedIndexChanged);
            // 
            // label_NameDfs0
            // 
            this.label_NameDfs0.AutoSize = true;
            this.label_NameDfs0.Location = new System.Drawing.Point(9, 23);
            this.label_NameDfs0.Name = "label_NameDfs0";
            this.label_NameDfs0.Size = new System.Drawing.Size(55, 13);
            this.label_NameDfs0.TabIndex = 21;
            this.label_NameDfs0.Text = "File name:";
            // 
            // label_PathDfs0
            // 
            this.label_PathDfs0.AutoSize = true;
            this.label_PathDfs0.Location = new System.Drawing.Point(9, 55);
            this.label_PathDfs0.Name = "label_PathDfs0";
            this.label_PathDfs0.Size = new System.Drawing.Size(32, 13);
            this.label_PathDfs0.TabIndex = 20;
            this.label_PathDfs0.Text = "Path:";
            // 
            // button_FileDfs0
            // 
            this.button_FileDfs0.Location = new System.Drawing.Point(483, 17);
            this.button_FileDfs0.Name = "button_FileDfs0";
            this.button_FileDfs0.Size = new System.Drawing.Size(37, 22);
            this.button_FileDfs0.TabIndex = 2;
            this.button_FileDfs0.Text = "...";
            this.button_FileDfs0.UseVisualStyleBackColor = true;
            this.button_FileDfs0.Click += new System.EventHandler(this.button_FileDfs0_Click);
            // 
            // textBox_NameDfs0
            // 
            this.textBox_NameDfs0.Location = new System.Drawing.Point(123, 19);
            this.textBox_NameDfs0.Name = "textBox_NameDfs0";
            this.textBox_NameDfs0.ReadOnly = true;
            this.textBox_NameDfs0.Size = new System.Drawing.Size(354, 20);
            this.textBox_NameDfs0.TabIndex = 1;
            // 
            // openFileDialog_FileDfs0
            // 
            this.openFileDialog_FileDfs0.DefaultExt = "*.dfs0";
            this.openFileDialog_FileDfs0.FileName = "*.dfs0";
            this.openFileDialog_FileDfs0.Filter = "dfs0 file|*.dfs0|All files|*.*";
            this.openFileDialog_FileDfs0.Title = "Time series dfs0 file";
            // 
            // openFileDialog_FileSHE
            // 
            this.openFileDialog_FileSHE.DefaultExt = "*.she";
            this.openFileDialog_FileSHE.FileName = "*.dfs0";
            this.openFileDialog_FileSHE.Filter = "SHE file|*.she|All files|*.*";
            this.openFileDialog_FileSHE.Title = "MIKESHE file";
            // 
            // FormGOES_USGS_ET_to_dfs0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 379);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(595, 418);
            this.MinimumSize = new System.Drawing.Size(595, 418);
            this.Name = "FormGOES_USGS_ET_to_dfs0";
            this.Text = "Conversion of GOES ET Data from USGS to dfs0 files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGOES_USGS_ET_to_dfs0_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGOES_USGS_ET_to_dfs0_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox_Csv.ResumeLayout(false);
            this.groupBox_Csv.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileCsv;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label label_PathCsv;
        private System.Windows.Forms.TextBox textBox_NameCsv;
        private System.Windows.Forms.Button button_FileCsv;
        private System.Windows.Forms.Label label_NameCsv;
        private System.Windows.Forms.Button button_CreateDfs0;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label_NameDfs0;
        private System.Windows.Forms.Button button_FileDfs0;
        private System.Windows.Forms.TextBox textBox_NameDfs0;
        private System.Windows.Forms.Label label_PathDfs0;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileDfs0;
        private System.Windows.Forms.GroupBox groupBox_Csv;
        private System.Windows.Forms.Button button_ModifySHE;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label_FileSHE;
        private System.Windows.Forms.Label label_PathSHE;
        private System.Windows.Forms.Button button_FileSHE;
        private System.Windows.Forms.TextBox textBox_NameSHE;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileSHE;
        private System.Windows.Forms.ComboBox comboBox_PathCsv;
        private System.Windows.Forms.ComboBox comboBox_PathSHE;
        private System.Windows.Forms.ComboBox comboBox_PathDfs0;
    }
}
