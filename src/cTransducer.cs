/*
 * Models a pressure transducer with one or two ranges and talks to the device over a serial link
 * through cCommunication. Every per-range getter and setter picks its cRange through the eRange
 * selector. Zero, factory zero, minimum and maximum are stored in the range's native unit and
 * converted to or from the active unit unless native units are forced.
 * CalculateLinearityAdjustment maps new reference and actual readings back through the stored
 * coefficients, merges them into the breakpoint table and writes the result, or restores from the
 * LCM list. Its private helpers share scratch lists and depend on the order in which it calls
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

using Xducer_Cal_Sled.Properties;


namespace Xducer_Cal_Sled
{
    public class cTransducer
    {
        /// <summary>
        /// The constructor gives TT_SINGLE one range and gives every other value, TT_AUTODETECT
        /// included, two ranges. DetectTransducerBasicType only ever returns TT_SINGLE, TT_TDS or
        /// TT_DUAL.
        /// </summary>
        public enum eTransducerType
        {
            TT_AUTODETECT,
            TT_SINGLE,
            TT_TDS,
            TT_DUAL,
        }

        /// <summary>
        /// A new cRange starts as PT_UNKNOWN. GetPType also returns PT_UNKNOWN when eRange matches
        /// none of its cases.
        /// </summary>
        public enum ePressureType
        {
            PT_GAUGE,
            PT_ABSOLUTE,
            PT_UNKNOWN,
        }

        /// <summary>
        /// In every accessor, AR_TURNDOWN1, AR_CHANNELA and AR_SINGLE select ranges[0], and
        /// AR_TURNDOWN2 and AR_CHANNELB select ranges[1]. The value chosen must therefore point at
        /// a range that the constructor actually created.
        /// </summary>
        public enum eActiveRange
        {
            AR_TURNDOWN1,
            AR_TURNDOWN2,
            AR_CHANNELA,
            AR_CHANNELB,
            AR_SINGLE,
        }

        /// <summary>
        /// One calibration point holds a reference (true) pressure and a measured (actual)
        /// pressure, each with its own set flag. CalculateLinearityAdjustment refuses to run until
        /// both flags are true on every point of the active range.
        /// </summary>
        public class cLinearityPoint
        {
            public double dTruePressure { get; set; }
            public bool bTruePressureSet { get; set; }
            public double dActualPressure { get; set; }
            public bool bActualPressureSet { get; set; }

            public cLinearityPoint()
            {
                dActualPressure = 0.0;
                bActualPressureSet = false;
                dTruePressure = 0.0;
                bTruePressureSet = false;
            }

            /// <summary>
            /// The parameter order is actual value, actual flag, true value, true flag, which is
            /// the reverse of the property order above. Callers must watch for this when they pass
            /// positional arguments.
            /// </summary>
            public cLinearityPoint(double actual_pres, bool actual_set, double true_pres,
                bool true_set)
            {
                dActualPressure = actual_pres;
                bActualPressureSet = actual_set;
                dTruePressure = true_pres;
                bTruePressureSet = true_set;
            }
        }

        /// <summary>
        /// Holds all calibration and identity data for one range or channel. Pressure-like fields
        /// (dPMin, dPMax, dZero, dFactoryZero and the linearity readings) are meant to be held in
        /// the unit named by iNativeUnitCode.
        /// </summary>
        public class cRange
        {
            public cRange()
            {
                sSerialNumber = "";
                sModel = "";
                dVersion = 0.0;
                sAddress = "*";
                dPMin = 0.0;
                dPMax = 1.0;
                ePresType = cTransducer.ePressureType.PT_UNKNOWN;
                iNativeUnitCode = 1;
                iActiveUnitCode = 1;
                dZero = 0.0;
                dFactoryZero = 0.0;
                dSpan = 1.0;
                dFactorySpan = 1.0;
                dTare = 0.0;
                sDOC = "";
                iFilter = 0;
                sAccuracy = "";
                sDKD = "";
                iLinearityPts = 11;
                // Both coefficient lists are filled with zeros up to MAX_LINEARITY_COEFFICIENTS.
                // SetLCC and SetLCM assign through the list indexer, which needs the element to
                // exist already, so this padding has to happen before they are called.
                dLCCValues = new List<double>();
                dLCMValues = new List<double>();
                for (int i = 0; i < Constants.MAX_LINEARITY_COEFFICIENTS; i++)
                {
                    dLCCValues.Add(0.0);
                    dLCMValues.Add(0.0);
                }
                // The default of 11 points lines up with the 11 breakpoints that the linearity
                // code reads from the coefficient list.
                LinearityPoints = new List<cLinearityPoint>();
                for (int i = 0; i < iLinearityPts; i++)
                {
                    LinearityPoints.Add(new cLinearityPoint());
                }
            }

            /// <summary>
            /// The three lists are stored as references, not copied, so later changes made through
            /// this range also change the caller's lists. bLinearityAveraged is not set here and
            /// stays false.
            /// </summary>
            public cRange(string serialnumber, string model, double version, 
                string address, double pmin, double pmax, ePressureType ptype,
                int nativeunit, int activeunit, double zero, double factoryzero,
                double span, double factoryspan, double tare, string date_of_calibration,
                int filter, string accuracy, string dkd, int number_linearity_points,
                List<double> lcc_values, List<double> lcm_values, List<cLinearityPoint> linearity_values)
            {
                sSerialNumber = serialnumber;
                sModel = model;
                dVersion = version;
                sAddress = address;
                dPMin = pmin;
                dPMax = pmax;
                ePresType = ptype;
                iNativeUnitCode = nativeunit;
                iActiveUnitCode = activeunit;
                dZero = zero;
                dFactoryZero = factoryzero;
                dSpan = span;
                dFactorySpan = factoryspan;
                dTare = tare;
                sDOC = date_of_calibration;
                iFilter = filter;
                sAccuracy = accuracy;
                sDKD = dkd;
                iLinearityPts = number_linearity_points;
                dLCCValues = lcc_values;
                dLCMValues = lcm_values;
                LinearityPoints = linearity_values;
            }

            public string sSerialNumber { get; set; }
            public string sModel { get; set; }
            public double dVersion { get; set; }
            public string sAddress { get; set; }
            public double dPMin { get; set; }
            public double dPMax { get; set; }
            public cTransducer.ePressureType ePresType { get; set; }
            public int iNativeUnitCode { get; set; }
            public int iActiveUnitCode { get; set; }
            public double dZero { get; set; }
            public double dFactoryZero { get; set; }
            public double dSpan { get; set; }
            public double dFactorySpan { get; set; }
            public double dTare { get; set; }
            public string sDOC { get; set; }
            public int iFilter { get; set; }
            public string sAccuracy { get; set; }
            public string sDKD { get; set; }
            public int iLinearityPts { get; set; }
            /// <summary>
            /// The linearity code reads this list as three blocks. Indices 0 to 10 are the 11
            /// segment breakpoints, 11 to 20 are the 10 segment slopes, and 21 to 30 are the
            /// matching 10 intercepts.
            /// </summary>
            public List<double> dLCCValues;
            /// <summary>
            /// CalculateLinearityAdjustment copies this list back over dLCCValues, entry by entry,
            /// when a computed adjustment fails its segment check.
            /// </summary>
            public List<double> dLCMValues;
            public bool bLinearityAveraged { get; set; }
            public List<cLinearityPoint> LinearityPoints; //new set of linearity points (pressure targets)
        }

        /// <summary>
        /// The communication channel is built from the port and baud rate. The address character is
        /// turned into a string and copied into every range created, so on two-range devices both
        /// ranges start with the same address.
        /// </summary>
        public cTransducer(ref cLog LogObj, ref cCommon common_new, eTransducerType typ, string Comport, int Baudrate, char address,
        bool acc_ok = false, bool lin_ok = false, bool dkd_ok = false)
        {
            log = LogObj;
            common = common_new;
            eType = typ;
            sAccuracy = "";
            bSupport_Accuracy = acc_ok;
            bSupport_Linearity = lin_ok;
            bSupport_DKD = dkd_ok;

            communication = new cCommunication(ref LogObj, Comport, Baudrate);
            ranges = new List<cRange>();
            // Only TT_SINGLE gets a single range. The other types get two, so that index 1 exists
            // for AR_TURNDOWN2 and AR_CHANNELB.
            if (typ == eTransducerType.TT_SINGLE)
            {
                ranges.Add(new cRange());
                ranges[ranges.Count - 1].sAddress = address.ToString();
            }
            else
            {
                ranges.Add(new cRange());
                ranges[ranges.Count - 1].sAddress = address.ToString();
                ranges.Add(new cRange());
                ranges[ranges.Count - 1].sAddress = address.ToString();
            }
        }

        /// <summary>
        /// This is set only by the constructor or by callers. DetectTransducerBasicType returns its
        /// result and does not write it here.
        /// </summary>
        public eTransducerType eType { get; set; }
        public bool bSupport_Accuracy { get; set; }
        public bool bSupport_Linearity { get; set; }
        public bool NewXdu { get; set; }
        public string CmdHeader { get; set; }
        public bool bSupport_DKD { get; set; }
        /// <summary>
        /// Every accessor below switches on this value to pick ranges[0] or ranges[1]. Until it is
        /// assigned it holds the enum's first member, AR_TURNDOWN1, which selects ranges[0].
        /// </summary>
        public eActiveRange eRange { get; set; }
        public double dTare { get; set; }
        public int iOptionCode { get; set; }
        public int iMode { get; set; }
        public string sAccuracy { get; set; }
        public int resolution { get; set; }
        
        /// <summary>
        /// This is the result of SetNewSegments. newCorrectionIndex gives, for each existing
        /// segment, which new correction segment to combine with it, and bSuccess reports whether
        /// an index was found for all 11 breakpoints.
        /// </summary>
        private struct stSetSeg
        {
            public List<int> newCorrectionIndex
            {
                get;
                set;
            }

            public bool bSuccess
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Pairs one existing breakpoint with one new breakpoint and stores the absolute distance
        /// between them. SetNewSegments builds every pair and matches the closest ones first.
        /// </summary>
        private struct stLinDelta
        {
            public int existIndex
            {
                get;
                set;
            }

            public int newIndex
            {
                get;
                set;
            }

            public double diff
            {
                get;
                set;
            }
        }

        /// <summary>
        /// These hold the existing breakpoints (11), slopes (10) and intercepts (10) read from
        /// dLCCValues at the start of CalculateLinearityAdjustment. UncorrectNewActualPressures and
        /// SetNewSegments read them afterwards, so they must be filled first.
        /// </summary>
        private List<double> existSeg = new List<double>();
        private List<double> existSlp = new List<double>();
        private List<double> existInt = new List<double>();
        /// <summary>
        /// Holds each new actual reading mapped back through the existing correction, in native
        /// units, one entry per linearity point.
        /// </summary>
        private List<double> newUncorrectedActual = new List<double>();
        /// <summary>
        /// newSeg holds the uncorrected actual readings used as candidate breakpoints. newSlp and
        /// newInt hold one entry per gap between consecutive points, so each has one fewer entry
        /// than the point count.
        /// </summary>
        private List<double> newSeg = new List<double>();
        private List<double> newSlp = new List<double>();
        private List<double> newInt = new List<double>();
        /// <summary>
        /// These collect the combined result. SetNewSegments fills finalSeg and SortSegments
        /// reorders it, CalculateLinearityAdjustment fills the slope and intercept lists, and
        /// PerformSegmentCheck validates all three before they are written back.
        /// </summary>
        private List<double> finalSeg = new List<double>();
        private List<double> finalSlp = new List<double>();
        private List<double> finalInt = new List<double>();

        private cLog log;
        private cCommunication communication;
        private cCommon common;

        /// <summary>
        /// This list has one entry for TT_SINGLE and two for any other type, as built in the
        /// constructor.
        /// </summary>
        public List<cRange> ranges;

        /// <summary>
        /// Like every setter in this family, this writes to the range that eRange selects and
        /// returns true. The false branch can only be reached if eRange holds a value outside its
        /// five named members.
        /// </summary>
        public bool SetSerialNumber(string serialnumber)
        {
            bool flag = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].sSerialNumber = serialnumber;
                    flag = true;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].sSerialNumber = serialnumber;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].sSerialNumber = serialnumber;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].sSerialNumber = serialnumber;
                    flag = true;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].sSerialNumber = serialnumber;
                    flag = true;
                    break;
                default:
                    flag = false;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Returns an empty string when eRange matches no case. Otherwise it returns the stored
        /// number of the selected range, which is also empty for a fresh cRange.
        /// </summary>
        public string GetSerialNumber()
        {
            string s = "";
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    s = ranges[0].sSerialNumber;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    s = ranges[1].sSerialNumber;
                    break;
                case eActiveRange.AR_CHANNELA:
                    s = ranges[0].sSerialNumber;
                    break;
                case eActiveRange.AR_CHANNELB:
                    s = ranges[1].sSerialNumber;
                    break;
                case eActiveRange.AR_SINGLE:
                    s = ranges[0].sSerialNumber;
                    break;
            }
            return s;
        }

        public bool SetModel(string model)
        {
            bool flag = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].sModel = model;
                    flag = true;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].sModel = model;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].sModel = model;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].sModel = model;
                    flag = true;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].sModel = model;
                    flag = true;
                    break;
                default:
                    flag = false;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Returns an empty string when eRange matches no case. Otherwise it returns the selected
        /// range's model, which is empty for a fresh cRange.
        /// </summary>
        public string GetModel()
        {
            string s = "";
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    s = ranges[0].sModel;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    s = ranges[1].sModel;
                    break;
                case eActiveRange.AR_CHANNELA:
                    s = ranges[0].sModel;
                    break;
                case eActiveRange.AR_CHANNELB:
                    s = ranges[1].sModel;
                    break;
                case eActiveRange.AR_SINGLE:
                    s = ranges[0].sModel;
                    break;
            }
            return s;
        }

        public bool SetVersion(double version)
        {
            bool flag = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].dVersion = version;
                    flag = true;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].dVersion = version;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].dVersion = version;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].dVersion = version;
                    flag = true;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].dVersion = version;
                    flag = true;
                    break;
                default:
                    flag = false;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Returns 0.0, the same value a fresh cRange holds, when eRange matches no case.
        /// </summary>
        public double GetVersion()
        {
            double d = 0.0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    d = ranges[0].dVersion;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    d = ranges[1].dVersion;
                    break;
                case eActiveRange.AR_CHANNELA:
                    d = ranges[0].dVersion;
                    break;
                case eActiveRange.AR_CHANNELB:
                    d = ranges[1].dVersion;
                    break;
                case eActiveRange.AR_SINGLE:
                    d = ranges[0].dVersion;
                    break;
            }
            return d;
        }

        /// <summary>
        /// DetectTransducerBasicType places whatever address is stored here after the leading "#"
        /// of each command, so changing it changes which device those commands are sent to.
        /// </summary>
        public bool SetAddress(string address)
        {
            bool flag = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].sAddress = address;
                    flag = true;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].sAddress = address;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].sAddress = address;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].sAddress = address;
                    flag = true;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].sAddress = address;
                    flag = true;
                    break;
                default:
                    flag = false;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Falls back to "*", the same value a fresh cRange starts with, when eRange matches no
        /// case.
        /// </summary>
        public string GetAddress()
        {
            string s = "";
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    s = ranges[0].sAddress;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    s = ranges[1].sAddress;
                    break;
                case eActiveRange.AR_CHANNELA:
                    s = ranges[0].sAddress;
                    break;
                case eActiveRange.AR_CHANNELB:
                    s = ranges[1].sAddress;
                    break;
                case eActiveRange.AR_SINGLE:
                    s = ranges[0].sAddress;
                    break;
                default:
                    s = "*";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Changing the native code does not rescale the stored values. Values already stored stay
        /// as they are and are simply read as being in the new unit.
        /// </summary>
        public bool SetNativeUnitCode(int native_unit_code)
        {
            bool flag = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].iNativeUnitCode = native_unit_code;
                    flag = true;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].iNativeUnitCode = native_unit_code;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].iNativeUnitCode = native_unit_code;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].iNativeUnitCode = native_unit_code;
                    flag = true;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].iNativeUnitCode = native_unit_code;
                    flag = true;
                    break;
                default:
                    flag = false;
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Every unit conversion in this class uses this code. It returns 1, the same as a fresh
        /// cRange, when eRange matches no case.
        /// </summary>
        public int GetNativeUnitCode()
        {
            int i = 1;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    i = ranges[0].iNativeUnitCode;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    i = ranges[1].iNativeUnitCode;
                    break;
                case eActiveRange.AR_CHANNELA:
                    i = ranges[0].iNativeUnitCode;
                    break;
                case eActiveRange.AR_CHANNELB:
                    i = ranges[1].iNativeUnitCode;
                    break;
                case eActiveRange.AR_SINGLE:
                    i = ranges[0].iNativeUnitCode;
                    break;
            }
            return i;
        }

        /// <summary>
        /// Changing the active code changes only how later getters convert and how later setters
        /// read their input. Stored native values are left untouched.
        /// </summary>
        public bool SetActiveUnitCode(int active_unit_code)
        {
            bool flag = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].iActiveUnitCode = active_unit_code;
                    flag = true;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].iActiveUnitCode = active_unit_code;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].iActiveUnitCode = active_unit_code;
                    flag = true;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].iActiveUnitCode = active_unit_code;
                    flag = true;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].iActiveUnitCode = active_unit_code;
                    flag = true;
                    break;
                default:
                    flag = false;
                    break;
            }
            return flag;
        }

        public int GetActiveUnitCode()
        {
            int i = 1;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    i = ranges[0].iActiveUnitCode;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    i = ranges[1].iActiveUnitCode;
                    break;
                case eActiveRange.AR_CHANNELA:
                    i = ranges[0].iActiveUnitCode;
                    break;
                case eActiveRange.AR_CHANNELB:
                    i = ranges[1].iActiveUnitCode;
                    break;
                case eActiveRange.AR_SINGLE:
                    i = ranges[0].iActiveUnitCode;
                    break;
            }
            return i;
        }

        /// <summary>
        /// The input is read as being in the active unit. ConvertUnits is given the active code
        /// first and the native code second, the reverse of GetPMin, so dPMin is kept in the native
        /// unit.
        /// </summary>
        public bool SetPMin(double pmin)
        {
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].dPMin = common.ConvertUnits(pmin, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].dPMin = common.ConvertUnits(pmin, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].dPMin = common.ConvertUnits(pmin, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].dPMin = common.ConvertUnits(pmin, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].dPMin = common.ConvertUnits(pmin, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                // The message box is only a warning. The method still returns true, so callers
                // cannot detect an unset range from the return value.
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return true;
        }

        /// <summary>
        /// The index starts at -1 and stays there only in the default case, so 0.0 is returned
        /// without touching ranges. With bForceNativeUnits the stored native value is returned
        /// without conversion, which is how the linearity check reads it.
        /// </summary>
        public double GetPMin(bool bForceNativeUnits = false)
        {
            int index = -1;
            double ret = 0.0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    index = 0;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    index = 1;
                    break;
                case eActiveRange.AR_CHANNELA:
                    index = 0;
                    break;
                case eActiveRange.AR_CHANNELB:
                    index = 1;
                    break;
                case eActiveRange.AR_SINGLE:
                    index = 0;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                       common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            if (index  >= 0)
            {
                if (bForceNativeUnits)
                {
                    ret = ranges[index].dPMin;
                }
                else
                {
                    ret = common.ConvertUnits(ranges[index].dPMin, GetNativeUnitCode(), GetActiveUnitCode());
                }
            }
            return ret;
        }

        public bool SetPMax(double pmax)
        {
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].dPMax = common.ConvertUnits(pmax, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].dPMax = common.ConvertUnits(pmax, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].dPMax = common.ConvertUnits(pmax, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].dPMax = common.ConvertUnits(pmax, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].dPMax = common.ConvertUnits(pmax, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Works like GetPMin, but falls back to 1.0, which matches the default dPMax of a fresh
        /// cRange.
        /// </summary>
        public double GetPMax(bool bForceNativeUnits = false)
        {
            int index = -1;
            double ret = 1.0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    index = 0;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    index = 1;
                    break;
                case eActiveRange.AR_CHANNELA:
                    index = 0;
                    break;
                case eActiveRange.AR_CHANNELB:
                    index = 1;
                    break;
                case eActiveRange.AR_SINGLE:
                    index = 0;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            if (index >= 0)
            {
                if (bForceNativeUnits)
                {
                    ret = ranges[index].dPMax;
                }
                else
                {
                    ret = common.ConvertUnits(ranges[index].dPMax, GetNativeUnitCode(), GetActiveUnitCode());
                }
            }
            return ret;
        }

        /// <summary>
        /// The span is worked out in native units and then converted. For example, a range stored
        /// as 0 to 100 gives 100, and that value is then passed through ConvertUnits unless native
        /// units are forced. It returns 1.0 when eRange matches no case.
        /// </summary>
        public double GetPSpan(bool bForceNativeUnits = false)
        {
            int index = -1;
            double ret = 1.0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    index = 0;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    index = 1;
                    break;
                case eActiveRange.AR_CHANNELA:
                    index = 0;
                    break;
                case eActiveRange.AR_CHANNELB:
                    index = 1;
                    break;
                case eActiveRange.AR_SINGLE:
                    index = 0;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            if (index >= 0)
            {
                // The subtraction is done before conversion, so the result is the difference of
                // the stored native values, not the difference of two converted values.
                ret = ranges[index].dPMax - ranges[index].dPMin;
                if (!bForceNativeUnits)
                {
                    ret = common.ConvertUnits(ret, GetNativeUnitCode(), GetActiveUnitCode());
                }
            }
            return ret;
        }

        /// <summary>
        /// The type is stored as given. No unit handling applies, and the method always returns
        /// true.
        /// </summary>
        public bool SetPType(ePressureType pressure_type)
        {
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].ePresType = pressure_type;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].ePresType = pressure_type;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].ePresType = pressure_type;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].ePresType = pressure_type;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].ePresType = pressure_type;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return true;
        }

        public ePressureType GetPType()
        {
            ePressureType p;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    p = ranges[0].ePresType;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    p = ranges[1].ePresType;
                    break;
                case eActiveRange.AR_CHANNELA:
                    p = ranges[0].ePresType;
                    break;
                case eActiveRange.AR_CHANNELB:
                    p = ranges[1].ePresType;
                    break;
                case eActiveRange.AR_SINGLE:
                    p = ranges[0].ePresType;
                    break;
                default:
                    p = ePressureType.PT_UNKNOWN;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return p;
        }

        /// <summary>
        /// Pass bForceNativeUnits when the value is already native, so it is stored unchanged.
        /// Otherwise it is converted from the active unit, as in SetPMin.
        /// </summary>
        public bool SetZero(double zero, bool bForceNativeUnits = false)
        {
            int index = -1;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    index = 0;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    index = 1;
                    break;
                case eActiveRange.AR_CHANNELA:
                    index = 0;
                    break;
                case eActiveRange.AR_CHANNELB:
                    index = 1;
                    break;
                case eActiveRange.AR_SINGLE:
                    index = 0;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            if(index >= 0)
            {
                if (bForceNativeUnits)
                {
                    ranges[index].dZero = zero;
                }
                else
                {
                    ranges[index].dZero = common.ConvertUnits(zero, GetActiveUnitCode(), GetNativeUnitCode());
                }
            }
            return true;
        }

        /// <summary>
        /// Mirrors SetZero. A native read returns the stored value, otherwise it converts native to
        /// active, and it gives 0.0 when eRange matches no case.
        /// </summary>
        public double GetZero(bool bForceNativeUnits = false)
        {
            double d = 0.0;
            int index = -1;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    index = 0;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    index = 1;
                    break;
                case eActiveRange.AR_CHANNELA:
                    index = 0;
                    break;
                case eActiveRange.AR_CHANNELB:
                    index = 1;
                    break;
                case eActiveRange.AR_SINGLE:
                    index = 0;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            if (index >= 0)
            {
                if (bForceNativeUnits)
                {
                    d = ranges[index].dZero;
                }
                else 
                {
                    d = common.ConvertUnits(ranges[index].dZero, GetNativeUnitCode(), GetActiveUnitCode());
                }
            }
            return d;
        }

        /// <summary>
        /// The span is stored without any unit conversion, unlike zero and the pressure limits, so
        /// it is treated as a plain factor.
        /// </summary>
        public bool SetSpan(double span)
        {
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].dSpan = span;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].dSpan = span;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].dSpan = span;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].dSpan = span;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].dSpan = span;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Returns 1.0, the default span of a fresh cRange, when eRange matches no case.
        /// </summary>
        public double GetSpan()
        {
            double d = 1.0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    d = ranges[0].dSpan;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    d = ranges[1].dSpan;
                    break;
                case eActiveRange.AR_CHANNELA:
                    d = ranges[0].dSpan;
                    break;
                case eActiveRange.AR_CHANNELB:
                    d = ranges[1].dSpan;
                    break;
                case eActiveRange.AR_SINGLE:
                    d = ranges[0].dSpan;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return d;
        }

        /// <summary>
        /// Always converts from the active unit to the native unit and has no flag for native
        /// input, unlike SetZero.
        /// </summary>
        public bool SetFactoryZero(double factoryzero)
        {
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].dFactoryZero = common.ConvertUnits(factoryzero, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].dFactoryZero = common.ConvertUnits(factoryzero, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].dFactoryZero = common.ConvertUnits(factoryzero, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].dFactoryZero = common.ConvertUnits(factoryzero, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].dFactoryZero = common.ConvertUnits(factoryzero, GetActiveUnitCode(), GetNativeUnitCode());
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Always converts the stored native factory zero into the active unit. It returns 0.0 when
        /// eRange matches no case.
        /// </summary>
        public double GetFactoryZero()
        {
            double d = 0.0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    d = common.ConvertUnits(ranges[0].dFactoryZero, GetNativeUnitCode(), GetActiveUnitCode());
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    d = common.ConvertUnits(ranges[1].dFactoryZero, GetNativeUnitCode(), GetActiveUnitCode());
                    break;
                case eActiveRange.AR_CHANNELA:
                    d = common.ConvertUnits(ranges[0].dFactoryZero, GetNativeUnitCode(), GetActiveUnitCode());
                    break;
                case eActiveRange.AR_CHANNELB:
                    d = common.ConvertUnits(ranges[1].dFactoryZero, GetNativeUnitCode(), GetActiveUnitCode());
                    break;
                case eActiveRange.AR_SINGLE:
                    d = common.ConvertUnits(ranges[0].dFactoryZero, GetNativeUnitCode(), GetActiveUnitCode());
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return d;
        }

        /// <summary>
        /// The tare is stored exactly as passed, with no unit conversion. Unlike the limit setters,
        /// this returns false in the default case. cTransducer.dTare is a separate property and is
        /// not written here.
        /// </summary>
        public bool SetTare(double tare)
        {
            bool b = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].dTare = tare;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].dTare = tare;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].dTare = tare;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].dTare = tare;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].dTare = tare;
                    break;
                default:
                    b = false;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return b;
        }

        /// <summary>
        /// Returns the selected range's stored tare unconverted, or 0.0 when eRange matches no
        /// case.
        /// </summary>
        public double GetTare()
        {
            double d = 0.0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    d = ranges[0].dTare;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    d = ranges[1].dTare;
                    break;
                case eActiveRange.AR_CHANNELA:
                    d = ranges[0].dTare;
                    break;
                case eActiveRange.AR_CHANNELB:
                    d = ranges[1].dTare;
                    break;
                case eActiveRange.AR_SINGLE:
                    d = ranges[0].dTare;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return d;
        }

        /// <summary>
        /// Stores the string as given, with no parsing or format check. It returns false only in
        /// the default case.
        /// </summary>
        public bool SetDOC(string date_of_calibration)
        {
            bool b = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].sDOC = date_of_calibration;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].sDOC = date_of_calibration;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].sDOC = date_of_calibration;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].sDOC = date_of_calibration;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].sDOC = date_of_calibration;
                    break;
                default:
                    b = false;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return b;
        }

        public string GetDOC()
        {
            string s = "";
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    s = ranges[0].sDOC;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    s = ranges[1].sDOC;
                    break;
                case eActiveRange.AR_CHANNELA:
                    s = ranges[0].sDOC;
                    break;
                case eActiveRange.AR_CHANNELB:
                    s = ranges[1].sDOC;
                    break;
                case eActiveRange.AR_SINGLE:
                    s = ranges[0].sDOC;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return s;
        }

        /// <summary>
        /// Stores the string as given and returns false only in the default case, the same as
        /// SetDOC.
        /// </summary>
        public bool SetDKD(string dkd)
        {
            bool b = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].sDKD = dkd;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].sDKD = dkd;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].sDKD = dkd;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].sDKD = dkd;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].sDKD = dkd;
                    break;
                default:
                    b = false;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return b;
        }

        public string GetDKD()
        {
            string s = "";
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    s = ranges[0].sDKD;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    s = ranges[1].sDKD;
                    break;
                case eActiveRange.AR_CHANNELA:
                    s = ranges[0].sDKD;
                    break;
                case eActiveRange.AR_CHANNELB:
                    s = ranges[1].sDKD;
                    break;
                case eActiveRange.AR_SINGLE:
                    s = ranges[0].sDKD;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return s;
        }
        
        /// <summary>
        /// Stores the integer as given, with no range check, and returns false only in the default
        /// case.
        /// </summary>
        public bool SetFilter(int filter)
        {
            bool b = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    ranges[0].iFilter = filter;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    ranges[1].iFilter = filter;
                    break;
                case eActiveRange.AR_CHANNELA:
                    ranges[0].iFilter = filter;
                    break;
                case eActiveRange.AR_CHANNELB:
                    ranges[1].iFilter = filter;
                    break;
                case eActiveRange.AR_SINGLE:
                    ranges[0].iFilter = filter;
                    break;
                default:
                    b = false;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return b;
        }

        public int GetFilter()
        {
            int i = 0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    i = ranges[0].iFilter;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    i = ranges[1].iFilter;
                    break;
                case eActiveRange.AR_CHANNELA:
                    i = ranges[0].iFilter;
                    break;
                case eActiveRange.AR_CHANNELB:
                    i = ranges[1].iFilter;
                    break;
                case eActiveRange.AR_SINGLE:
                    i = ranges[0].iFilter;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return i;
        }

        /// <summary>
        /// The index is checked against 0 to 10 here, while the other point accessors accept up to
        /// 11. The selected range must also hold more than index points, or the list indexer
        /// throws. The value is stored unconverted, so callers pass native units.
        /// </summary>
        public bool SetTruePressure(int index, double truepressure)
        {
            bool b = true;
            if (index >= 0 && index < 11)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        ranges[0].LinearityPoints[index].dTruePressure = truepressure;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        ranges[1].LinearityPoints[index].dTruePressure = truepressure;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        ranges[0].LinearityPoints[index].dTruePressure = truepressure;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        ranges[1].LinearityPoints[index].dTruePressure = truepressure;
                        break;
                    case eActiveRange.AR_SINGLE:
                        ranges[0].LinearityPoints[index].dTruePressure = truepressure;
                        break;
                    default:
                        b = false;
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                b = false;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_pressure_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return b;
        }

        /// <summary>
        /// Accepts indices 0 to 11, but the list indexer still throws if the selected range holds
        /// index or fewer points. After the guard message for a bad index, d is still 0.0 and still
        /// goes through the conversion below.
        /// </summary>
        public double GetTruePressure(int index, bool bForceNativeUnits = false)
        {
            double d = 0.0;
            if (index >= 0 && index <= 11)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        d = ranges[0].LinearityPoints[index].dTruePressure;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        d = ranges[1].LinearityPoints[index].dTruePressure;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        d = ranges[0].LinearityPoints[index].dTruePressure;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        d = ranges[1].LinearityPoints[index].dTruePressure;
                        break;
                    case eActiveRange.AR_SINGLE:
                        d = ranges[0].LinearityPoints[index].dTruePressure;
                        break;
                    default:
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_pressure_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The conversion runs whether or not the lookup succeeded.
            // CalculateLinearityAdjustment passes true so that all its arithmetic stays in native
            // units.
            if (!bForceNativeUnits)
            {
                d = common.ConvertUnits(d, GetNativeUnitCode(), GetActiveUnitCode());
            }
            return d;
        }

        /// <summary>
        /// Sets the flag that CalculateLinearityAdjustment checks for this point's reference
        /// pressure. Setting the value and setting the flag are separate calls, and both are
        /// needed.
        /// </summary>
        public bool SetTruePressureValid(int index, bool valid)
        {
            bool b = true;
            if (index >= 0 && index <= 11)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        ranges[0].LinearityPoints[index].bTruePressureSet = valid;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        ranges[1].LinearityPoints[index].bTruePressureSet = valid;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        ranges[0].LinearityPoints[index].bTruePressureSet = valid;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        ranges[1].LinearityPoints[index].bTruePressureSet = valid;
                        break;
                    case eActiveRange.AR_SINGLE:
                        ranges[0].LinearityPoints[index].bTruePressureSet = valid;
                        break;
                    default:
                        b = false;
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                b = false;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_pressure_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return b;
        }

        /// <summary>
        /// Returns false for an out-of-range index or when eRange matches no case, so the
        /// adjustment's validity loop treats those points as not set.
        /// </summary>
        public bool GetTruePressureValid(int index)
        {
            bool b = false;
            if (index >= 0 && index <= 11)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        b = ranges[0].LinearityPoints[index].bTruePressureSet;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        b = ranges[1].LinearityPoints[index].bTruePressureSet;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        b = ranges[0].LinearityPoints[index].bTruePressureSet;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        b = ranges[1].LinearityPoints[index].bTruePressureSet;
                        break;
                    case eActiveRange.AR_SINGLE:
                        b = ranges[0].LinearityPoints[index].bTruePressureSet;
                        break;
                    default:
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_pressure_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return b;
        }

        /// <summary>
        /// The value is stored unconverted. The linearity code reads it back in native units, so
        /// callers are expected to supply native values.
        /// </summary>
        public bool SetActualPressure(int index, double actualpressure)
        {
            bool b = true;
            if (index >= 0 && index <= 11)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        ranges[0].LinearityPoints[index].dActualPressure = actualpressure;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        ranges[1].LinearityPoints[index].dActualPressure = actualpressure;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        ranges[0].LinearityPoints[index].dActualPressure = actualpressure;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        ranges[1].LinearityPoints[index].dActualPressure = actualpressure;
                        break;
                    case eActiveRange.AR_SINGLE:
                        ranges[0].LinearityPoints[index].dActualPressure = actualpressure;
                        break;
                    default:
                        b = false;
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                b = false;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_pressure_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return b;
        }

        /// <summary>
        /// Mirrors GetTruePressure. A bad index still yields 0.0, run through the conversion unless
        /// bForceNativeUnits is set.
        /// </summary>
        public double GetActualPressure(int index, bool bForceNativeUnits = false)
        {
            double d = 0.0;
            if (index >= 0 && index <= 11)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        d = ranges[0].LinearityPoints[index].dActualPressure;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        d = ranges[1].LinearityPoints[index].dActualPressure;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        d = ranges[0].LinearityPoints[index].dActualPressure;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        d = ranges[1].LinearityPoints[index].dActualPressure;
                        break;
                    case eActiveRange.AR_SINGLE:
                        d = ranges[0].LinearityPoints[index].dActualPressure;
                        break;
                    default:
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_pressure_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (!bForceNativeUnits)
            {
                d = common.ConvertUnits(d, GetNativeUnitCode(), GetActiveUnitCode());
            }
            return d;
        }

        /// <summary>
        /// This is the actual-reading counterpart of SetTruePressureValid.
        /// CalculateLinearityAdjustment needs this flag set on every point.
        /// </summary>
        public bool SetActualPressureValid(int index, bool valid)
        {
            bool b = true;
            if (index >= 0 && index <= 11)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        ranges[0].LinearityPoints[index].bActualPressureSet = valid;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        ranges[1].LinearityPoints[index].bActualPressureSet = valid;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        ranges[0].LinearityPoints[index].bActualPressureSet = valid;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        ranges[1].LinearityPoints[index].bActualPressureSet = valid;
                        break;
                    case eActiveRange.AR_SINGLE:
                        ranges[0].LinearityPoints[index].bActualPressureSet = valid;
                        break;
                    default:
                        b = false;
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                b = false;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_pressure_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return b;
        }

        /// <summary>
        /// Returns false on a bad index or when eRange matches no case, which makes the adjustment
        /// stop with its "set all pressures" error.
        /// </summary>
        public bool GetActualPressureValid(int index)
        {
            bool b = false;
            if (index >= 0 && index <= 11)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        b = ranges[0].LinearityPoints[index].bActualPressureSet;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        b = ranges[1].LinearityPoints[index].bActualPressureSet;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        b = ranges[0].LinearityPoints[index].bActualPressureSet;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        b = ranges[1].LinearityPoints[index].bActualPressureSet;
                        break;
                    case eActiveRange.AR_SINGLE:
                        b = ranges[0].LinearityPoints[index].bActualPressureSet;
                        break;
                    default:
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_pressure_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return b;
        }

        /// <summary>
        /// The index starts at 0, so b is the only thing that stops the default case from writing
        /// into ranges[0].
        /// </summary>
        public bool SetLinearityPts(int number_linearity_pts)
        {
            bool b = true;
            int index = 0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    index = 0;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    index = 1;
                    break;
                case eActiveRange.AR_CHANNELA:
                    index = 0;
                    break;
                case eActiveRange.AR_CHANNELB:
                    index = 1;
                    break;
                case eActiveRange.AR_SINGLE:
                    index = 0;
                    break;
                default:
                    b = false;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            if (b)
            {
                ranges[index].iLinearityPts = number_linearity_pts;
                // Changing the count rebuilds the point list from fresh cLinearityPoint objects.
                // Any stored readings and set flags are lost, so this must be called before the
                // readings are entered. Zero or a negative count leaves the list empty.
                ranges[index].LinearityPoints.Clear();
                for (int i = 0; i < number_linearity_pts; i++)
                {
                    ranges[index].LinearityPoints.Add(new cLinearityPoint());
                }
            }
            return b;
        }

        /// <summary>
        /// Many loops in the linearity calculation use this count as their bound. It returns 0 when
        /// eRange matches no case, which makes those loops run no times.
        /// </summary>
        public int GetLinearityPts()
        {
            int i = 0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    i = ranges[0].iLinearityPts;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    i = ranges[1].iLinearityPts;
                    break;
                case eActiveRange.AR_CHANNELA:
                    i = ranges[0].iLinearityPts;
                    break;
                case eActiveRange.AR_CHANNELB:
                    i = ranges[1].iLinearityPts;
                    break;
                case eActiveRange.AR_SINGLE:
                    i = ranges[0].iLinearityPts;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return i;
        }

        /// <summary>
        /// The value is only stored here. Nothing in this class reads it apart from
        /// GetLinearityAveraged.
        /// </summary>
        public bool SetLinearityAveraged(bool bAveraged)
        {
            bool b = true;
            int index = 0;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    index = 0;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    index = 1;
                    break;
                case eActiveRange.AR_CHANNELA:
                    index = 0;
                    break;
                case eActiveRange.AR_CHANNELB:
                    index = 1;
                    break;
                case eActiveRange.AR_SINGLE:
                    index = 0;
                    break;
                default:
                    b = false;
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            if (b)
            {
                ranges[index].bLinearityAveraged = bAveraged;
            }
            return b;
        }

        /// <summary>
        /// Starts from true, so true is returned when eRange matches no case. A fresh cRange holds
        /// false.
        /// </summary>
        public bool GetLinearityAveraged()
        {
            bool b = true;
            switch (eRange)
            {
                case eActiveRange.AR_TURNDOWN1:
                    b = ranges[0].bLinearityAveraged;
                    break;
                case eActiveRange.AR_TURNDOWN2:
                    b = ranges[1].bLinearityAveraged;
                    break;
                case eActiveRange.AR_CHANNELA:
                    b = ranges[0].bLinearityAveraged;
                    break;
                case eActiveRange.AR_CHANNELB:
                    b = ranges[1].bLinearityAveraged;
                    break;
                case eActiveRange.AR_SINGLE:
                    b = ranges[0].bLinearityAveraged;
                    break;
                default:
                    MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
            return b;
        }

        /// <summary>
        /// The index must be below MAX_LINEARITY_COEFFICIENTS, which is also the padded length of
        /// the list, so the indexer cannot go past the end of a default-built range.
        /// </summary>
        public bool SetLCC(int index, double lcc_value)
        {
            bool b = true;
            if (index >= 0 && index < Constants.MAX_LINEARITY_COEFFICIENTS)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        ranges[0].dLCCValues[index] = lcc_value;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        ranges[1].dLCCValues[index] = lcc_value;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        ranges[0].dLCCValues[index] = lcc_value;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        ranges[1].dLCCValues[index] = lcc_value;
                        break;
                    case eActiveRange.AR_SINGLE:
                        ranges[0].dLCCValues[index] = lcc_value;
                        break;
                    default:
                        b = false;
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                b = false;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_coefficient_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return b;
        }

        /// <summary>
        /// Returns 0.0 for an out-of-range index. CalculateLinearityAdjustment reads indices 0 to
        /// 30 through this method to rebuild the segment table.
        /// </summary>
        public double GetLCC(int index)
        {
            double d = 0.0;
            if (index >= 0 && index < Constants.MAX_LINEARITY_COEFFICIENTS)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        d = ranges[0].dLCCValues[index];
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        d = ranges[1].dLCCValues[index];
                        break;
                    case eActiveRange.AR_CHANNELA:
                        d = ranges[0].dLCCValues[index];
                        break;
                    case eActiveRange.AR_CHANNELB:
                        d = ranges[1].dLCCValues[index];
                        break;
                    case eActiveRange.AR_SINGLE:
                        d = ranges[0].dLCCValues[index];
                        break;
                    default:
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_coefficient_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return d;
        }

        /// <summary>
        /// Writes the LCM entry that CalculateLinearityAdjustment copies into the LCC list when an
        /// adjustment is rejected.
        /// </summary>
        public bool SetLCM(int index, double lcm_value)
        {
            bool b = true;
            if (index >= 0 && index < Constants.MAX_LINEARITY_COEFFICIENTS)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        ranges[0].dLCMValues[index] = lcm_value;
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        ranges[1].dLCMValues[index] = lcm_value;
                        break;
                    case eActiveRange.AR_CHANNELA:
                        ranges[0].dLCMValues[index] = lcm_value;
                        break;
                    case eActiveRange.AR_CHANNELB:
                        ranges[1].dLCMValues[index] = lcm_value;
                        break;
                    case eActiveRange.AR_SINGLE:
                        ranges[0].dLCMValues[index] = lcm_value;
                        break;
                    default:
                        b = false;
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                b = false;
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_coefficient_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return b;
        }

        /// <summary>
        /// Returns 0.0 for an out-of-range index or when eRange matches no case. On failure the
        /// adjustment copies these values into the LCC list one by one.
        /// </summary>
        public double GetLCM(int index)
        {
            double d = 0.0;
            if (index >= 0 && index < Constants.MAX_LINEARITY_COEFFICIENTS)
            {
                switch (eRange)
                {
                    case eActiveRange.AR_TURNDOWN1:
                        d = ranges[0].dLCMValues[index];
                        break;
                    case eActiveRange.AR_TURNDOWN2:
                        d = ranges[1].dLCMValues[index];
                        break;
                    case eActiveRange.AR_CHANNELA:
                        d = ranges[0].dLCMValues[index];
                        break;
                    case eActiveRange.AR_CHANNELB:
                        d = ranges[1].dLCMValues[index];
                        break;
                    case eActiveRange.AR_SINGLE:
                        d = ranges[0].dLCMValues[index];
                        break;
                    default:
                        MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Set_the_active_range_before__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                }
            }
            else
            {
                MessageBox.Show(common.language.FindPhrase(cLanguage.Phrases.Phrases_Linearity_coefficient_index_must_be__),
                        common.language.FindPhrase(cLanguage.Phrases.Phrases_Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return d;
        }

        /// <summary>
        /// Merges newly measured points into the piecewise-linear correction stored in the LCC
        /// coefficients of the active range. It needs both set flags on every point, builds a
        /// correction segment between each pair of neighbouring points, and composes that with the
        /// existing segment for each breakpoint. The merged table is written only if it stays
        /// continuous. Otherwise the LCC list is overwritten from LCM. Errors come back in sError,
        /// not as exceptions.
        /// </summary>
        public stReturnType CalculateLinearityAdjustment()
        {
            stReturnType func_return;
            func_return = new stReturnType();
            func_return.bSuccess = true;
            func_return.sError = "";

            if (func_return.bSuccess)
            {
                // Stops at the first point that lacks either a reference or an actual value. All
                // readings must be entered before any coefficient is touched.
                for (int i = 0; i < GetLinearityPts(); i++)
                {
                    if (!GetActualPressureValid(i) || !GetTruePressureValid(i))
                    {
                        func_return.bSuccess = false;
                        func_return.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Please_set_all_reference_and_actual_pressures_before__);
                        break;
                    }
                }
                if (func_return.bSuccess)
                {
                    // Unpacks the LCC layout into three lists: breakpoints 0 to 9 plus 10, slopes
                    // 11 to 20, and intercepts 21 to 30. The loop covers only 10 segments, so the
                    // 11th breakpoint is appended separately below, keeping existSeg in index
                    // order.
                    existSeg.Clear();
                    existSlp.Clear();
                    existInt.Clear();
                    for (int i = 0; i < 10; i++)
                    {
                        existSeg.Add(GetLCC(i));
                        existSlp.Add(GetLCC(i + 11));
                        existInt.Add(GetLCC(i + 21));
                    }
                    existSeg.Add(GetLCC(10));

                    // This has to run after the exist lists are filled, because it inverts each
                    // reading through the existing segments.
                    UncorrectNewActualPressures();

                    newSeg.Clear();
                    newSlp.Clear();
                    newInt.Clear();
                    // The new breakpoints are the readings with the existing correction removed,
                    // so they sit on the same raw scale as existSeg.
                    for (int i = 0; i < GetLinearityPts(); i++)
                    {
                        newSeg.Add(newUncorrectedActual[i]);
                    }
                    // Each gap between neighbouring points gets a slope and intercept that map the
                    // corrected actual reading to the reference. For example, true values 0 and 10
                    // with actual values 0.1 and 10.05 give slope 10/9.95 ≈ 1.00503 and intercept
                    // 0 − 0.1 × 1.00503 ≈ −0.1005. Two equal neighbouring actual readings make the
                    // divisor zero.
                    for (int i = 0; i < GetLinearityPts() - 1; i++)
                    {
                        newSlp.Add((GetTruePressure(i + 1, true) - GetTruePressure(i, true)) /
                            (GetActualPressure(i + 1, true) - GetActualPressure(i, true)));
                        newInt.Add(GetTruePressure(i, true) - GetActualPressure(i, true) * newSlp[newSlp.Count - 1]);
                    }
                    // SetNewSegments appends to finalSeg, so all three final lists must be empty
                    // before it is called, or entries from an earlier run would shift every index.
                    finalSeg.Clear();
                    finalSlp.Clear();
                    finalInt.Clear();

                    stSetSeg t = SetNewSegments();
                    if (t.bSuccess)
                    {
                        // Each existing segment is composed with the new correction chosen for it:
                        // new(old(x)) = newSlp·(existSlp·x + existInt) + newInt. With existSlp
                        // 1.0, existInt 0.02, newSlp 1.005 and newInt −0.1, this gives slope 1.005
                        // and intercept 0.0201 − 0.1 = −0.0799.
                        for (int i = 0; i < 10; i++)
                        {
                            finalSlp.Add(existSlp[i] * newSlp[t.newCorrectionIndex[i]]);
                            finalInt.Add(existInt[i] * newSlp[t.newCorrectionIndex[i]] + newInt[t.newCorrectionIndex[i]]);
                        }
                        // Coefficients are written back only if neighbouring final segments agree
                        // at their shared breakpoints, within the limit that PerformSegmentCheck
                        // applies.
                        if (PerformSegmentCheck())
                        {
                            // Writes the combined table back in the same layout it was read from:
                            // breakpoint i at index i, and for the first 10 segments the slope at
                            // i+11 and the intercept at i+21.
                            for (int i = 0; i < 11; i++)
                            {
                                SetLCC(i, finalSeg[i]);
                                if (i < 10)
                                {
                                    SetLCC(i + 11, finalSlp[i]);
                                    SetLCC(i + 21, finalInt[i]);
                                }
                            }
                        }
                        else
                        {
                            // On a failed check, every LCC entry is replaced with the matching LCM
                            // entry, so the active coefficients return to the LCM set rather than
                            // to the values read at the start.
                            for (int i = 0; i < Constants.MAX_LINEARITY_COEFFICIENTS; i++)
                            {
                                SetLCC(i, GetLCM(i));
                            }
                            func_return.bSuccess = false;
                            func_return.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Unable_to_adjust_with_the_existing__);
                        }
                    }
                    else
                    {
                        func_return.bSuccess = false;
                        func_return.sError = common.language.FindPhrase(cLanguage.Phrases.Phrases_Unable_to_adjust_with_the_existing__);
                    }
                }
            }
            return func_return;
        }

        /// <summary>
        /// For each new point, finds the existing segment that would have produced its corrected
        /// actual reading and inverts that segment to recover the raw value. The results go into
        /// newUncorrectedActual, indexed by point. It needs existSeg, existSlp and existInt to be
        /// filled and always returns true.
        /// </summary>
        private bool UncorrectNewActualPressures()
        {
            bool b = true;
            // The list is first filled with the corrected readings so that every index exists. The
            // second loop then overwrites each entry with its uncorrected value.
            newUncorrectedActual.Clear();
            for (int i = 0; i < GetLinearityPts(); i++)
            {
                newUncorrectedActual.Add(GetActualPressure(i, true));
            }
            for (int i = 0; i < GetLinearityPts(); i++)
            {
                bool flag = false;
                int sel = 0;
                // Walks the segments upward. At each upper breakpoint existSeg[j+1] it compares
                // the reading with the corrected output of segment j, then with that of segment
                // j+1. The first boundary above the reading picks the segment. Only j up to 8 is
                // tried, so segment 9 is reached only through the fallback.
                for (int j = 0; j < 9; j++)
                {
                    if (GetActualPressure(i, true) < existSeg[j + 1] * existSlp[j] + existInt[j])
                    {
                        flag = true;
                        sel = j;
                        break;
                    }
                    else if (GetActualPressure(i, true) < existSeg[j + 1] * existSlp[j + 1] + existInt[j + 1])
                    {
                        flag = true;
                        sel = j + 1;
                        break;
                    }
                }
                if(flag)
                {
                    // Inverts y = slope·x + intercept. For example, a reading of 0.5 on a segment
                    // with slope 1.01 and intercept −0.02 gives (0.5 + 0.02)/1.01 ≈ 0.51485. A
                    // zero slope makes the result infinite or NaN.
                    newUncorrectedActual[i] = (GetActualPressure(i, true) - existInt[sel]) / existSlp[sel];
                }
                else
                {
                    // Readings at or above every boundary tested are inverted through the last
                    // stored segment, index 9 for a 10-entry list.
                    newUncorrectedActual[i] = (GetActualPressure(i, true) - existInt[existInt.Count - 1]) /
                        existSlp[existSlp.Count - 1];
                }
            }
            return b;
        }

        /// <summary>
        /// Places the new breakpoints into the 11 existing breakpoint slots and chooses, for every
        /// slot, which new correction segment applies. The match is greedy by distance: each new
        /// point takes the nearest existing breakpoint that is still free. Unmatched slots then
        /// inherit indices counted down from the matched ones, and the result is sorted together
        /// with finalSeg. It reads existSeg and newSeg and writes finalSeg.
        /// </summary>
        private stSetSeg SetNewSegments()
        {
            stSetSeg func_return;
            func_return = new stSetSeg();
            func_return.newCorrectionIndex = new List<int>();
            func_return.bSuccess = true;

            List<int> newIndex = new List<int>();
            List<bool> alreadyUsedExisting = new List<bool>();
            List<stLinDelta> deltaData = new List<stLinDelta>();
            List<bool> alreadyUsedNew = new List<bool>();

            for (int i = 0; i < 11; i++)
            {
                newIndex.Add(-1);
                alreadyUsedExisting.Add(false);
            }
            for (int i = 0; i < GetLinearityPts(); i++)
            {
                alreadyUsedNew.Add(false);
            }

            // Builds every (existing, new) pair with its absolute distance: 11 × the point count
            // entries, which are 121 for 11 points.
            for (int i = 0; i < 11; i++)
            {
                for (int j = 0; j < GetLinearityPts(); j++)
                {
                    stLinDelta d = new stLinDelta();
                    d.existIndex = i;
                    d.newIndex = j;
                    d.diff = Math.Abs(existSeg[i] - newSeg[j]);
                    deltaData.Add(d);
                }
            }
            // After sorting, scanning the list from the front always meets the closest remaining
            // pair first.
            deltaData = SortDeltas(deltaData);

            int count = 0;
            // finalSeg starts as a copy of the existing breakpoints. Slots that no new point
            // claims keep their old position.
            for (int i = 0; i < 11; i++)
            {
                finalSeg.Add(existSeg[i]);
            }
            // New points are handled in index order. Each takes the first pair in sorted order
            // whose existing slot and new point are both unused, so an earlier point can take a
            // slot that a later point was closer to. Once the count of matches reaches the number
            // of points, both loops stop, and with more than 11 points some points are never
            // matched.
            for (int i = 0; i < GetLinearityPts(); i++)
            {
                for (int j = 0; j < deltaData.Count; j++)
                {
                    stLinDelta s = deltaData[j];

                    if (s.newIndex == i)
                    {
                        if (!alreadyUsedExisting[deltaData[j].existIndex])
                        {
                            if (!alreadyUsedNew[deltaData[j].newIndex])
                            {
                                alreadyUsedExisting[deltaData[j].existIndex] = true;
                                alreadyUsedNew[deltaData[j].newIndex] = true;
                                finalSeg[deltaData[j].existIndex] = newSeg[deltaData[j].newIndex];
                                newIndex[deltaData[j].existIndex] = deltaData[j].newIndex;
                                count++;
                                if (count >= GetLinearityPts())
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                if (count >= GetLinearityPts())
                {
                    break;
                }
            }

            // Finds the new point index assigned to the highest matched breakpoint. The next loop
            // counts down from it. It stays −1 if no breakpoint was matched.
            int seqStart = -1;
            for (int i = 10; i >= 0; i--)
            {
                if (newIndex[i] >= 0)
                {
                    seqStart = newIndex[i];
                    break;
                }
            }
            // Walking down from slot 10, a matched slot lowers the counter and an unmatched slot
            // takes the current counter, clamped at 0. For example, with 3 points matched at slots
            // 0, 5 and 10 as indices 0, 1 and 2, the result is [0,0,0,0,0,1,1,1,1,1,2].
            for (int i = 10; i >= 0; i--)
            {
                if (newIndex[i] >= 0)
                {
                    seqStart--;
                }
                else
                {
                    if (seqStart < 0)
                    {
                        seqStart = 0;
                    }
                    newIndex[i] = seqStart;
                }
            }

            // The first 10 entries select corrections for the 10 segments. The 11th is kept so the
            // count check and the sort can see all 11 slots.
            func_return.newCorrectionIndex.Clear();
            for (int i = 0; i < 10; i++)
            {
                func_return.newCorrectionIndex.Add(newIndex[i]);
            }
            if (newIndex[10] >= 0)
            {
                func_return.newCorrectionIndex.Add(newIndex[10]);
            }
            else
            {
                func_return.bSuccess = false;
            }
            if (func_return.newCorrectionIndex.Count != 11)
            {
                func_return.bSuccess = false;
            }

            if (func_return.bSuccess)
            {
                // Sorting only happens on success. It reorders finalSeg together with the indices,
                // so each breakpoint stays paired with its correction index.
                func_return.newCorrectionIndex = SortSegments(func_return.newCorrectionIndex);
            }

            return func_return;
        }

        /// <summary>
        /// This is a bubble sort by ascending distance. It works on the passed list itself, since
        /// ret_data is the same reference, and returns that list. The strict comparison never swaps
        /// equal distances, so ties keep their build order, with lower existing indices first.
        /// </summary>
        private List<stLinDelta> SortDeltas(List<stLinDelta> data)
        {
            List<stLinDelta> ret_data = data;
            for (int i = 0; i < ret_data.Count; i++)
            {
                for (int j = 0; j < ret_data.Count - i - 1; j++)
                {
                    if (ret_data[j].diff > ret_data[j + 1].diff)
                    {
                        stLinDelta t = ret_data[j];
                        ret_data[j] = ret_data[(j + 1)];
                        ret_data[j + 1] = t;
                    }
                }
            }
            return ret_data;
        }

        /// <summary>
        /// Bubble-sorts the correction indices in ascending order and swaps the matching finalSeg
        /// entries at the same positions, keeping each breakpoint paired with its index. Both the
        /// argument and finalSeg are changed in place.
        /// </summary>
        private List<int> SortSegments(List<int> data)
        {
            List<int> ret_data = data;
            // This is a second reference to finalSeg, not a copy, so the swaps below act on
            // finalSeg directly and the assignment after the loop stores the same list again.
            List<double> sorted_final_seg = finalSeg;

            for (int i = 0; i < ret_data.Count; i++)
            {
                for (int j = 0; j < ret_data.Count - i - 1; j++)
                {
                    if (ret_data[j] > ret_data[j + 1])
                    {
                        int t1 = ret_data[j];
                        double t2 = sorted_final_seg[j];
                        ret_data[j] = ret_data[j + 1];
                        ret_data[j + 1] = t1;
                        sorted_final_seg[j] = sorted_final_seg[j + 1];
                        sorted_final_seg[j + 1] = t2;
                    }
                }
            }
            finalSeg = sorted_final_seg;
            return ret_data;
        }

        /// <summary>
        /// Checks that neighbouring final segments meet at their shared interior breakpoints 1 to
        /// 9. For each one it compares the output of the segment below with that of the segment
        /// above, as a percentage of the native full scale, and rejects the table if any gap
        /// exceeds MAX_SEGMENT_CHECK_ERROR. finalSeg, finalSlp and finalInt must already be filled.
        /// </summary>
        private bool PerformSegmentCheck()
        {
            bool b = true;
            List<double> prop = new List<double>();
            double newLin, oldLin;
            double propError;
            for (int i = 0; i < 9; i++)
            {
                // For example, with a native range of 0 to 10, outputs of 5.000 and 5.002 at a
                // breakpoint give |0.002|/10 × 100 = 0.02 percent. Native limits are used because
                // the coefficients are in native units. Equal minimum and maximum make the divisor
                // zero.
                newLin = finalSeg[i + 1] * finalSlp[i] + finalInt[i];
                oldLin = finalSeg[i + 1] * finalSlp[i + 1] + finalInt[i + 1];
                propError = (oldLin - newLin) / (GetPMax(true) - GetPMin(true)) * 100.0;

                prop.Add(Math.Abs(propError));
            }
            for (int i = 0; i < prop.Count; i++)
            {
                // Every gap is stored first and then compared. The first gap over the limit fails
                // the whole table.
                if (prop[i] > Constants.MAX_SEGMENT_CHECK_ERROR)
                {
                    b = false;
                    break;
                }
            }
            return b;
        }

        /// <summary>
        /// Probes the device with commands sent to the active range's address and classifies it. A
        /// reply containing "Unknown Command" leaves TT_SINGLE. Any other non-blank reply means
        /// TT_DUAL. A blank reply leads to a second probe, whose answer decides between TT_TDS and
        /// TT_SINGLE. eType is not changed here.
        /// </summary>
        public eTransducerType DetectTransducerBasicType(bool displayToLog = true)
        {
            int waitTime = 100;
            int waitTimeLong = 500;
            eTransducerType ret = eTransducerType.TT_SINGLE;

	        string retStr = "";
	        // The short wait is used for queries, while the switch commands below pass the longer
	        // wait and set the third argument to true.
	        retStr = communication.talk("#" + GetAddress() + "CHAN?", displayToLog, false, waitTime);
	        if (retStr.Contains("Unknown Command") == false) 
            {
		        if (retStr.Trim() != "") 
                {
			        ret = eTransducerType.TT_DUAL;
		        } 
                else 
                {
			        // Sends "SW 2" before querying "B?" so the answer is read in that state. "SW
			        // 1" is always sent afterwards, even when the answer is not "2", so that
			        // command runs on every blank-reply path.
			        communication.talk("#" + GetAddress() + "SW 2", displayToLog, true, waitTimeLong);
			        retStr = communication.talk("#" + GetAddress() + "B?", displayToLog, false, waitTime);
			        // Only the last space-separated token of the trimmed reply is compared with
			        // "2", so any leading text in the reply does not affect the result.
			        string[] parsedBus = retStr.Trim().Split(' ');
			        if (parsedBus[parsedBus.Length - 1].Trim() == "2") 
                    {
				        ret = eTransducerType.TT_TDS;
			        }
			        communication.talk("#" + GetAddress() + "SW 1", displayToLog, true, waitTimeLong);
		        }
	        }
        	
	        return ret;
        }

        /// <summary>
        /// Passes the command and all three options straight to the communication object and
        /// returns its reply unchanged. No address prefix is added here, so the caller must include
        /// one.
        /// </summary>
        public string Talk(string cmd, bool DisplayLog = false, bool waitForR = false, int timeout = -1)
        {
            return communication.talk(cmd, DisplayLog, waitForR, timeout);
        }
        
        /// <summary>
        /// Closes the communication channel created in the constructor. This class never opens it
        /// again, so later calls to Talk or DetectTransducerBasicType go to the closed channel.
        /// </summary>
        public void EndTalk()
        {
            communication.close();
        }
    }
}
