/*
 * Exercises firmware handling end to end against a RowDevice listening locally. HexFile writes
 * temporary Intel HEX files, Advanced opens a connected window at a chosen user level, and the
 * tests drive the window's private handlers through Ui. The first test sends a HEX image to the
 * device and checks that a parameter set before the load is written back after the device
 * restarts. The second checks the HEX reader and the image framing on their own, and the third
 * reads the full controller state into a tree. Every test removes its files and closes its window
 * and device in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using RowConfigurator.Helpers;
using RowConfigurator.RowClasses;
using Xunit;
using Device = RowDevice.RowDevice;

namespace RowConfigurator.Tests
{
    public class FirmwareTests
    {
        // An Intel HEX file of the data, 16 bytes a record; badLine gets a wrong checksum
        private static string HexFile(byte[] data, int badLine = -1)
        {
            var hex = new StringBuilder();
            // One data record per 16 bytes; line counts records from 0, so badLine 5 spoils the
            // sixth record, the one at address 80.
            for (int addr = 0, line = 0; addr < data.Length; addr += 16, line++)
            {
                // Record header: byte count, address high byte, address low byte and record type
                // 0; the last record may be short, e.g. 300 bytes give 18 full records and one of
                // 12.
                var record = new[] { (byte)Math.Min(16, data.Length - addr), (byte)(addr >> 8), (byte)addr, (byte)0 }
                    .Concat(data.Skip(addr).Take(16)).ToList();
                // The checksum is the two's complement of the sum of all earlier record bytes, so
                // a whole record sums to 0 modulo 256; adding 1 on badLine breaks that sum.
                record.Add((byte)(-record.Sum(b => b) + (line == badLine ? 1 : 0)));
                hex.Append(":" + string.Concat(record.Select(b => b.ToString("X2"))) + "\r\n");
            }
            // End-of-file record that closes the image.
            hex.Append(":00000001FF\r\n");
            // The caller owns the returned temporary file and must delete it.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, hex.ToString());
            return path;
        }

        // The advanced levels the licence grants: set by the test itself
        private static MainWnd Advanced(Device device, string level)
        {
            var wnd = Ui.Connect(device);
            Ui.Run(() =>
            {
                // UserMode is private, so its enum type is taken from the field itself and the
                // level name is parsed into it.
                Ui.Set(wnd, "UserMode", Enum.Parse(wnd.GetType().GetField("UserMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).FieldType, level));
                // The item is checked before its click handler runs, the state a user's tick would
                // leave.
                Ui.Get<ToolStripMenuItem>(wnd, "advancedModeToolStripMenuItem").Checked = true;
                Ui.Call(wnd, "advancedModeToolStripMenuItem_Click", null, EventArgs.Empty);
            });
            return wnd;
        }

        [Fact]
        public void LoadingAHexFileDeliversItsImageAndKeepsTheParameters()
        {
            var device = new Device(0);
            device.Start();
            var wnd = Advanced(device, "DISTR");
            // i * 7 % 254 repeats only every 254 bytes, so a shifted or dropped byte changes the
            // comparison; 300 bytes need 19 records.
            byte[] data = Enumerable.Range(0, 300).Select(i => (byte)(i * 7 % 254)).ToArray();
            // bad differs from good only in the checksum of its sixth record.
            string good = HexFile(data), bad = HexFile(data, 5);
            try
            {
                Ui.Run(() =>
                {
                    Ui.Call(wnd, "firmwareManagementToolStripMenuItem_Click", null, EventArgs.Empty);
                    Assert.True(Ui.Get<Panel>(wnd, "pnlFirmware").Visible);
                    // 55000 goes to the working parameters before the load, giving a value the
                    // restart must not lose.
                    Ui.Get<NumericUpDown>(wnd, "thrHiCtrl").Value = 55000;
                    Ui.Call(wnd, "button_Set_Click", null, EventArgs.Empty);
                });

                // A line with a wrong checksum is reported, and nothing is sent
                Ui.FileToOpen = bad;
                // Ui.Click blocks until the handler returns; Ui's dialog timer fills the open-file
                // dialog with FileToOpen and records and answers the CRC message box meanwhile.
                Ui.Click(wnd, "btnLoad_Click");
                Assert.Contains("Wrong CRC in HEX file string", Ui.Messages);
                Assert.Null(device.Image);

                Ui.FileToOpen = good;
                Ui.Click(wnd, "btnLoad_Click");
                // The image arrives asynchronously, so the test polls for it.
                Assert.True(Ui.WaitFor(() => device.Image != null));
                Assert.Equal(data, device.Image);
                // The restart falls back to the saved parameters; the program writes back those it had
                Assert.True(Ui.WaitFor(() => device.WorkingParams.anlparams.fMaxSigThr == 60000f, 5));
                // Polling for 60000 before 55000 checks the order: the saved value after the
                // restart, then the write-back.
                Assert.True(Ui.WaitFor(() => device.WorkingParams.anlparams.fMaxSigThr == 55000f, 15));
                // The status label belongs to the window, so it is read on the UI thread.
                Assert.Equal("Command sent completed", Ui.Run(() => Ui.Get<ToolStripStatusLabel>(wnd, "statusLabel").Text));
            }
            finally
            {
                // FileToOpen is static and shared, so it is cleared for later tests.
                Ui.FileToOpen = null;
                Ui.Close(wnd);
                device.Stop();
                File.Delete(good);
                File.Delete(bad);
            }
        }

        [Fact]
        public void ImagesAboveTheFirst24KOrOfOneBlockAreKept()
        {
            // 24576 + 16 bytes put the last record, 16 bytes long, at address 0x6000, just past
            // the first 24 KiB.
            byte[] large = Enumerable.Range(0, 24576 + 16).Select(i => (byte)(i * 7 % 254)).ToArray();
            string path = HexFile(large);
            try
            {
                Assert.Equal(large, RowHelper.OpenHexFile(path));
            }
            finally
            {
                File.Delete(path);
            }

            // A 100-byte image fits in one frame; the comparison takes the 100 bytes that start at
            // offset 13 of that frame.
            var frames = Row_Interface.CMD__WRITE_IMAGE(1, large.Take(100).ToList());
            Assert.Single(frames);
            Assert.Equal(large.Take(100), frames[0].Skip(5 + 8).Take(100));
        }

        [Fact]
        public void ReadingTheFullStateFillsTheTree()
        {
            var device = new Device(0);
            device.Start();
            var wnd = Advanced(device, "SUPER");
            try
            {
                Ui.Run(() =>
                {
                    // The full-state view is opened before reading, which fills
                    // treeControllersFullState with one root per structure.
                    Ui.Call(wnd, "controllersFullStateToolStripMenuItem_Click", null, EventArgs.Empty);
                    Ui.Call(wnd, "btnReadFullState_Click_1", null, EventArgs.Empty);
                    var nodes = Ui.Get<TreeView>(wnd, "treeControllersFullState").Nodes;
                    Assert.Equal(new[] { "State_t", "MeasureAnlVars_t", "RingMeasBuff_t" }, nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(40, nodes[2].Nodes.Cast<TreeNode>().First(n => n.Text == "data").Nodes.Count);
                    Ui.Call(wnd, "btnStopReadingFullState_Click", null, EventArgs.Empty);
                    Assert.False(Ui.Get<Panel>(wnd, "pnlControllersInfo").Visible);
                });
            }
            finally
            {
                Ui.Close(wnd);
                device.Stop();
            }
        }
    }
}
