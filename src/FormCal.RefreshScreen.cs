/*
 * Reads the settings of the connected transducer (`dut`) over its command link and copies them
 * into one of two sets of form controls. It returns false when no usable identity reply comes
 * back. `refreshScreen` first picks the channel-1 or channel-0 control set from `dut.eRange` and
 * sends a channel or switch command. It then runs a fixed chain of queries: identity, calibration
 * date, pressure type, units, range, zero, span, filter, analog outputs, linearity coefficients,
 * accuracy and DKD strings, and tare. Each query comes in two dialects chosen by `dut.NewXdu`:
 * `CmdHeader` plus a long name, or '#' plus the address plus a short name whose reply has words
 * before the value. The form fields `cmd` and `dummy` carry each command and reply, and the
 * identity step must come first because later short-form commands reuse the address it stores.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Globalization;

namespace Xducer_Cal_Sled
{
	public partial class FormCal : Form
	{
		#region "Screen Update and GUI Routines for Artemis"
		/// <summary>
		/// Runs the remaining queries only when the identity reply is non-empty and splits into at
		/// least three comma fields. Otherwise it returns false, and every control after the
		/// channel selection keeps whatever it showed before.
		/// </summary>
		private bool refreshScreen()
		{
			// Stays true unless one of the two identity checks near the end sends control to a
			// branch that clears it.
			bool doIt = true;
			// Local aliases let the rest of the method write to whichever panel is active without
			// repeating each assignment per channel.
			TextBox txtSN, txtVer, txtAdd, txtMD, txtDOC, txtDKD, txtType, txtMin, txtMax, txtFL, txtCZ, txtCS, txtAccStr;
			ComboBox comboUnits;
			Label lblDKD, lblAdd, lblAccStr;
			Button btnLinear;
			// Channel B and turndown range 2 both use the controls ending in 1. Channel A,
			// turndown range 1 and any other range value use the controls ending in 0.
			if (dut.eRange == cTransducer.eActiveRange.AR_CHANNELB || dut.eRange == cTransducer.eActiveRange.AR_TURNDOWN2)
			{
				txtSN = txtSN1;
				txtVer = txtVer1;
				txtAdd = txtAdd1;
				lblAdd = lblAdd1;
				txtMD = txtMD1;
				txtDOC = txtDOC1;
				lblDKD = lblDKD1;
				txtDKD = txtDKD1;
				txtType = txtType1;
				txtMin = txtMin1;
				txtMax = txtMax1;
				txtFL = txtFL1;
				txtCZ = txtCZ1;
				txtCS = txtCS1;
				txtAccStr = txtAccStr1;
				comboUnits = comboUnits1;
				lblAccStr = lblAccStr1;
				btnLinear = btnLinear1;
			}
			else
			{
				txtSN = txtSN0;
				txtVer = txtVer0;
				txtAdd = txtAdd0;
				lblAdd = lblAdd0;
				txtMD = txtMD0;
				txtDOC = txtDOC0;
				lblDKD = lblDKD0;
				txtDKD = txtDKD0;
				txtType = txtType0;
				txtMin = txtMin0;
				txtMax = txtMax0;
				txtFL = txtFL0;
				txtCZ = txtCZ0;
				txtCS = txtCS0;
				txtAccStr = txtAccStr0;
				comboUnits = comboUnits0;
				lblAccStr = lblAccStr0;
				btnLinear = btnLinear0;
			}
			// Selects the matching channel control and sends the channel or switch command,
			// addressed with the address held before this call. Its reply lands in `dummy` but is
			// overwritten by the ID query below. The default case only selects `ChannelA` and
			// sends nothing to the device.
			switch (dut.eRange)
			{
				case cTransducer.eActiveRange.AR_CHANNELA:
					{
						ChannelA.Select();

						cmd = "#" + dut.GetAddress() + "CHAN A";
						dummy = dut.Talk(cmd, true, true).Trim();
						break;
					}
				case cTransducer.eActiveRange.AR_CHANNELB:
					{
						ChannelB.Select();
						cmd = "#" + dut.GetAddress() + "CHAN B";
						dummy = dut.Talk(cmd, true, true).Trim();
						break;
					}
				case cTransducer.eActiveRange.AR_TURNDOWN1:
					{
						ChannelA.Select();
						cmd = "#" + dut.GetAddress() + "SW 1";
						dummy = dut.Talk(cmd, true, true).Trim();
						break;
					}
				case cTransducer.eActiveRange.AR_TURNDOWN2:
					{
						ChannelB.Select();
						cmd = "#" + dut.GetAddress() + "SW 2";
						dummy = dut.Talk(cmd, true, true).Trim();
						break;
					}
				default:
					{
						ChannelA.Select();
						break;
					}
			}
			//ID?
			if (dut.NewXdu)
			{
				// New-style devices are addressed with `CmdHeader`, old-style ones with '#' plus
				// whatever address `dut` holds at this point; the reply here decides whether the
				// rest of the method runs.
				cmd = dut.CmdHeader + "ID?";
				dummy = dut.Talk(cmd, true, false).Trim();
			}
			else
			{
				cmd = "#" + dut.GetAddress() + "ID?";
				dummy = dut.Talk(cmd, true, false).Trim();
			}
			// An empty or all-blank reply skips every later query and leads to the return of
			// false.
			if (dummy.Trim().Length > 0)
			{
				var sIdReply = dummy;
				// `sIdReply` keeps the untouched identity reply, because `dummy` is cut down to
				// the version field below and the address branches still need field 0.
				if (sIdReply.Split(',').Length >= 3)
				{
					double dPMin, dPMax, dZC, dSC;
					// Two reply layouts are handled. If the reply mentions DPT 6000, or the second
					// word of field 1 starts with 55 or 86, then field 0 holds the address (word
					// 0) and model (words 3 and 4), and field 1 holds the serial (word 1). In
					// every other case field 1 is the model and field 2 the serial.
					if (dummy.Contains("DPT 6000") || dummy.Trim().Split(',')[1].Split(' ')[1].Trim().StartsWith("55") || dummy.Trim().Split(',')[1].Split(' ')[1].Trim().StartsWith("86"))
					{
						dut.SetSerialNumber(dummy.Trim().Split(',')[1].Split(' ')[1].Trim());
						// Worked example: "P1 a b M N, S 55123, VER 1.20" gives address "P1",
						// model "M N" and serial "55123".
						dut.SetModel(dummy.Trim().Split(',')[0].Split(' ')[3].Trim() + " " + dummy.Trim().Split(',')[0].Split(' ')[4].Trim());
						dut.SetAddress(dummy.Trim().Split(',')[0].Trim().Split(' ')[0].Trim());
						txtSN.Text = dut.GetSerialNumber();
						txtMD.Text = dut.GetModel();
						txtAdd.Text = dut.GetAddress();
						// The last comma field is the version text. It is upper-cased and "VER "
						// removed, so "ver 1.20" parses to 1.2 and shows as "1.20"; if parsing
						// fails, the version and `txtVer` are left unchanged.
						dummy = dummy.Trim().Split(',')[dummy.Trim().Split(',').Length - 1].Trim();
						double tempD;
						if (double.TryParse(dummy.ToUpper().Replace("VER ", ""), out tempD))
						{
							dut.SetVersion(tempD);
							txtVer.Text = dut.GetVersion().ToString("F2");
						}
					}
					else
					{
						dut.SetSerialNumber(dummy.Trim().Split(',')[2].Trim());
						dut.SetModel(dummy.Trim().Split(',')[1].Trim());
						dummy = dummy.Trim().Split(',')[dummy.Trim().Split(',').Length - 1].Trim();
						// Simpler version checking XDU301400 1.6
						double tempD;
						// Every 'V' is removed, not only a prefix, so "V1.6" parses to 1.6 and is
						// shown with two decimals as "1.60".
						if (double.TryParse(dummy.ToUpper().Replace("V", ""), out tempD))
						{
							dut.SetVersion(tempD);
							txtVer.Text = dut.GetVersion().ToString("F2");
						}
						// If an XDU is childed to a parent, the address will always be '*'. Check for this
						if (dut.NewXdu)
						{
							// New-style devices report their address directly, and the whole
							// trimmed reply becomes the address used by any later '#' commands.
							cmd = dut.CmdHeader + "ADDRESS?";
							dummy = dut.Talk(cmd, true, false).Trim();
							dut.SetAddress(dummy.Trim());
						}
						else if (sIdReply.Trim().Split(',')[0].Trim().Split(' ')[0].Trim().Length > 1)
						{
							// If the first word of field 0 is longer than one character, the
							// address is set to "*"; a single-character first word becomes the
							// address itself.
							dut.SetAddress("*");
						}
						else
						{
							dut.SetAddress(sIdReply.Trim().Split(',')[0].Trim().Split(' ')[0].Trim());
						}
						txtSN.Text = dut.GetSerialNumber();
						txtMD.Text = dut.GetModel();
						txtAdd.Text = dut.GetAddress();
					}
					//CAL_DATE? or DC?
					if (dut.NewXdu)
					{
						// A new-style date is accepted only if it contains a comma. It is stored
						// whole, and the format hint label is shown beside it.
						cmd = dut.CmdHeader + "CAL_DATE?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(',').Length >= 2)
						{
							dut.SetDOC(dummy);
							txtDOC.Text = dut.GetDOC();
							lblDateFormat.Text = "yy,mm,dd";
							lblDateFormat.Visible = true;
						}
					}
					else
					{
						// Old-style replies keep only the last space-separated word as the date,
						// and need at least two words; otherwise the date is not updated.
						cmd = "#" + dut.GetAddress() + "DC?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(' ').Length >= 2)
						{
							dut.SetDOC(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							txtDOC.Text = dut.GetDOC();
						}
					}

					//T?
					if (dut.NewXdu)
					{
						// The type counts as gauge when the last word contains a G; every other
						// reply, whatever it says, counts as absolute. The new-style branch shows
						// the whole reply upper-cased, while the old-style branch shows only the
						// last word.
						cmd = dut.CmdHeader + "TYPE?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Length >= 1)
						{
							if (dummy.Split(' ')[dummy.Split(' ').Length - 1].ToUpper().Trim().Contains("G"))
							{
								dut.SetPType(cTransducer.ePressureType.PT_GAUGE);
							}
							else
							{
								dut.SetPType(cTransducer.ePressureType.PT_ABSOLUTE);
							}
							txtType.Text = dummy.ToUpper().Trim();
						}
					}
					else
					{
						cmd = "#" + dut.GetAddress() + "T?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(' ').Length >= 2)
						{
							if (dummy.Split(' ')[dummy.Split(' ').Length - 1].ToUpper().Trim().Contains("G"))
							{
								dut.SetPType(cTransducer.ePressureType.PT_GAUGE);
							}
							else
							{
								dut.SetPType(cTransducer.ePressureType.PT_ABSOLUTE);
							}
							txtType.Text = dummy.Split(' ')[dummy.Split(' ').Length - 1].ToUpper().Trim();
						}
					}
					// Read the UNIT_INDEX, because we want the index not the name
					if (dut.NewXdu)
					{
						cmd = dut.CmdHeader + "UNIT_INDEX?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Length >= 1)
						{
							int nUnitIndex = 1; // our model typically

							// `TryParse` overwrites the starting value, so the 1 never reaches the
							// screen. On a non-numeric reply an error box appears, and the native
							// and active unit codes stay as they were.
							if (int.TryParse(dummy.Trim(), out nUnitIndex))
							{
								// Native and active unit codes are both set to the device's index,
								// so an earlier active unit choice is replaced on each refresh.
								// Index 3, for instance, shows as "3: " followed by that unit's
								// label.
								comboUnits.Text = nUnitIndex.ToString() + ": " + common.GetUnitLabel(nUnitIndex);
								dut.SetNativeUnitCode(nUnitIndex);
								dut.SetActiveUnitCode(nUnitIndex);
							}
							else
							{
								MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Units_), common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}
					else
					{
						cmd = "#" + dut.GetAddress() + "U?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(' ').Length >= 2)
						{
							int tempI = 1; // our model typically
							if (int.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out tempI))
							{
								comboUnits.Text = tempI.ToString() + ": " + common.GetUnitLabel(tempI);
								dut.SetNativeUnitCode(tempI);
								dut.SetActiveUnitCode(tempI);
							}
							else
							{
								MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Units_), common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
					}
					//RANGE_MIN?
					if (dut.NewXdu)
					{
						cmd = dut.CmdHeader + "RANGE_MIN?";
						dummy = dut.Talk(cmd, true, false).Trim();
						// With the scientific menu item checked, the box shows the device's own
						// reply text. Otherwise it shows the value read back from `dut` through
						// `GetPMin(false)` and passed through `ConvertRadixChar`; the same pattern
						// repeats for max, zero and span.
						if ((dummy.Length >= 1) && (double.TryParse(dummy.Trim(), out dPMin)))
						{
							dut.SetPMin(dPMin);
							if (scientificToolStripMenuItem.Checked == true)
							{
								txtMin.Text = dummy.Trim();
							}
							else
							{
								txtMin.Text = common.language.ConvertRadixChar(dut.GetPMin(false).ToString());
							}
						}
					}
					else
					{
						// Old-style range, zero and span replies always show the raw last word
						// through `ConvertRadixChar`, whatever the scientific setting. A
						// non-numeric last word leaves both `dut` and the box unchanged.
						cmd = "#" + dut.GetAddress() + "R-?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(' ').Length >= 2)
						{
							if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out dPMin))
							{
								dut.SetPMin(dPMin);
								txtMin.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							}
						}
					}
					//RANGE_MAX?
					if (dut.NewXdu)
					{
						cmd = dut.CmdHeader + "RANGE_MAX?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if ((dummy.Length >= 1) && (double.TryParse(dummy.Trim(), out dPMax)))
						{
							dut.SetPMax(dPMax);
							if (scientificToolStripMenuItem.Checked == true)
							{
								txtMax.Text = dummy.Trim();
							}
							else
							{
								txtMax.Text = common.language.ConvertRadixChar(dut.GetPMax(false).ToString());
							}
						}
					}
					else
					{
						cmd = "#" + dut.GetAddress() + "R+?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(' ').Length >= 2)
						{
							if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out dPMax))
							{
								dut.SetPMax(dPMax);
								txtMax.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							}
						}
					}
					//ZERO?
					if (dut.NewXdu)
					{
						cmd = dut.CmdHeader + "ZERO?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if ((dummy.Length >= 1) && (double.TryParse(dummy.Trim(), out dZC)))
						{
							// The new-style zero is stored with the same `SetZero` flag as the
							// old-style path, so both dialects go through one storage route.
							dut.SetZero(dZC, true);
							if (scientificToolStripMenuItem.Checked == true)
							{
								txtCZ.Text = dummy.Trim();
							}
							else
							{
								txtCZ.Text = common.language.ConvertRadixChar(dut.GetZero(false).ToString());
							}
						}
					}
					else
					{
						cmd = "#" + dut.GetAddress() + "ZC?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(' ').Length >= 2)
						{
							if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out dZC))
							{
								dut.SetZero(dZC, true);
								txtCZ.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							}
						}
					}
					//SPAN?
					if (dut.NewXdu)
					{
						cmd = dut.CmdHeader + "SPAN?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if ((dummy.Length >= 1) && (double.TryParse(dummy.Trim(), out dSC)))
						{
							dut.SetSpan(dSC);
							if (scientificToolStripMenuItem.Checked == true)
							{
								txtCS.Text = dummy.Trim();
							}
							else
							{
								txtCS.Text = common.language.ConvertRadixChar(dut.GetSpan().ToString());
							}
						}
					}
					else
					{
						cmd = "#" + dut.GetAddress() + "SC?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(' ').Length >= 2)
						{
							if (double.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out dSC))
							{
								dut.SetSpan(dSC);
								txtCS.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							}
						}
					}
					//SET FILTER?
					//#P1FL 90
					//#P1FL?
					if (dut.NewXdu)
					{
						// A filter value of 90 is written before the filter is read back, so every
						// refresh sets the device's filter to 90, in either dialect. Only the
						// read-back value reaches `dut` and the box.
						cmd = dut.CmdHeader + "FILTER 90";
						dut.Talk(cmd, true, false);
						cmd = dut.CmdHeader + "FILTER?";
						dummy = dut.Talk(cmd, true, false).Trim();
						int tempI;
						if ((dummy.Length >= 1) && (int.TryParse(dummy.Trim(), out tempI)))
						{
							dut.SetFilter(tempI);
							txtFL.Text = dummy.Trim();
						}
					}
					else
					{
						cmd = "#" + dut.GetAddress() + "FL 90";
						dut.Talk(cmd, true, true);
						cmd = "#" + dut.GetAddress() + "FL?";
						dummy = dut.Talk(cmd, true, false).Trim();
						if (dummy.Split(' ').Length >= 2)
						{
							int tempI;
							if (int.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out tempI))
							{
								dut.SetFilter(tempI);
								txtFL.Text = common.language.ConvertRadixChar(dut.GetFilter().ToString());
							}
						}
					}
					//Analog Zero and Span
					//VZC? VSC? - special case for 6030 --> ANA_ZERO? ANA_SPAN? ANA_MIN? ANA_MAX?
					if (txtAMin.Visible && txtAMax.Visible)
					{
						// Analog values are fetched only while both analog min and max boxes are
						// visible. CPT6030 models are queried with the `CmdHeader` long names
						// regardless of `NewXdu`, and the four analog values are only displayed,
						// never stored in `dut`.
						if (dut.GetModel().Contains("CPT6030"))
						{
							double dAMin, dAMax, dAZ, dAS;
							cmd = dut.CmdHeader + "ANA_MIN?";
							dummy = dut.Talk(cmd, true, false).Trim();
							if ((dummy.Length >= 1) && (double.TryParse(dummy.Trim(), out dAMin)))
							{
								if (scientificToolStripMenuItem.Checked == true)
								{
									txtAMin.Text = dummy.Trim();
								}
								else
								{
									txtAMin.Text = common.language.ConvertRadixChar(dAMin.ToString());
								}
							}
							cmd = dut.CmdHeader + "ANA_MAX?";
							dummy = dut.Talk(cmd, true, false).Trim();
							if ((dummy.Length >= 1) && (double.TryParse(dummy.Trim(), out dAMax)))
							{
								if (scientificToolStripMenuItem.Checked == true)
								{
									txtAMax.Text = dummy.Trim();
								}
								else
								{
									txtAMax.Text = common.language.ConvertRadixChar(dAMax.ToString());
								}
							}
							cmd = dut.CmdHeader + "ANA_ZERO?";
							dummy = dut.Talk(cmd, true, false).Trim();
							if ((dummy.Length >= 1) && (double.TryParse(dummy.Trim(), out dAZ)))
							{
								if (scientificToolStripMenuItem.Checked == true)
								{
									txtAZ.Text = dummy.Trim();
								}
								else
								{
									txtAZ.Text = common.language.ConvertRadixChar(dAZ.ToString());
								}
							}
							cmd = dut.CmdHeader + "ANA_SPAN?";
							dummy = dut.Talk(cmd, true, false).Trim();
							if ((dummy.Length >= 1) && (double.TryParse(dummy.Trim(), out dAS)))
							{
								if (scientificToolStripMenuItem.Checked == true)
								{
									txtAS.Text = dummy.Trim();
								}
								else
								{
									txtAS.Text = common.language.ConvertRadixChar(dAS.ToString());
								}
							}
						}
						else
						{
							// Other models use the short analog commands. Each box takes the last
							// word of a reply with at least two words, unparsed, so non-numeric
							// text can reach the box.
							cmd = "#" + dut.GetAddress() + "V-?";
							dummy = dut.Talk(cmd, true, false).Trim();
							if (dummy.Split(' ').Length >= 2)
							{
								txtAMin.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							}
							cmd = "#" + dut.GetAddress() + "V+?";
							dummy = dut.Talk(cmd, true, false).Trim();
							if (dummy.Split(' ').Length >= 2)
							{
								txtAMax.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							}
							cmd = "#" + dut.GetAddress() + "VZC?";
							dummy = dut.Talk(cmd, true, false).Trim();
							if (dummy.Split(' ').Length >= 2)
							{
								txtAZ.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							}
							cmd = "#" + dut.GetAddress() + "VSC?";
							dummy = dut.Talk(cmd, true, false).Trim();
							if (dummy.Split(' ').Length >= 2)
							{
								txtAS.Text = common.language.ConvertRadixChar(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim());
							}
						}

					}
					//CPT6000s don't have an ADDRESS/CAN ID, so make sure the address label is hidden for these models
					if (dut.GetModel().Contains("CPT6030"))
					{
						// The visibility is set in both directions on every refresh, so an address
						// box hidden for one model reappears when another model is connected.
						lblAdd.Visible = false;
						txtAdd.Visible = false;
					}
					else
					{
						lblAdd.Visible = true;
						txtAdd.Visible = true;
					}
					//Different models may or may not support several features. Check for and disable the TESTS that are not supported
					if (dut.GetModel().Contains("DPT 6000") || dut.GetModel().Contains("CPT6030"))
					{
						// All three feature flags come from the same model test and start true for
						// every other model; the steps below may still clear them when the
						// device's replies do not fit.
						dut.bSupport_Linearity = false;
					}
					else
					{
						dut.bSupport_Linearity = true;
					}
					if (dut.GetModel().Contains("DPT 6000") || dut.GetModel().Contains("CPT6030"))
					{
						dut.bSupport_Accuracy = false;
					}
					else
					{
						dut.bSupport_Accuracy = true;
					}
					if (dut.GetModel().Contains("DPT 6000") || dut.GetModel().Contains("CPT6030"))
					{
						dut.bSupport_DKD = false;
					}
					else
					{
						dut.bSupport_DKD = true;
					}
					//LINEARITY?
					if (dut.bSupport_Linearity)
					{
						if (dut.NewXdu)
						{
							// The `LIN_SEGS` reply only has to be non-blank and is not otherwise
							// parsed. A ":{" command is then sent before the coefficient loop.
							cmd = dut.CmdHeader + "LIN_SEGS?";
							dummy = dut.Talk(cmd, true, false);
							if (dummy.Trim().Length >= 1)
							{
								dut.SetLinearityPts(11); // fixed size, but still set it.
								cmd = dut.CmdHeader + ":{";
								dut.Talk(cmd, false, false);
								// The loop covers indexes 0 through 30 inclusive, 31 indexes,
								// reading one `LIN_COEFF` and one `MEN_LIN_COEFF` value for each.
								for (int i = 0; i <= 30; i++)
								{
									decimal tempD, tempID;
									cmd = dut.CmdHeader + "LIN_COEFF? "+i.ToString();
									dummy = dut.Talk(cmd, true, false).Trim();
									// The last word is taken and a leading '+' stripped, then
									// parsed with invariant culture, so "+1.25E-03" becomes
									// 0.00125 whatever the PC's locale. A failed parse clears
									// linearity support, but the loop still runs through all
									// indexes.
									dummy = dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(); // just gv without command name in front of it.
									if (dummy.StartsWith("+"))
									{
										dummy = dummy.Substring(1, (dummy.Length - 1));
									}
									if (decimal.TryParse(dummy, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempD))
									{
										dut.SetLCC(i, Convert.ToDouble(tempD));
									}
									else
									{
										//Fail since these are set at the factory only
										dut.bSupport_Linearity = false;
									}

									cmd = dut.CmdHeader + "MEN_LIN_COEFF? "+i.ToString();
									dummy = dut.Talk(cmd, true, false).Trim();
									dummy = dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(); // just gv without command name in front of it.
									if (dummy.StartsWith("+"))
									{
										dummy = dummy.Substring(1, (dummy.Length - 1));
									}
									if (decimal.TryParse(dummy, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out tempID))
									{
										dut.SetLCM(i, Convert.ToDouble(tempID));
									}
									else
									{
										//Fail since these are set at the factory only
										dut.bSupport_Linearity = false;
									}
								}
							}
						}
						else
						{
							//make sure # of linearity coefficients match for odd 15 segment curves?
							cmd = "#" + dut.GetAddress() + "LMXC?";
							// Only an `LMXC` value of exactly 9 leads to reading coefficients,
							// with the point count set to 9 + 2 = 11. Any other value, an
							// unparsable word or a one-word reply disables linearity alone, not
							// the whole refresh.
							dummy = dut.Talk(cmd, true, false, 1000).Trim();
							int tempI;
							if (dummy.Split(' ').Length >= 2)
							{
								if (int.TryParse(dummy.Split(' ')[dummy.Split(' ').Length - 1].Trim(), out tempI))
								{
									if (tempI == 9)
									{
										dut.SetLinearityPts(tempI + 2);
										//LCC?
										cmd = "#" + dut.GetAddress() + "LCC?";
										dummy = dut.Talk(cmd, true, false).Trim();
										// Each comma field of the `LCC` reply is stored at its own
										// field index. Blank fields are skipped but still use an
										// index, so "X 1.5,,Y 2.5" stores 1.5 at 0 and 2.5 at 2. A
										// non-blank field with fewer than two words, or a bad
										// number, disables linearity.
										for (int i = 0; i < dummy.Split(',').Count(); i++)
										{
											if (dummy.Split(',')[i].Trim() != "")
											{
												if (dummy.Split(',')[i].Trim().Split(' ').Length >= 2)
												{
													double tempD = 0;
													if (double.TryParse(dummy.Split(',')[i].Trim().Split(' ')[dummy.Split(',')[i].Trim().Split(' ').Length - 1], out tempD))
													{
														dut.SetLCC(i, tempD);
													}
													else
													{
														//There are a couple XDUs we haven't figured out how to get this to fucntion fully on, so fail gracefully.
														//Do not fail the whole unit, only the linearity features...
														dut.bSupport_Linearity = false;
													}
												}
												else
												{
													//There are a couple XDUs we haven't figured out how to get this to fucntion fully on, so fail gracefully.
													//Do not fail the whole unit, only the linearity features...
													dut.bSupport_Linearity = false;
												}
											}
										}
										//LCM?
										cmd = "#" + dut.GetAddress() + "LCM?";
										dummy = dut.Talk(cmd, true, false).Trim();
										// `LCM` replies are split and stored by the same
										// field-index rule as `LCC`, so the two coefficient sets
										// line up only when both replies have the same comma
										// layout.
										for (int i = 0; i < dummy.Split(',').Count(); i++)
										{
											if (dummy.Split(',')[i].Trim() != "")
											{
												if (dummy.Split(',')[i].Trim().Split(' ').Length >= 2)
												{
													double tempID = 0;
													if (double.TryParse(dummy.Split(',')[i].Trim().Split(' ')[dummy.Split(',')[i].Trim().Split(' ').Length - 1], out tempID))
													{
														dut.SetLCM(i, tempID);
													}
													else
													{
														//There are a couple XDUs we haven't figured out how to get this to fucntion fully on, so fail gracefully.
														//Do not fail the whole unit, only the linearity features...
														dut.bSupport_Linearity = false;
													}
												}
												else
												{
													//There are a couple XDUs we haven't figured out how to get this to fucntion fully on, so fail gracefully.
													//Do not fail the whole unit, only the linearity features...
													dut.bSupport_Linearity = false;
												}
											}
										}
									}
									else
									{
										//There are a couple XDUs we haven't figured out how to get this to fucntion fully on, so fail gracefully.
										//Do not fail the whole unit, only the linearity features...
										dut.bSupport_Linearity = false;
									}
								}
								else
								{
									//There are a couple XDUs we haven't figured out how to get this to fucntion fully on, so fail gracefully.
									//Do not fail the whole unit, only the linearity features...
									dut.bSupport_Linearity = false;
								}
							}
							else
							{
								//There are a couple XDUs we haven't figured out how to get this to fucntion fully on, so fail gracefully.
								//Do not fail the whole unit, only the linearity features...
								dut.bSupport_Linearity = false;
							}
						}
					}
					// The button follows the final flag value, so it is also disabled for models
					// excluded by name and for any coefficient failure above.
					btnLinear.Enabled = dut.bSupport_Linearity;
					//ACC?
					if (dut.bSupport_Accuracy)
					{
						if (dut.NewXdu)
						{
							// New-style devices always show the accuracy box. The trimmed
							// `STRING1` reply is stored in `sAccuracy` and shown as is, even when
							// it is empty.
							txtAccStr.Visible = true;
							lblAccStr.Visible = true;
							cmd = dut.CmdHeader+ "STRING1?";
							dummy = dut.Talk(cmd, true, false,1000).Trim();
							dut.sAccuracy = dummy.Trim();
							txtAccStr.Text = dummy.Trim();
						}
						else
						{
							cmd = "#" + dut.GetAddress() + "ACC?";
							dummy = dut.Talk(cmd, true, false, 1000).Trim();
							//OLD#6030 did not have this, so hide the label
							if (dummy.Split(' ').Length >= 3)
							{
								txtAccStr.Visible = true;
								lblAccStr.Visible = true;
								//NOTE: Read content in a seperate transaction, so it is read without coping the '#_ACC' prefix
								cmd = "#" + dut.GetAddress() + "ACC?";
								dummy = dut.Talk(cmd, true, false).Trim();
								if (dummy.Split(' ').Length >= 2)
								{
									var strTemp = "";
									// Words 0 and 1 are dropped and the rest joined with single
									// spaces, the trailing space then cut off, so "A B x y z"
									// becomes "x y z". A reply of exactly two words leaves
									// `strTemp` empty, so nothing changes.
									for (int i = 2; i < dummy.Split(' ').Length; i++)
									{
										strTemp = strTemp + dummy.Split(' ')[i] + " ";
									}
									if (strTemp.Length > 0)
									{
										dut.sAccuracy = strTemp.Substring(0, (strTemp.Length - 1));
										txtAccStr.Text = common.language.ConvertRadixChar(strTemp.Substring(0, (strTemp.Length - 1)));
									}
								}
								else if (dummy.ToUpper().Contains("ACC"))
								{
									// A reply too short to carry text but still naming ACC clears
									// the box, while `sAccuracy` keeps its earlier value.
									txtAccStr.Text = "";
								}
							}
							else//..else the model does not support this so do not show the box
							{
								// Clearing the flag here, as well as hiding the box, lets later
								// code treat this device as having no accuracy string.
								dut.bSupport_Accuracy = false;
								txtAccStr.Visible = false;
								lblAccStr.Visible = false;
							}
						}
					}
					else
					{
						dut.bSupport_Accuracy = false;
						txtAccStr.Visible = false;
						lblAccStr.Visible = false;
					}
					//DKD?
					if (dut.bSupport_DKD)
					{
						if (dut.NewXdu)
						{
							txtDKD.Visible = true;
							lblDKD.Visible = true;
							cmd = dut.CmdHeader + "STRING2?";
							// The `STRING2` text is only displayed; unlike accuracy, it is not
							// stored in `dut`.
							dummy = dut.Talk(cmd, true, false, 1000).Trim();
							txtDKD.Text = dummy.Trim();
						}
						else
						{
							cmd = "#" + dut.GetAddress() + "DKD?";
							dummy = dut.Talk(cmd, true, false, 1000).Trim();
							//OLD#6030 did not have this, so hide the label
							if (dummy.Split(' ').Length >= 2)
							{
								txtDKD.Visible = true;
								lblDKD.Visible = true;
								//NOTE: Read content in a seperate transaction, so it is read without coping the '#_DKD' prefix
								cmd = "#" + dut.GetAddress() + "DKD?";
								dummy = dut.Talk(cmd, true, false).Trim();
								if (dummy.Split(' ').Length > 2)
								{
									var strTemp = "";
									for (int i = 2; i < dummy.Split(' ').Length; i++)
									{
										strTemp = strTemp + dummy.Split(' ')[i] + " ";
									}
									txtDKD.Text = strTemp.Substring(0, (strTemp.Length - 1));
								}
								else if (dummy.ToUpper().Contains("DKD"))
								{
									txtDKD.Text = "";
								}
							}
							else //...else the model does not support this so do not show the box 
							{
								dut.bSupport_DKD = false;
								txtDKD.Visible = false;
								lblDKD.Visible = false;
							}
						}
					}
					else
					{
						// The flag is already false on this path, so only the controls are hidden.
						txtDKD.Visible = false;
						lblDKD.Visible = false;
					}
					//update tare button, if XDU
					if(dut.NewXdu && dut.GetModel() != "CPT6030")
					{
						//TARE?
						cmd = dut.CmdHeader + "TARE?";
						dummy = dut.Talk(cmd, true, false);
						// The reply is not trimmed, so only an exact "0" shows the plain Tare
						// caption; any other reply, including "0" with surrounding whitespace,
						// shows Reset Tare on a green button.
						if (dummy == "0")
						{
							btnTare.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Tare);
							btnTare.BackColor = SystemColors.ControlLight;
						}
						else
						{
							btnTare.Text = common.language.FindPhrase(cLanguage.Phrases.Phrases_Reset_Tare);
							btnTare.BackColor = Color.LimeGreen;
						}
					}
				}
				else
				{
					// An identity reply with fewer than three comma fields ends the refresh here,
					// after the channel command and ID query have already been sent.
					doIt = false;
				}
			}
			else
			{
				doIt = false;
			}
			// Returning true tells the caller that the identity was parsed and the full query
			// chain ran, even if some later replies were unusable.
			return doIt;
		}
		#endregion
	}
}
