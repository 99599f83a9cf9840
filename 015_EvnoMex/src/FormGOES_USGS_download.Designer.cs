namespace EvnoMex
{
    partial class FormGOES_USGS_download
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGOES_USGS_download));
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
            this.button_download = new System.Windows.Forms.Button();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label_tmp2 = new System.Windows.Forms.Label();
            this.label_tmp3 = new System.Windows.Forms.Label();
            this.checkBox_txt = new System.Windows.Forms.CheckBox();
            this.checkBox_zip = new System.Windows.Forms.CheckBox();
            this.label_tmp1 = new System.Windows.Forms.Label();
            this.textBox_outcsv1 = new System.Windows.Forms.TextBox();
            this.label_outcsv1 = new System.Windows.Forms.Label();
            this.comboBox_Items = new System.Windows.Forms.ComboBox();
            this.label_item = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numericUpDown_MaxDays = new System.Windows.Forms.NumericUpDown();
            this.label_MaxDays = new System.Windows.Forms.Label();
            this.textBox_outcsv2 = new System.Windows.Forms.TextBox();
            this.label_outcsv2 = new System.Windows.Forms.Label();
            this.checkBoxExtrap = new System.Windows.Forms.CheckBox();
            this.checkBoxInterp = new System.Windows.Forms.CheckBox();
            this.numericUpDown_yStart = new System.Windows.Forms.NumericUpDown();
            this.label_year = new System.Windows.Forms.Label();
            this.numericUpDown_yEnd = new System.Windows.Forms.NumericUpDown();
            this.button_process = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.comboBox_PathCsv = new System.Windows.Forms.ComboBox();
            this.label_Namecsv = new System.Windows.Forms.Label();
            this.label_Pathcsv = new System.Windows.Forms.Label();
            this.button_Filecsv = new System.Windows.Forms.Button();
            this.textBox_NameCsv = new System.Windows.Forms.TextBox();
            this.openFileDialog_FileCsv = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_yStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_yEnd)).BeginInit();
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
            // openFileDialog_FileRaw
            // 
            this.openFileDialog_FileRaw.DefaultExt = "*.txt";
            this.openFileDialog_FileRaw.FileName = "*.txt";
            this.openFileDialog_FileRaw.Filter = "Text file|*.txt|Data file|*.dat|CSV file|*.csv|All files|*.*";
            this.openFileDialog_FileRaw.Title = "Text file with the list of Pixels ID to process";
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
            this.textBox_NameRaw.Location = new System.Drawing.Point(72, 19);
            this.textBox_NameRaw.Name = "textBox_NameRaw";
            this.textBox_NameRaw.ReadOnly = true;
            this.textBox_NameRaw.Size = new System.Drawing.Size(405, 20);
            this.textBox_NameRaw.TabIndex = 1;
            // 
            // button_FileRaw
            // 
            this.button_FileRaw.Location = new System.Drawing.Point(483, 17);
            this.button_FileRaw.Name = "button_FileRaw";
            this.button_FileRaw.Size = new System.Drawing.Size(37, 22);
            this.button_FileRaw.TabIndex = 2;
            this.button_FileRaw.Text = "...";
            this.button_FileRaw.UseVisualStyleBackColor = true;
            this.button_FileRaw.Click += new System.EventHandler(this.button_FileRaw_Click);
            // 
            // label_NameRaw
            // 
            this.label_NameRaw.AutoSize = true;
            this.label_NameRaw.Location = new System.Drawing.Point(9, 23);
            this.label_NameRaw.Name = "label_NameRaw";
            this.label_NameRaw.Size = new System.Drawing.Size(55, 13);
            this.label_NameRaw.TabIndex = 16;
            this.label_NameRaw.Text = "File name:";
            // 
            // button_download
            // 
            this.button_download.Enabled = false;
            this.button_download.Location = new System.Drawing.Point(401, 218);
            this.button_download.Name = "button_download";
            this.button_download.Size = new System.Drawing.Size(129, 46);
            this.button_download.TabIndex = 4;
            this.button_download.Text = "Download data and create csv file";
            this.button_download.UseVisualStyleBackColor = true;
            this.button_download.Click += new System.EventHandler(this.button_download_Click);
            // 
            // listBox1
            // 
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(11, 99);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox1.Size = new System.Drawing.Size(528, 82);
            this.listBox1.TabIndex = 2;
            this.listBox1.TabStop = false;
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
            this.tabPage1.Controls.Add(this.groupBox5);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.listBox1);
            this.tabPage1.Controls.Add(this.button_download);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(549, 293);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Download";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label_tmp2);
            this.groupBox5.Controls.Add(this.label_tmp3);
            this.groupBox5.Controls.Add(this.checkBox_txt);
            this.groupBox5.Controls.Add(this.checkBox_zip);
            this.groupBox5.Controls.Add(this.label_tmp1);
            this.groupBox5.Controls.Add(this.textBox_outcsv1);
            this.groupBox5.Controls.Add(this.label_outcsv1);
            this.groupBox5.Controls.Add(this.comboBox_Items);
            this.groupBox5.Controls.Add(this.label_item);
            this.groupBox5.Location = new System.Drawing.Point(11, 187);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(375, 100);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Options";
            // 
            // label_tmp2
            // 
            this.label_tmp2.AutoSize = true;
            this.label_tmp2.Location = new System.Drawing.Point(147, 78);
            this.label_tmp2.Name = "label_tmp2";
            this.label_tmp2.Size = new System.Drawing.Size(100, 13);
            this.label_tmp2.TabIndex = 52;
            this.label_tmp2.Text = " and uncompressed";
            // 
            // label_tmp3
            // 
            this.label_tmp3.AutoSize = true;
            this.label_tmp3.Location = new System.Drawing.Point(279, 78);
            this.label_tmp3.Name = "label_tmp3";
            this.label_tmp3.Size = new System.Drawing.Size(31, 13);
            this.label_tmp3.TabIndex = 51;
            this.label_tmp3.Text = " files.";
            // 
            // checkBox_txt
            // 
            this.checkBox_txt.AutoSize = true;
            this.checkBox_txt.Location = new System.Drawing.Point(248, 77);
            this.checkBox_txt.Name = "checkBox_txt";
            this.checkBox_txt.Size = new System.Drawing.Size(37, 17);
            this.checkBox_txt.TabIndex = 4;
            this.checkBox_txt.Text = "txt";
            this.checkBox_txt.UseVisualStyleBackColor = true;
            // 
            // checkBox_zip
            // 
            this.checkBox_zip.AutoSize = true;
            this.checkBox_zip.Location = new System.Drawing.Point(115, 77);
            this.checkBox_zip.Name = "checkBox_zip";
            this.checkBox_zip.Size = new System.Drawing.Size(39, 17);
            this.checkBox_zip.TabIndex = 3;
            this.checkBox_zip.Text = "zip";
            this.checkBox_zip.UseVisualStyleBackColor = true;
            // 
            // label_tmp1
            // 
            this.label_tmp1.AutoSize = true;
            this.label_tmp1.Location = new System.Drawing.Point(13, 78);
            this.label_tmp1.Name = "label_tmp1";
            this.label_tmp1.Size = new System.Drawing.Size(102, 13);
            this.label_tmp1.TabIndex = 48;
            this.label_tmp1.Text = "Delete downloaded ";
            // 
            // textBox_outcsv1
            // 
            this.textBox_outcsv1.Location = new System.Drawing.Point(123, 47);
            this.textBox_outcsv1.Name = "textBox_outcsv1";
            this.textBox_outcsv1.Size = new System.Drawing.Size(246, 20);
            this.textBox_outcsv1.TabIndex = 2;
            // 
            // label_outcsv1
            // 
            this.label_outcsv1.AutoSize = true;
            this.label_outcsv1.Location = new System.Drawing.Point(13, 51);
            this.label_outcsv1.Name = "label_outcsv1";
            this.label_outcsv1.Size = new System.Drawing.Size(107, 13);
            this.label_outcsv1.TabIndex = 47;
            this.label_outcsv1.Text = "Output csv file name:";
            // 
            // comboBox_Items
            // 
            this.comboBox_Items.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Items.FormattingEnabled = true;
            this.comboBox_Items.Items.AddRange(new object[] {
            "PET (mm/day) ",
            "RET (mm/day) ",
            "solar (MJ/m2/day) ",
            "RHmax (%) ",
            "RHmin (%) ",
            "Tmax (C) ",
            "Tmin (C) ",
            "Wind (m/s) "});
            this.comboBox_Items.Location = new System.Drawing.Point(108, 17);
            this.comboBox_Items.MaxDropDownItems = 1;
            this.comboBox_Items.Name = "comboBox_Items";
            this.comboBox_Items.Size = new System.Drawing.Size(138, 21);
            this.comboBox_Items.TabIndex = 1;
            this.comboBox_Items.SelectedIndexChanged += new System.EventHandler(this.comboBox_Items_SelectedIndexChanged);
            // 
            // label_item
            // 
            this.label_item.AutoSize = true;
            this.label_item.Location = new System.Drawing.Point(13, 21);
            this.label_item.Name = "label_item";
            this.label_item.Size = new System.Drawing.Size(92, 13);
            this.label_item.TabIndex = 45;
            this.label_item.Text = "Column to extract:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboBox_PathIn);
            this.groupBox2.Controls.Add(this.textBox_NameRaw);
            this.groupBox2.Controls.Add(this.label_PathRaw);
            this.groupBox2.Controls.Add(this.label_NameRaw);
            this.groupBox2.Controls.Add(this.button_FileRaw);
            this.groupBox2.Location = new System.Drawing.Point(11, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(528, 87);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Text File with the list of Pixel IDs";
            // 
            // comboBox_PathIn
            // 
            this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn.FormattingEnabled = true;
            this.comboBox_PathIn.Location = new System.Drawing.Point(45, 50);
            this.comboBox_PathIn.MaxDropDownItems = 1;
            this.comboBox_PathIn.Name = "comboBox_PathIn";
            this.comboBox_PathIn.Size = new System.Drawing.Size(476, 21);
            this.comboBox_PathIn.TabIndex = 3;
            this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.groupBox1);
            this.tabPage2.Controls.Add(this.button_process);
            this.tabPage2.Controls.Add(this.groupBox3);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(549, 293);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Processing";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numericUpDown_MaxDays);
            this.groupBox1.Controls.Add(this.label_MaxDays);
            this.groupBox1.Controls.Add(this.textBox_outcsv2);
            this.groupBox1.Controls.Add(this.label_outcsv2);
            this.groupBox1.Controls.Add(this.checkBoxExtrap);
            this.groupBox1.Controls.Add(this.checkBoxInterp);
            this.groupBox1.Controls.Add(this.numericUpDown_yStart);
            this.groupBox1.Controls.Add(this.label_year);
            this.groupBox1.Controls.Add(this.numericUpDown_yEnd);
            this.groupBox1.Location = new System.Drawing.Point(11, 99);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(432, 188);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // numericUpDown_MaxDays
            // 
            this.numericUpDown_MaxDays.Location = new System.Drawing.Point(341, 65);
            this.numericUpDown_MaxDays.Maximum = new decimal(new int[] {
            366,
            0,
            0,
            0});
            this.numericUpDown_MaxDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_MaxDays.Name = "numericUpDown_MaxDays";
            this.numericUpDown_MaxDays.Size = new System.Drawing.Size(49, 20);
            this.numericUpDown_MaxDays.TabIndex = 55;
            this.numericUpDown_MaxDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_MaxDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // label_MaxDays
            // 
            this.label_MaxDays.AutoSize = true;
            this.label_MaxDays.Location = new System.Drawing.Point(396, 67);
            this.label_MaxDays.Name = "label_MaxDays";
            this.label_MaxDays.Size = new System.Drawing.Size(29, 13);
            this.label_MaxDays.TabIndex = 56;
            this.label_MaxDays.Text = "days";
            // 
            // textBox_outcsv2
            // 
            this.textBox_outcsv2.Location = new System.Drawing.Point(130, 154);
            this.textBox_outcsv2.Name = "textBox_outcsv2";
            this.textBox_outcsv2.Size = new System.Drawing.Size(246, 20);
            this.textBox_outcsv2.TabIndex = 5;
            // 
            // label_outcsv2
            // 
            this.label_outcsv2.AutoSize = true;
            this.label_outcsv2.Location = new System.Drawing.Point(20, 158);
            this.label_outcsv2.Name = "label_outcsv2";
            this.label_outcsv2.Size = new System.Drawing.Size(107, 13);
            this.label_outcsv2.TabIndex = 54;
            this.label_outcsv2.Text = "Output csv file name:";
            // 
            // checkBoxExtrap
            // 
            this.checkBoxExtrap.AutoSize = true;
            this.checkBoxExtrap.Checked = true;
            this.checkBoxExtrap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxExtrap.Location = new System.Drawing.Point(20, 112);
            this.checkBoxExtrap.Name = "checkBoxExtrap";
            this.checkBoxExtrap.Size = new System.Drawing.Size(327, 17);
            this.checkBoxExtrap.TabIndex = 4;
            this.checkBoxExtrap.Text = "Larger interpolations and extrapolations from Julian-Day average";
            this.checkBoxExtrap.UseVisualStyleBackColor = true;
            // 
            // checkBoxInterp
            // 
            this.checkBoxInterp.AutoSize = true;
            this.checkBoxInterp.Checked = true;
            this.checkBoxInterp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInterp.Location = new System.Drawing.Point(20, 66);
            this.checkBoxInterp.Name = "checkBoxInterp";
            this.checkBoxInterp.Size = new System.Drawing.Size(326, 17);
            this.checkBoxInterp.TabIndex = 3;
            this.checkBoxInterp.Text = "Interpolate from previous and next days to fill missing data up to ";
            this.checkBoxInterp.UseVisualStyleBackColor = true;
            // 
            // numericUpDown_yStart
            // 
            this.numericUpDown_yStart.Location = new System.Drawing.Point(123, 20);
            this.numericUpDown_yStart.Maximum = new decimal(new int[] {
            2500,
            0,
            0,
            0});
            this.numericUpDown_yStart.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numericUpDown_yStart.Name = "numericUpDown_yStart";
            this.numericUpDown_yStart.Size = new System.Drawing.Size(49, 20);
            this.numericUpDown_yStart.TabIndex = 1;
            this.numericUpDown_yStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_yStart.Value = new decimal(new int[] {
            1996,
            0,
            0,
            0});
            // 
            // label_year
            // 
            this.label_year.AutoSize = true;
            this.label_year.Location = new System.Drawing.Point(20, 24);
            this.label_year.Name = "label_year";
            this.label_year.Size = new System.Drawing.Size(97, 13);
            this.label_year.TabIndex = 20;
            this.label_year.Text = "Output year period:";
            // 
            // numericUpDown_yEnd
            // 
            this.numericUpDown_yEnd.Location = new System.Drawing.Point(182, 20);
            this.numericUpDown_yEnd.Maximum = new decimal(new int[] {
            2050,
            0,
            0,
            0});
            this.numericUpDown_yEnd.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numericUpDown_yEnd.Name = "numericUpDown_yEnd";
            this.numericUpDown_yEnd.Size = new System.Drawing.Size(49, 20);
            this.numericUpDown_yEnd.TabIndex = 2;
            this.numericUpDown_yEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_yEnd.Value = new decimal(new int[] {
            2011,
            0,
            0,
            0});
            // 
            // button_process
            // 
            this.button_process.Enabled = false;
            this.button_process.Location = new System.Drawing.Point(461, 222);
            this.button_process.Name = "button_process";
            this.button_process.Size = new System.Drawing.Size(78, 51);
            this.button_process.TabIndex = 3;
            this.button_process.Text = "Process data in csv file";
            this.button_process.UseVisualStyleBackColor = true;
            this.button_process.Click += new System.EventHandler(this.button_process_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.comboBox_PathCsv);
            this.groupBox3.Controls.Add(this.label_Namecsv);
            this.groupBox3.Controls.Add(this.label_Pathcsv);
            this.groupBox3.Controls.Add(this.button_Filecsv);
            this.groupBox3.Controls.Add(this.textBox_NameCsv);
            this.groupBox3.Location = new System.Drawing.Point(11, 6);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(528, 87);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Csv file with downloaded time series data ";
            // 
            // comboBox_PathCsv
            // 
            this.comboBox_PathCsv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathCsv.FormattingEnabled = true;
            this.comboBox_PathCsv.Location = new System.Drawing.Point(45, 50);
            this.comboBox_PathCsv.MaxDropDownItems = 10;
            this.comboBox_PathCsv.Name = "comboBox_PathCsv";
            this.comboBox_PathCsv.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBox_PathCsv.Size = new System.Drawing.Size(476, 21);
            this.comboBox_PathCsv.TabIndex = 3;
            this.comboBox_PathCsv.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathCsv_SelectedIndexChanged);
            // 
            // label_Namecsv
            // 
            this.label_Namecsv.AutoSize = true;
            this.label_Namecsv.Location = new System.Drawing.Point(9, 23);
            this.label_Namecsv.Name = "label_Namecsv";
            this.label_Namecsv.Size = new System.Drawing.Size(55, 13);
            this.label_Namecsv.TabIndex = 21;
            this.label_Namecsv.Text = "File name:";
            // 
            // label_Pathcsv
            // 
            this.label_Pathcsv.AutoSize = true;
            this.label_Pathcsv.Location = new System.Drawing.Point(9, 55);
            this.label_Pathcsv.Name = "label_Pathcsv";
            this.label_Pathcsv.Size = new System.Drawing.Size(32, 13);
            this.label_Pathcsv.TabIndex = 20;
            this.label_Pathcsv.Text = "Path:";
            // 
            // button_Filecsv
            // 
            this.button_Filecsv.Location = new System.Drawing.Point(483, 17);
            this.button_Filecsv.Name = "button_Filecsv";
            this.button_Filecsv.Size = new System.Drawing.Size(37, 22);
            this.button_Filecsv.TabIndex = 2;
            this.button_Filecsv.Text = "...";
            this.button_Filecsv.UseVisualStyleBackColor = true;
            this.button_Filecsv.Click += new System.EventHandler(this.button_Filecsv_Click);
            // 
            // textBox_NameCsv
            // 
            this.textBox_NameCsv.Location = new System.Drawing.Point(72, 19);
            this.textBox_NameCsv.Name = "textBox_NameCsv";
            this.textBox_NameCsv.ReadOnly = true;
            this.textBox_NameCsv.Size = new System.Drawing.Size(405, 20);
            this.textBox_NameCsv.TabIndex = 1;
            this.textBox_NameCsv.TextChanged += new System.EventHandler(this.textBox_Namecsv_TextChanged);
            // 
            // openFileDialog_FileCsv
            // 
            this.openFileDialog_FileCsv.DefaultExt = "*.csv";
            this.openFileDialog_FileCsv.FileName = "*.csv";
            this.openFileDialog_FileCsv.Filter = "csv file|*.csv|All files|*.*";
            this.openFileDialog_FileCsv.Title = "Time series csv file";
            // 
            // FormGOES_USGS_download
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(579, 379);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(595, 418);
            this.MinimumSize = new System.Drawing.Size(595, 418);
            this.Name = "FormGOES_USGS_download";
            this.Text = "Download GOES data from USGS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGOES_USGS_download_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGOES_USGS_download_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_MaxDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_yStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_yEnd)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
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
        private System.Windows.Forms.Button button_download;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Label label_Namecsv;
        private System.Windows.Forms.Button button_Filecsv;
        private System.Windows.Forms.TextBox textBox_NameCsv;
        private System.Windows.Forms.Label label_Pathcsv;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileCsv;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button_process;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBox_outcsv1;
        private System.Windows.Forms.Label label_outcsv1;
        private System.Windows.Forms.ComboBox comboBox_Items;
        private System.Windows.Forms.Label label_item;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxExtrap;
        private System.Windows.Forms.CheckBox checkBoxInterp;
        private System.Windows.Forms.NumericUpDown numericUpDown_yStart;
        private System.Windows.Forms.Label label_year;
        private System.Windows.Forms.NumericUpDown numericUpDown_yEnd;
        private System.Windows.Forms.Label label_tmp2;
        private System.Windows.Forms.Label label_tmp3;
        private System.Windows.Forms.CheckBox checkBox_txt;
        private System.Windows.Forms.CheckBox checkBox_zip;
        private System.Windows.Forms.Label label_tmp1;
        private System.Windows.Forms.TextBox textBox_outcsv2;
        private System.Windows.Forms.Label label_outcsv2;
        private System.Windows.Forms.ComboBox comboBox_PathIn;
        private System.Windows.Forms.ComboBox comboBox_PathCsv;
        private System.Windows.Forms.NumericUpDown numericUpDown_MaxDays;
        private System.Windows.Forms.Label label_MaxDays;
    }
}
