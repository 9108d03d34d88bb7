using System.Runtime.InteropServices;

namespace RowConfigurator.RowClasses
{
#pragma warning disable 1591
    /// <summary>
    /// Header of a frame on the RS485 bus: LinkHdr + payload (blSize bytes) + CrcData.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct LinkHdr
    {
        public byte byAddrTo;               // Receiver address (0 - the host)
        public byte byAddrFrom;             // Sender address
        public byte cmdId;                  // Command
        public ushort blSize;               // Payload length
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CrcData
    {
        public ushort crc;                  // CRC-16/MODBUS of header and payload, low byte first
    }

    /// <summary>
    /// Modbus request to the Senix range finder on the same bus.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SenixLinkHdr
    {
        public byte byAddrFrom;
        public byte byFunc;
        public byte regMsb;
        public byte regLsb;
        public byte szMsb;
        public byte szLsb;
        public byte crcMsb;
        public byte crcLsb;
    }

    /// <summary>
    /// Header of a firmware image block.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct FlashImage_t
    {
        public ushort totalSize;            // Image size
        public ushort totalCrc;             // CRC of the whole image
        public ushort blockSize;            // Size of this block
        public ushort blockIdx;             // Index of this block
    }

    public static class Crc
    {
        /// <summary>
        /// CRC-16/MODBUS (init 0xFFFF, reflected polynomial 0xA001) of the first len bytes.
        /// </summary>
        public static ushort CalculateCrc(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                {
                    if ((crc & 0x0001) != 0)
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    else
                        crc >>= 1;
                }
            }
            return crc;
        }
    }
#pragma warning restore 1591
}
