using System.Runtime.InteropServices;


namespace RowConfigurator.RowClasses
{
#pragma warning disable 1591
    /// <summary>
    /// Pack = 1 keeps the layout at 3 bytes: one address byte directly followed by the 16-bit
    /// value.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AD5422_s
    {
        /* Register 0x00 */
        public byte byRegAddr;             // Operational mode register address
        public ushort usValue;              // Operational mode register value
    }
#pragma warning restore 1591
}
