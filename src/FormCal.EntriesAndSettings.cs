/*
 * Handles the calibration form's edit boxes, buttons and menu items that change a transducer's
 * span, zero, filter, address, calibration date, certificate text, analog zero and span, units and
 * tare: each checks the entry, sends it to the device, queries the stored value back and shows
 * that reply. Most handlers use the "1" set of boxes when dut.eRange is channel B or turndown 2,
 * and the "0" set otherwise. They paint a box Tomato on any key but Enter, and White once Enter
 * has been handled. Two command styles run side by side: with dut.NewXdu, commands start with
 * dut.CmdHeader and the whole trimmed reply is parsed as the value; otherwise they start with "#"
 * and the device address, and the value is the last space-separated word of the reply. Device
 * exchanges sit between SetTimer(false) and SetTimer(true), the shared fields cmd and dummy carry
 * the last command and reply, and the scientific/decimal menu choice decides whether a readback is
 * shown raw or reformatted.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Xducer_Cal_Sled
{
    public partial class FormCal : Form
    {
        /// <summary>
        /// Enter in a span box sends the typed span to the device, asking first when it lies far
        /// from 1. The span the device reports back is then stored in dut and shown in the box.
        /// </summary>
        void CheckKeys_txtCS(Object sender, KeyPressEventArgs e)
        {
            TextBox txtCS;

            try
            {
                // Channel B and turndown 2 edit txtCS1; single, turndown 1 and any other range
                // fall through to txtCS0.
                switch (dut.eRange)
                {
                    case cTransducer.eActiveRange.AR_CHANNELB:
                    case cTransducer.eActiveRange.AR_TURNDOWN2:
                        txtCS = txtCS1;
                        break;

                    case cTransducer.eActiveRange.AR_SINGLE:
                    case cTransducer.eActiveRange.AR_TURNDOWN1:
                    default:
                        txtCS = txtCS0;
                        break;
                }

                // KeyPress fires before the typed character reaches the box, so on Enter
                // txtCS.Text holds exactly what the user entered.
                if (e.KeyChar == '\r')
                {
                    double newValTmp;
                    // ConvertRadixChar(..., true) is applied before parsing. Text that still fails
                    // to parse goes to the invalid-input message, and the box keeps its color.
                    if (double.TryParse(common.language.ConvertRadixChar(txtCS.Text.Trim(), true), out newValTmp))
                    {
                        DialogResult result = DialogResult.Yes;

                        // The distance from 1.0 is rounded to six decimals before the comparison.
                        // 1.15 gives 0.1499999999999999 in double arithmetic, which rounds to 0.15
                        // and so still asks; 1.1 gives 0.1 and goes through without a prompt.
                        if ((Math.Round(Math.Abs(1.0 - newValTmp) * 1000000.0) / 1000000.0) >= 0.15)
                        {
                            result = MessageBox.Show(
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_That_is_a_huge_change_in_span__, 1.0),
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_Very_large_span_value, 1.0),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                        }

                        // Answering No skips the device exchange, but the box still turns White
                        // below, so the unsent entry no longer shows as edited.
                        if (result == DialogResult.Yes)
                        {
                            // The timer is paused before any device traffic and restarted after
                            // DoEvents at the end of this block.
                            SetTimer(false);

                            if (dut.NewXdu)
                            {
                                // ":{" is sent ahead of CAL_SPAN on the newer command set; its
                                // reply is not read.
                                cmd = dut.CmdHeader + ":{";
                                dut.Talk(cmd);

                                // "G" with Constants.SIGNIFICANT_FIGURES_9000 caps the value at
                                // that many significant digits before it is sent.
                                cmd = dut.CmdHeader + "CAL_SPAN " + newValTmp.ToString("G" + Constants.SIGNIFICANT_FIGURES_9000.ToString());
                                dut.Talk(cmd);

                                cmd = dut.CmdHeader + "SPAN?";
                                // The span is queried back instead of trusting the entry, so dut
                                // and the box hold what the device reports. An empty or unparsable
                                // reply leaves both unchanged.
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Length >= 1 && double.TryParse(dummy.Trim(), out newValTmp))
                                {
                                    dut.SetSpan(newValTmp);
                                    // Scientific display shows the reply text as received; decimal
                                    // display shows dut.GetSpan() passed through
                                    // ConvertRadixChar(..., false).
                                    if (scientificToolStripMenuItem.Checked == true)
                                    {
                                        txtCS.Text = dummy.Trim();
                                    }
                                    else
                                    {
                                        txtCS.Text = common.language.ConvertRadixChar(dut.GetSpan().ToString(), false);
                                    }
                                }
                            }
                            else
                            {
                                // On the older command set, CALU goes to the current address
                                // before the new span value.
                                cmd = "#" + dut.GetAddress() + "CALU";
                                dut.Talk(cmd, true, true);

                                // The older set uses Constants.SIGNIFICANT_FIGURES, not the newer
                                // set's constant, for the digits sent with SC.
                                cmd = "#" + dut.GetAddress() + "SC " + newValTmp.ToString("G" + Constants.SIGNIFICANT_FIGURES.ToString());
                                dut.Talk(cmd, true, true);

                                cmd = "#" + dut.GetAddress() + "SC?";
                                dummy = dut.Talk(cmd).Trim();
                                // The reply must split into at least two space-separated words,
                                // and the last word is taken as the span. For example, a two-word
                                // reply ending in 1.0025 stores 1.0025.
                                if (dummy.Split(' ').Length >= 2)
                                {
                                    string[] theArray = dummy.Split(' ');
                                    if (double.TryParse(theArray[dummy.Split(' ').Length - 1].Trim(), out newValTmp))
                                    {
                                        dut.SetSpan(newValTmp);
                                        // The box shows the reply's word after ConvertRadixChar,
                                        // not dut's stored copy.
                                        txtCS.Text = common.language.ConvertRadixChar(theArray[dummy.Split(' ').Length - 1].Trim(),false);
                                    }
                                }
                            }
                            // DoEvents lets pending window messages run before the timer restarts.
                            Application.DoEvents();
                            SetTimer(true);
                        }

                        // Reached after any parsable entry, whether it was sent or declined.
                        txtCS.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1.0), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    // Any key other than Enter, including control keys such as Backspace, marks
                    // the box as edited but not yet sent.
                    txtCS.BackColor = System.Drawing.Color.Tomato;
                }
            }
            catch
            {
                // Any exception in the handler, including one from a device exchange, sets
                // log.Error, restores the default cursor and shows the error phrase tagged "CS A",
                // which names this handler.
                log.Error = true;
                Cursor = Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": CS A", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Enter in a filter box sends an integer filter value to the device. The value the device
        /// reports back is then stored in dut and shown.
        /// </summary>
        void CheckKeys_txtFL(Object sender, KeyPressEventArgs e)
        {
            TextBox txtFL;

            try
            {
                switch (dut.eRange)
                {
                    case cTransducer.eActiveRange.AR_CHANNELB:
                    case cTransducer.eActiveRange.AR_TURNDOWN2:
                        txtFL = txtFL1;
                        break;

                    case cTransducer.eActiveRange.AR_SINGLE:
                    case cTransducer.eActiveRange.AR_TURNDOWN1:
                    default:
                        txtFL = txtFL0;
                        break;
                }

                if (e.KeyChar == '\r')
                {
                    int Tmp;

                    // int.TryParse rejects fractional text, so an entry such as 5.5 takes the
                    // invalid-input branch.
                    if (int.TryParse(common.language.ConvertRadixChar(txtFL.Text.Trim(),true), out Tmp))
                    {
                        // Both limits are inclusive: 0 and 99 are sent, while -1 or 100 shows the
                        // range warning and puts dut.GetFilter() back in the box.
                        if ((Tmp >= 0) && (Tmp <= 99))
                        {
                            SetTimer(false);

                            if (dut.NewXdu)
                            {
                                cmd = dut.CmdHeader + "FILTER " + Tmp.ToString();
                                dut.Talk(cmd);

                                cmd = dut.CmdHeader + "FILTER?";
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Length >= 1)
                                {
                                    // Convert.ToInt32 throws on a reply that is not an integer,
                                    // which ends in the "FL A" error message instead of a skipped
                                    // update.
                                    dut.SetFilter(Convert.ToInt32(dummy));
                                    txtFL.Text = dut.GetFilter().ToString();
                                }
                            }
                            else
                            {
                                cmd = "#" + dut.GetAddress() + "FL " + Tmp.ToString();
                                dut.Talk(cmd, true, true);
                                cmd = "#" + dut.GetAddress() + "FL?";
                                dummy = dut.Talk(cmd).Trim();
                                // The value is the last word of a reply of two or more words. On a
                                // parse failure, dut and the box keep their previous filter.
                                if (dummy.Split(' ').Length >= 2)
                                {
                                    Tmp = 0;
                                    string[] theArray = dummy.Split(' ');
                                    if (int.TryParse(theArray[dummy.Split(' ').Length - 1].Trim(), out Tmp))
                                    {
                                        dut.SetFilter(Tmp);
                                        // The integer reply word is shown as is, with no radix
                                        // conversion.
                                        txtFL.Text = theArray[dummy.Split(' ').Length - 1].Trim();
                                    }
                                }
                            }
                        }
                        else
                        {
                            Cursor = Cursors.Default;
                            MessageBox.Show(
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_Filter_must_be_between__, 1.0),
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_filter_value, 1.0),
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning);
                            txtFL.Text = dut.GetFilter().ToString();
                        }
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                        MessageBox.Show(
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1.0),
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_filter_value, 1.0),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }

                    // These closing steps run on every Enter press, whether the value was sent,
                    // out of range or unparsable.
                    txtFL.BackColor = System.Drawing.Color.White;
                    Application.DoEvents();
                    SetTimer(true);
                }
                else
                {
                    // A non-Enter key only recolors the box; nothing is sent.
                    txtFL.BackColor = System.Drawing.Color.Tomato;
                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                // The error message carries the tag "FL A" so it can be traced to this handler.
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": FL A", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Enter in a zero box sends the typed zero to the device, asking first when it is large
        /// relative to the span. The zero the device reports back is stored in dut and shown.
        /// </summary>
        void CheckKeys_txtCZ(Object sender, KeyPressEventArgs e)
        {
            TextBox txtCZ;

            try
            {
                switch (dut.eRange)
                {
                    case cTransducer.eActiveRange.AR_CHANNELB:
                    case cTransducer.eActiveRange.AR_TURNDOWN2:
                        txtCZ = txtCZ1;
                        break;

                    case cTransducer.eActiveRange.AR_SINGLE:
                    case cTransducer.eActiveRange.AR_TURNDOWN1:
                    default:
                        txtCZ = txtCZ0;
                        break;
                }

                if (e.KeyChar == '\r')
                {
                    double newValTmp;
                    if (double.TryParse(common.language.ConvertRadixChar(txtCZ.Text.Trim(), true), out newValTmp))
                    {
                        DialogResult result = DialogResult.Yes;

                        // the older set keeps the zero box in the transducer's unit
                        if (dut.NewXdu)
                            newValTmp = common.ConvertUnits(newValTmp, dut.GetActiveUnitCode(), dut.GetNativeUnitCode());

                        // The zero is taken as a percentage of dut.GetPSpan(true), in either sign.
                        // With that at 100, an entry of 25 gives 25% and asks; exactly 20 does
                        // not, because the test is strictly greater.
                        if (Math.Abs(newValTmp / dut.GetPSpan(true) * 100.0) > 20.0)
                        {
                            result = MessageBox.Show(
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_That_is_a_huge_change_in_zero__, 1.0),
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_Very_large_zero_value, 1.0),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                        }

                        // As with the span, declining skips the device exchange but the box still
                        // turns White.
                        if (result == DialogResult.Yes)
                        {
                            SetTimer(false);

                            if (dut.NewXdu)
                            {
                                cmd = dut.CmdHeader + ":{";
                                dut.Talk(cmd);

                                // CAL_ZERO carries the value already converted to the native unit,
                                // formatted to Constants.SIGNIFICANT_FIGURES_9000 significant
                                // digits.
                                cmd = dut.CmdHeader + "CAL_ZERO " + newValTmp.ToString("G" + Constants.SIGNIFICANT_FIGURES_9000.ToString());
                                dut.Talk(cmd);

                                cmd = dut.CmdHeader + "ZERO?";
                                // Only a non-empty reply that parses updates dut and the box.
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Length >= 1 && double.TryParse(dummy.Trim(), out newValTmp))
                                {
                                    // The readback is stored through SetZero(..., true). Decimal
                                    // mode then shows dut.GetZero(false), while scientific mode
                                    // shows the reply text.
                                    dut.SetZero(newValTmp, true);
                                    if (scientificToolStripMenuItem.Checked == true)
                                    {
                                        txtCZ.Text = dummy.Trim();
                                    }
                                    else
                                    {
                                        txtCZ.Text = common.language.ConvertRadixChar(dut.GetZero(false).ToString(), false);
                                    }
                                }
                            }
                            else
                            {
                                // The older set sends CALU and then ZC with the value exactly as
                                // typed, with no unit conversion.
                                cmd = "#" + dut.GetAddress() + "CALU";
                                dut.Talk(cmd, true, true);

                                cmd = "#" + dut.GetAddress() + "ZC " + newValTmp.ToString("G" + Constants.SIGNIFICANT_FIGURES.ToString());
                                dut.Talk(cmd, true, true);

                                cmd = "#" + dut.GetAddress() + "ZC?";
                                dummy = dut.Talk(cmd).Trim();
                                // Same last-word rule as the other older-set readbacks: two or
                                // more words are needed, and the last one is the zero.
                                if (dummy.Split(' ').Length >= 2)
                                {
                                    string[] theArray = dummy.Split(' ');
                                    if (double.TryParse(theArray[dummy.Split(' ').Length - 1].Trim(), out newValTmp))
                                    {
                                        dut.SetZero(newValTmp, true);
                                        txtCZ.Text = common.language.ConvertRadixChar(theArray[dummy.Split(' ').Length - 1].Trim(), false);
                                    }
                                }
                            }
                            Application.DoEvents();
                            SetTimer(true);
                        }

                        txtCZ.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1.0), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    txtCZ.BackColor = System.Drawing.Color.Tomato;
                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                // The error message carries the tag "CZ A".
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": CZ A", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Enter in an address box sets the device address. Anything other than one letter, digit
        /// or "*" shows a warning and restores dut.GetAddress().
        /// </summary>
        void CheckKeys_txtAdd(Object sender, KeyPressEventArgs e)
        {
            TextBox txtAdd;

            try
            {
                switch (dut.eRange)
                {
                    case cTransducer.eActiveRange.AR_CHANNELB:
                    case cTransducer.eActiveRange.AR_TURNDOWN2:
                        txtAdd = txtAdd1;
                        break;

                    case cTransducer.eActiveRange.AR_SINGLE:
                    case cTransducer.eActiveRange.AR_TURNDOWN1:
                    default:
                        txtAdd = txtAdd0;
                        break;
                }

                if (e.KeyChar == '\r')
                {
                    string sAddress = txtAdd.Text.Trim();

                    // Length is checked on trimmed text: "" and "AB" fail here, while " 7 " passes
                    // as "7".
                    if (sAddress.Length != 1)
                    {
                        MessageBox.Show(
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Address_must_be_1__, 1.0),
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_Address, 1.0),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        txtAdd.Text = dut.GetAddress();
                    }
                    else if (!Char.IsLetterOrDigit(sAddress[0]) && sAddress != "*")
                    {
                        // Char.IsLetterOrDigit accepts any Unicode letter or digit. "*" is the
                        // only other character allowed.
                        MessageBox.Show(
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Address_must_be_alphanumberic__, 1.0),
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_Address, 1.0),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        txtAdd.Text = dut.GetAddress();
                    }
                    else
                    {
                        SetTimer(false);

                        if (dut.NewXdu)
                        {
                            // The ADDRESS command goes out under the current CmdHeader, before the
                            // header is rebuilt below.
                            cmd = dut.CmdHeader + "ADDRESS " + sAddress;
                            dut.Talk(cmd);
                            dut.SetAddress(sAddress);
                            // An empty CmdHeader stays empty. A non-empty one becomes "#" plus the
                            // new address, so the ADDRESS? query that follows goes to the new
                            // address; moving the query above this step would send it under the
                            // old header.
                            if (dut.CmdHeader != "")
                            {
                                dut.CmdHeader = "#" + sAddress;
                            }

                            cmd = dut.CmdHeader + "ADDRESS?";
                            dummy = dut.Talk(cmd).Trim();
                            // Only a one-character reply replaces the address already stored from
                            // the entry.
                            if (dummy.Length == 1)
                            {
                                dut.SetAddress(dummy);
                            }
                        }
                        else
                        {
                            // The older set has no readback: dut keeps the entered address once
                            // the command has been sent to the old address.
                            cmd = "#" + dut.GetAddress() + "ADDRESS " + sAddress;
                            dut.Talk(cmd, true, true);
                            dut.SetAddress(sAddress);
                        }
                        // The box shows dut's address on both paths, which may be the reply rather
                        // than the entry.
                        txtAdd.Text = dut.GetAddress();

                        Application.DoEvents();
                        SetTimer(true);
                    }

                    txtAdd.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    txtAdd.BackColor = System.Drawing.Color.Tomato;
                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                // The error message carries the tag "ADDRESS A".
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": ADDRESS A", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Enter in a calibration-date box sends six digits to the device and shows the value the
        /// device reports back.
        /// </summary>
        void CheckKeys_txtDOC(Object sender, KeyPressEventArgs e)
        {
            TextBox txtDOC;

            try
            {
                switch (dut.eRange)
                {
                    case cTransducer.eActiveRange.AR_CHANNELB:
                    case cTransducer.eActiveRange.AR_TURNDOWN2:
                        txtDOC = txtDOC1;
                        break;

                    case cTransducer.eActiveRange.AR_SINGLE:
                    case cTransducer.eActiveRange.AR_TURNDOWN1:
                    default:
                        txtDOC = txtDOC0;
                        break;
                }

                if (e.KeyChar == '\r')
                {
                    // Commas are stripped first, so "12,34,56" and "123456" both reach the check
                    // as "123456".
                    string sDOC = txtDOC.Text.Trim().Replace(",", "");

                    // Exactly six ASCII digits, anchored at both ends. Five or seven digits,
                    // letters or an inner space all fail.
                    if (System.Text.RegularExpressions.Regex.IsMatch(sDOC, "^[0-9]{6}$"))
                    {
                        SetTimer(false);

                        if (dut.NewXdu)
                        {
                            // The newer set takes the digits as three comma-separated pairs, so
                            // "123456" is sent as "12,34,56".
                            cmd = dut.CmdHeader + "CAL_DATE " + sDOC.Substring(0, 2) + "," + sDOC.Substring(2, 2) + "," + sDOC.Substring(4, 2);
                            dut.Talk(cmd);

                            cmd = dut.CmdHeader + "CAL_DATE?";
                            dummy = dut.Talk(cmd).Trim();
                            // A reply with fewer than two comma-separated fields is ignored.
                            // Otherwise the whole reply is stored in dut and the box shows
                            // dut.GetDOC().
                            if (dummy.Split(',').Length >= 2)
                            {
                                dut.SetDOC(dummy);
                                txtDOC.Text = dut.GetDOC();
                            }
                        }
                        else
                        {
                            // The older set takes the six digits unseparated, and its DC? reply
                            // carries the value as its last word.
                            cmd = "#" + dut.GetAddress() + "DC " + sDOC;
                            dut.Talk(cmd, true, true);

                            cmd = "#" + dut.GetAddress() + "DC?";
                            dummy = dut.Talk(cmd).Trim();
                            if (dummy.Split(' ').Length >= 2)
                            {
                                dut.SetDOC(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
                                txtDOC.Text = dut.GetDOC();
                            }
                        }

                        Application.DoEvents();
                        SetTimer(true);
                    }
                    else
                    {
                        MessageBox.Show(
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Date_of_calibration_must_be_6_, 1.0),
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_Date_of_Calibration, 1.0),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        // A rejected entry is replaced by the value dut already holds.
                        txtDOC.Text = dut.GetDOC();
                    }

                    txtDOC.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    txtDOC.BackColor = System.Drawing.Color.Tomato;
                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": DC A", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Enter in a certificate-ID box sends up to 16 characters of text to the device, then
        /// stores and shows the text read back.
        /// </summary>
        void CheckKeys_txtDKD(Object sender, KeyPressEventArgs e)
        {
            TextBox txtDKD;

            try
            {
                switch (dut.eRange)
                {
                    case cTransducer.eActiveRange.AR_CHANNELB:
                    case cTransducer.eActiveRange.AR_TURNDOWN2:
                        txtDKD = txtDKD1;
                        break;

                    case cTransducer.eActiveRange.AR_SINGLE:
                    case cTransducer.eActiveRange.AR_TURNDOWN1:
                    default:
                        txtDKD = txtDKD0;
                        break;
                }

                if (e.KeyChar == '\r')
                {
                    string sDKD = txtDKD.Text.Trim();

                    // The limit is on trimmed length, so an empty entry is accepted and sent. With
                    // 17 or more characters, the warning appears and the box keeps the rejected
                    // text.
                    if (sDKD.Length <= 16)
                    {
                        SetTimer(false);

                        if (dut.NewXdu)
                        {
                            cmd = dut.CmdHeader + "STRING2 " + sDKD;
                            dut.Talk(cmd);

                            cmd = dut.CmdHeader + "STRING2?";
                            dummy = dut.Talk(cmd).Trim();
                            // The newer set's reply is stored whole, with no length or format
                            // check.
                            dut.SetDKD(dummy);
                        }
                        else
                        {
                            cmd = "#" + dut.GetAddress() + "DKD " + sDKD;
                            dut.Talk(cmd, true, true);

                            cmd = "#" + dut.GetAddress() + "DKD?";
                            dummy = dut.Talk(cmd).Trim();
                            var strTemp = "";
                            // The reply's first two space-separated words are dropped, and the
                            // rest are rejoined with a space after each, then trimmed. A four-word
                            // reply keeps its third and fourth words; a reply of two words or
                            // fewer stores an empty string.
                            for (int i = 2; i < dummy.Split(' ').Length; i++)
                            {
                                strTemp = strTemp + dummy.Split(' ')[i] + " ";
                            }
                            dut.SetDKD(strTemp.Trim());
                        }
                        // The box shows dut's copy on both paths, so it reflects the readback
                        // rather than the entry.
                        txtDKD.Text = dut.GetDKD();

                        Application.DoEvents();
                        SetTimer(true);
                    }
                    else
                    {
                        MessageBox.Show(
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Cal_Cert_ID_can_only_be_a_max__, 1.0),
                            common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_Cal_Cert_ID, 1.0),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }

                    txtDKD.BackColor = System.Drawing.Color.White;
                }
                else
                {
                    txtDKD.BackColor = System.Drawing.Color.Tomato;
                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": DKD A", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Both branches of this handler are empty; only the catch does work.
        /// </summary>
        void txtInterval_KeyPress(Object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {

                }
                else
                {

                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": Interval", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Toggles data collection. While bCollectData is set, a click stops it; otherwise a save
        /// dialog picks the file, and collection starts only if the user confirms.
        /// </summary>
        private void btnCollect_Click(object sender, EventArgs e)
        {
            if (bCollectData)
            {
                // Stopping only clears the flag and relabels the button; sDataCollection_FilePath
                // keeps the last file chosen.
                bCollectData = false;
                btnCollect.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Collect_Data, 1.0);
            }
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = common.language.FindPhrase(cLanguage.Phrases.Phrases_Save_as, 1.0);
                // Cancelling the dialog leaves bCollectData false and the button text unchanged.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    sDataCollection_FilePath = saveFileDialog.FileName;
                    // timeIntervalStart is reset to DateTime.MinValue each time a new file is
                    // chosen.
                    timeIntervalStart = DateTime.MinValue;
                    bCollectData = true;
                    btnCollect.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Stop_Collect, 1.0);
                }
            }
        }

        // one line of the data collection file: two values separated by a tab
        private void CollectData(string sValue1, string sValue2)
        {
            // AppendAllText opens, appends and closes the file on each call, and creates it if
            // missing. An existing file picked in the dialog is therefore added to, not
            // overwritten, and each line ends with CR LF.
            System.IO.File.AppendAllText(sDataCollection_FilePath, sValue1 + "\t" + sValue2 + "\r\n");
        }

        /// <summary>
        /// Toggles the tare. When none is held, the current pressure reading becomes the tare; when
        /// one is held, it is set back to 0. The button is then refreshed from the tare actually in
        /// effect.
        /// </summary>
        private void btnTare_Click(object sender, EventArgs e)
        {
            try
            {
                // the newer transducers but the CPT6030 hold the tare themselves
                bool bXduTare = dut.NewXdu && dut.GetModel() != "CPT6030";
                // With bXduTare, the transducer is asked, and only a reply of exactly "0" means no
                // tare. Otherwise the program's own value from dut.GetTare() decides.
                if (bXduTare ? dut.Talk(dut.CmdHeader + "TARE?", true, false) == "0" : dut.GetTare() == 0)
                {
                    SetTimer(false);

                    if (dut.NewXdu)
                    {
                        // The newer set reads the pressure with PRESS? and parses the whole
                        // trimmed reply.
                        cmd = dut.CmdHeader + "PRESS?";
                        dummy = dut.Talk(cmd).Trim();
                    }
                    else
                    {
                        cmd = "#" + dut.GetAddress() + "?";
                        dummy = dut.Talk(cmd).Trim();
                        // The older set's reply carries the reading as its last space-separated
                        // word.
                        dummy = dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim();
                    }
                    double dTare;
                    // Parsed with the invariant culture and Float style, so the decimal point must
                    // be '.' and exponents such as "1.5E-3" are accepted. A failed parse sets no
                    // tare, but the timer is still restarted.
                    if (double.TryParse(dummy, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dTare))
                    {
                        if (bXduTare)
                        {
                            // Sent with eight significant digits; for example, 12.3456789 goes out
                            // as 12.345679.
                            cmd = dut.CmdHeader + "TARE " + dTare.ToString("G8");
                            dut.Talk(cmd, true, false);
                        }
                        else
                        {
                            dut.SetTare(dTare);
                        }
                    }

                    Application.DoEvents();
                    SetTimer(true);
                }
                else if (bXduTare)
                {
                    // Clearing the tare needs no pressure reading: the transducer is told 0, or
                    // dut's tare is zeroed.
                    cmd = dut.CmdHeader + "TARE 0";
                    dut.Talk(cmd, true, false);
                }
                else
                {
                    dut.SetTare(0);
                }

                // the button shows the tare now held: the transducer's, as refreshScreen does, or the program's
                bool bTared = bXduTare ? dut.Talk(dut.CmdHeader + "TARE?", true, false) != "0" : dut.GetTare() != 0;
                btnTare.Text = common.language.FindPhrase(bTared ? cLanguage.Phrases.Phrases_Reset_Tare : cLanguage.Phrases.Phrases_Tare, 1.0);
                btnTare.BackColor = bTared ? System.Drawing.Color.LimeGreen : System.Drawing.SystemColors.ControlLight;
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": Tare", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Applies the unit picked in the active range's combo box. The value is the integer code
        /// before the first ':', so "7:name" gives 7, and text whose first field is not an integer
        /// changes nothing.
        /// </summary>
        private void comboUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextBox txtMin, txtMax, txtCZ;
            ComboBox comboUnits;

            try
            {
                if (dut.eRange == cTransducer.eActiveRange.AR_CHANNELB ||
                    dut.eRange == cTransducer.eActiveRange.AR_TURNDOWN2)
                {
                    txtMin = txtMin1;
                    txtMax = txtMax1;
                    txtCZ = txtCZ1;
                    comboUnits = comboUnits1;
                }
                else
                {
                    txtMin = txtMin0;
                    txtMax = txtMax0;
                    txtCZ = txtCZ0;
                    comboUnits = comboUnits0;
                }

                int iUnitCode;
                if (Int32.TryParse(comboUnits.Text.Trim().Split(':')[0], out iUnitCode))
                {
                    // bUnitCodeChange is raised for every code that parses, on both command sets.
                    bUnitCodeChange = true;
                    if (dut.NewXdu)
                    {
                        // the transducer reports in its unit: change it there
                        SetTimer(false);

                        // The newer set changes the unit on the device itself, then sets both the
                        // native and the active code to it so the two agree.
                        cmd = dut.CmdHeader + "UNIT_INDEX " + iUnitCode.ToString();
                        dut.Talk(cmd);
                        dut.SetNativeUnitCode(iUnitCode);
                        dut.SetActiveUnitCode(iUnitCode);

                        double dValue;
                        // Min, max and zero are read again after the change, and each box updates
                        // only when its own reply parses. Scientific mode shows the reply, decimal
                        // mode the dut getter's value.
                        cmd = dut.CmdHeader + "RANGE_MIN?";
                        dummy = dut.Talk(cmd).Trim();
                        if ((dummy.Length >= 1) && (double.TryParse(dummy, out dValue)))
                        {
                            dut.SetPMin(dValue);
                            txtMin.Text = scientificToolStripMenuItem.Checked ? dummy : common.language.ConvertRadixChar(dut.GetPMin(false).ToString());
                        }
                        cmd = dut.CmdHeader + "RANGE_MAX?";
                        dummy = dut.Talk(cmd).Trim();
                        if ((dummy.Length >= 1) && (double.TryParse(dummy, out dValue)))
                        {
                            dut.SetPMax(dValue);
                            txtMax.Text = scientificToolStripMenuItem.Checked ? dummy : common.language.ConvertRadixChar(dut.GetPMax(false).ToString());
                        }
                        cmd = dut.CmdHeader + "ZERO?";
                        dummy = dut.Talk(cmd).Trim();
                        if ((dummy.Length >= 1) && (double.TryParse(dummy, out dValue)))
                        {
                            dut.SetZero(dValue, true);
                            txtCZ.Text = scientificToolStripMenuItem.Checked ? dummy : common.language.ConvertRadixChar(dut.GetZero(false).ToString());
                        }

                        Application.DoEvents();
                        SetTimer(true);
                    }
                    else
                    {
                        // the reading and the range are converted from the transducer's unit on display; the zero box stays in it
                        dut.SetActiveUnitCode(iUnitCode);
                        // No command is sent on the older set; only the min and max boxes are
                        // refilled from dut once the active code has changed.
                        txtMin.Text = common.language.ConvertRadixChar(dut.GetPMin(false).ToString());
                        txtMax.Text = common.language.ConvertRadixChar(dut.GetPMax(false).ToString());
                    }
                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                // The error message carries the tag "Units".
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": Units", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        // Decimal Point Location
        int GetMaxDecimalPoint(Double maxRange, int maxResolution)
        {
            // Returns how many powers of ten, counted down from 10^(maxResolution-1), exceed
            // maxRange, stopping at the first one that does not.
            Int32 pRange;
            int deciPoint;

            // A resolution of 0 returns 1 at once, not 0.
            if (maxResolution == 0)
            {
                return 1;
            }
            else
            {
                // pRange starts at 10^(maxResolution-1), e.g. 1000 for a resolution of 4. Each
                // pass divides it by 10 until integer division reaches 0.
                pRange = (Int32)Math.Pow(10, maxResolution - 1);
                deciPoint = 0;
                // The small upward nudge makes a value that falls just short of a power of ten
                // through rounding, such as 99.9999999, count as reaching 100.
                maxRange *= 1.00000001;
                // With resolution 4: 250 stops at 100 and returns 1, 5 stops at 1 and returns 3,
                // and 0.5 passes all four powers and returns 4.
                while (pRange > 0)
                {
                    if (maxRange < pRange)
                    {
                        ++deciPoint;
                    }
                    else
                    {
                        break;
                    }
                    pRange = pRange / 10;
                }
                // A negative maxResolution makes Math.Pow less than 1, which casts to 0, so the
                // loop is skipped and 0 is returned.
                return deciPoint;
            }
        }

        /// <summary>
        /// Stops the timer thread, writes saved device settings back and ends the device session
        /// before control returns to the main form.
        /// </summary>
        private void FormCal_FormClosing(object sender, FormClosingEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (timer_thread_instance != null)
                {
                    // After timerThreadActive is cleared, the form pumps messages until timerDone
                    // is set, then allows the thread 1000 ms to finish before aborting it.
                    timerThreadActive = false;

                    while (!timerDone) Application.DoEvents();

                    timer_thread_instance.Join(1000);
                    if (timer_thread_instance.IsAlive) timer_thread_instance.Abort();
                    // The thread reference is dropped so no later code joins it again.
                    timer_thread_instance = null;
                }
                else
                {
                    timerThreadActive = false;
                }

                // A non-empty OutputMask is written back with OUTPUT_MASK and followed by SAVE,
                // which is sent without CmdHeader.
                if (OutputMask != "")
                {
                    cmd = dut.CmdHeader + "OUTPUT_MASK " + OutputMask;
                    dummy = dut.Talk(cmd);
                    dummy = dut.Talk("SAVE");
                }

                // A non-empty OrigCmdSet is restored with cmd_set and likewise followed by a bare
                // SAVE.
                if (OrigCmdSet != "")
                {
                    cmd = dut.CmdHeader + "cmd_set " + OrigCmdSet;
                    dummy = dut.Talk(cmd);
                    dummy = dut.Talk("SAVE");
                }

                // EndTalk runs on both the normal and the exception path.
                dut.EndTalk();
                Cursor.Current = Cursors.Default;

            }
            catch
            {
                dut.EndTalk();
                Cursor.Current = Cursors.Default;
            }

            // log.ActiveForm returns to AF_MAIN after the try, whether or not closing raised an
            // exception.
            log.ActiveForm = eActiveForm.AF_MAIN;
        }

        private void txtReading_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Enter in the analog zero box converts the entry from the active to the native unit, on
        /// both command sets. It asks first for a large value, then writes it and shows the
        /// readback; dut is not updated.
        /// </summary>
        void CheckKeys_txtAZ(Object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    double newValTmp;

                    if (double.TryParse(common.language.ConvertRadixChar(txtAZ.Text.Trim(), true), out newValTmp))
                    {
                        DialogResult result = DialogResult.Yes;

                        // Unlike the zero box, the analog zero is converted from the active unit
                        // whichever command set is in use.
                        newValTmp = common.ConvertUnits(newValTmp, dut.GetActiveUnitCode(), dut.GetNativeUnitCode());

                        // The converted value is compared with 0.1 after six-decimal rounding, in
                        // either sign: -0.1 and 0.1 ask, while 0.09 does not.
                        if ((Math.Round(Math.Abs(newValTmp) * 1000000.0) / 1000000.0) >= 0.1)
                        {
                            result = MessageBox.Show(
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_That_is_a_huge_change_in_zero__, 1.0),
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_Very_large_zero_value, 1.0),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                        }

                        if (result == DialogResult.Yes)
                        {
                            SetTimer(false);
                            // ":{" or CALU always goes out before the ANA_ZERO or VZC write in the
                            // next block.
                            if (dut.NewXdu)
                            {
                                cmd = dut.CmdHeader + ":{";
                                dut.Talk(cmd);
                            }
                            else
                            {
                                cmd = "#" + dut.GetAddress() + "CALU";
                                dut.Talk(cmd, true, true);
                            }

                            if (dut.NewXdu)
                            {
                                // The newer set writes ANA_ZERO with
                                // Constants.SIGNIFICANT_FIGURES_9000 significant digits and then
                                // reads it back.
                                cmd = dut.CmdHeader + "ANA_ZERO " + newValTmp.ToString("G" + Constants.SIGNIFICANT_FIGURES_9000.ToString());
                                dut.Talk(cmd);

                                cmd = dut.CmdHeader + "ANA_ZERO?";
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Length >= 1 && double.TryParse(dummy.Trim(), out newValTmp))
                                {
                                    if (scientificToolStripMenuItem.Checked == true)
                                    {
                                        txtAZ.Text = dummy.Trim();
                                    }
                                    else
                                    {
                                        // Decimal mode shows the parsed reply itself, since dut
                                        // holds no copy of this value.
                                        txtAZ.Text = common.language.ConvertRadixChar(newValTmp.ToString(), false);
                                    }
                                }
                            }
                            else
                            {
                                // The older set writes VZC and takes the last word of a
                                // two-or-more-word VZC? reply.
                                cmd = "#" + dut.GetAddress() + "VZC " + newValTmp.ToString("G" + Constants.SIGNIFICANT_FIGURES.ToString());
                                dut.Talk(cmd, true, true);

                                cmd = "#" + dut.GetAddress() + "VZC?";
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Split(' ').Length >= 2)
                                {
                                    string[] theArray = dummy.Split(' ');
                                    if (double.TryParse(theArray[dummy.Split(' ').Length - 1].Trim(), out newValTmp))
                                    {
                                        txtAZ.Text = common.language.ConvertRadixChar(theArray[dummy.Split(' ').Length - 1].Trim(), false);
                                    }
                                }
                            }

                            Application.DoEvents();
                            SetTimer(true);
                        }

                        txtAZ.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1.0), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    txtAZ.BackColor = System.Drawing.Color.Tomato;
                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                // The error message carries the tag "VZC A".
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": VZC A", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Enter in the analog span box writes the entry to the device, asking first when it lies
        /// 0.15 or more from 1. Only the box shows the readback.
        /// </summary>
        void CheckKeys_txtAS(Object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    double newValTmp;

                    if (double.TryParse(common.language.ConvertRadixChar(txtAS.Text.Trim(), true), out newValTmp))
                    {
                        DialogResult result = DialogResult.Yes;

                        // Same six-decimal rounding as the span box, so 1.15 and 0.85 both ask.
                        if ((Math.Round(Math.Abs(1.00 - newValTmp) * 1000000.0) / 1000000.0) >= 0.15)
                        {
                            result = MessageBox.Show(
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_That_is_a_huge_change_in_span__, 1.0),
                                common.language.FindPhrase(cLanguage.Phrases.Phrases_Very_large_span_value, 1.0),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                        }

                        if (result == DialogResult.Yes)
                        {
                            SetTimer(false);

                            // ":{" or CALU is sent before the span value.
                            if (dut.NewXdu)
                            {
                                cmd = dut.CmdHeader + ":{";
                                dut.Talk(cmd);
                            }
                            else
                            {
                                cmd = "#" + dut.GetAddress() + "CALU";
                                dut.Talk(cmd, true, true);
                            }

                            if (dut.NewXdu)
                            {
                                // The newer set writes ANA_SPAN and shows the ANA_SPAN? reply, raw
                                // or reformatted depending on the display mode.
                                cmd = dut.CmdHeader + "ANA_SPAN " + newValTmp.ToString("G" + Constants.SIGNIFICANT_FIGURES_9000.ToString());
                                dut.Talk(cmd);

                                cmd = dut.CmdHeader + "ANA_SPAN?";
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Length >= 1 && double.TryParse(dummy.Trim(), out newValTmp))
                                {
                                    if (scientificToolStripMenuItem.Checked == true)
                                    {
                                        txtAS.Text = dummy.Trim();
                                    }
                                    else
                                    {
                                        txtAS.Text = common.language.ConvertRadixChar(newValTmp.ToString(), false);
                                    }
                                }
                            }
                            else
                            {
                                // The older set writes VSC and takes the last word of the VSC?
                                // reply.
                                cmd = "#" + dut.GetAddress() + "VSC " + newValTmp.ToString("G" + Constants.SIGNIFICANT_FIGURES.ToString());
                                dut.Talk(cmd, true, true);

                                cmd = "#" + dut.GetAddress() + "VSC?";
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Split(' ').Length >= 2)
                                {
                                    string[] theArray = dummy.Split(' ');
                                    if (double.TryParse(theArray[dummy.Split(' ').Length - 1].Trim(), out newValTmp))
                                    {
                                        txtAS.Text = common.language.ConvertRadixChar(theArray[dummy.Split(' ').Length - 1].Trim(), false);
                                    }
                                }
                            }

                            Application.DoEvents();
                            SetTimer(true);
                        }

                        txtAS.BackColor = System.Drawing.Color.White;
                    }
                    else
                    {
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1.0), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    txtAS.BackColor = System.Drawing.Color.Tomato;
                }
            }
            catch
            {
                log.Error = true;
                Cursor = Cursors.Default;
                // The error message carries the tag "VSC A".
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": VSC A", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void txtFL0_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pauses the timer, sends one command and restarts the timer. The newer set gets CERR, the
        /// older a plain "#" address query; the reply is not used.
        /// </summary>
        private void bRestartTimer_Click(object sender, EventArgs e)
        {
            SetTimer(false);

            if (dut.NewXdu)
            {
                cmd = dut.CmdHeader + "CERR";
                dummy = dut.Talk(cmd);
                
            }
            else
            {
                cmd = "#" + dut.GetAddress() + "?";
                dummy = dut.Talk(cmd);
            }

            Application.DoEvents();

            SetTimer(true);
        }

        private void selectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Switches to scientific display, saves NumFormat as true, and refills the active range's
        /// min, max, zero and span boxes with the device's raw replies.
        /// </summary>
        private void scientificToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetTimer(false);
            scientificToolStripMenuItem.Checked = true;
            decimalToolStripMenuItem.Checked = false;

            // The chosen item is disabled so it cannot be picked again while active, and the other
            // item is enabled.
            scientificToolStripMenuItem.Enabled = false;
            decimalToolStripMenuItem.Enabled = true;

            // Settings.Save persists the choice, so it is kept across runs.
            Properties.Settings.Default.NumFormat = true;
            Properties.Settings.Default.Save();

            TextBox txtMin, txtMax, txtCZ, txtCS;

            if (dut.eRange == cTransducer.eActiveRange.AR_CHANNELB ||
                dut.eRange == cTransducer.eActiveRange.AR_TURNDOWN2)
            {
                txtMin = txtMin1;
                txtMax = txtMax1;
                txtCZ = txtCZ1;
                txtCS = txtCS1;
            }
            else
            {
                txtMin = txtMin0;
                txtMax = txtMax0;
                txtCZ = txtCZ0;
                txtCS = txtCS0;
            }

            // Each box takes the trimmed reply as is. Every query here is prefixed with CmdHeader.
            txtMin.Text = dut.Talk(dut.CmdHeader + "RANGE_MIN?").Trim();
            txtMax.Text = dut.Talk(dut.CmdHeader + "RANGE_MAX?").Trim();
            txtCZ.Text = dut.Talk(dut.CmdHeader + "ZERO?").Trim();
            txtCS.Text = dut.Talk(dut.CmdHeader + "SPAN?").Trim();

            // The analog min, max, zero and span boxes are refilled only for model CPT6030.
            if (dut.GetModel() == "CPT6030")
            {
                txtAMin.Text = dut.Talk(dut.CmdHeader + "ANA_MIN?").Trim();
                txtAMax.Text = dut.Talk(dut.CmdHeader + "ANA_MAX?").Trim();
                txtAZ.Text = dut.Talk(dut.CmdHeader + "ANA_ZERO?").Trim();
                txtAS.Text = dut.Talk(dut.CmdHeader + "ANA_SPAN?").Trim();
            }

            Application.DoEvents();

            SetTimer(true);
            
        }

        /// <summary>
        /// Switches to decimal display, saves NumFormat as false, and rewrites the text already in
        /// the boxes in fixed-point form without querying the device.
        /// </summary>
        private void decimalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            decimalToolStripMenuItem.Checked = true;
            scientificToolStripMenuItem.Checked = false;

            decimalToolStripMenuItem.Enabled = false;
            scientificToolStripMenuItem.Enabled = true;

            Properties.Settings.Default.NumFormat = false;
            Properties.Settings.Default.Save();

            TextBox txtMin, txtMax, txtCZ, txtCS;

            if (dut.eRange == cTransducer.eActiveRange.AR_CHANNELB ||
                dut.eRange == cTransducer.eActiveRange.AR_TURNDOWN2)
            {
                txtMin = txtMin1;
                txtMax = txtMax1;
                txtCZ = txtCZ1;
                txtCS = txtCS1;
            }
            else
            {
                txtMin = txtMin0;
                txtMax = txtMax0;
                txtCZ = txtCZ0;
                txtCS = txtCS0;
            }

            // Each box is parsed again and formatted with dut.resolution decimals; for example,
            // "1.5E+02" with a resolution of 2 becomes "150.00".
            txtMin.Text = double.Parse(txtMin.Text).ToString("F" + dut.resolution);
            txtMax.Text = double.Parse(txtMax.Text).ToString("F" + dut.resolution);
            txtCZ.Text = double.Parse(txtCZ.Text).ToString("F" + dut.resolution);
            txtCS.Text = double.Parse(txtCS.Text).ToString("F" + dut.resolution);

            // The analog boxes are reformatted only for model CPT6030, as in the scientific
            // switch.
            if (dut.GetModel() == "CPT6030")
            {
                txtAMin.Text = double.Parse(txtAMin.Text).ToString("F" + dut.resolution);
                txtAMax.Text = double.Parse(txtAMax.Text).ToString("F" + dut.resolution);
                txtAZ.Text = double.Parse(txtAZ.Text).ToString("F" + dut.resolution);
                txtAS.Text = double.Parse(txtAS.Text).ToString("F" + dut.resolution);
            }
            Application.DoEvents();
            SetTimer(true);
        }

        /// <summary>
        /// Checks the RValue box on every key. The analog zero and two-point buttons are enabled
        /// only while the text the key would produce parses to a value from 249.5 to 250.5.
        /// </summary>
        private void txtRValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // the key is not in the text yet: two characters and a typed key make three
            if(txtRValue.Text.Length < 2)
            {
                // Fewer than two characters disables both buttons without any parsing.
                txtRValue.BackColor = System.Drawing.Color.Tomato;
                bAZ.Enabled = false;
                bATwoPoint.Enabled = false;
                return;
            }

            double dblResult = 0.0;
            string checkString = "";
            // Backspace drops the last character and other control keys leave the text as it is;
            // any other key is appended, so "250." followed by '3' checks "250.3".
            if(Char.IsControl(e.KeyChar))
            {
                checkString = txtRValue.Text.Substring(0, txtRValue.Text.Length - (e.KeyChar == '\b' ? 1 : 0));
            }
            else
            {
                checkString = txtRValue.Text + e.KeyChar;
            }
            // Invariant culture with Number style: '.' is the decimal point and ',' counts as a
            // group separator.
            if (Double.TryParse(checkString.Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dblResult))
            {
                // Both limits are inclusive. An accepted value is saved to the RValue setting at
                // once, and e.Handled stays false, so the key is still inserted normally.
                if(dblResult >= 249.5 && dblResult <= 250.5)
                {
                    txtRValue.BackColor = System.Drawing.Color.White;
                    Properties.Settings.Default.RValue = checkString.Trim();
                    Properties.Settings.Default.Save();
                    bAZ.Enabled = true;
                    bATwoPoint.Enabled = true;
                }
                else
                {
                    txtRValue.BackColor = System.Drawing.Color.Tomato;
                    bAZ.Enabled = false;
                    bATwoPoint.Enabled = false;
                }
            }
            else
            {
                txtRValue.BackColor = System.Drawing.Color.Tomato;
                bAZ.Enabled = false;
                bATwoPoint.Enabled = false;
            }         
        }

        /// <summary>
        /// Sets the analog zero from a voltage the user measured. The newer set combines it with
        /// averaged pressure readings; the older set writes its negative directly.
        /// </summary>
        private void bAZ_Click(object sender, EventArgs e)
        {
            int valuesCount = 0;
            double average = 0.0, total = 0.0, myPV = 0.0;
            // Room for 30 pressure readings; only the first valuesCount slots are filled and used.
            double[] values = new double[30];
            double myStdDev = 0.0;
            TextBox txtMin, txtMax;

            try
            {
                if (dut.eRange == cTransducer.eActiveRange.AR_TURNDOWN2 ||
                    dut.eRange == cTransducer.eActiveRange.AR_CHANNELB)
                {
                    txtMin = txtMin1;
                    txtMax = txtMax1;
                }
                else
                {
                    txtMin = txtMin0;
                    txtMax = txtMax0;
                }
                // The dialog returns its entry through log.BufferString. An empty string or
                // "-9999999999.99" counts as no entry and leads to the invalid-input message.
                dia_EnterNumericValue frmDiaEnter = new dia_EnterNumericValue(log,
                    common.language.FindPhrase(cLanguage.Phrases.Phrases_Enter_measured_voltage__, 1.0) + "volts :");
                frmDiaEnter.ShowDialog();
                if (log.BufferString.Trim() != "" &&
                        log.BufferString.Trim() != "-9999999999.99")
                {
                    SetTimer(false);
                    if (dut.NewXdu)
                    {
                        double correctionmA = 0.0;
                        if(double.TryParse(common.language.ConvertRadixChar(log.BufferString.Trim(), true), out myPV))
                        {
                            // The voltage divided by the RValue box, times 1000; for example, 0.5
                            // over 250 gives 2.0. An unparsable entry leaves the correction at 0.
                            correctionmA = myPV / Double.Parse(txtRValue.Text) * 1000.0;
                        }

                        valuesCount = 0;
                        // Takes 30 PRESS? readings and skips any that fail, so valuesCount can end
                        // below 30. When none parse, nothing is written.
                        for (int valueCounter = 0; valueCounter < 30; valueCounter++)
                        {
                            cmd = dut.CmdHeader + "PRESS?";
                            dummy = dut.Talk(cmd);
                            if (dummy.Length >= 1 && double.TryParse(dummy.Trim(), out myPV))
                            {
                                values[valuesCount] = myPV;
                                total += myPV;
                                valuesCount++;
                            }
                        }
                        if (valuesCount > 0)
                        {
                            average = total / valuesCount;
                            // StdDev covers only the valid readings. Scaling by 100/(max-min)
                            // turns it into a percentage of the boxes' range; for example, 0.02
                            // over a range of 100 gives 0.02.
                            myStdDev = StdDev(values.Take(valuesCount), false);
                            myStdDev *= 100.0 / (Double.Parse(txtMax.Text) - Double.Parse(txtMin.Text));
                            // ":{" goes out here, before either confirmation, so it is sent even
                            // when a prompt is answered No.
                            cmd = dut.CmdHeader + ":{";
                            dut.Talk(cmd);

                            // Find Zero mA
                            double slope = (16.0 / (Double.Parse(txtMax.Text) - Double.Parse(txtMin.Text)));
                            // slope and yint map the box range onto 4 to 20: the min gives 4 and
                            // the max 4 + 16 = 20, so with a range of 0 to 100, a reading of 50
                            // maps to 12.
                            double yint = 4.0 - slope * Double.Parse(txtMin.Text);
                            // The correction is subtracted and the current analog zero box added;
                            // for example, 12 - 2.0 + 0.1 = 10.1.
                            double myZero = slope * average + yint - correctionmA + Double.Parse(txtAZ.Text);
                            DialogResult result = DialogResult.Yes;
                            // The zero is taken as a percentage of dut's PMax minus PMin, and
                            // beyond ±20% it asks, e.g. 25 over a range of 100. The spread is
                            // checked against 0.01 only when this test passes.
                            if ((myZero / (dut.GetPMax(false) - dut.GetPMin(false)) * 100.0) < -20.0 ||
                                (myZero / (dut.GetPMax(false) - dut.GetPMin(false)) * 100.0) > 20.0)
                            {
                                // Zero too small/large
                                result = MessageBox.Show(
                                    common.language.FindPhrase(cLanguage.Phrases.Phrases_That_is_a_huge_change_in_zero__, 1.0),
                                    common.language.FindPhrase(cLanguage.Phrases.Phrases_Very_large_zero_value, 1.0),
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question);
                            }
                            else if (dut.NewXdu &&
                                myStdDev > 0.01) 
                            {
                                result = MessageBox.Show("The standard deviation of the transducer readings is larger than 0.01%. Continue?", "Large Standard Deviation", 
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question);
                            }
                            if (result == DialogResult.Yes)
                            {
                                SetTimer(false);
                                // Written with Constants.SIGNIFICANT_FIGURES_9000 significant
                                // digits, then read back with ANA_ZERO? into the box.
                                cmd = dut.CmdHeader + "ANA_ZERO " + myZero.ToString("G" + Constants.SIGNIFICANT_FIGURES_9000.ToString());
                                dut.Talk(cmd);

                                cmd = dut.CmdHeader + "ANA_ZERO?";
                                dummy = dut.Talk(cmd).Trim();
                                if (dummy.Length >= 1 && double.TryParse(dummy.Trim(), out myZero))
                                {
                                    if (scientificToolStripMenuItem.Checked == true)
                                    {
                                        txtAZ.Text = dummy.Trim();
                                    }
                                    else
                                    {
                                        txtAZ.Text = common.language.ConvertRadixChar(myZero.ToString(),false);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // The older set sends CALU and then the negated entry as VZC, so 0.003
                        // goes out as -0.003 in default double formatting.
                        if (double.TryParse(common.language.ConvertRadixChar(log.BufferString.Trim(), true), out myPV))
                        {
                            // zero correction
                            cmd = "#" + dut.GetAddress() + "CALU";
                            dut.Talk(cmd, true, true);
                            cmd = "#" + dut.GetAddress() + "VZC " + (-1.0 * myPV).ToString();
                            dut.Talk(cmd, true, true);
                            cmd = "#" + dut.GetAddress() + "VZC?";
                            dummy = dut.Talk(cmd).Trim();
                            if (dummy.Split(' ').Length >= 2)
                            {
                                string[] theArray = dummy.Split(' ');
                                if (double.TryParse(theArray[dummy.Split(' ').Length - 1].Trim(), out myPV))
                                {
                                    txtAZ.Text = common.language.ConvertRadixChar(theArray[dummy.Split(' ').Length - 1].Trim(), false);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1.0), 
                        "", 
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch
            {
                // The error message carries the tag "Analog Zero".
                this.Cursor = Cursors.Default;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1.0) + ": Analog Zero", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error = true;
            }
            // These run after the try/catch whether the entry was cancelled, rejected, written or
            // failed, so the timer is restarted on each of those paths.
            Application.DoEvents();
            
            SetTimer(true);
        }

        private void bAS_Click(object sender, EventArgs e)
        {

        }
    }
}
