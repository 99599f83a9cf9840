namespace EvnoMex
{
    partial class FormSmooth_dfs2_files_2016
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSmooth_dfs2_files_2016));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_In = new System.Windows.Forms.GroupBox();
            this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
            this.label_PathIn = new System.Windows.Forms.Label();
            this.textBox_NameIn = new System.Windows.Forms.TextBox();
            this.button_FileIn = new System.Windows.Forms.Button();
            this.label_NameIn = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_FileIn = new System.Windows.Forms.OpenFileDialog();
            this.button_Write = new System.Windows.Forms.Button();
            this.textBox_Radius = new System.Windows.Forms.TextBox();
            this.groupBox_Options = new System.Windows.Forms.GroupBox();
            this.textBox_RadiusCenCell = new System.Windows.Forms.TextBox();
            this.label_RadiusCenCell = new System.Windows.Forms.Label();
            this.label_AvgSelect = new System.Windows.Forms.Label();
            this.comboBox_AvgSelect = new System.Windows.Forms.ComboBox();
            this.checkBox_InSel = new System.Windows.Forms.CheckBox();
            this.checkBoxNoData = new System.Windows.Forms.CheckBox();
            this.comboBox_CapLower = new System.Windows.Forms.ComboBox();
            this.textBox_CapLower = new System.Windows.Forms.TextBox();
            this.textBox_CapHigher = new System.Windows.Forms.TextBox();
            this.comboBox_CapHigher = new System.Windows.Forms.ComboBox();
            this.checkBox_CapLower = new System.Windows.Forms.CheckBox();
            this.checkBox_CapHigher = new System.Windows.Forms.CheckBox();
            this.label_Radius = new System.Windows.Forms.Label();
            this.groupBox_InSel = new System.Windows.Forms.GroupBox();
            this.comboBox_ItemsInSel = new System.Windows.Forms.ComboBox();
            this.label_ItemsInSel = new System.Windows.Forms.Label();
            this.comboBox_PathInSel = new System.Windows.Forms.ComboBox();
            this.label_PathInSel = new System.Windows.Forms.Label();
            this.textBox_NameInSel = new System.Windows.Forms.TextBox();
            this.button_FileInSel = new System.Windows.Forms.Button();
            this.label_NameInSel = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.groupBox_In.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox_Options.SuspendLayout();
            this.groupBox_InSel.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(581, 24);
            this.menuStrip1.TabIndex = 48;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.licenseToolStripMenuItem.Text = "About";
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // groupBox_In
            // 
            this.groupBox_In.Controls.Add(this.comboBox_PathIn);
            this.groupBox_In.Controls.Add(this.label_PathIn);
            this.groupBox_In.Controls.Add(this.textBox_NameIn);
            this.groupBox_In.Controls.Add(this.button_FileIn);
            this.groupBox_In.Controls.Add(this.label_NameIn);
            this.groupBox_In.Location = new System.Drawing.Point(11, 27);
            this.groupBox_In.Name = "groupBox_In";
            this.groupBox_In.Size = new System.Drawing.Size(564, 77);
            this.groupBox_In.TabIndex = 1;
            this.groupBox_In.TabStop = false;
            this.groupBox_In.Text = "Input dfs2 File";
            // 
            // comboBox_PathIn
            // 
            this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn.FormattingEnabled = true;
            this.comboBox_PathIn.Location = new System.Drawing.Point(46, 48);
            this.comboBox_PathIn.MaxDropDownItems = 1;
            this.comboBox_PathIn.Name = "comboBox_PathIn";
            this.comboBox_PathIn.Size = new System.Drawing.Size(502, 21);
            this.comboBox_PathIn.TabIndex = 3;
            this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
            // 
            // label_PathIn
            // 
            this.label_PathIn.AutoSize = true;
            this.label_PathIn.Location = new System.Drawing.Point(8, 51);
            this.label_PathIn.Name = "label_PathIn";
            this.label_PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_PathIn.TabIndex = 0;
            this.label_PathIn.Text = "Path:";
            // 
            // textBox_NameIn
            // 
            this.textBox_NameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_NameIn.Name = "textBox_NameIn";
            this.textBox_NameIn.ReadOnly = true;
            this.textBox_NameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_NameIn.TabIndex = 1;
            // 
            // button_FileIn
            // 
            this.button_FileIn.Location = new System.Drawing.Point(511, 19);
            this.button_FileIn.Name = "button_FileIn";
            this.button_FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_FileIn.TabIndex = 2;
            this.button_FileIn.Text = "...";
            this.button_FileIn.UseVisualStyleBackColor = true;
            this.button_FileIn.Click += new System.EventHandler(this.button_FileIn_Click);
            // 
            // label_NameIn
            // 
            this.label_NameIn.AutoSize = true;
            this.label_NameIn.Location = new System.Drawing.Point(8, 25);
            this.label_NameIn.Name = "label_NameIn";
            this.label_NameIn.Size = new System.Drawing.Size(57, 13);
            this.label_NameIn.TabIndex = 0;
            this.label_NameIn.Text = "File Name:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 411);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(581, 22);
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
            // openFileDialog_FileIn
            // 
            this.openFileDialog_FileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_FileIn.FileName = "*.dfs2";
            this.openFileDialog_FileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_FileIn.Title = "dfs2 file to process";
            // 
            // button_Write
            // 
            this.button_Write.Location = new System.Drawing.Point(484, 240);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(73, 42);
            this.button_Write.TabIndex = 3;
            this.button_Write.Text = "Smooth dfs2 file";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // textBox_Radius
            // 
            this.textBox_Radius.Location = new System.Drawing.Point(182, 17);
            this.textBox_Radius.Name = "textBox_Radius";
            this.textBox_Radius.Size = new System.Drawing.Size(73, 20);
            this.textBox_Radius.TabIndex = 1;
            this.textBox_Radius.Text = "1.0";
            this.textBox_Radius.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox_Options
            // 
            this.groupBox_Options.Controls.Add(this.textBox_RadiusCenCell);
            this.groupBox_Options.Controls.Add(this.label_RadiusCenCell);
            this.groupBox_Options.Controls.Add(this.label_AvgSelect);
            this.groupBox_Options.Controls.Add(this.comboBox_AvgSelect);
            this.groupBox_Options.Controls.Add(this.checkBox_InSel);
            this.groupBox_Options.Controls.Add(this.checkBoxNoData);
            this.groupBox_Options.Controls.Add(this.comboBox_CapLower);
            this.groupBox_Options.Controls.Add(this.textBox_CapLower);
            this.groupBox_Options.Controls.Add(this.textBox_CapHigher);
            this.groupBox_Options.Controls.Add(this.comboBox_CapHigher);
            this.groupBox_Options.Controls.Add(this.checkBox_CapLower);
            this.groupBox_Options.Controls.Add(this.checkBox_CapHigher);
            this.groupBox_Options.Controls.Add(this.label_Radius);
            this.groupBox_Options.Controls.Add(this.textBox_Radius);
            this.groupBox_Options.Location = new System.Drawing.Point(11, 110);
            this.groupBox_Options.Name = "groupBox_Options";
            this.groupBox_Options.Size = new System.Drawing.Size(449, 179);
            this.groupBox_Options.TabIndex = 2;
            this.groupBox_Options.TabStop = false;
            this.groupBox_Options.Text = "Options";
            // 
            // textBox_RadiusCenCell
            // 
            this.textBox_RadiusCenCell.Location = new System.Drawing.Point(389, 42);
            this.textBox_RadiusCenCell.Margin = new System.Windows.Forms.Padding(2);
            this.textBox_RadiusCenCell.Name = "textBox_RadiusCenCell";
            this.textBox_RadiusCenCell.Size = new System.Drawing.Size(60, 20);
            this.textBox_RadiusCenCell.TabIndex = 14;
            this.textBox_RadiusCenCell.Text = "0.25";
            this.textBox_RadiusCenCell.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_RadiusCenCell.Visible = false;
            // 
            // label_RadiusCenCell
            // 
            this.label_RadiusCenCell.AutoSize = true;
            this.label_RadiusCenCell.Location = new System.Drawing.Point(230, 44);
            this.label_RadiusCenCell.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_RadiusCenCell.Name = "label_RadiusCenCell";
            this.label_RadiusCenCell.Size = new System.Drawing.Size(155, 13);
            this.label_RadiusCenCell.TabIndex = 13;
            this.label_RadiusCenCell.Text = "Non-Zero radius for central cell:";
            // 
            // label_AvgSelect
            // 
            this.label_AvgSelect.AutoSize = true;
            this.label_AvgSelect.Location = new System.Drawing.Point(4, 41);
            this.label_AvgSelect.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label_AvgSelect.Name = "label_AvgSelect";
            this.label_AvgSelect.Size = new System.Drawing.Size(89, 13);
            this.label_AvgSelect.TabIndex = 12;
            this.label_AvgSelect.Text = "Type of Average:";
            // 
            // comboBox_AvgSelect
            // 
            this.comboBox_AvgSelect.AllowDrop = true;
            this.comboBox_AvgSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_AvgSelect.FormattingEnabled = true;
            this.comboBox_AvgSelect.Items.AddRange(new object[] {
            "unweighted",
            "weighted as 1/r",
            "weighted as 1/(r^2)"});
            this.comboBox_AvgSelect.Location = new System.Drawing.Point(99, 41);
            this.comboBox_AvgSelect.Margin = new System.Windows.Forms.Padding(2);
            this.comboBox_AvgSelect.Name = "comboBox_AvgSelect";
            this.comboBox_AvgSelect.Size = new System.Drawing.Size(120, 21);
            this.comboBox_AvgSelect.TabIndex = 11;
            this.comboBox_AvgSelect.SelectedIndexChanged += new System.EventHandler(this.comboBox_AvgSelect_SelectedIndexChanged);
            // 
            // checkBox_InSel
            // 
            this.checkBox_InSel.AutoSize = true;
            this.checkBox_InSel.Location = new System.Drawing.Point(6, 155);
            this.checkBox_InSel.Name = "checkBox_InSel";
            this.checkBox_InSel.Size = new System.Drawing.Size(335, 17);
            this.checkBox_InSel.TabIndex = 9;
            this.checkBox_InSel.Text = "Specify dfs2 file with selection to compute percentiles and median";
            this.checkBox_InSel.UseVisualStyleBackColor = true;
            this.checkBox_InSel.CheckedChanged += new System.EventHandler(this.checkBox_InSel_CheckedChanged);
            // 
            // checkBoxNoData
            // 
            this.checkBoxNoData.AutoSize = true;
            this.checkBoxNoData.Location = new System.Drawing.Point(6, 63);
            this.checkBoxNoData.Name = "checkBoxNoData";
            this.checkBoxNoData.Size = new System.Drawing.Size(203, 17);
            this.checkBoxNoData.TabIndex = 8;
            this.checkBoxNoData.Text = "Only modify cells with No Data values";
            this.checkBoxNoData.UseVisualStyleBackColor = true;
            this.checkBoxNoData.CheckedChanged += new System.EventHandler(this.checkBoxNoData_CheckedChanged);
            // 
            // comboBox_CapLower
            // 
            this.comboBox_CapLower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CapLower.FormattingEnabled = true;
            this.comboBox_CapLower.Items.AddRange(new object[] {
            "as value",
            "percentile",
            "times the median"});
            this.comboBox_CapLower.Location = new System.Drawing.Point(307, 128);
            this.comboBox_CapLower.Name = "comboBox_CapLower";
            this.comboBox_CapLower.Size = new System.Drawing.Size(124, 21);
            this.comboBox_CapLower.TabIndex = 7;
            this.comboBox_CapLower.SelectedIndexChanged += new System.EventHandler(this.comboBox_CapLower_SelectedIndexChanged);
            // 
            // textBox_CapLower
            // 
            this.textBox_CapLower.Location = new System.Drawing.Point(218, 128);
            this.textBox_CapLower.Name = "textBox_CapLower";
            this.textBox_CapLower.Size = new System.Drawing.Size(73, 20);
            this.textBox_CapLower.TabIndex = 6;
            this.textBox_CapLower.Text = "5";
            this.textBox_CapLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_CapHigher
            // 
            this.textBox_CapHigher.Location = new System.Drawing.Point(218, 93);
            this.textBox_CapHigher.Name = "textBox_CapHigher";
            this.textBox_CapHigher.Size = new System.Drawing.Size(73, 20);
            this.textBox_CapHigher.TabIndex = 3;
            this.textBox_CapHigher.Text = "95";
            this.textBox_CapHigher.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboBox_CapHigher
            // 
            this.comboBox_CapHigher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_CapHigher.FormattingEnabled = true;
            this.comboBox_CapHigher.Items.AddRange(new object[] {
            "as value ",
            "percentile",
            "times the median"});
            this.comboBox_CapHigher.Location = new System.Drawing.Point(307, 93);
            this.comboBox_CapHigher.Name = "comboBox_CapHigher";
            this.comboBox_CapHigher.Size = new System.Drawing.Size(124, 21);
            this.comboBox_CapHigher.TabIndex = 4;
            this.comboBox_CapHigher.SelectedIndexChanged += new System.EventHandler(this.comboBox_CapHigher_SelectedIndexChanged);
            // 
            // checkBox_CapLower
            // 
            this.checkBox_CapLower.AutoSize = true;
            this.checkBox_CapLower.Location = new System.Drawing.Point(6, 128);
            this.checkBox_CapLower.Name = "checkBox_CapLower";
            this.checkBox_CapLower.Size = new System.Drawing.Size(209, 17);
            this.checkBox_CapLower.TabIndex = 5;
            this.checkBox_CapLower.Text = "After smoothing, cap values lower than";
            this.checkBox_CapLower.UseVisualStyleBackColor = true;
            this.checkBox_CapLower.CheckedChanged += new System.EventHandler(this.checkBox_CapLower_CheckedChanged);
            // 
            // checkBox_CapHigher
            // 
            this.checkBox_CapHigher.AutoSize = true;
            this.checkBox_CapHigher.Location = new System.Drawing.Point(6, 95);
            this.checkBox_CapHigher.Name = "checkBox_CapHigher";
            this.checkBox_CapHigher.Size = new System.Drawing.Size(213, 17);
            this.checkBox_CapHigher.TabIndex = 2;
            this.checkBox_CapHigher.Text = "After smoothing, cap values higher than";
            this.checkBox_CapHigher.UseVisualStyleBackColor = true;
            this.checkBox_CapHigher.CheckedChanged += new System.EventHandler(this.checkBox_CapHigher_CheckedChanged);
            // 
            // label_Radius
            // 
            this.label_Radius.AutoSize = true;
            this.label_Radius.Location = new System.Drawing.Point(4, 20);
            this.label_Radius.Name = "label_Radius";
            this.label_Radius.Size = new System.Drawing.Size(171, 13);
            this.label_Radius.TabIndex = 1;
            this.label_Radius.Text = "Search radius in grid cell size units:";
            // 
            // groupBox_InSel
            // 
            this.groupBox_InSel.Controls.Add(this.comboBox_ItemsInSel);
            this.groupBox_InSel.Controls.Add(this.label_ItemsInSel);
            this.groupBox_InSel.Controls.Add(this.comboBox_PathInSel);
            this.groupBox_InSel.Controls.Add(this.label_PathInSel);
            this.groupBox_InSel.Controls.Add(this.textBox_NameInSel);
            this.groupBox_InSel.Controls.Add(this.button_FileInSel);
            this.groupBox_InSel.Controls.Add(this.label_NameInSel);
            this.groupBox_InSel.Location = new System.Drawing.Point(10, 295);
            this.groupBox_InSel.Name = "groupBox_InSel";
            this.groupBox_InSel.Size = new System.Drawing.Size(564, 106);
            this.groupBox_InSel.TabIndex = 52;
            this.groupBox_InSel.TabStop = false;
            this.groupBox_InSel.Text = "Input dfs2 File with Selection";
            // 
            // comboBox_ItemsInSel
            // 
            this.comboBox_ItemsInSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ItemsInSel.FormattingEnabled = true;
            this.comboBox_ItemsInSel.Location = new System.Drawing.Point(68, 75);
            this.comboBox_ItemsInSel.MaxDropDownItems = 10;
            this.comboBox_ItemsInSel.Name = "comboBox_ItemsInSel";
            this.comboBox_ItemsInSel.Size = new System.Drawing.Size(350, 21);
            this.comboBox_ItemsInSel.TabIndex = 55;
            // 
            // label_ItemsInSel
            // 
            this.label_ItemsInSel.AutoSize = true;
            this.label_ItemsInSel.Location = new System.Drawing.Point(8, 79);
            this.label_ItemsInSel.Name = "label_ItemsInSel";
            this.label_ItemsInSel.Size = new System.Drawing.Size(30, 13);
            this.label_ItemsInSel.TabIndex = 56;
            this.label_ItemsInSel.Text = "Item:";
            // 
            // comboBox_PathInSel
            // 
            this.comboBox_PathInSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathInSel.FormattingEnabled = true;
            this.comboBox_PathInSel.Location = new System.Drawing.Point(46, 51);
            this.comboBox_PathInSel.MaxDropDownItems = 1;
            this.comboBox_PathInSel.Name = "comboBox_PathInSel";
            this.comboBox_PathInSel.Size = new System.Drawing.Size(502, 21);
            this.comboBox_PathInSel.TabIndex = 3;
            this.comboBox_PathInSel.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathInSel_SelectedIndexChanged);
            // 
            // label_PathInSel
            // 
            this.label_PathInSel.AutoSize = true;
            this.label_PathInSel.Location = new System.Drawing.Point(8, 51);
            this.label_PathInSel.Name = "label_PathInSel";
            this.label_PathInSel.Size = new System.Drawing.Size(32, 13);
            this.label_PathInSel.TabIndex = 0;
            this.label_PathInSel.Text = "Path:";
            // 
            // textBox_NameInSel
            // 
            this.textBox_NameInSel.Location = new System.Drawing.Point(68, 25);
            this.textBox_NameInSel.Name = "textBox_NameInSel";
            this.textBox_NameInSel.ReadOnly = true;
            this.textBox_NameInSel.Size = new System.Drawing.Size(437, 20);
            this.textBox_NameInSel.TabIndex = 1;
            // 
            // button_FileInSel
            // 
            this.button_FileInSel.Location = new System.Drawing.Point(511, 19);
            this.button_FileInSel.Name = "button_FileInSel";
            this.button_FileInSel.Size = new System.Drawing.Size(37, 22);
            this.button_FileInSel.TabIndex = 2;
            this.button_FileInSel.Text = "...";
            this.button_FileInSel.UseVisualStyleBackColor = true;
            this.button_FileInSel.Click += new System.EventHandler(this.button_FileInSel_Click);
            // 
            // label_NameInSel
            // 
            this.label_NameInSel.AutoSize = true;
            this.label_NameInSel.Location = new System.Drawing.Point(8, 25);
            this.label_NameInSel.Name = "label_NameInSel";
            this.label_NameInSel.Size = new System.Drawing.Size(57, 13);
            this.label_NameInSel.TabIndex = 0;
            this.label_NameInSel.Text = "File Name:";
            // 
            // FormSmooth_dfs2_files
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(581, 433);
            this.Controls.Add(this.groupBox_InSel);
            this.Controls.Add(this.groupBox_Options);
            this.Controls.Add(this.button_Write);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox_In);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(597, 472);
            this.MinimumSize = new System.Drawing.Size(597, 472);
            this.Name = "FormSmooth_dfs2_files";
            this.Text = "Smooth dfs2 Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSmooth_dfs2_files_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSmooth_dfs2_files_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_In.ResumeLayout(false);
            this.groupBox_In.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_Options.ResumeLayout(false);
            this.groupBox_Options.PerformLayout();
            this.groupBox_InSel.ResumeLayout(false);
            this.groupBox_InSel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox_In;
        private System.Windows.Forms.Label label_PathIn;
        private System.Windows.Forms.TextBox textBox_NameIn;
        private System.Windows.Forms.Button button_FileIn;
        private System.Windows.Forms.Label label_NameIn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileIn;
        private System.Windows.Forms.Button button_Write;
        private System.Windows.Forms.ComboBox comboBox_PathIn;
        private System.Windows.Forms.TextBox textBox_Radius;
        private System.Windows.Forms.GroupBox groupBox_Options;
        private System.Windows.Forms.ComboBox comboBox_CapLower;
        private System.Windows.Forms.TextBox textBox_CapLower;
        private System.Windows.Forms.TextBox textBox_CapHigher;
        private System.Windows.Forms.ComboBox comboBox_CapHigher;
        private System.Windows.Forms.CheckBox checkBox_CapLower;
        private System.Windows.Forms.CheckBox checkBox_CapHigher;
        private System.Windows.Forms.Label label_Radius;
        private System.Windows.Forms.CheckBox checkBoxNoData;
        private System.Windows.Forms.CheckBox checkBox_InSel;
        private System.Windows.Forms.GroupBox groupBox_InSel;
        private System.Windows.Forms.ComboBox comboBox_PathInSel;
        private System.Windows.Forms.Label label_PathInSel;
        private System.Windows.Forms.TextBox textBox_NameInSel;
        private System.Windows.Forms.Button button_FileInSel;
        private System.Windows.Forms.Label label_NameInSel;
        private System.Windows.Forms.ComboBox comboBox_ItemsInSel;
        private System.Windows.Forms.Label label_ItemsInSel;
        private System.Windows.Forms.ComboBox comboBox_AvgSelect;
        private System.Windows.Forms.Label label_AvgSelect;
        private System.Windows.Forms.Label label_RadiusCenCell;
        private System.Windows.Forms.TextBox textBox_RadiusCenCell;
    }
}
