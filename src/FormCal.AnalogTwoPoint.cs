/*
 * Runs a two-point calibration of the transducer's analog output from one button handler. The
 * operator enters a low value, and up to 30 pressure readings are averaged and checked against the
 * device range and their spread; the same is then done for a high value. The two mean readings are
 * mapped onto a 4-to-20 scale and the two entered values are scaled by txtRValue. The line through
 * those points gives a new span (slope) and zero (intercept), which are written to the device in
 * one of two command dialects chosen by dut.NewXdu and read back into the form. Any exception
 * falls into one catch that reports a generic error and sets log.Error.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Xducer_Cal_Sled
{
   public partial class FormCal : Form
   {
         #region Methods

         /// <summary>
         /// Each stage runs only if the one before it succeeded. Failures at the accept prompts or
         /// the read-backs set bBreak, which leads to one warning near the end.
         /// </summary>
         private void bATwoPoint_Click(object sender, EventArgs e)
         {
            DialogResult result;

            // Counts the successful reads in the current 30-read pass. It is reset before each
            // pass so each mean divides only by the reads that parsed.
            int cnt = 0;

            // The P1/P2 TrueP values first hold the sums of the readings, then the means, then
            // those means mapped onto the 4-to-20 scale. The TrueI values hold the entered values
            // scaled by txtRValue.
            double P1_TrueP = 0;
            double P2_TrueP = 0;
            double P1_TrueI = 0;
            double P2_TrueI = 0;

            double offset = 0;

            double slope = 1;
            // ADCgain and yint map the min..max text-box range linearly onto 4..20.
            double ADCgain = 0;

            double slopeV = 1;
            
            double yint;
            // Holds individual readings for StdDev. Only the dut.NewXdu branch fills it, and the
            // second pass writes over the first.
            double[] avgArray = new double[30];
            // Holds the spread as a percentage of the max-min span. It is only recomputed for
            // dut.NewXdu devices.
            double stdDev = 0;

            try
            {
               TextBox minTextBox;
               TextBox maxTextBox;
               TextBox zeroTextBox;
               TextBox spanTextBox;

               // Chooses which min/max/zero/span text boxes belong to the active range. SINGLE,
               // TURNDOWN1 and any other value use the set ending in 0, and TURNDOWN2 and CHANNELB
               // use the set ending in 1.
               switch (dut.eRange)
               {
                  case cTransducer.eActiveRange.AR_SINGLE:
                     minTextBox = txtMin0;
                     maxTextBox = txtMax0;
                     zeroTextBox = txtCZ0;
                     spanTextBox = txtCS0;
                     break;
                  case cTransducer.eActiveRange.AR_TURNDOWN1:
                     minTextBox = txtMin0;
                     maxTextBox = txtMax0;
                     zeroTextBox = txtCZ0;
                     spanTextBox = txtCS0;
                     break;
                  case cTransducer.eActiveRange.AR_TURNDOWN2:
                     minTextBox = txtMin1;
                     maxTextBox = txtMax1;
                     zeroTextBox = txtCZ1;
                     spanTextBox = txtCS1;
                     break;
                  case cTransducer.eActiveRange.AR_CHANNELB:
                     minTextBox = txtMin1;
                     maxTextBox = txtMax1;
                     zeroTextBox = txtCZ1;
                     spanTextBox = txtCS1;
                     break;
                  default:
                     minTextBox = txtMin0;
                     maxTextBox = txtMax0;
                     zeroTextBox = txtCZ0;
                     spanTextBox = txtCS0;
                     break;
               }

               // Builds the prompt by splitting the localized "Apply" phrase at 'X' and putting
               // the min value between the two halves. A phrase with no 'X' makes index [1] throw,
               // which ends in the catch.
               dia_EnterNumericValue diaEnterNumericValue1 = new dia_EnterNumericValue(log, common.language.FindPhrase(cLanguage.Phrases.Phrases_Apply__, 1d).Split('X')[0].Trim() + " " + common.language.ConvertRadixChar(minTextBox.Text.Trim(), false) + " " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Apply__, 1d).Split('X')[1].Trim() + " volts :");
               diaEnterNumericValue1.ShowDialog();
               // The dialog leaves its answer in log.BufferString. An empty answer or the exact
               // marker "-9999999999.99" stops the whole calibration here.
               if (log.BufferString.Trim() != "" && log.BufferString.Trim() != "-9999999999.99")
               {
                  // SetTimer(false) comes before device traffic or a message box, and
                  // SetTimer(true) comes back around waits for the operator.
                  SetTimer(false);

                  double trueP;
                  if (Double.TryParse(common.language.ConvertRadixChar(log.BufferString.Trim(), true), out trueP))
                  {
                     // The entered value is converted from the active display unit to the device's
                     // native unit before any arithmetic, so both points share one unit.
                     trueP = common.ConvertUnits(trueP, dut.GetActiveUnitCode(), dut.GetNativeUnitCode());
                     bool bBreak = false;
                     double dblVal;
                     cnt = 0;
                     // Always makes 30 attempts. A reply that fails to parse is skipped rather
                     // than retried, so the mean may rest on fewer than 30 readings.
                     for (int i = 0; i < 30; i++)
                     {
                        if (dut.NewXdu)
                        {
                           cmd = dut.CmdHeader + "PRESS?";
                           dummy = dut.Talk(cmd, true, false, -1).Trim();
                           // The newer protocol sends header + "PRESS?" and expects the whole
                           // trimmed reply to be one number.
                           if (dummy.Length >= 1 && Double.TryParse(dummy.Trim(), out dblVal))
                           {
                              avgArray[cnt] = dblVal;
                              P1_TrueP += dblVal;
                              cnt++;
                           }
                        }
                        else
                        {
                           // The older protocol sends "#" + address + "?" and takes the last
                           // space-separated token of the reply as the reading.
                           cmd = "#" + dut.GetAddress() + "?";
                           dummy = dut.Talk(cmd, true, false, -1).Trim();
                           if (dummy.Split(' ').Length >= 1)
                           {
                              if (Double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1], out dblVal))
                              {
                                 P1_TrueP += dblVal;
                                 cnt++;
                              }
                           }
                        }
                     }
                     // If no read parsed, the rest is skipped without a message and control goes
                     // on to DoEvents and SetTimer(true).
                     if (cnt > 0)
                     {
                        P1_TrueP /= cnt;

                        if (dut.NewXdu)
                        {
                           stdDev = StdDev(avgArray.Take(cnt), false);
                           // Turns the standard deviation into a percent of the span. For example,
                           // 0.0005 over a 0-to-10 span gives 0.005%, which is under the 0.01%
                           // limit.
                           stdDev = (stdDev * 100) / (double.Parse(maxTextBox.Text) - double.Parse(minTextBox.Text));
                        }
                        // A low mean at or below 20% of PMax minus PMin is accepted without a
                        // prompt unless its spread is over 0.01% (newer devices), which leads to
                        // the spread question. A mean above that leads to the range warning,
                        // where Yes goes on anyway.
                        if ((P1_TrueP <= (0.2 * (dut.GetPMax(false) - dut.GetPMin(false)))) && !(dut.NewXdu && stdDev > 0.01))
                        {
                           result = DialogResult.Yes;
                        }
                        else if (P1_TrueP <= (0.2 * (dut.GetPMax(false) - dut.GetPMin(false))))
                        {
                           result = MessageBox.Show("The standard deviation of the transducer readings is larger than 0.01%. Continue?", "Large Standard Deviation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        }
                        else
                        {
                           SetTimer(true);
                           result = MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_The_pressure_should_be_within_20__, 1d), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_zero_pressure_reading, 1d), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                           SetTimer(false);
                        }

                        // Answering No at any first-point prompt sets bBreak, so the operator also
                        // sees the invalid-offsets warning.
                        if (result == DialogResult.Yes)
                        {
                           // The high-point prompt uses the same split phrase with the max value
                           // inserted.
                           dia_EnterNumericValue diaEnterNumericValue2 = new dia_EnterNumericValue(log, (common.language.FindPhrase(cLanguage.Phrases.Phrases_Apply__, 1d).Split('X')[0].Trim() + " " + common.language.ConvertRadixChar(maxTextBox.Text.Trim(), false) + " " + common.language.FindPhrase(cLanguage.Phrases.Phrases_Apply__, 1d).Split('X')[1].Trim() + " volts :"));
                           SetTimer(true);
                           diaEnterNumericValue2.ShowDialog();

                           if (log.BufferString.Trim() != "" && log.BufferString.Trim() != "-9999999999.99")
                           {
                              SetTimer(false);

                              cnt = 0;
                              // The second entry is parsed straight into P2_TrueI and then
                              // converted to native units the same way as the first.
                              if (Double.TryParse(common.language.ConvertRadixChar(log.BufferString.Trim(), true), out P2_TrueI))
                              {
                                 P2_TrueI = common.ConvertUnits(P2_TrueI, dut.GetActiveUnitCode(), dut.GetNativeUnitCode());

                                 for (int i = 0; i < 30; i++)
                                 {
                                    if (dut.NewXdu)
                                    {
                                       cmd = dut.CmdHeader + "PRESS?";
                                       dummy = dut.Talk(cmd, true, false, -1).Trim();
                                       if (dummy.Length >= 1 && Double.TryParse(dummy.Trim(), out dblVal))
                                       {
                                          avgArray[cnt] = dblVal;
                                          P2_TrueP += dblVal;
                                          cnt++;
                                       }
                                    }
                                    else
                                    {
                                       cmd = "#" + dut.GetAddress() + "?";
                                       dummy = dut.Talk(cmd, true, false, -1).Trim();
                                       if (dummy.Split(' ').Length >= 1)
                                       {
                                          if (Double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1], out dblVal))
                                          {
                                             P2_TrueP += dblVal;
                                             cnt++;
                                          }
                                       }
                                    }
                                 }
                                 // Zero successful high-point reads sets bBreak, unlike the low
                                 // point, which ends silently.
                                 if (cnt > 0)
                                 {
                                    P2_TrueP /= cnt;

                                    if (dut.NewXdu)
                                    {
                                       stdDev = StdDev(avgArray.Take(cnt), false);
                                       stdDev = (stdDev * 100) / (double.Parse(maxTextBox.Text) - double.Parse(minTextBox.Text));
                                    }
                                    // A high mean at or above 90% of the range's absolute size is
                                    // accepted unless its spread is too large. The same spread or
                                    // range prompt as the low point is shown.
                                    if ((P2_TrueP >= Math.Abs((0.9 * (dut.GetPMax(false) - dut.GetPMin(false))))) && !(dut.NewXdu && stdDev > 0.01))
                                    {
                                       result = DialogResult.Yes;
                                    }
                                    else if (P2_TrueP >= Math.Abs((0.9 * (dut.GetPMax(false) - dut.GetPMin(false)))))
                                    {
                                       result = MessageBox.Show("The standard deviation of the transducer readings is larger than 0.01%. Continue?", "Large Standard Deviation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    }
                                    else
                                    {
                                       SetTimer(true);
                                       result = MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_The_pressure_should_be_within_90__, 1d), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_span_pressure_reading, 1d), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                       SetTimer(false);
                                    }

                                    // txtAZ and txtAS hold the zero and span currently in the
                                    // device. Only txtAZ enters the math, as a base added to the
                                    // new offset; txtAS is parsed into slope, which the later math
                                    // does not use.
                                    if (result == DialogResult.Yes)
                                    {
                                       double zeroOffset = double.Parse(txtAZ.Text);
                                       slope = double.Parse(txtAS.Text);

                                       // Uses the min/max text boxes of the active range.
                                       // For example, min 1 and max 5 give a gain of 16 / 4 = 4.
                                       ADCgain = 16 / (double.Parse(maxTextBox.Text) - double.Parse(minTextBox.Text));
                                       // Shifts the mapping so min lands on 4. With min 1 and gain
                                       // 4, yint is 4 - 4 = 0, so a reading of 1 maps to 4 and
                                       // 5 maps to 20.
                                       yint = 4 - (ADCgain * double.Parse(minTextBox.Text));

                                       // Divides the entered high value by txtRValue and
                                       // multiplies by 1000. For example, 5 / 250 * 1000 = 20.
                                       P2_TrueI = (P2_TrueI / double.Parse(txtRValue.Text)) * 1000;
                                       // Uses trueP, the low entry already converted to native
                                       // units. For example, 1 / 250 * 1000 = 4.
                                       P1_TrueI = (trueP / double.Parse(txtRValue.Text)) * 1000;

                                       // Maps both mean readings onto the 4-to-20 scale so they
                                       // can be compared with the scaled entries.
                                       P1_TrueP = (P1_TrueP * ADCgain) + yint;
                                       P2_TrueP = (P2_TrueP * ADCgain) + yint;

                                       // The span is the slope of mapped readings against scaled
                                       // entries. Readings mapping to 4.2 and 19.8 against entries
                                       // 4 and 20 give 15.6 / 16 = 0.975. Equal entries make the
                                       // denominator zero, and double division then gives infinity
                                       // or NaN instead of throwing.
                                       slopeV = (P2_TrueP - P1_TrueP) / (P2_TrueI - P1_TrueI);

                                       // The intercept is taken through the high point. In the
                                       // same example, 19.8 - 0.975 * 20 = 0.3.
                                       offset = P2_TrueP - (slopeV * P2_TrueI);

                                       // The new offset is added on top of the device's current
                                       // zero from txtAZ rather than replacing it.
                                       offset += zeroOffset;

                                       if (dut.NewXdu)
                                       {
                                          // Each write in the newer dialect is preceded by a
                                          // header + ":{" command. Values are sent in G8 format.
                                          cmd = dut.CmdHeader + ":{";
                                          dut.Talk(cmd, true, false, -1);
                                          cmd = dut.CmdHeader + "ANA_ZERO " + offset.ToString("G" + Constants.SIGNIFICANT_FIGURES_9000.ToString());
                                          dut.Talk(cmd, true, false, -1);

                                          cmd = dut.CmdHeader + ":{";
                                          dut.Talk(cmd, true, false, -1);
                                          // The span is set on dut before the ANA_SPAN command is
                                          // sent.
                                          dut.SetSpan(slopeV);
                                          cmd = dut.CmdHeader + "ANA_SPAN " + slopeV.ToString("G" + Constants.SIGNIFICANT_FIGURES_9000.ToString());
                                          dut.Talk(cmd, true, false, -1);

                                          // Reads the zero back from the device. An empty or
                                          // unparsable reply sets bBreak.
                                          cmd = dut.CmdHeader + "ANA_ZERO?";
                                          dummy = dut.Talk(cmd, true, false, -1).Trim();
                                          if (dummy.Length >= 1)
                                          {
                                             double tmp = 0;
                                             if (Double.TryParse(common.language.ConvertRadixChar(dummy.Trim(), true), out tmp))
                                             {
                                                // With the scientific menu item checked, the raw
                                                // reply text is shown. Otherwise the parsed value is
                                                // reformatted with the local decimal character.
                                                if (scientificToolStripMenuItem.Checked == true)
                                                {
                                                   txtAZ.Text = dummy.Trim();
                                                }
                                                else
                                                {
                                                   txtAZ.Text = common.language.ConvertRadixChar(tmp.ToString(), false);
                                                }
                                             }
                                             else
                                             {
                                                bBreak = true;
                                             }
                                          }
                                          else
                                          {
                                             bBreak = true;
                                          }

                                          // Span read-back follows the same rules as the zero and
                                          // fills txtAS.
                                          cmd = dut.CmdHeader + "ANA_SPAN?";
                                          dummy = dut.Talk(cmd, true, false, -1).Trim();
                                          if (dummy.Length >= 1)
                                          {
                                             double tmp = 1;
                                             if (Double.TryParse(common.language.ConvertRadixChar(dummy.Trim(), true), out tmp))
                                             {
                                                if (scientificToolStripMenuItem.Checked == true)
                                                {
                                                   txtAS.Text = dummy.Trim();
                                                }
                                                else
                                                {
                                                   txtAS.Text = common.language.ConvertRadixChar(tmp.ToString(), false);
                                                }
                                             }
                                             else
                                             {
                                                bBreak = true;
                                             }
                                          }
                                          else
                                          {
                                             bBreak = true;
                                          }
                                       }
                                       else
                                       {
                                          // Each write in the older dialect is preceded by "#" +
                                          // address + "CALU". Values are sent in G7 format, and
                                          // the write calls pass true as the third Talk argument,
                                          // unlike the queries.
                                          cmd = "#" + dut.GetAddress() + "CALU";
                                          dut.Talk(cmd, true, true, -1);
                                          cmd = "#" + dut.GetAddress() + "ZC " + offset.ToString("G" + Constants.SIGNIFICANT_FIGURES.ToString());
                                          dut.Talk(cmd, true, true, -1);

                                          cmd = "#" + dut.GetAddress() + "CALU";
                                          dut.Talk(cmd, true, true, -1);
                                          dut.SetSpan(slopeV);
                                          cmd = "#" + dut.GetAddress() + "SC " + slopeV.ToString("G" + Constants.SIGNIFICANT_FIGURES.ToString());
                                          dut.Talk(cmd, true, true, -1);

                                          // A read-back reply must have at least two
                                          // space-separated tokens. Its last token is the value.
                                          cmd = "#" + dut.GetAddress() + "ZC?";
                                          dummy = dut.Talk(cmd, true, false, -1).Trim();
                                          if (dummy.Split(' ').Length >= 2)
                                          {
                                             double tmp = 0;
                                             if (Double.TryParse(common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), true), out tmp))
                                             {
                                                // dut gets the offset that was written, not the
                                                // value read back. The text box shows the read-back
                                                // token with the local decimal character.
                                                dut.SetZero(offset, true);
                                                tmp = common.ConvertUnits(tmp, dut.GetNativeUnitCode(), dut.GetActiveUnitCode());
                                                zeroTextBox.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), false);
                                             }
                                             else
                                             {
                                                bBreak = true;
                                             }
                                          }
                                          else
                                          {
                                             bBreak = true;
                                          }

                                          // The span read-back replaces the dut span set before
                                          // the write with the value the device reports.
                                          cmd = "#" + dut.GetAddress() + "SC?";
                                          dummy = dut.Talk(cmd, true, false, -1).Trim();
                                          if (dummy.Split(' ').Length >= 2)
                                          {
                                             double tmp = 1;
                                             if (Double.TryParse(common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), true), out tmp))
                                             {
                                                dut.SetSpan(tmp);
                                                spanTextBox.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), false);
                                             }
                                             else
                                             {
                                                bBreak = true;
                                             }
                                          }
                                          else
                                          {
                                             bBreak = true;
                                          }
                                       }
                                    }
                                    else
                                    {
                                       // Reached when the operator declines the high-point prompt.
                                       // Unlike the low point, this shows its own warning and does
                                       // not set bBreak.
                                       SetTimer(false);
                                       MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_The_measured_p_span__, 1d), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_pressure_readings, 1d), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                 }
                                 else
                                 {
                                    // No usable high-point readings; reported through the shared
                                    // bBreak warning.
                                    bBreak = true;
                                 }
                              }
                              else
                              {
                                 SetTimer(false);
                                 MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1d), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              }
                           }
                           else
                           {
                              // A blank high entry ends with a warning, but the marker value ends
                              // silently.
                              if (log.BufferString.Trim() != "-9999999999.99")
                              {
                                 SetTimer(false);
                                 MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_true_p__, 1d), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input, 1d), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              }
                           }
                        }
                        else
                        {
                           // Declining the low-point prompt is reported through the shared bBreak
                           // warning.
                           bBreak = true;
                        }

                        // Shows one combined warning for any failed read-back, missing readings or
                        // declined low point.
                        if (bBreak)
                        {
                           SetTimer(false);
                           MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Not_getting_valid_offsets__, 1d), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_pressure_readings, 1d), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                     }
                  }
                  else
                  {
                     SetTimer(false);
                     MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1d), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
               }
               else
               {
                  // Same rule as the high point: only a blank entry, not the marker value, gets
                  // the invalid-input error.
                  if (log.BufferString.Trim() != "-9999999999.99")
                  {
                     SetTimer(false);
                     MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_true_p__, 1d), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input, 1d), MessageBoxButtons.OK, MessageBoxIcon.Error);
                  }
               }

               // Lets pending UI messages run before SetTimer(true). Every path that does not
               // throw ends here.
               System.Windows.Forms.Application.DoEvents();
               SetTimer(true);
            }
            catch
            {
               // Any exception, including text-box parse failures and a phrase without 'X', resets
               // the cursor, shows a generic "2-pt A" error and sets log.Error.
               Cursor = Cursors.Default;
               MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1d) + ": 2-pt A", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
               log.Error = true;
            }
         }

         /// <summary>
         /// Empty handler, so editing txtCZ0 triggers nothing.
         /// </summary>
         private void txtCZ0_TextChanged(object sender, EventArgs e)
         {
         }

      #endregion

        /// <summary>
        /// Empty handler, so key presses in txtAccStr0 are not filtered.
        /// </summary>
        private void txtAccStr0_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then defers to
        /// the Form base for the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
   }
}
