namespace EvnoMex
{
    partial class FormLateralFlows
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLateralFlows));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_RFileIn = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_GFileIn = new System.Windows.Forms.OpenFileDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_options = new System.Windows.Forms.TabPage();
            this.groupBox_resultType = new System.Windows.Forms.GroupBox();
            this.radioButton_SZ = new System.Windows.Forms.RadioButton();
            this.radioButton_SW = new System.Windows.Forms.RadioButton();
            this.groupBox_date = new System.Windows.Forms.GroupBox();
            this.comboBox_eDate = new System.Windows.Forms.ComboBox();
            this.comboBox_sDate = new System.Windows.Forms.ComboBox();
            this.label_eDate = new System.Windows.Forms.Label();
            this.label_sDate = new System.Windows.Forms.Label();
            this.button_Execute = new System.Windows.Forms.Button();
            this.groupBox_resultsFrom = new System.Windows.Forms.GroupBox();
            this.radioButton_MIKE21 = new System.Windows.Forms.RadioButton();
            this.radioButton_MIKESHE = new System.Windows.Forms.RadioButton();
            this.tabPage_files = new System.Windows.Forms.TabPage();
            this.groupBox_GIn = new System.Windows.Forms.GroupBox();
            this.comboBox_GPathIn = new System.Windows.Forms.ComboBox();
            this.comboBox_GItems = new System.Windows.Forms.ComboBox();
            this.label_GItems = new System.Windows.Forms.Label();
            this.label_GPathIn = new System.Windows.Forms.Label();
            this.textBox_GNameIn = new System.Windows.Forms.TextBox();
            this.button_GFileIn = new System.Windows.Forms.Button();
            this.label_GNameIn = new System.Windows.Forms.Label();
            this.groupBox_RIn = new System.Windows.Forms.GroupBox();
            this.comboBox_RPathIn = new System.Windows.Forms.ComboBox();
            this.comboBox_RItemsY = new System.Windows.Forms.ComboBox();
            this.label_RItemsY = new System.Windows.Forms.Label();
            this.comboBox_RItemsX = new System.Windows.Forms.ComboBox();
            this.label_RItemsX = new System.Windows.Forms.Label();
            this.label_RPathIn = new System.Windows.Forms.Label();
            this.textBox_RNameIn = new System.Windows.Forms.TextBox();
            this.button_RFileIn = new System.Windows.Forms.Button();
            this.label_RNameIn = new System.Windows.Forms.Label();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_options.SuspendLayout();
            this.groupBox_resultType.SuspendLayout();
            this.groupBox_date.SuspendLayout();
            this.groupBox_resultsFrom.SuspendLayout();
            this.tabPage_files.SuspendLayout();
            this.groupBox_GIn.SuspendLayout();
            this.groupBox_RIn.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(517, 24);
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
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 300);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(517, 22);
            this.statusStrip1.TabIndex = 53;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(150, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel1.Text = "...";
            // 
            // openFileDialog_RFileIn
            // 
            this.openFileDialog_RFileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_RFileIn.FileName = "*.dfs2";
            this.openFileDialog_RFileIn.Filter = "dfs2 files|*.dfs2|dfs3 files|*.dfs3|All files|*.*";
            this.openFileDialog_RFileIn.Title = "Result dfs2 file to process";
            // 
            // openFileDialog_GFileIn
            // 
            this.openFileDialog_GFileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_GFileIn.FileName = "*.dfs2";
            this.openFileDialog_GFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_GFileIn.Title = "Grid codes dfs2 file for areas";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_options);
            this.tabControl1.Controls.Add(this.tabPage_files);
            this.tabControl1.Location = new System.Drawing.Point(12, 29);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(495, 275);
            this.tabControl1.TabIndex = 54;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage_options
            // 
            this.tabPage_options.Controls.Add(this.groupBox_resultType);
            this.tabPage_options.Controls.Add(this.groupBox_date);
            this.tabPage_options.Controls.Add(this.button_Execute);
            this.tabPage_options.Controls.Add(this.groupBox_resultsFrom);
            this.tabPage_options.Location = new System.Drawing.Point(4, 22);
            this.tabPage_options.Name = "tabPage_options";
            this.tabPage_options.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_options.Size = new System.Drawing.Size(487, 249);
            this.tabPage_options.TabIndex = 0;
            this.tabPage_options.Tag = "0";
            this.tabPage_options.Text = "Options";
            this.tabPage_options.UseVisualStyleBackColor = true;
            // 
            // groupBox_resultType
            // 
            this.groupBox_resultType.Controls.Add(this.radioButton_SZ);
            this.groupBox_resultType.Controls.Add(this.radioButton_SW);
            this.groupBox_resultType.Location = new System.Drawing.Point(267, 6);
            this.groupBox_resultType.Name = "groupBox_resultType";
            this.groupBox_resultType.Size = new System.Drawing.Size(182, 67);
            this.groupBox_resultType.TabIndex = 2;
            this.groupBox_resultType.TabStop = false;
            this.groupBox_resultType.Text = "Type of results to process ";
            // 
            // radioButton_SZ
            // 
            this.radioButton_SZ.AutoSize = true;
            this.radioButton_SZ.Checked = true;
            this.radioButton_SZ.Location = new System.Drawing.Point(6, 42);
            this.radioButton_SZ.Name = "radioButton_SZ";
            this.radioButton_SZ.Size = new System.Drawing.Size(73, 17);
            this.radioButton_SZ.TabIndex = 2;
            this.radioButton_SZ.TabStop = true;
            this.radioButton_SZ.Text = "SZ Layers";
            this.radioButton_SZ.UseVisualStyleBackColor = true;
            this.radioButton_SZ.CheckedChanged += new System.EventHandler(this.radioButton_SZ_CheckedChanged);
            // 
            // radioButton_SW
            // 
            this.radioButton_SW.AutoSize = true;
            this.radioButton_SW.Location = new System.Drawing.Point(6, 19);
            this.radioButton_SW.Name = "radioButton_SW";
            this.radioButton_SW.Size = new System.Drawing.Size(94, 17);
            this.radioButton_SW.TabIndex = 1;
            this.radioButton_SW.Text = "Surface Water";
            this.radioButton_SW.UseVisualStyleBackColor = true;
            this.radioButton_SW.CheckedChanged += new System.EventHandler(this.radioButton_SW_CheckedChanged);
            // 
            // groupBox_date
            // 
            this.groupBox_date.Controls.Add(this.comboBox_eDate);
            this.groupBox_date.Controls.Add(this.comboBox_sDate);
            this.groupBox_date.Controls.Add(this.label_eDate);
            this.groupBox_date.Controls.Add(this.label_sDate);
            this.groupBox_date.Enabled = false;
            this.groupBox_date.Location = new System.Drawing.Point(8, 91);
            this.groupBox_date.Name = "groupBox_date";
            this.groupBox_date.Size = new System.Drawing.Size(226, 93);
            this.groupBox_date.TabIndex = 4;
            this.groupBox_date.TabStop = false;
            this.groupBox_date.Text = "Time period to process";
            // 
            // comboBox_eDate
            // 
            this.comboBox_eDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_eDate.FormattingEnabled = true;
            this.comboBox_eDate.Location = new System.Drawing.Point(59, 53);
            this.comboBox_eDate.MaxDropDownItems = 4;
            this.comboBox_eDate.Name = "comboBox_eDate";
            this.comboBox_eDate.Size = new System.Drawing.Size(155, 21);
            this.comboBox_eDate.TabIndex = 2;
            this.comboBox_eDate.SelectedIndexChanged += new System.EventHandler(this.comboBox_eDate_SelectedIndexChanged);
            // 
            // comboBox_sDate
            // 
            this.comboBox_sDate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_sDate.FormattingEnabled = true;
            this.comboBox_sDate.Location = new System.Drawing.Point(59, 24);
            this.comboBox_sDate.MaxDropDownItems = 4;
            this.comboBox_sDate.Name = "comboBox_sDate";
            this.comboBox_sDate.Size = new System.Drawing.Size(155, 21);
            this.comboBox_sDate.TabIndex = 1;
            this.comboBox_sDate.SelectedIndexChanged += new System.EventHandler(this.comboBox_sDate_SelectedIndexChanged);
            // 
            // label_eDate
            // 
            this.label_eDate.AutoSize = true;
            this.label_eDate.Location = new System.Drawing.Point(6, 57);
            this.label_eDate.Name = "label_eDate";
            this.label_eDate.Size = new System.Drawing.Size(50, 13);
            this.label_eDate.TabIndex = 0;
            this.label_eDate.Text = "End date";
            // 
            // label_sDate
            // 
            this.label_sDate.AutoSize = true;
            this.label_sDate.Location = new System.Drawing.Point(6, 28);
            this.label_sDate.Name = "label_sDate";
            this.label_sDate.Size = new System.Drawing.Size(53, 13);
            this.label_sDate.TabIndex = 0;
            this.label_sDate.Text = "Start date";
            // 
            // button_Execute
            // 
            this.button_Execute.Location = new System.Drawing.Point(273, 158);
            this.button_Execute.Name = "button_Execute";
            this.button_Execute.Size = new System.Drawing.Size(170, 26);
            this.button_Execute.TabIndex = 5;
            this.button_Execute.Text = "Compute Lateral Flows";
            this.button_Execute.UseVisualStyleBackColor = true;
            this.button_Execute.Click += new System.EventHandler(this.button_Execute_Click);
            // 
            // groupBox_resultsFrom
            // 
            this.groupBox_resultsFrom.Controls.Add(this.radioButton_MIKE21);
            this.groupBox_resultsFrom.Controls.Add(this.radioButton_MIKESHE);
            this.groupBox_resultsFrom.Location = new System.Drawing.Point(8, 6);
            this.groupBox_resultsFrom.Name = "groupBox_resultsFrom";
            this.groupBox_resultsFrom.Size = new System.Drawing.Size(226, 67);
            this.groupBox_resultsFrom.TabIndex = 1;
            this.groupBox_resultsFrom.TabStop = false;
            this.groupBox_resultsFrom.Text = "Results to process from";
            // 
            // radioButton_MIKE21
            // 
            this.radioButton_MIKE21.AutoSize = true;
            this.radioButton_MIKE21.Location = new System.Drawing.Point(6, 42);
            this.radioButton_MIKE21.Name = "radioButton_MIKE21";
            this.radioButton_MIKE21.Size = new System.Drawing.Size(193, 17);
            this.radioButton_MIKE21.TabIndex = 2;
            this.radioButton_MIKE21.Text = "MIKE 21 classic ( revision pending )";
            this.radioButton_MIKE21.UseVisualStyleBackColor = true;
            this.radioButton_MIKE21.CheckedChanged += new System.EventHandler(this.radioButton_MIKE21_CheckedChanged);
            // 
            // radioButton_MIKESHE
            // 
            this.radioButton_MIKESHE.AutoSize = true;
            this.radioButton_MIKESHE.Checked = true;
            this.radioButton_MIKESHE.Location = new System.Drawing.Point(6, 19);
            this.radioButton_MIKESHE.Name = "radioButton_MIKESHE";
            this.radioButton_MIKESHE.Size = new System.Drawing.Size(76, 17);
            this.radioButton_MIKESHE.TabIndex = 1;
            this.radioButton_MIKESHE.TabStop = true;
            this.radioButton_MIKESHE.Text = "MIKE SHE";
            this.radioButton_MIKESHE.UseVisualStyleBackColor = true;
            this.radioButton_MIKESHE.CheckedChanged += new System.EventHandler(this.radioButton_MIKESHE_CheckedChanged);
            // 
            // tabPage_files
            // 
            this.tabPage_files.Controls.Add(this.groupBox_GIn);
            this.tabPage_files.Controls.Add(this.groupBox_RIn);
            this.tabPage_files.Location = new System.Drawing.Point(4, 22);
            this.tabPage_files.Name = "tabPage_files";
            this.tabPage_files.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_files.Size = new System.Drawing.Size(487, 249);
            this.tabPage_files.TabIndex = 1;
            this.tabPage_files.Tag = "0";
            this.tabPage_files.Text = "Input Files";
            this.tabPage_files.UseVisualStyleBackColor = true;
            // 
            // groupBox_GIn
            // 
            this.groupBox_GIn.Controls.Add(this.comboBox_GPathIn);
            this.groupBox_GIn.Controls.Add(this.comboBox_GItems);
            this.groupBox_GIn.Controls.Add(this.label_GItems);
            this.groupBox_GIn.Controls.Add(this.label_GPathIn);
            this.groupBox_GIn.Controls.Add(this.textBox_GNameIn);
            this.groupBox_GIn.Controls.Add(this.button_GFileIn);
            this.groupBox_GIn.Controls.Add(this.label_GNameIn);
            this.groupBox_GIn.Location = new System.Drawing.Point(6, 141);
            this.groupBox_GIn.Name = "groupBox_GIn";
            this.groupBox_GIn.Size = new System.Drawing.Size(473, 102);
            this.groupBox_GIn.TabIndex = 2;
            this.groupBox_GIn.TabStop = false;
            this.groupBox_GIn.Text = "Grid Codes dfs2 File for Area";
            // 
            // comboBox_GPathIn
            // 
            this.comboBox_GPathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_GPathIn.FormattingEnabled = true;
            this.comboBox_GPathIn.Location = new System.Drawing.Point(68, 44);
            this.comboBox_GPathIn.MaxDropDownItems = 10;
            this.comboBox_GPathIn.Name = "comboBox_GPathIn";
            this.comboBox_GPathIn.Size = new System.Drawing.Size(393, 21);
            this.comboBox_GPathIn.TabIndex = 26;
            this.comboBox_GPathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_GPathIn_SelectedIndexChanged);
            // 
            // comboBox_GItems
            // 
            this.comboBox_GItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_GItems.FormattingEnabled = true;
            this.comboBox_GItems.Location = new System.Drawing.Point(68, 68);
            this.comboBox_GItems.MaxDropDownItems = 10;
            this.comboBox_GItems.Name = "comboBox_GItems";
            this.comboBox_GItems.Size = new System.Drawing.Size(350, 21);
            this.comboBox_GItems.TabIndex = 27;
            // 
            // label_GItems
            // 
            this.label_GItems.AutoSize = true;
            this.label_GItems.Location = new System.Drawing.Point(8, 74);
            this.label_GItems.Name = "label_GItems";
            this.label_GItems.Size = new System.Drawing.Size(30, 13);
            this.label_GItems.TabIndex = 43;
            this.label_GItems.Text = "Item:";
            // 
            // label_GPathIn
            // 
            this.label_GPathIn.AutoSize = true;
            this.label_GPathIn.Location = new System.Drawing.Point(8, 49);
            this.label_GPathIn.Name = "label_GPathIn";
            this.label_GPathIn.Size = new System.Drawing.Size(32, 13);
            this.label_GPathIn.TabIndex = 0;
            this.label_GPathIn.Text = "Path:";
            // 
            // textBox_GNameIn
            // 
            this.textBox_GNameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_GNameIn.Name = "textBox_GNameIn";
            this.textBox_GNameIn.ReadOnly = true;
            this.textBox_GNameIn.Size = new System.Drawing.Size(350, 20);
            this.textBox_GNameIn.TabIndex = 24;
            // 
            // button_GFileIn
            // 
            this.button_GFileIn.Location = new System.Drawing.Point(424, 20);
            this.button_GFileIn.Name = "button_GFileIn";
            this.button_GFileIn.Size = new System.Drawing.Size(37, 22);
            this.button_GFileIn.TabIndex = 25;
            this.button_GFileIn.Text = "...";
            this.button_GFileIn.UseVisualStyleBackColor = true;
            this.button_GFileIn.Click += new System.EventHandler(this.button_GFileIn_Click);
            // 
            // label_GNameIn
            // 
            this.label_GNameIn.AutoSize = true;
            this.label_GNameIn.Location = new System.Drawing.Point(8, 25);
            this.label_GNameIn.Name = "label_GNameIn";
            this.label_GNameIn.Size = new System.Drawing.Size(57, 13);
            this.label_GNameIn.TabIndex = 0;
            this.label_GNameIn.Text = "File Name:";
            // 
            // groupBox_RIn
            // 
            this.groupBox_RIn.Controls.Add(this.comboBox_RPathIn);
            this.groupBox_RIn.Controls.Add(this.comboBox_RItemsY);
            this.groupBox_RIn.Controls.Add(this.label_RItemsY);
            this.groupBox_RIn.Controls.Add(this.comboBox_RItemsX);
            this.groupBox_RIn.Controls.Add(this.label_RItemsX);
            this.groupBox_RIn.Controls.Add(this.label_RPathIn);
            this.groupBox_RIn.Controls.Add(this.textBox_RNameIn);
            this.groupBox_RIn.Controls.Add(this.button_RFileIn);
            this.groupBox_RIn.Controls.Add(this.label_RNameIn);
            this.groupBox_RIn.Location = new System.Drawing.Point(6, 6);
            this.groupBox_RIn.Name = "groupBox_RIn";
            this.groupBox_RIn.Size = new System.Drawing.Size(473, 129);
            this.groupBox_RIn.TabIndex = 1;
            this.groupBox_RIn.TabStop = false;
            this.groupBox_RIn.Text = "Model Results dfs2 File";
            // 
            // comboBox_RPathIn
            // 
            this.comboBox_RPathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RPathIn.FormattingEnabled = true;
            this.comboBox_RPathIn.Location = new System.Drawing.Point(68, 45);
            this.comboBox_RPathIn.MaxDropDownItems = 10;
            this.comboBox_RPathIn.Name = "comboBox_RPathIn";
            this.comboBox_RPathIn.Size = new System.Drawing.Size(393, 21);
            this.comboBox_RPathIn.TabIndex = 22;
            this.comboBox_RPathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_RPathIn_SelectedIndexChanged);
            // 
            // comboBox_RItemsY
            // 
            this.comboBox_RItemsY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RItemsY.FormattingEnabled = true;
            this.comboBox_RItemsY.Location = new System.Drawing.Point(68, 94);
            this.comboBox_RItemsY.MaxDropDownItems = 10;
            this.comboBox_RItemsY.Name = "comboBox_RItemsY";
            this.comboBox_RItemsY.Size = new System.Drawing.Size(350, 21);
            this.comboBox_RItemsY.TabIndex = 24;
            // 
            // label_RItemsY
            // 
            this.label_RItemsY.AutoSize = true;
            this.label_RItemsY.Location = new System.Drawing.Point(8, 101);
            this.label_RItemsY.Name = "label_RItemsY";
            this.label_RItemsY.Size = new System.Drawing.Size(40, 13);
            this.label_RItemsY.TabIndex = 0;
            this.label_RItemsY.Text = "Item Y:";
            // 
            // comboBox_RItemsX
            // 
            this.comboBox_RItemsX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RItemsX.FormattingEnabled = true;
            this.comboBox_RItemsX.Location = new System.Drawing.Point(68, 70);
            this.comboBox_RItemsX.MaxDropDownItems = 10;
            this.comboBox_RItemsX.Name = "comboBox_RItemsX";
            this.comboBox_RItemsX.Size = new System.Drawing.Size(350, 21);
            this.comboBox_RItemsX.TabIndex = 23;
            // 
            // label_RItemsX
            // 
            this.label_RItemsX.AutoSize = true;
            this.label_RItemsX.Location = new System.Drawing.Point(8, 75);
            this.label_RItemsX.Name = "label_RItemsX";
            this.label_RItemsX.Size = new System.Drawing.Size(40, 13);
            this.label_RItemsX.TabIndex = 0;
            this.label_RItemsX.Text = "Item X:";
            // 
            // label_RPathIn
            // 
            this.label_RPathIn.AutoSize = true;
            this.label_RPathIn.Location = new System.Drawing.Point(8, 50);
            this.label_RPathIn.Name = "label_RPathIn";
            this.label_RPathIn.Size = new System.Drawing.Size(32, 13);
            this.label_RPathIn.TabIndex = 0;
            this.label_RPathIn.Text = "Path:";
            // 
            // textBox_RNameIn
            // 
            this.textBox_RNameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_RNameIn.Name = "textBox_RNameIn";
            this.textBox_RNameIn.ReadOnly = true;
            this.textBox_RNameIn.Size = new System.Drawing.Size(350, 20);
            this.textBox_RNameIn.TabIndex = 20;
            // 
            // button_RFileIn
            // 
            this.button_RFileIn.Location = new System.Drawing.Point(424, 20);
            this.button_RFileIn.Name = "button_RFileIn";
            this.button_RFileIn.Size = new System.Drawing.Size(37, 22);
            this.button_RFileIn.TabIndex = 21;
            this.button_RFileIn.Text = "...";
            this.button_RFileIn.UseVisualStyleBackColor = true;
            this.button_RFileIn.Click += new System.EventHandler(this.button_RFileIn_Click);
            // 
            // label_RNameIn
            // 
            this.label_RNameIn.AutoSize = true;
            this.label_RNameIn.Location = new System.Drawing.Point(8, 25);
            this.label_RNameIn.Name = "label_RNameIn";
            this.label_RNameIn.Size = new System.Drawing.Size(57, 13);
            this.label_RNameIn.TabIndex = 0;
            this.label_RNameIn.Text = "File Name:";
            // 
            // FormLateralFlows
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 322);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(533, 361);
            this.MinimumSize = new System.Drawing.Size(533, 361);
            this.Name = "FormLateralFlows";
            this.Text = "Lateral Flows Calculation among Areas";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormLateralFlows_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_options.ResumeLayout(false);
            this.groupBox_resultType.ResumeLayout(false);
            this.groupBox_resultType.PerformLayout();
            this.groupBox_date.ResumeLayout(false);
            this.groupBox_date.PerformLayout();
            this.groupBox_resultsFrom.ResumeLayout(false);
            this.groupBox_resultsFrom.PerformLayout();
            this.tabPage_files.ResumeLayout(false);
            this.groupBox_GIn.ResumeLayout(false);
            this.groupBox_GIn.PerformLayout();
            this.groupBox_RIn.ResumeLayout(false);
            this.groupBox_RIn.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog_RFileIn;
        private System.Windows.Forms.OpenFileDialog openFileDialog_GFileIn;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_options;
        private System.Windows.Forms.GroupBox groupBox_date;
        private System.Windows.Forms.ComboBox comboBox_eDate;
        private System.Windows.Forms.ComboBox comboBox_sDate;
        private System.Windows.Forms.Label label_eDate;
        private System.Windows.Forms.Label label_sDate;
        private System.Windows.Forms.Button button_Execute;
        private System.Windows.Forms.GroupBox groupBox_resultsFrom;
        private System.Windows.Forms.RadioButton radioButton_MIKE21;
        private System.Windows.Forms.RadioButton radioButton_MIKESHE;
        private System.Windows.Forms.TabPage tabPage_files;
        private System.Windows.Forms.GroupBox groupBox_GIn;
        private System.Windows.Forms.ComboBox comboBox_GItems;
        private System.Windows.Forms.Label label_GItems;
        private System.Windows.Forms.Label label_GPathIn;
        private System.Windows.Forms.TextBox textBox_GNameIn;
        private System.Windows.Forms.Button button_GFileIn;
        private System.Windows.Forms.Label label_GNameIn;
        private System.Windows.Forms.GroupBox groupBox_RIn;
        private System.Windows.Forms.ComboBox comboBox_RItemsX;
        private System.Windows.Forms.Label label_RItemsX;
        private System.Windows.Forms.Label label_RPathIn;
        private System.Windows.Forms.TextBox textBox_RNameIn;
        private System.Windows.Forms.Button button_RFileIn;
        private System.Windows.Forms.Label label_RNameIn;
        private System.Windows.Forms.GroupBox groupBox_resultType;
        private System.Windows.Forms.RadioButton radioButton_SZ;
        private System.Windows.Forms.RadioButton radioButton_SW;
        private System.Windows.Forms.ComboBox comboBox_RItemsY;
        private System.Windows.Forms.Label label_RItemsY;
        private System.Windows.Forms.ComboBox comboBox_GPathIn;
        private System.Windows.Forms.ComboBox comboBox_RPathIn;
    }
}
