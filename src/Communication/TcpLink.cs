/*
 * Carries the same link contract over a TCP socket, with the peer given as "host:port". Connect
 * builds a new TcpClient under a one-slot static semaphore and copies the base read and write
 * timeouts onto its socket; Disconnect closes both and releases the semaphore. The client, socket,
 * port number and semaphore are static, so every instance shares them. Read polls the socket and
 * fails once no data arrives within the receive timeout, while Write sends in one call.
 * PurgeRxBuffer does nothing here.
 */
using System;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;
using System.Text.RegularExpressions;

namespace RowConfigurator.Communication
{
    internal class TcpLink : BaseLink
    {
        #region Sockets

        private static TcpClient port;
        private static Socket sock;
        private static Semaphore PortLock;
        private static int portnum;

        #endregion
        #region Wrappers

        /// <summary>
        /// Splits on ':' and uses the first two parts; a name without a colon or with a non-numeric
        /// port throws here.
        /// </summary>
        public TcpLink(String hostname)
        {
            var splh = hostname.Split(':');
            host = splh[0];
            portnum = Int32.Parse(splh[1]);
            PortLock = new Semaphore(1, 1);
        }

        public override bool Connect()
        {
            // The semaphore is taken outside the try, so a timeout returns false without creating
            // or closing any client.
            if (!PortLock.WaitOne(1000))
            {
                Debug.WriteLine("Connection failed");
                return false;
            }
            try
            {
                port = new TcpClient();
                port.Connect(host, portnum);
                sock = port.Client;
                sock.ReceiveTimeout = ReadTimeout;
                sock.SendTimeout = WriteTimeout;
            }
            catch
            {
                // A failed connect closes the client and frees the semaphore for the next attempt.
                port.Close();
                PortLock.Release();
                return false;
            }
            return true;
        }

        public override void Disconnect()
        {
            sock.Close();
            port.Close();
            // If the semaphore is already free, Release throws SemaphoreFullException, which is
            // only logged.
            try
            {
                PortLock.Release();
            }
            catch (SemaphoreFullException e)
            {
                Debug.WriteLine(string.Format("Semaphor release error {0}", e.Message));
            }
            Thread.Sleep(100);
        }

        public override void PurgeRxBuffer()
        {
            // do nothing
        }
        #endregion

        #region Обработчики read/write порта

        public override void Release()
        {
            sock.Close();
            sock.Dispose();
            port.Close();
        }

        public override int Read(byte[] buf, int offset, int cnt, int rcvExtraTout = 0)
        {
            var bytes_read = 0;

            try
            {
                if (rcvExtraTout > 0)
                {
                    sock.ReceiveTimeout = ReadTimeout + rcvExtraTout;
                }
                while (cnt > 0)
                {
                    var temp_read = 0;
                    // Poll takes microseconds, so the millisecond timeout is multiplied by 1000;
                    // 500 ms, for example, waits 500000 µs. Each receive is capped at cnt, so with
                    // 4 bytes pending and cnt 10 it takes 4 and loops for the other 6.
                    if (sock.Poll(sock.ReceiveTimeout * 1000, SelectMode.SelectRead) && sock.Connected && sock.Available > 0)
                    {
                        var sav = sock.Available;
                        if (sock.Available > cnt) sav = cnt;
                        temp_read = sock.Receive(buf, offset, sav, SocketFlags.None);
                    }
                    else
                    {
                        // A lack of data in time leaves the loop through the catch below, which
                        // returns the bytes read so far rather than 0.
                        throw new SocketException(10060);
                    }
                    bytes_read += temp_read;
                    offset += temp_read;
                    cnt -= temp_read;
                }
                Debug.WriteLine($"Read {bytes_read} bytes");
            }
            catch (Exception e)
            {
                Debug.WriteLine($"Exception {e.Message}");
            }
            return bytes_read;
        }

        public override int Write(byte[] buf, int cnt, int sndExtraTout = 0)
        {
            var bytes_written = 0;
            try
            {
                if (sndExtraTout > 0)
                {
                    sock.SendTimeout = WriteTimeout + sndExtraTout;
                }
                SocketError sockerror;
                // cnt is replaced by the count Send reports, so the result is what the socket
                // accepted; any socket error gives 0.
                cnt = sock.Send(buf, 0, cnt, SocketFlags.None, out sockerror);
                if (sockerror != SocketError.Success)
                {
                    throw new SocketException((int)sockerror);
                }
                Debug.WriteLine($"Write {cnt} bytes");
                bytes_written = cnt;
            }
            catch (Exception e)
            {
                Debug.WriteLine($"Exception {e.Message}");
            }
            return bytes_written;
        }
        public static string deflink = @"Sample-192.168.1.150:23";
        /// <summary>
        /// Requires four dot-separated groups of one to three digits, a colon, then one to five
        /// port digits; it checks digit counts only, not value ranges.
        /// </summary>
        public static readonly Regex AddrPattern = new Regex(@"^\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}:\d{1,5}$");
        #endregion

    }


}
