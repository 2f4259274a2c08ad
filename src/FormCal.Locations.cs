/*
 * Moves the calibration form's labels and a few other controls to positions that suit the selected
 * UI language. resetLocationsOnForm first records each managed control's current location in
 * default_control_locations, tagged with an eFormCalControl value and, where one exists, the
 * matching control on the second channel tab. It then reads common.language.eLanguageSelection.
 * For German it shifts each recorded X by a fixed per-control offset and keeps Y. For every other
 * language it puts the controls back at the recorded positions.
 */
using System.Drawing;
using System.Windows.Forms;



namespace Xducer_Cal_Sled
{
	public partial class FormCal: Form
    {
        /// <summary>
        /// Reads positions at the moment it runs, so both branches work relative to wherever the
        /// controls sit when it is called, not to fixed designer coordinates. Entries are appended
        /// to default_control_locations and the list is not cleared here, so both loops walk every
        /// entry in it, including any added before this call.
        /// </summary>
        private void resetLocationsOnForm()
        {
            // Each entry pairs a channel-one control with its channel-two twin. The designer puts
            // each twin at the same point as its channel-one control, for example lblSN0 and
            // lblSN1 both at (13, 20). Recording only the channel-one coordinates is therefore
            // enough to place both.
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblSN, lblSN0, lblSN0.Location.X, lblSN0.Location.Y, lblSN1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblMD, lblMD0, lblMD0.Location.X, lblMD0.Location.Y, lblMD1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblVer, lblVer0, lblVer0.Location.X, lblVer0.Location.Y, lblVer1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblDOC, lblDOC0, lblDOC0.Location.X, lblDOC0.Location.Y, lblDOC1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblFL, lblFL0, lblFL0.Location.X, lblFL0.Location.Y, lblFL1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblDKD, lblDKD0, lblDKD0.Location.X, lblDKD0.Location.Y, lblDKD1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblUnits, lblUnits0, lblUnits0.Location.X, lblUnits0.Location.Y, lblUnits1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblType, lblType0, lblType0.Location.X, lblType0.Location.Y, lblType1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblMin, lblMin0, lblMin0.Location.X, lblMin0.Location.Y, lblMin1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblMax, lblMax0, lblMax0.Location.X, lblMax0.Location.Y, lblMax1));
            // The analog min/max labels, the reading label and box, the two notices and the data
            // group have no second-channel twin, so null is passed. The English branch checks for
            // that null before moving a twin.
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblAMin, lblAMin, lblAMin.Location.X, lblAMin.Location.Y, null));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblAMax, lblAMax, lblAMax.Location.X, lblAMax.Location.Y, null));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblAdd, lblAdd0, lblAdd0.Location.X, lblAdd0.Location.Y, lblAdd1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblAccStr, lblAccStr0, lblAccStr0.Location.X, lblAccStr0.Location.Y, lblAccStr1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblCZ, lblCZ0, lblCZ0.Location.X, lblCZ0.Location.Y, lblCZ1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblCS, lblCS0, lblCS0.Location.X, lblCS0.Location.Y, lblCS1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblCalSettings, lblCalSettings0, lblCalSettings0.Location.X, lblCalSettings0.Location.Y, lblCalSettings1));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblRdg, lblRdg, lblRdg.Location.X, lblRdg.Location.Y, null));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_txtRdg, txtReading, txtReading.Location.X, txtReading.Location.Y, null));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblNotice1, lblNotice1, lblNotice1.Location.X, lblNotice1.Location.Y, null));
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_lblNotice2, lblNotice2, lblNotice2.Location.X, lblNotice2.Location.Y, null));
            // The data-collection group is recorded so the English branch restores it. The German
            // branch leaves it where it is.
            default_control_locations.Add(new cControlLocation(eFormCalControl.FC_gbDataCollection, groupBoxDataCollection, groupBoxDataCollection.Location.X, groupBoxDataCollection.Location.Y, null));
         
            // Only German gets its own layout. Any other value, not just English, falls through to
            // the default branch and restores the recorded positions.
            switch (common.language.eLanguageSelection)
            {
                case cLanguage.LanguageSelection.LS_GERMAN:
                    // The German loop dispatches on the entry's eCtrl tag and moves the named form
                    // fields directly. It does not use the entry's stored control references. Y is
                    // always kept from the record, so only horizontal placement changes.
                    for (int index = 0; index < default_control_locations.Count; index++)
                    {
                        switch (default_control_locations[index].eCtrl)
                        {
                            case eFormCalControl.FC_lblSN:
                                // Positive offsets move a label right, negative ones move it left.
                                // With the designer position (13, 20), lblSN0 and lblSN1 both land
                                // at (28, 20).
                                lblSN0.Location = new Point(default_control_locations[index].loc_x + 15, default_control_locations[index].loc_y);
                                lblSN1.Location = new Point(default_control_locations[index].loc_x + 15, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblMD:
                                lblMD0.Location = new Point(default_control_locations[index].loc_x + 26, default_control_locations[index].loc_y);
                                lblMD1.Location = new Point(default_control_locations[index].loc_x + 26, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblVer:
                                lblVer0.Location = new Point(default_control_locations[index].loc_x + 15, default_control_locations[index].loc_y);
                                lblVer1.Location = new Point(default_control_locations[index].loc_x + 15, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblDOC:
                                // Moves the cal-date labels left by 11. From the designer point
                                // (38, 89) they end up at (27, 89).
                                lblDOC0.Location = new Point(default_control_locations[index].loc_x - 11, default_control_locations[index].loc_y);
                                lblDOC1.Location = new Point(default_control_locations[index].loc_x - 11, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblFL:
                                lblFL0.Location = new Point(default_control_locations[index].loc_x + 13, default_control_locations[index].loc_y);
                                lblFL1.Location = new Point(default_control_locations[index].loc_x + 13, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblDKD:
                                lblDKD0.Location = new Point(default_control_locations[index].loc_x - 7, default_control_locations[index].loc_y);
                                lblDKD1.Location = new Point(default_control_locations[index].loc_x - 7, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblUnits:
                                lblUnits0.Location = new Point(default_control_locations[index].loc_x + 10, default_control_locations[index].loc_y);
                                lblUnits1.Location = new Point(default_control_locations[index].loc_x + 10, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblType:
                                // Zero offset: the P Type labels keep their recorded X in German.
                                // They are still reassigned, so a position changed since the
                                // record is taken back.
                                lblType0.Location = new Point(default_control_locations[index].loc_x, default_control_locations[index].loc_y);
                                lblType1.Location = new Point(default_control_locations[index].loc_x, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblMin:
                                lblMin0.Location = new Point(default_control_locations[index].loc_x - 8, default_control_locations[index].loc_y);
                                lblMin1.Location = new Point(default_control_locations[index].loc_x - 8, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblMax:
                                lblMax0.Location = new Point(default_control_locations[index].loc_x - 9, default_control_locations[index].loc_y);
                                lblMax1.Location = new Point(default_control_locations[index].loc_x - 9, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblAMin:
                                // The analog labels exist once on the form, outside the tabs, so
                                // only one control is moved. lblAMin goes from (19, 29) to (4,
                                // 29).
                                lblAMin.Location = new Point(default_control_locations[index].loc_x - 15, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblAMax:
                                lblAMax.Location = new Point(default_control_locations[index].loc_x - 15, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblAdd:
                                lblAdd0.Location = new Point(default_control_locations[index].loc_x + 16, default_control_locations[index].loc_y);
                                lblAdd1.Location = new Point(default_control_locations[index].loc_x + 16, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblAccStr:
                                lblAccStr0.Location = new Point(default_control_locations[index].loc_x + 4, default_control_locations[index].loc_y);
                                lblAccStr1.Location = new Point(default_control_locations[index].loc_x + 4, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblCZ:
                                lblCZ0.Location = new Point(default_control_locations[index].loc_x - 8, default_control_locations[index].loc_y);
                                lblCZ1.Location = new Point(default_control_locations[index].loc_x - 8, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblCS:
                                lblCS0.Location = new Point(default_control_locations[index].loc_x - 8, default_control_locations[index].loc_y);
                                lblCS1.Location = new Point(default_control_locations[index].loc_x - 8, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblCalSettings:
                                lblCalSettings0.Location = new Point(default_control_locations[index].loc_x - 8, default_control_locations[index].loc_y);
                                lblCalSettings1.Location = new Point(default_control_locations[index].loc_x - 8, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblRdg:
                                // The reading label and reading box move apart. With designer
                                // values, lblRdg goes from (41, 326) to (11, 326), and txtReading
                                // goes from (133, 323) to (183, 323). This opens a wider gap
                                // between them.
                                lblRdg.Location = new Point(default_control_locations[index].loc_x - 30, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_txtRdg:
                                txtReading.Location = new Point(default_control_locations[index].loc_x + 50, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblNotice1:
                                // Both notice labels shift left by 100. lblNotice1 moves from
                                // (240, 404) to (140, 404), and lblNotice2 from (157, 422) to (57,
                                // 422).
                                lblNotice1.Location = new Point(default_control_locations[index].loc_x - 100, default_control_locations[index].loc_y);
                                break;

                            case eFormCalControl.FC_lblNotice2:
                                lblNotice2.Location = new Point(default_control_locations[index].loc_x - 100, default_control_locations[index].loc_y);
                                break;

                            // Listed so the data group matches a case. No statement runs, so the
                            // group stays at its current location in German.
                            case eFormCalControl.FC_gbDataCollection:
                                break;

                        }
                    }
                    break;

                case cLanguage.LanguageSelection.LS_ENGLISH:
                default:
                    for (int index = 0; index < default_control_locations.Count; index++)
                    {
                        // Restores ctrl1 to exactly the recorded point. This undoes any earlier
                        // German shift only if the record was taken before that shift was applied.
                        default_control_locations[index].ctrl1.Location = new Point(default_control_locations[index].loc_x, default_control_locations[index].loc_y);
                        // Entries recorded with a null twin skip this step, so single controls are
                        // moved once and no null control is touched.
                        if (default_control_locations[index].ctrl2 != null)
                        {
                            default_control_locations[index].ctrl2.Location = new Point(default_control_locations[index].loc_x, default_control_locations[index].loc_y);
                        }
                    }
                    break;

            }
        }


    }



}
