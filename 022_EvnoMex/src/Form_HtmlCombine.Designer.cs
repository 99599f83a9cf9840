namespace EvnoMex
{
    partial class Form_HtmlCombine
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_HtmlCombine));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_In1 = new System.Windows.Forms.GroupBox();
            this.comboBox_PathIn1 = new System.Windows.Forms.ComboBox();
            this.label_PathIn1 = new System.Windows.Forms.Label();
            this.textBox_NameIn1 = new System.Windows.Forms.TextBox();
            this.button_FileIn1 = new System.Windows.Forms.Button();
            this.label_NameIn1 = new System.Windows.Forms.Label();
            this.openFileDialog_FileIn = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip_Html = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar_Html = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel_Html = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox_In2 = new System.Windows.Forms.GroupBox();
            this.comboBox_PathIn2 = new System.Windows.Forms.ComboBox();
            this.label_PathIn2 = new System.Windows.Forms.Label();
            this.textBox_NameIn2 = new System.Windows.Forms.TextBox();
            this.button_FileIn2 = new System.Windows.Forms.Button();
            this.label_NameIn2 = new System.Windows.Forms.Label();
            this.button_Combine = new System.Windows.Forms.Button();
            this.checkBox_SupressBlankLinesAndRef = new System.Windows.Forms.CheckBox();
            this.checkBox_PageBreak = new System.Windows.Forms.CheckBox();
            this.checkBox_Height = new System.Windows.Forms.CheckBox();
            this.checkBox_NoGraphsPerFile = new System.Windows.Forms.CheckBox();
            this.numericUpDown_Height = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_PageBreak = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_NoGraphsPerFile = new System.Windows.Forms.NumericUpDown();
            this.groupBox_Matching = new System.Windows.Forms.GroupBox();
            this.label_nTotal2e = new System.Windows.Forms.Label();
            this.label_nTotal1e = new System.Windows.Forms.Label();
            this.textBox_nTotal2 = new System.Windows.Forms.TextBox();
            this.textBox_nTotalOut = new System.Windows.Forms.TextBox();
            this.textBox_nMatching = new System.Windows.Forms.TextBox();
            this.textBox_nTotal1 = new System.Windows.Forms.TextBox();
            this.label_nTotalOut = new System.Windows.Forms.Label();
            this.label_nMatching = new System.Windows.Forms.Label();
            this.label_nTotal2 = new System.Windows.Forms.Label();
            this.label_nTotal1 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.comboBox_setHtml2 = new System.Windows.Forms.ComboBox();
            this.label_setHtml2 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.HTML1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HTML2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.checkBox_Decouple = new System.Windows.Forms.CheckBox();
            this.checkBox_view = new System.Windows.Forms.CheckBox();
            this.checkBox_Period = new System.Windows.Forms.CheckBox();
            this.numericUpDown_DEyyyy = new System.Windows.Forms.NumericUpDown();
            this.button_PeriodFromHtml = new System.Windows.Forms.Button();
            this.numericUpDown_DSyyyy = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSmo = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEmo = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSdd = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEdd = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSmm = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DShh = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEmm = new System.Windows.Forms.NumericUpDown();
            this.label_DateStart = new System.Windows.Forms.Label();
            this.numericUpDown_DEhh = new System.Windows.Forms.NumericUpDown();
            this.label_DateEnd = new System.Windows.Forms.Label();
            this.label_year = new System.Windows.Forms.Label();
            this.label_day = new System.Windows.Forms.Label();
            this.label_month = new System.Windows.Forms.Label();
            this.label_hour = new System.Windows.Forms.Label();
            this.label_min = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.groupBox_In1.SuspendLayout();
            this.statusStrip_Html.SuspendLayout();
            this.groupBox_In2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PageBreak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NoGraphsPerFile)).BeginInit();
            this.groupBox_Matching.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEyyyy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSyyyy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DShh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEhh)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(646, 24);
            this.menuStrip1.TabIndex = 50;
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
            // groupBox_In1
            // 
            this.groupBox_In1.Controls.Add(this.comboBox_PathIn1);
            this.groupBox_In1.Controls.Add(this.label_PathIn1);
            this.groupBox_In1.Controls.Add(this.textBox_NameIn1);
            this.groupBox_In1.Controls.Add(this.button_FileIn1);
            this.groupBox_In1.Controls.Add(this.label_NameIn1);
            this.groupBox_In1.Location = new System.Drawing.Point(3, 6);
            this.groupBox_In1.Name = "groupBox_In1";
            this.groupBox_In1.Size = new System.Drawing.Size(603, 78);
            this.groupBox_In1.TabIndex = 1;
            this.groupBox_In1.TabStop = false;
            this.groupBox_In1.Text = "HTML Files Set 1";
            // 
            // comboBox_PathIn1
            // 
            this.comboBox_PathIn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn1.FormattingEnabled = true;
            this.comboBox_PathIn1.Location = new System.Drawing.Point(68, 47);
            this.comboBox_PathIn1.MaxDropDownItems = 1;
            this.comboBox_PathIn1.Name = "comboBox_PathIn1";
            this.comboBox_PathIn1.Size = new System.Drawing.Size(523, 21);
            this.comboBox_PathIn1.TabIndex = 13;
            this.comboBox_PathIn1.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn1_SelectedIndexChanged);
            // 
            // label_PathIn1
            // 
            this.label_PathIn1.AutoSize = true;
            this.label_PathIn1.Location = new System.Drawing.Point(8, 52);
            this.label_PathIn1.Name = "label_PathIn1";
            this.label_PathIn1.Size = new System.Drawing.Size(32, 13);
            this.label_PathIn1.TabIndex = 0;
            this.label_PathIn1.Text = "Path:";
            // 
            // textBox_NameIn1
            // 
            this.textBox_NameIn1.Location = new System.Drawing.Point(68, 21);
            this.textBox_NameIn1.Name = "textBox_NameIn1";
            this.textBox_NameIn1.ReadOnly = true;
            this.textBox_NameIn1.Size = new System.Drawing.Size(479, 20);
            this.textBox_NameIn1.TabIndex = 11;
            // 
            // button_FileIn1
            // 
            this.button_FileIn1.Location = new System.Drawing.Point(553, 20);
            this.button_FileIn1.Name = "button_FileIn1";
            this.button_FileIn1.Size = new System.Drawing.Size(37, 22);
            this.button_FileIn1.TabIndex = 12;
            this.button_FileIn1.Text = "...";
            this.button_FileIn1.UseVisualStyleBackColor = true;
            this.button_FileIn1.Click += new System.EventHandler(this.button_FileIn1_Click);
            // 
            // label_NameIn1
            // 
            this.label_NameIn1.AutoSize = true;
            this.label_NameIn1.Location = new System.Drawing.Point(8, 25);
            this.label_NameIn1.Name = "label_NameIn1";
            this.label_NameIn1.Size = new System.Drawing.Size(57, 13);
            this.label_NameIn1.TabIndex = 0;
            this.label_NameIn1.Text = "File Name:";
            // 
            // openFileDialog_FileIn
            // 
            this.openFileDialog_FileIn.DefaultExt = "*.html";
            this.openFileDialog_FileIn.FileName = "*.html";
            this.openFileDialog_FileIn.Filter = "html files|*.html|All files|*.*";
            this.openFileDialog_FileIn.Title = "HTML file to view";
            // 
            // statusStrip_Html
            // 
            this.statusStrip_Html.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar_Html,
            this.toolStripStatusLabel_Html});
            this.statusStrip_Html.Location = new System.Drawing.Point(0, 353);
            this.statusStrip_Html.Name = "statusStrip_Html";
            this.statusStrip_Html.Size = new System.Drawing.Size(646, 22);
            this.statusStrip_Html.TabIndex = 53;
            this.statusStrip_Html.Text = "statusStrip1";
            // 
            // toolStripProgressBar_Html
            // 
            this.toolStripProgressBar_Html.Name = "toolStripProgressBar_Html";
            this.toolStripProgressBar_Html.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel_Html
            // 
            this.toolStripStatusLabel_Html.Name = "toolStripStatusLabel_Html";
            this.toolStripStatusLabel_Html.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel_Html.Text = "...";
            // 
            // groupBox_In2
            // 
            this.groupBox_In2.Controls.Add(this.comboBox_PathIn2);
            this.groupBox_In2.Controls.Add(this.label_PathIn2);
            this.groupBox_In2.Controls.Add(this.textBox_NameIn2);
            this.groupBox_In2.Controls.Add(this.button_FileIn2);
            this.groupBox_In2.Controls.Add(this.label_NameIn2);
            this.groupBox_In2.Location = new System.Drawing.Point(3, 90);
            this.groupBox_In2.Name = "groupBox_In2";
            this.groupBox_In2.Size = new System.Drawing.Size(603, 78);
            this.groupBox_In2.TabIndex = 2;
            this.groupBox_In2.TabStop = false;
            this.groupBox_In2.Text = "HTML Files Set 2";
            // 
            // comboBox_PathIn2
            // 
            this.comboBox_PathIn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn2.FormattingEnabled = true;
            this.comboBox_PathIn2.Location = new System.Drawing.Point(68, 47);
            this.comboBox_PathIn2.MaxDropDownItems = 1;
            this.comboBox_PathIn2.Name = "comboBox_PathIn2";
            this.comboBox_PathIn2.Size = new System.Drawing.Size(523, 21);
            this.comboBox_PathIn2.TabIndex = 23;
            this.comboBox_PathIn2.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn2_SelectedIndexChanged);
            // 
            // label_PathIn2
            // 
            this.label_PathIn2.AutoSize = true;
            this.label_PathIn2.Location = new System.Drawing.Point(8, 52);
            this.label_PathIn2.Name = "label_PathIn2";
            this.label_PathIn2.Size = new System.Drawing.Size(32, 13);
            this.label_PathIn2.TabIndex = 0;
            this.label_PathIn2.Text = "Path:";
            // 
            // textBox_NameIn2
            // 
            this.textBox_NameIn2.Location = new System.Drawing.Point(68, 21);
            this.textBox_NameIn2.Name = "textBox_NameIn2";
            this.textBox_NameIn2.ReadOnly = true;
            this.textBox_NameIn2.Size = new System.Drawing.Size(479, 20);
            this.textBox_NameIn2.TabIndex = 21;
            // 
            // button_FileIn2
            // 
            this.button_FileIn2.Location = new System.Drawing.Point(553, 20);
            this.button_FileIn2.Name = "button_FileIn2";
            this.button_FileIn2.Size = new System.Drawing.Size(37, 22);
            this.button_FileIn2.TabIndex = 22;
            this.button_FileIn2.Text = "...";
            this.button_FileIn2.UseVisualStyleBackColor = true;
            this.button_FileIn2.Click += new System.EventHandler(this.button_FileIn2_Click);
            // 
            // label_NameIn2
            // 
            this.label_NameIn2.AutoSize = true;
            this.label_NameIn2.Location = new System.Drawing.Point(8, 25);
            this.label_NameIn2.Name = "label_NameIn2";
            this.label_NameIn2.Size = new System.Drawing.Size(57, 13);
            this.label_NameIn2.TabIndex = 0;
            this.label_NameIn2.Text = "File Name:";
            // 
            // button_Combine
            // 
            this.button_Combine.Location = new System.Drawing.Point(516, 224);
            this.button_Combine.Name = "button_Combine";
            this.button_Combine.Size = new System.Drawing.Size(74, 53);
            this.button_Combine.TabIndex = 50;
            this.button_Combine.Text = "Combine Html Files";
            this.button_Combine.UseVisualStyleBackColor = true;
            this.button_Combine.Click += new System.EventHandler(this.button_Combine_Click);
            // 
            // checkBox_SupressBlankLinesAndRef
            // 
            this.checkBox_SupressBlankLinesAndRef.AutoSize = true;
            this.checkBox_SupressBlankLinesAndRef.Location = new System.Drawing.Point(17, 230);
            this.checkBox_SupressBlankLinesAndRef.Name = "checkBox_SupressBlankLinesAndRef";
            this.checkBox_SupressBlankLinesAndRef.Size = new System.Drawing.Size(320, 17);
            this.checkBox_SupressBlankLinesAndRef.TabIndex = 39;
            this.checkBox_SupressBlankLinesAndRef.Text = "Remove empty lines and reference at the bottom of the graphs";
            this.checkBox_SupressBlankLinesAndRef.UseVisualStyleBackColor = true;
            // 
            // checkBox_PageBreak
            // 
            this.checkBox_PageBreak.AutoSize = true;
            this.checkBox_PageBreak.Location = new System.Drawing.Point(17, 140);
            this.checkBox_PageBreak.Name = "checkBox_PageBreak";
            this.checkBox_PageBreak.Size = new System.Drawing.Size(304, 17);
            this.checkBox_PageBreak.TabIndex = 34;
            this.checkBox_PageBreak.Text = "Insert page breaks for printing. Number of graphs per page:";
            this.checkBox_PageBreak.UseVisualStyleBackColor = true;
            this.checkBox_PageBreak.CheckedChanged += new System.EventHandler(this.checkBox_PageBreak_CheckedChanged);
            // 
            // checkBox_Height
            // 
            this.checkBox_Height.AutoSize = true;
            this.checkBox_Height.Location = new System.Drawing.Point(17, 170);
            this.checkBox_Height.Name = "checkBox_Height";
            this.checkBox_Height.Size = new System.Drawing.Size(144, 17);
            this.checkBox_Height.TabIndex = 36;
            this.checkBox_Height.Text = "Set uniform graph height:";
            this.checkBox_Height.UseVisualStyleBackColor = true;
            this.checkBox_Height.CheckedChanged += new System.EventHandler(this.checkBox_Height_CheckedChanged);
            // 
            // checkBox_NoGraphsPerFile
            // 
            this.checkBox_NoGraphsPerFile.AutoSize = true;
            this.checkBox_NoGraphsPerFile.Location = new System.Drawing.Point(17, 110);
            this.checkBox_NoGraphsPerFile.Name = "checkBox_NoGraphsPerFile";
            this.checkBox_NoGraphsPerFile.Size = new System.Drawing.Size(287, 17);
            this.checkBox_NoGraphsPerFile.TabIndex = 31;
            this.checkBox_NoGraphsPerFile.Text = "Reassign graphs to files. Number of graphs per html file:";
            this.checkBox_NoGraphsPerFile.UseVisualStyleBackColor = true;
            this.checkBox_NoGraphsPerFile.CheckedChanged += new System.EventHandler(this.checkBox_NoGraphsPerFile_CheckedChanged);
            // 
            // numericUpDown_Height
            // 
            this.numericUpDown_Height.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown_Height.Location = new System.Drawing.Point(165, 169);
            this.numericUpDown_Height.Maximum = new decimal(new int[] {
            800,
            0,
            0,
            0});
            this.numericUpDown_Height.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numericUpDown_Height.Name = "numericUpDown_Height";
            this.numericUpDown_Height.Size = new System.Drawing.Size(42, 20);
            this.numericUpDown_Height.TabIndex = 37;
            this.numericUpDown_Height.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Height.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            // 
            // numericUpDown_PageBreak
            // 
            this.numericUpDown_PageBreak.Location = new System.Drawing.Point(325, 139);
            this.numericUpDown_PageBreak.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_PageBreak.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_PageBreak.Name = "numericUpDown_PageBreak";
            this.numericUpDown_PageBreak.Size = new System.Drawing.Size(39, 20);
            this.numericUpDown_PageBreak.TabIndex = 35;
            this.numericUpDown_PageBreak.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_PageBreak.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown_NoGraphsPerFile
            // 
            this.numericUpDown_NoGraphsPerFile.Location = new System.Drawing.Point(306, 109);
            this.numericUpDown_NoGraphsPerFile.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numericUpDown_NoGraphsPerFile.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_NoGraphsPerFile.Name = "numericUpDown_NoGraphsPerFile";
            this.numericUpDown_NoGraphsPerFile.Size = new System.Drawing.Size(39, 20);
            this.numericUpDown_NoGraphsPerFile.TabIndex = 32;
            this.numericUpDown_NoGraphsPerFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_NoGraphsPerFile.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // groupBox_Matching
            // 
            this.groupBox_Matching.Controls.Add(this.label_nTotal2e);
            this.groupBox_Matching.Controls.Add(this.label_nTotal1e);
            this.groupBox_Matching.Controls.Add(this.textBox_nTotal2);
            this.groupBox_Matching.Controls.Add(this.textBox_nTotalOut);
            this.groupBox_Matching.Controls.Add(this.textBox_nMatching);
            this.groupBox_Matching.Controls.Add(this.textBox_nTotal1);
            this.groupBox_Matching.Controls.Add(this.label_nTotalOut);
            this.groupBox_Matching.Controls.Add(this.label_nMatching);
            this.groupBox_Matching.Controls.Add(this.label_nTotal2);
            this.groupBox_Matching.Controls.Add(this.label_nTotal1);
            this.groupBox_Matching.Location = new System.Drawing.Point(3, 174);
            this.groupBox_Matching.Name = "groupBox_Matching";
            this.groupBox_Matching.Size = new System.Drawing.Size(392, 120);
            this.groupBox_Matching.TabIndex = 3;
            this.groupBox_Matching.TabStop = false;
            this.groupBox_Matching.Text = "Total and Matching Number of Graphs";
            // 
            // label_nTotal2e
            // 
            this.label_nTotal2e.AutoSize = true;
            this.label_nTotal2e.Location = new System.Drawing.Point(244, 47);
            this.label_nTotal2e.Name = "label_nTotal2e";
            this.label_nTotal2e.Size = new System.Drawing.Size(112, 13);
            this.label_nTotal2e.TabIndex = 36;
            this.label_nTotal2e.Text = "no errors from reading.";
            // 
            // label_nTotal1e
            // 
            this.label_nTotal1e.AutoSize = true;
            this.label_nTotal1e.Location = new System.Drawing.Point(244, 24);
            this.label_nTotal1e.Name = "label_nTotal1e";
            this.label_nTotal1e.Size = new System.Drawing.Size(112, 13);
            this.label_nTotal1e.TabIndex = 35;
            this.label_nTotal1e.Text = "no errors from reading.";
            // 
            // textBox_nTotal2
            // 
            this.textBox_nTotal2.Location = new System.Drawing.Point(191, 43);
            this.textBox_nTotal2.Name = "textBox_nTotal2";
            this.textBox_nTotal2.ReadOnly = true;
            this.textBox_nTotal2.Size = new System.Drawing.Size(50, 20);
            this.textBox_nTotal2.TabIndex = 32;
            this.textBox_nTotal2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_nTotalOut
            // 
            this.textBox_nTotalOut.Location = new System.Drawing.Point(191, 89);
            this.textBox_nTotalOut.Name = "textBox_nTotalOut";
            this.textBox_nTotalOut.ReadOnly = true;
            this.textBox_nTotalOut.Size = new System.Drawing.Size(50, 20);
            this.textBox_nTotalOut.TabIndex = 34;
            this.textBox_nTotalOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_nMatching
            // 
            this.textBox_nMatching.Location = new System.Drawing.Point(191, 66);
            this.textBox_nMatching.Name = "textBox_nMatching";
            this.textBox_nMatching.ReadOnly = true;
            this.textBox_nMatching.Size = new System.Drawing.Size(50, 20);
            this.textBox_nMatching.TabIndex = 33;
            this.textBox_nMatching.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBox_nTotal1
            // 
            this.textBox_nTotal1.Location = new System.Drawing.Point(191, 20);
            this.textBox_nTotal1.Name = "textBox_nTotal1";
            this.textBox_nTotal1.ReadOnly = true;
            this.textBox_nTotal1.Size = new System.Drawing.Size(50, 20);
            this.textBox_nTotal1.TabIndex = 31;
            this.textBox_nTotal1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_nTotalOut
            // 
            this.label_nTotalOut.AutoSize = true;
            this.label_nTotalOut.Location = new System.Drawing.Point(8, 92);
            this.label_nTotalOut.Name = "label_nTotalOut";
            this.label_nTotalOut.Size = new System.Drawing.Size(180, 13);
            this.label_nTotalOut.TabIndex = 13;
            this.label_nTotalOut.Text = "Total number of graphs in output set:";
            // 
            // label_nMatching
            // 
            this.label_nMatching.AutoSize = true;
            this.label_nMatching.Location = new System.Drawing.Point(8, 69);
            this.label_nMatching.Name = "label_nMatching";
            this.label_nMatching.Size = new System.Drawing.Size(140, 13);
            this.label_nMatching.TabIndex = 14;
            this.label_nMatching.Text = "Number of matching graphs:";
            // 
            // label_nTotal2
            // 
            this.label_nTotal2.AutoSize = true;
            this.label_nTotal2.Location = new System.Drawing.Point(8, 46);
            this.label_nTotal2.Name = "label_nTotal2";
            this.label_nTotal2.Size = new System.Drawing.Size(158, 13);
            this.label_nTotal2.TabIndex = 17;
            this.label_nTotal2.Text = "Total number of graphs in Set 2:";
            // 
            // label_nTotal1
            // 
            this.label_nTotal1.AutoSize = true;
            this.label_nTotal1.Location = new System.Drawing.Point(8, 23);
            this.label_nTotal1.Name = "label_nTotal1";
            this.label_nTotal1.Size = new System.Drawing.Size(158, 13);
            this.label_nTotal1.TabIndex = 18;
            this.label_nTotal1.Text = "Total number of graphs in Set 1:";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(622, 323);
            this.tabControl1.TabIndex = 58;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox_In1);
            this.tabPage1.Controls.Add(this.groupBox_Matching);
            this.tabPage1.Controls.Add(this.groupBox_In2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(614, 297);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Set of HTML Files";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.comboBox_setHtml2);
            this.tabPage2.Controls.Add(this.label_setHtml2);
            this.tabPage2.Controls.Add(this.dataGridView1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(614, 297);
            this.tabPage2.TabIndex = 2;
            this.tabPage2.Text = "Cross Walk ";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // comboBox_setHtml2
            // 
            this.comboBox_setHtml2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_setHtml2.FormattingEnabled = true;
            this.comboBox_setHtml2.Location = new System.Drawing.Point(310, 273);
            this.comboBox_setHtml2.Name = "comboBox_setHtml2";
            this.comboBox_setHtml2.Size = new System.Drawing.Size(301, 21);
            this.comboBox_setHtml2.TabIndex = 2;
            this.comboBox_setHtml2.SelectedIndexChanged += new System.EventHandler(this.comboBox_setHtml2_SelectedIndexChanged);
            // 
            // label_setHtml2
            // 
            this.label_setHtml2.AutoSize = true;
            this.label_setHtml2.Location = new System.Drawing.Point(227, 276);
            this.label_setHtml2.Name = "label_setHtml2";
            this.label_setHtml2.Size = new System.Drawing.Size(77, 13);
            this.label_setHtml2.TabIndex = 1;
            this.label_setHtml2.Text = "Set HTML 2 to";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.HTML1,
            this.HTML2});
            this.dataGridView1.Location = new System.Drawing.Point(3, 3);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.Size = new System.Drawing.Size(608, 264);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // HTML1
            // 
            this.HTML1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.HTML1.HeaderText = "HTML 1";
            this.HTML1.Name = "HTML1";
            this.HTML1.ReadOnly = true;
            this.HTML1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.HTML1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HTML1.Width = 275;
            // 
            // HTML2
            // 
            this.HTML2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.HTML2.HeaderText = "HTML 2";
            this.HTML2.Name = "HTML2";
            this.HTML2.ReadOnly = true;
            this.HTML2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.HTML2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.HTML2.Width = 275;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.checkBox_Decouple);
            this.tabPage3.Controls.Add(this.checkBox_view);
            this.tabPage3.Controls.Add(this.checkBox_Period);
            this.tabPage3.Controls.Add(this.numericUpDown_DEyyyy);
            this.tabPage3.Controls.Add(this.checkBox_SupressBlankLinesAndRef);
            this.tabPage3.Controls.Add(this.button_PeriodFromHtml);
            this.tabPage3.Controls.Add(this.numericUpDown_DSyyyy);
            this.tabPage3.Controls.Add(this.checkBox_PageBreak);
            this.tabPage3.Controls.Add(this.numericUpDown_DSmo);
            this.tabPage3.Controls.Add(this.checkBox_Height);
            this.tabPage3.Controls.Add(this.numericUpDown_DEmo);
            this.tabPage3.Controls.Add(this.button_Combine);
            this.tabPage3.Controls.Add(this.numericUpDown_DSdd);
            this.tabPage3.Controls.Add(this.checkBox_NoGraphsPerFile);
            this.tabPage3.Controls.Add(this.numericUpDown_DEdd);
            this.tabPage3.Controls.Add(this.numericUpDown_Height);
            this.tabPage3.Controls.Add(this.numericUpDown_DSmm);
            this.tabPage3.Controls.Add(this.numericUpDown_NoGraphsPerFile);
            this.tabPage3.Controls.Add(this.numericUpDown_DShh);
            this.tabPage3.Controls.Add(this.numericUpDown_PageBreak);
            this.tabPage3.Controls.Add(this.numericUpDown_DEmm);
            this.tabPage3.Controls.Add(this.label_DateStart);
            this.tabPage3.Controls.Add(this.numericUpDown_DEhh);
            this.tabPage3.Controls.Add(this.label_DateEnd);
            this.tabPage3.Controls.Add(this.label_year);
            this.tabPage3.Controls.Add(this.label_day);
            this.tabPage3.Controls.Add(this.label_month);
            this.tabPage3.Controls.Add(this.label_hour);
            this.tabPage3.Controls.Add(this.label_min);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(614, 297);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Options";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // checkBox_Decouple
            // 
            this.checkBox_Decouple.AutoSize = true;
            this.checkBox_Decouple.Location = new System.Drawing.Point(17, 200);
            this.checkBox_Decouple.Name = "checkBox_Decouple";
            this.checkBox_Decouple.Size = new System.Drawing.Size(435, 17);
            this.checkBox_Decouple.TabIndex = 38;
            this.checkBox_Decouple.Text = "Decouple observation and simulation time series, and so, remove statistics from graphs ";
            this.checkBox_Decouple.UseVisualStyleBackColor = true;
            // 
            // checkBox_view
            // 
            this.checkBox_view.AutoSize = true;
            this.checkBox_view.Location = new System.Drawing.Point(17, 260);
            this.checkBox_view.Name = "checkBox_view";
            this.checkBox_view.Size = new System.Drawing.Size(166, 17);
            this.checkBox_view.TabIndex = 40;
            this.checkBox_view.Text = "View/print combined html files";
            this.checkBox_view.UseVisualStyleBackColor = true;
            // 
            // checkBox_Period
            // 
            this.checkBox_Period.AutoSize = true;
            this.checkBox_Period.Location = new System.Drawing.Point(17, 13);
            this.checkBox_Period.Name = "checkBox_Period";
            this.checkBox_Period.Size = new System.Drawing.Size(253, 17);
            this.checkBox_Period.TabIndex = 1;
            this.checkBox_Period.Text = "Specify Plot Period for Output Set of HTML Files";
            this.checkBox_Period.UseVisualStyleBackColor = true;
            this.checkBox_Period.CheckedChanged += new System.EventHandler(this.checkBox_Period_CheckedChanged);
            // 
            // numericUpDown_DEyyyy
            // 
            this.numericUpDown_DEyyyy.Location = new System.Drawing.Point(94, 77);
            this.numericUpDown_DEyyyy.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown_DEyyyy.Name = "numericUpDown_DEyyyy";
            this.numericUpDown_DEyyyy.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_DEyyyy.TabIndex = 17;
            this.numericUpDown_DEyyyy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEyyyy.Value = new decimal(new int[] {
            2010,
            0,
            0,
            0});
            this.numericUpDown_DEyyyy.ValueChanged += new System.EventHandler(this.numericUpDown_DEyyyy_ValueChanged);
            // 
            // button_PeriodFromHtml
            // 
            this.button_PeriodFromHtml.Enabled = false;
            this.button_PeriodFromHtml.Location = new System.Drawing.Point(357, 44);
            this.button_PeriodFromHtml.Name = "button_PeriodFromHtml";
            this.button_PeriodFromHtml.Size = new System.Drawing.Size(74, 53);
            this.button_PeriodFromHtml.TabIndex = 25;
            this.button_PeriodFromHtml.Text = "Set from Html files";
            this.button_PeriodFromHtml.UseVisualStyleBackColor = true;
            this.button_PeriodFromHtml.Click += new System.EventHandler(this.button_PeriodFromHtml_Click);
            // 
            // numericUpDown_DSyyyy
            // 
            this.numericUpDown_DSyyyy.Location = new System.Drawing.Point(94, 50);
            this.numericUpDown_DSyyyy.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown_DSyyyy.Name = "numericUpDown_DSyyyy";
            this.numericUpDown_DSyyyy.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_DSyyyy.TabIndex = 11;
            this.numericUpDown_DSyyyy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DSyyyy.Value = new decimal(new int[] {
            2010,
            0,
            0,
            0});
            this.numericUpDown_DSyyyy.ValueChanged += new System.EventHandler(this.numericUpDown_DSyyyy_ValueChanged);
            // 
            // numericUpDown_DSmo
            // 
            this.numericUpDown_DSmo.Location = new System.Drawing.Point(150, 50);
            this.numericUpDown_DSmo.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericUpDown_DSmo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DSmo.Name = "numericUpDown_DSmo";
            this.numericUpDown_DSmo.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DSmo.TabIndex = 12;
            this.numericUpDown_DSmo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DSmo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DSmo.ValueChanged += new System.EventHandler(this.numericUpDown_DSmo_ValueChanged);
            // 
            // numericUpDown_DEmo
            // 
            this.numericUpDown_DEmo.Location = new System.Drawing.Point(150, 77);
            this.numericUpDown_DEmo.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericUpDown_DEmo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DEmo.Name = "numericUpDown_DEmo";
            this.numericUpDown_DEmo.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DEmo.TabIndex = 18;
            this.numericUpDown_DEmo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEmo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DEmo.ValueChanged += new System.EventHandler(this.numericUpDown_DEmo_ValueChanged);
            // 
            // numericUpDown_DSdd
            // 
            this.numericUpDown_DSdd.Location = new System.Drawing.Point(196, 50);
            this.numericUpDown_DSdd.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.numericUpDown_DSdd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DSdd.Name = "numericUpDown_DSdd";
            this.numericUpDown_DSdd.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DSdd.TabIndex = 13;
            this.numericUpDown_DSdd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DSdd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DSdd.ValueChanged += new System.EventHandler(this.numericUpDown_DSdd_ValueChanged);
            // 
            // numericUpDown_DEdd
            // 
            this.numericUpDown_DEdd.Location = new System.Drawing.Point(196, 77);
            this.numericUpDown_DEdd.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.numericUpDown_DEdd.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DEdd.Name = "numericUpDown_DEdd";
            this.numericUpDown_DEdd.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DEdd.TabIndex = 19;
            this.numericUpDown_DEdd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEdd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DEdd.ValueChanged += new System.EventHandler(this.numericUpDown_DEdd_ValueChanged);
            // 
            // numericUpDown_DSmm
            // 
            this.numericUpDown_DSmm.Location = new System.Drawing.Point(303, 50);
            this.numericUpDown_DSmm.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_DSmm.Name = "numericUpDown_DSmm";
            this.numericUpDown_DSmm.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DSmm.TabIndex = 15;
            this.numericUpDown_DSmm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DSmm.ValueChanged += new System.EventHandler(this.numericUpDown_DSmm_ValueChanged);
            // 
            // numericUpDown_DShh
            // 
            this.numericUpDown_DShh.Location = new System.Drawing.Point(257, 50);
            this.numericUpDown_DShh.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDown_DShh.Name = "numericUpDown_DShh";
            this.numericUpDown_DShh.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DShh.TabIndex = 14;
            this.numericUpDown_DShh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DShh.ValueChanged += new System.EventHandler(this.numericUpDown_DShh_ValueChanged);
            // 
            // numericUpDown_DEmm
            // 
            this.numericUpDown_DEmm.Location = new System.Drawing.Point(303, 77);
            this.numericUpDown_DEmm.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_DEmm.Name = "numericUpDown_DEmm";
            this.numericUpDown_DEmm.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DEmm.TabIndex = 21;
            this.numericUpDown_DEmm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEmm.ValueChanged += new System.EventHandler(this.numericUpDown_DEmm_ValueChanged);
            // 
            // label_DateStart
            // 
            this.label_DateStart.AutoSize = true;
            this.label_DateStart.Location = new System.Drawing.Point(34, 54);
            this.label_DateStart.Name = "label_DateStart";
            this.label_DateStart.Size = new System.Drawing.Size(58, 13);
            this.label_DateStart.TabIndex = 0;
            this.label_DateStart.Text = "Date Start:";
            // 
            // numericUpDown_DEhh
            // 
            this.numericUpDown_DEhh.Location = new System.Drawing.Point(257, 77);
            this.numericUpDown_DEhh.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDown_DEhh.Name = "numericUpDown_DEhh";
            this.numericUpDown_DEhh.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DEhh.TabIndex = 20;
            this.numericUpDown_DEhh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEhh.ValueChanged += new System.EventHandler(this.numericUpDown_DEhh_ValueChanged);
            // 
            // label_DateEnd
            // 
            this.label_DateEnd.AutoSize = true;
            this.label_DateEnd.Location = new System.Drawing.Point(34, 81);
            this.label_DateEnd.Name = "label_DateEnd";
            this.label_DateEnd.Size = new System.Drawing.Size(55, 13);
            this.label_DateEnd.TabIndex = 48;
            this.label_DateEnd.Text = "Date End:";
            // 
            // label_year
            // 
            this.label_year.AutoSize = true;
            this.label_year.Location = new System.Drawing.Point(100, 31);
            this.label_year.Name = "label_year";
            this.label_year.Size = new System.Drawing.Size(27, 13);
            this.label_year.TabIndex = 66;
            this.label_year.Text = "yyyy";
            // 
            // label_day
            // 
            this.label_day.AutoSize = true;
            this.label_day.Location = new System.Drawing.Point(200, 31);
            this.label_day.Name = "label_day";
            this.label_day.Size = new System.Drawing.Size(19, 13);
            this.label_day.TabIndex = 54;
            this.label_day.Text = "dd";
            // 
            // label_month
            // 
            this.label_month.AutoSize = true;
            this.label_month.Location = new System.Drawing.Point(152, 31);
            this.label_month.Name = "label_month";
            this.label_month.Size = new System.Drawing.Size(23, 13);
            this.label_month.TabIndex = 65;
            this.label_month.Text = "mm";
            // 
            // label_hour
            // 
            this.label_hour.AutoSize = true;
            this.label_hour.Location = new System.Drawing.Point(263, 31);
            this.label_hour.Name = "label_hour";
            this.label_hour.Size = new System.Drawing.Size(19, 13);
            this.label_hour.TabIndex = 56;
            this.label_hour.Text = "hh";
            // 
            // label_min
            // 
            this.label_min.AutoSize = true;
            this.label_min.Location = new System.Drawing.Point(305, 31);
            this.label_min.Name = "label_min";
            this.label_min.Size = new System.Drawing.Size(23, 13);
            this.label_min.TabIndex = 58;
            this.label_min.Text = "mm";
            // 
            // Form_HtmlCombine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 375);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip_Html);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(662, 414);
            this.MinimumSize = new System.Drawing.Size(662, 414);
            this.Name = "Form_HtmlCombine";
            this.Text = "Combine two sets of HTML files generated by MIKE SHE";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_HtmlCombine_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_HtmlCombine_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_In1.ResumeLayout(false);
            this.groupBox_In1.PerformLayout();
            this.statusStrip_Html.ResumeLayout(false);
            this.statusStrip_Html.PerformLayout();
            this.groupBox_In2.ResumeLayout(false);
            this.groupBox_In2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PageBreak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NoGraphsPerFile)).EndInit();
            this.groupBox_Matching.ResumeLayout(false);
            this.groupBox_Matching.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEyyyy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSyyyy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DShh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEhh)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox_In1;
        private System.Windows.Forms.ComboBox comboBox_PathIn1;
        private System.Windows.Forms.Label label_PathIn1;
        private System.Windows.Forms.TextBox textBox_NameIn1;
        private System.Windows.Forms.Button button_FileIn1;
        private System.Windows.Forms.Label label_NameIn1;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileIn;
        private System.Windows.Forms.StatusStrip statusStrip_Html;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar_Html;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Html;
        private System.Windows.Forms.GroupBox groupBox_In2;
        private System.Windows.Forms.ComboBox comboBox_PathIn2;
        private System.Windows.Forms.Label label_PathIn2;
        private System.Windows.Forms.TextBox textBox_NameIn2;
        private System.Windows.Forms.Button button_FileIn2;
        private System.Windows.Forms.Label label_NameIn2;
        private System.Windows.Forms.Button button_Combine;
        private System.Windows.Forms.NumericUpDown numericUpDown_Height;
        private System.Windows.Forms.NumericUpDown numericUpDown_PageBreak;
        private System.Windows.Forms.NumericUpDown numericUpDown_NoGraphsPerFile;
        private System.Windows.Forms.GroupBox groupBox_Matching;
        private System.Windows.Forms.TextBox textBox_nTotalOut;
        private System.Windows.Forms.TextBox textBox_nMatching;
        private System.Windows.Forms.Label label_nTotalOut;
        private System.Windows.Forms.Label label_nMatching;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.NumericUpDown numericUpDown_DEyyyy;
        private System.Windows.Forms.Button button_PeriodFromHtml;
        private System.Windows.Forms.NumericUpDown numericUpDown_DSyyyy;
        private System.Windows.Forms.NumericUpDown numericUpDown_DSmo;
        private System.Windows.Forms.NumericUpDown numericUpDown_DEmo;
        private System.Windows.Forms.NumericUpDown numericUpDown_DSdd;
        private System.Windows.Forms.NumericUpDown numericUpDown_DEdd;
        private System.Windows.Forms.NumericUpDown numericUpDown_DSmm;
        private System.Windows.Forms.NumericUpDown numericUpDown_DShh;
        private System.Windows.Forms.NumericUpDown numericUpDown_DEmm;
        private System.Windows.Forms.NumericUpDown numericUpDown_DEhh;
        private System.Windows.Forms.Label label_year;
        private System.Windows.Forms.Label label_month;
        private System.Windows.Forms.Label label_min;
        private System.Windows.Forms.Label label_hour;
        private System.Windows.Forms.Label label_day;
        private System.Windows.Forms.Label label_DateEnd;
        private System.Windows.Forms.TextBox textBox_nTotal2;
        private System.Windows.Forms.TextBox textBox_nTotal1;
        private System.Windows.Forms.Label label_nTotal2;
        private System.Windows.Forms.Label label_nTotal1;
        private System.Windows.Forms.Label label_nTotal2e;
        private System.Windows.Forms.Label label_nTotal1e;
        private System.Windows.Forms.CheckBox checkBox_NoGraphsPerFile;
        private System.Windows.Forms.CheckBox checkBox_Height;
        private System.Windows.Forms.CheckBox checkBox_PageBreak;
        private System.Windows.Forms.CheckBox checkBox_SupressBlankLinesAndRef;
        private System.Windows.Forms.CheckBox checkBox_Period;
        private System.Windows.Forms.Label label_DateStart;
        private System.Windows.Forms.CheckBox checkBox_view;
        private System.Windows.Forms.CheckBox checkBox_Decouple;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox comboBox_setHtml2;
        private System.Windows.Forms.Label label_setHtml2;
        private System.Windows.Forms.DataGridViewTextBoxColumn HTML1;
        private System.Windows.Forms.DataGridViewTextBoxColumn HTML2;
    }
}
