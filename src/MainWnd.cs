/*
 * Main configuration window for a device reached over an FTDI, serial or TCP link. On load it
 * takes a cross-process mutex, starts the program log and restores the last connection settings. A
 * BackgroundWorker then loops, requesting a state record plus appended 8-byte samples, charting
 * them and sleeping for a time derived from the accumulation and pause parameters. Link events
 * arrive through Invoke to update the status bar, progress bar and the connection-state icon,
 * which is mirrored onto an embedded map page. Closing waits for the worker to stop before
 * settings are saved, logs are stopped and the mutex is released.
 */
namespace RowConfigurator
{
    using DRAVORIO.Common.Helpers;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Management;
    using System.Numerics;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using RowConfigurator.Communication;
    using RowConfigurator.Helpers;
    using RowConfigurator.RowClasses;
    using Array = System.Array;

    public partial class MainWnd : Form
    {
        /// <summary>
        /// Text passed to every RowData log write in the polling loop.
        /// </summary>
        private string logNote;
        private Linker link = new Linker();
        private Rowdata rowd = new Rowdata();
        private Params_t paramsT = new Params_t();
        private State_t st = new State_t();
        private ContrType ct = new ContrType();
        private FullState_t fullControllerData = new FullState_t();
        /// <summary>
        /// Time of the last rangefinder poll. It starts at DateTime.MinValue, so the first loop
        /// pass that needs ranging polls at once.
        /// </summary>
        private DateTime lastRangeFinderPollingTime;
        /// <summary>
        /// Set when another instance holds the mutex, so FormClosing closes without asking the user
        /// to confirm or saving settings.
        /// </summary>
        private bool skipExit;
        private static Thread progressThread;
        private static Log programLog;
        private static Log deviceLog;
        private static RowDataLog rowLog;
        private bool resetLog;
        private bool mapLoaded;
        private string rsaKey;
        /// <summary>
        /// Set when closing is requested while the worker is busy. RunWorkerCompleted reads it and
        /// calls Close again once the loop has ended.
        /// </summary>
        private bool forceClose;
        private bool displayBkgAx;
        private userMode UserMode = userMode.USER;
        private RowHelper.devStatus lastdevStatus = RowHelper.devStatus.UNKNOWN;
        /// <summary>
        /// Connection and alarm state shown by the status icon, the status text and the map marker.
        /// </summary>
        private RowHelper.devStatus DeviceStatus
        {
            get { return lastdevStatus; }
            set
            {
                // Returning early on an unchanged value keeps the polling loop, which writes this
                // on every sample, from resetting the image, text and map script each time.
                if (lastdevStatus == value) return;
                lastdevStatus = value;
                switch (lastdevStatus)
                {
                    case RowHelper.devStatus.OK:
                        alarmMark.Image = Properties.Resources.Good;
                        lbtLastStatus.Text = "Online & OK";
                        break;
                    case RowHelper.devStatus.UNKNOWN:
                        alarmMark.Image = Properties.Resources.Wait;
                        lbtLastStatus.Text = "Connecting";
                        break;
                    case RowHelper.devStatus.NO_CONNECTION:
                        alarmMark.Image = Properties.Resources.Off;
                        lbtLastStatus.Text = "Not Connected with ROW";
                        break;
                    case RowHelper.devStatus.ALARM:
                        alarmMark.Image = Properties.Resources.Alarm;
                        lbtLastStatus.Text = "Alarm";
                        break;
                    default:
                        alarmMark.Image = Properties.Resources.Error;
                        lbtLastStatus.Text = "Error";
                        break;
                }
                // Keeps the map marker in step with the icon; it does nothing until the map
                // document has loaded.
                SwitchMapIcon();
                // Alignment is set again after the text changes because RichTextBox alignment
                // applies to the current selection.
                lbtLastStatus.SelectionAlignment = HorizontalAlignment.Center;
            }
        }
        private TabPage selectedTab;

        private IContainer components;
        private Chart chart1;
        private BackgroundWorker dataReadThread;
        private TableLayoutPanel tableLayoutPanel1;
        private GroupBox groupBox1;
        private Button button_Set;
        private Button button_Start;
        private Button button_Reset;
        private GroupBox groupBox2;
        private Button button_Get;
        private OpenFileDialog openFileDialog1;
        private NumericUpDown commAddr;
        private Label label9;
        private Label label11;
        private Label label10;
        private NumericUpDown thrLoCtrl;
        private NumericUpDown thrHiCtrl;
        private Label label12;
        private NumericUpDown extAlarmCtrl;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar progressBar;
        private ToolStripStatusLabel statusLabel;
        private Label label14;
        private NumericUpDown thrBkgCtrl;
        private ToolTip getstatustooltip;
        private TabControl tabMain;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private RichTextBox logTextBox;
        private Panel panel1;
        private GroupBox groupBox3;
        private PictureBox alarmMark;
        private PictureBox logo;
        private GroupBox groupBox4;
        private RichTextBox deviceStatusText;
        private Label label6;
        private MenuStrip mainMenu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem clearDataToolStripMenuItem;
        private ToolStripMenuItem followSignalToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem noteToolStripMenuItem;
        private ToolStripMenuItem advancedModeToolStripMenuItem;
        private MaskedTextBox devnameCtrl;
        private GroupBox groupBox_AdvPar;
        private NumericUpDown devaddrCtrl;
        private Label lblDevAddr;
        private ComboBox commLinkType;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem calibrationToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.Timer currTime;
        private ToolStripStatusLabel timeLabel;
        private ToolTip toolTip1;
        private Label lblDevAddress;
        private ComboBox cmbDevice;
        private Button btnConnect;
        private ToolStripMenuItem vizualizeLogToolStripMenuItem;
        private MaskedTextBox ipInput;
        private Label lblLat;
        private TextBox txtLong;
        private TextBox txtLat;
        private Label lblLong;
        private HelpProvider helpProvider1;
        private TabControl tabAdvanced;
        private TabPage tabPgVal;
        private NumericUpDown ctrlRfDistanceInCm;
        private Label lblRfdist;
        private NumericUpDown calibrACtrl;
        private NumericUpDown ctrlRowDistanceInCm;
        private NumericUpDown sbshiftCtrl;
        private Label label5;
        private Label label13;
        private Label lblDist;
        private Label label3;
        private NumericUpDown dacShiftCtrl;
        private Label label8;
        private NumericUpDown tauCtrl;
        private NumericUpDown integrationCtrl;
        private NumericUpDown accumCtrl;
        private NumericUpDown pauseCtrl;
        private Label label2;
        private Label label1;
        private Label label24;
        private CheckBox chkTurnResr;
        private CheckBox chkOnAnalogPower;
        private CheckBox chkUseAnalog;
        private CheckBox chkReverse;
        private ToolStripMenuItem firmwareManagementToolStripMenuItem;
        private Button btnSave;
        private TabPage tabRD;
        private CheckBox chkADCPower;
        private CheckBox ledCtrl;
        private Label label17;
        private NumericUpDown ctrlAngRangeLo;
        private Label label16;
        private NumericUpDown ctrlAngRangeHi;
        private CheckBox bkgCtrl;
        private CheckBox alarmCtrl;
        private CheckBox chkAlrmRelay;
        private CheckBox chkAnalAsDigit;
        private CheckBox chkADCTest;
        private CheckBox emulCtrl;
        private CheckBox chkSigBkg;
        private ToolStripMenuItem mapToolStripMenuItem;
        private TabPage tabMap;
        private Panel panel2;
        private WebBrowser webMap;
        private ToolStripMenuItem controllersFullStateToolStripMenuItem;
        private Panel pnlControllersInfo;
        private Button btnReadFullState;
        private TreeView treeControllersFullState;
        private Button btnStopReadingFullState;
        private Panel pnlFirmware;
        private Button btnCloseFrmw;
        private Button btnLoad;
        private Button btnErase;
        private Label lblLastVersion;
        private ToolStripMenuItem installLicenseToolStripMenuItem;
        private CheckBox chkDelAbSpikes;
        private CheckBox chkDelSpikeOfSignal;
        private ToolStripMenuItem logNameToolStripMenuItem;
        private PictureBox pictureBox1;
        private ComboBox cmbBaudRate;
        private TabPage tabPgSts;
        private RichTextBox lbtLastStatus;
        private ToolStripMenuItem displayBkgAxisToolStripMenuItem;
        private ToolStripMenuItem saveAllLogToolStripMenuItem;
        private Label label19;
        private Label label18;
        private CheckBox distcalibCtrl;
        private CheckBox refcalibCtrl;
        private NumericUpDown ctrlBkgToSig;
        private NumericUpDown ctrlAdcRange;
        private CheckBox chkFollowThr;
        private CheckBox chk0_20Range;
        private GroupBox groupBox5;
        private GroupBox groupBoxOfSignalParams;
        private Label label23;
        private Label label22;
        private TextBox SC_SAMPLES;
        private TextBox BA_SAMPLES;
        private TextBox BC_SAMPLES;
        private TextBox SA_SAMPLES;
        private TextBox SC_SPIKES;
        private TextBox BA_SPIKES;
        private TextBox BC_SPIKES;
        private TextBox SA_SPIKES;
        private TextBox SC_AVR;
        private TextBox BA_AVR;
        private TextBox BC_AVR;
        private TextBox SA_AVR;
        private TextBox SC_STD;
        private TextBox BA_STD;
        private TextBox BC_STD;
        private TextBox SA_STD;
        private TextBox SC_CV;
        private TextBox BA_CV;
        private TextBox BC_CV;
        private TextBox SA_CV;
        private Label label21;
        private Label label20;
        private Label label15;
        private Label label7;
        private Label label4;
        private PictureBox pictureBox2;
        private RadioButton rbFRAM;
        private RadioButton rbEEPROM;
        private RadioButton rbFLASH;
        private RadioButton rbRAM;
        public GroupBox groupBox_NonVolMem;

        /// <summary>
        /// Calls a script function in the loaded map page that matches the stored status, using the
        /// same five cases as the DeviceStatus setter.
        /// </summary>
        private void SwitchMapIcon()
        {
            // Document is null until the browser has loaded a page, and no script call is made
            // before then.
            if (webMap.Document != null)
            {
                switch (lastdevStatus)
                {
                    case RowHelper.devStatus.OK:
                        webMap.Document.InvokeScript("SetGood");
                        break;
                    case RowHelper.devStatus.UNKNOWN:
                        webMap.Document.InvokeScript("SetWait");
                        break;
                    case RowHelper.devStatus.NO_CONNECTION:
                        webMap.Document.InvokeScript("SetOff");
                        break;
                    case RowHelper.devStatus.ALARM:
                        webMap.Document.InvokeScript("SetAlarm");
                        break;
                    default:
                        webMap.Document.InvokeScript("SetError");
                        break;
                }
            }
        }

        /// <summary>
        /// Startup: single-instance check first, then logging, then restoring the saved connection
        /// choices.
        /// </summary>
        private void MainWnd_Load(object sender, EventArgs e)
        {
            // Waits up to three seconds for the shared mutex. Failure means another instance holds
            // it, and the form closes before any log is started.
            if (!rowManagerMutex.WaitOne(TimeSpan.FromSeconds(3), false))
            {
                DialogResult result = MessageBox.Show($"RowManager or RowConfigurator is already running on your system." +
                    $"\nPlease close RowManager and restart RowConfigurator.", "Press OK to exit",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button3);
                // Lets FormClosing skip the quit prompt and the shutdown steps, which would
                // otherwise use a log and a mutex this instance never took.
                skipExit = true;
                Close();
                return;
            }

            programLog = new Log(Program.appName, Program.PublishVersion);
            programLog.SetLogDir(logFilesDir);
            programLog.SetFontSize(1);
            // Log files go to a per-name folder under the user documents directory, with file
            // names built from the program-log prefix.
            programLog.SetPolicy(Log.Policy.FILEGENNAMED_DBPOLICY, appUserDocsDir + @"\Logs\{0}\",
                Log.ProgLogPrefix + "{0}");
            // The log name carries today's date, so each day gets its own file, and resetLog
            // decides whether an existing one is started over.
            programLog.StartLogging(string.Format(Log.ProgLogPrefix + "{0}", DateTime.Now.ToString("yyyy-MM-dd")), resetLog);
            programLog.LogStandardAppStart();

            Text = "Row configuration software " + Program.CurrentVersion;

            // Connection type index: 1 is FTDI, 2 is serial and 3 is TCP, matching
            // PrepareConnData.
            commLinkType.SelectedIndex = Properties.Settings.Default.lastConnType;
            cmbBaudRate.Text = Properties.Settings.Default.baudrate.ToString();
            commAddr.Value = Properties.Settings.Default.lastaddr;

            // For TCP the saved link string is an IP address for the masked text box; for the
            // other types it is a device name selected in the combo box.
            if (Properties.Settings.Default.lastConnType == 3)
            {
                ipInput.Text = Properties.Settings.Default.lastlink;
            }
            else
            {
                cmbDevice.SelectedItem = Properties.Settings.Default.lastlink;
            }

            // Starts with controls limited to the default user-level permissions.
            UpdateControlsByPermissions(false);

            // Hooked here so map status scripts can be run once the page has loaded.
            webMap.DocumentCompleted += webMap_DocumentCompleted;

            lbtLastStatus.SelectionAlignment = HorizontalAlignment.Center;
        }

       
        /// <summary>
        /// Closing is two-stage while polling runs: this call is cancelled and the worker is
        /// stopped, and RunWorkerCompleted closes the form again, which then reaches the
        /// confirmation branch.
        /// </summary>
        private void MainWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (dataReadThread.IsBusy)
            {
                dataReadThread.CancelAsync();
                forceClose = true;
                e.Cancel = true;
            }
            else if (!skipExit)
            {
                // The user can still back out; only a Yes answer runs the shutdown steps below.
                DialogResult result = MessageBox.Show($"Do you want to quit?", "Exit?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);

                if (result != DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                    // Saves settings first, which keeps the baud rate and last link stored by
                    // PrepareConnData.
                    Properties.Settings.Default.Save();

                    stopDevLog();

                    rowd.Dispose();

                    programLog.LogOkInfo($"<li><dt> Application ended (ID:{Thread.CurrentThread.ManagedThreadId}).</li><br/><br/>");
                    programLog.Stop();

                    // Released last, so another instance cannot start until logs are stopped and
                    // data is disposed.
                    rowManagerMutex.ReleaseMutex();
                }
            }
        }
        /// <summary>
        /// Raised by the link when communication fails; the sender's text becomes the status
        /// message.
        /// </summary>
        private void link_CommunicationError(object sender, EventArgs e)
        {
            if (!Disposing && !IsDisposed) // prevent crash on form closing
                Invoke((Action) (() =>
                {
                    statusLabel.Text = sender.ToString();
                    calibrationToolStripMenuItem.Enabled = false;
                    EndOfOperation();
                    // Start stays disabled until a later connection succeeds; RunWorkerCompleted
                    // re-enables it only when the status is not NO_CONNECTION.
                    button_Start.Enabled = false;
                    DeviceStatus = RowHelper.devStatus.NO_CONNECTION;
                }));
        }

        /// <summary>
        /// Resets the progress bar at the start of each transfer.
        /// </summary>
        private void link_BeginTransfer(object sender, EventArgs e)
        {
            if (!Disposing && !IsDisposed) // prevent crash on form closing
                Invoke((Action) (() =>
                {
                    statusLabel.Text = "Sending command, please wait...";
                    progressBar.Value = 0;

                    // Forces a repaint so the message shows before the transfer blocks the UI.
                    Update();
                }));
        }

        /// <summary>
        /// Raised after each command of a batch to move the progress bar and to end the operation
        /// after the last one.
        /// </summary>
        private void link_CommandSend(object sender, CommandSendEventArgs e)
        {
            int result;
            double val;
            if (!Disposing && !IsDisposed) // prevent crash on form closing
                Invoke((Action) (() =>
                {
                    // The bar only moves when its Tag holds a number. Percent is index over total,
                    // so command 3 of 4 gives 75.0, formatted "75", and values outside 0 to 100
                    // are ignored.
                    if (progressBar.Tag != null && (double.TryParse(progressBar.Tag.ToString(), out val) &&
                                                    (int.TryParse(((double) e.CommandIndex/e.TotalCommands*100).ToString("F0"), out result) &&
                                                     (result >= 0 && result <= 100))))
                        progressBar.Value = result;

                    // Equal index and total marks the last command of the batch.
                    if (e.CommandIndex == e.TotalCommands)
                    {
                        EndOfOperation();
                    }
                }));
        }

        /// <summary>
        /// Opens the link chosen in the type box and stores the link string for the next start.
        /// </summary>
        private void PrepareConnData()
        {
            uint baud = 0;

            // An unparsable or zero baud rate falls back to 57600, and only a valid non-zero entry
            // is saved to settings.
            uint.TryParse(cmbBaudRate.Text, out baud);
            if (baud != 0)
                Properties.Settings.Default.baudrate = (int)baud;
            else
                baud = 57600;

            // Index 0, or any index other than 1 to 3, opens no link.
            if (commLinkType.SelectedIndex == 1)
            {
                
                link.OpenLink(new FtdiLink(cmbDevice.SelectedItem.ToString(), baud));
                Properties.Settings.Default.lastlink = cmbDevice.SelectedItem.ToString();
            }
            else if (commLinkType.SelectedIndex == 2)
            {
                link.OpenLink(new SerialLink(cmbDevice.SelectedItem.ToString(), baud));
                Properties.Settings.Default.lastlink = cmbDevice.SelectedItem.ToString();
            }
            else if (commLinkType.SelectedIndex == 3)
            {
                // The masked box pads empty positions with spaces, so they are removed before the
                // address is used.
                string ip = ipInput.Text.Replace(" ", "");
                link.OpenLink(new TcpLink(ip));
                Properties.Settings.Default.lastlink = ip;
            }
        }

        private void EraseConnAndData()
        {
            link.ReleaseLink();
        }

        /// <summary>
        /// Runs after the polling loop exits, whether by cancellation or otherwise.
        /// </summary>
        private void dataReadThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            button_Start.Text = "START";
            // The Start button and calibration menu come back only if the link did not fail, since
            // link_CommunicationError disabled them.
            if(!(DeviceStatus == RowHelper.devStatus.NO_CONNECTION))
            {
                button_Start.Enabled = true;
                calibrationToolStripMenuItem.Enabled = true;
            }

            programLog.LogOkInfo($"<li><dt> {rowd.LastDevName}: Thread_Work end: OK.");
            
            // Finishes a close that FormClosing had deferred while the worker was running.
            if (forceClose)
            {
                Close();
            }
        }
        
        /// <summary>
        /// Polling loop on the worker thread: each UI control it reads is fetched through Invoke,
        /// and it ends only when cancellation is requested.
        /// </summary>
        private void dataReadThread_DoWork(object sender, DoWorkEventArgs e)
        {
            programLog.LogOkInfo($"<li><dt> {rowd.LastDevName}: Thread_Work start: OK " +
                $"(ID:{Thread.CurrentThread.ManagedThreadId}).");

            // Clears the chart once at the start of a polling session.
            if (!Disposing && !IsDisposed) Invoke((Action)(() => { CleanGraph(); }));

            while (true)
            {
                // Cancellation is checked once per pass, so stopping can wait up to one full
                // request and sleep.
                if (dataReadThread.CancellationPending)      //check if we were asked to cansel
                {
                    e.Cancel = true;
                    break;
                }


                // The cast applies before the shift, so the ADC range value is shifted right by
                // three bits; 200 becomes 25.
                rowd.decForChoosingTest = (byte)(decimal)Invoke((Func<decimal>)(() => ctrlAdcRange.Value)) >> 3;                               

                const int tries = 1;
                const int extraTimeout = 0;
                byte[] reply;
                // One try with no extra timeout, so a failed request is not retried within this
                // pass and the loop simply waits for the next one.
                var result = link.Communicate(Row_Interface.CMD__GET_STATE_DATA((byte)(decimal)Invoke((Func<decimal>)(() => commAddr.Value))), out reply, tries, extraTimeout);
                
                if (result)
                {
                    // The reply begins with a State_t record laid out as the device sends it.
                    st = RowHelper.ByteArrayToStructure<State_t>(reply);

                    SetControlsFromState(false);

                    // Whatever follows the State_t record is sample data; a reply 32 bytes longer
                    // than the struct holds four 8-byte samples.
                    var size = Marshal.SizeOf(typeof(State_t));
                    var n = reply.Length - size;
                    if (n > 0)
                    {
                        var samples = new byte[n];
                        Array.Copy(reply, size, samples, 0, n);

                        // Each 8-byte chunk is read as one RowData sample.
                        foreach (var chunk in samples.Chunkify(8).ToList())
                        {
                            var rowdata = RowHelper.ByteArrayToStructure<RowData>(chunk);

                            // Infinite signal or background values are stored as 0 so they do not
                            // distort the chart and statistics.
                            if (float.IsInfinity(rowdata.Sig))
                            {
                                rowdata.Sig = 0;
                            }
                            if (float.IsInfinity(rowdata.Bkg))
                            {
                                rowdata.Bkg = 0;
                            }

                            rowd.AddAdcData(rowdata);
                            // Each sample is paired with the status current at that moment.
                            rowd.AddDevStatus(DeviceStatus);
                        }

                        // The whole sample block is logged with state, parameters, controller type
                        // and link type, then signal statistics are computed from the same block.
                        rowd.WriteLog(samples, st, DeviceStatus, paramsT, ct, link.GetLinkType(), logNote);
                        rowd.CalcSignalFeatures(paramsT, samples);
                        SetSignalFeatures();
                    }

                   
                    // The chart is redrawn only after a successful reply.
                    if (!Disposing && !IsDisposed) Invoke((Action)(() => { ShowChart(rowd, ""); }));
                }

                //for ranging: run additional thread
                var isRdRequired = (paramsT.measparams.sRangeFinderDistanceInMm != 0 && (paramsT.commparams.devaddr == 1));
                // Seconds between rangefinder polls.
                const int delay = 10;
                var diff = DateTime.Now - lastRangeFinderPollingTime;
                var isRdTimeToPoll = diff.TotalSeconds > delay;
                // Polls only when a rangefinder distance is set and the device address is 1, and
                // at most once every ten seconds.
                if (isRdRequired && isRdTimeToPoll)
                {
                    lastRangeFinderPollingTime = DateTime.Now;
                    // Sent on a thread-pool thread so the loop does not wait for the rangefinder.
                    ThreadPool.QueueUserWorkItem(o =>
                    {
                        link.Communicate(Senix_Interface.CMD__SENIX_POLL(), 0);
                    });
                }




                // Loop delay is built from the device accumulation time.
                int delayInMs = paramsT.measparams.usAccumulation;
                // The accumulation time is doubled unless interface is 6, program is at least 30
                // and the background-to-signal divider is non-zero.
                if (ct.byInterface != 6 || ct.byProgram < 30 || paramsT.measparams.fBkg2SigDivider == 0)
                    delayInMs *= 2;

                int delayEXTRA = delayInMs + paramsT.measparams.usPause;

                // Scaled by ten to milliseconds; accumulation 50 doubled to 100, plus pause 20,
                // gives 120 and a 1200 ms sleep.
                delayEXTRA *= 10;

                Thread.Sleep(delayEXTRA);

                // Forces a collection after each pass, after the sample arrays and reply buffer of
                // that pass have been released.
                GC.Collect();
            }
        }

    }
}
