/*
 * Links the main window to the device: communication-link callbacks, firmware image write and
 * erase, and display of the last read status. Link events and status updates marshal their work
 * through Invoke before touching controls or logs. WriteImageToDevice runs on the thread pool and
 * chains commands in order: read parameters into paramsT, write the image, reset, wait, then write
 * the saved parameters back. UpdateDeviceStatus reads the shared st, ct and paramsT fields and
 * shows more detail depending on UserMode and the advanced-mode menu item.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;

using DRAVORIO.Common.Helpers;

using RowConfigurator.RowClasses;
using RowConfigurator.Helpers;
using RowConfigurator.Communication;

namespace RowConfigurator
{
    public partial class MainWnd : Form
    {
        // Maintain single instance of the program for user
        private static Mutex rowManagerMutex = new Mutex(false, "DRAVORIO.ROW.Mutex");

        // License information
        static int LicenseMask = 0;

        // Directories for application data, configs, logs etc
        static string appExeDir = SystemInfo.GetExeFolder();
        static string appDataDir = SystemInfo.GetAppDir(Program.appName);
        static string appUserDocsDir = SystemInfo.GetAppUserDocsDir(Program.appName);
        static string configDir = appUserDocsDir + "\\Config\\";
        /// <summary>
        /// The month stamp is taken once when the statics initialise, so a session that spans a
        /// month change keeps writing to the first month's folder.
        /// </summary>
        static string logFilesDir = appUserDocsDir + "\\Logs\\" +
                            DateTime.Now.ToString("yyyy-MM");
        /// <summary>
        /// Uses the same once-only monthly stamp as logFilesDir.
        /// </summary>
        static string licenseFilesDir = appUserDocsDir + "\\Licenses\\" +
                            DateTime.Now.ToString("yyyy-MM");

        static int THR_MULT = 1;

        /// <summary>
        /// Declaration order matters: UpdateDeviceStatus tests UserMode &gt; DISTR, so only SUPER
        /// passes that check.
        /// </summary>
        enum userMode
        {
            USER,
            DISTR,
            SUPER
        }

        /// <summary>
        /// Runs synchronously on the UI thread. The sender must be the Linker, whose LastError is
        /// shown, appended to the log box and written to the device log when one is open. The
        /// indicator is set to not connected with UNKNOWN status.
        /// </summary>
        void LinkOnCommunicationError(object sender, EventArgs e)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                statusLabel.Text = string.Format("{0} <> Communication error: {1}", DateTime.Now, (sender as Linker).LastError);
                logTextBox.Text += statusLabel.Text + "\n";
                UpdateConnectStatus(false, RowHelper.devStatus.UNKNOWN);
                this.Update();
                if (deviceLog != null)
                    deviceLog.LogError(String.Format("<li><dt> Communication error: {0}", (sender as Linker).LastError));
            });
        }

        void LinkOnCommandSendProgress(object sender, CommandSendEventArgs e)
        {
            this.Invoke((MethodInvoker)delegate()
            {
                if (e != null)
                {
                    // Integer percentage: packet 3 of 12 gives 25. The last packet forces 100 and
                    // a completion message.
                    progressBar.Value = e.CommandIndex * 100 / e.TotalCommands;
                    statusLabel.Text = string.Format("Communication OK: sent {0} packet, total packets to send {1}.",
                        e.CommandIndex, e.TotalCommands);
                    if (e.CommandIndex == e.TotalCommands)
                    {
                        statusLabel.Text = "Command sent completed";
                        progressBar.Value = 100;
                    }
                    this.Update();
                }
            });
        }

        //------------------------------------------------------------------------------------

        private void WriteImageToDevice(List<byte> data)
        {
            // Runs on a pool thread so the UI stays responsive. Each step runs only if the
            // previous Communicate call returned true, so a failure stops the sequence without any
            // message.
            ThreadPool.QueueUserWorkItem(delegate(object o)
            {
                byte[] responseServer;

                if (link.Communicate(Row_Interface.CMD__GET_PARAMS((byte)commAddr.Value, 1),
                                            out responseServer, 3, 0))
                {
                    // The parameters read before flashing are kept in paramsT so they can be
                    // written back after the device restarts with the new image.
                    paramsT = RowHelper.ByteArrayToStructure<Params_t>(responseServer);
                    deviceLog.LogInfo(rowLog.ReadMeasParams(paramsT));
                    programLog.LogWarning(String.Format("<li><dt> Device Load ({0}).", rowd.LastDevName));

                    // The image write uses the longer IMAGE_LOAD_TIMEOUT.
                    if (link.Communicate(Row_Interface.CMD__WRITE_IMAGE((byte)commAddr.Value, data), 10, RowHelper.IMAGE_LOAD_TIMEOUT))
                    {
                        doReset();

                        // ThreadProc runs beside a fixed wait and is aborted if it is still
                        // running after DEVICE_RESET_TIMEOUT milliseconds, so the sleep sets the
                        // length of the wait.
                        progressThread = new Thread(new ThreadStart(ThreadProc));
                        progressThread.Name = "DelayDeviceRestart";
                        progressThread.Start();
                        Thread.Sleep(RowHelper.DEVICE_RESET_TIMEOUT);
                        if (progressThread.IsAlive)
                            progressThread.Abort();

                        // Restores the saved parameters on the restarted device and logs them on
                        // success.
                        if (link.Communicate(Row_Interface.CMD__SET_PARAMS((byte)commAddr.Value, paramsT), out responseServer, 3, 0))
                        {
                            deviceLog.LogInfo(rowLog.SaveMeasParams(paramsT));
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Fire and forget: the erase command's response and result are discarded.
        /// </summary>
        private void EraseDeviceImage()
        {
            byte[] response;

            ThreadPool.QueueUserWorkItem(delegate(object o)
            {
                link.Communicate(Row_Interface.CMD__ERASE_IMAGE((byte)commAddr.Value), out response, 1, 0);
            });
        }

        void UpdateDeviceStatus(bool logData)
        {
            // Executes on the UI thread, and the caller blocks until it finishes.
            this.Invoke((MethodInvoker)delegate()
            {
                // The alarm bit in statusB sets the indicator before any detail text is built.
                if ((st.statusB & RowConst.STBF__ALARM) != 0)
                {
                    UpdateConnectStatus(true, RowHelper.devStatus.ALARM);
                    deviceLog.LogWarning(String.Format("<li><dt> ALARM detected"));
                }
                else
                {
                    UpdateConnectStatus(true, RowHelper.devStatus.OK);
                }

                // Firmware version is shown as four dot-separated numbers from ct.
                groupBox3.Text = "Technical info" +
                    String.Format(": connected device firmware {0}.{1}.{2}.{3}",
                        ct.byInterface, ct.byProgram, ct.byPcb, ct.byOption);

                lblLastVersion.Text = String.Format("Connected device firmware {0}.{1}.{2}.{3}",
                        ct.byInterface, ct.byProgram, ct.byPcb, ct.byOption);

                if (logData)
                {
                    deviceLog.LogOkInfo(String.Format("<li><dt> Device firmware: {0}.{1}.{2}.{3}",
                        ct.byInterface, ct.byProgram, ct.byPcb, ct.byOption));
                }

                string devStatusString = string.Empty;

                devStatusString += String.Format("Serial number: {0}\n", rowd.LastDevName);

                // Flag details, temperature and pressure appear only for SUPER; the serial number
                // appears in every mode.
                if (UserMode > userMode.DISTR)
                {
                    // In this mode each flag message is written to the device log on every call,
                    // whatever logData is.
                    if ((st.statusA & RowConst.STAF__WDTOVF) != 0)
                    {
                        devStatusString += "Watchdog overflow reset, critical error flag\n";
                        deviceLog.LogError(String.Format("<li><dt> Watchdog overflow reset, critical error flag"));
                    }
                    if ((st.statusA & RowConst.STAF__SWRST) != 0)
                    {
                        devStatusString += "Software reset flag\n";
                        deviceLog.LogOkInfo(String.Format("<li><dt> Software reset flag"));
                    }
                    // Unlike the other flags, this one also logs a warning when it is clear.
                    if ((st.statusA & RowConst.STAF__IMAGE_READY) != 0)
                    {
                        devStatusString += "Flash image is ok\n";
                        deviceLog.LogOkInfo(String.Format("<li><dt> Flash image is ok"));
                    }
                    else
                    {
                        devStatusString += "Warning!!! Flash image is not correct, please check\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning!!! Flash image is not correct, please check"));
                    }
                    if ((st.statusB & RowConst.STBF__ALARM) != 0)
                    {
                        devStatusString += "ALARM!!! Pollution detected\n";
                        deviceLog.LogWarning(String.Format("<li><dt> ALARM!!! Pollution detected"));
                    }
                    if ((st.errorsA & RowConst.ERRAF__PARAMS_HEADER_ERROR) != 0)
                    {
                        devStatusString += "Warning! Params header error\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning! Params header error"));
                    }
                    if ((st.errorsA & RowConst.ERRAF__CRC_ERROR) != 0)
                    {
                        devStatusString += "Warning! Params CRC error\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning! Configuration CRC error"));
                    }
                    if ((st.errorsA & RowConst.ERRAF__VER_ERROR) != 0)
                    {
                        devStatusString += "Warning! Params version error\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning! Configuration version error"));
                    }
                    if ((st.errorsA & RowConst.ERRAF__TWI_ERROR) != 0)
                    {
                        devStatusString += "Warning! TWI interface error\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning! TWI interface error"));
                    }
                    if ((st.errorsB & RowConst.ERRBF__SIG_OVERFLOW) != 0)
                    {
                        devStatusString += "Warning! Too high (signal+background)\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning! Too high (signal+background)"));
                    }
                    if ((st.errorsB & RowConst.ERRBF__SIG_UNDERFLOW) != 0)
                    {
                        devStatusString += "Warning! Too low (signal+background)\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning! Too low (signal+background)"));
                    }
                    if ((st.errorsB & RowConst.ERRBF__BKG_OVERFLOW) != 0)
                    {
                        devStatusString += "Warning! Too high background\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning! Too high background"));
                    }
                    if ((st.errorsB & RowConst.ERRBF__BKG_UNDERFLOW) != 0)
                    {
                        devStatusString += "Warning! Too low background\n";
                        deviceLog.LogWarning(String.Format("<li><dt> Warning! Too low background"));
                    }

                    // Raw value is in tenths: sTemperature 235 shows 23.5.
                    devStatusString += String.Format("Temperature (deg) {0}\n", st.sTemperature * 0.1);

                    // sPressure is in tenths of kPa: 1013 gives 101.3 kPa, and 101.3 × 0.009869233
                    // rounds to 1.00 Atm.
                    devStatusString += String.Format("Pressure: {0} (kPa), {1:f} (Atm)\n"
                        , st.sPressure * 0.1
                        , Math.Round(st.sPressure * 0.1 * 0.009869233, 2));
                }

                // Shown only when a range-finder distance is set; sSeaLevelInMm 1234 shows 123.4
                // cm.
                if (paramsT.measparams.sRangeFinderDistanceInMm != 0)
                    devStatusString += String.Format("Sealevel: {0:0.0} (cm) \n", st.sSeaLevelInMm * 0.1);

                // Background signal appears only with advanced mode checked, a non-USER mode and a
                // nonzero fSignalBkgTau.
                if (advancedModeToolStripMenuItem.Checked && UserMode != userMode.USER
                    && paramsT.anlparams.fSignalBkgTau != 0)
                    devStatusString += String.Format("Fluosignal Bkg: {0:f} \n", st.fSignalBkg);

                // Logging ignores the display conditions above, so sea level and background are
                // logged even when they are not shown.
                if (logData)
                {
                    deviceLog.LogOkInfo(String.Format("<li><dt> Temperature: {0} (deg)", st.sTemperature * 0.1));
                    deviceLog.LogOkInfo(String.Format("<li><dt> Sealevel: {0:0.0} (cm) \n", st.sSeaLevelInMm * 0.1));
                    deviceLog.LogOkInfo(String.Format("<li><dt> Pressure: {0} (kPa), {1:f} (Atm)", st.sPressure * 0.1
                        , Math.Round(st.sPressure * 0.1 * 0.009869233, 2)));
                    // 8 × (1 + raw / 511): raw 0 gives 8 V and raw 511 gives 16 V.
                    double UVol = 8.0 * (1.0 + st.sSupplyVoltage / 511.0);
                    deviceLog.LogOkInfo(String.Format("<li><dt> SupplyVoltage: {0} (V) \n", UVol));
                    // Raw 0 gives (1000 − 800) / 2.36 ≈ 84.7.
                    double tCpu = (1000.0 * (1.0 + st.sAuxTemperature / 511.0) - 800.0) / 2.36;
                    deviceLog.LogOkInfo(String.Format("<li><dt> CPU temperature: {0} (deg)", tCpu));
                    deviceLog.LogOkInfo(String.Format("<li><dt> Fluosignal Bkg: {0:f} \n", st.fSignalBkg));
                }

                // Replaces the whole status text on each call, so lines from earlier calls are not
                // kept.
                deviceStatusText.Text = devStatusString;
            });
        }
    }
}
