/*
 * UI tests drive the main window through the Ui helper, which plays a list of steps in order:
 * actions, dialog answers and waits. One test opens calibration against a Device created as "old"
 * and reads the serial it shows. The other walks the three input checks behind the calibrate
 * button.
 */
using System.Windows.Forms;
using Xunit;

namespace Xducer_Cal_Sled.Tests
{
    public class StartTests
    {
        [Fact]
        public void CalibrateOpensTheCalibrationWindowOnTheTransducer()
        {
            // The using block disposes the device even when an assert fails.
            using (Device device = new Device("old"))
            {
                string serial = null;
                // Steps run in order: read the serial from the calibration window, close it, wait
                // until it is gone, then exit the main window.
                Ui.RunCal(device,
                    Ui.Do(() => serial = Ui.Get<TextBox>(Ui.Cal(), "txtSN0").Text),
                    Ui.Press("btnExit"),
                    Ui.Until(() => Ui.Cal() == null),
                    Ui.Do(() => Ui.Press(Ui.Get<Button>(Ui.Find("FormMain"), "btnExit"))));
                Assert.Equal("1234567", serial);
            }
        }

        [Fact]
        public void CalibrateChecksThePortAndTheAddress()
        {
            // The first press has no port at all, and each wrong input is met by its own message
            // before the next one is tried.
            Ui.RunProgram(
                Ui.Do(() => Ui.Press(Ui.Get<Button>(Ui.Find("FormMain"), "btnCalibrate"))),
                Ui.Answer("OK", "Please select a valid com port and baud rate."),
                Ui.Do(() =>
                {
                    Ui.Get<ComboBox>(Ui.Find("FormMain"), "comboPort").Text = "/tmp/none";
                    Ui.Get<TextBox>(Ui.Find("FormMain"), "txtAddress").Text = "ab";
                    Ui.Press(Ui.Get<Button>(Ui.Find("FormMain"), "btnCalibrate"));
                }),
                Ui.Answer("OK", "Address must be 1 character"),
                Ui.Do(() =>
                {
                    Ui.Get<TextBox>(Ui.Find("FormMain"), "txtAddress").Text = "%";
                    Ui.Press(Ui.Get<Button>(Ui.Find("FormMain"), "btnCalibrate"));
                }),
                Ui.Answer("OK", "Address must be alphanumberic"),
                Ui.Until(() => Ui.Cal() == null));
        }
    }
}
