/*
 * Writes status lines, prefixed by an optional Label, to a form's text box, but only while
 * ActiveForm is the main, calibration or linearize view. The constructor takes the text box, gives
 * it a fixed-width font and a vertical scroll bar, and sets starting coordinates and steps for
 * placing graph items, which nothing in this class reads.
 */
using System;
using System.Windows.Forms;


namespace Xducer_Cal_Sled
{
    public class cLog
    {
        public string Label;
        public bool Error = false;
        public double BufferDouble = 0;
        public string BufferString;
        /// <summary>
        /// Because this flag is static, a posting failure shows a box once for the whole process.
        /// It is never reset, so later failures on any instance only set Error.
        /// </summary>
        private static bool bErrorShown = false; //This is to only open 1 error message window

        //------public variables for graphing 1272 device on main page-----
        public int xNextGraphPosition;
        public int xGraphPositionIncr;
        public int yNextGraphPosition;
        public int yGraphPositionIncr;
        //-----------------------------------------------------------------
        public cLog(ref TextBox TextBoxObj)
        {
            txtBox = TextBoxObj;
            ActiveForm = eActiveForm.AF_MAIN;
            Label = "";
            Error = false;
            BufferDouble = 0;
            //for 1272 device
            yNextGraphPosition = 75;
            xNextGraphPosition = 480;           
            yGraphPositionIncr = 25;
            xGraphPositionIncr = 15;

            txtBox.Font = new System.Drawing.Font("Consolas", 9.75F);
            txtBox.ScrollBars = ScrollBars.Vertical;
        }
        public TextBox txtBox { get; set; }

        public eActiveForm ActiveForm { get; set; }

        public void Post(string Text)
        {
            switch (ActiveForm)
            {
                case eActiveForm.AF_MAIN:
                case eActiveForm.AF_CAL:
                case eActiveForm.AF_LINEARIZE:
                    if (txtBox != null)
                    {
                        try
                        {
                            // Past 5000 characters the whole log is cleared rather than trimmed,
                            // which keeps the box near that size even though each append rebuilds
                            // the entire Text string.
                            if (txtBox.TextLength > 5000)
                            {
                                System.Threading.Thread.Sleep(30);
                                txtBox.Clear();
                            }

                            if (Label == "")
                            {
                                txtBox.Text += Text + "\r\n";
                            }
                            else
                            {
                                txtBox.Text += Label + " " + Text + "\r\n";
                            }

                            // Moving the caret to the end and scrolling keeps the newest line
                            // visible. The text always holds at least the appended line break at
                            // this point, so the index is never negative.
                            txtBox.SelectionStart = txtBox.Text.Length - 1;
                            txtBox.ScrollToCaret();

                            // Sleep(0) gives up the rest of the thread's time slice so that other
                            // ready threads can run.
                            System.Threading.Thread.Sleep(0);
                        }
                        catch (Exception ex)
                        {
                            txtBox.Text = "";
                            Error = true;
                            if (!bErrorShown)
                            {
                                System.Windows.Forms.MessageBox.Show("Error posting '" + Text.Trim() + "' to the log:" + "\r\n\r\n" + ex.Message.Trim(),
                                                                    "Exception caught",
                                                                    System.Windows.Forms.MessageBoxButtons.OK,
                                                                    System.Windows.Forms.MessageBoxIcon.Error);

                                bErrorShown = true;
                            }
                        }
                    } break;
                // Any other form value drops the text without writing it.
                default:
                    break;
            }

        }
    }
}
