namespace Xducer_Cal_Sled {
    using System;
    using System.Windows.Forms;

    public partial class FormCal : System.Windows.Forms.Form
    {

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.ChannelA = new System.Windows.Forms.TabPage();
            this.btnLinear0 = new System.Windows.Forms.Button();
            this.btnRestore0 = new System.Windows.Forms.Button();
            this.btn2pt0 = new System.Windows.Forms.Button();
            this.btnSpan0 = new System.Windows.Forms.Button();
            this.btnZero0 = new System.Windows.Forms.Button();
            this.groupBoxCalInfo0 = new System.Windows.Forms.GroupBox();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.lblMD0 = new System.Windows.Forms.Label();
            this.txtMD0 = new System.Windows.Forms.TextBox();
            this.lblAccStr0 = new System.Windows.Forms.Label();
            this.txtAccStr0 = new System.Windows.Forms.TextBox();
            this.lblFL0 = new System.Windows.Forms.Label();
            this.txtFL0 = new System.Windows.Forms.TextBox();
            this.comboUnits0 = new System.Windows.Forms.ComboBox();
            this.lblType0 = new System.Windows.Forms.Label();
            this.txtType0 = new System.Windows.Forms.TextBox();
            this.lblCS0 = new System.Windows.Forms.Label();
            this.lblCZ0 = new System.Windows.Forms.Label();
            this.txtAdd0 = new System.Windows.Forms.TextBox();
            this.lblAdd0 = new System.Windows.Forms.Label();
            this.lblMax0 = new System.Windows.Forms.Label();
            this.txtMax0 = new System.Windows.Forms.TextBox();
            this.txtMin0 = new System.Windows.Forms.TextBox();
            this.lblMin0 = new System.Windows.Forms.Label();
            this.lblUnits0 = new System.Windows.Forms.Label();
            this.txtVer0 = new System.Windows.Forms.TextBox();
            this.lblVer0 = new System.Windows.Forms.Label();
            this.txtDOC0 = new System.Windows.Forms.TextBox();
            this.lblDOC0 = new System.Windows.Forms.Label();
            this.txtSN0 = new System.Windows.Forms.TextBox();
            this.txtDKD0 = new System.Windows.Forms.TextBox();
            this.txtCS0 = new System.Windows.Forms.TextBox();
            this.txtCZ0 = new System.Windows.Forms.TextBox();
            this.lblDKD0 = new System.Windows.Forms.Label();
            this.lblSN0 = new System.Windows.Forms.Label();
            this.lblCalSettings0 = new System.Windows.Forms.Label();
            this.ChannelB = new System.Windows.Forms.TabPage();
            this.btnLinear1 = new System.Windows.Forms.Button();
            this.btnRestore1 = new System.Windows.Forms.Button();
            this.btn2pt1 = new System.Windows.Forms.Button();
            this.btnSpan1 = new System.Windows.Forms.Button();
            this.btnZero1 = new System.Windows.Forms.Button();
            this.groupBoxCalInfo1 = new System.Windows.Forms.GroupBox();
            this.lblMD1 = new System.Windows.Forms.Label();
            this.txtMD1 = new System.Windows.Forms.TextBox();
            this.txtAccStr1 = new System.Windows.Forms.TextBox();
            this.lblAccStr1 = new System.Windows.Forms.Label();
            this.lblFL1 = new System.Windows.Forms.Label();
            this.txtFL1 = new System.Windows.Forms.TextBox();
            this.comboUnits1 = new System.Windows.Forms.ComboBox();
            this.txtType1 = new System.Windows.Forms.TextBox();
            this.lblType1 = new System.Windows.Forms.Label();
            this.txtCS1 = new System.Windows.Forms.TextBox();
            this.txtCZ1 = new System.Windows.Forms.TextBox();
            this.txtAdd1 = new System.Windows.Forms.TextBox();
            this.txtMax1 = new System.Windows.Forms.TextBox();
            this.txtMin1 = new System.Windows.Forms.TextBox();
            this.txtDKD1 = new System.Windows.Forms.TextBox();
            this.txtVer1 = new System.Windows.Forms.TextBox();
            this.txtDOC1 = new System.Windows.Forms.TextBox();
            this.txtSN1 = new System.Windows.Forms.TextBox();
            this.lblCS1 = new System.Windows.Forms.Label();
            this.lblCZ1 = new System.Windows.Forms.Label();
            this.lblCalSettings1 = new System.Windows.Forms.Label();
            this.lblAdd1 = new System.Windows.Forms.Label();
            this.lblMax1 = new System.Windows.Forms.Label();
            this.lblMin1 = new System.Windows.Forms.Label();
            this.lblUnits1 = new System.Windows.Forms.Label();
            this.lblDKD1 = new System.Windows.Forms.Label();
            this.lblVer1 = new System.Windows.Forms.Label();
            this.lblDOC1 = new System.Windows.Forms.Label();
            this.lblSN1 = new System.Windows.Forms.Label();
            this.lblRdg = new System.Windows.Forms.Label();
            this.txtReading = new System.Windows.Forms.TextBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblNotice1 = new System.Windows.Forms.Label();
            this.lblNotice2 = new System.Windows.Forms.Label();
            this.groupBoxDataCollection = new System.Windows.Forms.GroupBox();
            this.btnCollect = new System.Windows.Forms.Button();
            this.lblIntervalfooter = new System.Windows.Forms.Label();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.selectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scientificToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.decimalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtRValue = new System.Windows.Forms.TextBox();
            this.bATwoPoint = new System.Windows.Forms.Button();
            this.bAZ = new System.Windows.Forms.Button();
            this.lblAS = new System.Windows.Forms.Label();
            this.txtAS = new System.Windows.Forms.TextBox();
            this.lblAZ = new System.Windows.Forms.Label();
            this.txtAZ = new System.Windows.Forms.TextBox();
            this.lblAMax = new System.Windows.Forms.Label();
            this.txtAMax = new System.Windows.Forms.TextBox();
            this.txtAMin = new System.Windows.Forms.TextBox();
            this.lblAMin = new System.Windows.Forms.Label();
            this.btnTare = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.ChannelA.SuspendLayout();
            this.groupBoxCalInfo0.SuspendLayout();
            this.ChannelB.SuspendLayout();
            this.groupBoxCalInfo1.SuspendLayout();
            this.groupBoxDataCollection.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.ChannelA);
            this.tabControl1.Controls.Add(this.ChannelB);
            this.tabControl1.Location = new System.Drawing.Point(12, 26);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(571, 293);
            this.tabControl1.TabIndex = 11;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // ChannelA
            // 
            this.ChannelA.Controls.Add(this.btnLinear0);
            this.ChannelA.Controls.Add(this.btnRestore0);
            this.ChannelA.Controls.Add(this.btn2pt0);
            this.ChannelA.Controls.Add(this.btnSpan0);
            this.ChannelA.Controls.Add(this.btnZero0);
            this.ChannelA.Controls.Add(this.groupBoxCalInfo0);
            this.ChannelA.Location = new System.Drawing.Point(4, 22);
            this.ChannelA.Name = "ChannelA";
            this.ChannelA.Padding = new System.Windows.Forms.Padding(3);
            this.ChannelA.Size = new System.Drawing.Size(563, 267);
            this.ChannelA.TabIndex = 0;
            this.ChannelA.Text = "1";
            this.ChannelA.UseVisualStyleBackColor = true;
            // 
            // btnLinear0
            // 
            this.btnLinear0.Location = new System.Drawing.Point(341, 222);
            this.btnLinear0.Name = "btnLinear0";
            this.btnLinear0.Size = new System.Drawing.Size(105, 38);
            this.btnLinear0.TabIndex = 3;
            this.btnLinear0.Text = "Linearity Correction";
            this.btnLinear0.UseVisualStyleBackColor = true;
            this.btnLinear0.Click += new System.EventHandler(this.btnLinear_Click);
            // 
            // btnRestore0
            // 
            this.btnRestore0.Location = new System.Drawing.Point(452, 222);
            this.btnRestore0.Name = "btnRestore0";
            this.btnRestore0.Size = new System.Drawing.Size(105, 38);
            this.btnRestore0.TabIndex = 4;
            this.btnRestore0.Text = "Restore Factory Cal";
            this.btnRestore0.UseVisualStyleBackColor = true;
            this.btnRestore0.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btn2pt0
            // 
            this.btn2pt0.Location = new System.Drawing.Point(230, 222);
            this.btn2pt0.Name = "btn2pt0";
            this.btn2pt0.Size = new System.Drawing.Size(105, 38);
            this.btn2pt0.TabIndex = 2;
            this.btn2pt0.Text = "2-pt Cal";
            this.btn2pt0.UseVisualStyleBackColor = true;
            this.btn2pt0.Click += new System.EventHandler(this.btn2pt_Click);
            // 
            // btnSpan0
            // 
            this.btnSpan0.Location = new System.Drawing.Point(119, 222);
            this.btnSpan0.Name = "btnSpan0";
            this.btnSpan0.Size = new System.Drawing.Size(105, 38);
            this.btnSpan0.TabIndex = 1;
            this.btnSpan0.Text = "Span";
            this.btnSpan0.UseVisualStyleBackColor = true;
            this.btnSpan0.Click += new System.EventHandler(this.btnSpan_Click);
            // 
            // btnZero0
            // 
            this.btnZero0.Location = new System.Drawing.Point(6, 222);
            this.btnZero0.Name = "btnZero0";
            this.btnZero0.Size = new System.Drawing.Size(105, 38);
            this.btnZero0.TabIndex = 0;
            this.btnZero0.Text = "Zero";
            this.btnZero0.UseVisualStyleBackColor = true;
            this.btnZero0.Click += new System.EventHandler(this.btnZero_Click);
            // 
            // groupBoxCalInfo0
            // 
            this.groupBoxCalInfo0.Controls.Add(this.lblDateFormat);
            this.groupBoxCalInfo0.Controls.Add(this.lblMD0);
            this.groupBoxCalInfo0.Controls.Add(this.txtMD0);
            this.groupBoxCalInfo0.Controls.Add(this.lblAccStr0);
            this.groupBoxCalInfo0.Controls.Add(this.txtAccStr0);
            this.groupBoxCalInfo0.Controls.Add(this.lblFL0);
            this.groupBoxCalInfo0.Controls.Add(this.txtFL0);
            this.groupBoxCalInfo0.Controls.Add(this.comboUnits0);
            this.groupBoxCalInfo0.Controls.Add(this.lblType0);
            this.groupBoxCalInfo0.Controls.Add(this.txtType0);
            this.groupBoxCalInfo0.Controls.Add(this.lblCS0);
            this.groupBoxCalInfo0.Controls.Add(this.lblCZ0);
            this.groupBoxCalInfo0.Controls.Add(this.txtAdd0);
            this.groupBoxCalInfo0.Controls.Add(this.lblAdd0);
            this.groupBoxCalInfo0.Controls.Add(this.lblMax0);
            this.groupBoxCalInfo0.Controls.Add(this.txtMax0);
            this.groupBoxCalInfo0.Controls.Add(this.txtMin0);
            this.groupBoxCalInfo0.Controls.Add(this.lblMin0);
            this.groupBoxCalInfo0.Controls.Add(this.lblUnits0);
            this.groupBoxCalInfo0.Controls.Add(this.txtVer0);
            this.groupBoxCalInfo0.Controls.Add(this.lblVer0);
            this.groupBoxCalInfo0.Controls.Add(this.txtDOC0);
            this.groupBoxCalInfo0.Controls.Add(this.lblDOC0);
            this.groupBoxCalInfo0.Controls.Add(this.txtSN0);
            this.groupBoxCalInfo0.Controls.Add(this.txtDKD0);
            this.groupBoxCalInfo0.Controls.Add(this.txtCS0);
            this.groupBoxCalInfo0.Controls.Add(this.txtCZ0);
            this.groupBoxCalInfo0.Controls.Add(this.lblDKD0);
            this.groupBoxCalInfo0.Controls.Add(this.lblSN0);
            this.groupBoxCalInfo0.Controls.Add(this.lblCalSettings0);
            this.groupBoxCalInfo0.Location = new System.Drawing.Point(6, 6);
            this.groupBoxCalInfo0.Name = "groupBoxCalInfo0";
            this.groupBoxCalInfo0.Size = new System.Drawing.Size(548, 210);
            this.groupBoxCalInfo0.TabIndex = 1;
            this.groupBoxCalInfo0.TabStop = false;
            this.groupBoxCalInfo0.Text = "Pressure Calibration Information";
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.AutoSize = true;
            this.lblDateFormat.Location = new System.Drawing.Point(198, 87);
            this.lblDateFormat.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(51, 13);
            this.lblDateFormat.TabIndex = 60;
            this.lblDateFormat.Text = "yy,mm,dd";
            this.lblDateFormat.Visible = false;
            // 
            // lblMD0
            // 
            this.lblMD0.AutoSize = true;
            this.lblMD0.Location = new System.Drawing.Point(50, 43);
            this.lblMD0.Name = "lblMD0";
            this.lblMD0.Size = new System.Drawing.Size(39, 13);
            this.lblMD0.TabIndex = 50;
            this.lblMD0.Text = "Model:";
            // 
            // txtMD0
            // 
            this.txtMD0.Enabled = false;
            this.txtMD0.Location = new System.Drawing.Point(105, 39);
            this.txtMD0.Name = "txtMD0";
            this.txtMD0.Size = new System.Drawing.Size(89, 20);
            this.txtMD0.TabIndex = 49;
            // 
            // lblAccStr0
            // 
            this.lblAccStr0.AutoSize = true;
            this.lblAccStr0.Location = new System.Drawing.Point(269, 135);
            this.lblAccStr0.Name = "lblAccStr0";
            this.lblAccStr0.Size = new System.Drawing.Size(55, 13);
            this.lblAccStr0.TabIndex = 48;
            this.lblAccStr0.Text = "Accuracy:";
            // 
            // txtAccStr0
            // 
            this.txtAccStr0.Enabled = false;
            this.txtAccStr0.Location = new System.Drawing.Point(340, 131);
            this.txtAccStr0.Name = "txtAccStr0";
            this.txtAccStr0.Size = new System.Drawing.Size(111, 20);
            this.txtAccStr0.TabIndex = 47;
            this.txtAccStr0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccStr0_KeyPress);
            // 
            // lblFL0
            // 
            this.lblFL0.AutoSize = true;
            this.lblFL0.Location = new System.Drawing.Point(46, 112);
            this.lblFL0.Name = "lblFL0";
            this.lblFL0.Size = new System.Drawing.Size(43, 13);
            this.lblFL0.TabIndex = 46;
            this.lblFL0.Text = "Filter %:";
            // 
            // txtFL0
            // 
            this.txtFL0.Location = new System.Drawing.Point(105, 108);
            this.txtFL0.Name = "txtFL0";
            this.txtFL0.Size = new System.Drawing.Size(89, 20);
            this.txtFL0.TabIndex = 45;
            this.txtFL0.TextChanged += new System.EventHandler(this.txtFL0_TextChanged);
            this.txtFL0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtFL);
            // 
            // comboUnits0
            // 
            this.comboUnits0.FormattingEnabled = true;
            this.comboUnits0.Location = new System.Drawing.Point(340, 16);
            this.comboUnits0.Name = "comboUnits0";
            this.comboUnits0.Size = new System.Drawing.Size(175, 21);
            this.comboUnits0.TabIndex = 44;
            this.comboUnits0.SelectedIndexChanged += new System.EventHandler(this.comboUnits_SelectedIndexChanged);
            // 
            // lblType0
            // 
            this.lblType0.AutoSize = true;
            this.lblType0.Location = new System.Drawing.Point(280, 43);
            this.lblType0.Name = "lblType0";
            this.lblType0.Size = new System.Drawing.Size(44, 13);
            this.lblType0.TabIndex = 42;
            this.lblType0.Text = "P Type:";
            // 
            // txtType0
            // 
            this.txtType0.Enabled = false;
            this.txtType0.Location = new System.Drawing.Point(340, 39);
            this.txtType0.Name = "txtType0";
            this.txtType0.Size = new System.Drawing.Size(59, 20);
            this.txtType0.TabIndex = 41;
            // 
            // lblCS0
            // 
            this.lblCS0.AutoSize = true;
            this.lblCS0.Location = new System.Drawing.Point(304, 163);
            this.lblCS0.Name = "lblCS0";
            this.lblCS0.Size = new System.Drawing.Size(32, 13);
            this.lblCS0.TabIndex = 40;
            this.lblCS0.Text = "Span";
            // 
            // lblCZ0
            // 
            this.lblCZ0.AutoSize = true;
            this.lblCZ0.Location = new System.Drawing.Point(205, 163);
            this.lblCZ0.Name = "lblCZ0";
            this.lblCZ0.Size = new System.Drawing.Size(29, 13);
            this.lblCZ0.TabIndex = 39;
            this.lblCZ0.Text = "Zero";
            // 
            // txtAdd0
            // 
            this.txtAdd0.Location = new System.Drawing.Point(340, 108);
            this.txtAdd0.Name = "txtAdd0";
            this.txtAdd0.Size = new System.Drawing.Size(59, 20);
            this.txtAdd0.TabIndex = 38;
            this.txtAdd0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtAdd);
            // 
            // lblAdd0
            // 
            this.lblAdd0.AutoSize = true;
            this.lblAdd0.Location = new System.Drawing.Point(276, 112);
            this.lblAdd0.Name = "lblAdd0";
            this.lblAdd0.Size = new System.Drawing.Size(48, 13);
            this.lblAdd0.TabIndex = 37;
            this.lblAdd0.Text = "Address:";
            // 
            // lblMax0
            // 
            this.lblMax0.AutoSize = true;
            this.lblMax0.Location = new System.Drawing.Point(284, 89);
            this.lblMax0.Name = "lblMax0";
            this.lblMax0.Size = new System.Drawing.Size(40, 13);
            this.lblMax0.TabIndex = 36;
            this.lblMax0.Text = "P Max:";
            // 
            // txtMax0
            // 
            this.txtMax0.Enabled = false;
            this.txtMax0.Location = new System.Drawing.Point(340, 85);
            this.txtMax0.Name = "txtMax0";
            this.txtMax0.Size = new System.Drawing.Size(111, 20);
            this.txtMax0.TabIndex = 35;
            // 
            // txtMin0
            // 
            this.txtMin0.Enabled = false;
            this.txtMin0.Location = new System.Drawing.Point(340, 62);
            this.txtMin0.Name = "txtMin0";
            this.txtMin0.Size = new System.Drawing.Size(111, 20);
            this.txtMin0.TabIndex = 34;
            // 
            // lblMin0
            // 
            this.lblMin0.AutoSize = true;
            this.lblMin0.Location = new System.Drawing.Point(287, 66);
            this.lblMin0.Name = "lblMin0";
            this.lblMin0.Size = new System.Drawing.Size(37, 13);
            this.lblMin0.TabIndex = 33;
            this.lblMin0.Text = "P Min:";
            // 
            // lblUnits0
            // 
            this.lblUnits0.AutoSize = true;
            this.lblUnits0.Location = new System.Drawing.Point(290, 20);
            this.lblUnits0.Name = "lblUnits0";
            this.lblUnits0.Size = new System.Drawing.Size(34, 13);
            this.lblUnits0.TabIndex = 32;
            this.lblUnits0.Text = "Units:";
            // 
            // txtVer0
            // 
            this.txtVer0.Enabled = false;
            this.txtVer0.Location = new System.Drawing.Point(105, 62);
            this.txtVer0.Name = "txtVer0";
            this.txtVer0.Size = new System.Drawing.Size(89, 20);
            this.txtVer0.TabIndex = 29;
            // 
            // lblVer0
            // 
            this.lblVer0.AutoSize = true;
            this.lblVer0.Location = new System.Drawing.Point(18, 66);
            this.lblVer0.Name = "lblVer0";
            this.lblVer0.Size = new System.Drawing.Size(71, 13);
            this.lblVer0.TabIndex = 28;
            this.lblVer0.Text = "Software Ver:";
            // 
            // txtDOC0
            // 
            this.txtDOC0.Location = new System.Drawing.Point(105, 85);
            this.txtDOC0.Name = "txtDOC0";
            this.txtDOC0.Size = new System.Drawing.Size(89, 20);
            this.txtDOC0.TabIndex = 7;
            this.txtDOC0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtDOC);
            // 
            // lblDOC0
            // 
            this.lblDOC0.AutoSize = true;
            this.lblDOC0.Location = new System.Drawing.Point(38, 89);
            this.lblDOC0.Name = "lblDOC0";
            this.lblDOC0.Size = new System.Drawing.Size(51, 13);
            this.lblDOC0.TabIndex = 26;
            this.lblDOC0.Text = "Cal Date:";
            // 
            // txtSN0
            // 
            this.txtSN0.Enabled = false;
            this.txtSN0.Location = new System.Drawing.Point(105, 16);
            this.txtSN0.Name = "txtSN0";
            this.txtSN0.Size = new System.Drawing.Size(89, 20);
            this.txtSN0.TabIndex = 25;
            // 
            // txtDKD0
            // 
            this.txtDKD0.Location = new System.Drawing.Point(105, 131);
            this.txtDKD0.Name = "txtDKD0";
            this.txtDKD0.Size = new System.Drawing.Size(89, 20);
            this.txtDKD0.TabIndex = 8;
            this.txtDKD0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtDKD);
            // 
            // txtCS0
            // 
            this.txtCS0.Location = new System.Drawing.Point(272, 179);
            this.txtCS0.Name = "txtCS0";
            this.txtCS0.Size = new System.Drawing.Size(97, 20);
            this.txtCS0.TabIndex = 10;
            this.txtCS0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtCS);
            // 
            // txtCZ0
            // 
            this.txtCZ0.Location = new System.Drawing.Point(173, 179);
            this.txtCZ0.Name = "txtCZ0";
            this.txtCZ0.Size = new System.Drawing.Size(95, 20);
            this.txtCZ0.TabIndex = 9;
            this.txtCZ0.TextChanged += new System.EventHandler(this.txtCZ0_TextChanged);
            this.txtCZ0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtCZ);
            // 
            // lblDKD0
            // 
            this.lblDKD0.AutoSize = true;
            this.lblDKD0.Location = new System.Drawing.Point(11, 135);
            this.lblDKD0.Name = "lblDKD0";
            this.lblDKD0.Size = new System.Drawing.Size(78, 13);
            this.lblDKD0.TabIndex = 11;
            this.lblDKD0.Text = "Cal ID# (DKD):";
            // 
            // lblSN0
            // 
            this.lblSN0.AutoSize = true;
            this.lblSN0.Location = new System.Drawing.Point(13, 20);
            this.lblSN0.Name = "lblSN0";
            this.lblSN0.Size = new System.Drawing.Size(76, 13);
            this.lblSN0.TabIndex = 9;
            this.lblSN0.Text = "Serial Number:";
            // 
            // lblCalSettings0
            // 
            this.lblCalSettings0.AutoSize = true;
            this.lblCalSettings0.Location = new System.Drawing.Point(115, 181);
            this.lblCalSettings0.Name = "lblCalSettings0";
            this.lblCalSettings0.Size = new System.Drawing.Size(59, 13);
            this.lblCalSettings0.TabIndex = 8;
            this.lblCalSettings0.Text = "Calibration:";
            // 
            // ChannelB
            // 
            this.ChannelB.Controls.Add(this.btnLinear1);
            this.ChannelB.Controls.Add(this.btnRestore1);
            this.ChannelB.Controls.Add(this.btn2pt1);
            this.ChannelB.Controls.Add(this.btnSpan1);
            this.ChannelB.Controls.Add(this.btnZero1);
            this.ChannelB.Controls.Add(this.groupBoxCalInfo1);
            this.ChannelB.Location = new System.Drawing.Point(4, 22);
            this.ChannelB.Name = "ChannelB";
            this.ChannelB.Padding = new System.Windows.Forms.Padding(3);
            this.ChannelB.Size = new System.Drawing.Size(563, 267);
            this.ChannelB.TabIndex = 1;
            this.ChannelB.Text = "2";
            this.ChannelB.UseVisualStyleBackColor = true;
            // 
            // btnLinear1
            // 
            this.btnLinear1.Location = new System.Drawing.Point(341, 222);
            this.btnLinear1.Name = "btnLinear1";
            this.btnLinear1.Size = new System.Drawing.Size(105, 38);
            this.btnLinear1.TabIndex = 4;
            this.btnLinear1.Text = "Linearity Correction";
            this.btnLinear1.UseVisualStyleBackColor = true;
            this.btnLinear1.Click += new System.EventHandler(this.btnLinear_Click);
            // 
            // btnRestore1
            // 
            this.btnRestore1.Location = new System.Drawing.Point(452, 222);
            this.btnRestore1.Name = "btnRestore1";
            this.btnRestore1.Size = new System.Drawing.Size(105, 38);
            this.btnRestore1.TabIndex = 5;
            this.btnRestore1.Text = "Restore Factory Cal";
            this.btnRestore1.UseVisualStyleBackColor = true;
            this.btnRestore1.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btn2pt1
            // 
            this.btn2pt1.Location = new System.Drawing.Point(230, 222);
            this.btn2pt1.Name = "btn2pt1";
            this.btn2pt1.Size = new System.Drawing.Size(105, 38);
            this.btn2pt1.TabIndex = 3;
            this.btn2pt1.Text = "2-pt Cal";
            this.btn2pt1.UseVisualStyleBackColor = true;
            this.btn2pt1.Click += new System.EventHandler(this.btn2pt_Click);
            // 
            // btnSpan1
            // 
            this.btnSpan1.Location = new System.Drawing.Point(119, 222);
            this.btnSpan1.Name = "btnSpan1";
            this.btnSpan1.Size = new System.Drawing.Size(105, 38);
            this.btnSpan1.TabIndex = 2;
            this.btnSpan1.Text = "Span";
            this.btnSpan1.UseVisualStyleBackColor = true;
            this.btnSpan1.Click += new System.EventHandler(this.btnSpan_Click);
            // 
            // btnZero1
            // 
            this.btnZero1.Location = new System.Drawing.Point(6, 222);
            this.btnZero1.Name = "btnZero1";
            this.btnZero1.Size = new System.Drawing.Size(105, 38);
            this.btnZero1.TabIndex = 1;
            this.btnZero1.Text = "Zero";
            this.btnZero1.UseVisualStyleBackColor = true;
            this.btnZero1.Click += new System.EventHandler(this.btnZero_Click);
            // 
            // groupBoxCalInfo1
            // 
            this.groupBoxCalInfo1.Controls.Add(this.lblMD1);
            this.groupBoxCalInfo1.Controls.Add(this.txtMD1);
            this.groupBoxCalInfo1.Controls.Add(this.txtAccStr1);
            this.groupBoxCalInfo1.Controls.Add(this.lblAccStr1);
            this.groupBoxCalInfo1.Controls.Add(this.lblFL1);
            this.groupBoxCalInfo1.Controls.Add(this.txtFL1);
            this.groupBoxCalInfo1.Controls.Add(this.comboUnits1);
            this.groupBoxCalInfo1.Controls.Add(this.txtType1);
            this.groupBoxCalInfo1.Controls.Add(this.lblType1);
            this.groupBoxCalInfo1.Controls.Add(this.txtCS1);
            this.groupBoxCalInfo1.Controls.Add(this.txtCZ1);
            this.groupBoxCalInfo1.Controls.Add(this.txtAdd1);
            this.groupBoxCalInfo1.Controls.Add(this.txtMax1);
            this.groupBoxCalInfo1.Controls.Add(this.txtMin1);
            this.groupBoxCalInfo1.Controls.Add(this.txtDKD1);
            this.groupBoxCalInfo1.Controls.Add(this.txtVer1);
            this.groupBoxCalInfo1.Controls.Add(this.txtDOC1);
            this.groupBoxCalInfo1.Controls.Add(this.txtSN1);
            this.groupBoxCalInfo1.Controls.Add(this.lblCS1);
            this.groupBoxCalInfo1.Controls.Add(this.lblCZ1);
            this.groupBoxCalInfo1.Controls.Add(this.lblCalSettings1);
            this.groupBoxCalInfo1.Controls.Add(this.lblAdd1);
            this.groupBoxCalInfo1.Controls.Add(this.lblMax1);
            this.groupBoxCalInfo1.Controls.Add(this.lblMin1);
            this.groupBoxCalInfo1.Controls.Add(this.lblUnits1);
            this.groupBoxCalInfo1.Controls.Add(this.lblDKD1);
            this.groupBoxCalInfo1.Controls.Add(this.lblVer1);
            this.groupBoxCalInfo1.Controls.Add(this.lblDOC1);
            this.groupBoxCalInfo1.Controls.Add(this.lblSN1);
            this.groupBoxCalInfo1.Location = new System.Drawing.Point(6, 6);
            this.groupBoxCalInfo1.Name = "groupBoxCalInfo1";
            this.groupBoxCalInfo1.Size = new System.Drawing.Size(548, 210);
            this.groupBoxCalInfo1.TabIndex = 0;
            this.groupBoxCalInfo1.TabStop = false;
            this.groupBoxCalInfo1.Text = "Pressure Calibration Information";
            // 
            // lblMD1
            // 
            this.lblMD1.AutoSize = true;
            this.lblMD1.Location = new System.Drawing.Point(50, 43);
            this.lblMD1.Name = "lblMD1";
            this.lblMD1.Size = new System.Drawing.Size(39, 13);
            this.lblMD1.TabIndex = 52;
            this.lblMD1.Text = "Model:";
            // 
            // txtMD1
            // 
            this.txtMD1.Enabled = false;
            this.txtMD1.Location = new System.Drawing.Point(105, 39);
            this.txtMD1.Name = "txtMD1";
            this.txtMD1.Size = new System.Drawing.Size(89, 20);
            this.txtMD1.TabIndex = 51;
            // 
            // txtAccStr1
            // 
            this.txtAccStr1.Enabled = false;
            this.txtAccStr1.Location = new System.Drawing.Point(340, 131);
            this.txtAccStr1.Name = "txtAccStr1";
            this.txtAccStr1.Size = new System.Drawing.Size(111, 20);
            this.txtAccStr1.TabIndex = 50;
            // 
            // lblAccStr1
            // 
            this.lblAccStr1.AutoSize = true;
            this.lblAccStr1.Location = new System.Drawing.Point(269, 135);
            this.lblAccStr1.Name = "lblAccStr1";
            this.lblAccStr1.Size = new System.Drawing.Size(55, 13);
            this.lblAccStr1.TabIndex = 49;
            this.lblAccStr1.Text = "Accuracy:";
            // 
            // lblFL1
            // 
            this.lblFL1.AutoSize = true;
            this.lblFL1.Location = new System.Drawing.Point(46, 112);
            this.lblFL1.Name = "lblFL1";
            this.lblFL1.Size = new System.Drawing.Size(43, 13);
            this.lblFL1.TabIndex = 47;
            this.lblFL1.Text = "Filter %:";
            // 
            // txtFL1
            // 
            this.txtFL1.Location = new System.Drawing.Point(105, 108);
            this.txtFL1.Name = "txtFL1";
            this.txtFL1.Size = new System.Drawing.Size(89, 20);
            this.txtFL1.TabIndex = 46;
            this.txtFL1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtFL);
            // 
            // comboUnits1
            // 
            this.comboUnits1.FormattingEnabled = true;
            this.comboUnits1.Location = new System.Drawing.Point(340, 16);
            this.comboUnits1.Name = "comboUnits1";
            this.comboUnits1.Size = new System.Drawing.Size(175, 21);
            this.comboUnits1.TabIndex = 42;
            this.comboUnits1.SelectedIndexChanged += new System.EventHandler(this.comboUnits_SelectedIndexChanged);
            // 
            // txtType1
            // 
            this.txtType1.Enabled = false;
            this.txtType1.Location = new System.Drawing.Point(340, 39);
            this.txtType1.Name = "txtType1";
            this.txtType1.Size = new System.Drawing.Size(59, 20);
            this.txtType1.TabIndex = 40;
            // 
            // lblType1
            // 
            this.lblType1.AutoSize = true;
            this.lblType1.Location = new System.Drawing.Point(280, 43);
            this.lblType1.Name = "lblType1";
            this.lblType1.Size = new System.Drawing.Size(44, 13);
            this.lblType1.TabIndex = 39;
            this.lblType1.Text = "P Type:";
            // 
            // txtCS1
            // 
            this.txtCS1.Location = new System.Drawing.Point(272, 179);
            this.txtCS1.Name = "txtCS1";
            this.txtCS1.Size = new System.Drawing.Size(97, 20);
            this.txtCS1.TabIndex = 11;
            this.txtCS1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtCS);
            // 
            // txtCZ1
            // 
            this.txtCZ1.Location = new System.Drawing.Point(173, 179);
            this.txtCZ1.Name = "txtCZ1";
            this.txtCZ1.Size = new System.Drawing.Size(95, 20);
            this.txtCZ1.TabIndex = 10;
            this.txtCZ1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtCZ);
            // 
            // txtAdd1
            // 
            this.txtAdd1.Location = new System.Drawing.Point(340, 108);
            this.txtAdd1.Name = "txtAdd1";
            this.txtAdd1.Size = new System.Drawing.Size(59, 20);
            this.txtAdd1.TabIndex = 34;
            this.txtAdd1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtAdd);
            // 
            // txtMax1
            // 
            this.txtMax1.Enabled = false;
            this.txtMax1.Location = new System.Drawing.Point(340, 85);
            this.txtMax1.Name = "txtMax1";
            this.txtMax1.Size = new System.Drawing.Size(111, 20);
            this.txtMax1.TabIndex = 33;
            // 
            // txtMin1
            // 
            this.txtMin1.Enabled = false;
            this.txtMin1.Location = new System.Drawing.Point(340, 62);
            this.txtMin1.Name = "txtMin1";
            this.txtMin1.Size = new System.Drawing.Size(111, 20);
            this.txtMin1.TabIndex = 32;
            // 
            // txtDKD1
            // 
            this.txtDKD1.Location = new System.Drawing.Point(105, 131);
            this.txtDKD1.Name = "txtDKD1";
            this.txtDKD1.Size = new System.Drawing.Size(89, 20);
            this.txtDKD1.TabIndex = 9;
            this.txtDKD1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtDKD);
            // 
            // txtVer1
            // 
            this.txtVer1.Enabled = false;
            this.txtVer1.Location = new System.Drawing.Point(105, 62);
            this.txtVer1.Name = "txtVer1";
            this.txtVer1.Size = new System.Drawing.Size(89, 20);
            this.txtVer1.TabIndex = 28;
            // 
            // txtDOC1
            // 
            this.txtDOC1.Location = new System.Drawing.Point(105, 85);
            this.txtDOC1.Name = "txtDOC1";
            this.txtDOC1.Size = new System.Drawing.Size(89, 20);
            this.txtDOC1.TabIndex = 8;
            this.txtDOC1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtDOC);
            // 
            // txtSN1
            // 
            this.txtSN1.Enabled = false;
            this.txtSN1.Location = new System.Drawing.Point(105, 16);
            this.txtSN1.Name = "txtSN1";
            this.txtSN1.Size = new System.Drawing.Size(89, 20);
            this.txtSN1.TabIndex = 26;
            // 
            // lblCS1
            // 
            this.lblCS1.AutoSize = true;
            this.lblCS1.Location = new System.Drawing.Point(304, 163);
            this.lblCS1.Name = "lblCS1";
            this.lblCS1.Size = new System.Drawing.Size(32, 13);
            this.lblCS1.TabIndex = 11;
            this.lblCS1.Text = "Span";
            // 
            // lblCZ1
            // 
            this.lblCZ1.AutoSize = true;
            this.lblCZ1.Location = new System.Drawing.Point(205, 163);
            this.lblCZ1.Name = "lblCZ1";
            this.lblCZ1.Size = new System.Drawing.Size(29, 13);
            this.lblCZ1.TabIndex = 10;
            this.lblCZ1.Text = "Zero";
            // 
            // lblCalSettings1
            // 
            this.lblCalSettings1.AutoSize = true;
            this.lblCalSettings1.Location = new System.Drawing.Point(115, 181);
            this.lblCalSettings1.Name = "lblCalSettings1";
            this.lblCalSettings1.Size = new System.Drawing.Size(59, 13);
            this.lblCalSettings1.TabIndex = 9;
            this.lblCalSettings1.Text = "Calibration:";
            // 
            // lblAdd1
            // 
            this.lblAdd1.AutoSize = true;
            this.lblAdd1.Location = new System.Drawing.Point(276, 112);
            this.lblAdd1.Name = "lblAdd1";
            this.lblAdd1.Size = new System.Drawing.Size(48, 13);
            this.lblAdd1.TabIndex = 8;
            this.lblAdd1.Text = "Address:";
            // 
            // lblMax1
            // 
            this.lblMax1.AutoSize = true;
            this.lblMax1.Location = new System.Drawing.Point(284, 89);
            this.lblMax1.Name = "lblMax1";
            this.lblMax1.Size = new System.Drawing.Size(40, 13);
            this.lblMax1.TabIndex = 7;
            this.lblMax1.Text = "P Max:";
            // 
            // lblMin1
            // 
            this.lblMin1.AutoSize = true;
            this.lblMin1.Location = new System.Drawing.Point(287, 66);
            this.lblMin1.Name = "lblMin1";
            this.lblMin1.Size = new System.Drawing.Size(37, 13);
            this.lblMin1.TabIndex = 6;
            this.lblMin1.Text = "P Min:";
            // 
            // lblUnits1
            // 
            this.lblUnits1.AutoSize = true;
            this.lblUnits1.Location = new System.Drawing.Point(290, 20);
            this.lblUnits1.Name = "lblUnits1";
            this.lblUnits1.Size = new System.Drawing.Size(34, 13);
            this.lblUnits1.TabIndex = 5;
            this.lblUnits1.Text = "Units:";
            // 
            // lblDKD1
            // 
            this.lblDKD1.AutoSize = true;
            this.lblDKD1.Location = new System.Drawing.Point(11, 135);
            this.lblDKD1.Name = "lblDKD1";
            this.lblDKD1.Size = new System.Drawing.Size(78, 13);
            this.lblDKD1.TabIndex = 4;
            this.lblDKD1.Text = "Cal ID# (DKD):";
            // 
            // lblVer1
            // 
            this.lblVer1.AutoSize = true;
            this.lblVer1.Location = new System.Drawing.Point(18, 66);
            this.lblVer1.Name = "lblVer1";
            this.lblVer1.Size = new System.Drawing.Size(71, 13);
            this.lblVer1.TabIndex = 2;
            this.lblVer1.Text = "Software Ver:";
            // 
            // lblDOC1
            // 
            this.lblDOC1.AutoSize = true;
            this.lblDOC1.Location = new System.Drawing.Point(38, 89);
            this.lblDOC1.Name = "lblDOC1";
            this.lblDOC1.Size = new System.Drawing.Size(51, 13);
            this.lblDOC1.TabIndex = 1;
            this.lblDOC1.Text = "Cal Date:";
            // 
            // lblSN1
            // 
            this.lblSN1.AutoSize = true;
            this.lblSN1.Location = new System.Drawing.Point(13, 20);
            this.lblSN1.Name = "lblSN1";
            this.lblSN1.Size = new System.Drawing.Size(76, 13);
            this.lblSN1.TabIndex = 0;
            this.lblSN1.Text = "Serial Number:";
            // 
            // lblRdg
            // 
            this.lblRdg.AutoSize = true;
            this.lblRdg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRdg.Location = new System.Drawing.Point(41, 326);
            this.lblRdg.Name = "lblRdg";
            this.lblRdg.Size = new System.Drawing.Size(86, 24);
            this.lblRdg.TabIndex = 5;
            this.lblRdg.Text = "Reading:";
            this.lblRdg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtReading
            // 
            this.txtReading.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReading.Location = new System.Drawing.Point(133, 323);
            this.txtReading.Name = "txtReading";
            this.txtReading.Size = new System.Drawing.Size(181, 29);
            this.txtReading.TabIndex = 100;
            this.txtReading.TextChanged += new System.EventHandler(this.txtReading_TextChanged);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(308, 362);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(142, 29);
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(12, 397);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(139, 43);
            this.txtLog.TabIndex = 14;
            this.txtLog.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(162, 362);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(142, 29);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblNotice1
            // 
            this.lblNotice1.AutoSize = true;
            this.lblNotice1.Location = new System.Drawing.Point(240, 404);
            this.lblNotice1.Name = "lblNotice1";
            this.lblNotice1.Size = new System.Drawing.Size(137, 13);
            this.lblNotice1.TabIndex = 103;
            this.lblNotice1.Text = "Press save when complete!";
            // 
            // lblNotice2
            // 
            this.lblNotice2.AutoSize = true;
            this.lblNotice2.Location = new System.Drawing.Point(157, 422);
            this.lblNotice2.Name = "lblNotice2";
            this.lblNotice2.Size = new System.Drawing.Size(296, 13);
            this.lblNotice2.TabIndex = 104;
            this.lblNotice2.Text = "Otherwise any changes will not be saved after a power cycle.";
            // 
            // groupBoxDataCollection
            // 
            this.groupBoxDataCollection.Controls.Add(this.btnCollect);
            this.groupBoxDataCollection.Controls.Add(this.lblIntervalfooter);
            this.groupBoxDataCollection.Controls.Add(this.txtInterval);
            this.groupBoxDataCollection.Controls.Add(this.lblInterval);
            this.groupBoxDataCollection.Location = new System.Drawing.Point(456, 325);
            this.groupBoxDataCollection.Name = "groupBoxDataCollection";
            this.groupBoxDataCollection.Size = new System.Drawing.Size(127, 98);
            this.groupBoxDataCollection.TabIndex = 109;
            this.groupBoxDataCollection.TabStop = false;
            this.groupBoxDataCollection.Text = "Data";
            // 
            // btnCollect
            // 
            this.btnCollect.Location = new System.Drawing.Point(6, 19);
            this.btnCollect.Name = "btnCollect";
            this.btnCollect.Size = new System.Drawing.Size(105, 22);
            this.btnCollect.TabIndex = 111;
            this.btnCollect.Text = "Collect Data";
            this.btnCollect.UseVisualStyleBackColor = true;
            this.btnCollect.Click += new System.EventHandler(this.btnCollect_Click);
            // 
            // lblIntervalfooter
            // 
            this.lblIntervalfooter.AutoSize = true;
            this.lblIntervalfooter.Location = new System.Drawing.Point(100, 66);
            this.lblIntervalfooter.Name = "lblIntervalfooter";
            this.lblIntervalfooter.Size = new System.Drawing.Size(20, 13);
            this.lblIntervalfooter.TabIndex = 110;
            this.lblIntervalfooter.Text = "ms";
            // 
            // txtInterval
            // 
            this.txtInterval.Location = new System.Drawing.Point(40, 63);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.Size = new System.Drawing.Size(54, 20);
            this.txtInterval.TabIndex = 109;
            this.txtInterval.Text = "100";
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(23, 44);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(71, 13);
            this.lblInterval.TabIndex = 108;
            this.lblInterval.Text = "Time Interval:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 1, 0, 1);
            this.menuStrip1.Size = new System.Drawing.Size(593, 24);
            this.menuStrip1.TabIndex = 111;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // selectToolStripMenuItem
            // 
            this.selectToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scientificToolStripMenuItem,
            this.decimalToolStripMenuItem});
            this.selectToolStripMenuItem.Name = "selectToolStripMenuItem";
            this.selectToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
            this.selectToolStripMenuItem.Text = "Select Number Format";
            this.selectToolStripMenuItem.Click += new System.EventHandler(this.selectToolStripMenuItem_Click);
            // 
            // scientificToolStripMenuItem
            // 
            this.scientificToolStripMenuItem.Checked = true;
            this.scientificToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.scientificToolStripMenuItem.Name = "scientificToolStripMenuItem";
            this.scientificToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.scientificToolStripMenuItem.Text = "Exponential";
            this.scientificToolStripMenuItem.Click += new System.EventHandler(this.scientificToolStripMenuItem_Click);
            // 
            // decimalToolStripMenuItem
            // 
            this.decimalToolStripMenuItem.Name = "decimalToolStripMenuItem";
            this.decimalToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.decimalToolStripMenuItem.Text = "Decimal";
            this.decimalToolStripMenuItem.Click += new System.EventHandler(this.decimalToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.txtRValue);
            this.groupBox1.Controls.Add(this.bATwoPoint);
            this.groupBox1.Controls.Add(this.bAZ);
            this.groupBox1.Controls.Add(this.lblAS);
            this.groupBox1.Controls.Add(this.txtAS);
            this.groupBox1.Controls.Add(this.lblAZ);
            this.groupBox1.Controls.Add(this.txtAZ);
            this.groupBox1.Controls.Add(this.lblAMax);
            this.groupBox1.Controls.Add(this.txtAMax);
            this.groupBox1.Controls.Add(this.txtAMin);
            this.groupBox1.Controls.Add(this.lblAMin);
            this.groupBox1.Location = new System.Drawing.Point(605, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(224, 274);
            this.groupBox1.TabIndex = 112;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Analog Calibration Information";
            this.groupBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(53, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 75;
            this.label1.Text = "Enter Resistor Value:";
            // 
            // txtRValue
            // 
            this.txtRValue.Location = new System.Drawing.Point(51, 118);
            this.txtRValue.Name = "txtRValue";
            this.txtRValue.Size = new System.Drawing.Size(111, 20);
            this.txtRValue.TabIndex = 74;
            this.txtRValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRValue_KeyPress);
            // 
            // bATwoPoint
            // 
            this.bATwoPoint.Location = new System.Drawing.Point(111, 225);
            this.bATwoPoint.Name = "bATwoPoint";
            this.bATwoPoint.Size = new System.Drawing.Size(97, 38);
            this.bATwoPoint.TabIndex = 71;
            this.bATwoPoint.Text = "2-pt Analog Cal";
            this.bATwoPoint.UseVisualStyleBackColor = true;
            this.bATwoPoint.Click += new System.EventHandler(this.bATwoPoint_Click);
            // 
            // bAZ
            // 
            this.bAZ.Location = new System.Drawing.Point(10, 225);
            this.bAZ.Name = "bAZ";
            this.bAZ.Size = new System.Drawing.Size(95, 38);
            this.bAZ.TabIndex = 69;
            this.bAZ.Text = "Analog Zero";
            this.bAZ.UseVisualStyleBackColor = true;
            this.bAZ.Click += new System.EventHandler(this.bAZ_Click);
            // 
            // lblAS
            // 
            this.lblAS.AutoSize = true;
            this.lblAS.Location = new System.Drawing.Point(125, 180);
            this.lblAS.Name = "lblAS";
            this.lblAS.Size = new System.Drawing.Size(68, 13);
            this.lblAS.TabIndex = 68;
            this.lblAS.Text = "Analog Span";
            // 
            // txtAS
            // 
            this.txtAS.Location = new System.Drawing.Point(111, 199);
            this.txtAS.Name = "txtAS";
            this.txtAS.Size = new System.Drawing.Size(97, 20);
            this.txtAS.TabIndex = 67;
            this.txtAS.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtAS);
            // 
            // lblAZ
            // 
            this.lblAZ.AutoSize = true;
            this.lblAZ.Location = new System.Drawing.Point(25, 180);
            this.lblAZ.Name = "lblAZ";
            this.lblAZ.Size = new System.Drawing.Size(65, 13);
            this.lblAZ.TabIndex = 66;
            this.lblAZ.Text = "Analog Zero";
            // 
            // txtAZ
            // 
            this.txtAZ.Location = new System.Drawing.Point(10, 199);
            this.txtAZ.Name = "txtAZ";
            this.txtAZ.Size = new System.Drawing.Size(95, 20);
            this.txtAZ.TabIndex = 65;
            this.txtAZ.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CheckKeys_txtAZ);
            // 
            // lblAMax
            // 
            this.lblAMax.AutoSize = true;
            this.lblAMax.Location = new System.Drawing.Point(16, 51);
            this.lblAMax.Name = "lblAMax";
            this.lblAMax.Size = new System.Drawing.Size(66, 13);
            this.lblAMax.TabIndex = 63;
            this.lblAMax.Text = "Analog Max:";
            // 
            // txtAMax
            // 
            this.txtAMax.Enabled = false;
            this.txtAMax.Location = new System.Drawing.Point(94, 48);
            this.txtAMax.Name = "txtAMax";
            this.txtAMax.Size = new System.Drawing.Size(111, 20);
            this.txtAMax.TabIndex = 62;
            // 
            // txtAMin
            // 
            this.txtAMin.Enabled = false;
            this.txtAMin.Location = new System.Drawing.Point(94, 25);
            this.txtAMin.Name = "txtAMin";
            this.txtAMin.Size = new System.Drawing.Size(111, 20);
            this.txtAMin.TabIndex = 61;
            // 
            // lblAMin
            // 
            this.lblAMin.AutoSize = true;
            this.lblAMin.Location = new System.Drawing.Point(19, 29);
            this.lblAMin.Name = "lblAMin";
            this.lblAMin.Size = new System.Drawing.Size(63, 13);
            this.lblAMin.TabIndex = 60;
            this.lblAMin.Text = "Analog Min:";
            // 
            // btnTare
            // 
            this.btnTare.Location = new System.Drawing.Point(16, 362);
            this.btnTare.Name = "btnTare";
            this.btnTare.Size = new System.Drawing.Size(142, 29);
            this.btnTare.TabIndex = 113;
            this.btnTare.Text = "Tare";
            this.btnTare.UseVisualStyleBackColor = true;
            this.btnTare.Click += new System.EventHandler(this.btnTare_Click);
            // 
            // FormCal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(593, 443);
            this.ControlBox = false;
            this.Controls.Add(this.btnTare);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBoxDataCollection);
            this.Controls.Add(this.lblNotice2);
            this.Controls.Add(this.lblNotice1);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.txtReading);
            this.Controls.Add(this.lblRdg);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormCal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calibrate";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCal_FormClosing);
            this.Load += new System.EventHandler(this.FormCal_Load);
            this.Shown += new System.EventHandler(this.FormCal_Shown);
            this.tabControl1.ResumeLayout(false);
            this.ChannelA.ResumeLayout(false);
            this.groupBoxCalInfo0.ResumeLayout(false);
            this.groupBoxCalInfo0.PerformLayout();
            this.ChannelB.ResumeLayout(false);
            this.groupBoxCalInfo1.ResumeLayout(false);
            this.groupBoxCalInfo1.PerformLayout();
            this.groupBoxDataCollection.ResumeLayout(false);
            this.groupBoxDataCollection.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
