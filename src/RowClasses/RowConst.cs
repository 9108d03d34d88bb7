/*
 * Holds the numeric constants for this namespace: buffer and string sizes, lengths of reserved
 * fields, and single-bit masks that give meaning to the flag, status and error words of the
 * parameter and status structures. The masks are plain ints built by OR, and RowDataLog casts the
 * MPF, CPF and APF masks to ushort before testing them against a structure's usFlags.
 */
namespace RowConfigurator.RowClasses
{
    /// <summary>
    /// Has only constants and one static field, so it is used by name and is never instantiated for
    /// data.
    /// </summary>
    internal struct RowConst
    {
        public const int BUF_SZ = 10;

        public const int BLOCK_CNT = 4;

        // Size of name string. With '\0'
        public const int CP__DEV_NAME_LEN = 24;

        // Size of device number string. With '\0'
        public const int CP__DEV_NUM_LEN = 16;

        // Reserved field in CommParams
        public const int CP__RESERVE_LEN = 8;

        // Reserved in GeoParams
        public const int GP__RESERVE_LEN = 12;

        // Reserved in MeasParams
        public const int MP__RESERVE_LEN = 12;

        /// <summary>
        /// Reserve length for the AnlParams structure, as the CP, GP and MP constants above are for
        /// theirs.
        /// </summary>
        public const int AP__RESERVE_LEN = 13;
        /// <summary>
        /// At the maximum of 16 pages of 256, the auxiliary area totals 4096.
        /// </summary>
        public const int AUX_PAGE_SIZE = 256;
        public const int AUX_PAGE_MAX_COUNT = 16;
        public const int AUX_PAGE_COUNT = 5;
        public const int AUX_BUFF_USED = 1024;

        public const float COEF_SIGNORMFACTOR = 1.0f;

        /// <summary>
        /// BITn equals 1 shifted left by n, and BIT15 is 0x8000, so every mask fits in 16 bits and
        /// keeps its bit through the (ushort) casts used when testing usFlags.
        /// </summary>
        public const int BIT0 = 0x0001;
        public const int BIT1 = 0x0002;
        public const int BIT2 = 0x0004;
        public const int BIT3 = 0x0008;
        public const int BIT4 = 0x0010;
        public const int BIT5 = 0x0020;
        public const int BIT6 = 0x0040;
        public const int BIT7 = 0x0080;
        public const int BIT8 = 0x0100;
        public const int BIT9 = 0x0200;
        public const int BIT10 = 0x0400;
        public const int BIT11 = 0x0800;
        public const int BIT12 = 0x1000;
        public const int BIT13 = 0x2000;
        public const int BIT14 = 0x4000;
        public const int BIT15 = 0x8000;

        public const int LC__ANL_ENABLED = BIT0; //luxLevel sensor daughter board detected

        //CPF CommParams_t Flags
        public const int CPF__DEFAULT_VALUES = BIT0;
        /// <summary>
        /// ProcessCommParams in RowDataLog turns this bit into TerminalDevice: 1 when set, 0 when
        /// clear.
        /// </summary>
        public const int CPF__TERMINAL_DEVICE = BIT1;

        //MPF__ MeasParams_t Flags
        public const int MPF__REF_CALIB_OFF = BIT0;
        /// <summary>
        /// ProcessMeasureParams turns each MPF bit defined here into its own 0 or 1 field; for
        /// example, flags 0x0802 (BIT11 | BIT1) give LedDisable and DistCalibOff 1 and the rest 0.
        /// </summary>
        public const int MPF__DISTANCE_CALIB_OFF = BIT1;
        public const int MPF__BATCH__REMOVE_SPIKE = BIT9; //Shift AB spike level
        public const int MPF__SIGNAL__REMOVE_SPIKE = BIT10; // Shift outlier spike level
        public const int MPF__LED_DISABLE = BIT11;
        public const int MPF__BKG_NOT_SUB = BIT12;
        public const int MPF__ADC_SPEED_LOW = BIT13;
        public const int MPF__ADC_TEST = BIT14;

        //AnlParams Flags     //AFC Alarm Flag Control bits
        public const int APF__ALARM_DISABLE = BIT0;
        /// <summary>
        /// ProcessAnlParams reads BIT0 to BIT6, BIT12 and BIT14 as nine separate 0 or 1 settings.
        /// </summary>
        public const int APF__ALARM_RELAY_AS_OPEN = BIT1;
        public const int APF__USE_ANALOG_OUTPUT = BIT2;

        public const int APF__ANALOG_OUT_AS_DIGIT = BIT3; //Use analog out as digital output
        public const int APF__ANALOG_OUT_REVERCE = BIT4;
        public const int APF__ANALOG_OUT_INTERN_POWER = BIT5;
        public const int APF__USE_0mA_FOR_LOW_LIMIT = BIT6;

        public const int APF__SEND_SIGNAL_BKG = BIT12; // Send signal background without calibration
        public const int APF__ALARM_EMUL = BIT14; //Indicate emulation of alarm occurrence

        //StatusRow_t bit flag defines
        public const int STBF__ALARM = BIT0;
        public const int STBF__IN_BORDER = BIT1;
        public const int STBF__IS_REFLECTION = BIT2;
        public const int STBF__WAITING_ALARM_CONFIRMATION = BIT3;
        public const int STBF__WAITING_NO_ALARM_CONFIRMATION = BIT4;
        public const int STBF__FLUO_SIG_MORE_MAX_TH = BIT5;

        /// <summary>
        /// BIT0 through BIT5 together, so the mask equals 0x3F.
        /// </summary>
        public const int STBF__MASK =
            STBF__ALARM | STBF__IN_BORDER | STBF__IS_REFLECTION |
            STBF__WAITING_ALARM_CONFIRMATION | STBF__WAITING_NO_ALARM_CONFIRMATION | STBF__FLUO_SIG_MORE_MAX_TH;

        //StatusAri_t bit flag defines
        public const int STAF__IS_ERROR = BIT0;
        public const int STAF__ERRORS_CHANGED = BIT1;
        /// <summary>
        /// Equals 0x03; the bits from BIT4 up lie outside it.
        /// </summary>
        public const int STAF__ERRORS_MASK = STAF__IS_ERROR | STAF__ERRORS_CHANGED;
        public const int STAF__WDTOVF = BIT4;
        public const int STAF__SWRST = BIT5;
        public const int STAF__IMAGE_READY = BIT6;
        public const int STAF__PRESENT = BIT7;

        public const int ERRBF__SIG_OVERFLOW = BIT0;
        public const int ERRBF__SIG_UNDERFLOW = BIT1;
        public const int ERRBF__BKG_OVERFLOW = BIT2;
        public const int ERRBF__BKG_UNDERFLOW = BIT3;
        public const int ERRBF__SIG_TOO_LOW = BIT4;
        /// <summary>
        /// ERR_MASK is 0x0F, the four overflow and underflow bits; ADC_MASK adds SIG_TOO_LOW to
        /// make 0x1F.
        /// </summary>
        public const int ERRBF__ERR_MASK =
            ERRBF__SIG_OVERFLOW | ERRBF__SIG_UNDERFLOW | ERRBF__BKG_OVERFLOW | ERRBF__BKG_UNDERFLOW;
        public const int ERRBF__ADC_MASK = ERRBF__ERR_MASK | ERRBF__SIG_TOO_LOW;

        //ErrorsReg_t
        public const int ERRAF__CRC_ERROR = BIT0;
        public const int ERRAF__VER_ERROR = BIT1;
        public const int ERRAF__TWI_ERROR = BIT2;
        public const int ERRAF__PARAMS_HEADER_ERROR = BIT3;
        public const int ERRAF__NO_PRESSURE_SENSOR = BIT6;

        //---------------------------------------------------------------------
        public const decimal RF_DISTANCE_IN_CM__MIN = 30.5M;

        /// <summary>
        /// Static readonly rather than const, so 4096 is read at run time and cannot be used in
        /// const expressions, attribute arguments or case labels.
        /// </summary>
        public static readonly int KEY_SIZE = 0x1000; // 4K

    }
}
