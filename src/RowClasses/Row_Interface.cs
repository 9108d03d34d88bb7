/*
 * Builds request frames for the device protocol as byte arrays. Each Row_Interface frame is a
 * LinkHdr carrying the destination address, source address 0, a command number and the payload
 * length blSize, followed by the payload bytes and then a CrcData. Its crc is computed by
 * Crc.CalculateCrc over the header size plus blSize bytes. Most commands carry no payload;
 * parameters, memory type, page number and image blocks are the exceptions. Senix_Interface
 * returns a fixed poll frame with its check bytes already set.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using RowConfigurator.Helpers;

namespace RowConfigurator.RowClasses
{
    /// <summary>
    /// RS485 communication is implemented using the following interface commands.
    /// These are C# wrapper wrappers around native C functions with same name.
    /// </summary>
    public static class Row_Interface
    {
        /// <summary>
        /// Header-only request: blSize is 0, so the CRC covers just the header and the frame is the
        /// header bytes followed by the CRC bytes.
        /// </summary>
        public static byte[] CMD__GET_DATA(byte to)
        {
            var cli_hdr = new LinkHdr
                          {
                              byAddrTo = to,
                              byAddrFrom = 0,
                              cmdId = 56,
                              blSize = 0
                          };

            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            // With blSize 0, the length passed is just the header size, so the whole header and
            // nothing else is checked.
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Same header-only shape as CMD__GET_DATA, with a different command number.
        /// </summary>
        public static byte[] CMD__GET_STATE_DATA(byte to)
        {
            var cli_hdr = new LinkHdr
                          {
                              byAddrTo = to,
                              byAddrFrom = 0,
                              cmdId = 57,
                              blSize = 0
                          };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__RESTART(byte to)
        {
            var cli_hdr = new LinkHdr
                          {
                              byAddrTo = to,
                              byAddrFrom = 0,
                              cmdId = 7,
                              blSize = 0
                          };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__TEST_LINK(byte to)
        {
            var cli_hdr = new LinkHdr
                          {
                              byAddrTo = to,
                              byAddrFrom = 0,
                              cmdId = 1,
                              blSize = 0
                          };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__GET_TYPE(byte to)
        {
            var DataPack = new LinkHdr
                           {
                               byAddrTo = to,
                               byAddrFrom = 0,
                               cmdId = 5,
                               blSize = 0
                           };
            var crc = new CrcData();
            var link_array = DataPack.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(DataPack) + DataPack.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// The payload is prms in marshalled form and blSize is its size, so the CRC is taken over
        /// the header plus the full parameter block.
        /// </summary>
        public static byte[] CMD__SET_PARAMS(byte to, Params_t prms)
        {
            var cli_hdr = new LinkHdr
                          {
                              byAddrTo = to,
                              byAddrFrom = 0,
                              cmdId = 21,
                              blSize = (ushort) (Marshal.SizeOf(prms))
                          };

            var crc = new CrcData();
            var link_data = cli_hdr.StructureToByteArray();
            var struct_data = prms.StructureToByteArray();
            var link_array = link_data.Concat(struct_data).ToArray();
            // Computed over link_array, the header and parameter bytes together, before the CRC is
            // appended at the end.
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr)+ cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__SAVE_PARAMS(byte to)
        {
            var cli_hdr = new LinkHdr
                          {
                              byAddrTo = to,
                              byAddrFrom = 0,
                              cmdId = 23,
                              blSize = 0
                          };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Memory type 1 is sent as a bare header. Any other value goes as a one-byte payload:
        /// byMemType 0, for example, gives blSize 1, and the CRC covers the header plus that byte.
        /// </summary>
        public static byte[] CMD__GET_PARAMS(byte to, byte byMemType)
        {
            var crc = new CrcData();
            var cli_hdr = new LinkHdr
            {
                byAddrTo = to,
                byAddrFrom = 0,
                cmdId = 6
            };

            if (byMemType == 1)
            {
                cli_hdr.blSize = 0;
                var link_array = cli_hdr.StructureToByteArray();
                crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
                return link_array.Concat(crc.StructureToByteArray()).ToArray();
            }
            else
            {
                cli_hdr.blSize = 1;
                var link_data = cli_hdr.StructureToByteArray().Concat(byMemType.StructureToByteArray()).ToArray();
                crc.crc = Crc.CalculateCrc(link_data, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
                return link_data.Concat(crc.StructureToByteArray()).ToArray();
            }
        }

        /// <summary>
        /// Splits the image into frames of at most 128 data bytes. Each frame is prefixed by a
        /// FlashImage_t carrying the image's total size and total CRC, this block's size and its
        /// index counted from 0. One complete frame per block is returned, in order.
        /// </summary>
        public static List<byte[]> CMD__WRITE_IMAGE(byte to, List<byte> data)
        {
            var crc = new CrcData();
            var back_lst = new List<byte[]>();
            var cli_hdr = new LinkHdr
            {
                byAddrTo = to,
                byAddrFrom = 0,
                cmdId = 8
            };
            var imgHdr = new FlashImage_t();
            // totalSize is a ushort, so counts above 65535 keep only their low 16 bits, and the
            // block arithmetic below uses that value.
            imgHdr.totalSize = (ushort)data.Count;
            // totalCrc covers the whole image and is the same in every block's header.
            imgHdr.totalCrc = Crc.CalculateCrc(data.ToArray(), data.Count);
            imgHdr.blockSize = imgHdr.totalSize;
            imgHdr.blockIdx = 0;

            int img_blocks_num = 1;
            int last_block_size = 0;
            int block_size = 128;

            // Trace for 300 bytes: 300 / 128 gives 2 full blocks with 44 left, so last_block_size
            // is 44, img_blocks_num becomes 3 and blockSize 128. An image of 128 bytes or less
            // stays one block with blockSize equal to its length, and empty data gives one frame
            // with no data bytes. An exact multiple such as 256 gives two 128-byte blocks and no
            // short one.
            if (imgHdr.totalSize > block_size)
            {
                img_blocks_num = imgHdr.totalSize / block_size;
                if (imgHdr.totalSize % block_size != 0)
                {
                    last_block_size = imgHdr.totalSize - img_blocks_num * block_size;
                    img_blocks_num++;
                }
                imgHdr.blockSize = (ushort)block_size;
            }

            // Offset in data where the next block starts.
            int cnt = 0;
            for (var i = 1; i <= img_blocks_num; ++i)
            {
                // blSize covers the image header plus the block's data, so each CRC spans the link
                // header, the image header and the data.
                cli_hdr.blSize = (ushort)(Marshal.SizeOf(imgHdr) + imgHdr.blockSize);
                var link_data =
                    cli_hdr.StructureToByteArray().Concat(imgHdr.StructureToByteArray()).Concat(data.GetRange(cnt, imgHdr.blockSize)).ToArray();
                crc.crc = Crc.CalculateCrc(link_data, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
                back_lst.Add(link_data.Concat(crc.StructureToByteArray()).ToArray());
                cnt += imgHdr.blockSize;
                // The index and offset advance only after the frame is stored, so the first frame
                // carries index 0.
                imgHdr.blockIdx++;
                // The short size is set after frame img_blocks_num - 1 is built, so only the last
                // frame uses it. In the 300-byte trace, frames 1 and 2 send 128 bytes from offsets
                // 0 and 128, and frame 3 sends 44 from offset 256.
                if (i == img_blocks_num - 1 && last_block_size != 0)
                    imgHdr.blockSize = (ushort)last_block_size;
            }
            return back_lst;
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__ERASE_IMAGE(byte to)
        {
            var cli_hdr = new LinkHdr
            {
                byAddrTo = to,
                byAddrFrom = 0,
                cmdId = 9,
                blSize = 0
            };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__PROGR_IMAGE(byte to)
        {
            var cli_hdr = new LinkHdr
            {
                byAddrTo = to,
                byAddrFrom = 0,
                cmdId = 10,
                blSize = 0
            };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__GET_STATE(byte to)
        {
            var cli_hdr = new LinkHdr
            {
                byAddrTo = to,
                byAddrFrom = 0,
                cmdId = 2,
                blSize = 0
            };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__GET_FULL_STATE(byte to)
        {
            var cli_hdr = new LinkHdr
            {
                byAddrTo = to,
                byAddrFrom = 0,
                cmdId = 11,
                blSize = 0
            };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Header-only frame; the layout is as in CMD__GET_DATA.
        /// </summary>
        public static byte[] CMD__GET_ANL_VARS(byte to)
        {
            var cli_hdr = new LinkHdr
            {
                byAddrTo = to,
                byAddrFrom = 0,
                cmdId = 12,
                blSize = 0
            };
            var crc = new CrcData();
            var link_array = cli_hdr.StructureToByteArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }

        /// <summary>
        /// Sends the page as a one-byte payload. page is cast to byte, so only its low 8 bits go
        /// out; 258, for example, becomes 2.
        /// </summary>
        public static byte[] CMD__GET_AUX_STRUCT(byte to, int page)
        {
            var cli_hdr = new LinkHdr
            {
                byAddrTo = to,
                byAddrFrom = 0,
                cmdId = 0x3E,
                blSize = 1
            };
            var crc = new CrcData();
            var pagenum = new byte[1] { (byte)page };
            var link_array = cli_hdr.StructureToByteArray().Concat(pagenum).ToArray();
            crc.crc = Crc.CalculateCrc(link_array, Marshal.SizeOf(cli_hdr) + cli_hdr.blSize);
            return link_array.Concat(crc.StructureToByteArray()).ToArray();
        }
    }
}
namespace RowConfigurator.RowClasses
{
    /// <summary>
    /// Senix sensor interface commands.
    /// </summary>
    public static class Senix_Interface
    {
        /// <summary>
        /// Every field, including both crc bytes, is a constant, so the frame is identical on each
        /// call and no CRC is calculated here.
        /// </summary>
        public static byte[] CMD__SENIX_POLL()
        {
            var header = new SenixLinkHdr
                         {
                             byAddrFrom = 0x65,
                             byFunc = 0x03,
                             regMsb = 0x02,
                             regLsb = 0x08,
                             szMsb = 0x00,
                             szLsb = 0x01,
                             crcMsb = 0x0c,
                             crcLsb = 0x54
                         };
            // Returns only the serialized header; unlike Row_Interface frames, no payload or CRC
            // is appended.
            return header.StructureToByteArray();
        }
    }
}
