/*
 * Holds one BaseLink and runs request/reply exchanges with devices on it. Every try connects,
 * calls Exchange and disconnects again. Exchange writes the frame and reads a fixed-size LinkHdr.
 * It checks that the header is addressed to the host, comes from the device in frame[0] and
 * answers the command in frame[2]. It then reads the payload and two CRC bytes and checks the CRC
 * before handing back the payload. If all tries fail, the last error goes to LastError and
 * CommunicationError is raised. The list overload raises BeginTransfer once and CommandSend after
 * each frame.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using RowConfigurator.Helpers;
using RowConfigurator.RowClasses;

namespace RowConfigurator.Communication
{
    /// <summary>
    /// Sends request frames over the open link and checks the device's replies:
    /// LinkHdr {to 0, from the device, the request's cmdId, payload length} + payload + CRC-16/MODBUS.
    /// </summary>
    public class Linker
    {
        /// <summary>
        /// The open link, or null when none is open; every Communicate call fails while it is null.
        /// </summary>
        private BaseLink link;

        /// <summary>
        /// Set only by failures of the reply-expecting overloads and never cleared on success; the
        /// no-reply overload doesn't touch it.
        /// </summary>
        public string LastError { get; private set; }

        public event EventHandler BeginTransfer;
        public event EventHandler<CommandSendEventArgs> CommandSend;
        public event EventHandler CommunicationError;

        public Linker()
        {
            LastError = "";
        }

        public void OpenLink(BaseLink newLink)
        {
            // The previous link is released before it is replaced.
            ReleaseLink();
            link = newLink;
        }

        public void ReleaseLink()
        {
            if (link == null)
                return;
            // Release errors are only logged, and the link is dropped in every case.
            try
            {
                link.Release();
            }
            catch (Exception e)
            {
                Debug.WriteLine("Link release error {0}", e.Message);
            }
            link = null;
        }

        public Type GetLinkType()
        {
            return link == null ? null : link.GetType();
        }

        /// <summary>
        /// Sends the frame and hands back the reply's payload; up to tries attempts.
        /// </summary>
        public bool Communicate(byte[] frame, out byte[] reply, int tries, int extraTimeout = 0)
        {
            // On failure the caller gets an empty array, not null.
            reply = new byte[0];
            // Stays "No link" when there is no link or tries is 0 or less, because the loop then
            // never runs.
            string error = "No link";
            for (int i = 0; i < tries && link != null; i++)
            {
                // A failed connect uses up one try.
                if (!link.Connect())
                {
                    error = "Can't open link";
                    continue;
                }
                try
                {
                    error = Exchange(frame, out reply, extraTimeout);
                }
                finally
                {
                    // The link is disconnected even when Exchange throws; the exception still
                    // reaches the caller.
                    link.Disconnect();
                }
                if (error == null)
                    return true;
            }
            // Only the last try's error is kept.
            Fail(error);
            return false;
        }

        /// <summary>
        /// Sends a frame that gets no reply (the range finder poll).
        /// </summary>
        public bool Communicate(byte[] frame, int extraTimeout)
        {
            // No retry, no LastError and no event here. Success means every byte of the frame was
            // written.
            if (link == null || !link.Connect())
                return false;
            try
            {
                return link.Write(frame, frame.Length, extraTimeout) == frame.Length;
            }
            finally
            {
                link.Disconnect();
            }
        }

        /// <summary>
        /// Sends a series of frames (image blocks), reporting progress after each.
        /// </summary>
        public bool Communicate(List<byte[]> frames, int tries, int extraTimeout)
        {
            if (BeginTransfer != null)
                BeginTransfer(this, EventArgs.Empty);
            for (int i = 0; i < frames.Count; i++)
            {
                byte[] reply;
                // Stops at the first frame that still fails after its tries; frames already sent
                // stay sent, and their replies are ignored.
                if (!Communicate(frames[i], out reply, tries, extraTimeout))
                    return false;
                if (CommandSend != null)
                    CommandSend(this, new CommandSendEventArgs(i + 1, frames.Count));
            }
            return true;
        }

        // One try: null when the reply is good, else what went wrong
        private string Exchange(byte[] frame, out byte[] reply, int extraTimeout)
        {
            reply = new byte[0];
            // LinkHdr is packed, so this is 5 bytes: three single bytes plus a ushort.
            int hdrSize = Marshal.SizeOf(typeof(LinkHdr));
            if (link.Write(frame, frame.Length, extraTimeout) != frame.Length)
                return "Write failed";

            byte[] buf = new byte[hdrSize];
            // The address and command in this message come from the request frame, not from a
            // reply.
            if (link.Read(buf, 0, hdrSize, extraTimeout) != hdrSize)
                return string.Format("No reply from device {0} to command {1}", frame[0], frame[2]);
            LinkHdr hdr = buf.ByteArrayToStructure<LinkHdr>();
            // E.g. a request to device 7 for command 0x20 must be answered by a header {0, 7,
            // 0x20, size}; anything else is a wrong reply.
            if (hdr.byAddrTo != 0 || hdr.byAddrFrom != frame[0] || hdr.cmdId != frame[2])
                return string.Format("Wrong reply from device {0} to command {1}", hdr.byAddrFrom, hdr.cmdId);

            // The buffer grows so header and payload sit together for the CRC. With blSize 12 it
            // becomes 19 bytes, and 14 more are read starting at offset 5.
            Array.Resize(ref buf, hdrSize + hdr.blSize + 2);
            if (link.Read(buf, hdrSize, hdr.blSize + 2, extraTimeout) != hdr.blSize + 2)
                return string.Format("Incomplete reply from device {0} to command {1}", frame[0], frame[2]);
            // The CRC arrives low byte first.
            ushort crc = (ushort)(buf[hdrSize + hdr.blSize] | (buf[hdrSize + hdr.blSize + 1] << 8));
            if (crc != Crc.CalculateCrc(buf, hdrSize + hdr.blSize))
                return string.Format("Wrong CRC in reply from device {0} to command {1}", frame[0], frame[2]);

            // The caller receives only the payload, without header or CRC.
            reply = new byte[hdr.blSize];
            Array.Copy(buf, hdrSize, reply, 0, hdr.blSize);
            return null;
        }

        private void Fail(string error)
        {
            LastError = error;
            if (CommunicationError != null)
                CommunicationError(this, EventArgs.Empty);
        }
    }
}
