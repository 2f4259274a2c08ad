/*
 * Shows live pressure readings from a transducer on this form and runs its zero and span
 * calibration. SetTimer starts a background thread (timerThread) that keeps polling the device
 * while timerThreadActive is true. Each reading is formatted through unit conversion, tare
 * subtraction and a decimal-place limit, then written into txtReading through Invoke, and timed
 * samples can go to CollectData. The zero and span handlers stop that thread with SetTimer(false)
 * so they can use the link alone, then average up to 30 readings, compute and confirm a new value,
 * write it and read it back, and restart polling. The tab handler sets dut.eRange, and that choice
 * decides which 0 or 1 set of min, max, zero and span text boxes the other methods use.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Collections;
using System.Globalization;
using System.Linq;

namespace Xducer_Cal_Sled
{
   public partial class FormCal : System.Windows.Forms.Form
   {
      /// <summary>
      /// Counts the digits before the decimal point of |d| as floor(log10|d|)+1, so 1234.5 gives
      /// 3+1 = 4 and -56 gives 2. Any magnitude below 1, including 0, gives 0.
      /// </summary>
      private static int GetNumberOfDigits(double d)
      {
         double dAbs;
         dAbs = Math.Abs(d);
         if (dAbs >= 1)
            return ((int)Math.Log10(dAbs)) + 1;
         else
            return 0;
      }
      /// <summary>
      /// Maps the selected tab and dut.eType to the active range. For tab 0, TDS becomes TURNDOWN1
      /// and DUAL becomes CHANNELA. For tab 1 they become TURNDOWN2 and CHANNELB. Autodetect,
      /// single and any unlisted type become AR_SINGLE on both tabs. The screen is then refreshed
      /// for the new range.
      /// </summary>
      private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
      {
         try
         {
            {
               // The wait cursor stays up while the range changes and refreshScreen runs, and it
               // is reset on both the success path and the error path.
               this.Cursor = Cursors.WaitCursor;
               switch (tabControl1.SelectedIndex)
               {
                  // The default label sits with case 0, so any index other than 1 is handled as
                  // the first tab.
                  default:
                  case 0:
                     switch (dut.eType)
                     {
                        default:
                         case cTransducer.eTransducerType.TT_AUTODETECT:
                         case cTransducer.eTransducerType.TT_SINGLE:
                              dut.eRange = cTransducer.eActiveRange.AR_SINGLE; break;
                         case cTransducer.eTransducerType.TT_TDS: dut.eRange = cTransducer.eActiveRange.AR_TURNDOWN1; break;
                         case cTransducer.eTransducerType.TT_DUAL: dut.eRange = cTransducer.eActiveRange.AR_CHANNELA; break;
                     } break;
                  case 1:
                     switch (dut.eType)
                     {
                        default:
                         case cTransducer.eTransducerType.TT_AUTODETECT:
                         case cTransducer.eTransducerType.TT_SINGLE:
                              dut.eRange = cTransducer.eActiveRange.AR_SINGLE; break;
                         case cTransducer.eTransducerType.TT_TDS: dut.eRange = cTransducer.eActiveRange.AR_TURNDOWN2; break;
                         case cTransducer.eTransducerType.TT_DUAL: dut.eRange = cTransducer.eActiveRange.AR_CHANNELB; break;
                     } break;
               }
               refreshScreen();
            }
            this.Cursor = Cursors.Default;
         }
         catch
         {
            // Setting log.Error makes the next timerThread grey out the reading box and return
            // before it polls.
            log.Error = true;
            this.Cursor = Cursors.Default;
            MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1) + ": Tab", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }
      /// <summary>
      /// Both delegates are passed to Control.Invoke, so the background polling thread changes
      /// txtReading on the UI thread that owns it.
      /// </summary>
      private delegate void SetControlText(Control ctl_Target, string str_Text);
      private delegate void SetControlTextColor(Control ctl_Target, Color clr_Color);
      /// <summary>
      /// Runs on the UI thread through Invoke and only assigns the text.
      /// </summary>
      private void ThreadSafeSetText(Control ctl_Target, string str_Text)
      {
         ctl_Target.Text = str_Text;
      }
      /// <summary>
      /// Despite the color delegate's name, this sets the background color, which the polling loop
      /// uses as a status: white for a live value and light gray for none.
      /// </summary>
      private void ThreadSafeSetTextColor(Control ctl_Target, Color clr_Color)
      {
         ctl_Target.BackColor = clr_Color;
      }
      /// <summary>
      /// True starts a polling thread unless one is still alive. False clears the run flag and
      /// waits for the thread to finish its pass. Exceptions while starting are swallowed, so a
      /// failed start leaves polling off with no message.
      /// </summary>
      private void SetTimer(bool bEnable)
      {
         if (bEnable)
         {
               // Start thread
            this.Cursor = Cursors.Default;
            // The flag is set before the thread starts, so its while loop sees true on the first
            // check.
            timerThreadActive = true;
            try
            {
               if (!(timer_thread_instance.IsAlive))
               {
                  timer_thread_instance = new Thread(timerThread);
                  // The thread runs under en-US culture. That fixes the decimal separator for the
                  // current-culture Parse and ToString calls in timerThread; ConvertRadixChar then
                  // adapts the text for display.
                  timer_thread_instance.CurrentCulture = new CultureInfo("en-US");
                  timer_thread_instance.CurrentUICulture = new CultureInfo("en-US");
                  timer_thread_instance.Start();
               }
            }
            catch 
            { }
         }
         else
         {
            // stop thread, and wait until its pass is over, so that it no longer talks to the transducer
            timerThreadActive = false;
            while (timer_thread_instance != null && timer_thread_instance.IsAlive) Application.DoEvents();
            // Lets the one-time unit-conversion warning in timerThread show again after the next
            // restart.
            bDisplayUnitCodeConversionError = true;	// 2019-01-07... initially validation on unit conversion error messages is false
            // The wait cursor and gray box mark that no live reading is shown while a calibration
            // step owns the device. The Refresh repaints this right away.
            this.Cursor = Cursors.WaitCursor;
            txtReading.BackColor = Color.LightGray;
            this.Refresh();
         }
      }
      /// <summary>
      /// Polling loop run on its own thread. Each pass reads the pressure once, formats it and
      /// pushes it to txtReading with Invoke. It may append a timed sample when bCollectData is
      /// set. There is no sleep, so the pass rate depends on how long dut.Talk takes. It stops when
      /// timerThreadActive turns false, or on an exception, which ends the thread.
      /// </summary>
      private void timerThread()
      {
         TextBox txtMin, txtMax;
         string sReading = "";
         string temp1 = "";
         bool bModeOkay = true;
         double d;
         double GageP_orig, CalcP_orig;
         int maxDecimalPoint;
         // The min and max boxes for the active range are picked once when the thread starts.
         // TURNDOWN2 and CHANNELB use the "1" boxes; every other range uses the "0" boxes.
         switch (dut.eRange)
         {
            default:
               txtMin = txtMin0;
               txtMax = txtMax0;
               break;
            case cTransducer.eActiveRange.AR_TURNDOWN2:
            case cTransducer.eActiveRange.AR_CHANNELB:
               txtMin = txtMin1;
               txtMax = txtMax1;
               break;
         }
         // After an earlier error, the thread greys the reading and returns at once without
         // setting timerDone.
         if (log.Error) { this.Invoke(new SetControlTextColor(ThreadSafeSetTextColor), new object[] { txtReading, Color.LightGray }); return; } // don't carry on if there are previous errors
            // read reading
         try
         {
            while (timerThreadActive)
            {
               bModeOkay = true;
               // When the device is not a NewXdu and iMode is not yet 3, the loop sends "M 3",
               // then queries "M?" and retries the query once if the reply is empty. The last
               // space-separated token of the reply is parsed into iMode. Once it reads 3, later
               // passes skip this block.
               if (!dut.NewXdu && dut.iMode != 3)
               {
                  cmd = "#" + dut.GetAddress() + "M 3";
                  dut.Talk(cmd, true, true);
                  cmd = "#" + dut.GetAddress() + "M?";
                  dummy = dut.Talk(cmd, true).Trim();
                  if (dummy == "")
                  {
                     cmd = "#" + dut.GetAddress() + "M?";
                     dummy = dut.Talk(cmd, true).Trim();
                  }
                  // A reply with fewer than two tokens, or a last token that is not an integer,
                  // clears bModeOkay. That pass then blanks the reading instead of querying
                  // pressure.
                  if (dummy.Split(' ').Length >= 2)
                  {
                     string[] sa = dummy.Split(' ');
                     int i;
                     if (int.TryParse(sa[(dummy.Split(' ').Length - 1)].Trim(), out i))
                        dut.iMode = i;
                     else
                        bModeOkay = false;
                  }
                  else
                     bModeOkay = false;
               }
               if (bModeOkay)	// SET MODE TO ASCII may have expired the 30mS lock out time before returning to STANDBY
               {
                     // get new pressure
                  if (dut.NewXdu)
                  {
                     // NewXdu devices answer PRESS? with the bare number, so the whole trimmed
                     // reply is the reading.
                     cmd = dut.CmdHeader + "PRESS?";
                     dummy = dut.Talk(cmd);
                     // In scientific mode the raw reply is shown as sent, with only the radix
                     // character converted.
                     if (scientificToolStripMenuItem.Checked)
                     {
                        temp1 = dummy.Trim();
                        this.Invoke(new SetControlText(ThreadSafeSetText), new object[] { txtReading, common.language.ConvertRadixChar(temp1, false) });
                     }
                     else
                     {
                        // The reply is parsed with the invariant culture. With a nonzero tare, the
                        // tare is subtracted, the result is rounded to 8 significant figures and
                        // turned from exponent form into plain digits. With no tare the value gets
                        // dut.resolution decimals, so resolution 3 turns 12.34567 into "12.346". A
                        // reply that does not parse shows as empty.
                        if (double.TryParse(dummy.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out GageP_orig))
                        {
                           if (dut.GetTare() != 0)
                           {
                              CalcP_orig = cCommon.SetSigFigs(GageP_orig - dut.GetTare(), 8);
                              temp1 = CalcP_orig.ToString();
                              temp1=common.ConvertFromExponentialFormat(temp1);
                           }
                           else
                           {
                              temp1 = GageP_orig.ToString("F" + dut.resolution);
                           }
                        }
                        else
                           temp1 = "";
                        this.Invoke(new SetControlText(ThreadSafeSetText), new object[] { txtReading, common.language.ConvertRadixChar(temp1.Trim(), false) });
                     }
                     // A white background marks a fresh reading, even when the text is empty.
                     this.Invoke(new SetControlTextColor(ThreadSafeSetTextColor), new object[] { txtReading, Color.White });
                        //UI productivity improved by Logging function
                     if (bCollectData)
                     {
                        // The interval is read in milliseconds on every pass. Text that does not
                        // parse leaves dTimeInterval at 0, so every pass is logged.
                        double.TryParse(txtInterval.Text, out dTimeInterval);
                        // timeIntervalStart at DateTime.MinValue marks a new log. This path writes
                        // a header row with the unit label, then the first sample at time 0.0000,
                        // and starts both clocks.
                        if (timeIntervalStart == DateTime.MinValue)
                        {
                           CollectData("Seconds","Pressure in " + common.GetUnitLabel(dut.GetActiveUnitCode()));
                           CollectData("0.0000", common.language.ConvertRadixChar(temp1.Trim(), false)); 
                           timeIntervalStart = DateTime.Now;
                           timeOfLastReading = DateTime.Now;
                        }
                        else
                        {
                           // Later samples are logged only once the interval has passed since the
                           // last logged one. The time column is seconds since the start with 4
                           // decimals. With a 1000 ms interval and a pass 1003 ms after the last
                           // sample, that pass is logged and the next wait counts from it.
                           TimeSpan ts1 = DateTime.Now - timeOfLastReading;
                           if (ts1.TotalMilliseconds >= dTimeInterval)
                           {
                              CollectData(common.language.ConvertRadixChar((DateTime.Now - timeIntervalStart).TotalSeconds.ToString("0.0000"), false), common.language.ConvertRadixChar(temp1.Trim(), false));
                              timeOfLastReading = DateTime.Now;
                           }
                        }
                     }
                  }
                  else
                  {
                        // get new pressure
                     cmd = "#" + dut.GetAddress() + "?";
                     // For older devices the "?" query is retried once if the reply comes back
                     // empty.
                     dummy = dut.Talk(cmd);
                     if (dummy == "")
                     {
                        cmd = "#" + dut.GetAddress() + "?";
                        dummy = dut.Talk(cmd);
                     }
                     // The reply needs at least one space, and its last token is taken as the
                     // reading. Otherwise the box is blanked and greyed.
                     if ((dummy.Trim().Length > 0) && (dummy.Trim().Contains(' ')))
                     {
                        string[] sa = dummy.Split(' ');
                        sReading = sa[dummy.Split(' ').Length - 1];
                           // is conversion possible
                        if (dut.GetActiveUnitCode() != dut.GetNativeUnitCode())
                        {
                           // When the active unit differs from the native one, the token is
                           // converted from native to active units. A parse failure shows the raw
                           // token and counts a failure. The warning appears on the 4th failure in
                           // a row and then not again until SetTimer(false) re-arms it. Any
                           // success resets the count.
                           if (double.TryParse(sReading, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                           {
                              temp1 = common.ConvertUnits(d, dut.GetNativeUnitCode(), dut.GetActiveUnitCode()).ToString();
                              badUnitConversionCount = 0;
                           }
                           else
                           {
                              badUnitConversionCount++;
                              temp1 = sReading;
                              if ((bDisplayUnitCodeConversionError) && (badUnitConversionCount > 3))
                              {
                                 bDisplayUnitCodeConversionError = false;
                                 MessageBox.Show("Unable to convert value \"" + sReading.Trim() + "\" from unit " + dut.GetNativeUnitCode() + " to unit " + dut.GetActiveUnitCode(), "Invalid unit code conversion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              }
                           }
                        }
                        else
                        {
                           temp1 = sReading;
                           badUnitConversionCount = 0;
                        }
                        if (bUnitCodeChange)   // there is a delay between setting the unit code by a command and the response from then transducer.  This will flush any old values out.
                        {
                           bUnitCodeChange=false;
                        }
                        // From here sReading holds the value in the active unit, which the tare
                        // step and the formatting step both work on.
                        sReading = temp1;
                           // is tare subtraction possible
                        if (dut.GetTare() != 0)
                        {
                           // The stored tare is converted from native to active units before it is
                           // subtracted, so both terms share a unit. A value that does not parse
                           // is left as it is, and the tare warning appears after more than 3
                           // failures in a row.
                           if (double.TryParse(sReading, NumberStyles.Number, CultureInfo.InvariantCulture, out d))
                           {
                              badTareConversionCount = 0;
                              sReading = (d - common.ConvertUnits(dut.GetTare(), dut.GetNativeUnitCode(), dut.GetActiveUnitCode())).ToString();
                            }
                            else
                            {
                              badTareConversionCount++;
                              if ((bDisplayTareConversionError) && (badTareConversionCount > 3))
                              {
                                 bDisplayTareConversionError = false;
                                 MessageBox.Show("Unable to convert value using tare value \"" + sReading.Trim() + "\"", "Invalid tare conversion", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                              }
                            }
                        }
                           // configure formating
                        if ((dut.GetNativeUnitCode() != dut.GetActiveUnitCode()) || (dut.GetTare() != 0))
                        {
                           // Reformatting happens only when the value was converted or tared;
                           // otherwise the device's own token is shown. The parse uses the
                           // thread's en-US culture.
                           if (double.TryParse(sReading, out d))
                           {
                              // The decimal cap starts at 8 for NewXdu, 7 for models whose name
                              // holds the listed string, and 6 otherwise. It is then passed to
                              // GetMaxDecimalPoint.
                              maxDecimalPoint = 6;  // up to 6 digits after decimal point is added 2019-06-11
                              if (dut.NewXdu)
                                 maxDecimalPoint = 8;
                              else if (dut.GetModel().Contains("CPT6180"))
                                 maxDecimalPoint = 7;
                              else
                                 maxDecimalPoint = 6;


                              // The min or max box value with the larger magnitude goes to
                              // GetMaxDecimalPoint; for min -15 and max 10, -15 is used. Text in
                              // these boxes that does not parse throws, which ends the thread
                              // through the general catch.
                              if (Math.Abs(Double.Parse(txtMax.Text))>Math.Abs(Double.Parse(txtMin.Text)))  // choose larger max or min
                                 maxDecimalPoint = GetMaxDecimalPoint(Double.Parse(txtMax.Text), maxDecimalPoint);
                              else
                                 maxDecimalPoint = GetMaxDecimalPoint(Double.Parse(txtMin.Text), maxDecimalPoint);
                              // "F" with the chosen count gives fixed-point text, so 4 turns
                              // 1.234567 into "1.2346".
                              sReading = d.ToString("F" + maxDecimalPoint);
                           }
                        }
                           // display the calibration reading
                        this.Invoke(new SetControlText(ThreadSafeSetText), new object[] { txtReading, common.language.ConvertRadixChar(sReading.Trim(), false) });
                        this.Invoke(new SetControlTextColor(ThreadSafeSetTextColor), new object[] { txtReading, Color.White });
                        // Same timed logging as the NewXdu path, except no header row is written
                        // before the first sample.
                        if (bCollectData)
                        {
                           double.TryParse(txtInterval.Text, out dTimeInterval);
                           if (timeIntervalStart == DateTime.MinValue)
                           {
                              CollectData("0.0000", common.language.ConvertRadixChar(sReading.Trim(), false));
                              timeIntervalStart = DateTime.Now;
                              timeOfLastReading = DateTime.Now;
                           }
                           else
                           {
                              TimeSpan ts1 = DateTime.Now - timeOfLastReading;
                              if (ts1.TotalMilliseconds >= dTimeInterval)
                              {
                                 CollectData(common.language.ConvertRadixChar((DateTime.Now - timeIntervalStart).TotalSeconds.ToString("0.0000"), false), common.language.ConvertRadixChar(sReading.Trim(), false));
                                 timeOfLastReading = DateTime.Now;
                              }
                           }
                        }
                     }
                     else
                     {
                        // An empty reply, or one without a space, clears the reading and greys it.
                        this.Invoke(new SetControlText(ThreadSafeSetText), new object[] { txtReading, "" });
                        this.Invoke(new SetControlTextColor(ThreadSafeSetTextColor), new object[] { txtReading, Color.LightGray });
                     }
                  }
               }
               else
               {
                  // A failed mode check clears and greys the reading for this pass, and the next
                  // pass tries again.
                  this.Invoke(new SetControlText(ThreadSafeSetText), new object[] { txtReading, "" });
                  this.Invoke(new SetControlTextColor(ThreadSafeSetTextColor), new object[] { txtReading, Color.LightGray });
               }
            }
            // Once SetTimer(false) ends the loop, the box is left empty and gray.
            this.Invoke(new SetControlText(ThreadSafeSetText), new object[] { txtReading, "" });
            this.Invoke(new SetControlTextColor(ThreadSafeSetTextColor), new object[] { txtReading, Color.LightGray });
         }
         catch (ObjectDisposedException e)
         {
            // An ObjectDisposedException is shown with the reset-communication phrase as its
            // caption, and the thread ends.
            MessageBox.Show(e.Message.Trim(), common.language.FindPhrase(cLanguage.Phrases.Phrases_Reset_Communication, 1), MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
         catch (ThreadAbortException)
         {}
         catch (Exception e)
         {
            // Any other exception is shown, the reading is cleared, and the thread ends until
            // SetTimer(true) starts a new one.
            MessageBox.Show(e.Message.Trim(), common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1) + ": Timer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            this.Invoke(new SetControlText(ThreadSafeSetText), new object[] { txtReading, "" });
            this.Invoke(new SetControlTextColor(ThreadSafeSetTextColor), new object[] { txtReading, Color.LightGray });
         }
         Thread.Sleep(0);
         // timerDone is set on every exit except the early return on log.Error.
         timerDone = true;
      }
      private void btnExit_Click(object sender, EventArgs e)
      {
         Close();
      }
      /// <summary>
      /// Zero calibration. It asks for the true pressure and stops polling. It then averages up to
      /// 30 readings and computes a new zero offset. Large offsets or, on NewXdu, noisy readings
      /// must be confirmed. The offset is written with a command and read back into dut and the
      /// zero box, then polling restarts.
      /// </summary>
      private void btnZero_Click(object sender, EventArgs e)
      {
         int iNofAvg = 0;
         double dAvg = 0;
         double[] arrReadings = new double[30];
         double dStDevP = 0;
         double dr = 0;
         double dZ = 0;
         TextBox txtCZ, txtMin, txtMax;
         try
         {
            // The zero, min and max boxes follow the active range in the same way as in
            // timerThread.
            switch (dut.eRange)
            {
               default:
                  txtCZ = txtCZ0;
                  txtMin = txtMin0;
                  txtMax = txtMax0;
                  break;
               case cTransducer.eActiveRange.AR_TURNDOWN2:
               case cTransducer.eActiveRange.AR_CHANNELB:
                  txtCZ = txtCZ1;
                  txtMin = txtMin1;
                  txtMax = txtMax1;
                  break;
            }

               // Get, validate, and convert target zero value
            dia_EnterNumericValue diaEnterNumericValue = new dia_EnterNumericValue(log, common.language.FindPhrase(cLanguage.Phrases.Phrases_Enter_true__, 1) + common.GetUnitLabel(dut.GetActiveUnitCode()) + " :");   // get the enter true P value
            // The dialog leaves its result in log.BufferString. Empty text leads to the
            // invalid-input error below. The specific value compared here leads to no action and
            // no message.
            diaEnterNumericValue.ShowDialog();
            if ((log.BufferString.Trim() != "") && (log.BufferString.Trim() != "-9999999999.99"))
            {
               bool bExit = false;
               // Polling must stop before the averaging loop, because both would otherwise use the
               // same device link. SetTimer(true) restarts it whether or not the input parsed.
               SetTimer(false);
               // The typed value is parsed under the UI culture after radix conversion. It is then
               // converted from the displayed unit to the native unit so it matches the raw device
               // readings.
               if (double.TryParse(common.language.ConvertRadixChar(log.BufferString.Trim(), true), out dr))
               {
                  dr = common.ConvertUnits(dr, dut.GetActiveUnitCode(), dut.GetNativeUnitCode());
                     // Get stable readings
                  iNofAvg = 0;
                  // Makes 30 query attempts and counts only replies that parse, so iNofAvg ends
                  // between 0 and 30. Only NewXdu readings are stored in arrReadings for the
                  // deviation check.
                  for (int i = 0; i < 30; i++)
                  {
                     if (dut.NewXdu)
                     {
                        cmd = dut.CmdHeader + "PRESS?";
                        dummy = dut.Talk(cmd);
                        double dPress = 0;
                        if (dummy.Length >= 1)
                        {
                           if (double.TryParse(dummy.Trim(), out dPress))
                           {
                              arrReadings[iNofAvg] = dPress;
                              dAvg = dAvg + dPress;
                              iNofAvg++;
                           }
                        }
                     }
                     else
                     {
                        cmd = "#" + dut.GetAddress() + "?";
                        dummy = dut.Talk(cmd);
                        if (dummy.Split(' ').Length >= 1)
                        {
                           double P=0;
                           string[] sa = dummy.Split(' ');
                           if (double.TryParse(sa[dummy.Split(' ').Length - 1], out P))
                           {
                              dAvg = dAvg + P;
                              iNofAvg++;
                           }
                        }
                     }
                  }
                     // validate readings
                  if (iNofAvg > 0)
                  {
                     // The mean of the good readings is taken. On NewXdu the population standard
                     // deviation is expressed as a percent of the max−min box span. A deviation of
                     // 0.002 on a 0 to 10 range gives 0.02%, which is above 0.01 and asks for
                     // confirmation.
                     dAvg = dAvg / iNofAvg;
                     if (dut.NewXdu)  // Check for when reading is unstable.
                     {
                        dStDevP = StdDev(arrReadings.Take(iNofAvg), false);
                        dStDevP = dStDevP * 100 / (double.Parse(txtMax.Text) - double.Parse(txtMin.Text));   // Adjust to percent of range 2019-01-14
                        cmd = dut.CmdHeader + ":{";
                        dut.Talk(cmd);
                     }
                     else
                     {
                           // do align
                        cmd = "#" + dut.GetAddress() + "CALU";
                        dut.Talk(cmd, true, true);
                     }
                     // New offset = true value − measured average + current zero. With true 0,
                     // average 0.05 and current zero -0.01, dZ is 0 − 0.05 − 0.01 = -0.06.
                     dZ = dr - dAvg + dut.GetZero(true);
                     DialogResult response = DialogResult.Yes;
                     // An offset beyond ±20% of PMax−PMin asks for confirmation: -25 on a 0 to 100
                     // range is -25%. Because this is an if/else, a large offset skips the
                     // deviation prompt.
                     if ((((dZ / (dut.GetPMax(false) - dut.GetPMin(false)) * 100) < -20) || (((dZ / (dut.GetPMax(false) - dut.GetPMin(false)) * 100) > 20))))
                     {
                        response = MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_That_is_a_huge_change_in_zero__, 1),
                                                   common.language.FindPhrase(cLanguage.Phrases.Phrases_Very_large_zero_value, 1),
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                     }
                     else if ((dut.NewXdu) && (dStDevP > 0.01))		// 2019-01-14... limit lowered to 0.01% of range and message box notification added
                     {
                        response = MessageBox.Show("The standard deviation of the transducer readings is larger than 0.01%. Continue?",
                                                   "Large Standard Deviation",
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                     }
                     // Any answer other than Yes writes nothing and shows no message. Polling
                     // still restarts below.
                     if (response == DialogResult.Yes)
                     {
                        double z;
                        if (dut.NewXdu)
                        {
                           // NewXdu gets the offset in 8 significant digits and answers ZERO? with
                           // a bare number. Older devices get 7 digits, and the last token of the
                           // ZC? reply is used. Either way, a read-back that does not parse sets
                           // bExit.
                           cmd = dut.CmdHeader + "CAL_ZERO " + dZ.ToString("G8");
                           dut.Talk(cmd);
                           cmd = dut.CmdHeader + "ZERO?";
                           dummy = dut.Talk(cmd).Trim();
                           if (dummy.Length >= 1)
                           {
                              z = 0;
                              if (double.TryParse(dummy.Trim(), out z))
                              {
                                 // The read-back value, not dZ, is stored in dut and shown, so the
                                 // box reflects what the device accepted.
                                 dut.SetZero(z, true);
                                 if (scientificToolStripMenuItem.Checked)
                                    txtCZ.Text = dummy.Trim();
                                 else
                                    txtCZ.Text = common.language.ConvertRadixChar(dut.GetZero(false).ToString()
                                                                                 , false);
                              }
                              else bExit = true;
                           }
                           else bExit = true;
                        }
                        else
                        {
                           cmd = "#" + dut.GetAddress() + "ZC " + dZ.ToString("G7");
                           dut.Talk(cmd, true, true);
                           cmd = "#" + dut.GetAddress() + "ZC?";
                           dummy = dut.Talk(cmd).Trim();
                           if (dummy.Split(' ').Length >= 2)
                           {
                              z = 0;
                              string[] sa = dummy.Split(' ');
                              if (double.TryParse(sa[dummy.Split(' ').Length - 1].Trim(), out z))
                              {
                                 dut.SetZero(z, true);
                                 z = common.ConvertUnits(z, dut.GetNativeUnitCode(), dut.GetActiveUnitCode());
                                 txtCZ.Text = common.language.ConvertRadixChar(sa[dummy.Split(' ').Length - 1].Trim(), false);
                              }
                              else { bExit = true; }
                           }
                           else { bExit = true; }
                        }
                     }
                  }
                  else
                  {
                     bExit = true;
                  }
                  // bExit covers no usable readings or a failed read-back. The cursor is reset
                  // before the warning.
                  if (bExit)
                  {
                     this.Cursor = Cursors.Default;
                     MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Not_getting_valid_zero__, 1), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_pressure_readings, 1), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
               }
               else
               {
                  MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Not_getting_valid_zero__, 1), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1), MessageBoxButtons.OK, MessageBoxIcon.Warning);
               }
               // Pending UI messages are handled before the polling thread starts again.
               Application.DoEvents();
               SetTimer(true);
            }
            else if (log.BufferString.Trim() != "-9999999999.99")
            {
               MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_true_p__, 1), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input, 1), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
         catch
         {
            // Sets log.Error, so a polling thread started later greys the reading and exits at
            // once.
            this.Cursor = Cursors.Default;
            MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1) + ": Zero A", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            log.Error = true;
         }
      }
      /// <summary>
      /// Computes the mean, sums the squared deviations from it, and divides by n for population or
      /// n−1 for sample before the square root. For 1, 2, 3 the mean is 2 and the squares sum to 2,
      /// giving 0.816 as population and 1 as sample. Empty input gives NaN through 0/0. The values
      /// are enumerated more than once.
      /// </summary>
      public static double StdDev(IEnumerable<double> values, bool as_sample)
      {
         // Get the mean.
         double mean = values.Sum() / values.Count<double>();
         // Get the sum of the squares of the differences
         // between the values and the mean.
         var squares_query =
             from double value in values
             select (value - mean) * (value - mean);
         double sum_of_squares = squares_query.Sum();
         if (as_sample)
         {
            return Math.Sqrt(sum_of_squares / (values.Count<double>() - 1));
         }
         else
         {
            return Math.Sqrt(sum_of_squares / values.Count<double>());
         }
      }
      /// <summary>
      /// Span calibration, following the zero flow. The true full-scale value becomes a new span
      /// factor scaled from the current one, then it is confirmed, written with a command, read
      /// back into dut and the span box, and polling restarts.
      /// </summary>
      private void btnSpan_Click(object sender, EventArgs e)
      {
         int iNofAvg = 0;
         double dAvg = 0;
         double dr = 0;
         double dP = 0;
         double dStDevP = 0;
         double[] arrReadings = new double[30];
         TextBox txtCS, txtMin, txtMax;
         try
         {
            // The span, min and max boxes follow the active range in the same way as in the zero
            // handler.
            switch (dut.eRange)
            {
               default:
                  txtCS = txtCS0;
                  txtMin = txtMin0;
                  txtMax = txtMax0;
                  break;
               case cTransducer.eActiveRange.AR_TURNDOWN2:
               case cTransducer.eActiveRange.AR_CHANNELB:
                  txtCS = txtCS1;
                  txtMin = txtMin1;
                  txtMax = txtMax1;
                  break;
            }

               // Get, validate, and convert target span values
            dia_EnterNumericValue diaEnterNumericValue = new dia_EnterNumericValue(log, common.language.FindPhrase(cLanguage.Phrases.Phrases_Enter_full__, 1) + common.GetUnitLabel(dut.GetActiveUnitCode()) + " :");   // get the enter true P value
            diaEnterNumericValue.ShowDialog();
            if ((log.BufferString.Trim() != "") && (log.BufferString.Trim() != "-9999999999.99"))
            {
               // Polling stops so the 30 readings below have the device link to themselves, and it
               // restarts further down.
               SetTimer(false);
               if (double.TryParse(common.language.ConvertRadixChar(log.BufferString.Trim(), true), out dr))
               {
                  dr = common.ConvertUnits(dr, dut.GetActiveUnitCode(), dut.GetNativeUnitCode());
                     // Get stable readings
                  iNofAvg = 0;
                  // Same 30-attempt averaging as the zero handler. Only NewXdu readings are kept
                  // for the deviation.
                  for (int i = 0; i < 30; i++)
                  {
                     if (dut.NewXdu)
                     {
                        cmd = dut.CmdHeader + "PRESS?";
                        dummy = dut.Talk(cmd);
                        if (dummy.Length >= 1)
                        {
                           double P = 0;
                           if (double.TryParse(dummy.Trim(), out P))
                           {
                              arrReadings[iNofAvg] = P;
                              dAvg = dAvg + P;
                              iNofAvg++;
                           }
                        }
                     }
                     else
                     {
                        cmd = "#" + dut.GetAddress() + "?";
                        dummy = dut.Talk(cmd);
                        if (dummy.Split(' ').Length >= 1)
                        {
                           double P = 0;
                           string[] sa = dummy.Split(' ');
                           if (double.TryParse(sa[dummy.Split(' ').Length - 1], out P))
                           {
                              dAvg = dAvg + P;
                              iNofAvg++;
                           }
                        }
                     }
                  }
                     // validate readings
                  bool bExit = false;
                  if (iNofAvg > 0)
                  {

                     dAvg = dAvg / iNofAvg;
                     if (dut.NewXdu)  // Check for when reading is unstable.
                     {
                        // The deviation is a percent of the max−min box range, as in the zero
                        // handler.
                        dStDevP = StdDev(arrReadings.Take(iNofAvg), false);
                        dStDevP = dStDevP * 100 / (double.Parse(txtMax.Text) - double.Parse(txtMin.Text));   // Adjust to percent of range 2019-01-14
                        cmd = dut.CmdHeader + ":{";
                        dut.Talk(cmd);
                     }
                     else
                     {
                           // do align
                        cmd = "#" + dut.GetAddress() + "CALU";
                        dut.Talk(cmd, true, true);
                     }
                     // New span = current span × true value ÷ measured average. True 100, average
                     // 98 and span 1.0 give about 1.0204.
                     dP = (dr / dAvg) * dut.GetSpan();
                     DialogResult response = DialogResult.Yes;
                     // This limit is an absolute change of more than 1 in the span factor, not a
                     // percentage. Going from 1.0 to 2.2 asks for confirmation.
                     if (Math.Abs(dut.GetSpan() - dP) > 1)
                     {
                        response = MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_That_is_a_huge_change_in_span__, 1),
                                                   common.language.FindPhrase(cLanguage.Phrases.Phrases_Very_large_span_value, 1),
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                     }
                     else if ((dut.NewXdu) && (dStDevP > 0.01))		// 2019-01-14... limit lowered to 0.01% of range and message box notification added
                     {
                        response = MessageBox.Show("The standard deviation of the transducer readings is larger than 0.01%. Continue?",
                                                   "Large Standard Deviation",
                                                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                     }
                     if (response == DialogResult.Yes)
                     {
                        double s;
                        if (dut.NewXdu)
                        {
                           // NewXdu gets 8 significant digits and SPAN? is read back. Older
                           // devices get 7 digits, and the last token of SC? is used. The
                           // read-back value is what gets stored and shown.
                           cmd = dut.CmdHeader + "CAL_SPAN " + dP.ToString("G8");
                           dut.Talk(cmd);
                           cmd = dut.CmdHeader + "SPAN?";
                           dummy = dut.Talk(cmd).Trim();
                           if (dummy.Length >= 1)
                           {
                              s = 1;
                              if (double.TryParse(dummy.Trim(), out s))
                              {
                                 dut.SetSpan(s);
                                 if (scientificToolStripMenuItem.Checked)
                                    txtCS.Text = dummy.Trim();
                                 else
                                    txtCS.Text = common.language.ConvertRadixChar(dut.GetSpan().ToString()
                                                                                 ,false);
                              }
                              else bExit = true;
                           }
                           else bExit = true;
                        }
                        else
                        {
                           cmd = "#" + dut.GetAddress() + "SC " + dP.ToString("G7");
                           dut.Talk(cmd, true, true);
                           cmd = "#" + dut.GetAddress() + "SC?";
                           dummy = dut.Talk(cmd).Trim();
                           if (dummy.Split(' ').Length >= 2)
                           {
                              s = 1;
                              string[] sa = dummy.Split(' ');
                              if (double.TryParse(sa[dummy.Split(' ').Length - 1].Trim(), out s))
                              {
                                 dut.SetSpan(s);
                                 txtCS.Text = common.language.ConvertRadixChar(sa[dummy.Split(' ').Length - 1].Trim(), false);
                              }
                              else bExit = true;
                           }
                           else bExit = true;
                        }
                     }
                  }
                  else
                  {
                     bExit = true;
                  }
                  // bExit covers no usable readings or a failed span read-back.
                  if (bExit)
                  {
                     this.Cursor = Cursors.Default;
                     MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Not_getting_valid_span__, 1), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_pressure_readings, 1), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  }
               }
               else
               {
                  // The entered text did not parse as a number. Polling still restarts after this
                  // message.
                  MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input_Please_try_again, 1), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               }
               Application.DoEvents();
               SetTimer(true);

            }
            else if (log.BufferString.Trim() != "-9999999999.99")
            {
               MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_true_p__, 1), common.language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_input, 1), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
         }
         catch
         {
            // Sets log.Error, so a polling thread started later greys the reading and exits at
            // once.
            this.Cursor = Cursors.Default;
            MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Error, 1) + ": Span A", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            log.Error = true;
         }
      }
   }
}
