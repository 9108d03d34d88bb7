/*
 * Handlers on the main window that talk to the device through link and show the results on the
 * chart, the status line and the logs. A GET reads three replies in order (type into ct,
 * parameters into paramsT, state into st), and each step stops the read when the reply length
 * differs from its structure's size. SET and SAVE go through SendParams, which rebuilds paramsT
 * from the controls before sending it. ThreadProc runs off the UI thread and reaches the controls
 * only through BeginInvoke, and doReset reads commAddr through Invoke for the same reason.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using RowConfigurator.RowClasses;
using RowConfigurator.Helpers;

namespace RowConfigurator
{
    public partial class MainWnd : Form
    {
        /// <summary>
        /// Draws the signal (and, when asked for, the background) of the data with its title.
        /// </summary>
        private void ShowChart(Rowdata data, string title)
        {
            // Titles are cleared first so repeated calls do not stack titles; an empty or null
            // title leaves the chart untitled.
            chart1.Titles.Clear();
            if (!string.IsNullOrEmpty(title))
                chart1.Titles.Add(title);

            // These names must match the series names given in the designer.
            var sigSeries = chart1.Series["Signal"];
            var bkgSeries = chart1.Series["Background"];
            sigSeries.Points.Clear();
            bkgSeries.Points.Clear();
            // AddY gives each point its sample index as X; signal and background are filled
            // separately, so their lengths may differ.
            foreach (float sig in data.Sig)
                sigSeries.Points.AddY(sig);
            foreach (float bkg in data.Bkg)
                bkgSeries.Points.AddY(bkg);
            // The background points are loaded even when hidden; Enabled only decides whether they
            // are drawn.
            bkgSeries.Enabled = displayBkgAx;
        }

        /// <summary>
        /// Clears the chart and the data it shows.
        /// </summary>
        private void CleanGraph()
        {
            // The data is cleared together with the chart, so what is drawn and what is held stay
            // empty together.
            rowd.Clear();
            chart1.Titles.Clear();
            foreach (var series in chart1.Series)
                series.Points.Clear();
        }

        /// <summary>
        /// Progress back to rest; the status line keeps the operation's outcome.
        /// </summary>
        private void EndOfOperation()
        {
            progressBar.Value = 0;
        }

        /// <summary>
        /// Moves the progress bar while an operation waits; ended by Abort.
        /// </summary>
        private void ThreadProc()
        {
            try
            {
                while (true)
                {
                    // Steps by 5 every 100 ms and wraps at Maximum + 1; with Maximum 100 the bar
                    // goes 0, 5, …, 100, then (100 + 5) % 101 = 4.
                    Thread.Sleep(100);
                    // BeginInvoke on a disposed form would throw, so ticks are skipped while the
                    // form closes.
                    if (!Disposing && !IsDisposed)
                        BeginInvoke((Action)(() => { progressBar.Value = (progressBar.Value + 5) % (progressBar.Maximum + 1); }));
                }
            }
            catch (ThreadAbortException)
            {
                // Abort is the only way out of the loop; the bar is reset on the UI thread unless
                // the form is gone.
                if (!Disposing && !IsDisposed)
                    BeginInvoke((Action)EndOfOperation);
            }
        }

        /// <summary>
        /// Restarts the device. Also called from the firmware thread.
        /// </summary>
        private void doReset()
        {
            byte addr = 0;
            // Invoke blocks until the UI thread has read the address, so addr is set before the
            // command is built.
            Invoke((Action)(() => { addr = (byte)commAddr.Value; }));
            byte[] response;
            // Only a successful reply is logged; a failed reset returns without a message here.
            if (link.Communicate(Row_Interface.CMD__RESTART(addr), out response, 3))
                deviceLog.LogWarning(String.Format("<li><dt> Device reset ({0}).", rowd.LastDevName));
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            // A running reader is only asked to cancel; the button is disabled and this method
            // does not enable it again.
            if (dataReadThread.IsBusy)
            {
                dataReadThread.CancelAsync();
                button_Start.Enabled = false;
            }
            else
            {
                // Calibration stays unavailable while reading runs; button_Get also ties it to
                // IsBusy.
                button_Start.Text = "STOP";
                calibrationToolStripMenuItem.Enabled = false;
                dataReadThread.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Reads the device's type, parameters and state.
        /// </summary>
        private void button_Get_Click(object sender, EventArgs e)
        {
            byte addr = (byte)commAddr.Value;
            byte[] response;

            // A missing reply or one of the wrong length ends the whole read, so paramsT and st
            // keep their earlier values.
            if (!link.Communicate(Row_Interface.CMD__GET_TYPE(addr), out response, 3)
                || response.Length != Marshal.SizeOf(typeof(ContrType)))
                return;
            ct = response.ByteArrayToStructure<ContrType>();
            // A false result stops the read before the parameters are requested.
            if (!SetControlsFromType())
                return;

            if (!link.Communicate(Row_Interface.CMD__GET_PARAMS(addr, 1), out response, 3)
                || response.Length != Marshal.SizeOf(typeof(Params_t)))
                return;
            paramsT = response.ByteArrayToStructure<Params_t>();
            SetControlsFromParams();
            rowLog.DevSerial = rowd.LastDevName;
            deviceLog.LogInfo(rowLog.ReadMeasParams(paramsT));

            LicenseMask = RowHelper.LoadLicense(rsaKey, rowd.LastDevName);
            // A mask of 2 or more gives SUPER, exactly 1 gives DISTR, anything else (0 or
            // negative) gives USER.
            UserMode = LicenseMask >= 2 ? userMode.SUPER : (LicenseMask == 1 ? userMode.DISTR : userMode.USER);

            if (!link.Communicate(Row_Interface.CMD__GET_STATE(addr), out response, 3)
                || response.Length != Marshal.SizeOf(typeof(State_t)))
                return;
            st = response.ByteArrayToStructure<State_t>();
            UpdateDeviceStatus(true);

            // Reached only after all three replies had the expected size.
            UpdateControlsByPermissions(true);
            button_Start.Enabled = true;
            calibrationToolStripMenuItem.Enabled = !dataReadThread.IsBusy;
            DisableSet();
            statusLabel.Text = string.Format("{0} <> Get parameters of {1}", DateTime.Now, rowd.LastDevName);
            logTextBox.Text += statusLabel.Text + "\n";
        }

        private void button_Set_Click(object sender, EventArgs e)
        {
            SendParams(false);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SendParams(true);
        }

        /// <summary>
        /// Writes the parameters of the controls to the device; with save it keeps them.
        /// </summary>
        private void SendParams(bool save)
        {
            // Nothing is sent while the high threshold is below the low one.
            if (!checkSigThrRange())
            {
                MessageBox.Show("High Treshold value must be greather or equal to Low Threshold value!");
                return;
            }
            byte addr = (byte)commAddr.Value;
            byte[] response;

            // paramsT holds the control values from here on, even if the device then refuses them.
            SetParamsFromControls();
            if (!link.Communicate(Row_Interface.CMD__SET_PARAMS(addr, paramsT), out response, 3))
                return;
            // An empty reply means accepted; any byte means refused, shown as hex, e.g. 5 becomes
            // "0x05".
            if (response.Length > 0)
            {
                statusLabel.Text = string.Format("{0} <> Parameters refused by the device, code 0x{1:X2}", DateTime.Now, response[0]);
                deviceLog.LogError("<li><dt> " + statusLabel.Text);
                return;
            }
            deviceLog.LogInfo(rowLog.SetMeasParams(paramsT));
            statusLabel.Text = string.Format("{0} <> Parameters set", DateTime.Now);

            // Saving is tried only after the parameters were accepted; if the save fails the
            // status stays "Parameters set".
            if (save && link.Communicate(Row_Interface.CMD__SAVE_PARAMS(addr), out response, 3))
            {
                deviceLog.LogInfo(rowLog.SaveMeasParams(paramsT));
                statusLabel.Text = string.Format("{0} <> Parameters saved", DateTime.Now);
            }
            logTextBox.Text += statusLabel.Text + "\n";
            // Reached only after an accepted SET; a refusal or link failure returns earlier and
            // skips this.
            DisableSet();
        }

        private void button_Reset_Click(object sender, EventArgs e)
        {
            doReset();
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;
            List<byte> image;
            try
            {
                // A file that cannot be read is reported and nothing is written to the device.
                image = RowHelper.OpenHexFile(openFileDialog1.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            WriteImageToDevice(image);
        }

        private void btnErase_Click(object sender, EventArgs e)
        {
            EraseDeviceImage();
        }

        /// <summary>
        /// Asks for a note that goes into the data log and the device log.
        /// </summary>
        private void noteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The ad-hoc dialog is disposed by using; Cancel returns before logNote or the log
            // change.
            using (var dlg = new Form())
            {
                var txtNote = new TextBox { Text = logNote, Left = 10, Top = 10, Width = 360 };
                var btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 214, Top = 40 };
                var btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 295, Top = 40 };
                dlg.Text = "Note";
                dlg.ClientSize = new System.Drawing.Size(380, 75);
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.Controls.AddRange(new Control[] { txtNote, btnOk, btnCancel });
                dlg.AcceptButton = btnOk;
                dlg.CancelButton = btnCancel;
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                logNote = txtNote.Text;
            }
            // deviceLog may still be null here, and then the note is only kept in logNote.
            if (deviceLog != null)
                deviceLog.LogNoteAdd(logNote);
        }

        private void clearDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CleanGraph();
        }

        private void advancedModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Controls count as enabled only when the last status was OK or ALARM.
            UpdateControlsByPermissions(lastdevStatus == RowHelper.devStatus.OK || lastdevStatus == RowHelper.devStatus.ALARM);
        }

        private void saveAllLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the item's current check state into the data log setting.
            rowd.fullLog = saveAllLogToolStripMenuItem.Checked;
        }

        private void currTime_Tick(object sender, EventArgs e)
        {
            timeLabel.Text = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
        }
    }
}
