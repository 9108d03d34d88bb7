/*
 * Checks connecting the configurator window to a RowDevice on a loopback TCP port, over both the
 * network path and the FTDI path, and checks failed attempts. Each device test builds a RowDevice
 * on port 0, so the listener binds a free port, which device.Port then reports. In finally, each
 * test closes the window and stops the device, so the serving thread ends even when an assertion
 * throws. The expected texts and numbers are RowDevice's defaults: device number "ROW0001",
 * thresholds 60000 and 30000, latitude 59.437, and the type reply 6, 33, 1, 0.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RowConfigurator.Communication;
using Xunit;
using Device = RowDevice.RowDevice;

namespace RowConfigurator.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectingFillsTheControlsFromTheDeviceParameters()
        {
            var device = new Device(0);
            device.Start();
            var wnd = Ui.Connect(device);
            try
            {
                Ui.Run(() =>
                {
                    Assert.Equal("DISCONNECT", Ui.Get<Button>(wnd, "btnConnect").Text);
                    Assert.Equal("ROW0001", Ui.Get<MaskedTextBox>(wnd, "devnameCtrl").Text);
                    Assert.Equal(60000m, Ui.Get<NumericUpDown>(wnd, "thrHiCtrl").Value);
                    Assert.Equal(30000m, Ui.Get<NumericUpDown>(wnd, "thrLoCtrl").Value);
                    Assert.Equal(59.437, double.Parse(Ui.Get<TextBox>(wnd, "txtLat").Text));
                    // The four ContrType bytes that RowDevice sends (interface 6, program 33, pcb
                    // 1, option 0) must appear in the label, joined by dots.
                    Assert.Contains("6.33.1.0", Ui.Get<Label>(wnd, "lblLastVersion").Text);
                    // No licence key here: the program stays at the basic level
                    Assert.Equal("USER", Ui.Get<object>(wnd, "UserMode").ToString());
                });
            }
            finally
            {
                Ui.Close(wnd);
                device.Stop();
            }
        }

        [Fact]
        public void ConnectingOverFtdiReachesTheDevice()
        {
            var device = new Device(0);
            device.Start();
            // The variable is set before Ui.Open and cleared in finally, so no later test finds
            // it. The part before "=" is the name the test then selects in cmbDevice, and the part
            // after is the device's loopback endpoint.
            Environment.SetEnvironmentVariable("FTD2XX_DEVICES", "ROW stand-in=127.0.0.1:" + device.Port);
            var wnd = Ui.Open();
            try
            {
                Ui.Run(() =>
                {
                    Ui.Get<ComboBox>(wnd, "commLinkType").SelectedIndex = 1;
                    Ui.Get<ComboBox>(wnd, "cmbDevice").SelectedItem = "ROW stand-in";
                    Ui.Call(wnd, "btnConnect_Click", null, EventArgs.Empty);
                    Assert.Equal("ROW0001", Ui.Get<MaskedTextBox>(wnd, "devnameCtrl").Text);
                });
            }
            finally
            {
                Ui.Close(wnd);
                device.Stop();
                Environment.SetEnvironmentVariable("FTD2XX_DEVICES", null);
            }
        }

        [Fact]
        public void AComPortThatFailsToOpenLeavesTheLinkFreeForTheNextTry()
        {
            // The tick count builds a file name in the temp folder that does not exist, so Connect
            // must fail.
            var link = new SerialLink(Path.Combine(Path.GetTempPath(), "noROW" + DateTime.Now.Ticks), 9600);
            Assert.False(link.Connect());
            // WaitOne(0) does not block. It is true only if PortLock has a free slot at once,
            // which holds only if the failed Connect gave its slot back.
            Assert.True(Ui.Get<Semaphore>(typeof(SerialLink), "PortLock").WaitOne(0));
        }

        [Fact]
        public void NoAnswerOrABadAddressLeavesTheProgramDisconnected()
        {
            // This device answers only frames sent to address 2, and ServeFrame drops the others
            // without a reply. The test uses address 1, so the connect attempt hears nothing and
            // the window must stay disconnected.
            var device = new Device(0, 2);
            device.Start();
            var wnd = Ui.Connect(device, 1);
            try
            {
                Ui.Run(() =>
                {
                    Assert.Equal("CONNECT", Ui.Get<Button>(wnd, "btnConnect").Text);
                    Assert.Equal("Not Connected with ROW", Ui.Get<RichTextBox>(wnd, "lbtLastStatus").Text);
                    Assert.Contains("No reply from device 1", Ui.Get<ToolStripStatusLabel>(wnd, "statusLabel").Text);

                    // "127.0.0" has only three parts, so the address is malformed. The button must
                    // stay at "CONNECT", and the message list must hold "Invalid IP address!".
                    Ui.Get<MaskedTextBox>(wnd, "ipInput").Text = "127.0.0:" + device.Port;
                    Ui.Call(wnd, "btnConnect_Click", null, EventArgs.Empty);
                    Assert.Equal("CONNECT", Ui.Get<Button>(wnd, "btnConnect").Text);
                });
                Assert.Contains("Invalid IP address!", Ui.Messages);
            }
            finally
            {
                Ui.Close(wnd);
                device.Stop();
            }
        }
    }
}
