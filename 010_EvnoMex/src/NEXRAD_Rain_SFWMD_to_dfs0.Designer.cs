namespace EvnoMex
{
    partial class NEXRAD_Rain_SFWMD_to_dfs0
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NEXRAD_Rain_SFWMD_to_dfs0));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog_FileRaw = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.label_PathRaw = new System.Windows.Forms.Label();
            this.textBox_NameRaw = new System.Windows.Forms.TextBox();
            this.button_FileRaw = new System.Windows.Forms.Button();
            this.label_NameRaw = new System.Windows.Forms.Label();
            this.button_CreateDfs0Raw = new System.Windows.Forms.Button();
            this.listBox_preview = new System.Windows.Forms.ListBox();
            this.groupBox_columns = new System.Windows.Forms.GroupBox();
            this.comboBox_TimeF = new System.Windows.Forms.ComboBox();
            this.comboBox_DateF = new System.Windows.Forms.ComboBox();
            this.label_TimeH = new System.Windows.Forms.Label();
            this.numericUpDown_Time = new System.Windows.Forms.NumericUpDown();
            this.label_Time = new System.Windows.Forms.Label();
            this.label_ValueH = new System.Windows.Forms.Label();
            this.numericUpDown_Value = new System.Windows.Forms.NumericUpDown();
            this.label_Value = new System.Windows.Forms.Label();
            this.label_PixelIDH = new System.Windows.Forms.Label();
            this.numericUpDown_PixelID = new System.Windows.Forms.NumericUpDown();
            this.label_PixelID = new System.Windows.Forms.Label();
            this.label_DateH = new System.Windows.Forms.Label();
            this.numericUpDown_Date = new System.Windows.Forms.NumericUpDown();
            this.label_Date = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox_TimeSteps = new System.Windows.Forms.GroupBox();
            this.label_OutTS = new System.Windows.Forms.Label();
            this.label_InTS = new System.Windows.Forms.Label();
            this.comboBox_OutTS = new System.Windows.Forms.ComboBox();
            this.comboBox_InTS = new System.Windows.Forms.ComboBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBox_NonEq1 = new System.Windows.Forms.CheckBox();
            this.groupBox_Time = new System.Windows.Forms.GroupBox();
            this.textBox_2002TS = new System.Windows.Forms.TextBox();
            this.textBox_2001TS = new System.Windows.Forms.TextBox();
            this.label_2002TS = new System.Windows.Forms.Label();
            this.label_2001TS = new System.Windows.Forms.Label();
            this.label_TS = new System.Windows.Forms.Label();
            this.numericUpDown_DEyyyy = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSyyyy = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSmo = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEmo = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSdd = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEdd = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label_days = new System.Windows.Forms.Label();
            this.label_DateEnd = new System.Windows.Forms.Label();
            this.label_DateStart = new System.Windows.Forms.Label();
            this.groupBox_Raw = new System.Windows.Forms.GroupBox();
            this.comboBox_PathRaw = new System.Windows.Forms.ComboBox();
            this.button_TimeFromRawData = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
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
            this.openFileDialog_FileCsv = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBox_Undefined = new System.Windows.Forms.CheckBox();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox_columns.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PixelID)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Date)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_TimeSteps.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox_Time.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEyyyy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSyyyy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEdd)).BeginInit();
            this.groupBox_Raw.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(576, 24);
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
            // openFileDialog_FileRaw
            // 
            this.openFileDialog_FileRaw.DefaultExt = "*.dat";
            this.openFileDialog_FileRaw.FileName = "*.dat";
            this.openFileDialog_FileRaw.Filter = "Data file|*.dat|CSV file|*.csv|Text file|*.txt|All files|*.*";
            this.openFileDialog_FileRaw.Title = "Text file with raw NexRad rainfall data from SFWMD";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 663);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(576, 22);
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
            // label_PathRaw
            // 
            this.label_PathRaw.AutoSize = true;
            this.label_PathRaw.Location = new System.Drawing.Point(9, 55);
            this.label_PathRaw.Name = "label_PathRaw";
            this.label_PathRaw.Size = new System.Drawing.Size(32, 13);
            this.label_PathRaw.TabIndex = 15;
            this.label_PathRaw.Text = "Path:";
            // 
            // textBox_NameRaw
            // 
            this.textBox_NameRaw.Location = new System.Drawing.Point(123, 19);
            this.textBox_NameRaw.Name = "textBox_NameRaw";
            this.textBox_NameRaw.ReadOnly = true;
            this.textBox_NameRaw.Size = new System.Drawing.Size(354, 20);
            this.textBox_NameRaw.TabIndex = 12;
            // 
            // button_FileRaw
            // 
            this.button_FileRaw.Location = new System.Drawing.Point(483, 18);
            this.button_FileRaw.Name = "button_FileRaw";
            this.button_FileRaw.Size = new System.Drawing.Size(37, 22);
            this.button_FileRaw.TabIndex = 13;
            this.button_FileRaw.Text = "...";
            this.button_FileRaw.UseVisualStyleBackColor = true;
            this.button_FileRaw.Click += new System.EventHandler(this.button_FileRaw_Click);
            // 
            // label_NameRaw
            // 
            this.label_NameRaw.AutoSize = true;
            this.label_NameRaw.Location = new System.Drawing.Point(9, 23);
            this.label_NameRaw.Name = "label_NameRaw";
            this.label_NameRaw.Size = new System.Drawing.Size(108, 13);
            this.label_NameRaw.TabIndex = 16;
            this.label_NameRaw.Text = "Raw Data File Name:";
            // 
            // button_CreateDfs0Raw
            // 
            this.button_CreateDfs0Raw.Enabled = false;
            this.button_CreateDfs0Raw.Location = new System.Drawing.Point(424, 513);
            this.button_CreateDfs0Raw.Name = "button_CreateDfs0Raw";
            this.button_CreateDfs0Raw.Size = new System.Drawing.Size(115, 36);
            this.button_CreateDfs0Raw.TabIndex = 8;
            this.button_CreateDfs0Raw.Text = "Create dfs0 files from raw data";
            this.button_CreateDfs0Raw.UseVisualStyleBackColor = true;
            this.button_CreateDfs0Raw.Click += new System.EventHandler(this.button_CreateDfs0_Click);
            // 
            // listBox_preview
            // 
            this.listBox_preview.FormattingEnabled = true;
            this.listBox_preview.Location = new System.Drawing.Point(11, 99);
            this.listBox_preview.Name = "listBox_preview";
            this.listBox_preview.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox_preview.Size = new System.Drawing.Size(528, 82);
            this.listBox_preview.TabIndex = 2;
            this.listBox_preview.TabStop = false;
            // 
            // groupBox_columns
            // 
            this.groupBox_columns.Controls.Add(this.comboBox_TimeF);
            this.groupBox_columns.Controls.Add(this.comboBox_DateF);
            this.groupBox_columns.Controls.Add(this.label_TimeH);
            this.groupBox_columns.Controls.Add(this.numericUpDown_Time);
            this.groupBox_columns.Controls.Add(this.label_Time);
            this.groupBox_columns.Controls.Add(this.label_ValueH);
            this.groupBox_columns.Controls.Add(this.numericUpDown_Value);
            this.groupBox_columns.Controls.Add(this.label_Value);
            this.groupBox_columns.Controls.Add(this.label_PixelIDH);
            this.groupBox_columns.Controls.Add(this.numericUpDown_PixelID);
            this.groupBox_columns.Controls.Add(this.label_PixelID);
            this.groupBox_columns.Controls.Add(this.label_DateH);
            this.groupBox_columns.Controls.Add(this.numericUpDown_Date);
            this.groupBox_columns.Controls.Add(this.label_Date);
            this.groupBox_columns.Location = new System.Drawing.Point(11, 187);
            this.groupBox_columns.Name = "groupBox_columns";
            this.groupBox_columns.Size = new System.Drawing.Size(292, 126);
            this.groupBox_columns.TabIndex = 3;
            this.groupBox_columns.TabStop = false;
            this.groupBox_columns.Text = "Column Selection and Format";
            // 
            // comboBox_TimeF
            // 
            this.comboBox_TimeF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_TimeF.FormattingEnabled = true;
            this.comboBox_TimeF.Items.AddRange(new object[] {
            "HH:MM",
            "HHMM",
            "HH:MM AM"});
            this.comboBox_TimeF.Location = new System.Drawing.Point(177, 72);
            this.comboBox_TimeF.MaxDropDownItems = 1;
            this.comboBox_TimeF.Name = "comboBox_TimeF";
            this.comboBox_TimeF.Size = new System.Drawing.Size(104, 21);
            this.comboBox_TimeF.TabIndex = 30;
            this.comboBox_TimeF.SelectedIndexChanged += new System.EventHandler(this.comboBox_TimeF_SelectedIndexChanged);
            // 
            // comboBox_DateF
            // 
            this.comboBox_DateF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DateF.FormattingEnabled = true;
            this.comboBox_DateF.Items.AddRange(new object[] {
            "MM/DD/YYYY",
            "MM-DD-YYYY",
            "MMDDYYYY",
            "YYYYMMDD"});
            this.comboBox_DateF.Location = new System.Drawing.Point(177, 46);
            this.comboBox_DateF.MaxDropDownItems = 1;
            this.comboBox_DateF.Name = "comboBox_DateF";
            this.comboBox_DateF.Size = new System.Drawing.Size(104, 21);
            this.comboBox_DateF.TabIndex = 29;
            this.comboBox_DateF.SelectedIndexChanged += new System.EventHandler(this.comboBox_DateF_SelectedIndexChanged);
            // 
            // label_TimeH
            // 
            this.label_TimeH.AutoSize = true;
            this.label_TimeH.Location = new System.Drawing.Point(107, 75);
            this.label_TimeH.Name = "label_TimeH";
            this.label_TimeH.Size = new System.Drawing.Size(40, 13);
            this.label_TimeH.TabIndex = 27;
            this.label_TimeH.Text = "header";
            // 
            // numericUpDown_Time
            // 
            this.numericUpDown_Time.Enabled = false;
            this.numericUpDown_Time.Location = new System.Drawing.Point(67, 71);
            this.numericUpDown_Time.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Time.Name = "numericUpDown_Time";
            this.numericUpDown_Time.Size = new System.Drawing.Size(31, 20);
            this.numericUpDown_Time.TabIndex = 28;
            this.numericUpDown_Time.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Time.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numericUpDown_Time.ValueChanged += new System.EventHandler(this.numericUpDown_Time_ValueChanged);
            // 
            // label_Time
            // 
            this.label_Time.AutoSize = true;
            this.label_Time.Location = new System.Drawing.Point(6, 75);
            this.label_Time.Name = "label_Time";
            this.label_Time.Size = new System.Drawing.Size(33, 13);
            this.label_Time.TabIndex = 26;
            this.label_Time.Text = "Time:";
            // 
            // label_ValueH
            // 
            this.label_ValueH.AutoSize = true;
            this.label_ValueH.Location = new System.Drawing.Point(107, 101);
            this.label_ValueH.Name = "label_ValueH";
            this.label_ValueH.Size = new System.Drawing.Size(40, 13);
            this.label_ValueH.TabIndex = 25;
            this.label_ValueH.Text = "header";
            // 
            // numericUpDown_Value
            // 
            this.numericUpDown_Value.Enabled = false;
            this.numericUpDown_Value.Location = new System.Drawing.Point(67, 97);
            this.numericUpDown_Value.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Value.Name = "numericUpDown_Value";
            this.numericUpDown_Value.Size = new System.Drawing.Size(31, 20);
            this.numericUpDown_Value.TabIndex = 22;
            this.numericUpDown_Value.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Value.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericUpDown_Value.ValueChanged += new System.EventHandler(this.numericUpDown_Value_ValueChanged);
            // 
            // label_Value
            // 
            this.label_Value.AutoSize = true;
            this.label_Value.Location = new System.Drawing.Point(6, 101);
            this.label_Value.Name = "label_Value";
            this.label_Value.Size = new System.Drawing.Size(61, 13);
            this.label_Value.TabIndex = 23;
            this.label_Value.Text = "Rain (inch):";
            // 
            // label_PixelIDH
            // 
            this.label_PixelIDH.AutoSize = true;
            this.label_PixelIDH.Location = new System.Drawing.Point(107, 23);
            this.label_PixelIDH.Name = "label_PixelIDH";
            this.label_PixelIDH.Size = new System.Drawing.Size(40, 13);
            this.label_PixelIDH.TabIndex = 22;
            this.label_PixelIDH.Text = "header";
            // 
            // numericUpDown_PixelID
            // 
            this.numericUpDown_PixelID.Enabled = false;
            this.numericUpDown_PixelID.Location = new System.Drawing.Point(67, 19);
            this.numericUpDown_PixelID.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_PixelID.Name = "numericUpDown_PixelID";
            this.numericUpDown_PixelID.Size = new System.Drawing.Size(31, 20);
            this.numericUpDown_PixelID.TabIndex = 20;
            this.numericUpDown_PixelID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_PixelID.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_PixelID.ValueChanged += new System.EventHandler(this.numericUpDown_PixelID_ValueChanged);
            // 
            // label_PixelID
            // 
            this.label_PixelID.AutoSize = true;
            this.label_PixelID.Location = new System.Drawing.Point(6, 23);
            this.label_PixelID.Name = "label_PixelID";
            this.label_PixelID.Size = new System.Drawing.Size(46, 13);
            this.label_PixelID.TabIndex = 20;
            this.label_PixelID.Text = "Pixel ID:";
            // 
            // label_DateH
            // 
            this.label_DateH.AutoSize = true;
            this.label_DateH.Location = new System.Drawing.Point(107, 49);
            this.label_DateH.Name = "label_DateH";
            this.label_DateH.Size = new System.Drawing.Size(40, 13);
            this.label_DateH.TabIndex = 19;
            this.label_DateH.Text = "header";
            // 
            // numericUpDown_Date
            // 
            this.numericUpDown_Date.Enabled = false;
            this.numericUpDown_Date.Location = new System.Drawing.Point(67, 45);
            this.numericUpDown_Date.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Date.Name = "numericUpDown_Date";
            this.numericUpDown_Date.Size = new System.Drawing.Size(31, 20);
            this.numericUpDown_Date.TabIndex = 21;
            this.numericUpDown_Date.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Date.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown_Date.ValueChanged += new System.EventHandler(this.numericUpDown_Date_ValueChanged);
            // 
            // label_Date
            // 
            this.label_Date.AutoSize = true;
            this.label_Date.Location = new System.Drawing.Point(6, 49);
            this.label_Date.Name = "label_Date";
            this.label_Date.Size = new System.Drawing.Size(33, 13);
            this.label_Date.TabIndex = 17;
            this.label_Date.Text = "Date:";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(12, 30);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(554, 630);
            this.tabControl1.TabIndex = 31;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Controls.Add(this.groupBox_TimeSteps);
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox_Time);
            this.tabPage1.Controls.Add(this.groupBox_Raw);
            this.tabPage1.Controls.Add(this.button_TimeFromRawData);
            this.tabPage1.Controls.Add(this.listBox_preview);
            this.tabPage1.Controls.Add(this.groupBox_columns);
            this.tabPage1.Controls.Add(this.button_CreateDfs0Raw);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(546, 604);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Create dfs0 from Raw";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox_TimeSteps
            // 
            this.groupBox_TimeSteps.Controls.Add(this.label_OutTS);
            this.groupBox_TimeSteps.Controls.Add(this.label_InTS);
            this.groupBox_TimeSteps.Controls.Add(this.comboBox_OutTS);
            this.groupBox_TimeSteps.Controls.Add(this.comboBox_InTS);
            this.groupBox_TimeSteps.Location = new System.Drawing.Point(11, 425);
            this.groupBox_TimeSteps.Name = "groupBox_TimeSteps";
            this.groupBox_TimeSteps.Size = new System.Drawing.Size(351, 76);
            this.groupBox_TimeSteps.TabIndex = 6;
            this.groupBox_TimeSteps.TabStop = false;
            this.groupBox_TimeSteps.Text = "Time Steps in Input and Output";
            // 
            // label_OutTS
            // 
            this.label_OutTS.AutoSize = true;
            this.label_OutTS.Location = new System.Drawing.Point(6, 46);
            this.label_OutTS.Name = "label_OutTS";
            this.label_OutTS.Size = new System.Drawing.Size(110, 13);
            this.label_OutTS.TabIndex = 3;
            this.label_OutTS.Text = "Output dfs0 time step:";
            // 
            // label_InTS
            // 
            this.label_InTS.AutoSize = true;
            this.label_InTS.Location = new System.Drawing.Point(6, 22);
            this.label_InTS.Name = "label_InTS";
            this.label_InTS.Size = new System.Drawing.Size(103, 13);
            this.label_InTS.TabIndex = 2;
            this.label_InTS.Text = "Input data time step:";
            // 
            // comboBox_OutTS
            // 
            this.comboBox_OutTS.FormattingEnabled = true;
            this.comboBox_OutTS.Items.AddRange(new object[] {
            "Same as Input"});
            this.comboBox_OutTS.Location = new System.Drawing.Point(129, 46);
            this.comboBox_OutTS.Name = "comboBox_OutTS";
            this.comboBox_OutTS.Size = new System.Drawing.Size(216, 21);
            this.comboBox_OutTS.TabIndex = 1;
            this.comboBox_OutTS.SelectedIndexChanged += new System.EventHandler(this.comboBox_OutTS_SelectedIndexChanged);
            // 
            // comboBox_InTS
            // 
            this.comboBox_InTS.FormattingEnabled = true;
            this.comboBox_InTS.Items.AddRange(new object[] {
            "Hourly through 2001, 15 Min 2002 onward",
            "15 Min",
            "Hourly",
            "Daily"});
            this.comboBox_InTS.Location = new System.Drawing.Point(129, 19);
            this.comboBox_InTS.Name = "comboBox_InTS";
            this.comboBox_InTS.Size = new System.Drawing.Size(216, 21);
            this.comboBox_InTS.TabIndex = 0;
            this.comboBox_InTS.SelectedIndexChanged += new System.EventHandler(this.comboBox_InTS_SelectedIndexChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkBox_NonEq1);
            this.groupBox5.Location = new System.Drawing.Point(11, 504);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(401, 47);
            this.groupBox5.TabIndex = 7;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Compression Option";
            // 
            // checkBox_NonEq1
            // 
            this.checkBox_NonEq1.AutoSize = true;
            this.checkBox_NonEq1.Checked = true;
            this.checkBox_NonEq1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_NonEq1.Location = new System.Drawing.Point(9, 19);
            this.checkBox_NonEq1.Name = "checkBox_NonEq1";
            this.checkBox_NonEq1.Size = new System.Drawing.Size(393, 17);
            this.checkBox_NonEq1.TabIndex = 0;
            this.checkBox_NonEq1.Text = "Use Non equidistant Calendar Axis and remove most of the zero rainfall values";
            this.checkBox_NonEq1.UseVisualStyleBackColor = true;
            // 
            // groupBox_Time
            // 
            this.groupBox_Time.Controls.Add(this.textBox_2002TS);
            this.groupBox_Time.Controls.Add(this.textBox_2001TS);
            this.groupBox_Time.Controls.Add(this.label_2002TS);
            this.groupBox_Time.Controls.Add(this.label_2001TS);
            this.groupBox_Time.Controls.Add(this.label_TS);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEyyyy);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DSyyyy);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DSmo);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEmo);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DSdd);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEdd);
            this.groupBox_Time.Controls.Add(this.label2);
            this.groupBox_Time.Controls.Add(this.label1);
            this.groupBox_Time.Controls.Add(this.label_days);
            this.groupBox_Time.Controls.Add(this.label_DateEnd);
            this.groupBox_Time.Controls.Add(this.label_DateStart);
            this.groupBox_Time.Location = new System.Drawing.Point(11, 319);
            this.groupBox_Time.Name = "groupBox_Time";
            this.groupBox_Time.Size = new System.Drawing.Size(351, 100);
            this.groupBox_Time.TabIndex = 4;
            this.groupBox_Time.TabStop = false;
            this.groupBox_Time.Text = "Extraction period";
            // 
            // textBox_2002TS
            // 
            this.textBox_2002TS.Location = new System.Drawing.Point(302, 68);
            this.textBox_2002TS.Name = "textBox_2002TS";
            this.textBox_2002TS.Size = new System.Drawing.Size(43, 20);
            this.textBox_2002TS.TabIndex = 71;
            this.textBox_2002TS.Text = "15";
            // 
            // textBox_2001TS
            // 
            this.textBox_2001TS.Location = new System.Drawing.Point(302, 42);
            this.textBox_2001TS.Name = "textBox_2001TS";
            this.textBox_2001TS.Size = new System.Drawing.Size(43, 20);
            this.textBox_2001TS.TabIndex = 70;
            this.textBox_2001TS.Text = "60";
            // 
            // label_2002TS
            // 
            this.label_2002TS.AutoSize = true;
            this.label_2002TS.Location = new System.Drawing.Point(228, 72);
            this.label_2002TS.Name = "label_2002TS";
            this.label_2002TS.Size = new System.Drawing.Size(71, 13);
            this.label_2002TS.TabIndex = 69;
            this.label_2002TS.Text = "2002 Onward";
            // 
            // label_2001TS
            // 
            this.label_2001TS.AutoSize = true;
            this.label_2001TS.Location = new System.Drawing.Point(230, 46);
            this.label_2001TS.Name = "label_2001TS";
            this.label_2001TS.Size = new System.Drawing.Size(65, 13);
            this.label_2001TS.TabIndex = 68;
            this.label_2001TS.Text = "Before 2002";
            // 
            // label_TS
            // 
            this.label_TS.AutoSize = true;
            this.label_TS.Location = new System.Drawing.Point(233, 22);
            this.label_TS.Name = "label_TS";
            this.label_TS.Size = new System.Drawing.Size(85, 13);
            this.label_TS.TabIndex = 67;
            this.label_TS.Text = "Time Steps (min)";
            // 
            // numericUpDown_DEyyyy
            // 
            this.numericUpDown_DEyyyy.Location = new System.Drawing.Point(68, 66);
            this.numericUpDown_DEyyyy.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown_DEyyyy.Name = "numericUpDown_DEyyyy";
            this.numericUpDown_DEyyyy.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_DEyyyy.TabIndex = 7;
            this.numericUpDown_DEyyyy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEyyyy.Value = new decimal(new int[] {
            2020,
            0,
            0,
            0});
            this.numericUpDown_DEyyyy.ValueChanged += new System.EventHandler(this.numericUpDown_DEyyyy_ValueChanged);
            // 
            // numericUpDown_DSyyyy
            // 
            this.numericUpDown_DSyyyy.Location = new System.Drawing.Point(68, 39);
            this.numericUpDown_DSyyyy.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown_DSyyyy.Name = "numericUpDown_DSyyyy";
            this.numericUpDown_DSyyyy.Size = new System.Drawing.Size(50, 20);
            this.numericUpDown_DSyyyy.TabIndex = 1;
            this.numericUpDown_DSyyyy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DSyyyy.Value = new decimal(new int[] {
            1996,
            0,
            0,
            0});
            this.numericUpDown_DSyyyy.ValueChanged += new System.EventHandler(this.numericUpDown_DSyyyy_ValueChanged);
            // 
            // numericUpDown_DSmo
            // 
            this.numericUpDown_DSmo.Location = new System.Drawing.Point(124, 39);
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
            this.numericUpDown_DSmo.TabIndex = 2;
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
            this.numericUpDown_DEmo.Location = new System.Drawing.Point(124, 66);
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
            this.numericUpDown_DEmo.TabIndex = 8;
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
            this.numericUpDown_DSdd.Location = new System.Drawing.Point(170, 39);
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
            this.numericUpDown_DSdd.TabIndex = 3;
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
            this.numericUpDown_DEdd.Location = new System.Drawing.Point(170, 66);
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
            this.numericUpDown_DEdd.TabIndex = 9;
            this.numericUpDown_DEdd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEdd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_DEdd.ValueChanged += new System.EventHandler(this.numericUpDown_DEdd_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(74, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(27, 13);
            this.label2.TabIndex = 66;
            this.label2.Text = "yyyy";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(126, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 13);
            this.label1.TabIndex = 65;
            this.label1.Text = "mm";
            // 
            // label_days
            // 
            this.label_days.AutoSize = true;
            this.label_days.Location = new System.Drawing.Point(174, 20);
            this.label_days.Name = "label_days";
            this.label_days.Size = new System.Drawing.Size(19, 13);
            this.label_days.TabIndex = 54;
            this.label_days.Text = "dd";
            // 
            // label_DateEnd
            // 
            this.label_DateEnd.AutoSize = true;
            this.label_DateEnd.Location = new System.Drawing.Point(6, 68);
            this.label_DateEnd.Name = "label_DateEnd";
            this.label_DateEnd.Size = new System.Drawing.Size(55, 13);
            this.label_DateEnd.TabIndex = 48;
            this.label_DateEnd.Text = "Date End:";
            // 
            // label_DateStart
            // 
            this.label_DateStart.AutoSize = true;
            this.label_DateStart.Location = new System.Drawing.Point(6, 41);
            this.label_DateStart.Name = "label_DateStart";
            this.label_DateStart.Size = new System.Drawing.Size(58, 13);
            this.label_DateStart.TabIndex = 0;
            this.label_DateStart.Text = "Date Start:";
            // 
            // groupBox_Raw
            // 
            this.groupBox_Raw.Controls.Add(this.comboBox_PathRaw);
            this.groupBox_Raw.Controls.Add(this.textBox_NameRaw);
            this.groupBox_Raw.Controls.Add(this.label_PathRaw);
            this.groupBox_Raw.Controls.Add(this.label_NameRaw);
            this.groupBox_Raw.Controls.Add(this.button_FileRaw);
            this.groupBox_Raw.Location = new System.Drawing.Point(11, 6);
            this.groupBox_Raw.Name = "groupBox_Raw";
            this.groupBox_Raw.Size = new System.Drawing.Size(528, 87);
            this.groupBox_Raw.TabIndex = 1;
            this.groupBox_Raw.TabStop = false;
            this.groupBox_Raw.Text = "Raw Data File";
            // 
            // comboBox_PathRaw
            // 
            this.comboBox_PathRaw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathRaw.FormattingEnabled = true;
            this.comboBox_PathRaw.Location = new System.Drawing.Point(45, 50);
            this.comboBox_PathRaw.MaxDropDownItems = 1;
            this.comboBox_PathRaw.Name = "comboBox_PathRaw";
            this.comboBox_PathRaw.Size = new System.Drawing.Size(475, 21);
            this.comboBox_PathRaw.TabIndex = 14;
            this.comboBox_PathRaw.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathRaw_SelectedIndexChanged);
            // 
            // button_TimeFromRawData
            // 
            this.button_TimeFromRawData.Enabled = false;
            this.button_TimeFromRawData.Location = new System.Drawing.Point(309, 190);
            this.button_TimeFromRawData.Name = "button_TimeFromRawData";
            this.button_TimeFromRawData.Size = new System.Drawing.Size(115, 64);
            this.button_TimeFromRawData.TabIndex = 5;
            this.button_TimeFromRawData.Text = "Set extraction period and minimum time step from raw data";
            this.button_TimeFromRawData.UseVisualStyleBackColor = true;
            this.button_TimeFromRawData.Click += new System.EventHandler(this.button_TimeFromRawData_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.button_ModifySHE);
            this.tabPage3.Controls.Add(this.groupBox4);
            this.tabPage3.Controls.Add(this.groupBox3);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(549, 559);
            this.tabPage3.TabIndex = 1;
            this.tabPage3.Text = "Modify SHE file";
            this.tabPage3.UseVisualStyleBackColor = true;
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
            this.groupBox4.Text = "SHE File";
            // 
            // comboBox_PathSHE
            // 
            this.comboBox_PathSHE.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathSHE.FormattingEnabled = true;
            this.comboBox_PathSHE.Location = new System.Drawing.Point(45, 50);
            this.comboBox_PathSHE.MaxDropDownItems = 1;
            this.comboBox_PathSHE.Name = "comboBox_PathSHE";
            this.comboBox_PathSHE.Size = new System.Drawing.Size(476, 21);
            this.comboBox_PathSHE.TabIndex = 19;
            this.comboBox_PathSHE.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathSHE_SelectedIndexChanged);
            // 
            // label_FileSHE
            // 
            this.label_FileSHE.AutoSize = true;
            this.label_FileSHE.Location = new System.Drawing.Point(9, 23);
            this.label_FileSHE.Name = "label_FileSHE";
            this.label_FileSHE.Size = new System.Drawing.Size(82, 13);
            this.label_FileSHE.TabIndex = 21;
            this.label_FileSHE.Text = "SHE File Name:";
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
            this.button_FileSHE.Location = new System.Drawing.Point(483, 18);
            this.button_FileSHE.Name = "button_FileSHE";
            this.button_FileSHE.Size = new System.Drawing.Size(37, 22);
            this.button_FileSHE.TabIndex = 18;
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
            this.textBox_NameSHE.TabIndex = 17;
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
            this.groupBox3.Text = "Dfs0 Files Path";
            // 
            // comboBox_PathDfs0
            // 
            this.comboBox_PathDfs0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathDfs0.FormattingEnabled = true;
            this.comboBox_PathDfs0.Location = new System.Drawing.Point(45, 50);
            this.comboBox_PathDfs0.MaxDropDownItems = 1;
            this.comboBox_PathDfs0.Name = "comboBox_PathDfs0";
            this.comboBox_PathDfs0.Size = new System.Drawing.Size(476, 21);
            this.comboBox_PathDfs0.TabIndex = 19;
            this.comboBox_PathDfs0.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathDfs0_SelectedIndexChanged);
            // 
            // label_NameDfs0
            // 
            this.label_NameDfs0.AutoSize = true;
            this.label_NameDfs0.Location = new System.Drawing.Point(9, 23);
            this.label_NameDfs0.Name = "label_NameDfs0";
            this.label_NameDfs0.Size = new System.Drawing.Size(82, 13);
            this.label_NameDfs0.TabIndex = 21;
            this.label_NameDfs0.Text = "Dfs0 File Name:";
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
            this.button_FileDfs0.Location = new System.Drawing.Point(483, 18);
            this.button_FileDfs0.Name = "button_FileDfs0";
            this.button_FileDfs0.Size = new System.Drawing.Size(37, 22);
            this.button_FileDfs0.TabIndex = 18;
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
            this.textBox_NameDfs0.TabIndex = 17;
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
            // openFileDialog_FileCsv
            // 
            this.openFileDialog_FileCsv.DefaultExt = "*.csv";
            this.openFileDialog_FileCsv.FileName = "*.csv";
            this.openFileDialog_FileCsv.Filter = "CSV file|*.csv|Text file|*.txt|All files|*.*";
            this.openFileDialog_FileCsv.Title = "CSV file with GOES ET data from USGS";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBox_Undefined);
            this.groupBox1.Location = new System.Drawing.Point(11, 555);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(210, 44);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Undefined Option";
            // 
            // checkBox_Undefined
            // 
            this.checkBox_Undefined.AutoSize = true;
            this.checkBox_Undefined.Checked = true;
            this.checkBox_Undefined.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Undefined.Location = new System.Drawing.Point(9, 19);
            this.checkBox_Undefined.Name = "checkBox_Undefined";
            this.checkBox_Undefined.Size = new System.Drawing.Size(197, 17);
            this.checkBox_Undefined.TabIndex = 0;
            this.checkBox_Undefined.Text = "Replace Undefined values with zero";
            this.checkBox_Undefined.UseVisualStyleBackColor = true;
            // 
            // NEXRAD_Rain_SFWMD_to_dfs0
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 685);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(576, 685);
            this.MinimumSize = new System.Drawing.Size(576, 685);
            this.Name = "NEXRAD_Rain_SFWMD_to_dfs0";
            this.Text = "Conversion of NEXRAD Rain from SFWMD to dfs0 files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NEXRAD_Rain_SFWMD_to_dfs0_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NEXRAD_Rain_SFWMD_to_dfs0_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_columns.ResumeLayout(false);
            this.groupBox_columns.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PixelID)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Date)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox_TimeSteps.ResumeLayout(false);
            this.groupBox_TimeSteps.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox_Time.ResumeLayout(false);
            this.groupBox_Time.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEyyyy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSyyyy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEdd)).EndInit();
            this.groupBox_Raw.ResumeLayout(false);
            this.groupBox_Raw.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileRaw;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Label label_PathRaw;
        private System.Windows.Forms.TextBox textBox_NameRaw;
        private System.Windows.Forms.Button button_FileRaw;
        private System.Windows.Forms.Label label_NameRaw;
        private System.Windows.Forms.Button button_CreateDfs0Raw;
        private System.Windows.Forms.ListBox listBox_preview;
        private System.Windows.Forms.GroupBox groupBox_columns;
        private System.Windows.Forms.Label label_ValueH;
        private System.Windows.Forms.NumericUpDown numericUpDown_Value;
        private System.Windows.Forms.Label label_Value;
        private System.Windows.Forms.Label label_PixelIDH;
        private System.Windows.Forms.NumericUpDown numericUpDown_PixelID;
        private System.Windows.Forms.Label label_PixelID;
        private System.Windows.Forms.Label label_DateH;
        private System.Windows.Forms.NumericUpDown numericUpDown_Date;
        private System.Windows.Forms.Label label_Date;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Label label_NameDfs0;
        private System.Windows.Forms.Button button_FileDfs0;
        private System.Windows.Forms.TextBox textBox_NameDfs0;
        private System.Windows.Forms.Label label_PathDfs0;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileDfs0;
        private System.Windows.Forms.GroupBox groupBox_Raw;
        private System.Windows.Forms.Button button_ModifySHE;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label_FileSHE;
        private System.Windows.Forms.Label label_PathSHE;
        private System.Windows.Forms.Button button_FileSHE;
        private System.Windows.Forms.TextBox textBox_NameSHE;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileSHE;
        private System.Windows.Forms.GroupBox groupBox_Time;
        private System.Windows.Forms.NumericUpDown numericUpDown_DEyyyy;
        private System.Windows.Forms.NumericUpDown numericUpDown_DSyyyy;
        private System.Windows.Forms.NumericUpDown numericUpDown_DSmo;
        private System.Windows.Forms.NumericUpDown numericUpDown_DEmo;
        private System.Windows.Forms.NumericUpDown numericUpDown_DSdd;
        private System.Windows.Forms.NumericUpDown numericUpDown_DEdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_days;
        private System.Windows.Forms.Label label_DateEnd;
        private System.Windows.Forms.Label label_DateStart;
        private System.Windows.Forms.Button button_TimeFromRawData;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileCsv;
        private System.Windows.Forms.ComboBox comboBox_PathRaw;
        private System.Windows.Forms.ComboBox comboBox_PathSHE;
        private System.Windows.Forms.ComboBox comboBox_PathDfs0;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox checkBox_NonEq1;
        private System.Windows.Forms.GroupBox groupBox_TimeSteps;
        private System.Windows.Forms.Label label_TimeH;
        private System.Windows.Forms.NumericUpDown numericUpDown_Time;
        private System.Windows.Forms.Label label_Time;
        private System.Windows.Forms.ComboBox comboBox_TimeF;
        private System.Windows.Forms.ComboBox comboBox_DateF;
        private System.Windows.Forms.Label label_OutTS;
        private System.Windows.Forms.Label label_InTS;
        private System.Windows.Forms.ComboBox comboBox_OutTS;
        private System.Windows.Forms.ComboBox comboBox_InTS;
        private System.Windows.Forms.TextBox textBox_2002TS;
        private System.Windows.Forms.TextBox textBox_2001TS;
        private System.Windows.Forms.Label label_2002TS;
        private System.Windows.Forms.Label label_2001TS;
        private System.Windows.Forms.Label label_TS;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox_Undefined;
    }
}
