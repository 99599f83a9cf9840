namespace EvnoMex
{
    public partial class FormShape_plus_dfs0_to_dfs2_2016 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormShape_plus_dfs0_to_dfs2_2016));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_Dfs2In = new System.Windows.Forms.GroupBox();
            this.comboBox_Dfs2PathIn = new System.Windows.Forms.ComboBox();
            this.checkBox_Dfs2In = new System.Windows.Forms.CheckBox();
            this.textBox_Dfs2ProjIn = new System.Windows.Forms.TextBox();
            this.label_Dfs2ProjIn = new System.Windows.Forms.Label();
            this.label_Dfs2PathIn = new System.Windows.Forms.Label();
            this.textBox_Dfs2NameIn = new System.Windows.Forms.TextBox();
            this.button_Dfs2FileIn = new System.Windows.Forms.Button();
            this.label_Dfs2NameIn = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_Dfs2FileIn = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_Dfs2FileOut = new System.Windows.Forms.OpenFileDialog();
            this.button_TimeFromDfs0 = new System.Windows.Forms.Button();
            this.groupBox_Dfs2Out = new System.Windows.Forms.GroupBox();
            this.comboBox_Dfs2PathOut = new System.Windows.Forms.ComboBox();
            this.textBox_ItemUnit = new System.Windows.Forms.TextBox();
            this.label_ItemUnit = new System.Windows.Forms.Label();
            this.textBox_ItemType = new System.Windows.Forms.TextBox();
            this.label_ItemType = new System.Windows.Forms.Label();
            this.textBox_itemName = new System.Windows.Forms.TextBox();
            this.label_itemName = new System.Windows.Forms.Label();
            this.label_m6 = new System.Windows.Forms.Label();
            this.label_deg6 = new System.Windows.Forms.Label();
            this.label_m5 = new System.Windows.Forms.Label();
            this.label_m4 = new System.Windows.Forms.Label();
            this.label_deg5 = new System.Windows.Forms.Label();
            this.label_deg4 = new System.Windows.Forms.Label();
            this.textBox_Dfs2ProjOut = new System.Windows.Forms.TextBox();
            this.label_Dfs2ProjOut = new System.Windows.Forms.Label();
            this.textBox_oriOut = new System.Windows.Forms.TextBox();
            this.textBox_latOut = new System.Windows.Forms.TextBox();
            this.textBox_lonOut = new System.Windows.Forms.TextBox();
            this.label_oriOut = new System.Windows.Forms.Label();
            this.label_latOut = new System.Windows.Forms.Label();
            this.label_lonOut = new System.Windows.Forms.Label();
            this.textBox_NoDataOut = new System.Windows.Forms.TextBox();
            this.textBox_cellsizeOut = new System.Windows.Forms.TextBox();
            this.textBox_northingOut = new System.Windows.Forms.TextBox();
            this.textBox_eastingOut = new System.Windows.Forms.TextBox();
            this.textBox_nYOut = new System.Windows.Forms.TextBox();
            this.textBox_nXOut = new System.Windows.Forms.TextBox();
            this.label_NoDataOut = new System.Windows.Forms.Label();
            this.label_cellsizeOut = new System.Windows.Forms.Label();
            this.label_northingOut = new System.Windows.Forms.Label();
            this.label_eastingOut = new System.Windows.Forms.Label();
            this.label_nYOut = new System.Windows.Forms.Label();
            this.label_nXOut = new System.Windows.Forms.Label();
            this.label_Dfs2PathOut = new System.Windows.Forms.Label();
            this.textBox_Dfs2NameOut = new System.Windows.Forms.TextBox();
            this.button_Dfs2FileOut = new System.Windows.Forms.Button();
            this.label_Dfs2NameOut = new System.Windows.Forms.Label();
            this.groupBox_MissingData = new System.Windows.Forms.GroupBox();
            this.label_LimitJulian = new System.Windows.Forms.Label();
            this.numericUpDown_LimitJulian = new System.Windows.Forms.NumericUpDown();
            this.checkBox_RA = new System.Windows.Forms.CheckBox();
            this.numericUpDown_RA = new System.Windows.Forms.NumericUpDown();
            this.label_RA = new System.Windows.Forms.Label();
            this.textBox_searchR = new System.Windows.Forms.TextBox();
            this.label_searchR = new System.Windows.Forms.Label();
            this.comboBox_Interpolation = new System.Windows.Forms.ComboBox();
            this.label_Interpolation = new System.Windows.Forms.Label();
            this.label_gapDays1 = new System.Windows.Forms.Label();
            this.textBox_gapDays = new System.Windows.Forms.TextBox();
            this.label_gapDays0 = new System.Windows.Forms.Label();
            this.checkBox_CheckNoData = new System.Windows.Forms.CheckBox();
            this.textBox_Interp_Description = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageSHP = new System.Windows.Forms.TabPage();
            this.groupBox_ValueSource = new System.Windows.Forms.GroupBox();
            this.textBox_NoDataSourceF = new System.Windows.Forms.TextBox();
            this.label_NoDataSourceF = new System.Windows.Forms.Label();
            this.comboBox_ValueSourceF = new System.Windows.Forms.ComboBox();
            this.radioButton_ValueSourceD = new System.Windows.Forms.RadioButton();
            this.radioButton_ValueSourceF = new System.Windows.Forms.RadioButton();
            this.groupBox_ShpIn = new System.Windows.Forms.GroupBox();
            this.textBox_ShpProjIn = new System.Windows.Forms.TextBox();
            this.comboBox_ShpPathIn = new System.Windows.Forms.ComboBox();
            this.label_ShpProjIn = new System.Windows.Forms.Label();
            this.textBox_ShpRowsIn = new System.Windows.Forms.TextBox();
            this.label_ShpRowsIn = new System.Windows.Forms.Label();
            this.label_ShpPathIn = new System.Windows.Forms.Label();
            this.textBox_ShpNameIn = new System.Windows.Forms.TextBox();
            this.button_ShpFileIn = new System.Windows.Forms.Button();
            this.label_ShpNameIn = new System.Windows.Forms.Label();
            this.tabPageDFS0 = new System.Windows.Forms.TabPage();
            this.checkBox_ConvertUnitsSI = new System.Windows.Forms.CheckBox();
            this.groupBox_FieldSel = new System.Windows.Forms.GroupBox();
            this.label_field = new System.Windows.Forms.Label();
            this.label_prefix = new System.Windows.Forms.Label();
            this.label_suffix = new System.Windows.Forms.Label();
            this.checkBox_dfs0Item = new System.Windows.Forms.CheckBox();
            this.comboBox_dfs0Item = new System.Windows.Forms.ComboBox();
            this.textBox_dfs0PathEnd = new System.Windows.Forms.TextBox();
            this.checkBox_dfs0Path = new System.Windows.Forms.CheckBox();
            this.textBox_dfs0PathStart = new System.Windows.Forms.TextBox();
            this.comboBox_dfs0Path = new System.Windows.Forms.ComboBox();
            this.textBox_dfs0NameEnd = new System.Windows.Forms.TextBox();
            this.checkBox_dfs0Name = new System.Windows.Forms.CheckBox();
            this.textBox_dfs0NameStart = new System.Windows.Forms.TextBox();
            this.comboBox_dfs0Name = new System.Windows.Forms.ComboBox();
            this.groupBox_NotInShp = new System.Windows.Forms.GroupBox();
            this.comboBox_Dfs0PathIn = new System.Windows.Forms.ComboBox();
            this.numericUpDown_Dfs0ItemIn = new System.Windows.Forms.NumericUpDown();
            this.label_Dfs0ItemIn = new System.Windows.Forms.Label();
            this.label_Dfs0PathIn = new System.Windows.Forms.Label();
            this.textBox_Dfs0NameIn = new System.Windows.Forms.TextBox();
            this.button_Dfs0FileIn = new System.Windows.Forms.Button();
            this.label_Dfs0FileIn = new System.Windows.Forms.Label();
            this.tabPageDFS2 = new System.Windows.Forms.TabPage();
            this.tabPageOp = new System.Windows.Forms.TabPage();
            this.checkBox_html = new System.Windows.Forms.CheckBox();
            this.button_createDfs2 = new System.Windows.Forms.Button();
            this.groupBox_Time = new System.Windows.Forms.GroupBox();
            this.textBox_NoTimeSteps = new System.Windows.Forms.TextBox();
            this.label_NoTimeSteps = new System.Windows.Forms.Label();
            this.numericUpDown_DEyyyy = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSyyyy = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSmo = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEmo = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSdd = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEdd = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSss = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEss = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_TSss = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DSmm = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DShh = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEmm = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_DEhh = new System.Windows.Forms.NumericUpDown();
            this.label_year = new System.Windows.Forms.Label();
            this.label_month = new System.Windows.Forms.Label();
            this.numericUpDown_TSmm = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_TShh = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_TSday = new System.Windows.Forms.NumericUpDown();
            this.label_sec = new System.Windows.Forms.Label();
            this.label_min = new System.Windows.Forms.Label();
            this.label_hour = new System.Windows.Forms.Label();
            this.label_day = new System.Windows.Forms.Label();
            this.label_TimeStep = new System.Windows.Forms.Label();
            this.label_DateEnd = new System.Windows.Forms.Label();
            this.label_DateStart = new System.Windows.Forms.Label();
            this.openFileDialog_ShpFileIn = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialog_Dfs0FileIn = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.groupBox_Dfs2In.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox_Dfs2Out.SuspendLayout();
            this.groupBox_MissingData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LimitJulian)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RA)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageSHP.SuspendLayout();
            this.groupBox_ValueSource.SuspendLayout();
            this.groupBox_ShpIn.SuspendLayout();
            this.tabPageDFS0.SuspendLayout();
            this.groupBox_FieldSel.SuspendLayout();
            this.groupBox_NotInShp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Dfs0ItemIn)).BeginInit();
            this.tabPageDFS2.SuspendLayout();
            this.tabPageOp.SuspendLayout();
            this.groupBox_Time.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEyyyy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSyyyy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TSss)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DShh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEhh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TSmm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TShh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TSday)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(592, 24);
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
            // groupBox_Dfs2In
            // 
            this.groupBox_Dfs2In.Controls.Add(this.comboBox_Dfs2PathIn);
            this.groupBox_Dfs2In.Controls.Add(this.checkBox_Dfs2In);
            this.groupBox_Dfs2In.Controls.Add(this.textBox_Dfs2ProjIn);
            this.groupBox_Dfs2In.Controls.Add(this.label_Dfs2ProjIn);
            this.groupBox_Dfs2In.Controls.Add(this.label_Dfs2PathIn);
            this.groupBox_Dfs2In.Controls.Add(this.textBox_Dfs2NameIn);
            this.groupBox_Dfs2In.Controls.Add(this.button_Dfs2FileIn);
            this.groupBox_Dfs2In.Controls.Add(this.label_Dfs2NameIn);
            this.groupBox_Dfs2In.Location = new System.Drawing.Point(6, 6);
            this.groupBox_Dfs2In.Name = "groupBox_Dfs2In";
            this.groupBox_Dfs2In.Size = new System.Drawing.Size(570, 133);
            this.groupBox_Dfs2In.TabIndex = 1;
            this.groupBox_Dfs2In.TabStop = false;
            this.groupBox_Dfs2In.Text = "Input dfs2 File";
            // 
            // comboBox_Dfs2PathIn
            // 
            this.comboBox_Dfs2PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Dfs2PathIn.FormattingEnabled = true;
            this.comboBox_Dfs2PathIn.Location = new System.Drawing.Point(68, 73);
            this.comboBox_Dfs2PathIn.MaxDropDownItems = 4;
            this.comboBox_Dfs2PathIn.Name = "comboBox_Dfs2PathIn";
            this.comboBox_Dfs2PathIn.Size = new System.Drawing.Size(489, 21);
            this.comboBox_Dfs2PathIn.TabIndex = 4;
            this.comboBox_Dfs2PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_Dfs2PathIn_SelectedIndexChanged);
            // 
            // checkBox_Dfs2In
            // 
            this.checkBox_Dfs2In.AutoSize = true;
            this.checkBox_Dfs2In.Location = new System.Drawing.Point(11, 19);
            this.checkBox_Dfs2In.Name = "checkBox_Dfs2In";
            this.checkBox_Dfs2In.Size = new System.Drawing.Size(262, 17);
            this.checkBox_Dfs2In.TabIndex = 1;
            this.checkBox_Dfs2In.Text = "Specifying output grid by using an existing dfs2 file";
            this.checkBox_Dfs2In.UseVisualStyleBackColor = true;
            this.checkBox_Dfs2In.CheckedChanged += new System.EventHandler(this.checkBox_Dfs2In_CheckedChanged);
            // 
            // textBox_Dfs2ProjIn
            // 
            this.textBox_Dfs2ProjIn.Location = new System.Drawing.Point(151, 99);
            this.textBox_Dfs2ProjIn.Name = "textBox_Dfs2ProjIn";
            this.textBox_Dfs2ProjIn.ReadOnly = true;
            this.textBox_Dfs2ProjIn.Size = new System.Drawing.Size(310, 20);
            this.textBox_Dfs2ProjIn.TabIndex = 5;
            // 
            // label_Dfs2ProjIn
            // 
            this.label_Dfs2ProjIn.AutoSize = true;
            this.label_Dfs2ProjIn.Location = new System.Drawing.Point(64, 102);
            this.label_Dfs2ProjIn.Name = "label_Dfs2ProjIn";
            this.label_Dfs2ProjIn.Size = new System.Drawing.Size(81, 13);
            this.label_Dfs2ProjIn.TabIndex = 0;
            this.label_Dfs2ProjIn.Text = "Map Projection:";
            // 
            // label_Dfs2PathIn
            // 
            this.label_Dfs2PathIn.AutoSize = true;
            this.label_Dfs2PathIn.Location = new System.Drawing.Point(8, 79);
            this.label_Dfs2PathIn.Name = "label_Dfs2PathIn";
            this.label_Dfs2PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_Dfs2PathIn.TabIndex = 0;
            this.label_Dfs2PathIn.Text = "Path:";
            // 
            // textBox_Dfs2NameIn
            // 
            this.textBox_Dfs2NameIn.Location = new System.Drawing.Point(68, 49);
            this.textBox_Dfs2NameIn.Name = "textBox_Dfs2NameIn";
            this.textBox_Dfs2NameIn.ReadOnly = true;
            this.textBox_Dfs2NameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_Dfs2NameIn.TabIndex = 2;
            // 
            // button_Dfs2FileIn
            // 
            this.button_Dfs2FileIn.Location = new System.Drawing.Point(511, 47);
            this.button_Dfs2FileIn.Name = "button_Dfs2FileIn";
            this.button_Dfs2FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_Dfs2FileIn.TabIndex = 3;
            this.button_Dfs2FileIn.Text = "...";
            this.button_Dfs2FileIn.UseVisualStyleBackColor = true;
            this.button_Dfs2FileIn.Click += new System.EventHandler(this.button_Dfs2FileIn_Click);
            // 
            // label_Dfs2NameIn
            // 
            this.label_Dfs2NameIn.AutoSize = true;
            this.label_Dfs2NameIn.Location = new System.Drawing.Point(8, 53);
            this.label_Dfs2NameIn.Name = "label_Dfs2NameIn";
            this.label_Dfs2NameIn.Size = new System.Drawing.Size(57, 13);
            this.label_Dfs2NameIn.TabIndex = 0;
            this.label_Dfs2NameIn.Text = "File Name:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 407);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(592, 22);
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
            // openFileDialog_Dfs2FileIn
            // 
            this.openFileDialog_Dfs2FileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_Dfs2FileIn.FileName = "*.dfs2";
            this.openFileDialog_Dfs2FileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_Dfs2FileIn.Title = "dfs2 file with input grid";
            // 
            // openFileDialog_Dfs2FileOut
            // 
            this.openFileDialog_Dfs2FileOut.CheckFileExists = false;
            this.openFileDialog_Dfs2FileOut.DefaultExt = "*.dfs2";
            this.openFileDialog_Dfs2FileOut.FileName = "*.dfs2";
            this.openFileDialog_Dfs2FileOut.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_Dfs2FileOut.Title = "dfs2 file name to save";
            // 
            // button_TimeFromDfs0
            // 
            this.button_TimeFromDfs0.Enabled = false;
            this.button_TimeFromDfs0.Location = new System.Drawing.Point(410, 26);
            this.button_TimeFromDfs0.Name = "button_TimeFromDfs0";
            this.button_TimeFromDfs0.Size = new System.Drawing.Size(127, 26);
            this.button_TimeFromDfs0.TabIndex = 17;
            this.button_TimeFromDfs0.Text = "Set from dfs0 file";
            this.button_TimeFromDfs0.UseVisualStyleBackColor = true;
            this.button_TimeFromDfs0.Click += new System.EventHandler(this.button_TimeFromDfs0_Click);
            // 
            // groupBox_Dfs2Out
            // 
            this.groupBox_Dfs2Out.Controls.Add(this.comboBox_Dfs2PathOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_ItemUnit);
            this.groupBox_Dfs2Out.Controls.Add(this.label_ItemUnit);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_ItemType);
            this.groupBox_Dfs2Out.Controls.Add(this.label_ItemType);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_itemName);
            this.groupBox_Dfs2Out.Controls.Add(this.label_itemName);
            this.groupBox_Dfs2Out.Controls.Add(this.label_m6);
            this.groupBox_Dfs2Out.Controls.Add(this.label_deg6);
            this.groupBox_Dfs2Out.Controls.Add(this.label_m5);
            this.groupBox_Dfs2Out.Controls.Add(this.label_m4);
            this.groupBox_Dfs2Out.Controls.Add(this.label_deg5);
            this.groupBox_Dfs2Out.Controls.Add(this.label_deg4);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_Dfs2ProjOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_Dfs2ProjOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_oriOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_latOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_lonOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_oriOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_latOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_lonOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_NoDataOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_cellsizeOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_northingOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_eastingOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_nYOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_nXOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_NoDataOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_cellsizeOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_northingOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_eastingOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_nYOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_nXOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_Dfs2PathOut);
            this.groupBox_Dfs2Out.Controls.Add(this.textBox_Dfs2NameOut);
            this.groupBox_Dfs2Out.Controls.Add(this.button_Dfs2FileOut);
            this.groupBox_Dfs2Out.Controls.Add(this.label_Dfs2NameOut);
            this.groupBox_Dfs2Out.Location = new System.Drawing.Point(6, 145);
            this.groupBox_Dfs2Out.Name = "groupBox_Dfs2Out";
            this.groupBox_Dfs2Out.Size = new System.Drawing.Size(570, 200);
            this.groupBox_Dfs2Out.TabIndex = 2;
            this.groupBox_Dfs2Out.TabStop = false;
            this.groupBox_Dfs2Out.Text = "Output dfs2 File";
            // 
            // comboBox_Dfs2PathOut
            // 
            this.comboBox_Dfs2PathOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Dfs2PathOut.FormattingEnabled = true;
            this.comboBox_Dfs2PathOut.Location = new System.Drawing.Point(67, 45);
            this.comboBox_Dfs2PathOut.MaxDropDownItems = 4;
            this.comboBox_Dfs2PathOut.Name = "comboBox_Dfs2PathOut";
            this.comboBox_Dfs2PathOut.Size = new System.Drawing.Size(489, 21);
            this.comboBox_Dfs2PathOut.TabIndex = 3;
            this.comboBox_Dfs2PathOut.SelectedIndexChanged += new System.EventHandler(this.comboBox_Dfs2PathOut_SelectedIndexChanged);
            // 
            // textBox_ItemUnit
            // 
            this.textBox_ItemUnit.Location = new System.Drawing.Point(506, 168);
            this.textBox_ItemUnit.Name = "textBox_ItemUnit";
            this.textBox_ItemUnit.ReadOnly = true;
            this.textBox_ItemUnit.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.textBox_ItemUnit.TabIndex = 16;
            // 
            // label_ItemUnit
            // 
            this.label_ItemUnit.AutoSize = true;
            this.label_ItemUnit.Location = new System.Drawing.Point(475, 172);
            this.label_ItemUnit.Name = "label_ItemUnit";
            this.label_ItemUnit.Size = new System.Drawing.Size(29, 13);
            this.label_ItemUnit.TabIndex = 41;
            this.label_ItemUnit.Text = "Unit:";
            // 
            // textBox_ItemType
            // 
            this.textBox_ItemType.Location = new System.Drawing.Point(271, 168);
            this.textBox_ItemType.Name = "textBox_ItemType";
            this.textBox_ItemType.ReadOnly = true;
            this.textBox_ItemType.Size = new System.Drawing.Size(198, 20);
            this.textBox_ItemType.TabIndex = 15;
            // 
            // label_ItemType
            // 
            this.label_ItemType.AutoSize = true;
            this.label_ItemType.Location = new System.Drawing.Point(234, 172);
            this.label_ItemType.Name = "label_ItemType";
            this.label_ItemType.Size = new System.Drawing.Size(34, 13);
            this.label_ItemType.TabIndex = 39;
            this.label_ItemType.Text = "Type:";
            // 
            // textBox_itemName
            // 
            this.textBox_itemName.Location = new System.Drawing.Point(67, 168);
            this.textBox_itemName.Name = "textBox_itemName";
            this.textBox_itemName.Size = new System.Drawing.Size(156, 20);
            this.textBox_itemName.TabIndex = 14;
            this.textBox_itemName.Text = "Interpolated";
            this.textBox_itemName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_itemName
            // 
            this.label_itemName.AutoSize = true;
            this.label_itemName.Location = new System.Drawing.Point(8, 172);
            this.label_itemName.Name = "label_itemName";
            this.label_itemName.Size = new System.Drawing.Size(61, 13);
            this.label_itemName.TabIndex = 37;
            this.label_itemName.Text = "Item Name:";
            // 
            // label_m6
            // 
            this.label_m6.AutoSize = true;
            this.label_m6.Location = new System.Drawing.Point(406, 143);
            this.label_m6.Name = "label_m6";
            this.label_m6.Size = new System.Drawing.Size(15, 13);
            this.label_m6.TabIndex = 20;
            this.label_m6.Text = "m";
            // 
            // label_deg6
            // 
            this.label_deg6.AutoSize = true;
            this.label_deg6.Location = new System.Drawing.Point(223, 144);
            this.label_deg6.Name = "label_deg6";
            this.label_deg6.Size = new System.Drawing.Size(25, 13);
            this.label_deg6.TabIndex = 36;
            this.label_deg6.Text = "deg";
            // 
            // label_m5
            // 
            this.label_m5.AutoSize = true;
            this.label_m5.Location = new System.Drawing.Point(406, 121);
            this.label_m5.Name = "label_m5";
            this.label_m5.Size = new System.Drawing.Size(15, 13);
            this.label_m5.TabIndex = 19;
            this.label_m5.Text = "m";
            // 
            // label_m4
            // 
            this.label_m4.AutoSize = true;
            this.label_m4.Location = new System.Drawing.Point(406, 97);
            this.label_m4.Name = "label_m4";
            this.label_m4.Size = new System.Drawing.Size(15, 13);
            this.label_m4.TabIndex = 18;
            this.label_m4.Text = "m";
            // 
            // label_deg5
            // 
            this.label_deg5.AutoSize = true;
            this.label_deg5.Location = new System.Drawing.Point(223, 121);
            this.label_deg5.Name = "label_deg5";
            this.label_deg5.Size = new System.Drawing.Size(25, 13);
            this.label_deg5.TabIndex = 35;
            this.label_deg5.Text = "deg";
            // 
            // label_deg4
            // 
            this.label_deg4.AutoSize = true;
            this.label_deg4.Location = new System.Drawing.Point(223, 98);
            this.label_deg4.Name = "label_deg4";
            this.label_deg4.Size = new System.Drawing.Size(25, 13);
            this.label_deg4.TabIndex = 34;
            this.label_deg4.Text = "deg";
            // 
            // textBox_Dfs2ProjOut
            // 
            this.textBox_Dfs2ProjOut.Location = new System.Drawing.Point(151, 71);
            this.textBox_Dfs2ProjOut.Name = "textBox_Dfs2ProjOut";
            this.textBox_Dfs2ProjOut.ReadOnly = true;
            this.textBox_Dfs2ProjOut.Size = new System.Drawing.Size(310, 20);
            this.textBox_Dfs2ProjOut.TabIndex = 4;
            this.textBox_Dfs2ProjOut.TextChanged += new System.EventHandler(this.textBox_projOut_TextChanged);
            // 
            // label_Dfs2ProjOut
            // 
            this.label_Dfs2ProjOut.AutoSize = true;
            this.label_Dfs2ProjOut.Location = new System.Drawing.Point(64, 74);
            this.label_Dfs2ProjOut.Name = "label_Dfs2ProjOut";
            this.label_Dfs2ProjOut.Size = new System.Drawing.Size(81, 13);
            this.label_Dfs2ProjOut.TabIndex = 0;
            this.label_Dfs2ProjOut.Text = "Map Projection:";
            // 
            // textBox_oriOut
            // 
            this.textBox_oriOut.Location = new System.Drawing.Point(123, 140);
            this.textBox_oriOut.Name = "textBox_oriOut";
            this.textBox_oriOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_oriOut.TabIndex = 7;
            this.textBox_oriOut.TextChanged += new System.EventHandler(this.textBox_oriOut_TextChanged);
            // 
            // textBox_latOut
            // 
            this.textBox_latOut.Location = new System.Drawing.Point(123, 117);
            this.textBox_latOut.Name = "textBox_latOut";
            this.textBox_latOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_latOut.TabIndex = 6;
            this.textBox_latOut.TextChanged += new System.EventHandler(this.textBox_latOut_TextChanged);
            // 
            // textBox_lonOut
            // 
            this.textBox_lonOut.Location = new System.Drawing.Point(123, 94);
            this.textBox_lonOut.Name = "textBox_lonOut";
            this.textBox_lonOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_lonOut.TabIndex = 5;
            this.textBox_lonOut.TextChanged += new System.EventHandler(this.textBox_lonOut_TextChanged);
            // 
            // label_oriOut
            // 
            this.label_oriOut.AutoSize = true;
            this.label_oriOut.Location = new System.Drawing.Point(64, 144);
            this.label_oriOut.Name = "label_oriOut";
            this.label_oriOut.Size = new System.Drawing.Size(61, 13);
            this.label_oriOut.TabIndex = 0;
            this.label_oriOut.Text = "Orientation:";
            // 
            // label_latOut
            // 
            this.label_latOut.AutoSize = true;
            this.label_latOut.Location = new System.Drawing.Point(64, 121);
            this.label_latOut.Name = "label_latOut";
            this.label_latOut.Size = new System.Drawing.Size(48, 13);
            this.label_latOut.TabIndex = 0;
            this.label_latOut.Text = "Latitude:";
            // 
            // label_lonOut
            // 
            this.label_lonOut.AutoSize = true;
            this.label_lonOut.Location = new System.Drawing.Point(64, 98);
            this.label_lonOut.Name = "label_lonOut";
            this.label_lonOut.Size = new System.Drawing.Size(57, 13);
            this.label_lonOut.TabIndex = 0;
            this.label_lonOut.Text = "Longitude:";
            // 
            // textBox_NoDataOut
            // 
            this.textBox_NoDataOut.Location = new System.Drawing.Point(506, 140);
            this.textBox_NoDataOut.Name = "textBox_NoDataOut";
            this.textBox_NoDataOut.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.textBox_NoDataOut.TabIndex = 13;
            this.textBox_NoDataOut.TextChanged += new System.EventHandler(this.textBox_NoDataOut_TextChanged);
            // 
            // textBox_cellsizeOut
            // 
            this.textBox_cellsizeOut.Location = new System.Drawing.Point(306, 140);
            this.textBox_cellsizeOut.Name = "textBox_cellsizeOut";
            this.textBox_cellsizeOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_cellsizeOut.TabIndex = 10;
            this.textBox_cellsizeOut.TextChanged += new System.EventHandler(this.textBox_cellsizeOut_TextChanged);
            // 
            // textBox_northingOut
            // 
            this.textBox_northingOut.Location = new System.Drawing.Point(306, 117);
            this.textBox_northingOut.Name = "textBox_northingOut";
            this.textBox_northingOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_northingOut.TabIndex = 9;
            this.textBox_northingOut.TextChanged += new System.EventHandler(this.textBox_northingOut_TextChanged);
            // 
            // textBox_eastingOut
            // 
            this.textBox_eastingOut.Location = new System.Drawing.Point(306, 94);
            this.textBox_eastingOut.Name = "textBox_eastingOut";
            this.textBox_eastingOut.Size = new System.Drawing.Size(100, 20);
            this.textBox_eastingOut.TabIndex = 8;
            this.textBox_eastingOut.TextChanged += new System.EventHandler(this.textBox_eastingOut_TextChanged);
            // 
            // textBox_nYOut
            // 
            this.textBox_nYOut.Location = new System.Drawing.Point(506, 117);
            this.textBox_nYOut.Name = "textBox_nYOut";
            this.textBox_nYOut.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.textBox_nYOut.TabIndex = 12;
            this.textBox_nYOut.TextChanged += new System.EventHandler(this.textBox_nYOut_TextChanged);
            // 
            // textBox_nXOut
            // 
            this.textBox_nXOut.Location = new System.Drawing.Point(506, 94);
            this.textBox_nXOut.Name = "textBox_nXOut";
            this.textBox_nXOut.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.textBox_nXOut.TabIndex = 11;
            this.textBox_nXOut.TextChanged += new System.EventHandler(this.textBox_nXOut_TextChanged);
            // 
            // label_NoDataOut
            // 
            this.label_NoDataOut.AutoSize = true;
            this.label_NoDataOut.Location = new System.Drawing.Point(428, 144);
            this.label_NoDataOut.Name = "label_NoDataOut";
            this.label_NoDataOut.Size = new System.Drawing.Size(77, 13);
            this.label_NoDataOut.TabIndex = 0;
            this.label_NoDataOut.Text = "No data value:";
            // 
            // label_cellsizeOut
            // 
            this.label_cellsizeOut.AutoSize = true;
            this.label_cellsizeOut.Location = new System.Drawing.Point(257, 144);
            this.label_cellsizeOut.Name = "label_cellsizeOut";
            this.label_cellsizeOut.Size = new System.Drawing.Size(48, 13);
            this.label_cellsizeOut.TabIndex = 0;
            this.label_cellsizeOut.Text = "Cell size:";
            // 
            // label_northingOut
            // 
            this.label_northingOut.AutoSize = true;
            this.label_northingOut.Location = new System.Drawing.Point(257, 121);
            this.label_northingOut.Name = "label_northingOut";
            this.label_northingOut.Size = new System.Drawing.Size(_nMaxFree, 13);
            this.label_northingOut.TabIndex = 0;
            this.label_northingOut.Text = "Northing:";
            // 
            // label_eastingOut
            // 
            this.label_eastingOut.AutoSize = true;
            this.label_eastingOut.Location = new System.Drawing.Point(257, 98);
            this.label_eastingOut.Name = "label_eastingOut";
            this.label_eastingOut.Size = new System.Drawing.Size(45, 13);
            this.label_eastingOut.TabIndex = 0;
            this.label_eastingOut.Text = "Easting:";
            // 
            // label_nYOut
            // 
            this.label_nYOut.AutoSize = true;
            this.label_nYOut.Location = new System.Drawing.Point(473, 121);
            this.label_nYOut.Name = "label_nYOut";
            this.label_nYOut.Size = new System.Drawing.Size(23, 13);
            this.label_nYOut.TabIndex = 0;
            this.label_nYOut.Text = "nY:";
            // 
            // label_nXOut
            // 
            this.label_nXOut.AutoSize = true;
            this.label_nXOut.Location = new System.Drawing.Point(473, 98);
            this.label_nXOut.Name = "label_nXOut";
            this.label_nXOut.Size = new System.Drawing.Size(23, 13);
            this.label_nXOut.TabIndex = 0;
            this.label_nXOut.Text = "nX:";
            // 
            // label_Dfs2PathOut
            // 
            this.label_Dfs2PathOut.AutoSize = true;
            this.label_Dfs2PathOut.Location = new System.Drawing.Point(8, 51);
            this.label_Dfs2PathOut.Name = "label_Dfs2PathOut";
            this.label_Dfs2PathOut.Size = new System.Drawing.Size(32, 13);
            this.label_Dfs2PathOut.TabIndex = 0;
            this.label_Dfs2PathOut.Text = "Path:";
            // 
            // textBox_Dfs2NameOut
            // 
            this.textBox_Dfs2NameOut.Location = new System.Drawing.Point(68, 21);
            this.textBox_Dfs2NameOut.Name = "textBox_Dfs2NameOut";
            this.textBox_Dfs2NameOut.ReadOnly = true;
            this.textBox_Dfs2NameOut.Size = new System.Drawing.Size(437, 20);
            this.textBox_Dfs2NameOut.TabIndex = 1;
            // 
            // button_Dfs2FileOut
            // 
            this.button_Dfs2FileOut.Location = new System.Drawing.Point(511, 20);
            this.button_Dfs2FileOut.Name = "button_Dfs2FileOut";
            this.button_Dfs2FileOut.Size = new System.Drawing.Size(37, 22);
            this.button_Dfs2FileOut.TabIndex = 2;
            this.button_Dfs2FileOut.Text = "...";
            this.button_Dfs2FileOut.UseVisualStyleBackColor = true;
            this.button_Dfs2FileOut.Click += new System.EventHandler(this.button_FileOut_Click);
            // 
            // label_Dfs2NameOut
            // 
            this.label_Dfs2NameOut.AutoSize = true;
            this.label_Dfs2NameOut.Location = new System.Drawing.Point(8, 25);
            this.label_Dfs2NameOut.Name = "label_Dfs2NameOut";
            this.label_Dfs2NameOut.Size = new System.Drawing.Size(57, 13);
            this.label_Dfs2NameOut.TabIndex = 0;
            this.label_Dfs2NameOut.Text = "File Name:";
            // 
            // groupBox_MissingData
            // 
            this.groupBox_MissingData.Controls.Add(this.label_LimitJulian);
            this.groupBox_MissingData.Controls.Add(this.numericUpDown_LimitJulian);
            this.groupBox_MissingData.Controls.Add(this.checkBox_RA);
            this.groupBox_MissingData.Controls.Add(this.numericUpDown_RA);
            this.groupBox_MissingData.Controls.Add(this.label_RA);
            this.groupBox_MissingData.Controls.Add(this.textBox_searchR);
            this.groupBox_MissingData.Controls.Add(this.label_searchR);
            this.groupBox_MissingData.Controls.Add(this.comboBox_Interpolation);
            this.groupBox_MissingData.Controls.Add(this.label_Interpolation);
            this.groupBox_MissingData.Controls.Add(this.label_gapDays1);
            this.groupBox_MissingData.Controls.Add(this.textBox_gapDays);
            this.groupBox_MissingData.Controls.Add(this.label_gapDays0);
            this.groupBox_MissingData.Controls.Add(this.checkBox_CheckNoData);
            this.groupBox_MissingData.Controls.Add(this.textBox_Interp_Description);
            this.groupBox_MissingData.Location = new System.Drawing.Point(8, 15);
            this.groupBox_MissingData.Name = "groupBox_MissingData";
            this.groupBox_MissingData.Size = new System.Drawing.Size(564, 169);
            this.groupBox_MissingData.TabIndex = 1;
            this.groupBox_MissingData.TabStop = false;
            this.groupBox_MissingData.Text = "Missing Data";
            // 
            // label_LimitJulian
            // 
            this.label_LimitJulian.AutoSize = true;
            this.label_LimitJulian.Location = new System.Drawing.Point(384, 43);
            this.label_LimitJulian.Name = "label_LimitJulian";
            this.label_LimitJulian.Size = new System.Drawing.Size(103, 13);
            this.label_LimitJulian.TabIndex = 71;
            this.label_LimitJulian.Text = "Consider Years After";
            // 
            // numericUpDown_LimitJulian
            // 
            this.numericUpDown_LimitJulian.Location = new System.Drawing.Point(494, 40);
            this.numericUpDown_LimitJulian.Maximum = new decimal(new int[] {
            2010,
            0,
            0,
            0});
            this.numericUpDown_LimitJulian.Name = "numericUpDown_LimitJulian";
            this.numericUpDown_LimitJulian.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.numericUpDown_LimitJulian.TabIndex = 70;
            this.numericUpDown_LimitJulian.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_LimitJulian.Value = new decimal(new int[] {
            2010,
            0,
            0,
            0});
            // 
            // checkBox_RA
            // 
            this.checkBox_RA.AutoSize = true;
            this.checkBox_RA.Checked = true;
            this.checkBox_RA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_RA.Location = new System.Drawing.Point(11, 40);
            this.checkBox_RA.Name = "checkBox_RA";
            this.checkBox_RA.Size = new System.Drawing.Size(234, 17);
            this.checkBox_RA.TabIndex = 2;
            this.checkBox_RA.Text = "Julian day average with a moving window of";
            this.checkBox_RA.UseVisualStyleBackColor = true;
            this.checkBox_RA.CheckedChanged += new System.EventHandler(this.checkBox_RA_CheckedChanged);
            // 
            // numericUpDown_RA
            // 
            this.numericUpDown_RA.Location = new System.Drawing.Point(247, 38);
            this.numericUpDown_RA.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.numericUpDown_RA.Name = "numericUpDown_RA";
            this.numericUpDown_RA.Size = new System.Drawing.Size(47, 20);
            this.numericUpDown_RA.TabIndex = 3;
            this.numericUpDown_RA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_RA.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label_RA
            // 
            this.label_RA.AutoSize = true;
            this.label_RA.Location = new System.Drawing.Point(300, 42);
            this.label_RA.Name = "label_RA";
            this.label_RA.Size = new System.Drawing.Size(80, 13);
            this.label_RA.TabIndex = 69;
            this.label_RA.Text = "days, half width";
            // 
            // textBox_searchR
            // 
            this.textBox_searchR.Location = new System.Drawing.Point(515, 68);
            this.textBox_searchR.Name = "textBox_searchR";
            this.textBox_searchR.Size = new System.Drawing.Size(42, 20);
            this.textBox_searchR.TabIndex = 5;
            this.textBox_searchR.Text = "0";
            this.textBox_searchR.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_searchR
            // 
            this.label_searchR.AutoSize = true;
            this.label_searchR.Location = new System.Drawing.Point(419, 70);
            this.label_searchR.Name = "label_searchR";
            this.label_searchR.Size = new System.Drawing.Size(90, 13);
            this.label_searchR.TabIndex = 68;
            this.label_searchR.Text = "search radius (m):";
            // 
            // comboBox_Interpolation
            // 
            this.comboBox_Interpolation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Interpolation.FormattingEnabled = true;
            this.comboBox_Interpolation.Items.AddRange(new object[] {
            "Nearest Neighbor Method",
            "Triangular-based Method",
            "Inverse Squared Distance Method",
            "Inverse Squared Distance Method (Directional)",
            "Simple Kriging Method"});
            this.comboBox_Interpolation.Location = new System.Drawing.Point(155, 67);
            this.comboBox_Interpolation.MaxDropDownItems = 2;
            this.comboBox_Interpolation.Name = "comboBox_Interpolation";
            this.comboBox_Interpolation.Size = new System.Drawing.Size(258, 21);
            this.comboBox_Interpolation.TabIndex = 4;
            this.comboBox_Interpolation.SelectedIndexChanged += new System.EventHandler(this.comboBox_Interpolation_SelectedIndexChanged);
            // 
            // label_Interpolation
            // 
            this.label_Interpolation.AutoSize = true;
            this.label_Interpolation.Location = new System.Drawing.Point(8, 70);
            this.label_Interpolation.Name = "label_Interpolation";
            this.label_Interpolation.Size = new System.Drawing.Size(145, 13);
            this.label_Interpolation.TabIndex = 64;
            this.label_Interpolation.Text = "Interpolate in space by using ";
            // 
            // label_gapDays1
            // 
            this.label_gapDays1.AutoSize = true;
            this.label_gapDays1.Location = new System.Drawing.Point(351, 16);
            this.label_gapDays1.Name = "label_gapDays1";
            this.label_gapDays1.Size = new System.Drawing.Size(32, 13);
            this.label_gapDays1.TabIndex = 63;
            this.label_gapDays1.Text = "days.";
            // 
            // textBox_gapDays
            // 
            this.textBox_gapDays.Location = new System.Drawing.Point(306, 12);
            this.textBox_gapDays.Name = "textBox_gapDays";
            this.textBox_gapDays.Size = new System.Drawing.Size(42, 20);
            this.textBox_gapDays.TabIndex = 1;
            this.textBox_gapDays.Text = "3";
            this.textBox_gapDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_gapDays0
            // 
            this.label_gapDays0.AutoSize = true;
            this.label_gapDays0.Location = new System.Drawing.Point(8, 16);
            this.label_gapDays0.Name = "label_gapDays0";
            this.label_gapDays0.Size = new System.Drawing.Size(297, 13);
            this.label_gapDays0.TabIndex = 46;
            this.label_gapDays0.Text = "Interpolate in time by using linear interpolation if gap less than ";
            // 
            // checkBox_CheckNoData
            // 
            this.checkBox_CheckNoData.AutoSize = true;
            this.checkBox_CheckNoData.Checked = true;
            this.checkBox_CheckNoData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_CheckNoData.Location = new System.Drawing.Point(11, 94);
            this.checkBox_CheckNoData.Name = "checkBox_CheckNoData";
            this.checkBox_CheckNoData.Size = new System.Drawing.Size(268, 17);
            this.checkBox_CheckNoData.TabIndex = 6;
            this.checkBox_CheckNoData.Text = "Check for NoData values in each time step (slower)";
            this.checkBox_CheckNoData.UseVisualStyleBackColor = true;
            // 
            // textBox_Interp_Description
            // 
            this.textBox_Interp_Description.Location = new System.Drawing.Point(11, 123);
            this.textBox_Interp_Description.Multiline = true;
            this.textBox_Interp_Description.Name = "textBox_Interp_Description";
            this.textBox_Interp_Description.ReadOnly = true;
            this.textBox_Interp_Description.Size = new System.Drawing.Size(547, 35);
            this.textBox_Interp_Description.TabIndex = 7;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageSHP);
            this.tabControl1.Controls.Add(this.tabPageDFS0);
            this.tabControl1.Controls.Add(this.tabPageDFS2);
            this.tabControl1.Controls.Add(this.tabPageOp);
            this.tabControl1.Location = new System.Drawing.Point(0, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(594, 378);
            this.tabControl1.TabIndex = 52;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPageSHP
            // 
            this.tabPageSHP.Controls.Add(this.groupBox_ValueSource);
            this.tabPageSHP.Controls.Add(this.groupBox_ShpIn);
            this.tabPageSHP.Location = new System.Drawing.Point(4, 22);
            this.tabPageSHP.Name = "tabPageSHP";
            this.tabPageSHP.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSHP.Size = new System.Drawing.Size(586, 352);
            this.tabPageSHP.TabIndex = 0;
            this.tabPageSHP.Text = "Shape File";
            this.tabPageSHP.UseVisualStyleBackColor = true;
            // 
            // groupBox_ValueSource
            // 
            this.groupBox_ValueSource.Controls.Add(this.textBox_NoDataSourceF);
            this.groupBox_ValueSource.Controls.Add(this.label_NoDataSourceF);
            this.groupBox_ValueSource.Controls.Add(this.comboBox_ValueSourceF);
            this.groupBox_ValueSource.Controls.Add(this.radioButton_ValueSourceD);
            this.groupBox_ValueSource.Controls.Add(this.radioButton_ValueSourceF);
            this.groupBox_ValueSource.Location = new System.Drawing.Point(6, 112);
            this.groupBox_ValueSource.Name = "groupBox_ValueSource";
            this.groupBox_ValueSource.Size = new System.Drawing.Size(570, 72);
            this.groupBox_ValueSource.TabIndex = 2;
            this.groupBox_ValueSource.TabStop = false;
            this.groupBox_ValueSource.Text = "Source of values";
            // 
            // textBox_NoDataSourceF
            // 
            this.textBox_NoDataSourceF.Location = new System.Drawing.Point(417, 22);
            this.textBox_NoDataSourceF.Name = "textBox_NoDataSourceF";
            this.textBox_NoDataSourceF.ReadOnly = true;
            this.textBox_NoDataSourceF.Size = new System.Drawing.Size(53, 20);
            this.textBox_NoDataSourceF.TabIndex = 7;
            this.textBox_NoDataSourceF.Text = "-9999";
            this.textBox_NoDataSourceF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_NoDataSourceF
            // 
            this.label_NoDataSourceF.AutoSize = true;
            this.label_NoDataSourceF.Location = new System.Drawing.Point(338, 25);
            this.label_NoDataSourceF.Name = "label_NoDataSourceF";
            this.label_NoDataSourceF.Size = new System.Drawing.Size(77, 13);
            this.label_NoDataSourceF.TabIndex = 6;
            this.label_NoDataSourceF.Text = "No data value:";
            // 
            // comboBox_ValueSourceF
            // 
            this.comboBox_ValueSourceF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ValueSourceF.FormattingEnabled = true;
            this.comboBox_ValueSourceF.Location = new System.Drawing.Point(167, 22);
            this.comboBox_ValueSourceF.MaxDropDownItems = 2;
            this.comboBox_ValueSourceF.Name = "comboBox_ValueSourceF";
            this.comboBox_ValueSourceF.Size = new System.Drawing.Size(140, 21);
            this.comboBox_ValueSourceF.TabIndex = 2;
            this.comboBox_ValueSourceF.SelectedIndexChanged += new System.EventHandler(this.comboBox_ValueSourceF_SelectedIndexChanged);
            // 
            // radioButton_ValueSourceD
            // 
            this.radioButton_ValueSourceD.AutoSize = true;
            this.radioButton_ValueSourceD.Checked = true;
            this.radioButton_ValueSourceD.Location = new System.Drawing.Point(11, 47);
            this.radioButton_ValueSourceD.Name = "radioButton_ValueSourceD";
            this.radioButton_ValueSourceD.Size = new System.Drawing.Size(185, 17);
            this.radioButton_ValueSourceD.TabIndex = 3;
            this.radioButton_ValueSourceD.TabStop = true;
            this.radioButton_ValueSourceD.Text = "Use time-series values in dfs0 files";
            this.radioButton_ValueSourceD.UseVisualStyleBackColor = true;
            this.radioButton_ValueSourceD.CheckedChanged += new System.EventHandler(this.radioButton_ValueSourceD_CheckedChanged);
            // 
            // radioButton_ValueSourceF
            // 
            this.radioButton_ValueSourceF.AutoSize = true;
            this.radioButton_ValueSourceF.Location = new System.Drawing.Point(11, 23);
            this.radioButton_ValueSourceF.Name = "radioButton_ValueSourceF";
            this.radioButton_ValueSourceF.Size = new System.Drawing.Size(155, 17);
            this.radioButton_ValueSourceF.TabIndex = 1;
            this.radioButton_ValueSourceF.Text = "Use constant values in field";
            this.radioButton_ValueSourceF.UseVisualStyleBackColor = true;
            this.radioButton_ValueSourceF.CheckedChanged += new System.EventHandler(this.radioButton_ValueSourceF_CheckedChanged);
            // 
            // groupBox_ShpIn
            // 
            this.groupBox_ShpIn.Controls.Add(this.textBox_ShpProjIn);
            this.groupBox_ShpIn.Controls.Add(this.comboBox_ShpPathIn);
            this.groupBox_ShpIn.Controls.Add(this.label_ShpProjIn);
            this.groupBox_ShpIn.Controls.Add(this.textBox_ShpRowsIn);
            this.groupBox_ShpIn.Controls.Add(this.label_ShpRowsIn);
            this.groupBox_ShpIn.Controls.Add(this.label_ShpPathIn);
            this.groupBox_ShpIn.Controls.Add(this.textBox_ShpNameIn);
            this.groupBox_ShpIn.Controls.Add(this.button_ShpFileIn);
            this.groupBox_ShpIn.Controls.Add(this.label_ShpNameIn);
            this.groupBox_ShpIn.Location = new System.Drawing.Point(6, 6);
            this.groupBox_ShpIn.Name = "groupBox_ShpIn";
            this.groupBox_ShpIn.Size = new System.Drawing.Size(570, 100);
            this.groupBox_ShpIn.TabIndex = 1;
            this.groupBox_ShpIn.TabStop = false;
            this.groupBox_ShpIn.Text = "Input Shape File";
            // 
            // textBox_ShpProjIn
            // 
            this.textBox_ShpProjIn.Location = new System.Drawing.Point(96, 71);
            this.textBox_ShpProjIn.Name = "textBox_ShpProjIn";
            this.textBox_ShpProjIn.ReadOnly = true;
            this.textBox_ShpProjIn.Size = new System.Drawing.Size(310, 20);
            this.textBox_ShpProjIn.TabIndex = 6;
            // 
            // comboBox_ShpPathIn
            // 
            this.comboBox_ShpPathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ShpPathIn.FormattingEnabled = true;
            this.comboBox_ShpPathIn.Location = new System.Drawing.Point(68, 45);
            this.comboBox_ShpPathIn.MaxDropDownItems = 4;
            this.comboBox_ShpPathIn.Name = "comboBox_ShpPathIn";
            this.comboBox_ShpPathIn.Size = new System.Drawing.Size(489, 21);
            this.comboBox_ShpPathIn.TabIndex = 3;
            this.comboBox_ShpPathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_ShpPathIn_SelectedIndexChanged);
            // 
            // label_ShpProjIn
            // 
            this.label_ShpProjIn.AutoSize = true;
            this.label_ShpProjIn.Location = new System.Drawing.Point(9, 74);
            this.label_ShpProjIn.Name = "label_ShpProjIn";
            this.label_ShpProjIn.Size = new System.Drawing.Size(81, 13);
            this.label_ShpProjIn.TabIndex = 0;
            this.label_ShpProjIn.Text = "Map Projection:";
            // 
            // textBox_ShpRowsIn
            // 
            this.textBox_ShpRowsIn.Location = new System.Drawing.Point(506, 71);
            this.textBox_ShpRowsIn.Name = "textBox_ShpRowsIn";
            this.textBox_ShpRowsIn.ReadOnly = true;
            this.textBox_ShpRowsIn.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.textBox_ShpRowsIn.TabIndex = 5;
            // 
            // label_ShpRowsIn
            // 
            this.label_ShpRowsIn.AutoSize = true;
            this.label_ShpRowsIn.Location = new System.Drawing.Point(415, 74);
            this.label_ShpRowsIn.Name = "label_ShpRowsIn";
            this.label_ShpRowsIn.Size = new System.Drawing.Size(89, 13);
            this.label_ShpRowsIn.TabIndex = 0;
            this.label_ShpRowsIn.Text = "Number of Rows:";
            // 
            // label_ShpPathIn
            // 
            this.label_ShpPathIn.AutoSize = true;
            this.label_ShpPathIn.Location = new System.Drawing.Point(8, 51);
            this.label_ShpPathIn.Name = "label_ShpPathIn";
            this.label_ShpPathIn.Size = new System.Drawing.Size(32, 13);
            this.label_ShpPathIn.TabIndex = 0;
            this.label_ShpPathIn.Text = "Path:";
            // 
            // textBox_ShpNameIn
            // 
            this.textBox_ShpNameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_ShpNameIn.Name = "textBox_ShpNameIn";
            this.textBox_ShpNameIn.ReadOnly = true;
            this.textBox_ShpNameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_ShpNameIn.TabIndex = 1;
            // 
            // button_ShpFileIn
            // 
            this.button_ShpFileIn.Location = new System.Drawing.Point(511, 19);
            this.button_ShpFileIn.Name = "button_ShpFileIn";
            this.button_ShpFileIn.Size = new System.Drawing.Size(37, 22);
            this.button_ShpFileIn.TabIndex = 2;
            this.button_ShpFileIn.Text = "...";
            this.button_ShpFileIn.UseVisualStyleBackColor = true;
            this.button_ShpFileIn.Click += new System.EventHandler(this.button_ShpFileIn_Click);
            // 
            // label_ShpNameIn
            // 
            this.label_ShpNameIn.AutoSize = true;
            this.label_ShpNameIn.Location = new System.Drawing.Point(8, 25);
            this.label_ShpNameIn.Name = "label_ShpNameIn";
            this.label_ShpNameIn.Size = new System.Drawing.Size(57, 13);
            this.label_ShpNameIn.TabIndex = 0;
            this.label_ShpNameIn.Text = "File Name:";
            // 
            // tabPageDFS0
            // 
            this.tabPageDFS0.Controls.Add(this.checkBox_ConvertUnitsSI);
            this.tabPageDFS0.Controls.Add(this.groupBox_FieldSel);
            this.tabPageDFS0.Controls.Add(this.groupBox_NotInShp);
            this.tabPageDFS0.Location = new System.Drawing.Point(4, 22);
            this.tabPageDFS0.Name = "tabPageDFS0";
            this.tabPageDFS0.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDFS0.Size = new System.Drawing.Size(586, 352);
            this.tabPageDFS0.TabIndex = 1;
            this.tabPageDFS0.Text = "dfs0 Files";
            this.tabPageDFS0.UseVisualStyleBackColor = true;
            // 
            // checkBox_ConvertUnitsSI
            // 
            this.checkBox_ConvertUnitsSI.AutoSize = true;
            this.checkBox_ConvertUnitsSI.Checked = true;
            this.checkBox_ConvertUnitsSI.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_ConvertUnitsSI.Location = new System.Drawing.Point(12, 252);
            this.checkBox_ConvertUnitsSI.Name = "checkBox_ConvertUnitsSI";
            this.checkBox_ConvertUnitsSI.Size = new System.Drawing.Size(523, 17);
            this.checkBox_ConvertUnitsSI.TabIndex = 3;
            this.checkBox_ConvertUnitsSI.Text = "Convert units of dfs0 data to \"base\" units (e.g., from feet to meters) before usi" +
    "ng it to generate the dfs2 file";
            this.checkBox_ConvertUnitsSI.UseVisualStyleBackColor = true;
            // 
            // groupBox_FieldSel
            // 
            this.groupBox_FieldSel.Controls.Add(this.label_field);
            this.groupBox_FieldSel.Controls.Add(this.label_prefix);
            this.groupBox_FieldSel.Controls.Add(this.label_suffix);
            this.groupBox_FieldSel.Controls.Add(this.checkBox_dfs0Item);
            this.groupBox_FieldSel.Controls.Add(this.comboBox_dfs0Item);
            this.groupBox_FieldSel.Controls.Add(this.textBox_dfs0PathEnd);
            this.groupBox_FieldSel.Controls.Add(this.checkBox_dfs0Path);
            this.groupBox_FieldSel.Controls.Add(this.textBox_dfs0PathStart);
            this.groupBox_FieldSel.Controls.Add(this.comboBox_dfs0Path);
            this.groupBox_FieldSel.Controls.Add(this.textBox_dfs0NameEnd);
            this.groupBox_FieldSel.Controls.Add(this.checkBox_dfs0Name);
            this.groupBox_FieldSel.Controls.Add(this.textBox_dfs0NameStart);
            this.groupBox_FieldSel.Controls.Add(this.comboBox_dfs0Name);
            this.groupBox_FieldSel.Location = new System.Drawing.Point(6, 6);
            this.groupBox_FieldSel.Name = "groupBox_FieldSel";
            this.groupBox_FieldSel.Size = new System.Drawing.Size(570, 126);
            this.groupBox_FieldSel.TabIndex = 1;
            this.groupBox_FieldSel.TabStop = false;
            this.groupBox_FieldSel.Text = "Field/column selection";
            // 
            // label_field
            // 
            this.label_field.AutoSize = true;
            this.label_field.Location = new System.Drawing.Point(281, 16);
            this.label_field.Name = "label_field";
            this.label_field.Size = new System.Drawing.Size(68, 13);
            this.label_field.TabIndex = 55;
            this.label_field.Text = "Field/column";
            // 
            // label_prefix
            // 
            this.label_prefix.AutoSize = true;
            this.label_prefix.Location = new System.Drawing.Point(150, 16);
            this.label_prefix.Name = "label_prefix";
            this.label_prefix.Size = new System.Drawing.Size(32, 13);
            this.label_prefix.TabIndex = 54;
            this.label_prefix.Text = "prefix";
            // 
            // label_suffix
            // 
            this.label_suffix.AutoSize = true;
            this.label_suffix.Location = new System.Drawing.Point(452, 16);
            this.label_suffix.Name = "label_suffix";
            this.label_suffix.Size = new System.Drawing.Size(31, 13);
            this.label_suffix.TabIndex = 53;
            this.label_suffix.Text = "suffix";
            // 
            // checkBox_dfs0Item
            // 
            this.checkBox_dfs0Item.AutoSize = true;
            this.checkBox_dfs0Item.Location = new System.Drawing.Point(6, 86);
            this.checkBox_dfs0Item.Name = "checkBox_dfs0Item";
            this.checkBox_dfs0Item.Size = new System.Drawing.Size(66, 17);
            this.checkBox_dfs0Item.TabIndex = 9;
            this.checkBox_dfs0Item.Text = "Item No:";
            this.checkBox_dfs0Item.UseVisualStyleBackColor = true;
            // 
            // comboBox_dfs0Item
            // 
            this.comboBox_dfs0Item.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_dfs0Item.FormattingEnabled = true;
            this.comboBox_dfs0Item.Location = new System.Drawing.Point(244, 84);
            this.comboBox_dfs0Item.MaxDropDownItems = 2;
            this.comboBox_dfs0Item.Name = "comboBox_dfs0Item";
            this.comboBox_dfs0Item.Size = new System.Drawing.Size(140, 21);
            this.comboBox_dfs0Item.TabIndex = 10;
            this.comboBox_dfs0Item.SelectedIndexChanged += new System.EventHandler(this.comboBox_dfs0Item_SelectedIndexChanged);
            // 
            // textBox_dfs0PathEnd
            // 
            this.textBox_dfs0PathEnd.Location = new System.Drawing.Point(388, 59);
            this.textBox_dfs0PathEnd.Name = "textBox_dfs0PathEnd";
            this.textBox_dfs0PathEnd.Size = new System.Drawing.Size(154, 20);
            this.textBox_dfs0PathEnd.TabIndex = 8;
            this.textBox_dfs0PathEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBox_dfs0Path
            // 
            this.checkBox_dfs0Path.AutoSize = true;
            this.checkBox_dfs0Path.Location = new System.Drawing.Point(6, 61);
            this.checkBox_dfs0Path.Name = "checkBox_dfs0Path";
            this.checkBox_dfs0Path.Size = new System.Drawing.Size(70, 17);
            this.checkBox_dfs0Path.TabIndex = 5;
            this.checkBox_dfs0Path.Text = "File Path:";
            this.checkBox_dfs0Path.UseVisualStyleBackColor = true;
            // 
            // textBox_dfs0PathStart
            // 
            this.textBox_dfs0PathStart.Location = new System.Drawing.Point(86, 59);
            this.textBox_dfs0PathStart.Name = "textBox_dfs0PathStart";
            this.textBox_dfs0PathStart.Size = new System.Drawing.Size(154, 20);
            this.textBox_dfs0PathStart.TabIndex = 6;
            this.textBox_dfs0PathStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboBox_dfs0Path
            // 
            this.comboBox_dfs0Path.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_dfs0Path.FormattingEnabled = true;
            this.comboBox_dfs0Path.Location = new System.Drawing.Point(244, 59);
            this.comboBox_dfs0Path.MaxDropDownItems = 2;
            this.comboBox_dfs0Path.Name = "comboBox_dfs0Path";
            this.comboBox_dfs0Path.Size = new System.Drawing.Size(140, 21);
            this.comboBox_dfs0Path.TabIndex = 7;
            this.comboBox_dfs0Path.SelectedIndexChanged += new System.EventHandler(this.comboBox_dfs0Path_SelectedIndexChanged);
            // 
            // textBox_dfs0NameEnd
            // 
            this.textBox_dfs0NameEnd.Location = new System.Drawing.Point(388, 34);
            this.textBox_dfs0NameEnd.Name = "textBox_dfs0NameEnd";
            this.textBox_dfs0NameEnd.Size = new System.Drawing.Size(154, 20);
            this.textBox_dfs0NameEnd.TabIndex = 4;
            this.textBox_dfs0NameEnd.Text = ".dfs0";
            this.textBox_dfs0NameEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBox_dfs0Name
            // 
            this.checkBox_dfs0Name.AutoSize = true;
            this.checkBox_dfs0Name.Location = new System.Drawing.Point(6, 36);
            this.checkBox_dfs0Name.Name = "checkBox_dfs0Name";
            this.checkBox_dfs0Name.Size = new System.Drawing.Size(76, 17);
            this.checkBox_dfs0Name.TabIndex = 1;
            this.checkBox_dfs0Name.Text = "File Name:";
            this.checkBox_dfs0Name.UseVisualStyleBackColor = true;
            // 
            // textBox_dfs0NameStart
            // 
            this.textBox_dfs0NameStart.Location = new System.Drawing.Point(86, 34);
            this.textBox_dfs0NameStart.Name = "textBox_dfs0NameStart";
            this.textBox_dfs0NameStart.Size = new System.Drawing.Size(154, 20);
            this.textBox_dfs0NameStart.TabIndex = 2;
            this.textBox_dfs0NameStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // comboBox_dfs0Name
            // 
            this.comboBox_dfs0Name.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_dfs0Name.FormattingEnabled = true;
            this.comboBox_dfs0Name.Location = new System.Drawing.Point(244, 34);
            this.comboBox_dfs0Name.MaxDropDownItems = 2;
            this.comboBox_dfs0Name.Name = "comboBox_dfs0Name";
            this.comboBox_dfs0Name.Size = new System.Drawing.Size(140, 21);
            this.comboBox_dfs0Name.TabIndex = 3;
            this.comboBox_dfs0Name.SelectedIndexChanged += new System.EventHandler(this.comboBox_dfs0Name_SelectedIndexChanged);
            // 
            // groupBox_NotInShp
            // 
            this.groupBox_NotInShp.Controls.Add(this.comboBox_Dfs0PathIn);
            this.groupBox_NotInShp.Controls.Add(this.numericUpDown_Dfs0ItemIn);
            this.groupBox_NotInShp.Controls.Add(this.label_Dfs0ItemIn);
            this.groupBox_NotInShp.Controls.Add(this.label_Dfs0PathIn);
            this.groupBox_NotInShp.Controls.Add(this.textBox_Dfs0NameIn);
            this.groupBox_NotInShp.Controls.Add(this.button_Dfs0FileIn);
            this.groupBox_NotInShp.Controls.Add(this.label_Dfs0FileIn);
            this.groupBox_NotInShp.Location = new System.Drawing.Point(6, 138);
            this.groupBox_NotInShp.Name = "groupBox_NotInShp";
            this.groupBox_NotInShp.Size = new System.Drawing.Size(570, 97);
            this.groupBox_NotInShp.TabIndex = 2;
            this.groupBox_NotInShp.TabStop = false;
            this.groupBox_NotInShp.Text = "Parameters Not in the Shape File ( i.e., default parameters )";
            // 
            // comboBox_Dfs0PathIn
            // 
            this.comboBox_Dfs0PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Dfs0PathIn.FormattingEnabled = true;
            this.comboBox_Dfs0PathIn.Location = new System.Drawing.Point(68, 45);
            this.comboBox_Dfs0PathIn.MaxDropDownItems = 4;
            this.comboBox_Dfs0PathIn.Name = "comboBox_Dfs0PathIn";
            this.comboBox_Dfs0PathIn.Size = new System.Drawing.Size(489, 21);
            this.comboBox_Dfs0PathIn.TabIndex = 3;
            this.comboBox_Dfs0PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_Dfs0PathIn_SelectedIndexChanged);
            // 
            // numericUpDown_Dfs0ItemIn
            // 
            this.numericUpDown_Dfs0ItemIn.Location = new System.Drawing.Point(68, 70);
            this.numericUpDown_Dfs0ItemIn.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDown_Dfs0ItemIn.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Dfs0ItemIn.Name = "numericUpDown_Dfs0ItemIn";
            this.numericUpDown_Dfs0ItemIn.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_Dfs0ItemIn.TabIndex = 4;
            this.numericUpDown_Dfs0ItemIn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_Dfs0ItemIn.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_Dfs0ItemIn.ValueChanged += new System.EventHandler(this.numericUpDown_Dfs0ItemIn_ValueChanged);
            // 
            // label_Dfs0ItemIn
            // 
            this.label_Dfs0ItemIn.AutoSize = true;
            this.label_Dfs0ItemIn.Location = new System.Drawing.Point(9, 73);
            this.label_Dfs0ItemIn.Name = "label_Dfs0ItemIn";
            this.label_Dfs0ItemIn.Size = new System.Drawing.Size(47, 13);
            this.label_Dfs0ItemIn.TabIndex = 4;
            this.label_Dfs0ItemIn.Text = "Item No:";
            // 
            // label_Dfs0PathIn
            // 
            this.label_Dfs0PathIn.AutoSize = true;
            this.label_Dfs0PathIn.Location = new System.Drawing.Point(8, 51);
            this.label_Dfs0PathIn.Name = "label_Dfs0PathIn";
            this.label_Dfs0PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_Dfs0PathIn.TabIndex = 0;
            this.label_Dfs0PathIn.Text = "Path:";
            // 
            // textBox_Dfs0NameIn
            // 
            this.textBox_Dfs0NameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_Dfs0NameIn.Name = "textBox_Dfs0NameIn";
            this.textBox_Dfs0NameIn.ReadOnly = true;
            this.textBox_Dfs0NameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_Dfs0NameIn.TabIndex = 1;
            // 
            // button_Dfs0FileIn
            // 
            this.button_Dfs0FileIn.Location = new System.Drawing.Point(511, 19);
            this.button_Dfs0FileIn.Name = "button_Dfs0FileIn";
            this.button_Dfs0FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_Dfs0FileIn.TabIndex = 2;
            this.button_Dfs0FileIn.Text = "...";
            this.button_Dfs0FileIn.UseVisualStyleBackColor = true;
            this.button_Dfs0FileIn.Click += new System.EventHandler(this.button_Dfs0FileIn_Click);
            // 
            // label_Dfs0FileIn
            // 
            this.label_Dfs0FileIn.AutoSize = true;
            this.label_Dfs0FileIn.Location = new System.Drawing.Point(8, 25);
            this.label_Dfs0FileIn.Name = "label_Dfs0FileIn";
            this.label_Dfs0FileIn.Size = new System.Drawing.Size(57, 13);
            this.label_Dfs0FileIn.TabIndex = 0;
            this.label_Dfs0FileIn.Text = "File Name:";
            // 
            // tabPageDFS2
            // 
            this.tabPageDFS2.Controls.Add(this.groupBox_Dfs2In);
            this.tabPageDFS2.Controls.Add(this.groupBox_Dfs2Out);
            this.tabPageDFS2.Location = new System.Drawing.Point(4, 22);
            this.tabPageDFS2.Name = "tabPageDFS2";
            this.tabPageDFS2.Size = new System.Drawing.Size(586, 352);
            this.tabPageDFS2.TabIndex = 3;
            this.tabPageDFS2.Text = "dfs2 Files";
            this.tabPageDFS2.UseVisualStyleBackColor = true;
            // 
            // tabPageOp
            // 
            this.tabPageOp.Controls.Add(this.checkBox_html);
            this.tabPageOp.Controls.Add(this.button_createDfs2);
            this.tabPageOp.Controls.Add(this.groupBox_Time);
            this.tabPageOp.Controls.Add(this.groupBox_MissingData);
            this.tabPageOp.Location = new System.Drawing.Point(4, 22);
            this.tabPageOp.Name = "tabPageOp";
            this.tabPageOp.Size = new System.Drawing.Size(586, 352);
            this.tabPageOp.TabIndex = 2;
            this.tabPageOp.Text = "Options";
            this.tabPageOp.UseVisualStyleBackColor = true;
            // 
            // checkBox_html
            // 
            this.checkBox_html.AutoSize = true;
            this.checkBox_html.Location = new System.Drawing.Point(19, 322);
            this.checkBox_html.Name = "checkBox_html";
            this.checkBox_html.Size = new System.Drawing.Size(309, 17);
            this.checkBox_html.TabIndex = 3;
            this.checkBox_html.Text = "Produce MIKE SHE style html plots for verification purposes ";
            this.checkBox_html.UseVisualStyleBackColor = true;
            // 
            // button_createDfs2
            // 
            this.button_createDfs2.Enabled = false;
            this.button_createDfs2.Location = new System.Drawing.Point(418, 313);
            this.button_createDfs2.Name = "button_createDfs2";
            this.button_createDfs2.Size = new System.Drawing.Size(127, 26);
            this.button_createDfs2.TabIndex = 4;
            this.button_createDfs2.Text = "Create the dfs2 file";
            this.button_createDfs2.UseVisualStyleBackColor = true;
            this.button_createDfs2.Click += new System.EventHandler(this.button_createDfs2_Click);
            // 
            // groupBox_Time
            // 
            this.groupBox_Time.Controls.Add(this.textBox_NoTimeSteps);
            this.groupBox_Time.Controls.Add(this.label_NoTimeSteps);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEyyyy);
            this.groupBox_Time.Controls.Add(this.button_TimeFromDfs0);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DSyyyy);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DSmo);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEmo);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DSdd);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEdd);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DSss);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEss);
            this.groupBox_Time.Controls.Add(this.numericUpDown_TSss);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DSmm);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DShh);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEmm);
            this.groupBox_Time.Controls.Add(this.numericUpDown_DEhh);
            this.groupBox_Time.Controls.Add(this.label_year);
            this.groupBox_Time.Controls.Add(this.label_month);
            this.groupBox_Time.Controls.Add(this.numericUpDown_TSmm);
            this.groupBox_Time.Controls.Add(this.numericUpDown_TShh);
            this.groupBox_Time.Controls.Add(this.numericUpDown_TSday);
            this.groupBox_Time.Controls.Add(this.label_sec);
            this.groupBox_Time.Controls.Add(this.label_min);
            this.groupBox_Time.Controls.Add(this.label_hour);
            this.groupBox_Time.Controls.Add(this.label_day);
            this.groupBox_Time.Controls.Add(this.label_TimeStep);
            this.groupBox_Time.Controls.Add(this.label_DateEnd);
            this.groupBox_Time.Controls.Add(this.label_DateStart);
            this.groupBox_Time.Location = new System.Drawing.Point(8, 190);
            this.groupBox_Time.Name = "groupBox_Time";
            this.groupBox_Time.Size = new System.Drawing.Size(564, 117);
            this.groupBox_Time.TabIndex = 2;
            this.groupBox_Time.TabStop = false;
            this.groupBox_Time.Text = "Time axis";
            // 
            // textBox_NoTimeSteps
            // 
            this.textBox_NoTimeSteps.Location = new System.Drawing.Point(499, 86);
            this.textBox_NoTimeSteps.Name = "textBox_NoTimeSteps";
            this.textBox_NoTimeSteps.ReadOnly = true;
            this.textBox_NoTimeSteps.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.textBox_NoTimeSteps.TabIndex = 18;
            this.textBox_NoTimeSteps.Text = "1";
            this.textBox_NoTimeSteps.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_NoTimeSteps
            // 
            this.label_NoTimeSteps.AutoSize = true;
            this.label_NoTimeSteps.Location = new System.Drawing.Point(383, 89);
            this.label_NoTimeSteps.Name = "label_NoTimeSteps";
            this.label_NoTimeSteps.Size = new System.Drawing.Size(115, 13);
            this.label_NoTimeSteps.TabIndex = 82;
            this.label_NoTimeSteps.Text = "Number of Time Steps:";
            // 
            // numericUpDown_DEyyyy
            // 
            this.numericUpDown_DEyyyy.Location = new System.Drawing.Point(68, 59);
            this.numericUpDown_DEyyyy.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown_DEyyyy.Name = "numericUpDown_DEyyyy";
            this.numericUpDown_DEyyyy.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.numericUpDown_DEyyyy.TabIndex = 7;
            this.numericUpDown_DEyyyy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEyyyy.Value = new decimal(new int[] {
            2010,
            0,
            0,
            0});
            this.numericUpDown_DEyyyy.ValueChanged += new System.EventHandler(this.numericUpDown_DEyyyy_ValueChanged);
            // 
            // numericUpDown_DSyyyy
            // 
            this.numericUpDown_DSyyyy.Location = new System.Drawing.Point(68, 32);
            this.numericUpDown_DSyyyy.Maximum = new decimal(new int[] {
            4000,
            0,
            0,
            0});
            this.numericUpDown_DSyyyy.Name = "numericUpDown_DSyyyy";
            this.numericUpDown_DSyyyy.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.numericUpDown_DSyyyy.TabIndex = 1;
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
            this.numericUpDown_DSmo.Location = new System.Drawing.Point(124, 32);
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
            this.numericUpDown_DEmo.Location = new System.Drawing.Point(124, 59);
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
            this.numericUpDown_DSdd.Location = new System.Drawing.Point(170, 32);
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
            this.numericUpDown_DEdd.Location = new System.Drawing.Point(170, 59);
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
            // numericUpDown_DSss
            // 
            this.numericUpDown_DSss.Location = new System.Drawing.Point(323, 32);
            this.numericUpDown_DSss.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_DSss.Name = "numericUpDown_DSss";
            this.numericUpDown_DSss.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DSss.TabIndex = 6;
            this.numericUpDown_DSss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DSss.ValueChanged += new System.EventHandler(this.numericUpDown_DSss_ValueChanged);
            // 
            // numericUpDown_DEss
            // 
            this.numericUpDown_DEss.Location = new System.Drawing.Point(323, 59);
            this.numericUpDown_DEss.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_DEss.Name = "numericUpDown_DEss";
            this.numericUpDown_DEss.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DEss.TabIndex = 12;
            this.numericUpDown_DEss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEss.ValueChanged += new System.EventHandler(this.numericUpDown_DEss_ValueChanged);
            // 
            // numericUpDown_TSss
            // 
            this.numericUpDown_TSss.Location = new System.Drawing.Point(323, 87);
            this.numericUpDown_TSss.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_TSss.Name = "numericUpDown_TSss";
            this.numericUpDown_TSss.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_TSss.TabIndex = 16;
            this.numericUpDown_TSss.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_TSss.ValueChanged += new System.EventHandler(this.numericUpDown_TSss_ValueChanged);
            // 
            // numericUpDown_DSmm
            // 
            this.numericUpDown_DSmm.Location = new System.Drawing.Point(277, 32);
            this.numericUpDown_DSmm.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_DSmm.Name = "numericUpDown_DSmm";
            this.numericUpDown_DSmm.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DSmm.TabIndex = 5;
            this.numericUpDown_DSmm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DSmm.ValueChanged += new System.EventHandler(this.numericUpDown_DSmm_ValueChanged);
            // 
            // numericUpDown_DShh
            // 
            this.numericUpDown_DShh.Location = new System.Drawing.Point(231, 32);
            this.numericUpDown_DShh.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDown_DShh.Name = "numericUpDown_DShh";
            this.numericUpDown_DShh.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DShh.TabIndex = 4;
            this.numericUpDown_DShh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DShh.ValueChanged += new System.EventHandler(this.numericUpDown_DShh_ValueChanged);
            // 
            // numericUpDown_DEmm
            // 
            this.numericUpDown_DEmm.Location = new System.Drawing.Point(277, 59);
            this.numericUpDown_DEmm.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_DEmm.Name = "numericUpDown_DEmm";
            this.numericUpDown_DEmm.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DEmm.TabIndex = 11;
            this.numericUpDown_DEmm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEmm.ValueChanged += new System.EventHandler(this.numericUpDown_DEmm_ValueChanged);
            // 
            // numericUpDown_DEhh
            // 
            this.numericUpDown_DEhh.Location = new System.Drawing.Point(231, 59);
            this.numericUpDown_DEhh.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDown_DEhh.Name = "numericUpDown_DEhh";
            this.numericUpDown_DEhh.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_DEhh.TabIndex = 10;
            this.numericUpDown_DEhh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_DEhh.ValueChanged += new System.EventHandler(this.numericUpDown_DEhh_ValueChanged);
            // 
            // label_year
            // 
            this.label_year.AutoSize = true;
            this.label_year.Location = new System.Drawing.Point(74, 13);
            this.label_year.Name = "label_year";
            this.label_year.Size = new System.Drawing.Size(27, 13);
            this.label_year.TabIndex = 66;
            this.label_year.Text = "yyyy";
            // 
            // label_month
            // 
            this.label_month.AutoSize = true;
            this.label_month.Location = new System.Drawing.Point(126, 13);
            this.label_month.Name = "label_month";
            this.label_month.Size = new System.Drawing.Size(23, 13);
            this.label_month.TabIndex = 65;
            this.label_month.Text = "mm";
            // 
            // numericUpDown_TSmm
            // 
            this.numericUpDown_TSmm.Location = new System.Drawing.Point(277, 87);
            this.numericUpDown_TSmm.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.numericUpDown_TSmm.Name = "numericUpDown_TSmm";
            this.numericUpDown_TSmm.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_TSmm.TabIndex = 15;
            this.numericUpDown_TSmm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_TSmm.ValueChanged += new System.EventHandler(this.numericUpDown_TSmm_ValueChanged);
            // 
            // numericUpDown_TShh
            // 
            this.numericUpDown_TShh.Location = new System.Drawing.Point(231, 87);
            this.numericUpDown_TShh.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numericUpDown_TShh.Name = "numericUpDown_TShh";
            this.numericUpDown_TShh.Size = new System.Drawing.Size(40, 20);
            this.numericUpDown_TShh.TabIndex = 14;
            this.numericUpDown_TShh.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_TShh.ValueChanged += new System.EventHandler(this.numericUpDown_TShh_ValueChanged);
            // 
            // numericUpDown_TSday
            // 
            this.numericUpDown_TSday.Location = new System.Drawing.Point(165, 87);
            this.numericUpDown_TSday.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_TSday.Name = "numericUpDown_TSday";
            this.numericUpDown_TSday.Size = new System.Drawing.Size(_nMaxFree, 20);
            this.numericUpDown_TSday.TabIndex = 13;
            this.numericUpDown_TSday.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_TSday.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_TSday.ValueChanged += new System.EventHandler(this.numericUpDown_TSday_ValueChanged);
            // 
            // label_sec
            // 
            this.label_sec.AutoSize = true;
            this.label_sec.Location = new System.Drawing.Point(327, 13);
            this.label_sec.Name = "label_sec";
            this.label_sec.Size = new System.Drawing.Size(17, 13);
            this.label_sec.TabIndex = 60;
            this.label_sec.Text = "ss";
            // 
            // label_min
            // 
            this.label_min.AutoSize = true;
            this.label_min.Location = new System.Drawing.Point(279, 13);
            this.label_min.Name = "label_min";
            this.label_min.Size = new System.Drawing.Size(23, 13);
            this.label_min.TabIndex = 58;
            this.label_min.Text = "mm";
            // 
            // label_hour
            // 
            this.label_hour.AutoSize = true;
            this.label_hour.Location = new System.Drawing.Point(237, 13);
            this.label_hour.Name = "label_hour";
            this.label_hour.Size = new System.Drawing.Size(19, 13);
            this.label_hour.TabIndex = 56;
            this.label_hour.Text = "hh";
            // 
            // label_day
            // 
            this.label_day.AutoSize = true;
            this.label_day.Location = new System.Drawing.Point(174, 13);
            this.label_day.Name = "label_day";
            this.label_day.Size = new System.Drawing.Size(19, 13);
            this.label_day.TabIndex = 54;
            this.label_day.Text = "dd";
            // 
            // label_TimeStep
            // 
            this.label_TimeStep.AutoSize = true;
            this.label_TimeStep.Location = new System.Drawing.Point(8, 91);
            this.label_TimeStep.Name = "label_TimeStep";
            this.label_TimeStep.Size = new System.Drawing.Size(58, 13);
            this.label_TimeStep.TabIndex = 52;
            this.label_TimeStep.Text = "Time Step:";
            // 
            // label_DateEnd
            // 
            this.label_DateEnd.AutoSize = true;
            this.label_DateEnd.Location = new System.Drawing.Point(8, 63);
            this.label_DateEnd.Name = "label_DateEnd";
            this.label_DateEnd.Size = new System.Drawing.Size(55, 13);
            this.label_DateEnd.TabIndex = 48;
            this.label_DateEnd.Text = "Date End:";
            // 
            // label_DateStart
            // 
            this.label_DateStart.AutoSize = true;
            this.label_DateStart.Location = new System.Drawing.Point(8, 36);
            this.label_DateStart.Name = "label_DateStart";
            this.label_DateStart.Size = new System.Drawing.Size(58, 13);
            this.label_DateStart.TabIndex = 0;
            this.label_DateStart.Text = "Date Start:";
            // 
            // openFileDialog_ShpFileIn
            // 
            this.openFileDialog_ShpFileIn.DefaultExt = "*.shp";
            this.openFileDialog_ShpFileIn.FileName = "*.shp";
            this.openFileDialog_ShpFileIn.Filter = "shape files|*.shp|All files|*.*";
            this.openFileDialog_ShpFileIn.Title = "Shape file to process";
            // 
            // openFileDialog_Dfs0FileIn
            // 
            this.openFileDialog_Dfs0FileIn.DefaultExt = "*.dfs0";
            this.openFileDialog_Dfs0FileIn.FileName = "*.dfs0";
            this.openFileDialog_Dfs0FileIn.Filter = "dfs0 files|*.dfs0|All files|*.*";
            this.openFileDialog_Dfs0FileIn.Title = "dfs0 file selection";
            // 
            // FormShape_plus_dfs0_to_dfs2_2016
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 429);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(608, 468);
            this.MinimumSize = new System.Drawing.Size(608, 468);
            this.Name = "FormShape_plus_dfs0_to_dfs2";
            this.Text = "Convert a Point Shape File and a set of Dfs0 Files into a Dfs2 File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormShape_plus_dfs0_to_dfs2_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormShape_plus_dfs0_to_dfs2_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_Dfs2In.ResumeLayout(false);
            this.groupBox_Dfs2In.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox_Dfs2Out.ResumeLayout(false);
            this.groupBox_Dfs2Out.PerformLayout();
            this.groupBox_MissingData.ResumeLayout(false);
            this.groupBox_MissingData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LimitJulian)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_RA)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageSHP.ResumeLayout(false);
            this.groupBox_ValueSource.ResumeLayout(false);
            this.groupBox_ValueSource.PerformLayout();
            this.groupBox_ShpIn.ResumeLayout(false);
            this.groupBox_ShpIn.PerformLayout();
            this.tabPageDFS0.ResumeLayout(false);
            this.tabPageDFS0.PerformLayout();
            this.groupBox_FieldSel.ResumeLayout(false);
            this.groupBox_FieldSel.PerformLayout();
            this.groupBox_NotInShp.ResumeLayout(false);
            this.groupBox_NotInShp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Dfs0ItemIn)).EndInit();
            this.tabPageDFS2.ResumeLayout(false);
            this.tabPageOp.ResumeLayout(false);
            this.tabPageOp.PerformLayout();
            this.groupBox_Time.ResumeLayout(false);
            this.groupBox_Time.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEyyyy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSyyyy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TSss)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DSmm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DShh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEmm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_DEhh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TSmm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TShh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TSday)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
