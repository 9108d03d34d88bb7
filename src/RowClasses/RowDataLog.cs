/*
 * Turns a device parameter set into an HTML list fragment that always holds the serial and, after
 * the first call, only the settings that changed since the previous call. RowDataLog keeps one
 * private MeasParams snapshot whose fields copy the last Params_t seen, so ReadMeasParams,
 * SetMeasParams and SaveMeasParams all compare against and then overwrite the same state. Snapshot
 * fields are paired with structure fields by reflection through a section prefix plus the
 * structure's field name, and the Printable attribute supplies each label and whether it is shown.
 * Flag words are also split into bits, and each bit is compared with its own stored 0 or 1.
 */
namespace RowConfigurator.RowClasses
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;
    using System.Linq;

    /// <summary>
    /// Prefix "MP" - field from "MeasParams",
    /// prefix "CP" - field from "CommParams",
    /// prefix "AP" - field from "AnlParams",
    /// prefix "GP" - field from "GeoParams",
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class Printable : Attribute
    {
        /// <summary>
        /// Label under which ProcessParams lists a changed field's new value.
        /// </summary>
        private string dataName;
        /// <summary>
        /// When false, ProcessParams still copies the field into the snapshot but never adds it to
        /// the output, as with the raw flag words whose bits are reported one by one elsewhere.
        /// </summary>
        private bool isPrintable;

        public string DataName
        {
            get { return dataName; }
            set { dataName = value; }
        }

        public bool IsPrintable
        {
            get { return isPrintable; }
        }

        /// <summary>
        /// ProcessParams takes the first Printable found on a matched field, so every snapshot
        /// field that a structure field can reach must carry one; otherwise First throws.
        /// </summary>
        public Printable(string name, bool isPrintable = true)
        {
            dataName = name;
            this.isPrintable = isPrintable;
        }
    }

    /// <summary>
    /// Its three public methods differ only in the header text put before the same change report.
    /// </summary>
    internal class RowDataLog
    {
        #region fields

        /// <summary>
        /// MeasParams
        /// </summary>
        private MeasParams defMeasParams = new MeasParams();

        #endregion

        /// <summary>
        /// Write-only; the serial is stored in the snapshot, and every later report lists it first
        /// whether or not it changed.
        /// </summary>
        public string DevSerial
        {
            set
            {
                defMeasParams.DevSerial = value;
            }
        }

        #region public methods

        /// <summary>
        /// Each report method calls MeasureAnlVars, which updates the shared snapshot. Calling two
        /// of them with the same data gives a full list only the first time; the second lists just
        /// the serial.
        /// </summary>
        public string ReadMeasParams(Params_t mParams)
        {
            string log = "<li><dt><b> New structure received:</b>" + this.defMeasParams.MeasureAnlVars(mParams);
            return log;
        }

        public string SetMeasParams(Params_t mParams)
        {
            string log = "<li><dt> New structure set:" + this.defMeasParams.MeasureAnlVars(mParams);
            return log;
        }

        public string SaveMeasParams(Params_t mParams)
        {
            string log = "<li><dt> New structure saved:" + this.defMeasParams.MeasureAnlVars(mParams);
            return log;
        }

        public RowDataLog()
        {
        }

        #endregion

        #region privates classes

        /// <summary>
        /// Keeps the last seen values. Prefixed fields follow the sections of Params_t, and the int
        /// flag fields start at -1, so the first report lists every bit, because 0 or 1 never
        /// equals -1. Other numeric fields start at 0 or -1, so on the first call only values that
        /// differ from those starting values are listed.
        /// </summary>
        private class MeasParams
        {
            [Printable("Device Serial", true)]
            public string DevSerial = "";

            [Printable("MP Flags", false)]
            public ushort MPusFlags;

            [Printable("MP Version", true)]
            public byte MPbyVersion = 0;
            /// <summary>
            /// Private, so GetField without binding flags cannot find it, and ProcessParams never
            /// reads or writes it even if a structure field maps to this name.
            /// </summary>
            [Printable("MP Reserve", false)]
            private byte MPbyReserve;

            [Printable("Pause", true)]
            public ushort MPusPause = 0;

            [Printable("Integration Time", true)]
            public ushort MPusIntegrationTime = 0;

            [Printable("Accumulation", true)]
            public ushort MPusAccumulation = 0;

            [Printable("ADC Range", true)]
            public byte MPbyAdcRange = 0;

            [Printable("Reference calibration coeff.", true)]
            public float MPfSigNormFactor = -1;

            [Printable("Background Offset", true)]
            public float MPfBkgOffset = -1;

            [Printable("Signal Offset", true)]
            public float MPfSignalOffset = -1;

            [Printable("DAC To Background Factor", true)]
            public float MPfDacToBkgFactor = -1;

            [Printable("RowDistanceInMm", true)]
            public short MPsRowDistanceInMm = -1;

            [Printable("RangeFinderDistanceInMm", true)]
            public short MPsRangeFinderDistanceInMm = -1;

            [Printable("Led Disable", true)]
            public int LedDisable = -1;

            [Printable("Not Substract Background", true)]
            public int NoSubBkg = -1;

            [Printable("Reference Calibration Off", true)]
            public int RefCalibOff = -1;

            [Printable("Distance Calibration Off", true)]
            public int DistCalibOff = -1;

            [Printable("Ext Rset for AO", true)]
            public int ADCSpeedLow = -1;

            [Printable("Signal smoothing", true)]
            public int ShiftABSpike = -1;

            [Printable("Removing Signal Spikes", true)]
            public int ShiftSignalSpike = -1;

            [Printable("ADC test", true)]
            public int ADCTest = -1;

            /// <summary>
            /// Hidden raw flag word: ProcessParams can copy it, but ProcessCommParams reports its
            /// bit instead.
            /// </summary>
            [Printable("CP Flags", false)]
            public ushort CPusFlags;

            [Printable("CP Version", true)]
            public byte CPbyVersion = 0;

            [Printable("Device Address", true)]
            public byte CPdevaddr;

            [Printable("Terminal Device", true)]
            public int TerminalDevice = -1;
            [Printable("Link Speed Index", true)]
            public byte CPbyLinkSpeedIdx;

            [Printable("AP Version", true)]
            public byte APbyVersion;

            [Printable("AP Flags", false)]
            public ushort APusFlags;

            [Printable("Alarm Disable", true)]
            public int AlarmDisable = -1;

            [Printable("Alarm Emulate", true)]
            public int AlarmEmule = -1;

            [Printable("Alarm As Open Relay", true)]
            public int AlarmRelayAsOpen = -1;

            [Printable("Use Analog", true)]
            public int UseAnalog = -1;

            [Printable("Analog As Digit", true)]
            public int AnalogAsDigit = -1;

            [Printable("Analog Output Reverse", true)]
            public int AnalogOutReverse = -1;

            [Printable("Analog Output Internal Power", true)]
            public int AnalogOutInternPower = -1;

            [Printable("Use 0mA for low limit", true)]
            public int Use0mAForLowLimit = -1;

            [Printable("Send Signal Background", true)]
            public int SendSignalBkg = -1;

            [Printable("Max Signal Threshold", true)]
            public float APfMaxSigThr;

            [Printable("Min Signal Threshold", true)]
            public float APfMinSigThr;

            [Printable("Max Change in Backround", true)]
            public float APfMaxBkgCnange;

            [Printable("Signal/Background TAU", true)]
            public float APfSignalBkgTau;

            [Printable("Analog Range Hi", true)]
            public float APfAnalogRangeHi;

            [Printable("Analog Range Lo", true)]
            public float APfAnalogRangeLo;

            [Printable("Analog Control Register", true)]
            public ushort APusAnalogContrReg;

            [Printable("Alarm Delay Time", true)]
            public byte APbyAlarmDelayTime;

            [Printable("GP Version", true)]
            public byte GPbyVersion;

            [Printable("GP Flags", false)]
            public ushort GPusFlags;

            [Printable("Latitude", true)]
            public double GPlat;

            [Printable("Longitude", true)]
            public double GPlon;

            /// <summary>
            /// Builds the report in three passes: the serial first, then a reflection comparison of
            /// the four sections, then a bit-by-bit comparison of the MP, CP and AP flag words (GP
            /// flags get no bit pass). Keys must stay distinct within one call because
            /// Dictionary.Add throws on a repeated key; a Printable label equal to a bit label
            /// would fail once both changed.
            /// </summary>
            public string MeasureAnlVars(Params_t newData)
            {

                Dictionary<string, object> updatedValues = new Dictionary<string, object>();
                updatedValues.Add("Device Serial", DevSerial);
                // Each section has its own prefix, so a field name found in several sections, like
                // usFlags, maps to APusFlags, CPusFlags and so on instead of colliding.
                ProcessParams(updatedValues, newData.anlparams, "AP");
                ProcessParams(updatedValues, newData.commparams, "CP");
                ProcessParams(updatedValues, newData.geoparams, "GP");
                ProcessParams(updatedValues, newData.measparams, "MP");

                // Runs after the reflection pass; the bit methods keep their own int fields,
                // separate from the raw flag words that the reflection pass copies.
                ProcessMeasureParams(updatedValues, newData.measparams);
                ProcessCommParams(updatedValues, newData.commparams);
                ProcessAnlParams(updatedValues, newData.anlparams);




                StringBuilder allVals = new StringBuilder("");
                foreach (KeyValuePair<string, object> val in updatedValues)
                {
                    // Each entry becomes an HTML list item with the label and the value's
                    // ToString, so floats and doubles follow the current culture's number format.
                    allVals.Append("<li><dt> " + val.Key + " = " + val.Value);
                }
                return allVals.ToString();
            }

            /// <summary>
            /// Reduces CPF__TERMINAL_DEVICE to 0 or 1, reports it only when it differs from the
            /// stored value, then stores it so the next call compares against this one.
            /// </summary>
            private void ProcessCommParams(Dictionary<string, object> values, CommParams_t newData)
            {
                if (TerminalDevice != ((newData.usFlags & (ushort)RowConst.CPF__TERMINAL_DEVICE) == 0 ? 0 : 1))
                {
                    values.Add("Terminal Device", (newData.usFlags & (ushort)RowConst.CPF__TERMINAL_DEVICE) == 0 ? 0 : 1);
                }
                this.TerminalDevice = (newData.usFlags & (ushort)RowConst.CPF__TERMINAL_DEVICE) == 0 ? 0 : 1;
            }

            /// <summary>
            /// Applies the same compare, report and store steps to nine AnlParams bits. For
            /// example, flags 0x0004 give UseAnalog 1 and the other eight 0; on a first call all
            /// nine appear, and on a repeat with 0x0004 none appear.
            /// </summary>
            private void ProcessAnlParams(Dictionary<string, object> values, AnlParams_t newData)
            {
                if (AlarmDisable != ((newData.usFlags & (ushort)RowConst.APF__ALARM_DISABLE) == 0 ? 0 : 1))
                {
                    values.Add("Alarm Disable", (newData.usFlags & (ushort)RowConst.APF__ALARM_DISABLE) == 0 ? 0 : 1);
                }
                this.AlarmDisable = (newData.usFlags & (ushort)RowConst.APF__ALARM_DISABLE) == 0 ? 0 : 1;

                if (AlarmEmule != ((newData.usFlags & (ushort)RowConst.APF__ALARM_EMUL) == 0 ? 0 : 1))
                {
                    values.Add("Alarm Emulate", (newData.usFlags & (ushort)RowConst.APF__ALARM_EMUL) == 0 ? 0 : 1);
                }
                this.AlarmEmule = (newData.usFlags & (ushort)RowConst.APF__ALARM_EMUL)==0?0:1;

                if (AlarmRelayAsOpen != ((newData.usFlags & (ushort)RowConst.APF__ALARM_RELAY_AS_OPEN) == 0 ? 0 : 1))
                {
                    values.Add("Alarm Relay As Open", (newData.usFlags & (ushort)RowConst.APF__ALARM_RELAY_AS_OPEN) == 0 ? 0 : 1);
                }
                this.AlarmRelayAsOpen = (newData.usFlags & (ushort)RowConst.APF__ALARM_RELAY_AS_OPEN) == 0 ? 0 : 1;

                if (UseAnalog != ((newData.usFlags & (ushort)RowConst.APF__USE_ANALOG_OUTPUT) == 0 ? 0 : 1))
                {
                    values.Add("Use Analog", (newData.usFlags & (ushort)RowConst.APF__USE_ANALOG_OUTPUT) == 0 ? 0 : 1);
                }
                this.UseAnalog = (newData.usFlags & (ushort)RowConst.APF__USE_ANALOG_OUTPUT) == 0 ? 0 : 1;

                if (AnalogAsDigit != ((newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_AS_DIGIT) == 0 ? 0 : 1))
                {
                    values.Add("Analog As Digit", (newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_AS_DIGIT) == 0 ? 0 : 1);
                }
                this.AnalogAsDigit = (newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_AS_DIGIT) == 0 ? 0 : 1;

                if (AnalogOutReverse != ((newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_REVERCE) == 0 ? 0 : 1))
                {
                    values.Add("Analog Out Reverse", (newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_REVERCE) == 0 ? 0 : 1);
                }
                this.AnalogOutReverse = (newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_REVERCE) == 0 ? 0 : 1;

                if (AnalogOutInternPower != ((newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_INTERN_POWER) == 0 ? 0 : 1))
                {
                    values.Add("Analog Out Internal Power", (newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_INTERN_POWER) == 0 ? 0 : 1);
                }

                // AnalogOutInternPower is stored after the Use0mA check rather than right after
                // its own; the two bits are independent, so the order does not change the result.
                if (Use0mAForLowLimit != ((newData.usFlags & (ushort)RowConst.APF__USE_0mA_FOR_LOW_LIMIT) == 0 ? 0 : 1))
                {
                    values.Add("Use 0mA for low limit", (newData.usFlags & (ushort)RowConst.APF__USE_0mA_FOR_LOW_LIMIT) == 0 ? 0 : 1);
                }
                this.Use0mAForLowLimit = (newData.usFlags & (ushort)RowConst.APF__USE_0mA_FOR_LOW_LIMIT) == 0 ? 0 : 1;
                this.AnalogOutInternPower = (newData.usFlags & (ushort)RowConst.APF__ANALOG_OUT_INTERN_POWER) == 0 ? 0 : 1;

                if (SendSignalBkg != ((newData.usFlags & (ushort)RowConst.APF__SEND_SIGNAL_BKG) == 0 ? 0 : 1))
                {
                    values.Add("Send Signal Background", (newData.usFlags & (ushort)RowConst.APF__SEND_SIGNAL_BKG) == 0 ? 0 : 1);
                }
                this.SendSignalBkg = (newData.usFlags & (ushort)RowConst.APF__SEND_SIGNAL_BKG) == 0 ? 0 : 1;
            }

            /// <summary>
            /// Applies the same compare, report and store steps to eight MeasParams bits, each kept
            /// as 0 or 1 in its own field and reported only when it differs from the last call.
            /// </summary>
            private void ProcessMeasureParams(Dictionary<string, object> values, MeasParams_t newData)
            {
                if (LedDisable != ((newData.usFlags & (ushort)RowConst.MPF__LED_DISABLE) == 0 ? 0 : 1))
                {
                    values.Add("Led Disable", (newData.usFlags & (ushort)RowConst.MPF__LED_DISABLE) == 0 ? 0 : 1);
                }
                this.LedDisable = (newData.usFlags & (ushort)RowConst.MPF__LED_DISABLE) == 0 ? 0 : 1;
                if (NoSubBkg != ((newData.usFlags & (ushort)RowConst.MPF__BKG_NOT_SUB) == 0 ? 0 : 1))
                {
                    values.Add("No Substract Background", (newData.usFlags & (ushort)RowConst.MPF__BKG_NOT_SUB) == 0 ? 0 : 1);
                }
                this.NoSubBkg = (newData.usFlags & (ushort)RowConst.MPF__BKG_NOT_SUB) == 0 ? 0 : 1;
                if (RefCalibOff != ((newData.usFlags & (ushort)RowConst.MPF__REF_CALIB_OFF) == 0 ? 0 : 1))
                {
                    values.Add("Ref Calibration Off", (newData.usFlags & (ushort)RowConst.MPF__REF_CALIB_OFF) == 0 ? 0 : 1);
                }
                this.RefCalibOff = (newData.usFlags & (ushort)RowConst.MPF__REF_CALIB_OFF) == 0 ? 0 : 1;
                if (DistCalibOff != ((newData.usFlags & (ushort)RowConst.MPF__DISTANCE_CALIB_OFF) == 0 ? 0 : 1))
                {
                    values.Add("Distance Calibration Off", (newData.usFlags & (ushort)RowConst.MPF__DISTANCE_CALIB_OFF) == 0 ? 0 : 1);
                }
                this.DistCalibOff = (newData.usFlags & (ushort)RowConst.MPF__DISTANCE_CALIB_OFF) == 0 ? 0 : 1;

                if (ADCSpeedLow != ((newData.usFlags & (ushort)RowConst.MPF__ADC_SPEED_LOW) == 0 ? 0 : 1))
                {
                    values.Add("Ext Rset for AO", (newData.usFlags & (ushort)RowConst.MPF__ADC_SPEED_LOW) == 0 ? 0 : 1);
                }
                this.ADCSpeedLow = (newData.usFlags & (ushort)RowConst.MPF__ADC_SPEED_LOW) == 0 ? 0 : 1;

                if (ShiftABSpike != ((newData.usFlags & (ushort)RowConst.MPF__BATCH__REMOVE_SPIKE) == 0 ? 0 : 1))
                {
                    values.Add("Signal smoothing", (newData.usFlags &(ushort)RowConst.MPF__BATCH__REMOVE_SPIKE) == 0 ? 0 : 1);
                }
                this.ShiftABSpike = (newData.usFlags &(ushort)RowConst.MPF__BATCH__REMOVE_SPIKE) == 0 ? 0 : 1;

                if (ShiftSignalSpike != ((newData.usFlags & (ushort)RowConst.MPF__SIGNAL__REMOVE_SPIKE) == 0 ? 0 : 1))
                {
                    values.Add("Removing Signal Spikes", (newData.usFlags & (ushort)RowConst.MPF__SIGNAL__REMOVE_SPIKE) == 0 ? 0 : 1);
                }
                this.ShiftSignalSpike = (newData.usFlags & (ushort)RowConst.MPF__SIGNAL__REMOVE_SPIKE) == 0 ? 0 : 1;

                if (ADCTest != ((newData.usFlags & (ushort)RowConst.MPF__ADC_TEST) == 0 ? 0 : 1))
                {
                    values.Add("ADC Test", (newData.usFlags & (ushort)RowConst.MPF__ADC_TEST) == 0 ? 0 : 1);
                }
                this.ADCTest = (newData.usFlags & (ushort)RowConst.MPF__ADC_TEST) == 0 ? 0 : 1;
            }

            /// <summary>
            /// Walks every public field of the boxed structure and looks up a public snapshot field
            /// named prefix plus that field's name; fields without such a match are ignored. A
            /// match whose new value differs by Equals, and whose Printable allows it, is listed
            /// under DataName. Every match is then copied into the snapshot, changed or not. Boxed
            /// values of different types never compare equal, so paired fields need the same type
            /// for change detection to work.
            /// </summary>
            private void ProcessParams(Dictionary<string, object> vals, object newData, string prefix)
            {
                Type st = newData.GetType();
                // GetFields with no arguments returns public fields only, so the structure's
                // private members are skipped.
                FieldInfo[] fields = st.GetFields();
                Array.ForEach(fields,
                    (field) =>
                    {
                        // The match is exact and case-sensitive; for example, a field usPause
                        // passed with prefix "MP" pairs with MPusPause.
                        if (this.GetType().GetField(prefix + field.Name) != null)
                        {
                            if(!(field.GetValue(newData).Equals(this.GetType().GetField(prefix + field.Name).GetValue(this))))
                            {
                                if ((((Printable)this.GetType().GetField(prefix + field.Name).GetCustomAttributes(typeof(Printable), false).First()).IsPrintable == true))
                                {
                                    vals.Add(((Printable)this.GetType().GetField(prefix + field.Name).GetCustomAttributes(typeof(Printable), false).First()).DataName, field.GetValue(newData));
                                }
                            }
                            // Runs for unprintable and unchanged fields too, so the snapshot
                            // always holds the newest structure values for the next comparison.
                            this.GetType().GetField(prefix + field.Name).SetValue(this, field.GetValue(newData));
                        }
            });
            }
        }

        #endregion        
    }
}
