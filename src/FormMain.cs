/*
 * Runs the setup window where the user picks the language, serial port, baud rate, one-character
 * device address and transducer type, then opens calibration. The constructor ties the log to
 * txtLog, creates the shared cCommon in English, fills the port and baud lists, and applies the
 * translated captions. Changing the language rebuilds every caption and list through
 * resetLanguageOnForm. Calibrate checks the inputs, builds a cTransducer and a modal FormCal that
 * share log, common and tsi by reference, then points the log back at txtLog.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Xducer_Cal_Sled
{
    public class FormMain : Form
    {
        /// <summary>
        /// These three instances live as long as the form and are reused by every calibration
        /// window opened from it.
        /// </summary>
        cLog log;
        cCommon common;
        cThreadSafeInvoker tsi;

        public FormMain()
        {
            InitializeComponent();

            //the log writes into this form's box until the calibration window takes it
            log = new cLog(ref this.txtLog);
            common = new cCommon(cLanguage.LanguageSelection.LS_ENGLISH);
            tsi = new cThreadSafeInvoker();

            // Port names are read once, so a port attached later is not listed. comboPort is not a
            // drop-down list, so a name can still be typed in.
            this.comboPort.Items.AddRange(SerialPort.GetPortNames());
            this.comboBaud.Items.AddRange(new object[] { "9600", "19200", "38400", "57600", "115200" });
            this.comboBaud.Text = "9600";

            resetLanguageOnForm();
            // The type list is empty until resetLanguageOnForm fills it, so its saved index is -1
            // on that first call; this line then selects the first entry, auto-detect.
            this.comboType.SelectedIndex = 0;
        }

        private void resetLanguageOnForm()
        {
            // Items.Clear below drops the selection, so it is saved here and restored at the end;
            // the chosen type survives a language switch.
            int iType = this.comboType.SelectedIndex;

            this.Text                   = common.language.FindPhrase(cLanguage.Phrases.Phrases_Valraren_Cal_Sled_Utility);
            this.groupBoxSetup.Text     = common.language.FindPhrase(cLanguage.Phrases.Phrases_Program_Setup_Information);
            this.lblLanguage.Text       = common.language.FindPhrase(cLanguage.Phrases.Phrases_Language);
            this.groupBoxCom.Text       = common.language.FindPhrase(cLanguage.Phrases.Phrases_Communications);
            this.lblPort.Text           = common.language.FindPhrase(cLanguage.Phrases.Phrases_Port);
            this.lblBaud.Text           = common.language.FindPhrase(cLanguage.Phrases.Phrases_Baud);
            this.lblAddress.Text        = common.language.FindPhrase(cLanguage.Phrases.Phrases_DUT_Address);
            this.lblType.Text           = common.language.FindPhrase(cLanguage.Phrases.Phrases_Type);
            this.btnCalibrate.Text      = common.language.FindPhrase(cLanguage.Phrases.Phrases_Calibrate);
            this.btnExit.Text           = common.language.FindPhrase(cLanguage.Phrases.Phrases_Exit);

            this.comboLanguage.Items.Clear();
            this.comboLanguage.Items.Add(common.language.FindPhrase(cLanguage.Phrases.Phrases_English));
            this.comboLanguage.Items.Add(common.language.FindPhrase(cLanguage.Phrases.Phrases_German));
            // This relies on the list order, English then German, matching the LanguageSelection
            // values. The handler's equality check stops this assignment from recursing.
            this.comboLanguage.SelectedIndex = (int)common.language.eLanguageSelection;

            // in the order of cTransducer.eTransducerType
            this.comboType.Items.Clear();
            this.comboType.Items.Add(common.language.FindPhrase(cLanguage.Phrases.Phrases_Auto_Detect_Transducer));
            this.comboType.Items.Add(common.language.FindPhrase(cLanguage.Phrases.Phrases_Single_Transducer));
            this.comboType.Items.Add(common.language.FindPhrase(cLanguage.Phrases.Phrases_Single_Transducer_With_Turndowns));
            this.comboType.Items.Add(common.language.FindPhrase(cLanguage.Phrases.Phrases_Dual_Transducer));
            this.comboType.SelectedIndex = iType;
        }

        private void comboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list raises this event with index -1, and setting the current language
            // raises it again; both are ignored, so only a real user change rebuilds the form.
            if (this.comboLanguage.SelectedIndex >= 0 && this.comboLanguage.SelectedIndex != (int)common.language.eLanguageSelection)
            {
                common.language.eLanguageSelection = (cLanguage.LanguageSelection)this.comboLanguage.SelectedIndex;
                resetLanguageOnForm();
            }
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            int iBaud;
            // The trimmed address must be one letter, one digit or "*": " A " passes as 'A', while
            // "AB" and "-" are rejected.
            string sAddress = this.txtAddress.Text.Trim();

            // An empty port name, or a baud text that is not an integer, stops here before any
            // device object is created.
            if (this.comboPort.Text.Trim() == "" || !Int32.TryParse(this.comboBaud.Text.Trim(), out iBaud))
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Please_select_a_valid_comport_and_baud__),
                    common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (sAddress.Length != 1)
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Address_must_be_1__),
                    common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_Address), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (!Char.IsLetterOrDigit(sAddress[0]) && sAddress != "*")
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Address_must_be_alphanumberic__),
                    common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_Address), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The combo index is cast straight to eTransducerType, and only the first
                // character of the address is passed.
                cTransducer dut = new cTransducer(ref log, ref common, (cTransducer.eTransducerType)this.comboType.SelectedIndex,
                    this.comboPort.Text.Trim(), iBaud, sAddress[0]);
                FormCal frmCal = new FormCal(ref log, ref common, ref tsi, ref dut);
                frmCal.StartPosition = FormStartPosition.CenterParent;
                // ShowDialog blocks until the calibration window closes, so the log is only handed
                // back after calibration ends.
                frmCal.ShowDialog();

                //the calibration window hands the log back on closing
                log.txtBox = this.txtLog;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #region Windows Designer Generated Code

        /// <summary>
        /// Nothing assigns components here, so Dispose skips it unless it is set elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxSetup;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.ComboBox comboLanguage;
        private System.Windows.Forms.GroupBox groupBoxCom;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.ComboBox comboPort;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.ComboBox comboBaud;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox comboType;
        private System.Windows.Forms.Button btnCalibrate;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TextBox txtLog;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The language, baud and type lists are drop-down only, which limits them to listed
        /// values. The port box accepts free text, and the address starts as "*".
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSetup = new System.Windows.Forms.GroupBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.comboLanguage = new System.Windows.Forms.ComboBox();
            this.groupBoxCom = new System.Windows.Forms.GroupBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.comboPort = new System.Windows.Forms.ComboBox();
            this.lblBaud = new System.Windows.Forms.Label();
            this.comboBaud = new System.Windows.Forms.ComboBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.comboType = new System.Windows.Forms.ComboBox();
            this.btnCalibrate = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.groupBoxSetup.SuspendLayout();
            this.groupBoxCom.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetup
            // 
            this.groupBoxSetup.Controls.Add(this.lblLanguage);
            this.groupBoxSetup.Controls.Add(this.comboLanguage);
            this.groupBoxSetup.Location = new System.Drawing.Point(12, 12);
            this.groupBoxSetup.Name = "groupBoxSetup";
            this.groupBoxSetup.Size = new System.Drawing.Size(360, 55);
            this.groupBoxSetup.TabIndex = 0;
            // 
            // lblLanguage
            // 
            this.lblLanguage.Location = new System.Drawing.Point(10, 24);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(110, 20);
            this.lblLanguage.TabIndex = 0;
            // 
            // comboLanguage
            // 
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.Location = new System.Drawing.Point(130, 21);
            this.comboLanguage.Name = "comboLanguage";
            this.comboLanguage.Size = new System.Drawing.Size(215, 21);
            this.comboLanguage.TabIndex = 1;
            this.comboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboLanguage_SelectedIndexChanged);
            // 
            // groupBoxCom
            // 
            this.groupBoxCom.Controls.Add(this.lblPort);
            this.groupBoxCom.Controls.Add(this.comboPort);
            this.groupBoxCom.Controls.Add(this.lblBaud);
            this.groupBoxCom.Controls.Add(this.comboBaud);
            this.groupBoxCom.Controls.Add(this.lblAddress);
            this.groupBoxCom.Controls.Add(this.txtAddress);
            this.groupBoxCom.Controls.Add(this.lblType);
            this.groupBoxCom.Controls.Add(this.comboType);
            this.groupBoxCom.Location = new System.Drawing.Point(12, 75);
            this.groupBoxCom.Name = "groupBoxCom";
            this.groupBoxCom.Size = new System.Drawing.Size(360, 135);
            this.groupBoxCom.TabIndex = 1;
            // 
            // lblPort
            // 
            this.lblPort.Location = new System.Drawing.Point(10, 24);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(110, 20);
            this.lblPort.TabIndex = 0;
            // 
            // comboPort
            // 
            this.comboPort.Location = new System.Drawing.Point(130, 21);
            this.comboPort.Name = "comboPort";
            this.comboPort.Size = new System.Drawing.Size(215, 21);
            this.comboPort.TabIndex = 1;
            // 
            // lblBaud
            // 
            this.lblBaud.Location = new System.Drawing.Point(10, 51);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Size = new System.Drawing.Size(110, 20);
            this.lblBaud.TabIndex = 2;
            // 
            // comboBaud
            // 
            this.comboBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBaud.Location = new System.Drawing.Point(130, 48);
            this.comboBaud.Name = "comboBaud";
            this.comboBaud.Size = new System.Drawing.Size(215, 21);
            this.comboBaud.TabIndex = 3;
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(10, 78);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(110, 20);
            this.lblAddress.TabIndex = 4;
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(130, 75);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(40, 20);
            this.txtAddress.TabIndex = 5;
            this.txtAddress.Text = "*";
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(10, 105);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(110, 20);
            this.lblType.TabIndex = 6;
            // 
            // comboType
            // 
            this.comboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboType.Location = new System.Drawing.Point(130, 102);
            this.comboType.Name = "comboType";
            this.comboType.Size = new System.Drawing.Size(215, 21);
            this.comboType.TabIndex = 7;
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new System.Drawing.Point(12, 220);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new System.Drawing.Size(175, 30);
            this.btnCalibrate.TabIndex = 2;
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new System.EventHandler(this.btnCalibrate_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(197, 220);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(175, 30);
            this.btnExit.TabIndex = 3;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(12, 260);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(360, 120);
            this.txtLog.TabIndex = 4;
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(384, 392);
            this.Controls.Add(this.groupBoxSetup);
            this.Controls.Add(this.groupBoxCom);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.txtLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.groupBoxSetup.ResumeLayout(false);
            this.groupBoxCom.ResumeLayout(false);
            this.groupBoxCom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
