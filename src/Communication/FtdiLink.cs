/*
 * Drives one USB serial device through the FTD2XX_NET driver, picking it by its description string
 * and exposing BaseLink's Connect, Write, Read and Disconnect calls. The driver object, the last
 * status and the port semaphore are all static, so every instance shares one device and one lock.
 * Constructing an instance replaces the description, the baud rate and the semaphore for all of
 * them. Connect takes the semaphore and then opens and configures the port, and Disconnect closes
 * the port and gives the semaphore back, so callers pair the two. Write discards pending input
 * before sending, so a following Read sees only bytes that arrived after the command.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Collections.Generic;

using FTD2XX_NET;

namespace RowConfigurator.Communication
{
    class FtdiLink : BaseLink
    {
        // variables created for static
        protected static Semaphore PortLock;
        private static volatile FTD2XX_NET.FTDI ftdiDevice = new FTD2XX_NET.FTDI();
        /// <summary>
        /// Status of the most recent driver call, shared by all methods and instances; each method
        /// tests it right after its own call.
        /// </summary>
        private static FTD2XX_NET.FTDI.FT_STATUS ftStatus = FTD2XX_NET.FTDI.FT_STATUS.FT_OK;
        
        // usb data
        public static string deflink = "DRAVORIO_USB_ROW_FTDI_Controller_1";
        public static uint baudRate = 9600;

        /// <summary>
        /// Writes the static description and baud rate used by the next Connect, and creates a new
        /// semaphore with one free slot.
        /// </summary>
        public FtdiLink(string deviceName, uint bRate)
        {
            deflink = deviceName;
            baudRate = bRate;
            PortLock = new Semaphore(1, 1);
        }


        /// <summary>
        /// Needs no open connection. If the count call fails or finds no devices, the result is an
        /// empty array; if only the list call fails, the array keeps its length with null entries,
        /// for example two nulls for two devices.
        /// </summary>
        public static string[] GetDeviceNames()
        {
            uint ftdiDeviceCount = 0;

            ftStatus = ftdiDevice.GetNumberOfDevices(ref ftdiDeviceCount);
            string[] listStr = new string[0];

            if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK && ftdiDeviceCount != 0)
            {
                listStr = new string[ftdiDeviceCount];
                FTDI.FT_DEVICE_INFO_NODE[] ftdiDeviceList =
                    new FTDI.FT_DEVICE_INFO_NODE[ftdiDeviceCount];

                ftStatus = ftdiDevice.GetDeviceList(ftdiDeviceList);
                if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    for (uint i = 0; i < ftdiDeviceCount; i++)
                    {
                        listStr[i] = ftdiDeviceList[i].Description.ToString();
                    }
                }
                else
                {
                    Debug.WriteLine(string.Format("Error getting device list {0}", ftStatus));
                }
            }

            return (listStr);
        }
        
        

        public override bool Connect()
        {
            // Waits up to 1000 ms for the semaphore; if another holder still has the port, it
            // returns false without touching the driver.
            if(!PortLock.WaitOne(1000))
            {
                Debug.WriteLine("Connection failed. Try to connect with DeviceAddr=99.");
                return false;
            }

            ftStatus = ftdiDevice.OpenByDescription(deflink);
            if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                // No handle was opened here, so only the semaphore has to be given back.
                PortLock.Release();
                return (false);
            }

            ftStatus = ftdiDevice.SetBaudRate(baudRate);
            if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                // From here on a handle is open, so each failure goes through Disconnect, which
                // closes it and releases the semaphore, leaving the port free after a failed
                // Connect.
                Disconnect();
                return (false);
            }

            ftStatus = ftdiDevice.SetDataCharacteristics(FTD2XX_NET.FTDI.FT_DATA_BITS.FT_BITS_8, FTD2XX_NET.FTDI.FT_STOP_BITS.FT_STOP_BITS_1, FTD2XX_NET.FTDI.FT_PARITY.FT_PARITY_NONE);
            if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Disconnect();
                return (false);
            }

            // Drops bytes left over in both driver buffers before the first exchange.
            ftStatus = ftdiDevice.Purge(FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_RX | FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_TX);
            if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Disconnect();
                return (false);
            }

            // With 1000 ms timeouts, a driver read or write returns once the time runs out,
            // possibly with fewer bytes than asked for.
            ftStatus = ftdiDevice.SetTimeouts(ReadTimeout, WriteTimeout);
            if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Disconnect();
                return (false);
            }

            return (true);
        }


        /// <summary>
        /// Status checks are skipped for the purge. A native SEHException from Close is logged.
        /// Releasing a semaphore that is already free throws SemaphoreFullException, which is
        /// caught, so a second Disconnect returns without throwing.
        /// </summary>
        public override void Disconnect()
        {
            ftStatus = ftdiDevice.Purge(FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_RX | FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_TX);
            
            try
            {
                ftStatus = ftdiDevice.Close();
                if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("Error disconnect {0}", ftStatus));
                }
            }
            catch (System.Runtime.InteropServices.SEHException SEHE)
            {
                System.Diagnostics.Debug.WriteLine(string.Format("Error FTDI close {0}", SEHE.ToString()));
            }

            try
            {
                PortLock.Release();
            }
            catch (SemaphoreFullException Ex)
            {
                Debug.WriteLine(string.Format("Semaphor release error {0}", Ex.Message));
            }
        }


        /// <summary>
        /// Closes the handle only if it is open and leaves the semaphore count unchanged.
        /// </summary>
        public override void Release()
        {
            if (ftdiDevice.IsOpen)
            {
                try
                {
                    ftStatus = ftdiDevice.Close();
                    if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        System.Diagnostics.Debug.WriteLine(string.Format("Error close {0}", ftStatus));
                    }
                }
                catch (System.Runtime.InteropServices.SEHException SEHE)
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("Error FTDI close {0}", SEHE.ToString()));
                }
            }
        }



        /// <summary>
        /// Discards unread input only while the device is open; errors are logged, not thrown.
        /// </summary>
        public override void PurgeRxBuffer()
        {
            if (ftdiDevice.IsOpen)
            {
                try
                {
                    ftStatus = ftdiDevice.Purge(FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_RX);
                    if (ftStatus != FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
                    {
                        System.Diagnostics.Debug.WriteLine(string.Format("Error FTDI PurgeRxBuffer {0}", ftStatus));
                    }
                }
                catch (System.Runtime.InteropServices.SEHException SEHE)
                {
                    System.Diagnostics.Debug.WriteLine(string.Format("Error FTDI PurgeRxBuffer {0}", SEHE.ToString()));
                }
            }
        }



        /// <summary>
        /// Returns the number of bytes the driver actually delivered, which can be fewer than cnt
        /// when the read timeout expires.
        /// </summary>
        public override int Read(byte[] buf, int offset, int cnt, int rcvExtraTout=0)
        {
            uint bytesRead = 0;

            // if some time for receive needed
            if (rcvExtraTout > 0)
            {
                // The timeout grows by the extra amount, for example 500 gives 1500 ms. It is not
                // set back here, so it remains in force until the next SetTimeouts call.
                ftdiDevice.SetTimeouts(ReadTimeout + (uint)rcvExtraTout, WriteTimeout);
            }

            // For a nonzero offset the bytes go to a temporary buffer and are copied whole. With
            // buf.Length 10 and offset 4, cnt 6 fits, but cnt 7 returns 0 even though the driver
            // already consumed the bytes.
            if (offset != 0)
            {
                byte[] buf1 = new byte[cnt];
                ftStatus = ftdiDevice.Read(buf1, (uint)cnt, ref bytesRead);
                if (cnt <= (buf.Length - offset))
                {
                    buf1.CopyTo(buf, offset);
                }
                else
                {
                    bytesRead = 0;
                }
            }
            else
            {
                ftStatus = ftdiDevice.Read(buf, (uint)cnt, ref bytesRead);
            }


            if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Debug.WriteLine(string.Format("Read {0} bytes", bytesRead));
            }
            else
            {
                Debug.WriteLine(string.Format("Error Read data: {0}", ftStatus));
            }

            return ((int)bytesRead);
        }
        
        
        
        public override int Write(byte[] buf, int cnt, int sndExtraTout=0)
        {
            uint bytesWriten = 0;

            // purge rx buffer for get new information
            PurgeRxBuffer();

            if (sndExtraTout > 0)
            {
                ftdiDevice.SetTimeouts(ReadTimeout, WriteTimeout + (uint)sndExtraTout);
            }

            // The write is attempted only if the transmit purge succeeds; otherwise bytesWriten
            // stays 0 and that is returned.
            ftStatus = ftdiDevice.Purge(FTD2XX_NET.FTDI.FT_PURGE.FT_PURGE_TX);
            if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                ftStatus = ftdiDevice.Write(buf, (uint)cnt, ref bytesWriten);
            }
            // Pauses 100 ms after every write attempt, including failed ones.
            System.Threading.Thread.Sleep(100);

            if (ftStatus == FTD2XX_NET.FTDI.FT_STATUS.FT_OK)
            {
                Debug.WriteLine(string.Format("Write {0} bytes", cnt ));
            }
            else
            {
                Debug.WriteLine(string.Format("Error Write data: {0}", ftStatus));
            }

            return ((int)bytesWriten);
        }
    }
}
