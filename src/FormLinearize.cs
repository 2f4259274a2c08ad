using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Drawing;

namespace Xducer_Cal_Sled
{
    public class FormLinearize : Form
    {
        cTransducer dut;
        cLog log;
        cCommon common;
        cThreadSafeInvoker tsi;
        bool bLoading;
        private int iRowIndex;
        private int iColIndex;
        private string strReadValueToDisplay = "";
        private List<cControlLocation> default_control_locations = new List<cControlLocation>();
        private eCalType activeCalType;
        private bool bDisplayUnitCodeConversionError = true;
        private int badUnitConversionCount = 0;
        private Thread timer_thread_instance;
        private volatile bool timerThreadActive;

        private enum eCalType
        {
            CT_ASFOUND,
            CT_LIVE
        };

        private enum eFormLinearizeControl
        {
            FL_chkDirection,
            FL_comboBoxPts,
            FL_lblRdg,
            FL_txtReading,
            FL_btnTakeRdg,
            FL_rbAsFound,
            FL_rbLiveCal
        };

        private class cControlLocation
        {
            public eFormLinearizeControl eCtrl { get; set; }
            public Control ctrl1 { get; set; }
            public int loc_x { get; set; }
            public int loc_y { get; set; }
            public cControlLocation(eFormLinearizeControl type, Control ctl, int x, int y)
            {
                eCtrl = type;
                ctrl1 = ctl;
                loc_x = x;
                loc_y = y;
            }
        }

        #region Main Functions

        public FormLinearize(ref cLog this_log, ref cCommon this_common, ref cThreadSafeInvoker this_tsi, ref cTransducer this_dut)
        {
            //pass in the common class and create a reference to it
            common = this_common;
            tsi = this_tsi;
            dut = this_dut;

            //pass in the log class and create a reference to it
            log = this_log;

            InitializeComponent();

            //set the log's display to this form
            log.txtBox = this.txtLog;

            //tell the logger that we are in this form
            log.ActiveForm = eActiveForm.AF_LINEARIZE;

            //By default, initialize to As Found calibration
            activeCalType = eCalType.CT_ASFOUND;

            // as the dropdowns load, catch the events so we can reload the form
            bLoading = true;

            // default the number of points
            for (int i = Constants.MIN_LINEARITY_CORRECTION_POINTS; i <= Constants.MAX_LINEARITY_CORRECTION_POINTS; i++)
            {
                this.comboBoxPts.Items.Add(i);
            }
            this.comboBoxPts.Text = dut.GetLinearityPts().ToString();
            this.chkDirection.Checked = dut.GetLinearityAveraged();

            bLoading = false;
        }        

        private void FormLinearize_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            log.Error = false;
            resetLanguageOnForm();
            resetLocationsOnForm();

            // Load in all of the different pressure units
            for (int i = 1; i <= Constants.MAX_UNIT_CODES; i++)
            {
                if (common.GetUnitLabel(i) != "")
                {
                    this.comboUnits.Items.Add(i + ": " + common.GetUnitLabel(i));
                }
            }
            this.comboUnits.Text = dut.GetActiveUnitCode() + ": " + common.GetUnitLabel(dut.GetActiveUnitCode());

            // Find the full scale range
            UpdatePressureRange();

            bLoading = true;
            btnUpdateGrid_Click(null, null);
            bLoading = false;

            this.Cursor = Cursors.Default;
        }

        private void FormLinearize_Shown(object sender, EventArgs e)
        {
            timerThreadActive = false;
            timer_thread_instance = new Thread(timerThread);
            timer_thread_instance.Name = "Valraren_Linearity_Calibration";
        }

        private void FormLinearize_FormClosed(object sender, FormClosedEventArgs e)
        {
            log.ActiveForm = eActiveForm.AF_CAL;
        }

        private void resetLanguageOnForm()
        {
            this.Text                           = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Coefficients);
            this.backToolStripMenuItem.Text     = common.language.FindPhrase(cLanguage.Phrases.Phrases_Back);
            this.lblNumPts.Text                 = common.language.FindPhrase(cLanguage.Phrases.Phrases_Number_of_Points);
            this.chkDirection.Text              = common.language.FindPhrase(cLanguage.Phrases.Phrases_Upscale_and_Downscale);
            this.groupBox.Text                  = common.language.FindPhrase(cLanguage.Phrases.Phrases_Setup);
            this.lblRdg.Text                    = common.language.FindPhrase(cLanguage.Phrases.Phrases_Reading_);
            this.btnTakeRdg.Text                = common.language.FindPhrase(cLanguage.Phrases.Phrases_Take_Reading);
            this.btnUpdateGrid.Text             = common.language.FindPhrase(cLanguage.Phrases.Phrases_Update_Grid);
            this.btnPaste.Text                  = common.language.FindPhrase(cLanguage.Phrases.Phrases_Load_data_from_clipboard);
            this.btnGraph.Text                  = common.language.FindPhrase(cLanguage.Phrases.Phrases_Graph);
            this.btnSendData.Text               = common.language.FindPhrase(cLanguage.Phrases.Phrases_Save_Adjustment);
            this.btnExit.Text                   = common.language.FindPhrase(cLanguage.Phrases.Phrases_Exit);
            this.rbAsFound.Text                 = common.language.FindPhrase(cLanguage.Phrases.Phrases_As_Found);
            this.rbLiveCal.Text                 = common.language.FindPhrase(cLanguage.Phrases.Phrases_Live_Cal_);
        }

        private void resetLocationsOnForm()
        {
            this.default_control_locations.Add(new cControlLocation(eFormLinearizeControl.FL_chkDirection, chkDirection, chkDirection.Location.X, chkDirection.Location.Y));
            this.default_control_locations.Add(new cControlLocation(eFormLinearizeControl.FL_comboBoxPts, comboBoxPts, comboBoxPts.Location.X, comboBoxPts.Location.Y));
            this.default_control_locations.Add(new cControlLocation(eFormLinearizeControl.FL_lblRdg, lblRdg, lblRdg.Location.X, lblRdg.Location.Y));
            this.default_control_locations.Add(new cControlLocation(eFormLinearizeControl.FL_txtReading, txtReading, txtReading.Location.X, txtReading.Location.Y));
            this.default_control_locations.Add(new cControlLocation(eFormLinearizeControl.FL_btnTakeRdg, btnTakeRdg, btnTakeRdg.Location.X, btnTakeRdg.Location.Y));
            this.default_control_locations.Add(new cControlLocation(eFormLinearizeControl.FL_rbAsFound, rbAsFound, rbAsFound.Location.X, rbAsFound.Location.Y));
            this.default_control_locations.Add(new cControlLocation(eFormLinearizeControl.FL_rbLiveCal, rbLiveCal, rbLiveCal.Location.X, rbLiveCal.Location.Y));
            switch (common.language.eLanguageSelection)
            {
                case cLanguage.LanguageSelection.LS_ENGLISH:
                default:
                    for (int i = 0; i < this.default_control_locations.Count; i++)
                    {
                        this.default_control_locations[i].ctrl1.Location = new Point(this.default_control_locations[i].loc_x, this.default_control_locations[i].loc_y);
                    }
                    break;
                case cLanguage.LanguageSelection.LS_GERMAN:
                    for (int i = 0; i < this.default_control_locations.Count; i++)
                    {
                        switch (this.default_control_locations[i].eCtrl)
                        {
                            case eFormLinearizeControl.FL_comboBoxPts:
                                comboBoxPts.Location = new Point(this.default_control_locations[i].loc_x + 50, this.default_control_locations[i].loc_y);
                                break;
                            case eFormLinearizeControl.FL_chkDirection:
                                chkDirection.Location = new Point(this.default_control_locations[i].loc_x + 50, this.default_control_locations[i].loc_y);
                                break;
                            case eFormLinearizeControl.FL_lblRdg:
                                lblRdg.Location = new Point(this.default_control_locations[i].loc_x - 50, this.default_control_locations[i].loc_y);
                                break;
                            case eFormLinearizeControl.FL_txtReading:
                                txtReading.Location = new Point(this.default_control_locations[i].loc_x + 65, this.default_control_locations[i].loc_y);
                                break;
                            case eFormLinearizeControl.FL_btnTakeRdg:
                                btnTakeRdg.Location = new Point(this.default_control_locations[i].loc_x + 65, this.default_control_locations[i].loc_y);
                                break;
                            case eFormLinearizeControl.FL_rbAsFound:
                                rbAsFound.Location = new Point(this.default_control_locations[i].loc_x - 10, this.default_control_locations[i].loc_y);
                                break;
                            case eFormLinearizeControl.FL_rbLiveCal:
                                rbLiveCal.Location = new Point(this.default_control_locations[i].loc_x + 5, this.default_control_locations[i].loc_y);
                                break;
                        }
                    }
                    break;
            }
        }

        /**DATAGRID FUNCTIONS**/
        private string sDgvOldValue = "";
        private void dgvGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (dgvGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
            {
                sDgvOldValue = dgvGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString().Trim();
            }
            else
            {
                sDgvOldValue = "";
            }
            dgvGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.Tomato;
            this.iRowIndex = e.RowIndex;
            this.iColIndex = e.ColumnIndex;
        }

        private void dgvGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            bool bError = false;
            string sErrorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Please_try_again);
            int iCols = 2;
            string sNum = "";
            int iPts = dut.GetLinearityPts();

            if (dut.GetLinearityAveraged())
            {
                iCols = 3;
            }
            this.iRowIndex = e.RowIndex;
            this.iColIndex = e.ColumnIndex;
            if (this.iColIndex >= 1 && this.iColIndex <= iCols && this.iRowIndex >= 0 && this.iRowIndex < iPts)
            {
                if (dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex].Value != null)
                {
                    double dNum = 0;
                    sNum = common.language.ConvertRadixChar(dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex].Value.ToString().Trim(), true);
                    if (Double.TryParse(sNum, out dNum))
                    {
                        stReturnType rReturn = UpdateCellValue(this.iRowIndex, dNum);
                        if (!rReturn.bSuccess)
                        {
                            bError = true;
                            sErrorMsg = rReturn.sError;
                        }
                    }
                    else
                    {
                        bError = true;
                    }
                }
                else
                {
                    if (dut.GetLinearityAveraged())
                    {
                        switch (this.iColIndex)
                        {
                            case 1:
                                dut.SetTruePressure(this.iRowIndex, 0);
                                dut.SetTruePressureValid(this.iRowIndex, false);
                                break;
                            case 2:
                            case 3:
                                dut.SetActualPressure(this.iRowIndex, 0);
                                dut.SetActualPressureValid(this.iRowIndex, false);
                                dgvGrid.Rows[this.iRowIndex].Cells[4].Value = "";
                                break;
                        }
                    }
                    else
                    {
                        switch (this.iColIndex)
                        {
                            case 1:
                                dut.SetTruePressure(this.iRowIndex, 0);
                                dut.SetTruePressureValid(this.iRowIndex, false);
                                break;
                            case 2:
                                dut.SetActualPressure(this.iRowIndex, 0);
                                dut.SetActualPressureValid(this.iRowIndex, false);
                                break;
                        }
                    }
                }
                if (bError)
                {
                    dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex].Value = sDgvOldValue;
                    MessageBox.Show(sErrorMsg,
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex].Style.BackColor = Color.White;
                }
            }
        }

        /** TOP MENU ITEMS **/
        /*Exits the current form and returns to Cal Setup*/
        private void backToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // turn off timer stuf
            try
            {
                if (activeCalType == eCalType.CT_LIVE)
                {
                    SetTimer(false);
                }
            }
            catch
            {

            }
            try
            {
                log.Error = false;
                this.Close();
                this.Dispose();
            }
            catch
            { }
        }

        private void btnPaste_Click(object sender, EventArgs e)
        {
            IDataObject iData = Clipboard.GetDataObject();
            string[] astrCBData;
            bool bInputValid = true;
            string errorMsg = "";
            string errorTitle = "";
            bool bTempDirection = false;

            this.Cursor = Cursors.WaitCursor;

            if (iData != null && iData.GetDataPresent(DataFormats.Text))
            {
                // Read the data and split it per line
                astrCBData = iData.GetData(DataFormats.Text).ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                List<string> lCBData = new List<string>();

                // Check to see if the actual pressure reading exists in the clipboard
                if (astrCBData.Length > 0)
                {
                    for (int i = 0; i < astrCBData.Length; i++)
                    {
                        if (astrCBData[i].Trim().Split('\t').Length >= 2)
                        {
                            if (astrCBData[i].Trim().Split('\t').Length <= 3)
                            {
                                if (astrCBData[i].Trim().Split('\t').Length == 2)
                                {
                                    bTempDirection = false;
                                }
                                else
                                {
                                    bTempDirection = true;
                                }
                                lCBData.Add(astrCBData[i]);
                            }
                        }
                    }
                }

                //Make sure we have between 3 and 11 points and that the values are valid
                if (lCBData.Count >= Constants.MIN_LINEARITY_CORRECTION_POINTS && lCBData.Count <= Constants.MAX_LINEARITY_CORRECTION_POINTS)
                {
                    for (int i = 0; i < lCBData.Count; i++)
                    {
                        double dRefVal = 0;
                        double dUpsVal = 0;
                        double dDowVal = 0;
                        if (bTempDirection)
                        {
                            if (Double.TryParse(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[0].Trim(), true), out dRefVal))
                            {
                                if (Double.TryParse(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[1].Trim(), true), out dUpsVal))
                                {
                                    if (!Double.TryParse(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[2].Trim(), true), out dDowVal))
                                    {
                                        //error!
                                        bInputValid = false;
                                        errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_data_on_the_clipboard);
                                        errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                        break;
                                    }
                                }
                                else
                                {
                                    //error!
                                    bInputValid = false;
                                    errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_data_on_the_clipboard);
                                    errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                    break;
                                }
                            }
                            else
                            {
                                //error!
                                bInputValid = false;
                                errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_data_on_the_clipboard);
                                errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                break;
                            }
                        }
                        else
                        {
                            if (Double.TryParse(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[0].Trim(), true), out dRefVal))
                            {
                                if (!Double.TryParse(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[1].Trim(), true), out dUpsVal))
                                {
                                    //error!
                                    bInputValid = false;
                                    errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_data_on_the_clipboard);
                                    errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                    break;
                                }
                            }
                            else
                            {
                                //error!
                                bInputValid = false;
                                errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_data_on_the_clipboard);
                                errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    bInputValid = false;
                    errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Number_of_linearity_points_must_be_between__);
                    errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Points);
                }

                //If we have no errors, paste data into grid
                if (bInputValid)
                {
                    dut.SetLinearityPts(lCBData.Count);
                    this.comboBoxPts.Text = dut.GetLinearityPts().ToString();
                    dut.SetLinearityAveraged(bTempDirection);
                    this.chkDirection.Checked = dut.GetLinearityAveraged();
                    stReturnType rReturn = UpdateGrid(dut.GetLinearityPts(), dut.GetLinearityAveraged());
                    if (rReturn.bSuccess)
                    {
                        for (int i = 0; i < lCBData.Count; i++)
                        {
                            if (bTempDirection)
                            {
                                double temp_ref = Convert.ToDouble(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[0].Trim(), true));
                                double temp_ups = Convert.ToDouble(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[1].Trim(), true));
                                double temp_dow = Convert.ToDouble(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[2].Trim(), true));
                                double temp_avg = (temp_ups + temp_dow) / 2.0;
                                if (i == 0)
                                {
                                    // check the 5% pt
                                    if (temp_ref >= (dut.GetPSpan(false) * 0.0500001) + dut.GetPMin(false))
                                    {
                                        bInputValid = false;
                                        errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Minimum_point_must_be__).Split('X')[0] + common.language.ConvertRadixChar((common.ConvertUnits(((dut.GetPMax(true) - dut.GetPMin(true)) * 0.05) + dut.GetPMin(true), dut.GetNativeUnitCode(), dut.GetActiveUnitCode())).ToString(), false) + " " + common.GetUnitLabel(dut.GetActiveUnitCode()) + common.language.FindPhrase(cLanguage.Phrases.Phrases_Minimum_point_must_be__).Split('X')[1];
                                        errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                        break;
                                    }
                                }
                                else if (i == dut.GetLinearityPts() - 1)
                                {
                                    // check the 95% pt
                                    if (temp_ref <= (dut.GetPSpan(false) * 0.9499999) + dut.GetPMin(false))
                                    {
                                        bInputValid = false;
                                        errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Maximum_point_must_be__).Split('X')[0] + common.language.ConvertRadixChar((common.ConvertUnits(((dut.GetPMax(true) - dut.GetPMin(true)) * 0.95) + dut.GetPMin(true), dut.GetNativeUnitCode(), dut.GetActiveUnitCode())).ToString(), false) + " " + common.GetUnitLabel(dut.GetActiveUnitCode()) + common.language.FindPhrase(cLanguage.Phrases.Phrases_Maximum_point_must_be__).Split('X')[1];
                                        errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                        break;
                                    }
                                }
                                if (Math.Abs(temp_ref - temp_avg) > dut.GetPSpan(false) * (common.GetLinearityMaxCorrection(common.ConvertUnits(dut.GetPSpan(true), dut.GetNativeUnitCode(), 14)) + Constants.dOver))
                                {
                                    bInputValid = false;
                                    errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_reference_pressure_and_actual_pressure_not_differ__);
                                    errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                    break;
                                }
                                else
                                {
                                    dut.SetTruePressure(i, common.ConvertUnits(temp_ref, dut.GetActiveUnitCode(), dut.GetNativeUnitCode()));
                                    dut.SetTruePressureValid(i, true);
                                    dut.SetActualPressure(i, common.ConvertUnits(temp_avg, dut.GetActiveUnitCode(), dut.GetNativeUnitCode()));
                                    dut.SetActualPressureValid(i, true);

                                    this.dgvGrid.Rows[i].Cells[1].Value = common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[0].Trim(), false);
                                    dgvGrid.Rows[i].Cells[2].Value = common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[1].Trim(), false);
                                    dgvGrid.Rows[i].Cells[3].Value = common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[2].Trim(), false);
                                    dgvGrid.Rows[i].Cells[4].Value = common.language.ConvertRadixChar(temp_avg.ToString(), false);
                                }
                            }
                            else
                            {
                                double temp_ref = Convert.ToDouble(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[0].Trim(), true));
                                double temp_avg = Convert.ToDouble(common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[1].Trim(), true));
                                if (i == 0)
                                {
                                    // check the 5% pt
                                    if (temp_ref >= (dut.GetPSpan(false) * 0.0500001) + dut.GetPMin(false))
                                    {
                                        bInputValid = false;
                                        errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Minimum_point_must_be__).Split('X')[0] + common.language.ConvertRadixChar((common.ConvertUnits(((dut.GetPMax(true) - dut.GetPMin(true)) * 0.05) + dut.GetPMin(true), dut.GetNativeUnitCode(), dut.GetActiveUnitCode())).ToString(), false) + " " + common.GetUnitLabel(dut.GetActiveUnitCode()) + common.language.FindPhrase(cLanguage.Phrases.Phrases_Minimum_point_must_be__).Split('X')[1];
                                        errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                        break;
                                    }
                                }
                                else if (i == dut.GetLinearityPts() - 1)
                                {
                                    // check the 95% pt
                                    if (temp_ref <= (dut.GetPSpan(false) * 0.9499999) + dut.GetPMin(false))
                                    {
                                        bInputValid = false;
                                        errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Maximum_point_must_be__).Split('X')[0] + common.language.ConvertRadixChar((common.ConvertUnits(((dut.GetPMax(true) - dut.GetPMin(true)) * 0.95) + dut.GetPMin(true), dut.GetNativeUnitCode(), dut.GetActiveUnitCode())).ToString(), false) + " " + common.GetUnitLabel(dut.GetActiveUnitCode()) + common.language.FindPhrase(cLanguage.Phrases.Phrases_Maximum_point_must_be__).Split('X')[1];
                                        errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                        break;
                                    }
                                }
                                if (Math.Abs(temp_ref - temp_avg) > dut.GetPSpan(false) * (common.GetLinearityMaxCorrection(common.ConvertUnits(dut.GetPSpan(true), dut.GetNativeUnitCode(), 14)) + Constants.dOver))
                                {
                                    bInputValid = false;
                                    errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_reference_pressure_and_actual_pressure_not_differ__);
                                    errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
                                    break;
                                }
                                else
                                {
                                    dut.SetTruePressure(i, common.ConvertUnits(temp_ref, dut.GetActiveUnitCode(), dut.GetNativeUnitCode()));
                                    dut.SetTruePressureValid(i, true);
                                    dut.SetActualPressure(i, common.ConvertUnits(temp_avg, dut.GetActiveUnitCode(), dut.GetNativeUnitCode()));
                                    dut.SetActualPressureValid(i, true);

                                    this.dgvGrid.Rows[i].Cells[1].Value = common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[0].Trim(), false);
                                    dgvGrid.Rows[i].Cells[2].Value = common.language.ConvertRadixChar(lCBData[i].Trim().Split('\t')[1].Trim(), false);
                                }
                            }
                        }
                    }
                    else
                    {
                        bInputValid = false;
                        errorMsg = rReturn.sError;
                        errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Update_Grid);
                    }
                }
            }
            else
            {
                bInputValid = false;
                errorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Could_not_retrieve_data_off_the_clipboard);
                errorTitle = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input);
            }
            this.Cursor = Cursors.Default;
            if (!bInputValid)
            {
                MessageBox.Show(errorMsg, errorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnSendData_Click(object sender, EventArgs e)
        {

            this.Cursor = Cursors.WaitCursor;
            stReturnType rReturn = new stReturnType();
            if ((dut.NewXdu)&&(dut.GetVersion() < 1.14))
            {
                TranslateDataToPsi();
            }
            rReturn = dut.CalculateLinearityAdjustment();
            if ((dut.NewXdu)&&(dut.GetVersion() < 1.14))
            {
                //back to the transducer's unit, so that another click or the graph reads the points as before
                for (int i = 0; i < dut.GetLinearityPts(); i++)
                {
                    dut.SetActualPressure(i, common.ConvertUnits(dut.GetActualPressure(i, true), 1, dut.GetNativeUnitCode()));
                    dut.SetTruePressure(i, common.ConvertUnits(dut.GetTruePressure(i, true), 1, dut.GetNativeUnitCode()));
                }
            }
            if (rReturn.bSuccess)
            {
                if (LoadLinearityCorrection())
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Completed_loading_linearity_correction),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Success),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error_loading_linearity_correction__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            else
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(rReturn.sError,
                    common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Calculate_Adjustment),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private void TranslateDataToPsi()
        {
            for (int i = 0; i < dut.GetLinearityPts(); i++)
            {
                dut.SetActualPressure(i, common.ConvertUnits(dut.GetActualPressure(i, false), dut.GetActiveUnitCode(), 1));
                dut.SetTruePressure(i, common.ConvertUnits(dut.GetTruePressure(i, false), dut.GetActiveUnitCode(), 1));
            }
        }

        private bool LoadLinearityCorrection()
        {
            bool bLLC = true;
            string strCommand = "";
            string strResult = "";
            int iOC = 0;
            if (dut.NewXdu)
            {
                //load zero correction; a rejected or unanswered command fails the loading
                strCommand = dut.CmdHeader + "CAL_ZERO " + dut.GetZero(true);
                strResult = dut.Talk(strCommand, true).Trim();
                bLLC = bLLC && strResult != "" && !strResult.Contains("Unknown Command");

                //load span correction
                strCommand = dut.CmdHeader + "CAL_SPAN " + dut.GetSpan();
                strResult = dut.Talk(strCommand, true).Trim();
                bLLC = bLLC && strResult != "" && !strResult.Contains("Unknown Command");

                //load linearity coefficients
                for (int i = 0; i < Constants.MAX_LINEARITY_COEFFICIENTS; i++)
                {
                    if ((i <= 10) || (i >= 21))
                    {
                        if (dut.NewXdu)
                        {
                            strCommand = dut.CmdHeader + "CAL_LIN_COEFF " + i.ToString() + " " + common.ConvertUnits(dut.GetLCC(i),dut.GetActiveUnitCode(),1).ToString("G7");
                            string strResult1 = dut.Talk(strCommand, true, true).Trim();
                        }
                    }
                    else
                    {
                        strCommand = dut.CmdHeader + "CAL_LIN_COEFF " + i.ToString() + " " + dut.GetLCC(i).ToString("G7");
                        string strResult1 = dut.Talk(strCommand, true, true).Trim();
                    }
                }

                //load linearity coefficients order
                strCommand = dut.CmdHeader + "CAL_LIN_SEGS " + 9.ToString();
                dut.Talk(strCommand, true, true);

                //enter linearity correctio mode
                strCommand = dut.CmdHeader + "men_linf 2";
                string strResult2 = dut.Talk(strCommand, true).Trim();
                bLLC = bLLC && strResult2 != "" && !strResult2.Contains("Unknown Command");

                //save correction
                strCommand = dut.CmdHeader + "SAVE";
                dut.Talk(strCommand, true, true);
            }
            else
            {
                //load zero correction
                strCommand = "#" + dut.GetAddress() + "ZC " + dut.GetZero(true);
                strResult = dut.Talk(strCommand, true, true).Trim();

                //load span correction
                strCommand = "#" + dut.GetAddress() + "SC " + dut.GetSpan();
                strResult = dut.Talk(strCommand, true, true).Trim();

                //load linearity coefficients
                for (int i = 0; i < Constants.MAX_LINEARITY_COEFFICIENTS; i++)
                {
                    strCommand = "#" + dut.GetAddress() + "LCC " + i.ToString() + " " + dut.GetLCC(i).ToString("G7");
                    strResult = dut.Talk(strCommand, true, true).Trim();
                }

                //load linearity coefficients order
                strCommand = "#" + dut.GetAddress() + "LMXC " + 9.ToString();
                strResult = dut.Talk(strCommand, true, true);

                //enter linearity correctio mode
                strCommand = "#" + dut.GetAddress() + "OC?";
                strResult = dut.Talk(strCommand, true).Trim();
                string[] astrCommand = strResult.Split(' ');
                if (Int32.TryParse(astrCommand[strResult.Split(' ').Length - 1].Trim(), out iOC))
                {
                    if (CheckOC(32, iOC) == false)
                    {
                        iOC = iOC + 32;
                        strCommand = "#" + dut.GetAddress() + "OC " + iOC.ToString();
                        strResult = dut.Talk(strCommand, true, true);
                    }
                }
                else
                {
                    bLLC = false;
                }

                //save correction
                strCommand = "#" + dut.GetAddress() + "SAVE";
                strResult = dut.Talk(strCommand, true, true);
            }
            return bLLC;
        }

        private bool CheckOC(int iDesiredBit, int iOC)
        {
            // This function returns true if all bits of iDesiredBit are set in OC
            List<int> lActualOC = new List<int>();
            List<int> lDesiredOC = new List<int>();
            bool bOC = true;
            int j;
            int temp = iOC;

            do
            {
                int a = temp % 2;
                temp = Convert.ToInt32(Math.Floor(Convert.ToDouble(temp) / 2));
                lActualOC.Add(a);
            } while (temp > 0);

            temp = iDesiredBit;
            do
            {
                int a = temp % 2;
                temp = Convert.ToInt32(Math.Floor(Convert.ToDouble(temp) / 2));
                lDesiredOC.Add(a);
            } while (temp > 0);

            if (lActualOC.Count >= lDesiredOC.Count)
            {
                for (j = 0; j < lDesiredOC.Count; j++)
                {
                    if ((lDesiredOC[j] > 0)&&(lActualOC[j] == 0))
                    {
                        bOC = false;
                        break;
                    }
                }
            }
            else
            {
                bOC = false;
            }
            return bOC;
        }

        private void btnGraph_Click(object sender, EventArgs e)
        {
            FormGraph FrmGraph = new FormGraph(ref this.common);
            FrmGraph.Show();

            FrmGraph.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Correction) + " " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Graph);

            System.Windows.Forms.DataVisualization.Charting.Series Accuracy_Min = FrmGraph.chart.Series.Add(common.language.FindPhrase(cLanguage.Phrases.Phrases_Accuracy_) + " (min)");
            System.Windows.Forms.DataVisualization.Charting.Series Accuracy_Max = FrmGraph.chart.Series.Add(common.language.FindPhrase(cLanguage.Phrases.Phrases_Accuracy_) + " (max)");
            System.Windows.Forms.DataVisualization.Charting.Series Error_Series = new System.Windows.Forms.DataVisualization.Charting.Series();
            if (dut.sAccuracy.Trim().Contains("FS"))
            {
                Error_Series = FrmGraph.chart.Series.Add("%FS " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Error));
            }
            else
            {
                Error_Series = FrmGraph.chart.Series.Add(common.GetUnitLabel(dut.GetNativeUnitCode()) + " " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Error));
            }


            string sPType = "";
            switch (dut.GetPType())
            {
                case cTransducer.ePressureType.PT_ABSOLUTE:
                    sPType = "A";
                    break;
                case cTransducer.ePressureType.PT_GAUGE:
                    switch (common.language.eLanguageSelection)
                    {
                        case cLanguage.LanguageSelection.LS_ENGLISH:
                            sPType = "G";
                            break;
                        case cLanguage.LanguageSelection.LS_GERMAN:
                        default:
                            break;
                    }
                    break;
                case cTransducer.ePressureType.PT_UNKNOWN:
                    break;
            }

            FrmGraph.chart.Titles.Add(dut.GetSerialNumber() + ": " + dut.GetPMin(false).ToString("0.00") + "..." + dut.GetPMax(false).ToString("0.00") + " " + common.GetUnitLabel(dut.GetNativeUnitCode()) + " " + sPType + ", " + dut.sAccuracy.Trim());
            FrmGraph.chart.Titles[0].Font = new Font(new FontFamily("Arial"), 12, FontStyle.Regular);

            Accuracy_Min.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.None;
            Accuracy_Max.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.None;
            Accuracy_Min.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            Accuracy_Max.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            Accuracy_Min.Color = Color.Red;
            Accuracy_Max.Color = Color.Red;

            Error_Series.MarkerStyle = System.Windows.Forms.DataVisualization.Charting.MarkerStyle.Cross;
            Error_Series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            Error_Series.Color = Color.Blue;

            FrmGraph.chart.ChartAreas[0].AxisX.Title = common.language.FindPhrase(cLanguage.Phrases.Phrases_Pressure) + " (" + common.GetUnitLabel(dut.GetNativeUnitCode()) + ")";
            if (dut.sAccuracy.Trim().Contains("FS"))
            {
                FrmGraph.chart.ChartAreas[0].AxisY.Title = "%FS " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Error);
            }
            else
            {
                FrmGraph.chart.ChartAreas[0].AxisY.Title = common.GetUnitLabel(dut.GetNativeUnitCode()) + " " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Error);
            }
            FrmGraph.chart.ChartAreas[0].AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            FrmGraph.chart.ChartAreas[0].AxisX.LabelStyle.Format = "0.00";
            FrmGraph.chart.ChartAreas[0].AxisY.LabelStyle.Format = "0.00000";

            double dAccuracy = 0.01;
            double dSwitch = 0;
            bool bFS = false;
            if (dut.sAccuracy.Trim().Split('%').Length > 1)
            {
                if (Double.TryParse(dut.sAccuracy.Trim().Split('%')[0].Trim(), out dAccuracy))
                {
                    if (dut.sAccuracy.Trim().Split('%')[1].Trim().ToUpper().Contains("IS-"))
                    {
                        if (Double.TryParse(dut.sAccuracy.Trim().Split('%')[1].Trim().ToUpper().Replace("IS-", ""), out dSwitch))
                        {
                            if (Math.Floor(dSwitch) == 33)
                            {
                                dSwitch = 33.33333333333333;
                            }
                        }
                    }
                    else if (dut.sAccuracy.Trim().Split('%')[1].Trim().ToUpper().Contains("R"))
                    {
                        bFS = true;
                    }
                }
            }
            double dMinY;
            double dMaxY;
            if (bFS)
            {
                Accuracy_Min.Points.AddXY(dut.GetPMin(false), -1 * (dut.GetPMin(false) * (dAccuracy / 100.0)));
                Accuracy_Min.Points.AddXY(dut.GetPMax(false), -1 * (dut.GetPMax(false) * (dAccuracy / 100.0)));
                Accuracy_Max.Points.AddXY(dut.GetPMin(false), dut.GetPMin(false) * (dAccuracy / 100.0));
                Accuracy_Max.Points.AddXY(dut.GetPMax(false), dut.GetPMax(false) * (dAccuracy / 100.0));
                dMinY = -1 * (dut.GetPMax(false) * (dAccuracy / 100.0));
                dMaxY = dut.GetPMax(false) * (dAccuracy / 100.0);

                for(int i = 0; i < dut.GetLinearityPts(); i++)
                {
                    if (dut.GetTruePressureValid(i) && dut.GetActualPressureValid(i))
                    {
                        double dError = dut.GetActualPressure(i, false) - dut.GetTruePressure(i, false);
                        if (dError < dMinY)
                        {
                            dMinY = dError;
                        }
                        if (dError > dMaxY)
                        {
                            dMaxY = dError;
                        }
                        Error_Series.Points.AddXY(dut.GetTruePressure(i, false), dError);
                    }
                }
            }
            else if (dSwitch > 0)
            {
                Accuracy_Min.Points.AddXY(dut.GetPMin(false), -1 * ((dAccuracy * (dSwitch / 100.0) * (dut.GetPMax(false) - dut.GetPMin(false))) / 100.0));
                Accuracy_Min.Points.AddXY((dSwitch / 100.0) * (dut.GetPMax(false) - dut.GetPMin(false)), -1 * ((dAccuracy * (dSwitch / 100.0) * (dut.GetPMax(false) - dut.GetPMin(false))) / 100.0));
                Accuracy_Min.Points.AddXY(dut.GetPMax(false), -1 * (dAccuracy / 100.0) * dut.GetPMax(false));
                Accuracy_Max.Points.AddXY(dut.GetPMin(false), (dAccuracy * (dSwitch / 100.0) * (dut.GetPMax(false) - dut.GetPMin(false)) / 100.0));
                Accuracy_Max.Points.AddXY((dSwitch / 100.0) * (dut.GetPMax(false) - dut.GetPMin(false)), (dAccuracy * (dSwitch / 100.0) * (dut.GetPMax(false) - dut.GetPMin(false)) / 100.0));
                Accuracy_Max.Points.AddXY(dut.GetPMax(false), (dAccuracy / 100.0) * dut.GetPMax(false));
                dMinY = -1 * (dAccuracy / 100.0) * dut.GetPMax(false);
                dMaxY = (dAccuracy / 100.0) * dut.GetPMax(false);

                for (int i = 0; i < dut.GetLinearityPts(); i++)
                {
                    if (dut.GetTruePressureValid(i) && dut.GetActualPressureValid(i))
                    {
                        double dError = 0.0;
                        if ((dut.GetTruePressure(i, false) / (dut.GetPMax(false) - dut.GetPMin(false)) * 100.0) <= dSwitch)
                        {
                            dError = dut.GetActualPressure(i, false) - dut.GetTruePressure(i, false);
                        }
                        else
                        {
                            dError = ((dut.GetActualPressure(i, false) - dut.GetTruePressure(i, false)));
                        }
                        if (dError < dMinY)
                        {
                            dMinY = dError;
                        }
                        if (dError > dMaxY)
                        {
                            dMaxY = dError;
                        }
                        Error_Series.Points.AddXY(dut.GetTruePressure(i, false), dError);
                    }
                }
            }
            else
            {
                Accuracy_Min.Points.AddXY(dut.GetPMin(false), -1 * (dAccuracy));
                Accuracy_Min.Points.AddXY(dut.GetPMax(false), -1 * (dAccuracy));
                Accuracy_Max.Points.AddXY(dut.GetPMin(false), (dAccuracy));
                Accuracy_Max.Points.AddXY(dut.GetPMax(false), (dAccuracy));
                dMinY = -1 * (dAccuracy);
                dMaxY = (dAccuracy);

                for (int i = 0; i < dut.GetLinearityPts(); i++)
                {
                    if (dut.GetTruePressureValid(i) && dut.GetActualPressureValid(i))
                    {
                        double dError = ((dut.GetActualPressure(i, false) - dut.GetTruePressure(i, false)) * 100.0) / (dut.GetPMax(false) - dut.GetPMin(false));
                        if (dError < dMinY)
                        {
                            dMinY = dError;
                        }
                        if (dError > dMaxY)
                        {
                            dMaxY = dError;
                        }

                        Error_Series.Points.AddXY(dut.GetTruePressure(i, false), dError);
                    }
                }
            }

            FrmGraph.chart.ChartAreas[0].AxisX.Minimum = dut.GetPMin(false);
            FrmGraph.chart.ChartAreas[0].AxisX.Maximum = dut.GetPMax(false);
            FrmGraph.chart.ChartAreas[0].AxisY.Minimum = dMinY;
            FrmGraph.chart.ChartAreas[0].AxisY.Maximum = dMaxY;
        }


        private void btnUpdateGrid_Click(object sender, EventArgs e)
        {
            DialogResult dlgResult = DialogResult.Yes;
            if (this.bLoading == false)
            {
                dlgResult = MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Warning_All_Entered_Data_Will_Be_Lost__),
                    common.language.FindPhrase(cLanguage.Phrases.Phrases_Continue_Anyway),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning);
            }
            if (dlgResult == DialogResult.Yes)
            {
                this.Cursor = Cursors.WaitCursor;
                int iNum;
                bool bSuccessCheck = true;
                if (Int32.TryParse(this.comboBoxPts.Text.Trim(), out iNum))
                {
                    if (iNum >= Constants.MIN_LINEARITY_CORRECTION_POINTS && iNum <= Constants.MAX_LINEARITY_CORRECTION_POINTS)
                    {
                        dut.SetLinearityPts(iNum);
                    }
                    else
                    {
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Number_of_linearity_points_must_be_between__),
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Points),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        bSuccessCheck = false;
                    }
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Points),
                        "",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    bSuccessCheck = false;
                }
                if (bSuccessCheck)
                {
                    dut.SetLinearityAveraged(chkDirection.Checked);
                    stReturnType rReturn = UpdateGrid(dut.GetLinearityPts(), dut.GetLinearityAveraged());
                    if (!rReturn.bSuccess)
                    {
                        this.Cursor = Cursors.Default;
                        MessageBox.Show(rReturn.sError,
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Update_Grid),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
                this.Cursor = Cursors.Default;
            }
        }

        private stReturnType UpdateGrid(int iNumberPts, bool bDirection, bool bSetPressures = true)
        {
            stReturnType rReturn = new stReturnType();
            rReturn.bSuccess = true;
            rReturn.sError = "";

            try
            {
                dgvGrid.Columns.Clear();
                dgvGrid.Rows.Clear();

                DataGridViewColumn dgvcTemp;

                if (bDirection)
                {
                    dgvGrid.ColumnCount = 5;

                    dgvcTemp = this.dgvGrid.Columns[2];
                    dgvcTemp.HeaderText = common.language.FindPhrase(cLanguage.Phrases.Phrases_Upscale);
                    dgvcTemp.ReadOnly = false;
                    dgvcTemp.SortMode = DataGridViewColumnSortMode.NotSortable;

                    dgvcTemp = this.dgvGrid.Columns[3];
                    dgvcTemp.HeaderText = common.language.FindPhrase(cLanguage.Phrases.Phrases_Downscale);
                    dgvcTemp.ReadOnly = false;
                    dgvcTemp.SortMode = DataGridViewColumnSortMode.NotSortable;

                    dgvcTemp = this.dgvGrid.Columns[4];
                    dgvcTemp.HeaderText = common.language.FindPhrase(cLanguage.Phrases.Phrases_Average);
                    dgvcTemp.ReadOnly = true;
                    dgvcTemp.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                else
                {
                    dgvGrid.ColumnCount = 3;

                    dgvcTemp = this.dgvGrid.Columns[2];
                    dgvcTemp.HeaderText = common.language.FindPhrase(cLanguage.Phrases.Phrases_Actual);
                    dgvcTemp.ReadOnly = false;
                    dgvcTemp.SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                dgvcTemp = this.dgvGrid.Columns[0];
                dgvcTemp.HeaderText = "#";
                dgvcTemp.ReadOnly = true;
                dgvcTemp.SortMode = DataGridViewColumnSortMode.NotSortable;

                dgvcTemp = this.dgvGrid.Columns[1];
                dgvcTemp.HeaderText = common.language.FindPhrase(cLanguage.Phrases.Phrases_Reference);
                dgvcTemp.ReadOnly = false;
                dgvcTemp.SortMode = DataGridViewColumnSortMode.NotSortable;

                dgvGrid.RowCount = iNumberPts;

                dgvGrid.Columns[0].Width = 30;

                for (int i = 0; i < iNumberPts; i++)
                {
                    dgvGrid.Rows[i].Cells[0].Value = i.ToString();
                }

                if (bSetPressures)
                {
                    for (int i = 0; i < iNumberPts; i++)
                    {
                        double dPressure = (Convert.ToDouble(i) / Convert.ToDouble(iNumberPts - 1)) * (dut.GetPMax(true) - dut.GetPMin(true)) + dut.GetPMin(true);
                        dut.SetTruePressure(i, dPressure);
                        dut.SetTruePressureValid(i, true);
                        dut.SetActualPressure(i, 0);
                        dut.SetActualPressureValid(i, false);
                        dgvGrid.Rows[i].Cells[1].Value = common.language.ConvertRadixChar(dut.GetTruePressure(i, false).ToString("G7"), false);
                    }
                }
            }
            catch (Exception ex)
            {
                rReturn.bSuccess = false;
                rReturn.sError = ex.Message.Trim();
            }
            return rReturn;
        }

        private void comboUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iTemp;
            if (Int32.TryParse(this.comboUnits.Text.Trim().Split(':')[0], out iTemp))
            {
                dut.SetActiveUnitCode(iTemp);
                UpdatePressureRange();
            }
        }

        private bool UpdatePressureRange()
        {
            bool bSuccess = true;

            //update the pressue range box
            try
            {
                //update the pressure range box
                double dRangeMin = common.ConvertUnits(dut.GetPMin(true), dut.GetNativeUnitCode(), dut.GetActiveUnitCode());
                double dRangeMax = common.ConvertUnits(dut.GetPMax(true), dut.GetNativeUnitCode(), dut.GetActiveUnitCode());
                if (dut.GetNativeUnitCode() != dut.GetActiveUnitCode())
                {
                    dRangeMin = cCommon.SetSigFigs(dRangeMin, 8);
                    dRangeMax = cCommon.SetSigFigs(dRangeMax, 8); 
                }
                if (dut.NewXdu && !Properties.Settings.Default.NumFormat)
                {
                    string sTemp;
                    sTemp = common.language.ConvertRadixChar(dRangeMin.ToString("F" + dut.resolution), false);
                    this.txtMin.Text = sTemp;
                    sTemp = common.language.ConvertRadixChar(dRangeMax.ToString("F" + dut.resolution), false);
                    this.txtMax.Text = sTemp;
                }
                else
                {
                    this.txtMin.Text = common.language.ConvertRadixChar(dRangeMin.ToString(), false);
                    this.txtMax.Text = common.language.ConvertRadixChar(dRangeMax.ToString(), false);
                }
            }
            catch
            {
                bSuccess = false;
            }
            return bSuccess;
        }

        private void comboBoxPts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.bLoading == false)
            {
                int iNum;
                if (Int32.TryParse(this.comboBoxPts.Text.Trim(), out iNum))
                {
                    if (iNum < Constants.MIN_LINEARITY_CORRECTION_POINTS || iNum > Constants.MAX_LINEARITY_CORRECTION_POINTS)
                    {
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Number_of_linearity_points_must_be_between__),
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Points),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_Points),
                        "",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
        }

        #endregion

        #region Live Calibration
        private void rbAsFound_CheckedChanged(object sender, EventArgs e)
        {
            if (rbAsFound.Checked)
                ToggleCalType(eCalType.CT_ASFOUND);
        }

        private void rbLiveCal_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLiveCal.Checked)
                ToggleCalType(eCalType.CT_LIVE);
        }

        private void ToggleCalType(eCalType calType)
        {
            //Update the active calibration type
            activeCalType = calType;

            //Run some type-specific initialization
            switch (calType)
            {
                case eCalType.CT_ASFOUND:
                    //Turn off the timer
                    SetTimer(false);

                    //To perform the as-found calibration, it is necessary to set some grid properties                    
                    comboBoxPts.Enabled = true;
                    chkDirection.Enabled = true;
                    comboUnits.Enabled = true;
                    btnUpdateGrid.Enabled = true;
                    lblRdg.Visible = false;
                    txtReading.Visible = false;
                    btnTakeRdg.Visible = false;

                    //Temporary fix
                    this.Cursor = Cursors.Default;
                    break;

                case eCalType.CT_LIVE:
                    //Disable settings on this form that could affect the grid
                    comboBoxPts.Enabled = false;
                    chkDirection.Enabled = false;
                    comboUnits.Enabled = false;
                    btnUpdateGrid.Enabled = false;

                    lblRdg.Visible = true;
                    txtReading.Visible = true;
                    btnTakeRdg.Visible = true;

                    //Try to turn on the timer
                    SetTimer(true);
                    break;
            }
        }

        private void SetTimer(bool bEnable)
        {
            if (bEnable)
            {
                this.Cursor = Cursors.Default;
                timerThreadActive = true;

                //Re-create thread if it is not alive
                try
                {
                    if (timer_thread_instance.IsAlive == false)
                    {
                        timer_thread_instance = new Thread(timerThread);
                        //Start thread
                        timer_thread_instance.Start();
                    }
                }
                catch (Exception ex)
                {
                    //Show error
                    MessageBox.Show(ex.Message.Trim(),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": timer",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            else
            {
                //Stop the timer
                timerThreadActive = false;

                this.Cursor = Cursors.WaitCursor;

                //Set the text
                txtReading.BackColor = Color.LightGray;
                this.Refresh();
            }
        }

        //Functions for the multi-threaded timer
        private void timerThread()
        {
            string strPressure, strCommand = "", strResult = "";

            if (log.Error)
            {
                tsi.InvokeSetTextBoxTextColor(ref txtReading, Color.LightGray);
            }
            else
            {
                try
                {
                    while (timerThreadActive)
                    {
                        //Get reading from Transducer
                        if (dut.NewXdu)
                        {
                            strCommand = dut.CmdHeader + "PRESS?";
                        }
                        else
                        {
                            strCommand = "#" + dut.GetAddress() + "?";
                        }

                        strResult = dut.Talk(strCommand, true);

                        //Validate & send to the TextBox
                        if (strResult.Trim().Length > 0 && (strResult.Trim().Contains(' ') || dut.NewXdu))
                        {
                            //Parse response from Valraren-----------------------
                            //cut off the first value (just an address character); the newer set's reply has none, and drops only a + sign
                            strReadValueToDisplay = dut.NewXdu ? strResult.Trim().TrimStart('+') : strResult.Trim().Substring(1, strResult.Trim().Length - 1);
                            double dVal;

                            //CONVERT
                            if (dut.GetActiveUnitCode() != dut.GetNativeUnitCode())
                            {
                                //Convert the data from native to active...
                                if (Double.TryParse(strReadValueToDisplay, out dVal))
                                {
                                    strPressure = cCommon.SetSigFigs(common.ConvertUnits(dVal, dut.GetNativeUnitCode(), dut.GetActiveUnitCode()), 8).ToString();
                                    //Check whether the value needs conversion after sigfigs were cut down
                                    strPressure = common.ConvertFromExponentialFormat(strPressure);                                    
                                    badUnitConversionCount = 0;
                                }
                                else
                                {
                                    badUnitConversionCount++;
                                    strPressure = strReadValueToDisplay;
                                    if ((bDisplayUnitCodeConversionError) && (badUnitConversionCount > 3))
                                    {
                                        bDisplayUnitCodeConversionError = false;
                                        MessageBox.Show("Unable to convert value \"" + strReadValueToDisplay.Trim() + "\" from unit " + dut.GetNativeUnitCode() + " to unit " + dut.GetActiveUnitCode(),
                                        "Invalid unit code conversion",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                    }
                                }
                            }
                            else
                            {
                                strPressure = strReadValueToDisplay;
                                badUnitConversionCount = 0;
                            }
                            if (dut.NewXdu && !Properties.Settings.Default.NumFormat)
                            {
                                tsi.InvokeSetTextBoxText(ref txtReading, common.language.ConvertRadixChar(double.Parse(strPressure.Trim()).ToString("F" + dut.resolution), false));
   
                            }
                            else
                            {
                                tsi.InvokeSetTextBoxText(ref txtReading, common.language.ConvertRadixChar(strPressure.Trim(), false));
                            }
                            tsi.InvokeSetTextBoxTextColor(ref txtReading, Color.White);
                        }
                        else
                        {
                            //Clear
                            tsi.InvokeSetTextBoxText(ref txtReading, "");
                            tsi.InvokeSetTextBoxTextColor(ref txtReading, Color.LightGray);
                        }
                    }
                    //Clear
                    tsi.InvokeSetTextBoxText(ref txtReading, "");
                    tsi.InvokeSetTextBoxTextColor(ref txtReading, Color.LightGray);
                }
                catch (System.ObjectDisposedException errmsg)
                {
                    //Show error message
                    MessageBox.Show(errmsg.Message.Trim(),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Reset_Communication),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
                catch (ThreadAbortException)
                {
                    //DO NOTHING; ABORTED NORMALLY
                }
                catch (Exception ex)
                {
                    //ERROR!
                    MessageBox.Show(ex.Message.Trim(),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": Timer",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    tsi.InvokeSetTextBoxText(ref txtReading, "");
                    tsi.InvokeSetTextBoxTextColor(ref txtReading, Color.LightGray);
                }
            }
            Thread.Sleep(0);
        }

        private void btnTakeRdg_Click(object sender, EventArgs e)
        {
            //Disable the timer
            SetTimer(false);

            //Take the value and transfer it
            UpdateCell();

            //Re-enable the timer
            SetTimer(true);
        }
        
        private void dgvGrid_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            //Only the cell becoming selected is the one to fill; a cell being deselected may come after it
            if (!e.Cell.Selected)
                return;
            this.iRowIndex = e.Cell.RowIndex;
            this.iColIndex = e.Cell.ColumnIndex;
            int iCols = 2;
            int iPts = dut.GetLinearityPts();

            if (dut.GetLinearityAveraged())
            {
                iCols = 3;
            }

            //Take Reading button is only enabled when user selects a cell in an actual reading column
            if (this.iColIndex >= 2 && this.iColIndex <= iCols && this.iRowIndex >= 0 && this.iRowIndex < iPts)
            {
                tsi.InvokeSetButtonEnable(ref btnTakeRdg, true);
            }
            else
            {
                tsi.InvokeSetButtonEnable(ref btnTakeRdg, false);
            }
        }

        /// <summary>
        /// This will update the currently selected cell in the calibration grid.
        /// </summary>
        private void UpdateCell()
        {
            bool bError = false;

            //default error message
            string sErrorMsg = common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_pressure_readings);
            int iCols = 2;
            int iPts = dut.GetLinearityPts();

            if (dut.GetLinearityAveraged())
            {
                iCols = 3;
            }

            if (this.iColIndex >= 1 && this.iColIndex <= iCols && this.iRowIndex >= 0 && this.iRowIndex < iPts)
            {
                double dNum = 0;
                string strNum = null;

                if (dut.GetActiveUnitCode() != dut.GetNativeUnitCode())
                {
                    // Valraren will return the value in the native unit code
                    if (Double.TryParse(strReadValueToDisplay.Trim(), out dNum))
                    {
                        // Convert the datagrid from unit code native to unit code active (mostly a precautionary code based on other instanceses of conversion in this class)
                        double dConvertedPressure = common.ConvertUnits(dNum, dut.GetNativeUnitCode(), dut.GetActiveUnitCode());
                        if (dut.GetNativeUnitCode() != dut.GetActiveUnitCode())
                        {
                            dConvertedPressure = cCommon.SetSigFigs(dConvertedPressure, 8);
                        }
                        strNum = dConvertedPressure.ToString();
                    }
                    else
                    {
                        bError = true;
                        strNum = strReadValueToDisplay.Trim();
                    }
                }
                else
                {
                    strNum = strReadValueToDisplay.Trim();
                }

                if (Double.TryParse(strNum, out dNum))
                {
                    // Update the system, verify no errors
                    stReturnType rReturn = UpdateCellValue(this.iRowIndex, dNum);
                    if (rReturn.bSuccess)
                    {
                        dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex].Value = common.language.ConvertRadixChar(strNum, false);
                    }
                    else
                    {
                        bError = true;
                        sErrorMsg = rReturn.sError;
                    }
                }
                else
                {
                    bError = true;
                }
            }
            if (bError)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(sErrorMsg,
                    "",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }

        private stReturnType UpdateCellValue(int iLinearityIndex, double dValue)
        {
            //dValue is in ActiveUnitCode
            stReturnType rReturn = new stReturnType();
            rReturn.bSuccess = true;
            rReturn.sError = "";
            //if the user is change the reference pressure, then we need to make sure their numbers look good
            if (iColIndex == 1)
            {
                if (iLinearityIndex == 0)
                {
                    // check the 5% pt
                    if (dValue >= (dut.GetPSpan(false) * 0.0500001) + dut.GetPMin(false))
                    {
                        rReturn.bSuccess = false;
                        rReturn.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Minimum_point_must_be__).Split('X')[0] + common.language.ConvertRadixChar((common.ConvertUnits(((dut.GetPMax(true) - dut.GetPMin(true)) * 0.05) + dut.GetPMin(true), dut.GetNativeUnitCode(), dut.GetActiveUnitCode())).ToString(), false) + " " + common.GetUnitLabel(dut.GetActiveUnitCode()) + common.language.FindPhrase(cLanguage.Phrases.Phrases_Minimum_point_must_be__).Split('X')[1];
                    }
                }
                else if (iLinearityIndex == dut.GetLinearityPts() - 1)
                {
                    // check the 95% pt
                    if (dValue <= (dut.GetPSpan(false) * 0.9499999) + dut.GetPMin(false))
                    {
                        rReturn.bSuccess = false;
                        rReturn.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Maximum_point_must_be__).Split('X')[0] + common.language.ConvertRadixChar((common.ConvertUnits(((dut.GetPMax(true) - dut.GetPMin(true)) * 0.95) + dut.GetPMin(true), dut.GetNativeUnitCode(), dut.GetActiveUnitCode())).ToString(), false) + " " + common.GetUnitLabel(dut.GetActiveUnitCode()) + common.language.FindPhrase(cLanguage.Phrases.Phrases_Maximum_point_must_be__).Split('X')[1];
                    }
                }
                if (rReturn.bSuccess)
                {
                    dut.SetTruePressure(iLinearityIndex, common.ConvertUnits(dValue, dut.GetActiveUnitCode(), dut.GetNativeUnitCode()));
                    dut.SetTruePressureValid(iLinearityIndex, true);
                }
            }

            // if we are loading the actual sensor reading, let's make sure this reading side by side is within the correct accuracy
            if (dut.GetLinearityAveraged())
            {
                switch (this.iColIndex)
                {
                    case 1:

                        break;
                    case 2:
                        if (dut.GetTruePressureValid(iLinearityIndex))
                        {
                            bool bClearActual = false;
                            if (dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex + 1].Value != null)
                            {
                                double dVal2 = 0;
                                string strNum2 = common.language.ConvertRadixChar(dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex + 1].Value.ToString().Trim(), true);
                                if (Double.TryParse(strNum2, out dVal2))
                                {
                                    if (Math.Abs(dut.GetTruePressure(iLinearityIndex, false) - ((dValue + dVal2) / 2.0)) > dut.GetPSpan(false) * (common.GetLinearityMaxCorrection(common.ConvertUnits(dut.GetPSpan(true), dut.GetNativeUnitCode(), 14)) + Constants.dOver))
                                    {
                                        rReturn.bSuccess = false;
                                        rReturn.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_reference_pressure_and_actual_pressure_not_differ__,common.GetLinearityMaxCorrection(common.ConvertUnits(dut.GetPSpan(true), dut.GetNativeUnitCode(), 14)));
                                    }
                                    else
                                    {
                                        dut.SetActualPressure(iLinearityIndex, common.ConvertUnits(((dValue + dVal2) / 2.0), dut.GetActiveUnitCode(), dut.GetNativeUnitCode()));
                                        dut.SetActualPressureValid(iLinearityIndex, true);
                                        dgvGrid.Rows[this.iRowIndex].Cells[4].Value = common.language.ConvertRadixChar(dut.GetActualPressure(iLinearityIndex, false).ToString(), false);
                                    }                  
                                }
                                else
                                {
                                    bClearActual = true;
                                }
                            }
                            else
                            {
                                bClearActual = true;
                            }
                            if (bClearActual)
                            {
                                dut.SetActualPressure(iLinearityIndex, 0);
                                dut.SetActualPressureValid(iLinearityIndex, false);
                                dgvGrid.Rows[this.iRowIndex].Cells[4].Value = "";
                            }
                        }
                        else
                        {
                            rReturn.bSuccess = false;
                            rReturn.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Please_set_the_reference_pressure_before_the_actual__);
                        }
                        break;
                    case 3:
                        if (dut.GetTruePressureValid(iLinearityIndex))
                        {
                            bool bClearActual = false;
                            if (dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex - 1].Value != null)
                            {
                                double dVal2 = 0;
                                string strNum2 = common.language.ConvertRadixChar(dgvGrid.Rows[this.iRowIndex].Cells[this.iColIndex - 1].Value.ToString().Trim(), true);
                                if (Double.TryParse(strNum2, out dVal2))
                                {
                                    if (Math.Abs(dut.GetTruePressure(iLinearityIndex, false) - ((dValue + dVal2) / 2.0)) > dut.GetPSpan(false) * (common.GetLinearityMaxCorrection(common.ConvertUnits(dut.GetPSpan(true), dut.GetNativeUnitCode(), 14)) + Constants.dOver))
                                    {
                                        rReturn.bSuccess = false;
                                        rReturn.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_reference_pressure_and_actual_pressure_not_differ__);
                                    }
                                    else
                                    {
                                        dut.SetActualPressure(iLinearityIndex,common.ConvertUnits(((dValue + dVal2) / 2.0), dut.GetActiveUnitCode(), dut.GetNativeUnitCode()));
                                        dut.SetActualPressureValid(iLinearityIndex, true);
                                        dgvGrid.Rows[this.iRowIndex].Cells[4].Value = common.language.ConvertRadixChar(dut.GetActualPressure(iLinearityIndex, false).ToString(), false);
                                    }                                    
                                }
                                else
                                {
                                    bClearActual = true;
                                }
                            }
                            else
                            {
                                bClearActual = true;
                            }
                            if (bClearActual)
                            {
                                dut.SetActualPressure(iLinearityIndex, 0);
                                dut.SetActualPressureValid(iLinearityIndex, false);
                                dgvGrid.Rows[this.iRowIndex].Cells[4].Value = "";
                            }
                        }
                        else
                        {
                            rReturn.bSuccess = false;
                            rReturn.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Please_set_the_reference_pressure_before_the_actual__);
                        }
                        break;
                }
            }
            else
            {
                switch (this.iColIndex)
                {
                    case 2:
                        if (dut.GetTruePressureValid(iLinearityIndex))
                        {
                            if (Math.Abs(dut.GetTruePressure(iLinearityIndex, false) - dValue) > dut.GetPSpan(false) * (common.GetLinearityMaxCorrection(common.ConvertUnits(dut.GetPSpan(true), dut.GetNativeUnitCode(), 14)) + Constants.dOver))
                            {
                                rReturn.bSuccess = false;
                                rReturn.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_reference_pressure_and_actual_pressure_not_differ__);
                            }
                            else
                            {
                                dut.SetActualPressure(iLinearityIndex, common.ConvertUnits(dValue, dut.GetActiveUnitCode(), dut.GetNativeUnitCode()));
                                dut.SetActualPressureValid(iLinearityIndex, true);
                            }
                        }
                        else
                        {
                            rReturn.bSuccess = false;
                            rReturn.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Please_set_the_reference_pressure_before_the_actual__);
                        }
                        break;
                    case 1: // we handled this case above
                    default:
                        break;
                }
            }
            return rReturn;
        }
        #endregion

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.backToolStripMenuItem_Click(null, null);
        }

        /* Do Not Edit Below This Line */
        #region Windows Designer Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnSendData;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem backToolStripMenuItem;
        private System.Windows.Forms.Button btnPaste;
        private System.Windows.Forms.DataGridView dgvGrid;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.CheckBox chkDirection;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.Label lblNumPts;
        private System.Windows.Forms.ComboBox comboBoxPts;
        private System.Windows.Forms.Label lblRMax;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboUnits;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.Button btnUpdateGrid;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.Button btnGraph;
        private System.Windows.Forms.Label lblRdg;
        private System.Windows.Forms.GroupBox groupBoxCalType;
        private System.Windows.Forms.RadioButton rbLiveCal;
        private System.Windows.Forms.RadioButton rbAsFound;
        private System.Windows.Forms.TextBox txtReading;
        private System.Windows.Forms.Button btnTakeRdg;
        private System.Windows.Forms.Button btnExit;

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
            this.btnSendData = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.backToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnPaste = new System.Windows.Forms.Button();
            this.dgvGrid = new System.Windows.Forms.DataGridView();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.groupBoxCalType = new System.Windows.Forms.GroupBox();
            this.rbLiveCal = new System.Windows.Forms.RadioButton();
            this.rbAsFound = new System.Windows.Forms.RadioButton();
            this.btnUpdateGrid = new System.Windows.Forms.Button();
            this.lblUnits = new System.Windows.Forms.Label();
            this.comboUnits = new System.Windows.Forms.ComboBox();
            this.chkDirection = new System.Windows.Forms.CheckBox();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.lblNumPts = new System.Windows.Forms.Label();
            this.comboBoxPts = new System.Windows.Forms.ComboBox();
            this.lblRMax = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.btnGraph = new System.Windows.Forms.Button();
            this.lblRdg = new System.Windows.Forms.Label();
            this.txtReading = new System.Windows.Forms.TextBox();
            this.btnTakeRdg = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrid)).BeginInit();
            this.groupBox.SuspendLayout();
            this.groupBoxCalType.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSendData
            // 
            this.btnSendData.Location = new System.Drawing.Point(275, 423);
            this.btnSendData.Name = "btnSendData";
            this.btnSendData.Size = new System.Drawing.Size(109, 36);
            this.btnSendData.TabIndex = 21;
            this.btnSendData.Text = "Save Adjustment";
            this.btnSendData.UseVisualStyleBackColor = true;
            this.btnSendData.Click += new System.EventHandler(this.btnSendData_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(547, 24);
            this.menuStrip1.TabIndex = 24;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // backToolStripMenuItem
            // 
            this.backToolStripMenuItem.Name = "backToolStripMenuItem";
            this.backToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.backToolStripMenuItem.Text = "Back";
            this.backToolStripMenuItem.Click += new System.EventHandler(this.backToolStripMenuItem_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.Location = new System.Drawing.Point(49, 423);
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(109, 36);
            this.btnPaste.TabIndex = 28;
            this.btnPaste.Text = "Paste data from clipboard";
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // dgvGrid
            // 
            this.dgvGrid.AllowUserToAddRows = false;
            this.dgvGrid.AllowUserToDeleteRows = false;
            this.dgvGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGrid.Location = new System.Drawing.Point(12, 114);
            this.dgvGrid.Name = "dgvGrid";
            this.dgvGrid.Size = new System.Drawing.Size(526, 272);
            this.dgvGrid.TabIndex = 9004;
            this.dgvGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvGrid_CellBeginEdit);
            this.dgvGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGrid_CellEndEdit);
            this.dgvGrid.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dgvGrid_CellStateChanged);
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.groupBoxCalType);
            this.groupBox.Controls.Add(this.btnUpdateGrid);
            this.groupBox.Controls.Add(this.lblUnits);
            this.groupBox.Controls.Add(this.comboUnits);
            this.groupBox.Controls.Add(this.chkDirection);
            this.groupBox.Controls.Add(this.txtMin);
            this.groupBox.Controls.Add(this.txtMax);
            this.groupBox.Controls.Add(this.lblNumPts);
            this.groupBox.Controls.Add(this.comboBoxPts);
            this.groupBox.Controls.Add(this.lblRMax);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(12, 27);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(526, 85);
            this.groupBox.TabIndex = 9005;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Setup";
            // 
            // groupBoxCalType
            // 
            this.groupBoxCalType.Controls.Add(this.rbLiveCal);
            this.groupBoxCalType.Controls.Add(this.rbAsFound);
            this.groupBoxCalType.Location = new System.Drawing.Point(322, 41);
            this.groupBoxCalType.Margin = new System.Windows.Forms.Padding(2);
            this.groupBoxCalType.Name = "groupBoxCalType";
            this.groupBoxCalType.Padding = new System.Windows.Forms.Padding(2);
            this.groupBoxCalType.Size = new System.Drawing.Size(199, 40);
            this.groupBoxCalType.TabIndex = 48;
            this.groupBoxCalType.TabStop = false;
            // 
            // rbLiveCal
            // 
            this.rbLiveCal.AutoSize = true;
            this.rbLiveCal.Location = new System.Drawing.Point(88, 15);
            this.rbLiveCal.Margin = new System.Windows.Forms.Padding(2);
            this.rbLiveCal.Name = "rbLiveCal";
            this.rbLiveCal.Size = new System.Drawing.Size(97, 17);
            this.rbLiveCal.TabIndex = 1;
            this.rbLiveCal.TabStop = true;
            this.rbLiveCal.Text = "Live Calibration";
            this.rbLiveCal.UseVisualStyleBackColor = true;
            this.rbLiveCal.CheckedChanged += new System.EventHandler(this.rbLiveCal_CheckedChanged);
            // 
            // rbAsFound
            // 
            this.rbAsFound.AutoSize = true;
            this.rbAsFound.Checked = true;
            this.rbAsFound.Location = new System.Drawing.Point(15, 15);
            this.rbAsFound.Margin = new System.Windows.Forms.Padding(2);
            this.rbAsFound.Name = "rbAsFound";
            this.rbAsFound.Size = new System.Drawing.Size(70, 17);
            this.rbAsFound.TabIndex = 0;
            this.rbAsFound.TabStop = true;
            this.rbAsFound.Text = "As Found";
            this.rbAsFound.UseVisualStyleBackColor = true;
            this.rbAsFound.CheckedChanged += new System.EventHandler(this.rbAsFound_CheckedChanged);
            // 
            // btnUpdateGrid
            // 
            this.btnUpdateGrid.Location = new System.Drawing.Point(385, 13);
            this.btnUpdateGrid.Name = "btnUpdateGrid";
            this.btnUpdateGrid.Size = new System.Drawing.Size(88, 28);
            this.btnUpdateGrid.TabIndex = 47;
            this.btnUpdateGrid.Text = "Update Grid";
            this.btnUpdateGrid.UseVisualStyleBackColor = true;
            this.btnUpdateGrid.Click += new System.EventHandler(this.btnUpdateGrid_Click);
            // 
            // lblUnits
            // 
            this.lblUnits.AutoSize = true;
            this.lblUnits.Location = new System.Drawing.Point(10, 63);
            this.lblUnits.Name = "lblUnits";
            this.lblUnits.Size = new System.Drawing.Size(34, 13);
            this.lblUnits.TabIndex = 46;
            this.lblUnits.Text = "Units:";
            // 
            // comboUnits
            // 
            this.comboUnits.FormattingEnabled = true;
            this.comboUnits.Location = new System.Drawing.Point(50, 60);
            this.comboUnits.Name = "comboUnits";
            this.comboUnits.Size = new System.Drawing.Size(175, 21);
            this.comboUnits.TabIndex = 45;
            this.comboUnits.SelectedIndexChanged += new System.EventHandler(this.comboUnits_SelectedIndexChanged);
            // 
            // chkDirection
            // 
            this.chkDirection.AutoSize = true;
            this.chkDirection.Checked = true;
            this.chkDirection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDirection.Location = new System.Drawing.Point(183, 13);
            this.chkDirection.Name = "chkDirection";
            this.chkDirection.Size = new System.Drawing.Size(117, 17);
            this.chkDirection.TabIndex = 7;
            this.chkDirection.Text = "Up and Downscale";
            this.chkDirection.UseVisualStyleBackColor = true;
            // 
            // txtMin
            // 
            this.txtMin.Enabled = false;
            this.txtMin.Location = new System.Drawing.Point(50, 37);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(105, 20);
            this.txtMin.TabIndex = 5;
            // 
            // txtMax
            // 
            this.txtMax.Enabled = false;
            this.txtMax.Location = new System.Drawing.Point(212, 37);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(105, 20);
            this.txtMax.TabIndex = 4;
            // 
            // lblNumPts
            // 
            this.lblNumPts.AutoSize = true;
            this.lblNumPts.Location = new System.Drawing.Point(17, 16);
            this.lblNumPts.Name = "lblNumPts";
            this.lblNumPts.Size = new System.Drawing.Size(91, 13);
            this.lblNumPts.TabIndex = 3;
            this.lblNumPts.Text = "Number of Points:";
            // 
            // comboBoxPts
            // 
            this.comboBoxPts.FormattingEnabled = true;
            this.comboBoxPts.Location = new System.Drawing.Point(114, 14);
            this.comboBoxPts.Name = "comboBoxPts";
            this.comboBoxPts.Size = new System.Drawing.Size(48, 21);
            this.comboBoxPts.TabIndex = 2;
            this.comboBoxPts.SelectedIndexChanged += new System.EventHandler(this.comboBoxPts_SelectedIndexChanged);
            // 
            // lblRMax
            // 
            this.lblRMax.AutoSize = true;
            this.lblRMax.Location = new System.Drawing.Point(171, 40);
            this.lblRMax.Name = "lblRMax";
            this.lblRMax.Size = new System.Drawing.Size(40, 13);
            this.lblRMax.TabIndex = 1;
            this.lblRMax.Text = "P Max:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "P Min:";
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(12, 408);
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(90, 20);
            this.txtLog.TabIndex = 23;
            this.txtLog.Visible = false;
            // 
            // btnGraph
            // 
            this.btnGraph.Location = new System.Drawing.Point(162, 423);
            this.btnGraph.Name = "btnGraph";
            this.btnGraph.Size = new System.Drawing.Size(109, 36);
            this.btnGraph.TabIndex = 9006;
            this.btnGraph.Text = "Graph";
            this.btnGraph.UseVisualStyleBackColor = true;
            this.btnGraph.Click += new System.EventHandler(this.btnGraph_Click);
            // 
            // lblRdg
            // 
            this.lblRdg.AutoSize = true;
            this.lblRdg.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRdg.Location = new System.Drawing.Point(76, 389);
            this.lblRdg.Name = "lblRdg";
            this.lblRdg.Size = new System.Drawing.Size(86, 24);
            this.lblRdg.TabIndex = 9007;
            this.lblRdg.Text = "Reading:";
            this.lblRdg.Visible = false;
            // 
            // txtReading
            // 
            this.txtReading.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReading.Location = new System.Drawing.Point(164, 388);
            this.txtReading.Name = "txtReading";
            this.txtReading.Size = new System.Drawing.Size(181, 29);
            this.txtReading.TabIndex = 9008;
            this.txtReading.Visible = false;
            // 
            // btnTakeRdg
            // 
            this.btnTakeRdg.Enabled = false;
            this.btnTakeRdg.Location = new System.Drawing.Point(350, 388);
            this.btnTakeRdg.Name = "btnTakeRdg";
            this.btnTakeRdg.Size = new System.Drawing.Size(117, 28);
            this.btnTakeRdg.TabIndex = 9010;
            this.btnTakeRdg.Text = "Take Reading";
            this.btnTakeRdg.UseVisualStyleBackColor = true;
            this.btnTakeRdg.Visible = false;
            this.btnTakeRdg.Click += new System.EventHandler(this.btnTakeRdg_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(388, 423);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(109, 36);
            this.btnExit.TabIndex = 9011;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // FormLinearize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 463);
            this.ControlBox = false;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnTakeRdg);
            this.Controls.Add(this.txtReading);
            this.Controls.Add(this.lblRdg);
            this.Controls.Add(this.btnGraph);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.dgvGrid);
            this.Controls.Add(this.btnPaste);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.btnSendData);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormLinearize";
            this.Text = "Linearity Coefficients";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormLinearize_FormClosed);
            this.Load += new System.EventHandler(this.FormLinearize_Load);
            this.Shown += new System.EventHandler(this.FormLinearize_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGrid)).EndInit();
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.groupBoxCalType.ResumeLayout(false);
            this.groupBoxCalType.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
