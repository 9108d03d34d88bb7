/*
 * Named flag values for the parameter block: the memory-type bits of Params_t.byFlags and, for
 * each parameter group, names for usFlags bits taken from RowConst. Each enum is byte or ushort,
 * the same width as the field it describes.
 */
namespace RowConfigurator.RowClasses
{
#pragma warning disable 1591
    /// <summary>
    /// Memory bits of Params_t.byFlags
    /// </summary>
    public enum ParamStorageType : byte
    {
        /// <summary>
        /// RAM_RT is 0, so a bitwise AND can't detect it; it means that no bit is set.
        /// </summary>
        RAM_RT = 0x00,
        RAM_DEFAULT = 0x01,
        /// <summary>
        /// The storage kinds use the high bits, while RAM_DEFAULT uses the lowest bit.
        /// </summary>
        FLASH = 0x10,
        EEPROM = 0x20,
        FRAM = 0x40,
        SIGNATURE = 0x80
    }

    /// <summary>
    /// Bits of CommParams_t.usFlags.
    /// </summary>
    public enum DEVCOMM_FLAGS : ushort
    {
        DEFAULT = RowConst.CPF__DEFAULT_VALUES,
        RESISTORS = RowConst.CPF__TERMINAL_DEVICE
    }

    /// <summary>
    /// Bits of MeasParams_t.usFlags.
    /// </summary>
    public enum DEVMEAS_FLAGS : ushort
    {
        CALB_REF = RowConst.MPF__REF_CALIB_OFF,
        CALB_DIST = RowConst.MPF__DISTANCE_CALIB_OFF,
        ACCUM_SPIKE = RowConst.MPF__BATCH__REMOVE_SPIKE,
        MEASURE_SPIKE = RowConst.MPF__SIGNAL__REMOVE_SPIKE,
        DIS_LED = RowConst.MPF__LED_DISABLE,
        DONT_SUBBKG = RowConst.MPF__BKG_NOT_SUB,
        ADC_LOWSPEED = RowConst.MPF__ADC_SPEED_LOW,
        ADC_TEST = RowConst.MPF__ADC_TEST
    }

    /// <summary>
    /// Bits of AnlParams_t.usFlags.
    /// </summary>
    public enum DEVANL_FLAGS : ushort
    {
        NO_ALARM = RowConst.APF__ALARM_DISABLE,
        ALARM_INVERTED = RowConst.APF__ALARM_RELAY_AS_OPEN,
        ANALOG_OUTPUT = RowConst.APF__USE_ANALOG_OUTPUT,
        RANGE_NOT_SIGNAL = RowConst.APF__ANALOG_OUT_AS_DIGIT,
        ANALOG_NOREVERSE = RowConst.APF__ANALOG_OUT_REVERCE,
        INTERNAL_VREF = RowConst.APF__ANALOG_OUT_INTERN_POWER,
        LOWLIM_0mA = RowConst.APF__USE_0mA_FOR_LOW_LIMIT,
        NEW_FORMAT = RowConst.APF__SEND_SIGNAL_BKG,
        ALARM_EMULATION = RowConst.APF__ALARM_EMUL
    }

    public enum DEVGEO_FLAGS : ushort
    {
        /// <summary>
        /// GeoParams_t.usFlags has only this one named bit.
        /// </summary>
        DEFAULT = RowConst.BIT0
    }
#pragma warning restore 1591
}
