/*
 * Tests window-level features through Ui against a local RowDevice: the calibration wizard and its
 * threshold proposals, licence loading and installation, what each advanced user level shows, and
 * Exit during a running read. Ui's timer answers the dialogs: message boxes by MessageAnswer, the
 * open-file dialog by FileToOpen, and the wizard through an OnDialog callback. Each test that
 * starts a device or opens a window stops it in finally.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RowConfigurator.Helpers;
using Xunit;
using Device = RowDevice.RowDevice;

namespace RowConfigurator.Tests
{
    public class WindowTests
    {
        [Fact]
        public void TheCalibrationWizardProposesThresholdsThatAreSaved()
        {
            var device = new Device(0);
            device.Start();
            var wnd = Ui.Open();
            try
            {
                // Without a connection the wizard is refused with a message.
                Ui.Click(wnd, "calibrationToolStripMenuItem_Click");
                Assert.Contains("Please connect to the device!", Ui.Messages);

                Ui.Connect(device, 1, wnd);
                bool measured = false;
                // Called on every timer tick while the wizard is open: it presses OK once enabled,
                // otherwise Measure a single time, the flag keeping Measure from being pressed
                // again while a measurement is still running.
                Ui.OnDialog = dlg =>
                {
                    var buttons = Ui.All(dlg).OfType<Button>().ToList();
                    var ok = buttons.First(b => b.Text == "OK");
                    if (ok.Enabled)
                        ok.PerformClick();
                    else if (!measured)
                    {
                        measured = true;
                        buttons.First(b => b.Text == "Measure").PerformClick();
                    }
                };
                // Ui.Click returns only after the wizard has closed, so the saved parameters can
                // be read at once.
                Ui.Click(wnd, "calibrationToolStripMenuItem_Click");

                // Row distance 200 cm: the high threshold of 2 m; the low one from the clean-water signal
                var saved = device.SavedParams.anlparams;
                Assert.Equal(RowHelper.ThrHiValuesMap[2f], saved.fMaxSigThr);
                Assert.InRange(saved.fMinSigThr, 5000f, 25000f);
                // The window's low threshold control shows the same saved value, read on the UI
                // thread.
                Ui.Run(() => Assert.Equal((decimal)saved.fMinSigThr, Ui.Get<NumericUpDown>(wnd, "thrLoCtrl").Value));
            }
            finally
            {
                Ui.Close(wnd);
                device.Stop();
            }
        }

        [Fact]
        public void ProposalsTakeTheNearestDistanceAndCapTheLowThreshold()
        {
            decimal hi, lo;
            // 230 cm lies nearer 2.5 m than 2 m, so the 2.5 entry is used; 12000.4 becomes 12000.
            CalibrationWizard.Propose(230, 12000.4, out hi, out lo);
            Assert.Equal((decimal)RowHelper.ThrHiValuesMap[2.5f], hi);
            Assert.Equal(12000m, lo);

            // A signal of 900000 is capped: lo becomes floor(hi × THR_MAX_ADJ_COEF).
            CalibrationWizard.Propose(200, 900000, out hi, out lo);
            Assert.Equal(Math.Floor(hi * (decimal)RowHelper.THR_MAX_ADJ_COEF), lo);
        }

        [Fact]
        public void ALicenceFileGrantsNothingWithoutTheMakersKey()
        {
            // Written next to the test binaries, under the serial's name.
            string lic = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ROW0099.lic");
            // It has the loader's shape, a serial line, the separator and a Base64 block, yet
            // LoadLicense must still return 0.
            File.WriteAllText(lic, "ROW0099\n" + RowHelper.separator + Convert.ToBase64String(new byte[512]));
            try
            {
                Assert.Equal(0, RowHelper.LoadLicense("", "ROW0099"));
            }
            finally
            {
                File.Delete(lic);
            }
        }

        [Fact]
        public void InstallLicenseCopiesTheFileUnderTheSerialAndAsksBeforeOverwriting()
        {
            var device = new Device(0);
            device.Start();
            var wnd = Ui.Connect(device);
            string lic = Path.GetTempFileName();
            File.WriteAllText(lic, "licence");
            // licenseFilesDir is static, so it is read through the type; ROW0001 is the name the
            // test expects for the connected device.
            string installed = Ui.Get<string>(typeof(MainWnd), "licenseFilesDir") + "\\ROW0001.lic";
            try
            {
                // Deleted first, so the first install finds no file and asks no question.
                File.Delete(installed);
                Ui.FileToOpen = lic;
                Ui.Click(wnd, "installLicenseToolStripMenuItem_Click");
                Assert.Equal("licence", File.ReadAllText(installed));
                Assert.Contains("Succesfully installed.", Ui.Messages);

                Ui.Messages.Clear();
                // The second install meets the existing file; answering No must leave only the
                // overwrite question and no success message.
                Ui.MessageAnswer = "No";
                Ui.Click(wnd, "installLicenseToolStripMenuItem_Click");
                Assert.Equal(new[] { "License for ROW0001 already exists, owerwrite?" }, Ui.Messages);
            }
            finally
            {
                Ui.FileToOpen = null;
                Ui.Close(wnd);
                device.Stop();
                File.Delete(lic);
                File.Delete(installed);
            }
        }

        [Fact]
        public void AdvancedModeShowsOnlyWhatTheLevelAllows()
        {
            var wnd = Ui.Open();
            try
            {
                var field = typeof(MainWnd).GetField("UserMode", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // Each call sets the level, applies advanced mode again and returns the state of
                // the firmware menu item and the signal parameter group; Available is used for the
                // menu item, because a ToolStripMenuItem's Visible also depends on its menu being
                // shown.
                Func<string, bool[]> shown = level => Ui.Run(() =>
                {
                    field.SetValue(wnd, Enum.Parse(field.FieldType, level));
                    Ui.Get<ToolStripMenuItem>(wnd, "advancedModeToolStripMenuItem").Checked = true;
                    Ui.Call(wnd, "advancedModeToolStripMenuItem_Click", null, EventArgs.Empty);
                    return new[]
                    {
                        Ui.Get<ToolStripMenuItem>(wnd, "firmwareManagementToolStripMenuItem").Available,
                        Ui.Get<GroupBox>(wnd, "groupBoxOfSignalParams").Visible
                    };
                });
                Assert.Equal(new[] { false, false }, shown("USER"));
                Assert.Equal(new[] { true, false }, shown("DISTR"));
                Assert.Equal(new[] { true, true }, shown("SUPER"));
            }
            finally
            {
                Ui.Close(wnd);
            }
        }

        [Fact]
        public void ExitStopsARunThenAsksAndCloses()
        {
            var device = new Device(0);
            device.Start();
            var wnd = Ui.Connect(device);
            try
            {
                // A run is started first, so Exit has to stop it before asking.
                Ui.Click(wnd, "button_Start_Click");
                Ui.Click(wnd, "exitToolStripMenuItem_Click");
                // The quit question is answered Yes by default, after which the window is
                // disposed, so finally stops only the device.
                Assert.True(Ui.WaitFor(() => Ui.Run(() => wnd.IsDisposed)));
                Assert.Contains("Do you want to quit?", Ui.Messages);
            }
            finally
            {
                device.Stop();
            }
        }
    }
}
