namespace EvnoMex
{
    partial class FormResample_ASCII_files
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResample_ASCII_files));
            // Input
            this.openFileDialog_FileIn = new System.Windows.Forms.OpenFileDialog();
            this.label_NameIn = new System.Windows.Forms.Label();
            this.textBox_NameIn = new System.Windows.Forms.TextBox();
            this.button_FileIn = new System.Windows.Forms.Button();
            this.groupBox_Input = new System.Windows.Forms.GroupBox();
            this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
            this.pictureBoxIn = new System.Windows.Forms.PictureBox();
            this.textBox_pNoDataIn = new System.Windows.Forms.TextBox();
            this.textBox_rangeIn = new System.Windows.Forms.TextBox();
            this.textBox_meanIn = new System.Windows.Forms.TextBox();
            this.label_pNoDataIn = new System.Windows.Forms.Label();
            this.label_rangeIn = new System.Windows.Forms.Label();
            this.label_meanIn = new System.Windows.Forms.Label();
            this.textBox_NoDataIn = new System.Windows.Forms.TextBox();
            this.textBox_cellsizeIn = new System.Windows.Forms.TextBox();
            this.textBox_yllcornerIn = new System.Windows.Forms.TextBox();
            this.textBox_xllcornerIn = new System.Windows.Forms.TextBox();
            this.textBox_nrowsIn = new System.Windows.Forms.TextBox();
            this.textBox_ncolsIn = new System.Windows.Forms.TextBox();
            this.label_NoDataIn = new System.Windows.Forms.Label();
            this.label_cellsizeIn = new System.Windows.Forms.Label();
            this.label_yllcornerIn = new System.Windows.Forms.Label();
            this.label_xllcornerIn = new System.Windows.Forms.Label();
            this.label_nrowsIn = new System.Windows.Forms.Label();
            this.label_ncolsIn = new System.Windows.Forms.Label();
            this.label_PathIn = new System.Windows.Forms.Label();
            this.statusStrip_Resample_ASCII_files = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar_Resample_ASCII_files = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel_Resample_ASCII_files = new System.Windows.Forms.ToolStripStatusLabel();
            // Output
            this.groupBox_output = new System.Windows.Forms.GroupBox();
            this.comboBox_PathOut = new System.Windows.Forms.ComboBox();
            this.pictureBoxOut = new System.Windows.Forms.PictureBox();
            this.textBox_pNoDataOut = new System.Windows.Forms.TextBox();
            this.textBox_rangeOut = new System.Windows.Forms.TextBox();
            this.textBox_meanOut = new System.Windows.Forms.TextBox();
            this.label_pNoDataOut = new System.Windows.Forms.Label();
            this.label_rangeOut = new System.Windows.Forms.Label();
            this.label_meanOut = new System.Windows.Forms.Label();
            this.textBox_NoDataOut = new System.Windows.Forms.TextBox();
            this.textBox_cellsizeOut = new System.Windows.Forms.TextBox();
            this.textBox_yllcornerOut = new System.Windows.Forms.TextBox();
            this.textBox_xllcornerOut = new System.Windows.Forms.TextBox();
            this.textBox_nrowsOut = new System.Windows.Forms.TextBox();
            this.textBox_ncolsOut = new System.Windows.Forms.TextBox();
            this.label_NoDataOut = new System.Windows.Forms.Label();
            this.label_cellsizeOut = new System.Windows.Forms.Label();
            this.label_yllcornerOut = new System.Windows.Forms.Label();
            this.label_xllcornerOut = new System.Windows.Forms.Label();
            this.label_nrowsOut = new System.Windows.Forms.Label();
            this.label_ncolsOut = new System.Windows.Forms.Label();
            this.label_PathOut = new System.Windows.Forms.Label();
            this.textBox_NameOut = new System.Windows.Forms.TextBox();
            this.button_FileOut = new System.Windows.Forms.Button();
            this.label_NameOut = new System.Windows.Forms.Label();
            this.button_Restore = new System.Windows.Forms.Button();
            this.button_Write = new System.Windows.Forms.Button();
            this.openFileDialog_FileOut = new System.Windows.Forms.OpenFileDialog();
            this.button_Execute = new System.Windows.Forms.Button();
            this.label_RM = new System.Windows.Forms.Label();
            this.comboBox_RM = new System.Windows.Forms.ComboBox();
            this.checkBox_Extrapolation = new System.Windows.Forms.CheckBox();
            this.textBox_RM_Description = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button_Load = new System.Windows.Forms.Button();

            this.groupBox_Input.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIn)).BeginInit();
            this.statusStrip_Resample_ASCII_files.SuspendLayout();

            this.groupBox_output.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOut)).BeginInit();

            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();

            // Input

            // 
            // openFileDialog_FileIn
            // 
            this.openFileDialog_FileIn.DefaultExt = "*.asc";
            this.openFileDialog_FileIn.FileName = "*.asc";
            this.openFileDialog_FileIn.Filter = "ASCII files|*.asc|All files|*.*";
            this.openFileDialog_FileIn.Title = "ASCII file to process";
            // 
            // label_NameIn
            // 
            this.label_NameIn.AutoSize = true;
            this.label_NameIn.Location = new System.Drawing.Point(8, 26);
            this.label_NameIn.Name = "label_NameIn";
            this.label_NameIn.Size = new System.Drawing.Size(57, 13);
            this.label_NameIn.TabIndex = 0;
            this.label_NameIn.Text = "File Name:";
            // 
            // textBox_NameIn
            // 
            this.textBox_NameIn.Location = new System.Drawing.Point(68, 22);
            this.textBox_NameIn.Name = "textBox_NameIn";
            this.textBox_NameIn.ReadOnly = true;
            this.textBox_NameIn.Size = new System.Drawing.Size(479, 20);
            this.textBox_NameIn.TabIndex = 1;
            // 
            // button_FileIn
            // 
            this.button_FileIn.Location = new System.Drawing.Point(553, 21);
            this.button_FileIn.Name = "button_FileIn";
            this.button_FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_FileIn.TabIndex = 2;
            this.button_FileIn.Text = "...";
            this.button_FileIn.UseVisualStyleBackColor = true;
            this.button_FileIn.Click += new System.EventHandler(this.button_FileIn_Click);
            // 
            // groupBox_Input
            // 
            this.groupBox_Input.Controls.Add(this.comboBox_PathIn);
            this.groupBox_Input.Controls.Add(this.pictureBoxIn);
            this.groupBox_Input.Controls.Add(this.textBox_pNoDataIn);
            this.groupBox_Input.Controls.Add(this.textBox_rangeIn);
            this.groupBox_Input.Controls.Add(this.textBox_meanIn);
            this.groupBox_Input.Controls.Add(this.label_pNoDataIn);
            this.groupBox_Input.Controls.Add(this.label_rangeIn);
            this.groupBox_Input.Controls.Add(this.label_meanIn);
            this.groupBox_Input.Controls.Add(this.textBox_NoDataIn);
            this.groupBox_Input.Controls.Add(this.textBox_cellsizeIn);
            this.groupBox_Input.Controls.Add(this.textBox_yllcornerIn);
            this.groupBox_Input.Controls.Add(this.textBox_xllcornerIn);
            this.groupBox_Input.Controls.Add(this.textBox_nrowsIn);
            this.groupBox_Input.Controls.Add(this.textBox_ncolsIn);
            this.groupBox_Input.Controls.Add(this.label_NoDataIn);
            this.groupBox_Input.Controls.Add(this.label_cellsizeIn);
            this.groupBox_Input.Controls.Add(this.label_yllcornerIn);
            this.groupBox_Input.Controls.Add(this.label_xllcornerIn);
            this.groupBox_Input.Controls.Add(this.label_nrowsIn);
            this.groupBox_Input.Controls.Add(this.label_ncolsIn);
            this.groupBox_Input.Controls.Add(this.label_PathIn);
            this.groupBox_Input.Controls.Add(this.textBox_NameIn);
            this.groupBox_Input.Controls.Add(this.button_FileIn);
            this.groupBox_Input.Controls.Add(this.label_NameIn);
            this.groupBox_Input.Location = new System.Drawing.Point(12, 28);
            this.groupBox_Input.Name = "groupBox_Input";
            this.groupBox_Input.Size = new System.Drawing.Size(799, 185);
            this.groupBox_Input.TabIndex = 1;
            this.groupBox_Input.TabStop = false;
            this.groupBox_Input.Text = "Input  ASCII File";
            // 
            // comboBox_PathIn
            // 
            this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn.FormattingEnabled = true;
            this.comboBox_PathIn.Location = new System.Drawing.Point(69, 54);
            this.comboBox_PathIn.MaxDropDownItems = 4;
            this.comboBox_PathIn.Name = "comboBox_PathIn";
            this.comboBox_PathIn.Size = new System.Drawing.Size(522, 21);
            this.comboBox_PathIn.TabIndex = 3;
            this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
            //
            // pictureBoxIn
            //
            this.pictureBoxIn.Location = new System.Drawing.Point(605, 16);
            this.pictureBoxIn.Name = "pictureBoxIn";
            this.pictureBoxIn.Size = new System.Drawing.Size(180, 150);
            this.pictureBoxIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxIn.TabIndex = 13;
            this.pictureBoxIn.TabStop = false;
            // 
            this.textBox_pNoDataIn.Location = new System.Drawing.Point(508, 151);
            this.textBox_pNoDataIn.Name = "textBox_pNoDataIn";
            this.textBox_pNoDataIn.ReadOnly = true;
            this.textBox_pNoDataIn.Size = new System.Drawing.Size(82, 20);
            this.textBox_pNoDataIn.TabIndex = 12;
            // 
            this.textBox_rangeIn.Location = new System.Drawing.Point(269, 151);
            this.textBox_rangeIn.Name = "textBox_rangeIn";
            this.textBox_rangeIn.ReadOnly = true;
            this.textBox_rangeIn.Size = new System.Drawing.Size(117, 20);
            this.textBox_rangeIn.TabIndex = 11;
            // 
            this.textBox_meanIn.Location = new System.Drawing.Point(110, 151);
            this.textBox_meanIn.Name = "textBox_meanIn";
            this.textBox_meanIn.ReadOnly = true;
            this.textBox_meanIn.Size = new System.Drawing.Size(82, 20);
            this.textBox_meanIn.TabIndex = 10;
            // 
            this.label_pNoDataIn.AutoSize = true;
            this.label_pNoDataIn.Location = new System.Drawing.Point(415, 155);
            this.label_pNoDataIn.Name = "label_pNoDataIn";
            this.label_pNoDataIn.Size = new System.Drawing.Size(61, 13);
            this.label_pNoDataIn.TabIndex = 10;
            this.label_pNoDataIn.Text = "% No Data:";
            // 
            this.label_rangeIn.AutoSize = true;
            this.label_rangeIn.Location = new System.Drawing.Point(214, 155);
            this.label_rangeIn.Name = "label_rangeIn";
            this.label_rangeIn.Size = new System.Drawing.Size(37, 13);
            this.label_rangeIn.TabIndex = 0;
            this.label_rangeIn.Text = "range:";
            // 
            this.label_meanIn.AutoSize = true;
            this.label_meanIn.Location = new System.Drawing.Point(69, 155);
            this.label_meanIn.Name = "label_meanIn";
            this.label_meanIn.Size = new System.Drawing.Size(36, 13);
            this.label_meanIn.TabIndex = 0;
            this.label_meanIn.Text = "mean:";
            // 
            this.textBox_NoDataIn.Location = new System.Drawing.Point(508, 121);
            this.textBox_NoDataIn.Name = "textBox_NoDataIn";
            this.textBox_NoDataIn.ReadOnly = true;
            this.textBox_NoDataIn.Size = new System.Drawing.Size(82, 20);
            this.textBox_NoDataIn.TabIndex = 9;
            // 
            this.textBox_cellsizeIn.Location = new System.Drawing.Point(508, 91);
            this.textBox_cellsizeIn.Name = "textBox_cellsizeIn";
            this.textBox_cellsizeIn.ReadOnly = true;
            this.textBox_cellsizeIn.Size = new System.Drawing.Size(82, 20);
            this.textBox_cellsizeIn.TabIndex = 8;
            // 
            this.textBox_yllcornerIn.Location = new System.Drawing.Point(269, 121);
            this.textBox_yllcornerIn.Name = "textBox_yllcornerIn";
            this.textBox_yllcornerIn.ReadOnly = true;
            this.textBox_yllcornerIn.Size = new System.Drawing.Size(117, 20);
            this.textBox_yllcornerIn.TabIndex = 7;
            // 
            this.textBox_xllcornerIn.Location = new System.Drawing.Point(269, 91);
            this.textBox_xllcornerIn.Name = "textBox_xllcornerIn";
            this.textBox_xllcornerIn.ReadOnly = true;
            this.textBox_xllcornerIn.Size = new System.Drawing.Size(117, 20);
            this.textBox_xllcornerIn.TabIndex = 6;
            // 
            this.textBox_nrowsIn.Location = new System.Drawing.Point(110, 121);
            this.textBox_nrowsIn.Name = "textBox_nrowsIn";
            this.textBox_nrowsIn.ReadOnly = true;
            this.textBox_nrowsIn.Size = new System.Drawing.Size(82, 20);
            this.textBox_nrowsIn.TabIndex = 5;
            // 
            this.textBox_ncolsIn.Location = new System.Drawing.Point(110, 91);
            this.textBox_ncolsIn.Name = "textBox_ncolsIn";
            this.textBox_ncolsIn.ReadOnly = true;
            this.textBox_ncolsIn.Size = new System.Drawing.Size(82, 20);
            this.textBox_ncolsIn.TabIndex = 4;
            // 
            this.label_NoDataIn.AutoSize = true;
            this.label_NoDataIn.Location = new System.Drawing.Point(415, 125);
            this.label_NoDataIn.Name = "label_NoDataIn";
            this.label_NoDataIn.Size = new System.Drawing.Size(76, 13);
            this.label_NoDataIn.TabIndex = 0;
            this.label_NoDataIn.Text = "NoData value:";
            // 
            this.label_cellsizeIn.AutoSize = true;
            this.label_cellsizeIn.Location = new System.Drawing.Point(415, 95);
            this.label_cellsizeIn.Name = "label_cellsizeIn";
            this.label_cellsizeIn.Size = new System.Drawing.Size(44, 13);
            this.label_cellsizeIn.TabIndex = 0;
            this.label_cellsizeIn.Text = "cellsize:";
            // 
            this.label_yllcornerIn.AutoSize = true;
            this.label_yllcornerIn.Location = new System.Drawing.Point(214, 125);
            this.label_yllcornerIn.Name = "label_yllcornerIn";
            this.label_yllcornerIn.Size = new System.Drawing.Size(49, 13);
            this.label_yllcornerIn.TabIndex = 0;
            this.label_yllcornerIn.Text = "yllcorner:";
            // 
            this.label_xllcornerIn.AutoSize = true;
            this.label_xllcornerIn.Location = new System.Drawing.Point(214, 95);
            this.label_xllcornerIn.Name = "label_xllcornerIn";
            this.label_xllcornerIn.Size = new System.Drawing.Size(49, 13);
            this.label_xllcornerIn.TabIndex = 0;
            this.label_xllcornerIn.Text = "xllcorner:";
            // 
            this.label_nrowsIn.AutoSize = true;
            this.label_nrowsIn.Location = new System.Drawing.Point(69, 125);
            this.label_nrowsIn.Name = "label_nrowsIn";
            this.label_nrowsIn.Size = new System.Drawing.Size(38, 13);
            this.label_nrowsIn.TabIndex = 0;
            this.label_nrowsIn.Text = "nrows:";
            // 
            this.label_ncolsIn.AutoSize = true;
            this.label_ncolsIn.Location = new System.Drawing.Point(69, 95);
            this.label_ncolsIn.Name = "label_ncolsIn";
            this.label_ncolsIn.Size = new System.Drawing.Size(35, 13);
            this.label_ncolsIn.TabIndex = 0;
            this.label_ncolsIn.Text = "ncols:";
            // 
            this.label_PathIn.AutoSize = true;
            this.label_PathIn.Location = new System.Drawing.Point(8, 58);
            this.label_PathIn.Name = "label_PathIn";
            this.label_PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_PathIn.TabIndex = 0;
            this.label_PathIn.Text = "Path:";
            //
            // statusStrip_Resample_ASCII_files
            //
            this.statusStrip_Resample_ASCII_files.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar_Resample_ASCII_files,
            this.toolStripStatusLabel_Resample_ASCII_files});
            this.statusStrip_Resample_ASCII_files.Location = new System.Drawing.Point(0, 515);
            this.statusStrip_Resample_ASCII_files.Name = "statusStrip_Resample_ASCII_files";
            this.statusStrip_Resample_ASCII_files.Size = new System.Drawing.Size(824, 22);
            this.statusStrip_Resample_ASCII_files.TabIndex = 4;
            this.statusStrip_Resample_ASCII_files.Text = "statusStrip1";
            // 
            // toolStripProgressBar_Resample_ASCII_files
            // 
            this.toolStripProgressBar_Resample_ASCII_files.Name = "toolStripProgressBar_Resample_ASCII_files";
            this.toolStripProgressBar_Resample_ASCII_files.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel_Resample_ASCII_files
            // 
            this.toolStripStatusLabel_Resample_ASCII_files.Name = "toolStripStatusLabel_Resample_ASCII_files";
            this.toolStripStatusLabel_Resample_ASCII_files.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel_Resample_ASCII_files.Text = "...";

            // Output

            // 
            // groupBox_output
            // 
            this.groupBox_output.Controls.Add(this.comboBox_PathOut);
            this.groupBox_output.Controls.Add(this.pictureBoxOut);
            this.groupBox_output.Controls.Add(this.textBox_pNoDataOut);
            this.groupBox_output.Controls.Add(this.textBox_rangeOut);
            this.groupBox_output.Controls.Add(this.textBox_meanOut);
            this.groupBox_output.Controls.Add(this.label_pNoDataOut);
            this.groupBox_output.Controls.Add(this.label_rangeOut);
            this.groupBox_output.Controls.Add(this.label_meanOut);
            this.groupBox_output.Controls.Add(this.textBox_NoDataOut);
            this.groupBox_output.Controls.Add(this.textBox_cellsizeOut);
            this.groupBox_output.Controls.Add(this.textBox_yllcornerOut);
            this.groupBox_output.Controls.Add(this.textBox_xllcornerOut);
            this.groupBox_output.Controls.Add(this.textBox_nrowsOut);
            this.groupBox_output.Controls.Add(this.textBox_ncolsOut);
            this.groupBox_output.Controls.Add(this.label_NoDataOut);
            this.groupBox_output.Controls.Add(this.label_cellsizeOut);
            this.groupBox_output.Controls.Add(this.label_yllcornerOut);
            this.groupBox_output.Controls.Add(this.label_xllcornerOut);
            this.groupBox_output.Controls.Add(this.label_nrowsOut);
            this.groupBox_output.Controls.Add(this.label_ncolsOut);
            this.groupBox_output.Controls.Add(this.label_PathOut);
            this.groupBox_output.Controls.Add(this.textBox_NameOut);
            this.groupBox_output.Controls.Add(this.button_FileOut);
            this.groupBox_output.Controls.Add(this.label_NameOut);
            this.groupBox_output.Location = new System.Drawing.Point(13, 219);
            this.groupBox_output.Name = "groupBox_output";
            this.groupBox_output.Size = new System.Drawing.Size(799, 184);
            this.groupBox_output.TabIndex = 2;
            this.groupBox_output.TabStop = false;
            this.groupBox_output.Text = "Output  ASCII File";
            // 
            // comboBox_PathOut
            // 
            this.comboBox_PathOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathOut.FormattingEnabled = true;
            this.comboBox_PathOut.Location = new System.Drawing.Point(67, 54);
            this.comboBox_PathOut.MaxDropDownItems = 4;
            this.comboBox_PathOut.Name = "comboBox_PathOut";
            this.comboBox_PathOut.Size = new System.Drawing.Size(523, 21);
            this.comboBox_PathOut.TabIndex = 15;
            this.comboBox_PathOut.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathOut_SelectedIndexChanged);
            // 
            // pictureBoxOut
            // 
            this.pictureBoxOut.Location = new System.Drawing.Point(605, 16);
            this.pictureBoxOut.Name = "pictureBoxOut";
            this.pictureBoxOut.Size = new System.Drawing.Size(180, 150);
            this.pictureBoxOut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxOut.TabIndex = 13;
            this.pictureBoxOut.TabStop = false;
            // 
            // textBox_pNoDataOut
            // 
            this.textBox_pNoDataOut.Location = new System.Drawing.Point(508, 151);
            this.textBox_pNoDataOut.Name = "textBox_pNoDataOut";
            this.textBox_pNoDataOut.ReadOnly = true;
            this.textBox_pNoDataOut.Size = new System.Drawing.Size(82, 20);
            this.textBox_pNoDataOut.TabIndex = 24;
            // 
            // textBox_rangeOut
            // 
            this.textBox_rangeOut.Location = new System.Drawing.Point(269, 151);
            this.textBox_rangeOut.Name = "textBox_rangeOut";
            this.textBox_rangeOut.ReadOnly = true;
            this.textBox_rangeOut.Size = new System.Drawing.Size(117, 20);
            this.textBox_rangeOut.TabIndex = 23;
            // 
            // textBox_meanOut
            // 
            this.textBox_meanOut.Location = new System.Drawing.Point(110, 151);
            this.textBox_meanOut.Name = "textBox_meanOut";
            this.textBox_meanOut.ReadOnly = true;
            this.textBox_meanOut.Size = new System.Drawing.Size(82, 20);
            this.textBox_meanOut.TabIndex = 22;
            // 
            // label_pNoDataOut
            // 
            this.label_pNoDataOut.AutoSize = true;
            this.label_pNoDataOut.Location = new System.Drawing.Point(415, 155);
            this.label_pNoDataOut.Name = "label_pNoDataOut";
            this.label_pNoDataOut.Size = new System.Drawing.Size(61, 13);
            this.label_pNoDataOut.TabIndex = 10;
            this.label_pNoDataOut.Text = "% No Data:";
            // 
            // label_rangeOut
            // 
            this.label_rangeOut.AutoSize = true;
            this.label_rangeOut.Location = new System.Drawing.Point(214, 155);
            this.label_rangeOut.Name = "label_rangeOut";
            this.label_rangeOut.Size = new System.Drawing.Size(37, 13);
            this.label_rangeOut.TabIndex = 0;
            this.label_rangeOut.Text = "range:";
            // 
            // label_meanOut
            // 
            this.label_meanOut.AutoSize = true;
            this.label_meanOut.Location = new System.Drawing.Point(69, 155);
            this.label_meanOut.Name = "label_meanOut";
            this.label_meanOut.Size = new System.Drawing.Size(36, 13);
            this.label_meanOut.TabIndex = 0;
            this.label_meanOut.Text = "mean:";
            // 
            // textBox_NoDataOut
            // 
            this.textBox_NoDataOut.Location = new System.Drawing.Point(508, 121);
            this.textBox_NoDataOut.Name = "textBox_NoDataOut";
            this.textBox_NoDataOut.ReadOnly = true;
            this.textBox_NoDataOut.Size = new System.Drawing.Size(82, 20);
            this.textBox_NoDataOut.TabIndex = 21;
            this.textBox_NoDataOut.TextChanged += new System.EventHandler(this.textBox_NoDataOut_TextChanged);
            // 
            // textBox_cellsizeOut
            // 
            this.textBox_cellsizeOut.Location = new System.Drawing.Point(508, 91);
            this.textBox_cellsizeOut.Name = "textBox_cellsizeOut";
            this.textBox_cellsizeOut.ReadOnly = true;
            this.textBox_cellsizeOut.Size = new System.Drawing.Size(82, 20);
            this.textBox_cellsizeOut.TabIndex = 20;
            this.textBox_cellsizeOut.TextChanged += new System.EventHandler(this.textBox_cellsizeOut_TextChanged);
            // 
            // textBox_yllcornerOut
            // 
            this.textBox_yllcornerOut.Location = new System.Drawing.Point(269, 121);
            this.textBox_yllcornerOut.Name = "textBox_yllcornerOut";
            this.textBox_yllcornerOut.ReadOnly = true;
            this.textBox_yllcornerOut.Size = new System.Drawing.Size(117, 20);
            this.textBox_yllcornerOut.TabIndex = 19;
            this.textBox_yllcornerOut.TextChanged += new System.EventHandler(this.textBox_yllcornerOut_TextChanged);
            // 
            // textBox_xllcornerOut
            // 
            this.textBox_xllcornerOut.Location = new System.Drawing.Point(269, 91);
            this.textBox_xllcornerOut.Name = "textBox_xllcornerOut";
            this.textBox_xllcornerOut.ReadOnly = true;
            this.textBox_xllcornerOut.Size = new System.Drawing.Size(117, 20);
            this.textBox_xllcornerOut.TabIndex = 18;
            this.textBox_xllcornerOut.TextChanged += new System.EventHandler(this.textBox_xllcornerOut_TextChanged);
            // 
            // textBox_nrowsOut
            // 
            this.textBox_nrowsOut.Location = new System.Drawing.Point(110, 121);
            this.textBox_nrowsOut.Name = "textBox_nrowsOut";
            this.textBox_nrowsOut.ReadOnly = true;
            this.textBox_nrowsOut.Size = new System.Drawing.Size(82, 20);
            this.textBox_nrowsOut.TabIndex = 17;
            this.textBox_nrowsOut.TextChanged += new System.EventHandler(this.textBox_nrowsOut_TextChanged);
            // 
            // textBox_ncolsOut
            // 
            this.textBox_ncolsOut.Location = new System.Drawing.Point(110, 91);
            this.textBox_ncolsOut.Name = "textBox_ncolsOut";
            this.textBox_ncolsOut.ReadOnly = true;
            this.textBox_ncolsOut.Size = new System.Drawing.Size(82, 20);
            this.textBox_ncolsOut.TabIndex = 16;
            this.textBox_ncolsOut.TextChanged += new System.EventHandler(this.textBox_ncolsOut_TextChanged);
            // 
            // label_NoDataOut
            // 
            this.label_NoDataOut.AutoSize = true;
            this.label_NoDataOut.Location = new System.Drawing.Point(415, 125);
            this.label_NoDataOut.Name = "label_NoDataOut";
            this.label_NoDataOut.Size = new System.Drawing.Size(76, 13);
            this.label_NoDataOut.TabIndex = 0;
            this.label_NoDataOut.Text = "NoData value:";
            // 
            // label_cellsizeOut
            // 
            this.label_cellsizeOut.AutoSize = true;
            this.label_cellsizeOut.Location = new System.Drawing.Point(415, 95);
            this.label_cellsizeOut.Name = "label_cellsizeOut";
            this.label_cellsizeOut.Size = new System.Drawing.Size(47, 13);
            this.label_cellsizeOut.TabIndex = 0;
            this.label_cellsizeOut.Text = "cell size:";
            // 
            // label_yllcornerOut
            // 
            this.label_yllcornerOut.AutoSize = true;
            this.label_yllcornerOut.Location = new System.Drawing.Point(214, 125);
            this.label_yllcornerOut.Name = "label_yllcornerOut";
            this.label_yllcornerOut.Size = new System.Drawing.Size(49, 13);
            this.label_yllcornerOut.TabIndex = 0;
            this.label_yllcornerOut.Text = "yllcorner:";
            // 
            // label_xllcornerOut
            // 
            this.label_xllcornerOut.AutoSize = true;
            this.label_xllcornerOut.Location = new System.Drawing.Point(214, 95);
            this.label_xllcornerOut.Name = "label_xllcornerOut";
            this.label_xllcornerOut.Size = new System.Drawing.Size(49, 13);
            this.label_xllcornerOut.TabIndex = 0;
            this.label_xllcornerOut.Text = "xllcorner:";
            // 
            // label_nrowsOut
            // 
            this.label_nrowsOut.AutoSize = true;
            this.label_nrowsOut.Location = new System.Drawing.Point(69, 125);
            this.label_nrowsOut.Name = "label_nrowsOut";
            this.label_nrowsOut.Size = new System.Drawing.Size(38, 13);
            this.label_nrowsOut.TabIndex = 0;
            this.label_nrowsOut.Text = "nrows:";
            // 
            // label_ncolsOut
            // 
            this.label_ncolsOut.AutoSize = true;
            this.label_ncolsOut.Location = new System.Drawing.Point(69, 95);
            this.label_ncolsOut.Name = "label_ncolsOut";
            this.label_ncolsOut.Size = new System.Drawing.Size(35, 13);
            this.label_ncolsOut.TabIndex = 0;
            this.label_ncolsOut.Text = "ncols:";
            // 
            // label_PathOut
            // 
            this.label_PathOut.AutoSize = true;
            this.label_PathOut.Location = new System.Drawing.Point(8, 58);
            this.label_PathOut.Name = "label_PathOut";
            this.label_PathOut.Size = new System.Drawing.Size(32, 13);
            this.label_PathOut.TabIndex = 0;
            this.label_PathOut.Text = "Path:";
            // 
            // textBox_NameOut
            // 
            this.textBox_NameOut.Location = new System.Drawing.Point(68, 21);
            this.textBox_NameOut.Name = "textBox_NameOut";
            this.textBox_NameOut.ReadOnly = true;
            this.textBox_NameOut.Size = new System.Drawing.Size(479, 20);
            this.textBox_NameOut.TabIndex = 13;
            // 
            // button_FileOut
            // 
            this.button_FileOut.Location = new System.Drawing.Point(552, 20);
            this.button_FileOut.Name = "button_FileOut";
            this.button_FileOut.Size = new System.Drawing.Size(37, 22);
            this.button_FileOut.TabIndex = 14;
            this.button_FileOut.Text = "...";
            this.button_FileOut.UseVisualStyleBackColor = true;
            this.button_FileOut.Click += new System.EventHandler(this.button_FileOut_Click);
            // 
            // label_NameOut
            // 
            this.label_NameOut.AutoSize = true;
            this.label_NameOut.Location = new System.Drawing.Point(8, 25);
            this.label_NameOut.Name = "label_NameOut";
            this.label_NameOut.Size = new System.Drawing.Size(57, 13);
            this.label_NameOut.TabIndex = 0;
            this.label_NameOut.Text = "File Name:";
            // 
            // button_Restore
            // 
            this.button_Restore.Location = new System.Drawing.Point(617, 406);
            this.button_Restore.Name = "button_Restore";
            this.button_Restore.Size = new System.Drawing.Size(195, 24);
            this.button_Restore.TabIndex = 28;
            this.button_Restore.Text = "Restore default from input";
            this.button_Restore.UseVisualStyleBackColor = true;
            this.button_Restore.Click += new System.EventHandler(this.button_Restore_Click);
            // 
            // button_Write
            // 
            this.button_Write.Location = new System.Drawing.Point(618, 487);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(195, 24);
            this.button_Write.TabIndex = 31;
            this.button_Write.Text = "Save output file";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_write_Click);
            // 
            // openFileDialog_FileOut
            // 
            this.openFileDialog_FileOut.CheckFileExists = false;
            this.openFileDialog_FileOut.DefaultExt = "*.asc";
            this.openFileDialog_FileOut.FileName = "*.asc";
            this.openFileDialog_FileOut.Filter = "ASCII files|*.asc|All files|*.*";
            this.openFileDialog_FileOut.Title = "ASCII file name to save";
            // 
            // button_Execute
            // 
            this.button_Execute.Location = new System.Drawing.Point(618, 460);
            this.button_Execute.Name = "button_Execute";
            this.button_Execute.Size = new System.Drawing.Size(195, 24);
            this.button_Execute.TabIndex = 30;
            this.button_Execute.Text = "Execute resampling";
            this.button_Execute.UseVisualStyleBackColor = true;
            this.button_Execute.Click += new System.EventHandler(this.button_Execute_Click);
            // 
            // label_RM
            // 
            this.label_RM.AutoSize = true;
            this.label_RM.Location = new System.Drawing.Point(21, 418);
            this.label_RM.Name = "label_RM";
            this.label_RM.Size = new System.Drawing.Size(104, 13);
            this.label_RM.TabIndex = 0;
            this.label_RM.Text = "Resampling Method:";
            // 
            // comboBox_RM
            // 
            this.comboBox_RM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RM.FormattingEnabled = true;
            this.comboBox_RM.Items.AddRange(new object[] {
            "Nearest Neighbor",
            "Bilinear Interpolation",
            "Area-Weighted Average",
            "Biggest Area"});
            this.comboBox_RM.Location = new System.Drawing.Point(131, 415);
            this.comboBox_RM.MaxDropDownItems = 4;
            this.comboBox_RM.Name = "comboBox_RM";
            this.comboBox_RM.Size = new System.Drawing.Size(228, 21);
            this.comboBox_RM.TabIndex = 25;
            this.comboBox_RM.SelectedIndexChanged += new System.EventHandler(this.comboBox_RM_SelectedIndexChanged);
            // 
            // checkBox_Extrapolation
            // 
            this.checkBox_Extrapolation.AutoSize = true;
            this.checkBox_Extrapolation.Checked = true;
            this.checkBox_Extrapolation.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_Extrapolation.Location = new System.Drawing.Point(415, 419);
            this.checkBox_Extrapolation.Name = "checkBox_Extrapolation";
            this.checkBox_Extrapolation.Size = new System.Drawing.Size(187, 17);
            this.checkBox_Extrapolation.TabIndex = 27;
            this.checkBox_Extrapolation.Text = "Extrapolation as Nearest Neighbor";
            this.checkBox_Extrapolation.UseVisualStyleBackColor = true;
            this.checkBox_Extrapolation.CheckedChanged += new System.EventHandler(this.checkBox_Extrapolation_CheckedChanged);
            // 
            // textBox_RM_Description
            // 
            this.textBox_RM_Description.Location = new System.Drawing.Point(24, 445);
            this.textBox_RM_Description.Multiline = true;
            this.textBox_RM_Description.Name = "textBox_RM_Description";
            this.textBox_RM_Description.ReadOnly = true;
            this.textBox_RM_Description.Size = new System.Drawing.Size(579, 59);
            this.textBox_RM_Description.TabIndex = 26;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(824, 24);
            this.menuStrip1.TabIndex = 47;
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
            // button_Load
            // 
            this.button_Load.Location = new System.Drawing.Point(618, 433);
            this.button_Load.Name = "button_Load";
            this.button_Load.Size = new System.Drawing.Size(195, 24);
            this.button_Load.TabIndex = 29;
            this.button_Load.Text = "Load grid from ASCII file ...";
            this.button_Load.UseVisualStyleBackColor = true;
            this.button_Load.Click += new System.EventHandler(this.button_Load_Click);
            // 
            // FormResample_ASCII_files
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(824, 537);
            // Down
            this.Controls.Add(this.button_Load);
            this.Controls.Add(this.textBox_RM_Description);
            this.Controls.Add(this.checkBox_Extrapolation);
            this.Controls.Add(this.comboBox_RM);
            this.Controls.Add(this.label_RM);
            this.Controls.Add(this.button_Execute);
            this.Controls.Add(this.button_Write);
            this.Controls.Add(this.button_Restore);
            // Output
            this.Controls.Add(this.groupBox_output);
            // Down
            this.Controls.Add(this.statusStrip_Resample_ASCII_files);
            this.Controls.Add(this.menuStrip1);
            // Input
            this.Controls.Add(this.groupBox_Input);

            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(840, 576);
            this.MinimumSize = new System.Drawing.Size(840, 576);
            this.Name = "FormResample_ASCII_files";
            this.Text = "Resample ASCII Files";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormResample_ASCII_files_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormResample_ASCII_files_KeyDown);

            this.groupBox_Input.ResumeLayout(false);
            this.groupBox_Input.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIn)).EndInit();
            this.statusStrip_Resample_ASCII_files.ResumeLayout(false);
            this.statusStrip_Resample_ASCII_files.PerformLayout();

            this.groupBox_output.ResumeLayout(false);
            this.groupBox_output.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOut)).EndInit();

            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        // Input
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileIn;
        private System.Windows.Forms.Label label_NameIn;
        private System.Windows.Forms.TextBox textBox_NameIn;
        private System.Windows.Forms.Button button_FileIn;
        private System.Windows.Forms.GroupBox groupBox_Input;
        private System.Windows.Forms.Label label_PathIn;
        private System.Windows.Forms.StatusStrip statusStrip_Resample_ASCII_files;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar_Resample_ASCII_files;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Resample_ASCII_files;
        private System.Windows.Forms.Label label_NoDataIn;
        private System.Windows.Forms.Label label_cellsizeIn;
        private System.Windows.Forms.Label label_yllcornerIn;
        private System.Windows.Forms.Label label_xllcornerIn;
        private System.Windows.Forms.Label label_nrowsIn;
        private System.Windows.Forms.Label label_ncolsIn;
        private System.Windows.Forms.TextBox textBox_ncolsIn;
        private System.Windows.Forms.TextBox textBox_NoDataIn;
        private System.Windows.Forms.TextBox textBox_cellsizeIn;
        private System.Windows.Forms.TextBox textBox_yllcornerIn;
        private System.Windows.Forms.TextBox textBox_xllcornerIn;
        private System.Windows.Forms.TextBox textBox_nrowsIn;
        private System.Windows.Forms.TextBox textBox_pNoDataIn;
        private System.Windows.Forms.TextBox textBox_rangeIn;
        private System.Windows.Forms.TextBox textBox_meanIn;
        private System.Windows.Forms.Label label_pNoDataIn;
        private System.Windows.Forms.Label label_rangeIn;
        private System.Windows.Forms.Label label_meanIn;
        private System.Windows.Forms.PictureBox pictureBoxIn;

        // Output
        private System.Windows.Forms.GroupBox groupBox_output;
        private System.Windows.Forms.PictureBox pictureBoxOut;
        private System.Windows.Forms.TextBox textBox_pNoDataOut;
        private System.Windows.Forms.TextBox textBox_rangeOut;
        private System.Windows.Forms.TextBox textBox_meanOut;
        private System.Windows.Forms.Label label_pNoDataOut;
        private System.Windows.Forms.Label label_rangeOut;
        private System.Windows.Forms.Label label_meanOut;
        private System.Windows.Forms.TextBox textBox_NoDataOut;
        private System.Windows.Forms.TextBox textBox_cellsizeOut;
        private System.Windows.Forms.TextBox textBox_yllcornerOut;
        private System.Windows.Forms.TextBox textBox_xllcornerOut;
        private System.Windows.Forms.TextBox textBox_nrowsOut;
        private System.Windows.Forms.TextBox textBox_ncolsOut;
        private System.Windows.Forms.Label label_NoDataOut;
        private System.Windows.Forms.Label label_cellsizeOut;
        private System.Windows.Forms.Label label_yllcornerOut;
        private System.Windows.Forms.Label label_xllcornerOut;
        private System.Windows.Forms.Label label_nrowsOut;
        private System.Windows.Forms.Label label_ncolsOut;
        private System.Windows.Forms.Label label_PathOut;
        private System.Windows.Forms.TextBox textBox_NameOut;
        private System.Windows.Forms.Button button_FileOut;
        private System.Windows.Forms.Label label_NameOut;
        private System.Windows.Forms.Button button_Restore;
        private System.Windows.Forms.Button button_Write;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileOut;
        private System.Windows.Forms.Button button_Execute;
        private System.Windows.Forms.Label label_RM;
        private System.Windows.Forms.ComboBox comboBox_RM;
        private System.Windows.Forms.CheckBox checkBox_Extrapolation;
        private System.Windows.Forms.TextBox textBox_RM_Description;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBox_PathIn;
        private System.Windows.Forms.ComboBox comboBox_PathOut;
        private System.Windows.Forms.Button button_Load;
    }
}
