/*
 * Shared helpers for pressure readings. Integer unit codes map to display labels in GetUnitLabel
 * and to PSI-based factors in ConvertUnits, exponent-form strings are expanded and cut to a fixed
 * width, values are rounded to significant figures, and a linearity correction limit is chosen
 * from a range span. The constructor builds the cLanguage object that ConvertUnits uses for its
 * localized error boxes, so an instance must be created through it before any conversion.
 * stReturnType pairs a success flag with an error string for callers that report outcomes.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using System.Linq;
using System.Threading;								// Wait function


namespace Xducer_Cal_Sled
{
    public struct stReturnType					// Structure for returning status and error information
    {
        public bool    bSuccess                  // Status of pressure configuration set process
            {get; set;}
        public string  sError                    // Error code
            {get; set;}
    }
	public class cCommon
	{
		/// <summary>
		/// The numbering here differs from the integer codes taken by GetUnitLabel and
		/// ConvertUnits: PSI is 2 here but 1 there, and BAR is 0 here but 14 there. A cast enum
		/// value therefore cannot be passed to those methods as a unit code.
		/// </summary>
		public enum Unit						// Units of measure (Must be consistent with unit values SETUP002800 thru SETUP002803)
		{
			BAR			= 00,
			MBAR		= 01,
			PSI			= 02,
			INHG_0C		= 03,
			INHG_60F	= 04,
			INH2O_4C	= 05,
			INH2O_20C	= 06,
			INH2O_60F	= 07,
			FTH2O_4C	= 08,
			FTH2O_20C	= 09,
			FTH2O_60F	= 10,
			MTORR		= 11,
			INSW		= 12,
			FTSW		= 13,
			ATM			= 14,
			MMH2O_4C	= 15,
			CMH2O_4C	= 16,
			MH2O_4C		= 17,
			MMHG_0C		= 18,
			CMHG_0C		= 19,
			TORR		= 20,
			KPA			= 21,
			PA			= 22,
			DYperCM2	= 23,
			GMperCM2	= 24,
			KGperCM2	= 25,
			MSW			= 26,
			OSI			= 27,
			PSF			= 28,
			TSF			= 29,
			MHG_0C		= 30,
			TSI			= 31,
			HPA			= 32,
			MPA			= 33,
			MMH2O_20C	= 34,
			CMH2O_20C	= 35,
			MH2O_20C	= 36,
        }
        //........................ Initialization ..............................................
        public cLanguage language;              // Instance of language class

        public cCommon(cLanguage.LanguageSelection languageSelection)
        {
            // Every error path in ConvertUnits calls FindPhrase on this object, so it has to exist
            // before any conversion is attempted.
            this.language = new cLanguage(languageSelection);       // Create a language object
        }
        //Get pressure reading unit label
        //..................................................................
        public string GetUnitLabel(int iUnitCode)
        {
            // Codes run from 1 to 39 with 31 and 34 unused, the same set ConvertUnits accepts. Any
            // other code, including 0 or a negative, yields an empty string rather than an error.
            // For example, 14 gives "Bar" and 22 gives "kPa".
            string sUnit = "";
            switch (iUnitCode)
            {
                case 1:  sUnit = "PSI";          break;
                case 2:  sUnit = "inHg@0C";      break;
                case 3:  sUnit = "inHg@60F";     break;
                case 4:  sUnit = "inH2O@4C";     break;
                case 5:  sUnit = "inH2O@20C";    break;
                case 6:  sUnit = "inH2O@60F";    break;
                case 7:  sUnit = "ftH2O@4C";     break;
                case 8:  sUnit = "ftH2O@20C";    break;
                case 9:  sUnit = "ftH2O@60F";    break;
                case 10: sUnit = "mTorr";        break;
                case 11: sUnit = "inSW@0C 3.5%sal"; break;
                case 12: sUnit = "ftSW@0C 3.5%sal"; break;
                case 13: sUnit = "ATM";          break;
                case 14: sUnit = "Bar";          break;
                case 15: sUnit = "mBar";         break;
                case 16: sUnit = "mmH2O@4C";     break;
                case 17: sUnit = "cmH2O@4C";     break;
                case 18: sUnit = "MH2O@4C";      break;
                case 19: sUnit = "mmHg@0C";      break;
                case 20: sUnit = "cmHg@0C";      break;
                case 21: sUnit = "Torr";         break;
                case 22: sUnit = "kPa";          break;
                case 23: sUnit = "Pa";           break;
                case 24: sUnit = "Dyne/sq cm";   break;
                case 25: sUnit = "g/sq cm";      break;
                case 26: sUnit = "kg/sq cm";     break;
                case 27: sUnit = "mSW@0C 3.5%sal"; break;
                case 28: sUnit = "OSI";          break;
                case 29: sUnit = "PSF";          break;
                case 30: sUnit = "TSF";          break;
                case 32: sUnit = "micronHg@0C";  break;
                case 33: sUnit = "TSI";          break;
                case 35: sUnit = "hPa";          break;
                case 36: sUnit = "MPa";          break;
                case 37: sUnit = "mmH2O@20C";    break;
                case 38: sUnit = "cmH2O@20C";    break;
                case 39: sUnit = "MH2O@20C";     break;
                default: sUnit = "";             break;
            }
            return sUnit;
        }

        //Convert number in exponential format  to 8 characters regular format
        //..................................................................
        public string ConvertFromExponentialFormat(string sValueIn)
        {
            // Input without an uppercase 'E' skips the expansion and only goes through the width
            // cut below; a lowercase 'e' is not detected. An empty string passes through
            // unchanged, because the length checks fail before any Substring call.
            string sValueOut = sValueIn;
            if (sValueIn.Contains('E'))                     // Check if the number is in exponential format
            {
                string sBuf = "";
                // Only negative exponents are expanded, so a positive exponent leaves the string
                // in exponent form before the width cut. The text after 'E' must parse as an
                // integer, or Convert throws, and nothing here catches the exception.
                if (Convert.ToInt32(sValueIn.Trim().Split('E')[1]) < 0)
                {
                    sBuf = "0.";
                    double dValue = Convert.ToDouble(sValueIn.Trim().Split('E')[0]);
                    // The loop writes |exponent|-1 zeros after "0." and scales the mantissa by the
                    // same power of ten; the decimal point this shifts is dropped when the pieces
                    // are joined below. For -2.5E-02, one zero gives "0.0" and the mantissa
                    // becomes -25.
                    for (int i = 0; i < Math.Abs(Convert.ToInt32(sValueIn.Trim().Split('E')[1])) - 1; i++)      // Create required number of zeros
                    {
                        sBuf = sBuf + "0";
                        dValue *= 10;
                    }
                    // A negative mantissa has its '-' stripped before its digits are appended, and
                    // the sign is then put in front of the whole string, because a '-' left inside
                    // would give "0.0-25" instead of "-0.025".
                    if (dValue.ToString().Split('.')[0].Trim().Substring(0, 1) == "-")
                    {
                        sBuf = sBuf + dValue.ToString().Split('.')[0].Substring(1, dValue.ToString().Split('.')[0].Length - 1);    // Add the first decimal part
                        // Splitting on '.' separates the integer and fraction digits only when the
                        // current culture formats doubles with a period. All pieces are joined so
                        // that just the digits follow the zeros.
                        for (int i = 1; i < dValue.ToString().Split('.').Length; i++)
                        {
                            sBuf += dValue.ToString().Split('.')[i];                // Add the rest decimal part
                        }
                        sBuf = "-" + sBuf;
                    }
                    else 
                    {
                        for (int i = 0; i < dValue.ToString().Split('.').Length; i++)
                        {
                            sBuf += dValue.ToString().Split('.')[i];                // Add the rest decimal part
                        }
                    }
                    sValueOut = sBuf.Trim();
                }
            }
            //Shorten the value to 7 or 8 characters (dependents on negative sign)
            if (sValueOut.Length >= 8 && sValueOut.Substring(0, 1) == "-")          // 8 characters for negative number
            {
                sValueOut = sValueOut.Substring(0, 8);
            }
            else if (sValueOut.Length > 7)                                          // 7 characters for positive number
            {
                sValueOut = sValueOut.Substring(0, 7);
            }
            return sValueOut;
        }
        //Convert unit into target unit
        //..................................................................
        public double ConvertUnits(double value, int fromUnitsCode, int toUnitsCode)
        {
            // An unknown code in either switch sets fromUnitsNotFound; toUnitsNotFound is tested
            // below, but no case sets it.
            bool fromUnitsNotFound = false;
            bool toUnitsNotFound = false;
            double conversionFactor = 1;
            double fromUnits = 1;
            double returnValue = 0;

            try
            {
                // Calculate the conversion factor.
                switch (toUnitsCode)
                {
                    // Each factor is the amount of the target unit equal to 1 PSI, so PSI (code 1)
                    // is 1 and every other unit is scaled from it. Codes 10 and 32 share one
                    // factor, as do 15 and 35.
                    case 1:  conversionFactor = 1;          break;
                    case 2:  conversionFactor = 2.03603;    break;
                    case 3:  conversionFactor = 2.04177;    break;
                    case 4:  conversionFactor = 27.6807;    break;
                    case 5:  conversionFactor = 27.7297;    break;
                    case 6:  conversionFactor = 27.708;     break;
                    case 7:  conversionFactor = 2.30672;    break;
                    case 8:  conversionFactor = 2.31081;    break;
                    case 9:  conversionFactor = 2.309;      break;
                    case 10:
                    case 32: conversionFactor = 51715.1;    break;
                    case 11: conversionFactor = 26.96629;   break;
                    case 12: conversionFactor = 2.24719101; break;
                    case 13: conversionFactor = 0.06804596; break;
                    case 14: conversionFactor = 0.06894757; break;
                    case 15: conversionFactor = 68.94757;   break;
                    case 16: conversionFactor = 703.0889;   break;
                    case 17: conversionFactor = 70.30889;   break;
                    case 18: conversionFactor = 0.7030889;  break;
                    case 19: conversionFactor = 51.71507;   break;
                    case 20: conversionFactor = 5.17150733; break;
                    case 21: conversionFactor = 51.7150733; break;
                    case 22: conversionFactor = 6.894757;   break;
                    case 23: conversionFactor = 6894.757;   break;
                    case 24: conversionFactor = 68947.57;   break;
                    case 25: conversionFactor = 70.306955;  break;
                    case 26: conversionFactor = 0.07030695; break;
                    case 27: conversionFactor = 0.6838528;  break;
                    case 28: conversionFactor = 16;         break;
                    case 29: conversionFactor = 144;        break;
                    case 30: conversionFactor = 0.072;      break;
                    case 33: conversionFactor = 0.0005;     break;
                    case 35: conversionFactor = 68.94757;   break;
                    case 36: conversionFactor = 0.006894757; break;
                    case 37: conversionFactor = 704.336;    break;
                    case 38: conversionFactor = 70.4336;    break;
                    case 39: conversionFactor = 0.704336;   break;
                    default:fromUnitsNotFound = true;                       break;
                }

                // The source unit uses the same per-PSI table, so dividing by its factor below
                // first brings the value back to PSI.
                switch (fromUnitsCode)
                {
                    case 1:  fromUnits = 1;                 break;
                    case 2:  fromUnits = 2.03603;           break;
                    case 3:  fromUnits = 2.04177;           break;
                    case 4:  fromUnits = 27.6807;           break;
                    case 5:  fromUnits = 27.7297;           break;
                    case 6:  fromUnits = 27.708;            break;
                    case 7:  fromUnits = 2.30672;           break;
                    case 8:  fromUnits = 2.31081;           break;
                    case 9:  fromUnits = 2.309;             break;
                    case 10:
                    case 32: fromUnits = 51715.1;           break;
                    case 11: fromUnits = 26.96629;          break;
                    case 12: fromUnits = 2.24719101;        break;
                    case 13: fromUnits = 0.06804596;        break;
                    case 14: fromUnits = 0.06894757;        break;
                    case 15: fromUnits = 68.94757;          break;
                    case 16: fromUnits = 703.0889;          break;
                    case 17: fromUnits = 70.30889;          break;
                    case 18: fromUnits = 0.7030889;         break;
                    case 19: fromUnits = 51.71507;          break;
                    case 20: fromUnits = 5.17150733;        break;
                    case 21: fromUnits = 51.7150733;        break;
                    case 22: fromUnits = 6.894757;          break;
                    case 23: fromUnits = 6894.757;          break;
                    case 24: fromUnits = 68947.57;          break;
                    case 25: fromUnits = 70.306955;         break;
                    case 26: fromUnits = 0.07030695;        break;
                    case 27: fromUnits = 0.6838528;         break;
                    case 28: fromUnits = 16;                break;
                    case 29: fromUnits = 144;               break;
                    case 30: fromUnits = 0.072;             break;
                    case 33: fromUnits = 0.0005;            break;
                    case 35: fromUnits = 68.94757;          break;
                    case 36: fromUnits = 0.006894757;       break;
                    case 37: fromUnits = 704.336;           break;
                    case 38: fromUnits = 70.4336;           break;
                    case 39: fromUnits = 0.704336;          break;
                    default:fromUnitsNotFound = true;                       break;
                }

                if (!fromUnitsNotFound && !toUnitsNotFound)
                {
                    // The conversion goes through PSI: 2 bar (code 14) to kPa (code 22) gives 2 ×
                    // 6.894757 / 0.06894757 = 200. No factor in the table is zero, so the division
                    // always has a nonzero divisor.
                    returnValue = value * conversionFactor / fromUnits;
                }
                else
                {
                    // An unknown code shows a localized error box naming both codes, and the
                    // method returns 0, the same value a zero input would give.
                    System.Windows.Forms.MessageBox.Show(language.FindPhrase(cLanguage.Phrases.Phrases_Error_using_invalid_unit_code, 1) + ":\r\n" +
                                    "from:" + fromUnitsCode.ToString() + " to:" + toUnitsCode.ToString(),
                                    language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_unit, 1),
                                    System.Windows.Forms.MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // An exception is shown in the same localized box, and the result stays at its
                // initial 0 because the assignment is the last step.
                System.Windows.Forms.MessageBox.Show(language.FindPhrase(cLanguage.Phrases.Phrases_Error_using_invalid_unit_code, 1) + ":\r\n" +
                            ex.Message.Trim(),
                            language.FindPhrase(cLanguage.Phrases.Phrases_Invalid_unit, 1),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
            }

            return returnValue;
        }
        //Set number of significant figures
        //..................................................................
        public static double SetSigFigs(double d, int digits)
        {
            // Zero returns early because Log10(0) is negative infinity, which would make the scale
            // 0 and the division 0/0, giving NaN.
            if (d == 0) return 0;
            // The scale is the power of ten just above |d|, so d/scale lies between 0.1 and 1 in
            // magnitude, and rounding it to digits decimals keeps that many significant figures.
            // For example, 1234.5 with 3 digits gives a scale of 10000, 0.12345 rounds to 0.123,
            // and the result is 1230.
            double turncate = Math.Pow(10, Math.Floor(Math.Log10(Math.Abs(d))) + 1);
            // Math.Round uses its default midpoint rule here, which rounds halves to the even
            // digit.
            return turncate * Math.Round(d / turncate, digits);
        }

        public double GetLinearityMaxCorrection(double dRangeSpan)
        {
            // A span of exactly 1000 already takes the high-pressure limit. Nothing here converts
            // the span, so it is compared in whatever unit the caller passes.
            if (dRangeSpan >= 1000)
            {
                return Constants.MAX_LINEARITY_CORRECTION_HIGH_PRESSURE;
            }
            else
            {
                return Constants.MAX_LINEARITY_CORRECTION;
            }
        }
    }
}
