/*
 * Packed layouts of the device's status data. State_t is the short state; Measure skips its size
 * before reading RowData samples. ContrType holds the firmware version. MeasureAnlVars_t holds the
 * analysis variables, and RingMeasBuff_t holds the ring of recent samples. FullState_t puts state,
 * analysis variables and ring one after another. SignalFeatures is a plain struct without a
 * StructLayout attribute.
 */
using System.Runtime.InteropServices;

namespace RowConfigurator.RowClasses
{
#pragma warning disable 1591
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct State_t
    {
        /// <summary>
        /// State_t is 18 bytes: four flag bytes, five shorts and one float.
        /// </summary>
        public byte statusA;                // STAF__ flags
        public byte statusB;                // STBF__ flags
        public byte errorsA;                // ERRAF__ flags
        public byte errorsB;                // ERRBF__ flags
        public short sTemperature;          // 0.1 deg
        public short sPressure;             // 0.1 kPa
        public short sSeaLevelInMm;
        public short sSupplyVoltage;
        public short sAuxTemperature;
        public float fSignalBkg;
    }

    /// <summary>
    /// One sample: fluorescence signal and background.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RowData
    {
        /// <summary>
        /// 8 bytes per sample, the chunk size Measure reads after the state.
        /// </summary>
        public float Sig;
        public float Bkg;
    }

    /// <summary>
    /// Firmware version i.p.p.o
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ContrType
    {
        public byte byInterface;
        public byte byProgram;
        public byte byPcb;
        public byte byOption;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct MeasureAnlVars_t
    {
        /// <summary>
        /// 20 floats and 3 ushorts make this 86 bytes.
        /// </summary>
        public float fSigAvg;
        public float fBkgAvg;
        public float fSigMin;
        public float fSigMax;
        public float fBkgMin;
        public float fBkgMax;
        public float fSigStd;
        public float fBkgStd;
        public float fSignalBkg;
        public float fBkgRef;
        public float fBkgChange;
        public float fThrHi;
        public float fThrLo;
        public float fDistCoef;
        public float fRefCoef;
        public float fAnalogOut;
        public float fSeaLevel;
        public float fTemperature;
        public float fPressure;
        public float fSupplyVoltage;
        public ushort usAlarmTimer;
        public ushort usNoAlarmTimer;
        public ushort usMeasCount;
    }

    /// <summary>
    /// The ring of the last BUF_SZ x BLOCK_CNT samples the device keeps.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RingMeasBuff_t
    {
        public byte byBlockIdx;
        public byte byCount;
        /// <summary>
        /// ByValArray with SizeConst stores the samples inline as a fixed count of RowData. Against
        /// the documented 426 bytes, 18 + 86 + 2 + 8 × N gives N = 40 samples.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = RowConst.BUF_SZ * RowConst.BLOCK_CNT)]
        public RowData[] data;
    }

    /// <summary>
    /// Full state of the controller, 426 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FullState_t
    {
        public State_t st;
        public MeasureAnlVars_t mav;
        public RingMeasBuff_t rmb;
    }

    public struct SignalFeatures
    {
        /// <summary>
        /// Without Pack=1 the default packing puts 4 bytes of padding after the three ints, before
        /// dAverage.
        /// </summary>
        public int nFlags;
        public int nCount;
        public int nSpikes;
        public double dAverage;
        public double dStd;
        public double dCv;
    }
#pragma warning restore 1591
}
