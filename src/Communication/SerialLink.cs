/*
 * Wraps a serial port as a BaseLink: callers open it with Connect, exchange frames with Write and
 * then Read, and close it with Disconnect or Release. The port and its one-slot semaphore are
 * static, so all instances share them, and each constructor replaces both. Connect takes the
 * semaphore and Disconnect gives it back, so a second Connect waits up to a second and then fails
 * while the port is held. Read and Write log every exception and report a count of zero instead of
 * throwing.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using RowConfigurator.Helpers;
using Timer = System.Timers.Timer;

namespace RowConfigurator.Communication
{
    internal class SerialLink : BaseLink
    {
        public static String deflink = @"COM2";
        #region Serial port
        private static SerialPort port;
        protected static Semaphore PortLock = null;
        #endregion
        #region Wrappers

        /// <summary>
        /// Only configures the port; Connect opens it. The new semaphore starts free, even if an
        /// earlier instance still held the old one.
        /// </summary>
        public SerialLink(String hostname, uint baudRate)
        {
            host = hostname;

            port = new SerialPort(hostname, (int)baudRate, Parity.None, 8, StopBits.One);

            port.WriteTimeout = WriteTimeout;
            port.ReadTimeout = ReadTimeout;
            port.ReadBufferSize = 8192;
            port.WriteBufferSize = 8192;
            PortLock = new Semaphore(1, 1);
        }

        public static string[] GetPortNames()
        {
            return RowHelper.GetComPortsList();
        }

        public override bool Connect()
        {
            try
            {
                // Waits at most one second for the semaphore; on timeout the port is left
                // untouched and false is returned.
                if (!PortLock.WaitOne(1000))
                {
                    Debug.WriteLine("Connection failed");
                    return false;
                }
                // Stale bytes in both buffers are dropped right after opening, so the first reply
                // read is not mixed with older data.
                port.Open();
                port.DiscardInBuffer();
                port.DiscardOutBuffer();
            }
            catch
            {
                // If Open or a discard throws, the port is disposed and the semaphore is handed
                // back, so a later Connect is not blocked.
                port.Dispose();
                PortLock.Release();
                return false;
            }

            return true;
        }

        public override void Disconnect()
        {
            try
            {
                // Close and Dispose run before the semaphore release; if either throws, the
                // release is skipped and the error is only logged.
                port.Close ();                 
                port.Dispose();
                PortLock.Release();
            }
            catch (Exception e)
            {
                Debug.WriteLine(string.Format("COM Disconnect error: {0}", e.Message));
            }
        }

        /// <summary>
        /// Closes and disposes the port without touching the semaphore, unlike Disconnect.
        /// </summary>
        public override void Release()
        {
            if (port.IsOpen)
            {
                port.Close();
            }
            port.Dispose();
        }

        public override void PurgeRxBuffer()
        {
            port.DiscardInBuffer();
        }
        #endregion

        #region Обработчики read/write порта

        /// <summary>
        /// Loops until cnt bytes have arrived, because SerialPort.Read may return fewer than asked;
        /// for example, cnt 10 met by reads of 6 and 4 ends after two passes.
        /// </summary>
        public override int Read(byte[] buf, int offset, int cnt, int rcvExtraTout = 0)
        {
            var bytes_read = 0;

            try
            {
                // A positive rcvExtraTout raises the timeout for this read and every later one on
                // the port; zero leaves the current timeout as it is.
                if (rcvExtraTout > 0)
                {
                    port.ReadTimeout = ReadTimeout + rcvExtraTout;
                }
                while (cnt > 0)
                {
                    var temp_read = port.Read(buf, offset, cnt);
                    bytes_read += temp_read;
                    offset += temp_read;
                    cnt -= temp_read;
                }
                Debug.WriteLine($"Read {bytes_read} bytes");
            }
            catch (TimeoutException e)
            {
                Debug.WriteLine($"Read timeout {e.Message}");
                bytes_read = 0;
            }
            catch (IOException e)
            {
                Debug.WriteLine($"Read error {e.Message}");
                bytes_read = 0;
            }
            catch (ArgumentException e)
            {
                Debug.WriteLine($"Read error {e.Message}");
                bytes_read = 0;
            }
            catch (Exception e)
            {
                Debug.WriteLine($"Read error {e.Message}");
                bytes_read = 0;
            }
            return bytes_read;
        }

        /// <summary>
        /// Discards pending input before sending, so the reply read next starts clean. It always
        /// writes from buf[0], flushes, then waits 100 ms, and returns cnt on success or 0 on any
        /// exception.
        /// </summary>
        public override int Write(byte[] buf, int cnt, int sndExtraTout = 0)
        {
            int bytes_written;
            try
            {
                if (sndExtraTout>0)
                {
                    port.WriteTimeout = WriteTimeout + sndExtraTout;
                }
                PurgeRxBuffer();
                port.Write(buf, 0, cnt);
                port.BaseStream.Flush();
                Thread.Sleep(100);
                Debug.WriteLine($"Write {cnt} bytes");
                bytes_written = cnt;
            }
            catch (TimeoutException e)
            {
                Debug.WriteLine($"Write timeout {e.Message}");
                bytes_written = 0;
            }
            catch (IOException e)
            {
                Debug.WriteLine($"IO exception {e.Message}");
                bytes_written = 0;
            }
            catch (InvalidOperationException e)
            {
                Debug.WriteLine($"Operation exception {e.Message}");
                bytes_written = 0;
            }
            catch (ArgumentException e)
            {
                Debug.WriteLine($"Read error {e.Message}");
                bytes_written = 0;
            }
            catch (Exception e)
            {
                Debug.WriteLine($"Read error {e.Message}");
                bytes_written = 0;
            }
            return bytes_written;
        }
        #endregion

    }


}
