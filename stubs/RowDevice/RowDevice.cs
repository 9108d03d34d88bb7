// A plain stand-in for the ROW sensor (an optical detector of oil pollution on water
// on an RS485 bus), which can't be had here. Written from the program's requests
// (RowClasses/Row_Interface.cs) and the way it reads the replies (Communication/Linker.cs),
// using the program's own frame structures. It listens on a TCP port of 127.0.0.1,
// serves one connection after another and answers the frames addressed to it;
// the samples it reports are computed from time and from the parameters it holds.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;

using RowConfigurator.Helpers;
using RowConfigurator.RowClasses;

namespace RowDevice
{
    public class RowDevice
    {
        // Device error codes (a one-byte reply payload)
        public const byte ErrWrongSize = 0x1A;
        public const byte ErrWrongCrc = 0x1B;
        public const byte ErrUnknownCommand = 0x1F;

        // Commands (LinkHdr.cmdId)
        private const byte CMD_TEST_LINK = 1;
        private const byte CMD_GET_STATE = 2;
        private const byte CMD_GET_TYPE = 5;
        private const byte CMD_GET_PARAMS = 6;
        private const byte CMD_RESTART = 7;
        private const byte CMD_WRITE_IMAGE = 8;
        private const byte CMD_ERASE_IMAGE = 9;
        private const byte CMD_PROGR_IMAGE = 10;
        private const byte CMD_GET_FULL_STATE = 11;
        private const byte CMD_GET_ANL_VARS = 12;
        private const byte CMD_SET_PARAMS = 21;
        private const byte CMD_SAVE_PARAMS = 23;
        private const byte CMD_GET_DATA = 56;
        private const byte CMD_GET_STATE_DATA = 57;

        private const byte SENIX_ADDR = 0x65;
        private const byte SENIX_FUNC = 0x03;
        private const int SENIX_FRAME_SIZE = 8;

        private const int PARAMS_SIZE = 182;
        private const int IMAGE_BLOCK_SIZE = 128;
        private const byte MEMORY_BITS = (byte)(ParamStorageType.FLASH | ParamStorageType.EEPROM | ParamStorageType.FRAM);

        private const int RING_SIZE = RowConst.BUF_SZ * RowConst.BLOCK_CNT;

        private static readonly int HdrSize = Marshal.SizeOf(typeof(LinkHdr));
        private static readonly int ImgHdrSize = Marshal.SizeOf(typeof(FlashImage_t));

        private readonly int requestedPort;
        private readonly byte address;
        private readonly object sync = new object();
        private readonly Stopwatch clock = new Stopwatch();
        private readonly Random random = new Random(1);

        private TcpListener listener;
        private Thread thread;
        private TcpClient current;
        private volatile bool running;

        private Params_t working;
        private Params_t saved;
        private byte[] image;
        private byte[] imageBuffer;
        private bool imageReady = true;
        private bool wasReset;
        private int senixPolls;
        private short seaLevelInMm;

        // Samples: those not yet sent, and the ring of the last ones for the full state
        private readonly Queue<RowData> pending = new Queue<RowData>();
        private readonly List<RowData> ring = new List<RowData>();
        private double nextSampleMs;
        private ushort measCount;
        private float signalBkg;
        private bool inBorder;
        private double borderSinceMs;
        private double lastSampleMs;

        public RowDevice(int port, byte address = 1)
        {
            requestedPort = port;
            this.address = address;
            working = DefaultParams(address);
            saved = working;
        }

        /// <summary>
        /// The bound port (after Start).
        /// </summary>
        public int Port { get; private set; }

        public Params_t WorkingParams
        {
            get { lock (sync) { return working; } }
        }

        public Params_t SavedParams
        {
            get { lock (sync) { return saved; } }
        }

        /// <summary>
        /// The last image written with a good CRC; null until one is written or after ERASE_IMAGE.
        /// </summary>
        public byte[] Image
        {
            get { lock (sync) { return image == null ? null : (byte[])image.Clone(); } }
        }

        /// <summary>
        /// Number of range-finder polls seen.
        /// </summary>
        public int SenixPolls
        {
            get { lock (sync) { return senixPolls; } }
        }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, requestedPort);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            clock.Start();
            running = true;
            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Name = "RowDevice";
            thread.Start();
        }

        public void Stop()
        {
            running = false;
            if (listener != null)
                listener.Stop();
            TcpClient client = current;
            if (client != null)
                client.Close();
            if (thread != null)
                thread.Join(2000);
        }

        private void Serve()
        {
            while (running)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    if (!running)
                        return;
                    continue;
                }
                current = client;
                try
                {
                    NetworkStream stream = client.GetStream();
                    while (running && ServeFrame(stream))
                    {
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("RowDevice connection: " + e.Message);
                }
                finally
                {
                    current = null;
                    client.Close();
                }
            }
        }

        // Reads one frame and answers it; false when the client has closed the connection
        private bool ServeFrame(NetworkStream stream)
        {
            byte[] hdrBytes = new byte[HdrSize];
            if (!ReadExact(stream, hdrBytes, 0, HdrSize))
                return false;

            // The range finder's Modbus poll shares the bus: 65 03 02 08 00 01 + CRC, no reply
            if (hdrBytes[0] == SENIX_ADDR && hdrBytes[1] == SENIX_FUNC)
            {
                byte[] poll = new byte[SENIX_FRAME_SIZE];
                Array.Copy(hdrBytes, poll, HdrSize);
                if (!ReadExact(stream, poll, HdrSize, SENIX_FRAME_SIZE - HdrSize))
                    return false;
                ushort pollCrc = (ushort)(poll[6] | (poll[7] << 8));
                if (pollCrc == Crc.CalculateCrc(poll, 6))
                    SenixPoll();
                return true;
            }

            LinkHdr hdr = hdrBytes.ByteArrayToStructure<LinkHdr>();
            byte[] frame = new byte[HdrSize + hdr.blSize + 2];
            Array.Copy(hdrBytes, frame, HdrSize);
            if (!ReadExact(stream, frame, HdrSize, hdr.blSize + 2))
                return false;

            ushort crc = (ushort)(frame[HdrSize + hdr.blSize] | (frame[HdrSize + hdr.blSize + 1] << 8));
            if (crc != Crc.CalculateCrc(frame, HdrSize + hdr.blSize) || hdr.byAddrTo != address)
                return true;

            byte[] payload = new byte[hdr.blSize];
            Array.Copy(frame, HdrSize, payload, 0, hdr.blSize);
            byte[] reply;
            lock (sync)
            {
                reply = Handle(hdr.cmdId, payload);
            }
            byte[] answer = BuildReply(hdr.cmdId, reply);
            stream.Write(answer, 0, answer.Length);
            return true;
        }

        private static bool ReadExact(NetworkStream stream, byte[] buf, int offset, int count)
        {
            while (count > 0)
            {
                int n = stream.Read(buf, offset, count);
                if (n <= 0)
                    return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        private byte[] BuildReply(byte cmdId, byte[] payload)
        {
            LinkHdr hdr = new LinkHdr
            {
                byAddrTo = 0,
                byAddrFrom = address,
                cmdId = cmdId,
                blSize = (ushort)payload.Length
            };
            byte[] frame = hdr.StructureToByteArray().Concat(payload).ToArray();
            CrcData crc = new CrcData { crc = Crc.CalculateCrc(frame, frame.Length) };
            return frame.Concat(crc.StructureToByteArray()).ToArray();
        }

        // The reply payload for a request (called under the lock)
        private byte[] Handle(byte cmdId, byte[] payload)
        {
            Measure();
            switch (cmdId)
            {
                case CMD_TEST_LINK:
                    return Ack();
                case CMD_GET_STATE:
                    return State().StructureToByteArray();
                case CMD_GET_TYPE:
                    return new ContrType { byInterface = 6, byProgram = 33, byPcb = 1, byOption = 0 }.StructureToByteArray();
                case CMD_GET_PARAMS:
                    return GetParams(payload);
                case CMD_RESTART:
                    working = saved;
                    wasReset = true;
                    return Ack();
                case CMD_WRITE_IMAGE:
                    return WriteImage(payload);
                case CMD_ERASE_IMAGE:
                    image = null;
                    imageBuffer = null;
                    imageReady = false;
                    return Ack();
                case CMD_PROGR_IMAGE:
                    return Ack();
                case CMD_GET_FULL_STATE:
                    return FullState().StructureToByteArray();
                case CMD_GET_ANL_VARS:
                    return AnlVars().StructureToByteArray();
                case CMD_SET_PARAMS:
                    return SetParams(payload);
                case CMD_SAVE_PARAMS:
                    saved = working;
                    return Ack();
                case CMD_GET_DATA:
                    return TakeSamples();
                case CMD_GET_STATE_DATA:
                    return State().StructureToByteArray().Concat(TakeSamples()).ToArray();
                default:
                    return Error(ErrUnknownCommand);
            }
        }

        private static byte[] Ack()
        {
            return new byte[0];
        }

        private static byte[] Error(byte code)
        {
            return new byte[] { code };
        }

        #region Parameters and image

        private static unsafe Params_t DefaultParams(byte address)
        {
            Params_t p = new Params_t();
            p.dh.byId = 10;
            p.dh.byAux = 0;
            p.dh.usSizeOfStruct = PARAMS_SIZE;
            p.byFlags = 0;
            p.byVersion = 1;

            p.commparams.byUsedSize = 42;
            p.commparams.byVersion = 1;
            p.commparams.usFlags = 0;
            p.commparams.devaddr = address;
            p.commparams.byLinkSpeedIdx = 3;
            PutText(p.commparams.dev_num, RowConst.CP__DEV_NUM_LEN, "ROW0001");
            PutText(p.commparams.dev_name, RowConst.CP__DEV_NAME_LEN, "ROW stand-in");

            p.measparams.byUsedSize = 28;
            p.measparams.byVersion = 1;
            p.measparams.usFlags = 0;
            p.measparams.usAccumulation = 10;
            p.measparams.usPause = 20;
            p.measparams.usIntegrationTime = 100;
            p.measparams.fSignalOffset = 0;
            p.measparams.fSigNormFactor = 1;
            p.measparams.fBkgOffset = 0;
            p.measparams.fBkg2SigDivider = 1;
            p.measparams.sRowDistanceInMm = 2000;
            p.measparams.sRangeFinderDistanceInMm = 0;
            p.measparams.byAdcRange = 0;

            p.anlparams.byUsedSize = 25;
            p.anlparams.byVersion = 1;
            p.anlparams.usFlags = 0;
            p.anlparams.fMaxSigThr = 60000;
            p.anlparams.fMinSigThr = 30000;
            p.anlparams.fMaxBkgCnange = 1000;
            p.anlparams.fSignalBkgTau = 1;
            p.anlparams.fAnalogRangeHi = 60000;
            p.anlparams.fAnalogRangeLo = 30000;
            p.anlparams.usAnalogContrReg = 0x1006;
            p.anlparams.byAlarmDelayTime = 5;

            p.geoparams.byUsedSize = 20;
            p.geoparams.byVersion = 1;
            p.geoparams.usFlags = 0;
            p.geoparams.lat = 59.437;
            p.geoparams.lon = 24.7536;

            return WithCrc(p);
        }

        // Zero-terminated text into a fixed buffer
        private static unsafe void PutText(byte* target, int size, string text)
        {
            for (int i = 0; i < size; i++)
                target[i] = i < text.Length && i < size - 1 ? (byte)text[i] : (byte)0;
        }

        private static Params_t WithCrc(Params_t p)
        {
            byte[] bytes = p.StructureToByteArray();
            p.crc.crc = Crc.CalculateCrc(bytes, PARAMS_SIZE - 2);
            return p;
        }

        private byte[] GetParams(byte[] payload)
        {
            if (payload.Length > 1)
                return Error(ErrWrongSize);
            byte memory = payload.Length == 1 ? (byte)(payload[0] & MEMORY_BITS) : (byte)0;
            if (memory == 0)
                return WithCrc(working).StructureToByteArray();
            Params_t copy = saved;
            copy.byFlags = (byte)((copy.byFlags & ~MEMORY_BITS) | memory);
            return WithCrc(copy).StructureToByteArray();
        }

        private byte[] SetParams(byte[] payload)
        {
            if (payload.Length != PARAMS_SIZE)
                return Error(ErrWrongSize);
            Params_t p = payload.ByteArrayToStructure<Params_t>();
            if (p.dh.usSizeOfStruct != PARAMS_SIZE)
                return Error(ErrWrongSize);
            if (p.crc.crc != Crc.CalculateCrc(payload, PARAMS_SIZE - 2))
                return Error(ErrWrongCrc);
            working = p;
            if ((p.byFlags & MEMORY_BITS) != 0)
                saved = p;
            return Ack();
        }

        // FlashImage_t + blockSize bytes; blocks of 128 bytes, the last one shorter
        private byte[] WriteImage(byte[] payload)
        {
            if (payload.Length < ImgHdrSize)
                return Error(ErrWrongSize);
            FlashImage_t ih = payload.ByteArrayToStructure<FlashImage_t>();
            int offset = ih.blockIdx * IMAGE_BLOCK_SIZE;
            if (payload.Length != ImgHdrSize + ih.blockSize || ih.totalSize == 0 || offset + ih.blockSize > ih.totalSize)
                return Error(ErrWrongSize);

            if (imageBuffer == null || imageBuffer.Length != ih.totalSize || ih.blockIdx == 0)
                imageBuffer = new byte[ih.totalSize];
            Array.Copy(payload, ImgHdrSize, imageBuffer, offset, ih.blockSize);

            if (offset + ih.blockSize < ih.totalSize)
                return Ack();

            byte[] received = imageBuffer;
            imageBuffer = null;
            if (Crc.CalculateCrc(received, received.Length) != ih.totalCrc)
            {
                image = null;
                imageReady = false;
                return Error(ErrWrongCrc);
            }
            image = received;
            imageReady = true;
            return Ack();
        }

        #endregion

        #region Measurement

        private double NowMs
        {
            get { return clock.Elapsed.TotalMilliseconds; }
        }

        private double SamplePeriodMs
        {
            get
            {
                double period = (working.measparams.usAccumulation + working.measparams.usPause) * 2.5;
                return Math.Max(20.0, period);
            }
        }

        // Makes the samples due since the last request
        private void Measure()
        {
            double now = NowMs;
            double period = SamplePeriodMs;
            if (nextSampleMs < now - RING_SIZE * period)
                nextSampleMs = now - RING_SIZE * period;
            while (nextSampleMs <= now)
            {
                AddSample(Sample(nextSampleMs), nextSampleMs);
                nextSampleMs += period;
            }
        }

        private RowData Sample(double ms)
        {
            double t = ms / 1000.0;
            double raw = 20000 + 3000 * Math.Sin(2 * Math.PI * t / 60) + (random.NextDouble() - 0.5) * 200;
            double bkg = 5000 + 500 * Math.Sin(2 * Math.PI * t / 90) + (random.NextDouble() - 0.5) * 100;

            MeasParams_t mp = working.measparams;
            double sig = raw * mp.fSigNormFactor - mp.fSignalOffset;
            if ((mp.usFlags & (ushort)DEVMEAS_FLAGS.DONT_SUBBKG) == 0)
                sig -= mp.fBkg2SigDivider > 0 ? bkg / mp.fBkg2SigDivider : bkg;
            if ((mp.usFlags & (ushort)DEVMEAS_FLAGS.DIS_LED) != 0)
                sig = 0;

            return new RowData { Sig = (float)sig, Bkg = (float)(bkg - mp.fBkgOffset) };
        }

        private void AddSample(RowData sample, double ms)
        {
            pending.Enqueue(sample);
            while (pending.Count > RING_SIZE)
                pending.Dequeue();
            ring.Add(sample);
            if (ring.Count > RING_SIZE)
                ring.RemoveAt(0);
            measCount++;
            signalBkg = measCount == 1 ? sample.Sig : signalBkg + (sample.Sig - signalBkg) * 0.05f;

            AnlParams_t ap = working.anlparams;
            bool nowInBorder = sample.Sig >= ap.fMinSigThr && sample.Sig <= ap.fMaxSigThr;
            if (nowInBorder != inBorder || measCount == 1)
            {
                inBorder = nowInBorder;
                borderSinceMs = ms;
            }
            lastSampleMs = ms;
        }

        private byte[] TakeSamples()
        {
            List<byte> bytes = new List<byte>();
            while (pending.Count > 0)
                bytes.AddRange(pending.Dequeue().StructureToByteArray());
            return bytes.ToArray();
        }

        // Seconds the signal has been inside (or outside) the thresholds
        private double BorderSeconds
        {
            get { return (lastSampleMs - borderSinceMs) / 1000.0; }
        }

        private bool Alarm
        {
            get
            {
                AnlParams_t ap = working.anlparams;
                if ((ap.usFlags & (ushort)DEVANL_FLAGS.NO_ALARM) != 0)
                    return false;
                if ((ap.usFlags & (ushort)DEVANL_FLAGS.ALARM_EMULATION) != 0)
                    return true;
                return inBorder && BorderSeconds >= ap.byAlarmDelayTime;
            }
        }

        private void SenixPoll()
        {
            lock (sync)
            {
                senixPolls++;
                double t = NowMs / 1000.0;
                double wave = 40 + 25 * Math.Sin(2 * Math.PI * t / 30);
                short distance = working.measparams.sRangeFinderDistanceInMm;
                seaLevelInMm = distance == 0 ? (short)0 : (short)Math.Round(distance - wave);
            }
        }

        private State_t State()
        {
            double t = NowMs / 1000.0;
            State_t st = new State_t();
            st.statusA = (byte)RowConst.STAF__PRESENT;
            if (imageReady)
                st.statusA |= (byte)RowConst.STAF__IMAGE_READY;
            if (wasReset)
                st.statusA |= (byte)RowConst.STAF__SWRST;
            st.statusB = Alarm ? (byte)RowConst.STBF__ALARM : (byte)0;
            st.errorsA = 0;
            st.errorsB = 0;
            st.sTemperature = (short)Math.Round(215 + 15 * Math.Sin(2 * Math.PI * t / 600));
            st.sPressure = (short)Math.Round(1013 + 2 * Math.Sin(2 * Math.PI * t / 900));
            st.sSeaLevelInMm = seaLevelInMm;
            st.sSupplyVoltage = (short)Math.Round(256 + 3 * Math.Sin(2 * Math.PI * t / 300));      // about 12 V
            st.sAuxTemperature = (short)Math.Round(-66 + 4 * Math.Sin(2 * Math.PI * t / 600));     // about 30 deg
            st.fSignalBkg = signalBkg;
            return st;
        }

        private MeasureAnlVars_t AnlVars()
        {
            MeasureAnlVars_t mav = new MeasureAnlVars_t();
            AnlParams_t ap = working.anlparams;
            State_t st = State();
            if (ring.Count > 0)
            {
                mav.fSigAvg = ring.Average(s => s.Sig);
                mav.fBkgAvg = ring.Average(s => s.Bkg);
                mav.fSigMin = ring.Min(s => s.Sig);
                mav.fSigMax = ring.Max(s => s.Sig);
                mav.fBkgMin = ring.Min(s => s.Bkg);
                mav.fBkgMax = ring.Max(s => s.Bkg);
                mav.fSigStd = Std(ring.Select(s => s.Sig), mav.fSigAvg);
                mav.fBkgStd = Std(ring.Select(s => s.Bkg), mav.fBkgAvg);
                mav.fBkgRef = ring[0].Bkg;
                mav.fBkgChange = ring[ring.Count - 1].Bkg - ring[0].Bkg;
            }
            mav.fSignalBkg = signalBkg;
            mav.fThrHi = ap.fMaxSigThr;
            mav.fThrLo = ap.fMinSigThr;
            mav.fDistCoef = 1;
            mav.fRefCoef = 1;
            float range = ap.fAnalogRangeHi - ap.fAnalogRangeLo;
            float part = range > 0 ? (mav.fSigAvg - ap.fAnalogRangeLo) / range : 0;
            mav.fAnalogOut = 4 + 16 * Math.Max(0, Math.Min(1, part));
            mav.fSeaLevel = st.sSeaLevelInMm;
            mav.fTemperature = st.sTemperature * 0.1f;
            mav.fPressure = st.sPressure * 0.1f;
            mav.fSupplyVoltage = (float)(8.0 * (1.0 + st.sSupplyVoltage / 511.0));
            ushort seconds = (ushort)Math.Min(ushort.MaxValue, BorderSeconds);
            mav.usAlarmTimer = inBorder ? seconds : (ushort)0;
            mav.usNoAlarmTimer = inBorder ? (ushort)0 : seconds;
            mav.usMeasCount = measCount;
            return mav;
        }

        private static float Std(IEnumerable<float> values, float average)
        {
            List<float> list = values.ToList();
            double sum = list.Sum(v => (v - average) * (double)(v - average));
            return (float)Math.Sqrt(sum / list.Count);
        }

        private FullState_t FullState()
        {
            FullState_t fs = new FullState_t();
            fs.st = State();
            fs.mav = AnlVars();
            fs.rmb.data = new RowData[RING_SIZE];
            for (int i = 0; i < ring.Count; i++)
                fs.rmb.data[i] = ring[i];
            fs.rmb.byCount = (byte)ring.Count;
            fs.rmb.byBlockIdx = (byte)(measCount / RowConst.BUF_SZ % RowConst.BLOCK_CNT);
            return fs;
        }

        #endregion
    }
}
