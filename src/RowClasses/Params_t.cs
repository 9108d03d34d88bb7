/*
 * Packed layouts of the device parameter block. Pack=1 puts the fields back to back with no
 * padding, so adding, removing or resizing a field shifts every later offset, including where the
 * trailing CRC sits. Params_t nests a DataHdr, two flag and version bytes, the four parameter
 * groups and CrcData. Each group opens with a used-size byte and a version byte and ends with a
 * fixed reserve array whose length comes from RowConst.
 */
using System.Runtime.InteropServices;

namespace RowConfigurator.RowClasses
{
#pragma warning disable 1591
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct DataHdr
    {
        public byte byId;
        public byte byAux;
        /// <summary>
        /// DataHdr takes 4 bytes: two single bytes and a ushort.
        /// </summary>
        public ushort usSizeOfStruct;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct CommParams_t
    {
        public byte byUsedSize;
        public byte byVersion;
        public ushort usFlags;                                  // CPF__ flags
        public byte devaddr;                                    // Address of the sensor
        public byte byLinkSpeedIdx;
        public fixed byte dev_num[RowConst.CP__DEV_NUM_LEN];    // Serial number
        public fixed byte dev_name[RowConst.CP__DEV_NAME_LEN];  // Name in the network
        public fixed byte reserve[RowConst.CP__RESERVE_LEN];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct MeasParams_t
    {
        public byte byUsedSize;
        public byte byVersion;
        /// <summary>
        /// Because of this reserve byte, usFlags sits at offset 3 here but at offset 2 in the other
        /// groups.
        /// </summary>
        public byte byReserve;
        public ushort usFlags;                                  // MPF__ flags
        public ushort usAccumulation;
        public ushort usPause;
        public ushort usIntegrationTime;
        public float fSignalOffset;
        public float fSigNormFactor;
        public float fBkgOffset;
        public float fBkg2SigDivider;
        /// <summary>
        /// Millimetres in a short, so at most 32767 mm.
        /// </summary>
        public short sRowDistanceInMm;
        public short sRangeFinderDistanceInMm;
        public byte byAdcRange;
        public fixed byte reserve[RowConst.MP__RESERVE_LEN];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct AnlParams_t
    {
        public byte byUsedSize;
        public byte byVersion;
        public ushort usFlags;                                  // APF__ flags
        public float fMaxSigThr;
        public float fMinSigThr;
        public float fMaxBkgCnange;
        public float fSignalBkgTau;
        public float fAnalogRangeHi;
        public float fAnalogRangeLo;
        public ushort usAnalogContrReg;
        public byte byAlarmDelayTime;
        public fixed byte reserve[RowConst.AP__RESERVE_LEN];
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct GeoParams_t
    {
        public byte byUsedSize;
        public byte byVersion;
        public ushort usFlags;
        /// <summary>
        /// With Pack=1 these doubles start at offset 4 of the group and are not 8-byte aligned.
        /// </summary>
        public double lat;
        public double lon;
        public fixed byte reserve[RowConst.GP__RESERVE_LEN];
    }

    /// <summary>
    /// Device parameters, 182 bytes; crc covers the first 180.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct Params_t
    {
        public DataHdr dh;
        /// <summary>
        /// Holds ParamStorageType bits.
        /// </summary>
        public byte byFlags;                                    // ParamStorageType bits
        public byte byVersion;
        public CommParams_t commparams;
        public MeasParams_t measparams;
        public AnlParams_t anlparams;
        public GeoParams_t geoparams;
        public CrcData crc;
    }
#pragma warning restore 1591
}
