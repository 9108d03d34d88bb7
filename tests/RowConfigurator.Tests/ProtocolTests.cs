/*
 * Checks the wire protocol from outside: frame CRCs, the marshalled sizes of the shared
 * structures, and the Linker's request and reply handling over TCP. Serve starts a loopback
 * listener whose background thread answers each connection once with a reply built by Reply, so a
 * test chooses the payload and whether its CRC is valid. The Linker tests open a TcpLink to that
 * listener's port and check the payload, the number of tries and the reported error.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using RowConfigurator.Communication;
using RowConfigurator.RowClasses;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RowConfigurator.Tests
{
    public class ProtocolTests
    {
        [Fact]
        public void RequestFrameCarriesModbusCrcOfHeaderAndPayload()
        {
            // CRC-16/MODBUS check value, and the range finder's Modbus frame beside it (CRC 0x540C)
            Assert.Equal(0x4B37, Crc.CalculateCrc(System.Text.Encoding.ASCII.GetBytes("123456789"), 9));
            // The poll frame is 6 bytes followed by their CRC, low byte first: 0x540C is sent as
            // 0x0C, 0x54.
            byte[] senix = Senix_Interface.CMD__SENIX_POLL();
            Assert.Equal(0x540C, Crc.CalculateCrc(senix, 6));
            Assert.Equal(new byte[] { 0x0C, 0x54 }, senix.Skip(6).ToArray());

            // Address 7 is the first byte and 0x10 the sixth; the CRC over those six bytes
            // follows, again low byte first.
            byte[] frame = Row_Interface.CMD__GET_PARAMS(7, 0x10);
            Assert.Equal(new byte[] { 7, 0, 6, 1, 0, 0x10 }, frame.Take(6).ToArray());
            ushort crc = Crc.CalculateCrc(frame, 6);
            Assert.Equal(new byte[] { (byte)crc, (byte)(crc >> 8) }, frame.Skip(6).ToArray());
        }

        [Fact]
        public void StructuresHaveTheSizesTheProtocolCountsOn()
        {
            // The crc field at offset 180 is the last 2 of Params_t's 182 bytes.
            Assert.Equal(182, Marshal.SizeOf(typeof(Params_t)));
            Assert.Equal(180, (int)Marshal.OffsetOf(typeof(Params_t), "crc"));
            Assert.Equal(426, Marshal.SizeOf(typeof(FullState_t)));
            Assert.Equal(18, Marshal.SizeOf(typeof(State_t)));
            Assert.Equal(8, Marshal.SizeOf(typeof(RowData)));
        }

        // A listener on 127.0.0.1 answering one request per connection with the reply the test builds
        private static TcpListener Serve(Func<byte[], byte[]> answer)
        {
            // Port 0 lets the system pick a free port, which the tests read back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    // The loop ends only by an exception, such as AcceptTcpClient failing once
                    // listener.Stop is called; the empty catch then lets the background thread
                    // finish.
                    while (true)
                    {
                        using (var client = listener.AcceptTcpClient())
                        {
                            var stream = client.GetStream();
                            var buf = new byte[64];
                            // A single Read of up to 64 bytes is taken as the whole request.
                            int n = stream.Read(buf, 0, buf.Length);
                            byte[] reply = answer(buf.Take(n).ToArray());
                            stream.Write(reply, 0, reply.Length);
                            // The connection stays open 50 ms after the reply is written, then
                            // closes.
                            Thread.Sleep(50);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static byte[] Reply(byte[] request, byte[] payload, bool goodCrc)
        {
            // The reply header copies request bytes 0 and 2 and carries the payload length; the
            // CRC covers header and payload.
            var frame = new byte[] { 0, request[0], request[2], (byte)payload.Length, 0 }.Concat(payload).ToArray();
            ushort crc = Crc.CalculateCrc(frame, frame.Length);
            // XOR 0x0101 flips the lowest bit of both CRC bytes, so the sent CRC never matches.
            if (!goodCrc)
                crc ^= 0x0101;
            // The CRC is appended low byte first, as in the request frames.
            return frame.Concat(new[] { (byte)crc, (byte)(crc >> 8) }).ToArray();
        }

        [Fact]
        public void LinkerHandsBackThePayloadOverTcp()
        {
            var listener = Serve(req => Reply(req, new byte[] { 6, 33, 1, 0 }, true));
            try
            {
                var linker = new Linker();
                linker.OpenLink(new TcpLink("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port));
                byte[] payload;
                // One try is enough when the first reply is good; payload holds only the reply's
                // data, without header and CRC.
                Assert.True(linker.Communicate(Row_Interface.CMD__GET_TYPE(1), out payload, 1));
                Assert.Equal(new byte[] { 6, 33, 1, 0 }, payload);
                Assert.Equal(typeof(TcpLink), linker.GetLinkType());
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void ReplyWithBadCrcIsAFailedTryEndingInCommunicationError()
        {
            int requests = 0;
            // Interlocked, because the listener's thread counts requests while the test thread
            // reads the count.
            var listener = Serve(req => { Interlocked.Increment(ref requests); return Reply(req, new byte[] { 1, 2 }, false); });
            try
            {
                var linker = new Linker();
                int errors = 0;
                linker.CommunicationError += (s, e) => errors++;
                linker.OpenLink(new TcpLink("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port));
                byte[] payload;
                Assert.False(linker.Communicate(Row_Interface.CMD__TEST_LINK(1), out payload, 2));
                // Both tries reached the listener, so a bad CRC leads to a retry, not an immediate
                // failure.
                Assert.Equal(2, requests);
                // CommunicationError fires once for the failed call, not once per try.
                Assert.Equal(1, errors);
                Assert.Contains("CRC", linker.LastError);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}
