/*
 * Declares, inside FormCal, an enumeration naming individual labels, one textbox and one group box
 * of the form, plus a small class that ties one of those names to one or two controls and an x, y
 * position.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Xducer_Cal_Sled
{
    public partial class FormCal : Form
    {
        /// <summary>
        /// Members fall into three blank-line-separated groups; as a plain enum, each value is its
        /// declaration index, so FC_lblSN is 0 and FC_gbDataCollection is 21.
        /// </summary>
        private enum eFormCalControl
        {
            FC_lblSN,
            FC_lblMD,
            FC_lblVer,
            FC_lblDOC,
            FC_lblFL,
            FC_lblDKD,

            FC_lblUnits,
            FC_lblType,
            FC_lblMin,
            FC_lblMax,
            FC_lblAMin,
            FC_lblAMax,
            FC_lblAdd,
            FC_lblAccStr,
            FC_lblCZ,
            FC_lblCS,

            FC_lblCalSettings,
            FC_lblRdg,
            FC_txtRdg,
            FC_lblNotice1,
            FC_lblNotice2,
            FC_gbDataCollection
        }

        /// <summary>
        /// Bundles an enum identifier with the control it names, an optional second control, and
        /// integer coordinates; every property has a public setter, so entries can be changed after
        /// construction.
        /// </summary>
        private class cControlLocation
        {
            public eFormCalControl eCtrl { get; set; }
            public Control ctrl1 { get; set; }
            public Control ctrl2 { get; set; }
            public int loc_x { get; set; }
            public int loc_y { get; set; }

            /// <summary>
            /// ctl2 defaults to null, so an entry for a single control needs only the first four
            /// arguments.
            /// </summary>
            public cControlLocation(eFormCalControl type, Control ctl, int x, int y, Control ctl2 = null)
            {
                this.eCtrl = type;
                this.ctrl1 = ctl;
                this.ctrl2 = ctl2;
                this.loc_x = x;
                this.loc_y = y;
            }



        }
    }
}
