/*
 * Runs the transducer calibration window. When the form is first shown, it sets the control
 * captions from the language table and fills the unit lists. It then probes the connected
 * transducer to tell the older command protocol from the newer one, and for the newer one picks a
 * command header and clears the output mask. Next it reads the ID to choose which
 * analog-calibration controls and channel tabs to show, and starts a worker thread once the screen
 * refresh succeeds. The fields cmd and dummy are shared scratch state: each query leaves its reply
 * in dummy, and setupnewxdu reads the cmd_set? reply left there. On a communication failure the
 * form reports it and closes; on an exception it reports it and sets the log's error flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Xducer_Cal_Sled
{
    public partial class FormCal : Form
    {
        /// <summary>
        /// Log, shared settings, invoker and device are handed in by the caller; this form only
        /// keeps the references.
        /// </summary>
        private cLog log;
        private cCommon common;
        private cThreadSafeInvoker tsi;
        /// <summary>
        /// Device that every query in this form goes through; startup sets its NewXdu, CmdHeader,
        /// eType, eRange, iMode and resolution.
        /// </summary>
        private cTransducer dut;

        private bool bUnitCodeChange = false;

        private double dTimeInterval;
        private string sDataCollection_FilePath = "";

        private bool bCollectData = false;
        private DateTime timeIntervalStart = DateTime.MinValue;
        private DateTime timeOfLastReading = DateTime.MinValue;

        private int badUnitConversionCount = 0;
        private int badTareConversionCount = 0;

        private bool bDisplayUnitCodeConversionError = true;
        private bool bDisplayTareConversionError = true;

        public int origcmdset = 0;
        public int DecimalLength = 0;

        /// <summary>
        /// Holds the OUTPUT_MASK reply when the device reported something other than 0, just before
        /// the form sets the mask to 0; stays empty otherwise.
        /// </summary>
        public string OutputMask = "";
        /// <summary>
        /// Cleared on every show and set to "1" only when a newer device reported command set 1 and
        /// was switched to command set 0.
        /// </summary>
        public string OrigCmdSet = "";

        private List<FormCal.cControlLocation> default_control_locations = new List<FormCal.cControlLocation>();
        /// <summary>
        /// Scratch command text and last reply; setupnewxdu depends on dummy still holding the
        /// cmd_set? reply when it is called.
        /// </summary>
        private string cmd = "";
        private string dummy = "";

        /// <summary>
        /// Worker started at the end of a successful startup; the flags are volatile so a write on
        /// one thread is seen by the other without locking.
        /// </summary>
        private Thread timer_thread_instance;
        private volatile bool timerThreadActive;
        private volatile bool timerDone;

        private IContainer components;
        private TabControl tabControl1;
        private TabPage ChannelA;
        private GroupBox groupBoxCalInfo0;
        private Label lblAdd0;
        private Label lblMax0;
        private TextBox txtMax0;
        private TextBox txtMin0;
        private Label lblMin0;
        private Label lblUnits0;
        private TextBox txtVer0;
        private Label lblVer0;
        private TextBox txtDOC0;
        private Label lblDOC0;
        private TextBox txtSN0;
        private TextBox txtDKD0;
        private TextBox txtCS0;
        private TextBox txtCZ0;
        private Label lblDKD0;
        private Label lblSN0;
        private Label lblCalSettings0;
        private TabPage ChannelB;
        private TextBox txtAdd0;
        private Label lblCS0;
        private Label lblCZ0;
        private GroupBox groupBoxCalInfo1;
        private TextBox txtCS1;
        private TextBox txtCZ1;
        private TextBox txtAdd1;
        private TextBox txtMax1;
        private TextBox txtMin1;
        private TextBox txtDKD1;
        private TextBox txtVer1;
        private TextBox txtDOC1;
        private TextBox txtSN1;
        private Label lblCS1;
        private Label lblCZ1;
        private Label lblCalSettings1;
        private Label lblAdd1;
        private Label lblMax1;
        private Label lblMin1;
        private Label lblUnits1;
        private Label lblDKD1;
        private Label lblVer1;
        private Label lblDOC1;
        private Label lblSN1;
        private Label lblRdg;
        private TextBox txtReading;
        private Button btnSpan0;
        private Button btnZero0;
        private Button btnSpan1;
        private Button btnZero1;
        private Button btnExit;
        private TextBox txtLog;
        private Label lblType0;
        private TextBox txtType0;
        private TextBox txtType1;
        private Label lblType1;
        private Button btnSave;
        private Button btn2pt0;
        private Button btn2pt1;
        private Button btnRestore0;
        private Button btnRestore1;
        private Button btnLinear0;
        private Button btnLinear1;
        private ComboBox comboUnits0;
        private ComboBox comboUnits1;
        private Label lblFL0;
        private TextBox txtFL0;
        private Label lblFL1;
        private TextBox txtFL1;
        private Label lblNotice1;
        private Label lblAccStr0;
        private TextBox txtAccStr0;
        private TextBox txtAccStr1;
        private Label lblAccStr1;
        private Label lblMD0;
        private TextBox txtMD0;
        private Label lblMD1;
        private TextBox txtMD1;
        private Label lblNotice2;
        private GroupBox groupBoxDataCollection;
        private Button btnCollect;
        private Label lblIntervalfooter;
        private TextBox txtInterval;
        private Label lblInterval;
        private Label lblDateFormat;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem selectToolStripMenuItem;
        private ToolStripMenuItem scientificToolStripMenuItem;
        private ToolStripMenuItem decimalToolStripMenuItem;
        private GroupBox groupBox1;
        private Button bATwoPoint;
        private Button bAZ;
        private Label lblAS;
        private TextBox txtAS;
        private Label lblAZ;
        private TextBox txtAZ;
        private Label lblAMax;
        private TextBox txtAMax;
        private TextBox txtAMin;
        private Label lblAMin;
        private Label label1;
        private TextBox txtRValue;
        private Button btnTare;

        /// <summary>
        /// InitializeComponent must run first so txtLog exists before it is handed to the log,
        /// which from then on writes into this form's text box.
        /// </summary>
        public FormCal(ref cLog this_log, ref cCommon this_common, ref cThreadSafeInvoker this_tsi, ref cTransducer this_dut)
        {
            InitializeComponent();

            common = this_common;
            tsi = this_tsi;
            log = this_log;
            dut = this_dut;

            log.txtBox = this.txtLog;
            log.ActiveForm = eActiveForm.AF_CAL;
        }

        /// <summary>
        /// Clears the log's error flag before the Shown handler can set it again. It also checks
        /// exactly one number-format menu item: NumFormat true checks scientific, false checks
        /// decimal.
        /// </summary>
        private void FormCal_Load(object sender, EventArgs e)
        {
            int which = 1;
            foreach (TabPage page in tabControl1.TabPages)
            {
                page.Text = which.ToString();
            }

            // The two channel pages are labeled 1 and 2 here; Shown later replaces these captions.
            ChannelA.Text = "1";
            ChannelB.Text = "2";

            log.Error = false;
            scientificToolStripMenuItem.Checked = Properties.Settings.Default.NumFormat;
            decimalToolStripMenuItem.Checked = !(Properties.Settings.Default.NumFormat);
        }
		
		/// <summary>
		/// Called only from Shown, right after the cmd_set? query, and marks the device as the
		/// newer kind. It then picks the command header used by every later command and, if the
		/// output mask is not 0, saves it and sets it to 0.
		/// </summary>
		private void setupnewxdu()
		{
			dut.NewXdu = true;
            menuStrip1.Visible = true;
            #region Backward Compatibility
            // The last space-separated token of the cmd_set? reply decides the branch; a reply
            // whose final token is "1" takes the first branch.
            string[] templist = dummy.Split(' ');
            if (templist[dummy.Split(' ').Length-1].Trim() == "1")
            {
                OrigCmdSet = "1";
                // Switches the device to command set 0 and asks again, so the header is chosen
                // from the reply given after the switch.
                cmd = "#" + dut.GetAddress() + "cmd_set 0";
                dummy = dut.Talk(cmd, true, false, -1);
                cmd = "#" + dut.GetAddress() + "cmd_set?";
                dummy = dut.Talk(cmd, true, false, -1);
                // An unknown-command reply leaves CmdHeader empty, so later commands are sent with
                // no prefix; any other reply makes every later command start with "#" and the
                // address.
                if (dummy.Trim() == "Unknown Command")
                {
                    dut.CmdHeader = "";
                }
                else
                {
                    dut.CmdHeader = "#" + dut.GetAddress();
                }
            }
            else if (dummy.Trim() == "Unknown Command")
            {
                dut.CmdHeader = "";
            }
            else
            {
                dut.CmdHeader = "#" + dut.GetAddress();
            }
            #endregion 
            // Every reply but "0" is kept in OutputMask before the mask is set to 0, so the
            // original value stays available to other code.
            cmd = dut.CmdHeader + "OUTPUT_MASK?";
            dummy = dut.Talk(cmd, true, false);
            if (dummy.Trim() != "0")
            {
                OutputMask = dummy.ToString();
                cmd = dut.CmdHeader + "OUTPUT_MASK 0";
                dummy = dut.Talk(cmd, true, false);
            }
        }
        /// <summary>
        /// Startup sequence, in order: localize, fill the unit lists, classify the protocol, read
        /// the ID, adjust the controls and tabs, refresh the screen, then either start the worker
        /// or report failure and close.
        /// </summary>
        private void FormCal_Shown(object sender, EventArgs e)
        {
            bool bOkay = false;
            string sTransducerBasicType = "";
            OrigCmdSet = "";

            // The wait cursor is set and DoEvents lets it paint before the device queries below
            // run on the UI thread.
            this.UseWaitCursor = true;
            Application.DoEvents();

            // resetLanguageOnForm indexes TabPages[0] and [1], so it has to run before the switch
            // below removes any tab.
            resetLanguageOnForm();
            resetLocationsOnForm();
            this.Refresh();

            // populate comboBox with list of units
            for (int i = 1; i <= Constants.MAX_UNIT_CODES; i++)
            {
                if (common.GetUnitLabel(i) != "")
                {
                    comboUnits0.Items.Add(i.ToString() + ": " + common.GetUnitLabel(i));
                    comboUnits1.Items.Add(i.ToString() + ": " + common.GetUnitLabel(i));
                }
            }

			
			try
            {
                // The probe writes the "#address" prefix itself because CmdHeader is not chosen
                // yet.
                cmd = "#" + dut.GetAddress() + "cmd_set?";
                dummy = dut.Talk(cmd, true, false, 100);
                // A reply containing "T" whose second-to-last token is exactly "T" marks the older
                // protocol. For example, "A T 5" splits into A, T, 5 and is treated as older; a
                // "T" elsewhere in the reply leads to setupnewxdu instead.
                if (dummy.Contains("T"))
                {
                    string[] temp1 = dummy.Split(' ');
                    if (temp1[dummy.Split(' ').Length - 2].Trim() == "T")
                    {
                        // Older devices get no number-format menu.
                        dut.NewXdu = false;
                        menuStrip1.Visible = false;
                    }
                    else
                    {
                        // new xdu
                        setupnewxdu();
                    }
                }
                else if (dummy.Trim() == "")
                {
                    dut.NewXdu = false;
                    menuStrip1.Visible = false;
                }
                else
                {
                    setupnewxdu();
                }

                if (dut.NewXdu)
                {
                    // Newer devices use the header chosen in setupnewxdu; older ones always get
                    // the literal "#address" prefix.
                    cmd = dut.CmdHeader + "ID?";
                }
                else
                {
                    cmd = "#" + dut.GetAddress() + "ID?";
                }
                dummy = dut.Talk(cmd, true, false);
                // An ID reply with fewer than three comma-separated fields counts as no
                // communication. Otherwise the whole reply is kept in sTransducerBasicType, and
                // its second field (index 1) is matched against the model strings below.
                if (dummy.Split(',').Count() >= 3)
                {
                    if (dut.eType == cTransducer.eTransducerType.TT_AUTODETECT)
                    {
                        dut.eType = dut.DetectTransducerBasicType(true);
                    }
                    sTransducerBasicType = dummy;
                    #region New_Screen
                    if (!dut.NewXdu)
                    {
                        // On older devices the last token of the OC? reply is read as an integer
                        // and only bit 0 is tested: a final token of 3 gives 3 & 1 = 1 and
                        // continues, while 2 gives 0 and skips.
                        cmd = "#" + dut.GetAddress() + "OC?";
                        dummy = dut.Talk(cmd, true, false);
                        if (dummy.Split(' ').Length >= 2)
                        {
                            string[] list = dummy.Trim().Split(' ');
                            if ((Convert.ToInt32(list[dummy.Trim().Split(' ').Length-1].Trim()) & 0x01) == 0x01)
                            {
                                if((sTransducerBasicType.Trim().Split(',')[1].Contains("2.5K"))||(sTransducerBasicType.Trim().Split(',')[1].Contains("61")))
                                {
                                    // Enlarges the form to fit the analog calibration group, which
                                    // appears here without the resistor entry.
                                    this.Size = new System.Drawing.Size(859, 485);
                                    groupBox1.Visible = true;
                                    txtRValue.Visible = false;
                                    label1.Visible = false;
                                    this.Refresh();
                                }
                            }
                        }
                    }
                    else if (sTransducerBasicType.Split(',')[1].Trim()=="CPT6030")
                    {
                        this.Size = new System.Drawing.Size(859, 485);
                        groupBox1.Visible = true;
                        txtRValue.Visible = true;
                        label1.Visible = true;

                        // The resistor value comes from the saved settings. When it is empty the
                        // box is highlighted and both analog buttons are disabled, so analog zero
                        // and two-point cannot run without a value.
                        txtRValue.Text = Properties.Settings.Default.RValue;
                        if (txtRValue.Text == "")
                        {
                            txtRValue.BackColor = Color.Tomato;
                            bAZ.Enabled = false;
                            bATwoPoint.Enabled = false;
                        }
                        else
                        {
                            bAZ.Enabled = true;
                            bATwoPoint.Enabled = true;
                        }
                        this.Refresh();
                    }
                    #endregion
                    // Each type sets the active range before refreshScreen, and only a successful
                    // refresh sets bOkay and renames the tabs. TT_AUTODETECT leaves bOkay false,
                    // which leads to the communication-error path below.
                    switch (dut.eType)
                    {
                        case cTransducer.eTransducerType.TT_AUTODETECT:
                            break;
                        case cTransducer.eTransducerType.TT_SINGLE:
                            // A single-range device never uses the second tab. If the refresh
                            // fails, the first tab is removed too, leaving none.
                            tabControl1.TabPages.Remove(this.ChannelB);
                            dut.eRange = cTransducer.eActiveRange.AR_SINGLE;
                            if (refreshScreen())
                            {
                                bOkay = true;
                                this.ChannelA.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Transducer, 1d);
                            }
                            else
                            {
                                tabControl1.TabPages.Remove(this.ChannelA);
                            }
                            break;
                        case cTransducer.eTransducerType.TT_TDS:
                            dut.eRange = cTransducer.eActiveRange.AR_TURNDOWN1;
                            if (refreshScreen())
                            {
                                bOkay = true;
                                this.ChannelA.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Turndown_1, 1d);
                                this.ChannelB.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Turndown_2, 1d);
                            }
                            else
                            {
                                // For two-range types a failed refresh removes only the second
                                // tab.
                                tabControl1.TabPages.Remove(this.ChannelB);
                            }
                            break;
                        case cTransducer.eTransducerType.TT_DUAL:
                            dut.eRange = cTransducer.eActiveRange.AR_CHANNELA;
                            if (refreshScreen())
                            {
                                bOkay = true;
                                this.ChannelA.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Channel_A, 1d);
                                this.ChannelB.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Channel_B, 1d);
                            }
                            else
                            {
                                tabControl1.TabPages.Remove(this.ChannelB);
                            }
                            break;
                    }
                }
                else
                {
                    // XDU is not communicating
                    bOkay = false;
                }
                if (dut.NewXdu)
                {
                    // The display resolution is 8 minus the digit counts of the full-scale maximum
                    // and minimum. For example, if these report 3 and 1 digits, the resolution is
                    // 8 - 3 - 1 = 4.
                    dut.resolution = 8 - GetNumberOfDigits(dut.GetPMax(false)) - GetNumberOfDigits(dut.GetPMin(false));
                    if (decimalToolStripMenuItem.Checked)
                    {
                        // Calling the handler with null arguments re-applies whichever number
                        // format is checked, so it takes effect with the new resolution.
                        decimalToolStripMenuItem_Click(null, null);
                    }
                    else
                    {
                        scientificToolStripMenuItem_Click(null, null);
                    }
                }

                this.Cursor = Cursors.Default;
                this.Refresh();

                if (bOkay)
                {
                    // Only older devices get the mode setup. The ":{" command is sent and its
                    // reply is not read; then M? is queried.
                    if (!dut.NewXdu)
                    {
                        // check to see if gauge requires clock
                        cmd = "#" + dut.GetAddress() + ":{";
                        dut.Talk(cmd, false, true, -1);

                        cmd = "#" + dut.GetAddress() + "M?";
                        dummy = dut.Talk(cmd, true, true, -1).Trim();
                        if (dummy.Split(' ').Length >= 2)
                        {
                            string[] list = dummy.Split(' ');
                            int i;
                            // A non-numeric final token leaves iMode as it was.
                            if (Int32.TryParse(list[dummy.Split(' ').Length-1], out i))
                            {
                                dut.iMode = i;
                            }
                        }
                        else if (dut.GetModel().Contains("DPT 6000") || (dut.GetSerialNumber().StartsWith("59")))
                        {
                            // gauge needs clocked
                            cmd = "#" + dut.GetAddress() + "M 3";
                            dut.Talk(cmd, true, true, -1);
                            dut.iMode = 3;		// meter & clocked
                        }
                    }
                    // The flag is set before Start, so it is already true when the thread begins
                    // running.
                    timerThreadActive = true;
                    timer_thread_instance = new Thread(timerThread);
                    timer_thread_instance.Name = "Valraren_Calibration";
                    timer_thread_instance.Start();
                }
                else
                {
                    // Shown when the ID reply was too short, the type stayed on autodetect, or the
                    // refresh failed. The device link is ended before the form closes.
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Unable_to_com__, 1d),
                                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Com_error, 1d),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    bOkay = false;

                    dut.EndTalk();
                    this.Close();
                }
                // Both exit paths restore the normal cursor: this one, and the catch below.
                this.UseWaitCursor = false;
                Application.DoEvents();
            }
            catch (Exception ex)
            {

                // Any exception from a query, a split index or a number conversion above lands
                // here. The form stays open, and the log's error flag, cleared in Load, is set.
                this.Cursor = Cursors.Default;
                this.UseWaitCursor = false;
                MessageBox.Show(ex.Message.Trim(), 
                                    common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1d) + " in FormCal_Load",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error = true;
            }
        }
		
        /// <summary>
        /// Sets every caption from the language table, in pairs for the channel 0 and channel 1
        /// controls, so both tabs read the same. The Master/Slave tab captions replace the "1"/"2"
        /// set in Load, and Shown replaces them again with type-specific names once a refresh
        /// succeeds.
        /// </summary>
        private void resetLanguageOnForm()
        {
            this.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Calibrate, 1d);

            tabControl1.TabPages[0].Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Master, 1d);
            tabControl1.TabPages[1].Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Slave, 1d);

            this.groupBoxCalInfo0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Calibration_Information, 1d);
            this.groupBoxCalInfo1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Calibration_Information, 1d);

            lblSN0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Serial_Number_, 1d);
            lblSN1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Serial_Number_, 1d);

            lblMD0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Model_, 1d);
            lblMD1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Model_, 1d);

            lblVer0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Software_Ver_, 1d);
            lblVer1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Software_Ver_, 1d);

            lblDOC0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Cal_Date_, 1d);
            lblDOC1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Cal_Date_, 1d);

            lblDKD0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Cal_ID_, 1d);
            lblDKD1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Cal_ID_, 1d);

            lblFL0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Filter_, 1d);
            lblFL1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Filter_, 1d);

            lblUnits0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Units_, 1d);
            lblUnits1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Units_, 1d);

            lblType0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_P_Type_, 1d);
            lblType1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_P_Type_, 1d);

            lblMin0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_P_Min_, 1d);
            lblMin1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_P_Min_, 1d);

            lblMax0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_P_Max_, 1d);
            lblMax1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_P_Max_, 1d);

            lblAdd0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Address_, 1d);
            lblAdd1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Address_, 1d);

            lblAccStr0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Accuracy_, 1d);
            lblAccStr1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Accuracy_, 1d);

            lblCZ0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Zero, 1d);
            lblCZ1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Zero, 1d);

            lblCS0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Span, 1d);
            lblCS1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Span, 1d);

            lblCalSettings0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Calibration_, 1d);
            lblCalSettings1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Calibration_, 1d);

            btnZero0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Zero, 1d);
            btnZero1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Zero, 1d);

            btnSpan0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Span, 1d);
            btnSpan1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Span, 1d);

            btn2pt0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Two_pt_Cal, 1d);
            btn2pt1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Two_pt_Cal, 1d);

            btnLinear0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Correction, 1d);
            btnLinear1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Correction, 1d);

            btnRestore0.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Restore_Factory_Cal, 1d);
            btnRestore1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Restore_Factory_Cal, 1d);

            lblRdg.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Reading_, 1d);

            btnSave.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Save, 1d);
            btnExit.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Exit, 1d);
            btnTare.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Tare, 1d);

            // The two notice labels and the data-collection controls are localized here as well,
            // though nothing else in this form changes them.
            lblNotice1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Press_Save__, 1d);
            lblNotice2.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Otherwise_any__, 1d);

            lblInterval.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Time_Interval, 1d);
            btnCollect.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Collect_Data, 1d);
            // The menu captions are set even when Shown later hides the menu for older devices.
            selectToolStripMenuItem.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Select_number_format, 1d);
            scientificToolStripMenuItem.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Exponential, 1d);
            decimalToolStripMenuItem.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Decimal, 1d);
            // The analog group's captions are set even while the group is hidden; Shown makes it
            // visible only for the matching models.
            groupBox1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_A_Calibration_, 1d);
            lblAMin.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_A_Min_, 1d);
            lblAMax.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_A_Max_, 1d);
            label1.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Enter_Resistor_, 1d);
            lblAZ.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Analog_Zero, 1d);
            lblAS.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Analog_Span, 1d);
            bAZ.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Analog_Zero, 1d);
            bATwoPoint.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Two_pt_Cal, 1d);

        }
    }
}
