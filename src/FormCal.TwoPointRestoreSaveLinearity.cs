/*
 * Runs four calibration actions on the transducer held in dut: a two-point zero and span
 * calibration, a reset of the user zero and span to 0 and 1 (with linearity coefficient handling),
 * a save command, and a linearization dialog followed by a refresh. Each action picks the text
 * boxes of the active range, stops the timer with SetTimer(false) before it talks to the device,
 * and restarts it with SetTimer(true) at the end of its normal path. Two command dialects are
 * used. When dut.NewXdu is set, commands are dut.CmdHeader plus a keyword and replies are parsed
 * whole; otherwise commands are '#' plus the address and the value is the last space-separated
 * token of the reply. After writing corrections, the handlers read the zero and span back into dut
 * and the boxes, so the form shows what the device reports. Exceptions are caught, shown with a
 * short tag and flagged in log.Error.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Xducer_Cal_Sled
{
    public partial class FormCal : Form
    {
        /// <summary>
        /// The user applies a low and then a high reference pressure, and up to 30 transducer
        /// readings are averaged at each. From these the handler derives a zero offset and span
        /// factor that map the readings onto the applied values, then writes them to the device and
        /// reads them back. The zero stage must pass its checks before the span prompt appears, and
        /// the span stage must pass before anything is written.
        /// </summary>
        private void btn2pt_Click(object sender, EventArgs e)
        {
            DialogResult ans;
            int n = 0;
            // The Pa_ values are the applied pressures typed by the user and the Pt_ values are
            // averaged transducer readings; Pt_zero and Pt_span start at 0.0 because they are
            // built up as running sums.
            double tmp2, Pa_zero, Pt_zero = 0.0, Pa_span, Pt_span = 0.0, ZO, SO = 1.0, nn;
            // Holds up to 30 samples, matching the loop count. pct_dev stays 0.0 unless the NewXdu
            // path computes a spread.
            double[] pressures = new double[30];
            double pct_dev = 0.0;

            try
            {
                // TURNDOWN2 and CHANNELB use the suffix-1 min, max and correction boxes; any other
                // range falls to the suffix-0 set, so the prompts and written-back corrections
                // belong to the active range.
                TextBox gMin, gMax, gZC, gSC;
                switch (dut.eRange)
                {
                    case cTransducer.eActiveRange.AR_TURNDOWN2:
                    case cTransducer.eActiveRange.AR_CHANNELB:
                        gMin = txtMin1;
                        gMax = txtMax1;
                        gZC = txtCZ1;
                        gSC = txtCS1;
                        break;
                    default:
                        gMin = txtMin0;
                        gMax = txtMax0;
                        gZC = txtCZ0;
                        gSC = txtCS0;
                        break;
                }

                // The prompt splits the localized Apply phrase at 'X' and puts the gMin text
                // between the halves and the active unit label after them; a phrase without an 'X'
                // has no element [1], and that exception ends in the catch block.
                dia_EnterNumericValue d1 = new dia_EnterNumericValue(log, common.language .FindPhrase(cLanguage.Phrases.Phrases_Apply__).Split('X')[0].Trim() + " " + 
                    common.language.ConvertRadixChar(gMin.Text.Trim(), false) + " " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Apply__).Split('X')[1].Trim() + " " + common.GetUnitLabel(dut.GetActiveUnitCode()) + " :");
                d1.ShowDialog();
                d1.Dispose();

                // The dialog leaves its entry in log.BufferString. A blank entry gets the
                // invalid-input message at the bottom of the method; the literal -9999999999.99
                // matches neither branch, so no message is shown and the handler only restarts the
                // timer.
                if ((log.BufferString.Trim() != "") && (log.BufferString.Trim() != "-9999999999.99"))
                {
                    // From here the timer stays off through sampling, write-back and readback, and
                    // is switched on only while a prompt waits for the user.
                    SetTimer(false);
                    if (double.TryParse(common.language.ConvertRadixChar(log.BufferString.Trim(), true), out Pa_zero))
                    {
                        // The applied value is entered in the active display unit and converted to
                        // the native unit code before it enters the zero and span arithmetic.
                        Pa_zero = common.ConvertUnits(Pa_zero, dut.GetActiveUnitCode(), dut.GetNativeUnitCode());
                        bool Fail = false;
                        n = 0;
                        // n counts only replies that parse, so failed reads lower the divisor
                        // instead of adding zeros to the average. On the NewXdu path each good
                        // value is also stored in pressures[n] for the spread check; the other
                        // path keeps only the sum.
                        for (int N = 0; N < 30; N++)
                        {
                            if (dut.NewXdu)
                            {
                                // cmd and dummy are members shared by these handlers rather than
                                // locals, so each request and reply overwrites the previous one.
                                cmd = dut.CmdHeader + "PRESS?";
                                dummy = dut.Talk(cmd).Trim();
                                if ((dummy.Length >= 1) && double.TryParse(dummy.Trim(), out tmp2))
                                {
                                    pressures[n] = tmp2;
                                    Pt_zero = Pt_zero + tmp2;
                                    n++;
                                }
                            }
                            else
                            {
                                // Old dialect: only the last space-separated token of the reply is
                                // parsed as the reading.
                                cmd = "#" + dut.GetAddress() + "?";
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Split(' ').Length >= 1)
                                {
                                    if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1], out tmp2))
                                    {
                                        Pt_zero = Pt_zero + tmp2;
                                        n++;
                                    }
                                }
                            }
                        }
                        // If no reply parsed at all, the else at the bottom shows the
                        // no-valid-offsets message and nothing is written.
                        if (n > 0)
                        {
                            Pt_zero = Pt_zero / n;
                            if (dut.NewXdu)
                            {
                                // This is the spread of the n stored readings as a percent of the
                                // gMax − gMin range shown on the form. For example, a standard
                                // deviation of 0.005 over a 0 to 100 range gives 0.005 * 100 / 100
                                // = 0.005 %, which passes the 0.01 % limit below. Take(n) keeps
                                // unfilled array slots out of the figure.
                                pct_dev = StdDev(pressures.Take(n), false);
                                pct_dev = pct_dev * 100 / (double.Parse(gMax.Text) - double.Parse(gMin.Text));
                            }
                            // There are three outcomes. An average within 20 % of PMax − PMin with
                            // the spread in limit proceeds silently; in range but noisy asks the
                            // user; out of range shows a warning. With PMin 0 and PMax 100, the
                            // average must be at most 20. On the old dialect pct_dev is still 0
                            // here, so only the range test applies.
                            if ((Pt_zero <= 0.2 * (dut.GetPMax(false) - dut.GetPMin(false))) && !(dut.NewXdu && (pct_dev > 0.01)))
                                ans = System.Windows.Forms.DialogResult.Yes;
                            else if (Pt_zero <= 0.2 * (dut.GetPMax(false) - dut.GetPMin(false)))
                                ans = MessageBox.Show("The standard deviation of the transducer readings is larger than 0.01%. Continue?", "Large Standard Deviation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            else
                            {
                                // The timer runs while the warning waits for an answer and is
                                // stopped again before any further device traffic.
                                SetTimer(true);
                                ans = MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_The_pressure_should_be_within_20__), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_zero_pressure_reading), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                SetTimer(false);
                            }

                            // Any answer other than Yes, including No at the spread prompt, skips
                            // the span stage and sets Fail, which leads to the no-valid-offsets
                            // message below.
                            if (ans == System.Windows.Forms.DialogResult.Yes)
                            {
                                dia_EnterNumericValue d2 = new dia_EnterNumericValue(log, common.language.FindPhrase(cLanguage.Phrases.Phrases_Apply__).Split('X')[0].Trim() + " " +
                                    common.language.ConvertRadixChar(gMax.Text.Trim(), false) + " " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Apply__).Split('X')[1].Trim() + " " + common.GetUnitLabel(dut.GetActiveUnitCode()) + " :");
                                // The span prompt is built the same way as the zero prompt but
                                // with the gMax text, and the timer runs while it is open.
                                SetTimer(true);
                                d2.ShowDialog();
                                d2.Dispose();
                                if ((log.BufferString.Trim() != "") && (log.BufferString.Trim() != "-9999999999.99"))
                                {
                                    SetTimer(false);
                                    // Resetting n makes the span samples overwrite pressures from
                                    // index 0, so the spread check below covers only span
                                    // readings.
                                    n = 0;
                                    if (double.TryParse(common.language.ConvertRadixChar(log.BufferString.Trim(), true), out Pa_span))
                                    {
                                        Pa_span = common.ConvertUnits(Pa_span, dut.GetActiveUnitCode(), dut.GetNativeUnitCode());
                                        for (int N = 0; N < 30; N++)
                                        {
                                            if (dut.NewXdu)
                                            {
                                                cmd = dut.CmdHeader + "PRESS?";
                                                dummy = dut.Talk(cmd).Trim();
                                                if ((dummy.Length >= 1) && double.TryParse(dummy.Trim(), out tmp2))
                                                {
                                                    pressures[n] = tmp2;
                                                    Pt_span = Pt_span + tmp2;
                                                    n++;
                                                }
                                            }
                                            else
                                            {
                                                cmd = "#" + dut.GetAddress() + "?";
                                                dummy = dut.Talk(cmd).Trim();
                                                if (dummy.Split(' ').Length >= 1)
                                                {
                                                    if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1], out tmp2))
                                                    {
                                                        Pt_span = Pt_span + tmp2;
                                                        n++;
                                                    }
                                                }
                                            }
                                        }
                                        if (n > 0)
                                        {
                                            Pt_span = Pt_span / n;
                                            if (dut.NewXdu)
                                            {
                                                pct_dev = StdDev(pressures.Take(n), false);
                                                pct_dev = pct_dev * 100 / (double.Parse(gMax.Text) - double.Parse(gMin.Text));
                                            }

                                            // The span average must reach 90 % of the absolute
                                            // PMax − PMin range, for example at least 90 on a 0 to
                                            // 100 device. The same 0.01 % spread limit as the zero
                                            // stage also applies.
                                            if ((Pt_span >= (0.9 * Math.Abs(dut.GetPMax(false) - dut.GetPMin(false)))) && !(dut.NewXdu && (pct_dev > 0.01)))
                                                ans = System.Windows.Forms.DialogResult.Yes;
                                            else if (Pt_span >= (0.9 * Math.Abs(dut.GetPMax(false) - dut.GetPMin(false))))
                                                ans = MessageBox.Show("The standard deviation of the transducer readings is larger than 0.01%. Continue?", "Large Standard Deviation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            else
                                            {
                                                SetTimer(true);
                                                ans = MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_The_pressure_should_be_within_90__), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_span_pressure_reading), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                                SetTimer(false);
                                            }

                                            if (ans == System.Windows.Forms.DialogResult.Yes)
                                            {
                                                // ZO and SO are the corrections currently shown for
                                                // the range. double.Parse throws on a box that
                                                // doesn't parse, which ends in the catch block.
                                                ZO = double.Parse(gZC.Text);
                                                SO = double.Parse(gSC.Text);
                                                // This is a two-point fit. The slope is (applied
                                                // span − applied zero) / (read span − read zero) and
                                                // the intercept is applied zero − slope · read zero;
                                                // then the shown zero correction is added and the
                                                // slope is scaled by the shown span correction.
                                                // Example with ZO 0 and SO 1: applied 0 and 100,
                                                // read 0.1 and 99.9 give a slope of 100 / 99.8 ≈
                                                // 1.002004 and an intercept of −0.1002, so a reading
                                                // of 0.1 maps to 0 and 99.9 maps to 100.
                                                Pa_span = (Pa_span - Pa_zero) / (Pt_span - Pt_zero);
                                                Pa_zero = Pa_zero - Pa_span * Pt_zero;
                                                Pa_zero = Pa_zero + ZO;
                                                Pa_span = Pa_span * SO;

                                                if (dut.NewXdu)
                                                {
                                                    // On this dialect each CAL_ write is preceded by its
                                                    // own ":{" command, the zero is written before the
                                                    // span, and values go out in G8 format.
                                                    cmd = dut.CmdHeader + ":{";
                                                    dut.Talk(cmd, true);
                                                    cmd = dut.CmdHeader + "CAL_ZERO " + Pa_zero.ToString("G8");
                                                    dut.Talk(cmd, true);
                                                    cmd = dut.CmdHeader + ":{";
                                                    dut.Talk(cmd, true);
                                                    // dut's span is set from the computed value before
                                                    // the write, and is then replaced by whatever the
                                                    // device reports in the readback below.
                                                    dut.SetSpan(Pa_span);
                                                    cmd = dut.CmdHeader + "CAL_SPAN " + Pa_span.ToString("G8");
                                                    dut.Talk(cmd, true);
                                                    // Readback: an empty or unparseable reply sets Fail
                                                    // without touching dut. In scientific mode the box
                                                    // shows the raw reply; otherwise it shows
                                                    // dut.GetZero(false) passed through
                                                    // ConvertRadixChar.
                                                    cmd = dut.CmdHeader + "ZERO?";
                                                    dummy = dut.Talk(cmd).Trim();
                                                    if (dummy.Length >= 1)
                                                    {
                                                        tmp2 = 0.0;
                                                        if (double.TryParse(common.language.ConvertRadixChar(dummy.Trim(), true), out tmp2))
                                                        {
                                                            dut.SetZero(tmp2, true);
                                                            if (scientificToolStripMenuItem.Checked)
                                                                gZC.Text = dummy.Trim();
                                                            else
                                                                gZC.Text = common.language.ConvertRadixChar(dut.GetZero(false).ToString());
                                                        }
                                                        else
                                                            Fail = true;
                                                    }
                                                    else
                                                        Fail = true;
                                                    // The span readback follows the same rules, storing
                                                    // the parsed value with dut.SetSpan.
                                                    cmd = dut.CmdHeader + "SPAN?";
                                                    dummy = dut.Talk(cmd).Trim();
                                                    if (dummy.Length >= 1)
                                                    {
                                                        tmp2 = 1.0;
                                                        if (double.TryParse(common.language.ConvertRadixChar(dummy.Trim(), true), out tmp2))
                                                        {
                                                            dut.SetSpan(tmp2);
                                                            if (scientificToolStripMenuItem.Checked)
                                                                gSC.Text = dummy.Trim();
                                                            else
                                                                gSC.Text = common.language.ConvertRadixChar(dut.GetSpan().ToString());
                                                        }
                                                        else
                                                            Fail = true;
                                                    }
                                                    else
                                                        Fail = true;
                                                }
                                                else
                                                {
                                                    // Old dialect: every ZC and SC write is preceded by
                                                    // a CALU command, and values are formatted with G7.
                                                    cmd = "#" + dut.GetAddress() + "CALU";
                                                    dut.Talk(cmd, true, true);
                                                    cmd = "#" + dut.GetAddress() + "ZC " + Pa_zero.ToString("G7");
                                                    dut.Talk(cmd, true, true);
                                                    cmd = "#" + dut.GetAddress() + "CALU";
                                                    dut.Talk(cmd, true, true);
                                                    dut.SetSpan(Pa_span);
                                                    cmd = "#" + dut.GetAddress() + "SC " + Pa_span.ToString("G7");
                                                    dut.Talk(cmd, true, true);
                                                    // The reply must have at least two space-separated
                                                    // tokens, and the last one is taken. The box shows
                                                    // that token as received rather than dut's stored
                                                    // value.
                                                    cmd = "#" + dut.GetAddress() + "ZC?";
                                                    dummy = dut.Talk(cmd).Trim();
                                                    if (dummy.Split(' ').Length >= 2)
                                                    {
                                                        tmp2 = 0.0;
                                                        if (double.TryParse(common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), true), out tmp2))
                                                        {
                                                            dut.SetZero(tmp2, true);
                                                            tmp2 = common.ConvertUnits(tmp2, dut.GetNativeUnitCode(), dut.GetActiveUnitCode());
                                                            gZC.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
                                                        }
                                                        else
                                                            Fail = true;
                                                    }
                                                    else
                                                        Fail = true;
                                                    // Same readback for the span; nn carries the parsed
                                                    // value into dut.SetSpan.
                                                    cmd = "#" + dut.GetAddress() + "SC?";
                                                    dummy = dut.Talk(cmd).Trim();
                                                    if (dummy.Split(' ').Length >= 2)
                                                    {
                                                        nn = 1.0;
                                                        if (double.TryParse(common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), true), out nn))
                                                        {
                                                            dut.SetSpan(nn);
                                                            gSC.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
                                                        }
                                                        else
                                                            Fail = true;
                                                    }
                                                    else
                                                        Fail = true;
                                                }
                                            }
                                            else
                                            {
                                                // Reached when the span check is declined: a warning
                                                // about the measured span is shown and no correction
                                                // is written.
                                                SetTimer(false);
                                                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_The_measured_p_span__), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_pressure_readings),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            }
                                        }
                                        else
                                            Fail = true;
                                    }
                                    else
                                    {
                                        // The span entry was not blank but did not parse as a
                                        // number, so nothing is sampled.
                                        SetTimer(false);
                                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again), "",
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                                else if (log.BufferString.Trim() != "-9999999999.99")
                                {
                                    // A blank span entry gets the invalid-pressure message; the
                                    // -9999999999.99 entry shows nothing, as at the zero prompt.
                                    SetTimer(false);
                                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_true_p__), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input),
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                                Fail = true;
                            // Fail gathers a declined zero check, a span stage with no good
                            // reading, and any failed readback, and one message covers all of
                            // them.
                            if (Fail)
                            {
                                SetTimer(false);
                                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Not_getting_valid_offsets__), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_pressure_readings),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        else
                            MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Not_getting_valid_offsets__), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_pressure_readings),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        SetTimer(false);
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again), "",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (log.BufferString.Trim() != "-9999999999.99")
                {
                    SetTimer(false);
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_true_p__), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // DoEvents lets queued UI messages run before the timer restarts; every path that
                // doesn't throw ends here.
                Application.DoEvents();
                SetTimer(true);
            }
            catch
            {
                // The catch covers parse errors in the form boxes, a prompt phrase without 'X',
                // and exceptions from the device calls. It resets the cursor, shows the "2-pt A"
                // tag and sets log.Error.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": 2-pt A", "",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error = true;
            }
        }


        #region restore XdR
        /// <summary>
        /// Writes a neutral user calibration of zero 0 and span 1 to the transducer, then reads
        /// both back into dut and the active range's boxes. On the NewXdu path it also copies each
        /// linearity coefficient, indices 0 through 30, from the MEN_LIN_COEFF? reply into
        /// CAL_LIN_COEFF, and resets the analog zero and span when groupBox1 is visible. On the old
        /// path it rewrites the LCC table from the LCM? reply when dut.bSupport_Linearity is set. A
        /// single message at the end reports whether any step set Fail.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            try
            {
                // Range selection works as in the two-point handler, but here it also picks the
                // units combo for the range.
                TextBox gZC, gSC;
                ComboBox comboUnits;
                switch (dut.eRange)
                {
                    case cTransducer.eActiveRange.AR_TURNDOWN2:
                    case cTransducer.eActiveRange.AR_CHANNELB:
                        gZC = txtCZ1;
                        gSC = txtCS1;
                        comboUnits = comboUnits1;
                        break;
                    default:
                        gZC = txtCZ0;
                        gSC = txtCS0;
                        comboUnits = comboUnits0;
                        break;
                }
                
                SetTimer(false);
                bool Fail = false;
                double tmp2;

                if (dut.NewXdu)
                {
                    cmd = dut.CmdHeader + ":{";
                    dut.Talk(cmd, true);
                    cmd = dut.CmdHeader + "CAL_ZERO 0";
                    dut.Talk(cmd, true);
                    cmd = dut.CmdHeader + ":{";
                    dut.Talk(cmd, true);
                    cmd = dut.CmdHeader + "CAL_SPAN 1";
                    dut.Talk(cmd, true);
                    cmd = dut.CmdHeader + "ZERO?";
                    dummy = dut.Talk(cmd).Trim();
                    // Here a reply needs at least two characters to be parsed, and it is parsed
                    // with the current culture without ConvertRadixChar; shorter or unparseable
                    // replies set Fail.
                    if (dummy.Length >= 2)
                    {
                        tmp2 = 0.0;
                        if (double.TryParse(dummy.Trim(), out tmp2))
                        {
                            dut.SetZero(tmp2, true);
                            if (scientificToolStripMenuItem.Checked)
                                gZC.Text = dummy.Trim();
                            else
                                gZC.Text = common.language.ConvertRadixChar(dut.GetZero(false).ToString());
                        }
                        else
                            Fail = true;
                    }
                    else
                        Fail = true;
                    cmd = dut.CmdHeader + "SPAN?";
                    dummy = dut.Talk(cmd).Trim();
                    if (dummy.Length >= 2)
                    {
                        tmp2 = 1.0;
                        if (double.TryParse(dummy.Trim(), out tmp2))
                        {
                            dut.SetSpan(tmp2);
                            if (scientificToolStripMenuItem.Checked)
                                gSC.Text = dummy.Trim();
                            else
                                gSC.Text = common.language.ConvertRadixChar(dut.GetSpan().ToString());
                        }
                        else
                            Fail = true;
                    }
                    else
                        Fail = true;
                    // The bound is inclusive, so 31 indices are handled. Each one is read from
                    // MEN_LIN_COEFF?, written with CAL_LIN_COEFF and read back from LIN_COEFF? in
                    // that order.
                    for (int n=0; n <= 30; n++)
                    {
                        cmd = dut.CmdHeader + "MEN_LIN_COEFF? " + n.ToString();
                        dummy = dut.Talk(cmd).Trim();
                        // Only the last space-separated token is kept, with any leading '+'
                        // removed before parsing.
                        dummy = dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim();
                        if (dummy.StartsWith("+"))
                            dummy = dummy.Substring(1, dummy.Length - 1);
                        decimal d;
                        // Parsing as decimal with the invariant culture and the Float style
                        // accepts a '.' separator and exponent notation whatever the Windows
                        // locale; the result is converted to double. A failed parse clears
                        // dut.bSupport_Linearity, but the loop still carries on with the write and
                        // readback for this index.
                        if (decimal.TryParse(dummy, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                            dut.SetLCC(n, Convert.ToDouble(d));
                        else
                            dut.bSupport_Linearity = false;

                        cmd = dut.CmdHeader + ":{";
                        dut.Talk(cmd, false);
                        // The value sent is dut.GetLCC(n), which holds the value parsed just above
                        // whenever that parse succeeded.
                        cmd = dut.CmdHeader + "CAL_LIN_COEFF " + n.ToString() + "," + dut.GetLCC(n).ToString();
                        dummy = dut.Talk(cmd).Trim();
                        // The readback goes to SetLCM, kept apart from the LCC value, and a failed
                        // parse again clears bSupport_Linearity.
                        cmd = dut.CmdHeader + "LIN_COEFF? " + n.ToString();
                        dummy = dut.Talk(cmd).Trim();
                        dummy = dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim();
                        if (dummy.StartsWith("+"))
                            dummy = dummy.Substring(1, dummy.Length - 1);
                        if (decimal.TryParse(dummy, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                            dut.SetLCM(n, Convert.ToDouble(d));
                        else
                            dut.bSupport_Linearity = false;
                    }

                    // The analog output zero and span are reset to 0 and 1 only while groupBox1 is
                    // shown. Their readbacks go only to txtAZ and txtAS, not into dut.
                    if (groupBox1.Visible)
                    {
                        cmd = dut.CmdHeader + ":{";
                        dut.Talk(cmd, true);
                        cmd = dut.CmdHeader + "ANA_ZERO 0";
                        dut.Talk(cmd, true);
                        cmd = dut.CmdHeader + ":{";
                        dut.Talk(cmd, true);
                        cmd = dut.CmdHeader + "ANA_SPAN 1";
                        dut.Talk(cmd, true);
                        cmd = dut.CmdHeader + "ANA_ZERO?";
                        dummy = dut.Talk(cmd).Trim();
                        if (dummy.Length >= 2)
                        {
                            tmp2 = 0;
                            if (double.TryParse(dummy.Trim(), out tmp2))
                            {
                                if (scientificToolStripMenuItem.Checked)
                                    txtAZ.Text = dummy.Trim();
                                else
                                    txtAZ.Text = common.language.ConvertRadixChar(tmp2.ToString());
                            }
                            else
                                Fail = true;
                        }
                        else
                            Fail = true;
                        cmd = dut.CmdHeader + "ANA_SPAN?";
                        dummy = dut.Talk(cmd).Trim();
                        if (dummy.Length >= 2)
                        {
                            tmp2 = 1.0;
                            if (double.TryParse(dummy.Trim(), out tmp2))
                            {
                                if (scientificToolStripMenuItem.Checked)
                                    txtAS.Text = dummy.Trim();
                                else
                                    txtAS.Text = common.language.ConvertRadixChar(tmp2.ToString());
                            }
                            else
                                Fail = true;
                        }
                        else
                            Fail = true;
                    }
                }
                else
                {
                    // Before the corrections are reset, the units combo is set to the native unit
                    // in the "code: label" form.
                    comboUnits.Text = dut.GetNativeUnitCode().ToString() + ": " + common.GetUnitLabel(dut.GetNativeUnitCode());
                    cmd = "#" + dut.GetAddress() + "CALU";
                    dut.Talk(cmd, true, true);
                    cmd = "#" + dut.GetAddress() + "ZC 0";
                    dut.Talk(cmd, true, true);
                    cmd = "#" + dut.GetAddress() + "CALU";
                    dut.Talk(cmd, true, true);
                    cmd = "#" + dut.GetAddress() + "SC 1";
                    dut.Talk(cmd, true, true);
                    cmd = "#" + dut.GetAddress() + "ZC?";
                    dummy = dut.Talk(cmd).Trim();
                    // As in the two-point readback, at least two tokens are needed and the last
                    // one is the value.
                    if (dummy.Split(' ').Length >= 2)
                    {
                        tmp2 = 0.0;
                        if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out tmp2))
                        {
                            dut.SetZero(tmp2, true);
                            gZC.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
                        }
                        else
                            Fail = true;
                    }
                    else
                        Fail = true;
                    cmd = "#" + dut.GetAddress() + "SC?";
                    dummy = dut.Talk(cmd).Trim();
                    if (dummy.Split(' ').Length >= 2)
                    {
                        tmp2 = 1.0;
                        if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out tmp2))
                        {
                            dut.SetSpan(tmp2);
                            gSC.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
                        }
                        else
                            Fail = true;
                    }
                    else
                        Fail = true;
                    // The linearity table is only touched when dut reports support for it.
                    if (dut.bSupport_Linearity)
                    {
                        cmd = "#" + dut.GetAddress() + "LCM?";
                        dummy = dut.Talk(cmd).Trim();
                        // The LCM? reply must hold at least Constants.MAX_LINEARITY_COEFFICIENTS
                        // comma-separated entries. Entries 0 through 30 are each split on spaces
                        // and the third token is taken as the coefficient.
                        if (dummy.Split(',').Length >= Constants.MAX_LINEARITY_COEFFICIENTS)
                        {
                            for (int n = 0; n <= 30; n++)
                            {
                                tmp2 = 0.0;
                                string dum2 = dummy.Split(',')[n].Trim();
                                if (double.TryParse(dum2.Split(' ')[2].Trim(), out tmp2))
                                {
                                    // The same value is stored as both the LCC and the LCM
                                    // coefficient and written back with an LCC command in G7
                                    // format; a bad entry sets Fail and the loop moves on to the
                                    // next index.
                                    dut.SetLCC(n, tmp2);
                                    dut.SetLCM(n, tmp2);
                                    cmd = "#" + dut.GetAddress() + "LCC " + n.ToString().Trim() + " " + tmp2.ToString("G7");
                                    dut.Talk(cmd, true, true);
                                }
                                else
                                    Fail = true;
                            }
                        }
                        else
                            Fail = true;
                    }
                }

                // Both outcomes use the Success caption and the Information icon; only the message
                // phrase differs.
                if (Fail)
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Restored_Factory_Cal_Failure), common.language.FindPhrase(cLanguage.Phrases.Phrases_Success),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                     MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Restored_Factory_Cal_Success), common.language.FindPhrase(cLanguage.Phrases.Phrases_Success),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                Application.DoEvents();
                SetTimer(true);

            }
            catch
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": Restore A", "",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error = true;
            }
        }
        #endregion


        #region save XdR
        /// <summary>
        /// Sends one SAVE command in the active dialect while the button caption reads Saving, then
        /// restores the caption and restarts the timer.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SetTimer(false);
                btnSave.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Saving);
                // Refresh repaints the form at once, so the Saving caption is visible while this
                // UI-thread handler sends the command.
                this.Refresh();
                if (dut.NewXdu)
                {
                    cmd = dut.CmdHeader + "SAVE";
                    dut.Talk(cmd, true);
                }
                else
                {
                    cmd = "#" + dut.GetAddress() + "SAVE";
                    dut.Talk(cmd, true, true);
                }
                btnSave.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Save);
                Application.DoEvents();
                SetTimer(true);

            }
            catch
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": Save", "",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error = true;
            }

        }
        #endregion


        #region Linearize
        /// <summary>
        /// Opens FormLinearize as a modal dialog on the shared log, common, tsi and dut objects,
        /// then refreshes this form from dut. On the old dialect it re-reads ZC? and SC? into dut
        /// and the range's boxes. On both dialects it sets the units combo to the active unit and
        /// reruns that combo's change handler.
        /// </summary>
        private void btnLinear_Click(object sender, EventArgs e)
        {
            TextBox gZC, gSC;
            ComboBox comboUnits;
            switch (dut.eRange)
            {
                case cTransducer.eActiveRange.AR_TURNDOWN2:
                case cTransducer.eActiveRange.AR_CHANNELB:
                    gZC = txtCZ1;
                    gSC = txtCS1;
                    comboUnits = comboUnits1;
                    break;
                default:
                    gZC = txtCZ0;
                    gSC = txtCS0;
                    comboUnits = comboUnits0;
                    break;
            }
            SetTimer(false);
            // Passing by ref lets the dialog replace these objects, and the form's own fields then
            // refer to the replacements.
            FormLinearize d = new FormLinearize(ref log, ref common, ref tsi, ref dut);
            d.StartPosition = FormStartPosition.CenterParent;
            d.ShowDialog();
            d.Dispose();
            // After the dialog closes, the log's output box is pointed back at this form's txtLog.
            log.txtBox = this.txtLog;
            try
            {
                // Clears any earlier error flag before the refresh; a run without exceptions
                // clears it again at the end.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                log.Error = false;
                bool Fail = false;
                  if (!dut.NewXdu)
                {
                    // Old dialect only: the zero and span are read back with the same two-token,
                    // last-token rule as the other handlers.
                    cmd = "#" + dut.GetAddress() + "ZC?";
                    dummy = dut.Talk(cmd).Trim();
                    if (dummy.Split(' ').Length >= 2)
                    {
                        double tmp2 = 0.0;
                        if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out tmp2))
                        {
                            dut.SetZero(tmp2, true);
                            gZC.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
                        }
                        else
                            Fail = true;
                    }
                    else
                        Fail = true;
                    cmd = "#" + dut.GetAddress() + "SC?";
                    dummy = dut.Talk(cmd).Trim();
                    if (dummy.Split(' ').Length >= 2)
                    {
                        double tmp2 = 1.0;
                        if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out tmp2))
                        {
                            dut.SetSpan(tmp2);
                            gSC.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
                        }
                        else
                            Fail = true;
                    }
                    else
                        Fail = true;
                }

                // The combo text is set to "code: label" for the active unit, and
                // SelectedIndexChanged is called directly with null arguments, so its update runs
                // whether or not the text change raised the event.
                comboUnits.Text = dut.GetActiveUnitCode().ToString() + ": " + common.GetUnitLabel(dut.GetActiveUnitCode());
                comboUnits_SelectedIndexChanged(null, null);

                log.Error = false;
                Application.DoEvents();
                SetTimer(true);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch shows the exception's own message, with a
                // "Linearize" caption.
                log.Error = true;
                this.Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message.Trim(), common.language.FindPhrase(cLanguage.Phrases.Phrases_Error) + ": Linearize",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }
        #endregion

    }
}
