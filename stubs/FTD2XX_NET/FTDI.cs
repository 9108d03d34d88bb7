// A stand-in for FTDI's D2XX .NET wrapper (FTD2XX_NET), a USB device driver that
// can't be had here, written from the program's calls (Communication/FtdiLink.cs).
// No USB is involved: the device list comes from the environment variable
// FTD2XX_DEVICES, a ';'-separated list of "description=host:port" entries, and an
// opened device is a TCP connection to its host:port. Unset means no devices.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;

namespace FTD2XX_NET
{
    public class FTDI
    {
        private const string DevicesVariable = "FTD2XX_DEVICES";

        private const int ConnectTimeout = 2000;

        private readonly object sync = new object();
        private TcpClient client;
        private NetworkStream stream;
        private uint readTimeout = 1000;
        private uint writeTimeout = 1000;

        /// <summary>
        /// Unlike the real driver's FT_STATUS, this enum lacks several codes such as
        /// FT_INSUFFICIENT_RESOURCES, so FT_INVALID_PARAMETER and FT_OTHER_ERROR carry different
        /// numbers from the driver's.
        /// </summary>
        public enum FT_STATUS
        {
            FT_OK = 0,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR,
            FT_INVALID_PARAMETER,
            FT_OTHER_ERROR
        }

        public enum FT_DATA_BITS
        {
            FT_BITS_8 = 8
        }

        public enum FT_STOP_BITS
        {
            FT_STOP_BITS_1 = 0
        }

        public enum FT_PARITY
        {
            FT_PARITY_NONE = 0
        }

        [Flags]
        public enum FT_PURGE
        {
            FT_PURGE_RX = 0x01,
            FT_PURGE_TX = 0x02
        }

        /// <summary>
        /// The real node also carries flags, type, ID, location ID, serial number and handle; this
        /// stub fills in only Description.
        /// </summary>
        public class FT_DEVICE_INFO_NODE
        {
            public string Description;
        }

        public bool IsOpen
        {
            get
            {
                lock (sync)
                {
                    return client != null;
                }
            }
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = (uint)ReadDeviceTable().Count;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            if (devicelist == null)
            {
                return FT_STATUS.FT_INVALID_PARAMETER;
            }

            List<KeyValuePair<string, string>> table = ReadDeviceTable();
            for (int i = 0; i < table.Count && i < devicelist.Length; i++)
            {
                devicelist[i] = new FT_DEVICE_INFO_NODE();
                devicelist[i].Description = table[i].Key;
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenByDescription(string description)
        {
            string address = null;
            foreach (KeyValuePair<string, string> entry in ReadDeviceTable())
            {
                if (entry.Key == description)
                {
                    address = entry.Value;
                    break;
                }
            }
            if (address == null)
            {
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            }

            string host;
            int port;
            if (!SplitAddress(address, out host, out port))
            {
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            }

            lock (sync)
            {
                CloseSocket();

                TcpClient tcp = new TcpClient();
                try
                {
                    IAsyncResult ar = tcp.BeginConnect(host, port, null, null);
                    if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
                    {
                        tcp.Close();
                        return FT_STATUS.FT_DEVICE_NOT_OPENED;
                    }
                    tcp.EndConnect(ar);
                    tcp.NoDelay = true;
                    client = tcp;
                    stream = tcp.GetStream();
                    stream.WriteTimeout = (int)writeTimeout;
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(string.Format("FTDI stand-in: cannot open {0} ({1}): {2}", description, address, ex.Message));
                    tcp.Close();
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }
            }
            return FT_STATUS.FT_OK;
        }

        /// <summary>
        /// Unlike the driver, which programs the device's baud rate, this stub ignores the rate and
        /// only reports whether a connection is open.
        /// </summary>
        public FT_STATUS SetBaudRate(uint baudRate)
        {
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        /// <summary>
        /// Unlike the driver, which sets the device's word length, stop bits and parity, this stub
        /// ignores all three arguments and only checks that a connection is open.
        /// </summary>
        public FT_STATUS SetDataCharacteristics(FT_DATA_BITS dataBits, FT_STOP_BITS stopBits, FT_PARITY parity)
        {
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS SetTimeouts(uint readTimeoutMs, uint writeTimeoutMs)
        {
            lock (sync)
            {
                if (client == null)
                {
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }
                readTimeout = readTimeoutMs;
                writeTimeout = writeTimeoutMs;
                stream.WriteTimeout = writeTimeoutMs == 0 ? System.Threading.Timeout.Infinite : (int)Math.Min(writeTimeoutMs, int.MaxValue);
                return FT_STATUS.FT_OK;
            }
        }

        public FT_STATUS Purge(FT_PURGE purgemask)
        {
            lock (sync)
            {
                if (client == null)
                {
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }
                try
                {
                    if ((purgemask & FT_PURGE.FT_PURGE_RX) != 0)
                    {
                        byte[] scratch = new byte[256];
                        while (client.Available > 0)
                        {
                            stream.Read(scratch, 0, Math.Min(scratch.Length, client.Available));
                        }
                    }
                    // Bytes written go out at once: there is no transmit queue to purge.
                }
                catch (Exception)
                {
                    return FT_STATUS.FT_IO_ERROR;
                }
                return FT_STATUS.FT_OK;
            }
        }

        public FT_STATUS Write(byte[] dataBuffer, uint numBytesToWrite, ref uint numBytesWritten)
        {
            numBytesWritten = 0;
            if (dataBuffer == null || numBytesToWrite > dataBuffer.Length)
            {
                return FT_STATUS.FT_INVALID_PARAMETER;
            }

            lock (sync)
            {
                if (client == null)
                {
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }
                try
                {
                    stream.Write(dataBuffer, 0, (int)numBytesToWrite);
                    stream.Flush();
                    numBytesWritten = numBytesToWrite;
                }
                catch (Exception)
                {
                    return FT_STATUS.FT_IO_ERROR;
                }
                return FT_STATUS.FT_OK;
            }
        }

        // Like the driver: waits up to the read timeout for the full count; a timeout
        // is FT_OK with fewer bytes in numBytesRead.
        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            numBytesRead = 0;
            if (dataBuffer == null)
            {
                return FT_STATUS.FT_INVALID_PARAMETER;
            }
            int wanted = (int)Math.Min(numBytesToRead, (uint)dataBuffer.Length);

            lock (sync)
            {
                if (client == null)
                {
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }

                Stopwatch watch = Stopwatch.StartNew();
                int got = 0;
                try
                {
                    while (got < wanted)
                    {
                        long left = readTimeout == 0 ? -1 : readTimeout - watch.ElapsedMilliseconds;
                        if (readTimeout != 0 && left <= 0)
                        {
                            break;
                        }
                        int waitUs = left < 0 ? -1 : (int)Math.Min(left * 1000, int.MaxValue);
                        if (!client.Client.Poll(waitUs, SelectMode.SelectRead))
                        {
                            continue;
                        }
                        int n = client.Client.Receive(dataBuffer, got, wanted - got, SocketFlags.None);
                        if (n == 0)
                        {
                            // the other end closed the connection
                            numBytesRead = (uint)got;
                            return got > 0 ? FT_STATUS.FT_OK : FT_STATUS.FT_IO_ERROR;
                        }
                        got += n;
                    }
                }
                catch (Exception)
                {
                    numBytesRead = (uint)got;
                    return FT_STATUS.FT_IO_ERROR;
                }
                numBytesRead = (uint)got;
                return FT_STATUS.FT_OK;
            }
        }

        public FT_STATUS Close()
        {
            lock (sync)
            {
                if (client == null)
                {
                    return FT_STATUS.FT_DEVICE_NOT_OPENED;
                }
                CloseSocket();
                return FT_STATUS.FT_OK;
            }
        }

        private void CloseSocket()
        {
            if (stream != null)
            {
                stream.Close();
                stream = null;
            }
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        // The FTD2XX_DEVICES entries, in order: description -> "host:port".
        private static List<KeyValuePair<string, string>> ReadDeviceTable()
        {
            List<KeyValuePair<string, string>> table = new List<KeyValuePair<string, string>>();
            string value = Environment.GetEnvironmentVariable(DevicesVariable);
            if (string.IsNullOrEmpty(value))
            {
                return table;
            }

            foreach (string item in value.Split(';'))
            {
                int eq = item.LastIndexOf('=');
                if (eq <= 0)
                {
                    continue;
                }
                string description = item.Substring(0, eq).Trim();
                string address = item.Substring(eq + 1).Trim();
                if (description.Length > 0 && address.Length > 0)
                {
                    table.Add(new KeyValuePair<string, string>(description, address));
                }
            }
            return table;
        }

        private static bool SplitAddress(string address, out string host, out int port)
        {
            host = null;
            port = 0;
            int colon = address.LastIndexOf(':');
            if (colon <= 0 || !int.TryParse(address.Substring(colon + 1), out port) || port <= 0 || port > 65535)
            {
                return false;
            }
            host = address.Substring(0, colon).Trim('[', ']');
            return host.Length > 0;
        }
    }
}
