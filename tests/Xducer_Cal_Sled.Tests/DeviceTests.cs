/*
 * Checks cTransducer against the simulated transducer. Each case starts its own Device and opens a
 * cTransducer on the device's link path through Open. It calls EndTalk before the using block
 * disposes the device and deletes that path. The detection theory runs the three simulated types
 * under both dialects. The other test covers a query reply, a set command read back by a later
 * query, and an unanswered query.
 */
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

namespace Xducer_Cal_Sled.Tests
{
    // The transducer's traffic through cTransducer and cCommunication, as the calibration window uses them
    public class DeviceTests
    {
        /// <summary>
        /// The log writes to a throwaway TextBox that no window shows; 9600 and '*' are passed
        /// unchanged in every test.
        /// </summary>
        private static cTransducer Open(Device device, cTransducer.eTransducerType type = cTransducer.eTransducerType.TT_AUTODETECT)
        {
            TextBox box = new TextBox();
            cLog log = new cLog(ref box);
            cCommon common = new cCommon(cLanguage.LanguageSelection.LS_ENGLISH);
            return new cTransducer(ref log, ref common, type, device.Link, 9600, '*');
        }

        [Theory]
        [InlineData("old")]
        [InlineData("new")]
        public void DetectsSingleTurndownAndDualTransducers(string dialect)
        {
            foreach (var expected in new[] {
                new { type = "single", found = cTransducer.eTransducerType.TT_SINGLE },
                new { type = "tds", found = cTransducer.eTransducerType.TT_TDS },
                new { type = "dual", found = cTransducer.eTransducerType.TT_DUAL } })
            {
                using (Device device = new Device(dialect, expected.type))
                {
                    cTransducer dut = Open(device);
                    Assert.Equal(expected.found, dut.DetectTransducerBasicType(false));
                    dut.EndTalk();
                }
            }
        }

        [Fact]
        public void ReadsRepliesWaitsForRAndTimesOut()
        {
            using (Device device = new Device("old"))
            {
                cTransducer dut = Open(device, cTransducer.eTransducerType.TT_SINGLE);

                // a query's reply comes without its CR LF
                Assert.Equal("* ID SIM, CPT6180, 1234567, V1.16", dut.Talk("#*ID?"));

                // a set command read up to the R of its acknowledgement
                Assert.Equal("", dut.Talk("#*FL 42", false, true));
                Assert.Equal("* FL 42", dut.Talk("#*FL?"));

                // no answer: "" after the time-out
                Stopwatch watch = Stopwatch.StartNew();
                // The stopwatch check means the empty reply comes only after at least the 300
                // passed last has gone by in milliseconds.
                Assert.Equal("", dut.Talk("#*cmd_set?", false, false, 300));
                Assert.True(watch.ElapsedMilliseconds >= 300);
                dut.EndTalk();
            }
        }
    }
}
