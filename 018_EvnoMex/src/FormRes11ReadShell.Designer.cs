namespace EvnoMex
{
    partial class FormRes11ReadShell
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRes11ReadShell));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialog_FileIn = new System.Windows.Forms.OpenFileDialog();
            this.statusStrip_Res11ReadShell = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar_Res11ReadShell = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel_Res11ReadShell = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_PathR11r = new System.Windows.Forms.OpenFileDialog();
            this.listBox_Items = new System.Windows.Forms.ListBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_CMD = new System.Windows.Forms.TabPage();
            this.groupBox_CL = new System.Windows.Forms.GroupBox();
            this.textBox_Desc = new System.Windows.Forms.TextBox();
            this.label_r11 = new System.Windows.Forms.Label();
            this.button_Execute = new System.Windows.Forms.Button();
            this.comboBox_option3 = new System.Windows.Forms.ComboBox();
            this.label_option3 = new System.Windows.Forms.Label();
            this.label_NameOut = new System.Windows.Forms.Label();
            this.textBox_NameOut = new System.Windows.Forms.TextBox();
            this.comboBox_option2 = new System.Windows.Forms.ComboBox();
            this.label_option2 = new System.Windows.Forms.Label();
            this.comboBox_option1 = new System.Windows.Forms.ComboBox();
            this.label_option1 = new System.Windows.Forms.Label();
            this.textBox_r11 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox_In = new System.Windows.Forms.GroupBox();
            this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
            this.label_PathIn = new System.Windows.Forms.Label();
            this.textBox_NameIn = new System.Windows.Forms.TextBox();
            this.button_FileIn = new System.Windows.Forms.Button();
            this.label_NameIn = new System.Windows.Forms.Label();
            this.groupBox_R11r = new System.Windows.Forms.GroupBox();
            this.button_PathR11r = new System.Windows.Forms.Button();
            this.textBox_PathR11r = new System.Windows.Forms.TextBox();
            this.label_PathR11r = new System.Windows.Forms.Label();
            this.tabPage_Points = new System.Windows.Forms.TabPage();
            this.textBox_selectedPoints = new System.Windows.Forms.TextBox();
            this.label_selectedPoints = new System.Windows.Forms.Label();
            this.textBox_visiblePoints = new System.Windows.Forms.TextBox();
            this.label_visiblePoints = new System.Windows.Forms.Label();
            this.groupBox_shape = new System.Windows.Forms.GroupBox();
            this.radioButton_widthLR = new System.Windows.Forms.RadioButton();
            this.radioButton_width13 = new System.Windows.Forms.RadioButton();
            this.radioButton_center = new System.Windows.Forms.RadioButton();
            this.button_SaveShp = new System.Windows.Forms.Button();
            this.button_addPoints = new System.Windows.Forms.Button();
            this.checkBox_qPoints = new System.Windows.Forms.CheckBox();
            this.checkBox_hxPoints = new System.Windows.Forms.CheckBox();
            this.checkBox_hPoints = new System.Windows.Forms.CheckBox();
            this.listBox_Points = new System.Windows.Forms.ListBox();
            this.tabPage_Items = new System.Windows.Forms.TabPage();
            this.textBox_selectedItems = new System.Windows.Forms.TextBox();
            this.label_selectedItems = new System.Windows.Forms.Label();
            this.textBox_totalItems = new System.Windows.Forms.TextBox();
            this.label_totalItems = new System.Windows.Forms.Label();
            this.button_addItems = new System.Windows.Forms.Button();
            this.tabPage_someResFile = new System.Windows.Forms.TabPage();
            this.button_saveSomeresFile = new System.Windows.Forms.Button();
            this.button_loadSomeresFile = new System.Windows.Forms.Button();
            this.textBox_selectedRows = new System.Windows.Forms.TextBox();
            this.label_selectedRows = new System.Windows.Forms.Label();
            this.textBox_totalRows = new System.Windows.Forms.TextBox();
            this.label_totalRows = new System.Windows.Forms.Label();
            this.textBox_someresFileN = new System.Windows.Forms.TextBox();
            this.label_someresFileN = new System.Windows.Forms.Label();
            this.button_removeSelected = new System.Windows.Forms.Button();
            this.listBox_someresFile = new System.Windows.Forms.ListBox();
            this.openFileDialog_someresFileIn = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip_Res11ReadShell.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_CMD.SuspendLayout();
            this.groupBox_CL.SuspendLayout();
            this.groupBox_In.SuspendLayout();
            this.groupBox_R11r.SuspendLayout();
            this.tabPage_Points.SuspendLayout();
            this.groupBox_shape.SuspendLayout();
            this.tabPage_Items.SuspendLayout();
            this.tabPage_someResFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(647, 24);
            this.menuStrip1.TabIndex = 49;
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
            // openFileDialog_FileIn
            // 
            this.openFileDialog_FileIn.DefaultExt = "*.res11";
            this.openFileDialog_FileIn.FileName = "*.res11";
            this.openFileDialog_FileIn.Filter = "res11 files|*.res11|All files|*.*";
            this.openFileDialog_FileIn.Title = "res11 file to process";
            // 
            // statusStrip_Res11ReadShell
            // 
            this.statusStrip_Res11ReadShell.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar_Res11ReadShell,
            this.toolStripStatusLabel_Res11ReadShell});
            this.statusStrip_Res11ReadShell.Location = new System.Drawing.Point(0, 365);
            this.statusStrip_Res11ReadShell.Name = "statusStrip_Res11ReadShell";
            this.statusStrip_Res11ReadShell.Size = new System.Drawing.Size(647, 22);
            this.statusStrip_Res11ReadShell.TabIndex = 0;
            this.statusStrip_Res11ReadShell.Text = "statusStrip1";
            // 
            // toolStripProgressBar_Res11ReadShell
            // 
            this.toolStripProgressBar_Res11ReadShell.Name = "toolStripProgressBar_Res11ReadShell";
            this.toolStripProgressBar_Res11ReadShell.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel_Res11ReadShell
            // 
            this.toolStripStatusLabel_Res11ReadShell.Name = "toolStripStatusLabel_Res11ReadShell";
            this.toolStripStatusLabel_Res11ReadShell.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel_Res11ReadShell.Text = "...";
            // 
            // openFileDialog_PathR11r
            // 
            this.openFileDialog_PathR11r.DefaultExt = "*.exe";
            this.openFileDialog_PathR11r.FileName = "res11read.exe";
            this.openFileDialog_PathR11r.Filter = "res11read|res11read.exe|All files|*.*";
            this.openFileDialog_PathR11r.Title = "Path to res11read.exe ";
            // 
            // listBox_Items
            // 
            this.listBox_Items.FormattingEnabled = true;
            this.listBox_Items.Location = new System.Drawing.Point(4, 4);
            this.listBox_Items.Name = "listBox_Items";
            this.listBox_Items.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox_Items.Size = new System.Drawing.Size(456, 303);
            this.listBox_Items.TabIndex = 40;
            this.listBox_Items.SelectedIndexChanged += new System.EventHandler(this.listBox_Items_SelectedIndexChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_CMD);
            this.tabControl1.Controls.Add(this.tabPage_Points);
            this.tabControl1.Controls.Add(this.tabPage_Items);
            this.tabControl1.Controls.Add(this.tabPage_someResFile);
            this.tabControl1.Location = new System.Drawing.Point(12, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(627, 344);
            this.tabControl1.TabIndex = 51;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl_res_SelectedIndexChanged);
            // 
            // tabPage_CMD
            // 
            this.tabPage_CMD.Controls.Add(this.groupBox_CL);
            this.tabPage_CMD.Controls.Add(this.groupBox_In);
            this.tabPage_CMD.Controls.Add(this.groupBox_R11r);
            this.tabPage_CMD.Location = new System.Drawing.Point(4, 22);
            this.tabPage_CMD.Name = "tabPage_CMD";
            this.tabPage_CMD.Size = new System.Drawing.Size(619, 318);
            this.tabPage_CMD.TabIndex = 3;
            this.tabPage_CMD.Text = "Command Line";
            this.tabPage_CMD.UseVisualStyleBackColor = true;
            // 
            // groupBox_CL
            // 
            this.groupBox_CL.Controls.Add(this.textBox_Desc);
            this.groupBox_CL.Controls.Add(this.label_r11);
            this.groupBox_CL.Controls.Add(this.button_Execute);
            this.groupBox_CL.Controls.Add(this.comboBox_option3);
            this.groupBox_CL.Controls.Add(this.label_option3);
            this.groupBox_CL.Controls.Add(this.label_NameOut);
            this.groupBox_CL.Controls.Add(this.textBox_NameOut);
            this.groupBox_CL.Controls.Add(this.comboBox_option2);
            this.groupBox_CL.Controls.Add(this.label_option2);
            this.groupBox_CL.Controls.Add(this.comboBox_option1);
            this.groupBox_CL.Controls.Add(this.label_option1);
            this.groupBox_CL.Controls.Add(this.textBox_r11);
            this.groupBox_CL.Controls.Add(this.label2);
            this.groupBox_CL.Location = new System.Drawing.Point(7, 148);
            this.groupBox_CL.Name = "groupBox_CL";
            this.groupBox_CL.Size = new System.Drawing.Size(603, 162);
            this.groupBox_CL.TabIndex = 3;
            this.groupBox_CL.TabStop = false;
            this.groupBox_CL.Text = "Command line";
            // 
            // textBox_Desc
            // 
            this.textBox_Desc.Location = new System.Drawing.Point(61, 70);
            this.textBox_Desc.Multiline = true;
            this.textBox_Desc.Name = "textBox_Desc";
            this.textBox_Desc.ReadOnly = true;
            this.textBox_Desc.Size = new System.Drawing.Size(529, 53);
            this.textBox_Desc.TabIndex = 11;
            // 
            // label_r11
            // 
            this.label_r11.AutoSize = true;
            this.label_r11.Location = new System.Drawing.Point(306, 26);
            this.label_r11.Name = "label_r11";
            this.label_r11.Size = new System.Drawing.Size(78, 13);
            this.label_r11.TabIndex = 51;
            this.label_r11.Text = "res11 file name";
            // 
            // button_Execute
            // 
            this.button_Execute.Enabled = false;
            this.button_Execute.Location = new System.Drawing.Point(481, 125);
            this.button_Execute.Name = "button_Execute";
            this.button_Execute.Size = new System.Drawing.Size(109, 26);
            this.button_Execute.TabIndex = 12;
            this.button_Execute.Text = "Execute res11read";
            this.button_Execute.UseVisualStyleBackColor = true;
            this.button_Execute.Click += new System.EventHandler(this.button_Execute_Click);
            // 
            // comboBox_option3
            // 
            this.comboBox_option3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_option3.FormattingEnabled = true;
            this.comboBox_option3.Items.AddRange(new object[] {
            ""});
            this.comboBox_option3.Location = new System.Drawing.Point(219, 43);
            this.comboBox_option3.MaxDropDownItems = 20;
            this.comboBox_option3.Name = "comboBox_option3";
            this.comboBox_option3.Size = new System.Drawing.Size(70, 21);
            this.comboBox_option3.TabIndex = 8;
            this.comboBox_option3.SelectedIndexChanged += new System.EventHandler(this.comboBox_option3_SelectedIndexChanged);
            // 
            // label_option3
            // 
            this.label_option3.AutoSize = true;
            this.label_option3.Location = new System.Drawing.Point(230, 26);
            this.label_option3.Name = "label_option3";
            this.label_option3.Size = new System.Drawing.Size(45, 13);
            this.label_option3.TabIndex = 49;
            this.label_option3.Text = "option 3";
            // 
            // label_NameOut
            // 
            this.label_NameOut.AutoSize = true;
            this.label_NameOut.Location = new System.Drawing.Point(442, 26);
            this.label_NameOut.Name = "label_NameOut";
            this.label_NameOut.Size = new System.Drawing.Size(82, 13);
            this.label_NameOut.TabIndex = 48;
            this.label_NameOut.Text = "output file name";
            // 
            // textBox_NameOut
            // 
            this.textBox_NameOut.Location = new System.Drawing.Point(429, 43);
            this.textBox_NameOut.Name = "textBox_NameOut";
            this.textBox_NameOut.Size = new System.Drawing.Size(161, 20);
            this.textBox_NameOut.TabIndex = 10;
            // 
            // comboBox_option2
            // 
            this.comboBox_option2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_option2.FormattingEnabled = true;
            this.comboBox_option2.Items.AddRange(new object[] {
            ""});
            this.comboBox_option2.Location = new System.Drawing.Point(145, 43);
            this.comboBox_option2.MaxDropDownItems = 20;
            this.comboBox_option2.Name = "comboBox_option2";
            this.comboBox_option2.Size = new System.Drawing.Size(70, 21);
            this.comboBox_option2.TabIndex = 7;
            this.comboBox_option2.SelectedIndexChanged += new System.EventHandler(this.comboBox_option2_SelectedIndexChanged);
            // 
            // label_option2
            // 
            this.label_option2.AutoSize = true;
            this.label_option2.Location = new System.Drawing.Point(155, 26);
            this.label_option2.Name = "label_option2";
            this.label_option2.Size = new System.Drawing.Size(45, 13);
            this.label_option2.TabIndex = 45;
            this.label_option2.Text = "option 2";
            // 
            // comboBox_option1
            // 
            this.comboBox_option1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_option1.FormattingEnabled = true;
            this.comboBox_option1.Items.AddRange(new object[] {
            ""});
            this.comboBox_option1.Location = new System.Drawing.Point(61, 43);
            this.comboBox_option1.MaxDropDownItems = 20;
            this.comboBox_option1.Name = "comboBox_option1";
            this.comboBox_option1.Size = new System.Drawing.Size(80, 21);
            this.comboBox_option1.TabIndex = 6;
            this.comboBox_option1.SelectedIndexChanged += new System.EventHandler(this.comboBox_option1_SelectedIndexChanged);
            // 
            // label_option1
            // 
            this.label_option1.AutoSize = true;
            this.label_option1.Location = new System.Drawing.Point(71, 26);
            this.label_option1.Name = "label_option1";
            this.label_option1.Size = new System.Drawing.Size(45, 13);
            this.label_option1.TabIndex = 0;
            this.label_option1.Text = "option 1";
            // 
            // textBox_r11
            // 
            this.textBox_r11.Location = new System.Drawing.Point(294, 43);
            this.textBox_r11.Name = "textBox_r11";
            this.textBox_r11.ReadOnly = true;
            this.textBox_r11.Size = new System.Drawing.Size(130, 20);
            this.textBox_r11.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "res11read";
            // 
            // groupBox_In
            // 
            this.groupBox_In.Controls.Add(this.comboBox_PathIn);
            this.groupBox_In.Controls.Add(this.label_PathIn);
            this.groupBox_In.Controls.Add(this.textBox_NameIn);
            this.groupBox_In.Controls.Add(this.button_FileIn);
            this.groupBox_In.Controls.Add(this.label_NameIn);
            this.groupBox_In.Location = new System.Drawing.Point(7, 64);
            this.groupBox_In.Name = "groupBox_In";
            this.groupBox_In.Size = new System.Drawing.Size(603, 78);
            this.groupBox_In.TabIndex = 2;
            this.groupBox_In.TabStop = false;
            this.groupBox_In.Text = "Input  res11 File";
            // 
            // comboBox_PathIn
            // 
            this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn.FormattingEnabled = true;
            this.comboBox_PathIn.Location = new System.Drawing.Point(68, 47);
            this.comboBox_PathIn.MaxDropDownItems = 1;
            this.comboBox_PathIn.Name = "comboBox_PathIn";
            this.comboBox_PathIn.Size = new System.Drawing.Size(523, 21);
            this.comboBox_PathIn.TabIndex = 5;
            this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
            // 
            // label_PathIn
            // 
            this.label_PathIn.AutoSize = true;
            this.label_PathIn.Location = new System.Drawing.Point(8, 52);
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
            this.textBox_NameIn.Size = new System.Drawing.Size(479, 20);
            this.textBox_NameIn.TabIndex = 3;
            this.textBox_NameIn.TextChanged += new System.EventHandler(this.textBox_NameIn_TextChanged);
            // 
            // button_FileIn
            // 
            this.button_FileIn.Location = new System.Drawing.Point(553, 20);
            this.button_FileIn.Name = "button_FileIn";
            this.button_FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_FileIn.TabIndex = 4;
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
            // groupBox_R11r
            // 
            this.groupBox_R11r.Controls.Add(this.button_PathR11r);
            this.groupBox_R11r.Controls.Add(this.textBox_PathR11r);
            this.groupBox_R11r.Controls.Add(this.label_PathR11r);
            this.groupBox_R11r.Location = new System.Drawing.Point(7, 8);
            this.groupBox_R11r.Name = "groupBox_R11r";
            this.groupBox_R11r.Size = new System.Drawing.Size(603, 50);
            this.groupBox_R11r.TabIndex = 1;
            this.groupBox_R11r.TabStop = false;
            this.groupBox_R11r.Text = "res11read.exe";
            // 
            // button_PathR11r
            // 
            this.button_PathR11r.Location = new System.Drawing.Point(553, 18);
            this.button_PathR11r.Name = "button_PathR11r";
            this.button_PathR11r.Size = new System.Drawing.Size(37, 22);
            this.button_PathR11r.TabIndex = 2;
            this.button_PathR11r.Text = "...";
            this.button_PathR11r.UseVisualStyleBackColor = true;
            this.button_PathR11r.Click += new System.EventHandler(this.button_PathR11r_Click);
            // 
            // textBox_PathR11r
            // 
            this.textBox_PathR11r.Location = new System.Drawing.Point(68, 19);
            this.textBox_PathR11r.Name = "textBox_PathR11r";
            this.textBox_PathR11r.ReadOnly = true;
            this.textBox_PathR11r.Size = new System.Drawing.Size(479, 20);
            this.textBox_PathR11r.TabIndex = 1;
            this.textBox_PathR11r.Text = "C:\\Program Files (x86)\\DHI\\2014\\bin";
            // 
            // label_PathR11r
            // 
            this.label_PathR11r.AutoSize = true;
            this.label_PathR11r.Location = new System.Drawing.Point(8, 23);
            this.label_PathR11r.Name = "label_PathR11r";
            this.label_PathR11r.Size = new System.Drawing.Size(32, 13);
            this.label_PathR11r.TabIndex = 0;
            this.label_PathR11r.Text = "Path:";
            // 
            // tabPage_Points
            // 
            this.tabPage_Points.Controls.Add(this.textBox_selectedPoints);
            this.tabPage_Points.Controls.Add(this.label_selectedPoints);
            this.tabPage_Points.Controls.Add(this.textBox_visiblePoints);
            this.tabPage_Points.Controls.Add(this.label_visiblePoints);
            this.tabPage_Points.Controls.Add(this.groupBox_shape);
            this.tabPage_Points.Controls.Add(this.button_addPoints);
            this.tabPage_Points.Controls.Add(this.checkBox_qPoints);
            this.tabPage_Points.Controls.Add(this.checkBox_hxPoints);
            this.tabPage_Points.Controls.Add(this.checkBox_hPoints);
            this.tabPage_Points.Controls.Add(this.listBox_Points);
            this.tabPage_Points.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Points.Name = "tabPage_Points";
            this.tabPage_Points.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Points.Size = new System.Drawing.Size(619, 318);
            this.tabPage_Points.TabIndex = 0;
            this.tabPage_Points.Text = "Points";
            this.tabPage_Points.UseVisualStyleBackColor = true;
            // 
            // textBox_selectedPoints
            // 
            this.textBox_selectedPoints.Location = new System.Drawing.Point(550, 107);
            this.textBox_selectedPoints.Name = "textBox_selectedPoints";
            this.textBox_selectedPoints.ReadOnly = true;
            this.textBox_selectedPoints.Size = new System.Drawing.Size(50, 20);
            this.textBox_selectedPoints.TabIndex = 25;
            this.textBox_selectedPoints.Text = "0";
            this.textBox_selectedPoints.TextChanged += new System.EventHandler(this.textBox_selectedPoints_TextChanged);
            // 
            // label_selectedPoints
            // 
            this.label_selectedPoints.AutoSize = true;
            this.label_selectedPoints.Location = new System.Drawing.Point(465, 111);
            this.label_selectedPoints.Name = "label_selectedPoints";
            this.label_selectedPoints.Size = new System.Drawing.Size(83, 13);
            this.label_selectedPoints.TabIndex = 64;
            this.label_selectedPoints.Text = "Selected points:";
            // 
            // textBox_visiblePoints
            // 
            this.textBox_visiblePoints.Location = new System.Drawing.Point(550, 78);
            this.textBox_visiblePoints.Name = "textBox_visiblePoints";
            this.textBox_visiblePoints.ReadOnly = true;
            this.textBox_visiblePoints.Size = new System.Drawing.Size(50, 20);
            this.textBox_visiblePoints.TabIndex = 24;
            this.textBox_visiblePoints.Text = "0";
            this.textBox_visiblePoints.TextChanged += new System.EventHandler(this.textBox_visiblePoints_TextChanged);
            // 
            // label_visiblePoints
            // 
            this.label_visiblePoints.AutoSize = true;
            this.label_visiblePoints.Location = new System.Drawing.Point(465, 82);
            this.label_visiblePoints.Name = "label_visiblePoints";
            this.label_visiblePoints.Size = new System.Drawing.Size(71, 13);
            this.label_visiblePoints.TabIndex = 62;
            this.label_visiblePoints.Text = "Visible points:";
            // 
            // groupBox_shape
            // 
            this.groupBox_shape.Controls.Add(this.radioButton_widthLR);
            this.groupBox_shape.Controls.Add(this.radioButton_width13);
            this.groupBox_shape.Controls.Add(this.radioButton_center);
            this.groupBox_shape.Controls.Add(this.button_SaveShp);
            this.groupBox_shape.Enabled = false;
            this.groupBox_shape.Location = new System.Drawing.Point(466, 184);
            this.groupBox_shape.Name = "groupBox_shape";
            this.groupBox_shape.Size = new System.Drawing.Size(147, 122);
            this.groupBox_shape.TabIndex = 27;
            this.groupBox_shape.TabStop = false;
            this.groupBox_shape.Text = "Create a shape file";
            // 
            // radioButton_widthLR
            // 
            this.radioButton_widthLR.AutoSize = true;
            this.radioButton_widthLR.Location = new System.Drawing.Point(9, 65);
            this.radioButton_widthLR.Name = "radioButton_widthLR";
            this.radioButton_widthLR.Size = new System.Drawing.Size(131, 17);
            this.radioButton_widthLR.TabIndex = 29;
            this.radioButton_widthLR.Text = "Left to Right segments";
            this.radioButton_widthLR.UseVisualStyleBackColor = true;
            this.radioButton_widthLR.CheckedChanged += new System.EventHandler(this.radioButton_widthLR_CheckedChanged);
            // 
            // radioButton_width13
            // 
            this.radioButton_width13.AutoSize = true;
            this.radioButton_width13.Location = new System.Drawing.Point(9, 42);
            this.radioButton_width13.Name = "radioButton_width13";
            this.radioButton_width13.Size = new System.Drawing.Size(136, 17);
            this.radioButton_width13.TabIndex = 28;
            this.radioButton_width13.Text = "Marker 1 to 3 segments";
            this.radioButton_width13.UseVisualStyleBackColor = true;
            this.radioButton_width13.CheckedChanged += new System.EventHandler(this.radioButton_width13_CheckedChanged);
            // 
            // radioButton_center
            // 
            this.radioButton_center.AutoSize = true;
            this.radioButton_center.Checked = true;
            this.radioButton_center.Location = new System.Drawing.Point(9, 19);
            this.radioButton_center.Name = "radioButton_center";
            this.radioButton_center.Size = new System.Drawing.Size(87, 17);
            this.radioButton_center.TabIndex = 27;
            this.radioButton_center.TabStop = true;
            this.radioButton_center.Text = "Center points";
            this.radioButton_center.UseVisualStyleBackColor = true;
            this.radioButton_center.CheckedChanged += new System.EventHandler(this.radioButton_center_CheckedChanged);
            // 
            // button_SaveShp
            // 
            this.button_SaveShp.Location = new System.Drawing.Point(84, 90);
            this.button_SaveShp.Name = "button_SaveShp";
            this.button_SaveShp.Size = new System.Drawing.Size(57, 26);
            this.button_SaveShp.TabIndex = 30;
            this.button_SaveShp.Text = "Save";
            this.button_SaveShp.UseVisualStyleBackColor = true;
            this.button_SaveShp.Click += new System.EventHandler(this.button_SaveShp_Click);
            // 
            // button_addPoints
            // 
            this.button_addPoints.Enabled = false;
            this.button_addPoints.Location = new System.Drawing.Point(466, 141);
            this.button_addPoints.Name = "button_addPoints";
            this.button_addPoints.Size = new System.Drawing.Size(147, 26);
            this.button_addPoints.TabIndex = 26;
            this.button_addPoints.Text = "Add selected in someresFile";
            this.button_addPoints.UseVisualStyleBackColor = true;
            this.button_addPoints.Click += new System.EventHandler(this.button_addPoints_Click);
            // 
            // checkBox_qPoints
            // 
            this.checkBox_qPoints.AutoSize = true;
            this.checkBox_qPoints.Checked = true;
            this.checkBox_qPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_qPoints.Location = new System.Drawing.Point(466, 52);
            this.checkBox_qPoints.Name = "checkBox_qPoints";
            this.checkBox_qPoints.Size = new System.Drawing.Size(63, 17);
            this.checkBox_qPoints.TabIndex = 23;
            this.checkBox_qPoints.Text = "q-points";
            this.checkBox_qPoints.UseVisualStyleBackColor = true;
            this.checkBox_qPoints.CheckedChanged += new System.EventHandler(this.checkBox_qPoints_CheckedChanged);
            // 
            // checkBox_hxPoints
            // 
            this.checkBox_hxPoints.AutoSize = true;
            this.checkBox_hxPoints.Checked = true;
            this.checkBox_hxPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_hxPoints.Location = new System.Drawing.Point(466, 6);
            this.checkBox_hxPoints.Name = "checkBox_hxPoints";
            this.checkBox_hxPoints.Size = new System.Drawing.Size(135, 17);
            this.checkBox_hxPoints.TabIndex = 21;
            this.checkBox_hxPoints.Text = "h-points with x-sections";
            this.checkBox_hxPoints.UseVisualStyleBackColor = true;
            this.checkBox_hxPoints.CheckedChanged += new System.EventHandler(this.checkBox_hxPoints_CheckedChanged);
            // 
            // checkBox_hPoints
            // 
            this.checkBox_hPoints.AutoSize = true;
            this.checkBox_hPoints.Checked = true;
            this.checkBox_hPoints.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_hPoints.Location = new System.Drawing.Point(466, 29);
            this.checkBox_hPoints.Name = "checkBox_hPoints";
            this.checkBox_hPoints.Size = new System.Drawing.Size(150, 17);
            this.checkBox_hPoints.TabIndex = 22;
            this.checkBox_hPoints.Text = "h-points without x-sections";
            this.checkBox_hPoints.UseVisualStyleBackColor = true;
            this.checkBox_hPoints.CheckedChanged += new System.EventHandler(this.checkBox_hPoints_CheckedChanged);
            // 
            // listBox_Points
            // 
            this.listBox_Points.FormattingEnabled = true;
            this.listBox_Points.Location = new System.Drawing.Point(4, 4);
            this.listBox_Points.Name = "listBox_Points";
            this.listBox_Points.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox_Points.Size = new System.Drawing.Size(456, 303);
            this.listBox_Points.TabIndex = 20;
            this.listBox_Points.SelectedIndexChanged += new System.EventHandler(this.listBox_Points_SelectedIndexChanged);
            // 
            // tabPage_Items
            // 
            this.tabPage_Items.Controls.Add(this.textBox_selectedItems);
            this.tabPage_Items.Controls.Add(this.label_selectedItems);
            this.tabPage_Items.Controls.Add(this.textBox_totalItems);
            this.tabPage_Items.Controls.Add(this.label_totalItems);
            this.tabPage_Items.Controls.Add(this.button_addItems);
            this.tabPage_Items.Controls.Add(this.listBox_Items);
            this.tabPage_Items.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Items.Name = "tabPage_Items";
            this.tabPage_Items.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Items.Size = new System.Drawing.Size(619, 318);
            this.tabPage_Items.TabIndex = 1;
            this.tabPage_Items.Text = "Items";
            this.tabPage_Items.UseVisualStyleBackColor = true;
            // 
            // textBox_selectedItems
            // 
            this.textBox_selectedItems.Location = new System.Drawing.Point(550, 107);
            this.textBox_selectedItems.Name = "textBox_selectedItems";
            this.textBox_selectedItems.ReadOnly = true;
            this.textBox_selectedItems.Size = new System.Drawing.Size(50, 20);
            this.textBox_selectedItems.TabIndex = 42;
            this.textBox_selectedItems.Text = "0";
            this.textBox_selectedItems.TextChanged += new System.EventHandler(this.textBox_selectedItems_TextChanged);
            // 
            // label_selectedItems
            // 
            this.label_selectedItems.AutoSize = true;
            this.label_selectedItems.Location = new System.Drawing.Point(465, 111);
            this.label_selectedItems.Name = "label_selectedItems";
            this.label_selectedItems.Size = new System.Drawing.Size(79, 13);
            this.label_selectedItems.TabIndex = 68;
            this.label_selectedItems.Text = "Selected items:";
            // 
            // textBox_totalItems
            // 
            this.textBox_totalItems.Location = new System.Drawing.Point(550, 78);
            this.textBox_totalItems.Name = "textBox_totalItems";
            this.textBox_totalItems.ReadOnly = true;
            this.textBox_totalItems.Size = new System.Drawing.Size(50, 20);
            this.textBox_totalItems.TabIndex = 41;
            this.textBox_totalItems.Text = "0";
            // 
            // label_totalItems
            // 
            this.label_totalItems.AutoSize = true;
            this.label_totalItems.Location = new System.Drawing.Point(465, 82);
            this.label_totalItems.Name = "label_totalItems";
            this.label_totalItems.Size = new System.Drawing.Size(61, 13);
            this.label_totalItems.TabIndex = 66;
            this.label_totalItems.Text = "Total items:";
            // 
            // button_addItems
            // 
            this.button_addItems.Enabled = false;
            this.button_addItems.Location = new System.Drawing.Point(466, 141);
            this.button_addItems.Name = "button_addItems";
            this.button_addItems.Size = new System.Drawing.Size(147, 26);
            this.button_addItems.TabIndex = 43;
            this.button_addItems.Text = "Add selected in someresFile";
            this.button_addItems.UseVisualStyleBackColor = true;
            this.button_addItems.Click += new System.EventHandler(this.button_addItems_Click);
            // 
            // tabPage_someResFile
            // 
            this.tabPage_someResFile.Controls.Add(this.button_saveSomeresFile);
            this.tabPage_someResFile.Controls.Add(this.button_loadSomeresFile);
            this.tabPage_someResFile.Controls.Add(this.textBox_selectedRows);
            this.tabPage_someResFile.Controls.Add(this.label_selectedRows);
            this.tabPage_someResFile.Controls.Add(this.textBox_totalRows);
            this.tabPage_someResFile.Controls.Add(this.label_totalRows);
            this.tabPage_someResFile.Controls.Add(this.textBox_someresFileN);
            this.tabPage_someResFile.Controls.Add(this.label_someresFileN);
            this.tabPage_someResFile.Controls.Add(this.button_removeSelected);
            this.tabPage_someResFile.Controls.Add(this.listBox_someresFile);
            this.tabPage_someResFile.Location = new System.Drawing.Point(4, 22);
            this.tabPage_someResFile.Name = "tabPage_someResFile";
            this.tabPage_someResFile.Size = new System.Drawing.Size(619, 318);
            this.tabPage_someResFile.TabIndex = 2;
            this.tabPage_someResFile.Text = "someresFile";
            this.tabPage_someResFile.UseVisualStyleBackColor = true;
            // 
            // button_saveSomeresFile
            // 
            this.button_saveSomeresFile.Location = new System.Drawing.Point(466, 281);
            this.button_saveSomeresFile.Name = "button_saveSomeresFile";
            this.button_saveSomeresFile.Size = new System.Drawing.Size(147, 26);
            this.button_saveSomeresFile.TabIndex = 56;
            this.button_saveSomeresFile.Text = "Save someresFile";
            this.button_saveSomeresFile.UseVisualStyleBackColor = true;
            this.button_saveSomeresFile.Click += new System.EventHandler(this.button_saveSomeresFile_Click);
            // 
            // button_loadSomeresFile
            // 
            this.button_loadSomeresFile.Location = new System.Drawing.Point(466, 16);
            this.button_loadSomeresFile.Name = "button_loadSomeresFile";
            this.button_loadSomeresFile.Size = new System.Drawing.Size(147, 26);
            this.button_loadSomeresFile.TabIndex = 51;
            this.button_loadSomeresFile.Text = "Load someresFile";
            this.button_loadSomeresFile.UseVisualStyleBackColor = true;
            this.button_loadSomeresFile.Click += new System.EventHandler(this.button_loadSomeresFile_Click);
            // 
            // textBox_selectedRows
            // 
            this.textBox_selectedRows.Location = new System.Drawing.Point(550, 107);
            this.textBox_selectedRows.Name = "textBox_selectedRows";
            this.textBox_selectedRows.ReadOnly = true;
            this.textBox_selectedRows.Size = new System.Drawing.Size(50, 20);
            this.textBox_selectedRows.TabIndex = 53;
            this.textBox_selectedRows.Text = "0";
            // 
            // label_selectedRows
            // 
            this.label_selectedRows.AutoSize = true;
            this.label_selectedRows.Location = new System.Drawing.Point(465, 111);
            this.label_selectedRows.Name = "label_selectedRows";
            this.label_selectedRows.Size = new System.Drawing.Size(77, 13);
            this.label_selectedRows.TabIndex = 70;
            this.label_selectedRows.Text = "Selected rows:";
            // 
            // textBox_totalRows
            // 
            this.textBox_totalRows.Location = new System.Drawing.Point(550, 78);
            this.textBox_totalRows.Name = "textBox_totalRows";
            this.textBox_totalRows.ReadOnly = true;
            this.textBox_totalRows.Size = new System.Drawing.Size(50, 20);
            this.textBox_totalRows.TabIndex = 52;
            this.textBox_totalRows.Text = "0";
            // 
            // label_totalRows
            // 
            this.label_totalRows.AutoSize = true;
            this.label_totalRows.Location = new System.Drawing.Point(465, 82);
            this.label_totalRows.Name = "label_totalRows";
            this.label_totalRows.Size = new System.Drawing.Size(59, 13);
            this.label_totalRows.TabIndex = 68;
            this.label_totalRows.Text = "Total rows:";
            // 
            // textBox_someresFileN
            // 
            this.textBox_someresFileN.Location = new System.Drawing.Point(466, 248);
            this.textBox_someresFileN.Name = "textBox_someresFileN";
            this.textBox_someresFileN.Size = new System.Drawing.Size(144, 20);
            this.textBox_someresFileN.TabIndex = 55;
            this.textBox_someresFileN.Text = "selected_items.txt";
            this.textBox_someresFileN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_someresFileN
            // 
            this.label_someresFileN.AutoSize = true;
            this.label_someresFileN.Location = new System.Drawing.Point(466, 232);
            this.label_someresFileN.Name = "label_someresFileN";
            this.label_someresFileN.Size = new System.Drawing.Size(94, 13);
            this.label_someresFileN.TabIndex = 63;
            this.label_someresFileN.Text = "someresFile name:";
            // 
            // button_removeSelected
            // 
            this.button_removeSelected.Location = new System.Drawing.Point(466, 141);
            this.button_removeSelected.Name = "button_removeSelected";
            this.button_removeSelected.Size = new System.Drawing.Size(147, 26);
            this.button_removeSelected.TabIndex = 54;
            this.button_removeSelected.Text = "Remove selected";
            this.button_removeSelected.UseVisualStyleBackColor = true;
            this.button_removeSelected.Click += new System.EventHandler(this.button_removeSelected_Click);
            // 
            // listBox_someresFile
            // 
            this.listBox_someresFile.FormattingEnabled = true;
            this.listBox_someresFile.Items.AddRange(new object[] {
            "ItemNumber   Chainage  RiverName"});
            this.listBox_someresFile.Location = new System.Drawing.Point(4, 4);
            this.listBox_someresFile.Name = "listBox_someresFile";
            this.listBox_someresFile.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox_someresFile.Size = new System.Drawing.Size(456, 303);
            this.listBox_someresFile.TabIndex = 50;
            this.listBox_someresFile.SelectedIndexChanged += new System.EventHandler(this.listBox_someresFile_SelectedIndexChanged);
            // 
            // openFileDialog_someresFileIn
            // 
            this.openFileDialog_someresFileIn.DefaultExt = "*.txt";
            this.openFileDialog_someresFileIn.FileName = "*.txt";
            this.openFileDialog_someresFileIn.Filter = "Text files|*.txt|All files|*.*";
            this.openFileDialog_someresFileIn.Title = "Text file as someresFILE";
            // 
            // FormRes11ReadShell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(647, 387);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip_Res11ReadShell);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(663, 426);
            this.MinimumSize = new System.Drawing.Size(663, 426);
            this.Name = "FormRes11ReadShell";
            this.Tag = " ";
            this.Text = "Res11Read Shell";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRes11ReadShell_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip_Res11ReadShell.ResumeLayout(false);
            this.statusStrip_Res11ReadShell.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_CMD.ResumeLayout(false);
            this.groupBox_CL.ResumeLayout(false);
            this.groupBox_CL.PerformLayout();
            this.groupBox_In.ResumeLayout(false);
            this.groupBox_In.PerformLayout();
            this.groupBox_R11r.ResumeLayout(false);
            this.groupBox_R11r.PerformLayout();
            this.tabPage_Points.ResumeLayout(false);
            this.tabPage_Points.PerformLayout();
            this.groupBox_shape.ResumeLayout(false);
            this.groupBox_shape.PerformLayout();
            this.tabPage_Items.ResumeLayout(false);
            this.tabPage_Items.PerformLayout();
            this.tabPage_someResFile.ResumeLayout(false);
            this.tabPage_someResFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileIn;
        private System.Windows.Forms.StatusStrip statusStrip_Res11ReadShell;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar_Res11ReadShell;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Res11ReadShell;
        private System.Windows.Forms.OpenFileDialog openFileDialog_PathR11r;
        private System.Windows.Forms.ListBox listBox_Items;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Points;
        private System.Windows.Forms.TabPage tabPage_Items;
        private System.Windows.Forms.TabPage tabPage_someResFile;
        private System.Windows.Forms.TabPage tabPage_CMD;
        private System.Windows.Forms.GroupBox groupBox_CL;
        private System.Windows.Forms.TextBox textBox_Desc;
        private System.Windows.Forms.Label label_r11;
        private System.Windows.Forms.Button button_Execute;
        private System.Windows.Forms.ComboBox comboBox_option3;
        private System.Windows.Forms.Label label_option3;
        private System.Windows.Forms.Label label_NameOut;
        private System.Windows.Forms.TextBox textBox_NameOut;
        private System.Windows.Forms.ComboBox comboBox_option2;
        private System.Windows.Forms.Label label_option2;
        private System.Windows.Forms.ComboBox comboBox_option1;
        private System.Windows.Forms.Label label_option1;
        private System.Windows.Forms.TextBox textBox_r11;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox_In;
        private System.Windows.Forms.Label label_PathIn;
        private System.Windows.Forms.TextBox textBox_NameIn;
        private System.Windows.Forms.Button button_FileIn;
        private System.Windows.Forms.Label label_NameIn;
        private System.Windows.Forms.GroupBox groupBox_R11r;
        private System.Windows.Forms.Button button_PathR11r;
        private System.Windows.Forms.TextBox textBox_PathR11r;
        private System.Windows.Forms.Label label_PathR11r;
        private System.Windows.Forms.ListBox listBox_Points;
        private System.Windows.Forms.ListBox listBox_someresFile;
        private System.Windows.Forms.Button button_addPoints;
        private System.Windows.Forms.CheckBox checkBox_qPoints;
        private System.Windows.Forms.CheckBox checkBox_hxPoints;
        private System.Windows.Forms.CheckBox checkBox_hPoints;
        private System.Windows.Forms.Button button_SaveShp;
        private System.Windows.Forms.GroupBox groupBox_shape;
        private System.Windows.Forms.RadioButton radioButton_center;
        private System.Windows.Forms.Button button_addItems;
        private System.Windows.Forms.RadioButton radioButton_width13;
        private System.Windows.Forms.TextBox textBox_selectedPoints;
        private System.Windows.Forms.Label label_selectedPoints;
        private System.Windows.Forms.TextBox textBox_visiblePoints;
        private System.Windows.Forms.Label label_visiblePoints;
        private System.Windows.Forms.TextBox textBox_selectedItems;
        private System.Windows.Forms.Label label_selectedItems;
        private System.Windows.Forms.TextBox textBox_totalItems;
        private System.Windows.Forms.Label label_totalItems;
        private System.Windows.Forms.TextBox textBox_totalRows;
        private System.Windows.Forms.Label label_totalRows;
        private System.Windows.Forms.TextBox textBox_someresFileN;
        private System.Windows.Forms.Label label_someresFileN;
        private System.Windows.Forms.Button button_removeSelected;
        private System.Windows.Forms.TextBox textBox_selectedRows;
        private System.Windows.Forms.Label label_selectedRows;
        private System.Windows.Forms.Button button_saveSomeresFile;
        private System.Windows.Forms.Button button_loadSomeresFile;
        private System.Windows.Forms.OpenFileDialog openFileDialog_someresFileIn;
        private System.Windows.Forms.RadioButton radioButton_widthLR;
        private System.Windows.Forms.ComboBox comboBox_PathIn;
    }
}
