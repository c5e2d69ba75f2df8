namespace IxtaTec
{
    partial class frmMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.pnlOptions = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSaveOptions = new System.Windows.Forms.PictureBox();
            this.btnCloseOptions = new System.Windows.Forms.PictureBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.lblMaxFieldSize = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numMonDistance = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.pnlMonCalibrate = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.numPixelCalibration = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.numGB = new System.Windows.Forms.NumericUpDown();
            this.numRB = new System.Windows.Forms.NumericUpDown();
            this.numGG = new System.Windows.Forms.NumericUpDown();
            this.numGR = new System.Windows.Forms.NumericUpDown();
            this.numRG = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.numRR = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlGreen = new System.Windows.Forms.Panel();
            this.pnlRed = new System.Windows.Forms.Panel();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlWelcome = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnOKWelcome = new System.Windows.Forms.PictureBox();
            this.chkShowWelcome = new System.Windows.Forms.CheckBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.tbtnStart = new System.Windows.Forms.ToolStripButton();
            this.tbtnOptions = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tbtnContact = new System.Windows.Forms.ToolStripButton();
            this.tbtnHelp = new System.Windows.Forms.ToolStripButton();
            this.tbtnExit = new System.Windows.Forms.ToolStripButton();
            this.pbStartTest = new System.Windows.Forms.PictureBox();
            this.pnlOptions.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseOptions)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMonDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPixelCalibration)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRR)).BeginInit();
            this.panel1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlWelcome.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOKWelcome)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tsTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartTest)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOptions
            // 
            this.pnlOptions.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlOptions.BackColor = System.Drawing.Color.RoyalBlue;
            this.pnlOptions.Controls.Add(this.panel2);
            this.pnlOptions.Location = new System.Drawing.Point(283, 109);
            this.pnlOptions.Name = "pnlOptions";
            this.pnlOptions.Size = new System.Drawing.Size(453, 462);
            this.pnlOptions.TabIndex = 1;
            this.pnlOptions.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.btnSaveOptions);
            this.panel2.Controls.Add(this.btnCloseOptions);
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(447, 456);
            this.panel2.TabIndex = 0;
            // 
            // btnSaveOptions
            // 
            this.btnSaveOptions.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveOptions.Image = global::IxtaTec.Properties.Resources.Save;
            this.btnSaveOptions.Location = new System.Drawing.Point(153, 414);
            this.btnSaveOptions.Name = "btnSaveOptions";
            this.btnSaveOptions.Size = new System.Drawing.Size(140, 37);
            this.btnSaveOptions.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnSaveOptions.TabIndex = 4;
            this.btnSaveOptions.TabStop = false;
            this.btnSaveOptions.Click += new System.EventHandler(this.btnSaveOptions_Click);
            // 
            // btnCloseOptions
            // 
            this.btnCloseOptions.BackColor = System.Drawing.Color.Transparent;
            this.btnCloseOptions.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCloseOptions.Image = global::IxtaTec.Properties.Resources.Cancel;
            this.btnCloseOptions.Location = new System.Drawing.Point(299, 414);
            this.btnCloseOptions.Name = "btnCloseOptions";
            this.btnCloseOptions.Size = new System.Drawing.Size(140, 37);
            this.btnCloseOptions.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnCloseOptions.TabIndex = 4;
            this.btnCloseOptions.TabStop = false;
            this.btnCloseOptions.Click += new System.EventHandler(this.btnCloseOptions_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Location = new System.Drawing.Point(3, 59);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(438, 349);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.lblMaxFieldSize);
            this.tabPage2.Controls.Add(this.label5);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.label4);
            this.tabPage2.Controls.Add(this.numMonDistance);
            this.tabPage2.Controls.Add(this.label9);
            this.tabPage2.Controls.Add(this.pnlMonCalibrate);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.numPixelCalibration);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(430, 323);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Screen Calibration";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // lblMaxFieldSize
            // 
            this.lblMaxFieldSize.AutoSize = true;
            this.lblMaxFieldSize.Location = new System.Drawing.Point(239, 223);
            this.lblMaxFieldSize.Name = "lblMaxFieldSize";
            this.lblMaxFieldSize.Size = new System.Drawing.Size(13, 13);
            this.lblMaxFieldSize.TabIndex = 15;
            this.lblMaxFieldSize.Text = "?";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(56, 111);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(319, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Please measure the physical bar width and enter in the field above";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(70, 178);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(237, 13);
            this.label3.TabIndex = 15;
            this.label3.Text = "Note: Recommended viewing distance is 500mm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(78, 223);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(163, 13);
            this.label2.TabIndex = 15;
            this.label2.Text = "You can have a max field size of:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label4.Location = new System.Drawing.Point(75, 151);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "Viewing Distance:";
            // 
            // numMonDistance
            // 
            this.numMonDistance.Location = new System.Drawing.Point(187, 150);
            this.numMonDistance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numMonDistance.Name = "numMonDistance";
            this.numMonDistance.Size = new System.Drawing.Size(52, 20);
            this.numMonDistance.TabIndex = 6;
            this.numMonDistance.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numMonDistance.ValueChanged += new System.EventHandler(this.numMonDistance_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(238, 152);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 13);
            this.label9.TabIndex = 14;
            this.label9.Text = "mm";
            // 
            // pnlMonCalibrate
            // 
            this.pnlMonCalibrate.BackColor = System.Drawing.Color.Black;
            this.pnlMonCalibrate.Location = new System.Drawing.Point(13, 23);
            this.pnlMonCalibrate.Name = "pnlMonCalibrate";
            this.pnlMonCalibrate.Size = new System.Drawing.Size(405, 59);
            this.pnlMonCalibrate.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label11.Location = new System.Drawing.Point(82, 89);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(99, 15);
            this.label11.TabIndex = 3;
            this.label11.Text = "Enter Bar Width:";
            // 
            // numPixelCalibration
            // 
            this.numPixelCalibration.Location = new System.Drawing.Point(187, 88);
            this.numPixelCalibration.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numPixelCalibration.Name = "numPixelCalibration";
            this.numPixelCalibration.Size = new System.Drawing.Size(65, 20);
            this.numPixelCalibration.TabIndex = 0;
            this.numPixelCalibration.Value = new decimal(new int[] {
            82,
            0,
            0,
            0});
            this.numPixelCalibration.ValueChanged += new System.EventHandler(this.numPixelCalibration_ValueChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(251, 90);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(23, 13);
            this.label12.TabIndex = 5;
            this.label12.Text = "mm";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.numGB);
            this.tabPage3.Controls.Add(this.numRB);
            this.tabPage3.Controls.Add(this.numGG);
            this.tabPage3.Controls.Add(this.numGR);
            this.tabPage3.Controls.Add(this.numRG);
            this.tabPage3.Controls.Add(this.label20);
            this.tabPage3.Controls.Add(this.numRR);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.label17);
            this.tabPage3.Controls.Add(this.label18);
            this.tabPage3.Controls.Add(this.label16);
            this.tabPage3.Controls.Add(this.label15);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.label13);
            this.tabPage3.Controls.Add(this.panel1);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(430, 323);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Anaglyph Calibration";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // numGB
            // 
            this.numGB.Location = new System.Drawing.Point(144, 163);
            this.numGB.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numGB.Name = "numGB";
            this.numGB.Size = new System.Drawing.Size(40, 20);
            this.numGB.TabIndex = 5;
            this.numGB.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.numGB.ValueChanged += new System.EventHandler(this.numGR_ValueChanged);
            // 
            // numRB
            // 
            this.numRB.Location = new System.Drawing.Point(144, 71);
            this.numRB.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numRB.Name = "numRB";
            this.numRB.Size = new System.Drawing.Size(40, 20);
            this.numRB.TabIndex = 5;
            this.numRB.ValueChanged += new System.EventHandler(this.numRR_ValueChanged);
            // 
            // numGG
            // 
            this.numGG.Location = new System.Drawing.Point(83, 163);
            this.numGG.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numGG.Name = "numGG";
            this.numGG.Size = new System.Drawing.Size(40, 20);
            this.numGG.TabIndex = 5;
            this.numGG.Value = new decimal(new int[] {
            78,
            0,
            0,
            0});
            this.numGG.ValueChanged += new System.EventHandler(this.numGR_ValueChanged);
            // 
            // numGR
            // 
            this.numGR.Location = new System.Drawing.Point(22, 163);
            this.numGR.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numGR.Name = "numGR";
            this.numGR.Size = new System.Drawing.Size(40, 20);
            this.numGR.TabIndex = 5;
            this.numGR.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numGR.ValueChanged += new System.EventHandler(this.numGR_ValueChanged);
            // 
            // numRG
            // 
            this.numRG.Location = new System.Drawing.Point(83, 71);
            this.numRG.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numRG.Name = "numRG";
            this.numRG.Size = new System.Drawing.Size(40, 20);
            this.numRG.TabIndex = 5;
            this.numRG.ValueChanged += new System.EventHandler(this.numRR_ValueChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(128, 166);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(17, 13);
            this.label20.TabIndex = 6;
            this.label20.Text = "B:";
            // 
            // numRR
            // 
            this.numRR.Location = new System.Drawing.Point(22, 71);
            this.numRR.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numRR.Name = "numRR";
            this.numRR.Size = new System.Drawing.Size(40, 20);
            this.numRR.TabIndex = 5;
            this.numRR.Value = new decimal(new int[] {
            138,
            0,
            0,
            0});
            this.numRR.ValueChanged += new System.EventHandler(this.numRR_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(67, 166);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(18, 13);
            this.label19.TabIndex = 6;
            this.label19.Text = "G:";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(128, 74);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(17, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "B:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(4, 166);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(18, 13);
            this.label18.TabIndex = 6;
            this.label18.Text = "R:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(67, 74);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(18, 13);
            this.label16.TabIndex = 6;
            this.label16.Text = "G:";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(4, 74);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(18, 13);
            this.label15.TabIndex = 6;
            this.label15.Text = "R:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label14.Location = new System.Drawing.Point(3, 136);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(45, 15);
            this.label14.TabIndex = 4;
            this.label14.Text = "Green:";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label13.Location = new System.Drawing.Point(4, 40);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(32, 15);
            this.label13.TabIndex = 4;
            this.label13.Text = "Red:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.pnlGreen);
            this.panel1.Controls.Add(this.pnlRed);
            this.panel1.Location = new System.Drawing.Point(190, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(237, 171);
            this.panel1.TabIndex = 0;
            // 
            // pnlGreen
            // 
            this.pnlGreen.BackColor = System.Drawing.Color.Black;
            this.pnlGreen.Location = new System.Drawing.Point(10, 96);
            this.pnlGreen.Margin = new System.Windows.Forms.Padding(10);
            this.pnlGreen.Name = "pnlGreen";
            this.pnlGreen.Size = new System.Drawing.Size(217, 65);
            this.pnlGreen.TabIndex = 1;
            // 
            // pnlRed
            // 
            this.pnlRed.BackColor = System.Drawing.Color.Black;
            this.pnlRed.Location = new System.Drawing.Point(10, 10);
            this.pnlRed.Margin = new System.Windows.Forms.Padding(10);
            this.pnlRed.Name = "pnlRed";
            this.pnlRed.Size = new System.Drawing.Size(217, 65);
            this.pnlRed.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.pictureBox1);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(430, 323);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "About";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::IxtaTec.Properties.Resources.HESS_About;
            this.pictureBox1.Location = new System.Drawing.Point(6, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(418, 313);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 15.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(181, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Options";
            // 
            // pnlWelcome
            // 
            this.pnlWelcome.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlWelcome.BackColor = System.Drawing.Color.RoyalBlue;
            this.pnlWelcome.Controls.Add(this.panel4);
            this.pnlWelcome.Location = new System.Drawing.Point(282, 209);
            this.pnlWelcome.Name = "pnlWelcome";
            this.pnlWelcome.Size = new System.Drawing.Size(453, 316);
            this.pnlWelcome.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.btnOKWelcome);
            this.panel4.Controls.Add(this.chkShowWelcome);
            this.panel4.Controls.Add(this.pictureBox2);
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(447, 310);
            this.panel4.TabIndex = 0;
            // 
            // btnOKWelcome
            // 
            this.btnOKWelcome.BackColor = System.Drawing.Color.Transparent;
            this.btnOKWelcome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOKWelcome.Image = global::IxtaTec.Properties.Resources.okb;
            this.btnOKWelcome.Location = new System.Drawing.Point(316, 271);
            this.btnOKWelcome.Name = "btnOKWelcome";
            this.btnOKWelcome.Size = new System.Drawing.Size(126, 34);
            this.btnOKWelcome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.btnOKWelcome.TabIndex = 3;
            this.btnOKWelcome.TabStop = false;
            this.btnOKWelcome.Click += new System.EventHandler(this.btnOKWelcome_Click);
            // 
            // chkShowWelcome
            // 
            this.chkShowWelcome.AutoSize = true;
            this.chkShowWelcome.BackColor = System.Drawing.Color.Transparent;
            this.chkShowWelcome.Checked = true;
            this.chkShowWelcome.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowWelcome.Location = new System.Drawing.Point(9, 291);
            this.chkShowWelcome.Name = "chkShowWelcome";
            this.chkShowWelcome.Size = new System.Drawing.Size(15, 14);
            this.chkShowWelcome.TabIndex = 1;
            this.chkShowWelcome.UseVisualStyleBackColor = false;
            this.chkShowWelcome.CheckedChanged += new System.EventHandler(this.chkShowWelcome_CheckedChanged);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = global::IxtaTec.Properties.Resources.HESS_welcome_WITHOUT_OK;
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(447, 310);
            this.pictureBox2.TabIndex = 2;
            this.pictureBox2.TabStop = false;
            // 
            // tsTop
            // 
            this.tsTop.AutoSize = false;
            this.tsTop.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.tsTop.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsTop.ImageScalingSize = new System.Drawing.Size(60, 60);
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tbtnStart,
            this.tbtnOptions,
            this.toolStripSeparator1,
            this.toolStripSeparator2,
            this.tbtnContact,
            this.tbtnHelp,
            this.tbtnExit});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "tsTop";
            this.tsTop.Size = new System.Drawing.Size(1016, 75);
            this.tsTop.TabIndex = 17;
            this.tsTop.Text = "ToolStrip1";
            // 
            // tbtnStart
            // 
            this.tbtnStart.AutoToolTip = false;
            this.tbtnStart.Image = global::IxtaTec.Properties.Resources.dots;
            this.tbtnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnStart.Name = "tbtnStart";
            this.tbtnStart.Size = new System.Drawing.Size(64, 72);
            this.tbtnStart.Text = "Start";
            this.tbtnStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbtnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // tbtnOptions
            // 
            this.tbtnOptions.AutoToolTip = false;
            this.tbtnOptions.Image = global::IxtaTec.Properties.Resources.options;
            this.tbtnOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnOptions.Name = "tbtnOptions";
            this.tbtnOptions.Size = new System.Drawing.Size(64, 72);
            this.tbtnOptions.Text = "Options";
            this.tbtnOptions.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbtnOptions.Click += new System.EventHandler(this.btnOptions_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 75);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 75);
            // 
            // tbtnContact
            // 
            this.tbtnContact.AutoToolTip = false;
            this.tbtnContact.Image = global::IxtaTec.Properties.Resources.EyeMail;
            this.tbtnContact.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnContact.Name = "tbtnContact";
            this.tbtnContact.Size = new System.Drawing.Size(72, 72);
            this.tbtnContact.Text = "Contact Us";
            this.tbtnContact.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbtnContact.Click += new System.EventHandler(this.btnContact_Click);
            // 
            // tbtnHelp
            // 
            this.tbtnHelp.AutoToolTip = false;
            this.tbtnHelp.Image = global::IxtaTec.Properties.Resources.help;
            this.tbtnHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnHelp.Name = "tbtnHelp";
            this.tbtnHelp.Size = new System.Drawing.Size(64, 72);
            this.tbtnHelp.Text = "Help";
            this.tbtnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbtnHelp.Click += new System.EventHandler(this.tbtnHelp_Click);
            // 
            // tbtnExit
            // 
            this.tbtnExit.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tbtnExit.AutoToolTip = false;
            this.tbtnExit.Image = global::IxtaTec.Properties.Resources.exit;
            this.tbtnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tbtnExit.Name = "tbtnExit";
            this.tbtnExit.Size = new System.Drawing.Size(64, 72);
            this.tbtnExit.Text = "Exit";
            this.tbtnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tbtnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pbStartTest
            // 
            this.pbStartTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbStartTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbStartTest.Image = global::IxtaTec.Properties.Resources.continuetest;
            this.pbStartTest.Location = new System.Drawing.Point(797, 588);
            this.pbStartTest.Name = "pbStartTest";
            this.pbStartTest.Size = new System.Drawing.Size(144, 44);
            this.pbStartTest.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbStartTest.TabIndex = 18;
            this.pbStartTest.TabStop = false;
            this.pbStartTest.Visible = false;
            this.pbStartTest.Click += new System.EventHandler(this.pbStartTest_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this.pbStartTest);
            this.Controls.Add(this.pnlOptions);
            this.Controls.Add(this.pnlWelcome);
            this.Controls.Add(this.tsTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1000, 700);
            this.Name = "frmMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IxtaTec";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseUp);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMain_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseClick);
            this.SizeChanged += new System.EventHandler(this.frmMain_SizeChanged);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseMove);
            this.pnlOptions.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCloseOptions)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMonDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPixelCalibration)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numGR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRR)).EndInit();
            this.panel1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlWelcome.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnOKWelcome)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbStartTest)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlOptions;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlWelcome;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.CheckBox chkShowWelcome;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel pnlMonCalibrate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown numPixelCalibration;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlGreen;
        private System.Windows.Forms.Panel pnlRed;
        private System.Windows.Forms.NumericUpDown numGB;
        private System.Windows.Forms.NumericUpDown numRB;
        private System.Windows.Forms.NumericUpDown numGG;
        private System.Windows.Forms.NumericUpDown numGR;
        private System.Windows.Forms.NumericUpDown numRG;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown numRR;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numMonDistance;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblMaxFieldSize;
        internal System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.ToolStripButton tbtnStart;
        private System.Windows.Forms.ToolStripButton tbtnOptions;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tbtnContact;
        private System.Windows.Forms.ToolStripButton tbtnHelp;
        private System.Windows.Forms.ToolStripButton tbtnExit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox btnOKWelcome;
        private System.Windows.Forms.PictureBox pbStartTest;
        private System.Windows.Forms.PictureBox btnCloseOptions;        
        private System.Windows.Forms.PictureBox btnSaveOptions;
    }
}
