/*
 * Checks how parameter edits reach the device: Save stores them in the device's saved set, Set
 * only in its working set until a reset, and the window's own file copy reads back what it wrote.
 * A second test checks that a high threshold below the low one is refused both when the field
 * loses focus and on Save, leaving the device unchanged. Both tests drive private handlers through
 * Ui on a window connected to a local RowDevice.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RowConfigurator.Helpers;
using RowConfigurator.RowClasses;
using Xunit;
using Device = RowDevice.RowDevice;

namespace RowConfigurator.Tests
{
    public class ParameterTests
    {
        [Fact]
        public unsafe void SaveStoresTheEditedValuesInTheDeviceAndSetOnlyUntilAReset()
        {
            var device = new Device(0);
            device.Start();
            var wnd = Ui.Connect(device);
            try
            {
                Ui.Run(() =>
                {
                    Ui.Get<NumericUpDown>(wnd, "thrHiCtrl").Value = 50000;
                    Ui.Get<NumericUpDown>(wnd, "thrLoCtrl").Value = 20000;
                    Ui.Get<MaskedTextBox>(wnd, "devnameCtrl").Text = "ROW0042";
                    Ui.Get<TextBox>(wnd, "txtLat").Text = "58.5";
                    Ui.Call(wnd, "btnSave_Click", null, EventArgs.Empty);
                });
                // SavedParams is read from the device directly once btnSave_Click has returned.
                var saved = device.SavedParams;
                Assert.Equal(50000f, saved.anlparams.fMaxSigThr);
                Assert.Equal(20000f, saved.anlparams.fMinSigThr);
                // dev_num is a fixed byte field, turned into text over its 16 bytes.
                Assert.Equal("ROW0042", RowHelper.BytesToString(saved.commparams.dev_num, 16));
                Assert.Equal(58.5, saved.geoparams.lat);

                // Set writes to the working parameters only: a reset falls back to the saved ones
                Ui.Run(() =>
                {
                    Ui.Get<NumericUpDown>(wnd, "thrHiCtrl").Value = 55000;
                    Ui.Call(wnd, "button_Set_Click", null, EventArgs.Empty);
                });
                // Set changed only the working value; the saved set still holds 50000.
                Assert.Equal(55000f, device.WorkingParams.anlparams.fMaxSigThr);
                Ui.Click(wnd, "button_Reset_Click");
                Ui.Run(() =>
                {
                    // After the reset, button_Get_Click reloads the controls from the device,
                    // which now show the saved values and not 55000.
                    Ui.Call(wnd, "button_Get_Click", null, EventArgs.Empty);
                    Assert.Equal(50000m, Ui.Get<NumericUpDown>(wnd, "thrHiCtrl").Value);
                    Assert.Equal(20000m, Ui.Get<NumericUpDown>(wnd, "thrLoCtrl").Value);
                    Assert.Equal("ROW0042", Ui.Get<MaskedTextBox>(wnd, "devnameCtrl").Text);
                    Assert.Equal("58.5", Ui.Get<TextBox>(wnd, "txtLat").Text);
                });

                // The parameters kept in the file come back from it
                Ui.Run(() =>
                {
                    Ui.Call(wnd, "SaveParamsInFile");
                    // paramsT is replaced by an empty Params_t, so the 50000 read afterwards can
                    // only come from the file.
                    Ui.Set(wnd, "paramsT", new Params_t());
                    Ui.Call(wnd, "GetParamsFromFile");
                    Assert.Equal(50000f, Ui.Get<Params_t>(wnd, "paramsT").anlparams.fMaxSigThr);
                });
            }
            finally
            {
                Ui.Close(wnd);
                device.Stop();
                // Removes the file SaveParamsInFile left, under the name the test expects,
                // relative to the current directory.
                File.Delete("filename.dat");
            }
        }

        [Fact]
        public void HighThresholdBelowLowIsRefusedAndNotSent()
        {
            var device = new Device(0);
            device.Start();
            var wnd = Ui.Connect(device);
            try
            {
                Ui.Run(() =>
                {
                    Ui.Get<NumericUpDown>(wnd, "thrHiCtrl").Value = 1000;
                    // The Leave handler is called with the control as sender, as a focus change
                    // would pass it.
                    Ui.Call(wnd, "thrHiCtrl_Leave", Ui.Get<NumericUpDown>(wnd, "thrHiCtrl"), EventArgs.Empty);
                    Ui.Call(wnd, "btnSave_Click", null, EventArgs.Empty);
                });
                // The message appears twice: once from the Leave check and once from Save.
                Assert.Equal(2, Ui.Messages.FindAll(m => m == "High Treshold value must be greather or equal to Low Threshold value!").Count);
                // The working high threshold keeps the device's own 60000, so nothing was sent.
                Assert.Equal(60000f, device.WorkingParams.anlparams.fMaxSigThr);
            }
            finally
            {
                Ui.Close(wnd);
                device.Stop();
            }
        }
    }
}
