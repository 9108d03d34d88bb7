namespace RowConfigurator.Helpers
{
    /// <summary>
    /// The maker's licence keys. The master public key is not part of this source:
    /// it stays empty, so no licence is read and the program stays at the basic level.
    /// </summary>
    internal static class CryptConst
    {
        /// <summary>
        /// As a const, this value is compiled into every place that reads it.
        /// </summary>
        public const string MaterKey = "";
    }
}
