/*
 * Unit tests pin the numeric and text rules of cCommon, cLanguage and the linearity adjustment in
 * cTransducer against fixed worked values. The linearity tests share one fixture. It builds an
 * 11-point single-range transducer whose readings sit slightly off the reference, and the tests
 * check the coefficient table that CalculateLinearityAdjustment writes back. Dialogs raised by the
 * code under test are answered through the Ui helper.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace Xducer_Cal_Sled.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance for each fact, so this English instance carries
        /// no state from one test to the next.
        /// </summary>
        private readonly cCommon common = new cCommon(cLanguage.LanguageSelection.LS_ENGLISH);

        [Fact]
        public void ConvertsUnitsBothWaysAndRefusesAnInvalidCode()
        {
            // Codes 1 and 22 differ by a factor of 6.894757: 100 becomes 689.4757, and the next
            // assert checks that the inverse gives back 100 to six decimal places.
            Assert.Equal(689.4757, common.ConvertUnits(100, 1, 22), 6);
            Assert.Equal(100, common.ConvertUnits(689.4757, 22, 1), 6);
            // Going from code 15 to code 14 divides by 1000, so 1000 becomes 1.
            Assert.Equal(1.0, common.ConvertUnits(1000, 15, 14), 6);

            List<string> seen = new List<string>();
            double result = -1;
            // Code 31 is refused: the dialog it raises is answered with OK and its text is kept in
            // seen, and the call returns 0 instead of a converted value.
            Ui.Run(() => { result = common.ConvertUnits(5, 1, 31); },
                Ui.Answer("OK", "Error using invalid unit code", seen));
            Assert.Equal(0, result);
            Assert.Contains("to:31", seen[0]);
        }

        [Fact]
        public void ConvertsFromExponentialFormat()
        {
            // The output keeps seven digit-and-point characters after any sign, padding with zeros
            // and cutting rather than rounding: 0.0015 gives 0.00150, 0.0123456 gives 0.01234 and
            // 12.345678 gives 12.3456.
            Assert.Equal("0.00150", common.ConvertFromExponentialFormat("1.5E-03"));
            Assert.Equal("0.01234", common.ConvertFromExponentialFormat("1.23456E-02"));
            Assert.Equal("-0.00123", common.ConvertFromExponentialFormat("-1.23456E-03"));
            Assert.Equal("12.3456", common.ConvertFromExponentialFormat("12.345678"));
        }

        [Fact]
        public void RoundsToSignificantFiguresAndLimitsTheLinearityCorrection()
        {
            // This rounds rather than cuts: 123.456789 to four figures is 123.5, and -0.0012346 is
            // -0.001235 with its sign kept.
            Assert.Equal(123.5, cCommon.SetSigFigs(123.456789, 4), 9);
            Assert.Equal(-0.001235, cCommon.SetSigFigs(-0.0012346, 4), 9);
            Assert.Equal(0, cCommon.SetSigFigs(0, 4));
            // The limit steps from 0.0005 to 0.005 between 999.99 and 1000, so 1000 is already on
            // the higher side.
            Assert.Equal(0.0005, common.GetLinearityMaxCorrection(999.99));
            Assert.Equal(0.005, common.GetLinearityMaxCorrection(1000));
        }
    }

    public class LanguageTests
    {
        [Fact]
        public void ConvertsTheRadixCharacterAndSpeaksGerman()
        {
            cLanguage english = new cLanguage(cLanguage.LanguageSelection.LS_ENGLISH);
            cLanguage german = new cLanguage(cLanguage.LanguageSelection.LS_GERMAN);
            Assert.Equal("1.5", english.ConvertRadixChar("1.5"));
            // German swaps the point for a comma, and with the second argument true the comma is
            // turned back into a point.
            Assert.Equal("1,5", german.ConvertRadixChar("1.5"));
            Assert.Equal("1.5", german.ConvertRadixChar("1,5", true));
            Assert.Equal("Sprache", german.FindPhrase(cLanguage.Phrases.Phrases_Language));
            Assert.Equal("Language", english.FindPhrase(cLanguage.Phrases.Phrases_Language));
            Assert.Equal("Prüfling aufwärts", german.FindPhrase(cLanguage.Phrases.Phrases_Actual_Upscale));
            Assert.Equal("abwärts", german.FindPhrase(cLanguage.Phrases.Phrases_Downscale));
            // This only checks that the German length-limit text carries the number 16.
            Assert.Contains("16", german.FindPhrase(cLanguage.Phrases.Phrases_Cal_Cert_ID_can_only_be_a_max__));
        }
    }

    public class LinearityTests
    {
        /// <summary>
        /// Builds the shared fixture with a 0 to 100 span, breakpoints 0, 10 … 100 at indices 0 to
        /// 10, a value of 1 at indices 11 to 20, and 11 valid points where each reading is 0.01
        /// above its reference. Index 21 and above are never set here.
        /// </summary>
        private static cTransducer Transducer()
        {
            TextBox box = new TextBox();
            cLog log = new cLog(ref box);
            cCommon common = new cCommon(cLanguage.LanguageSelection.LS_ENGLISH);
            cTransducer dut = new cTransducer(ref log, ref common, cTransducer.eTransducerType.TT_SINGLE, "/dev/null", 9600, '*');
            dut.eRange = cTransducer.eActiveRange.AR_SINGLE;
            dut.SetPMin(0);
            dut.SetPMax(100);
            for (int i = 0; i < 11; i++)
            {
                dut.SetLCC(i, i * 10.0);
                dut.SetLCM(i, i * 10.0);
                if (i < 10)
                {
                    dut.SetLCC(i + 11, 1);
                    dut.SetLCM(i + 11, 1);
                }
            }
            dut.SetLinearityPts(11);
            for (int i = 0; i < 11; i++)
            {
                dut.SetTruePressure(i, i * 10.0);
                dut.SetTruePressureValid(i, true);
                dut.SetActualPressure(i, i * 10.0 + 0.01);
                dut.SetActualPressureValid(i, true);
            }
            return dut;
        }

        [Fact]
        public void CalculatesAnAdjustment()
        {
            cTransducer dut = Transducer();
            stReturnType result = dut.CalculateLinearityAdjustment();
            Assert.True(result.bSuccess, result.sError);
            Assert.Equal(1.0, dut.GetLCC(11), 9);
            // Every reading is 0.01 high, so the adjustment keeps 1.0 at index 11, writes -0.01 at
            // index 21 and moves breakpoint 0 to the reading 0.01.
            Assert.Equal(-0.01, dut.GetLCC(21), 9);
            Assert.Equal(0.01, dut.GetLCC(0), 9);
        }

        // An earlier correction is undone in the segment the reading lies in, and the new one is composed onto it
        [Fact]
        public void ComposesTheAdjustmentOntoAnEarlierCorrection()
        {
            cTransducer dut = Transducer();
            // Seeds segments 1 to 9 with an earlier 1.001 at indices 12 to 20 and -0.01 at indices
            // 22 to 30.
            for (int i = 1; i < 10; i++)
            {
                dut.SetLCC(i + 11, 1.001);
                dut.SetLCC(i + 21, -0.01);
            }
            for (int i = 0; i < 11; i++)
                dut.SetActualPressure(i, i * 10.1);
            stReturnType result = dut.CalculateLinearityAdjustment();
            Assert.True(result.bSuccess, result.sError);
            Assert.Equal(0, dut.GetLCC(0), 9);
            // Each earlier value is scaled by the reference span over the reading span, 10/10.1:
            // 1.001 becomes about 0.99109 and -0.01 becomes about -0.0099.
            Assert.Equal(1.001 * 10 / 10.1, dut.GetLCC(12), 9);
            Assert.Equal(-0.01 * 10 / 10.1, dut.GetLCC(22), 9);
        }

        [Fact]
        public void RefusesAnAdjustmentWithAPointNotSet()
        {
            cTransducer dut = Transducer();
            // A single unset reading is enough to refuse the whole adjustment.
            dut.SetActualPressureValid(4, false);
            stReturnType result = dut.CalculateLinearityAdjustment();
            Assert.False(result.bSuccess);
            Assert.Contains("Please set all reference and actual pressures", result.sError);
            // The fixture never set index 21, so reading 0 there shows that the refusal wrote
            // nothing.
            Assert.Equal(0, dut.GetLCC(21));
        }
    }
}
