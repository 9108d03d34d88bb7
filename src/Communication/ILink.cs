// ReSharper disable once CheckNamespace
namespace RowConfigurator.Communication
{
    internal interface ILink
    {
        bool Connect();

        void Disconnect();
        /// <summary>
        /// Fills cnt bytes of buf from offset; a positive rcvExtraTout is added to the link's read
        /// timeout.
        /// </summary>
        int Read(byte[] buf, int offset, int cnt, int rcvExtraTout = 0);
        int Write(byte[] buf, int cnt, int sndExtraTout = 0);
        void Release();

        void PurgeRxBuffer();
    }
}
