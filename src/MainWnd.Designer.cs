namespace RowConfigurator
{
    partial class MainWnd
    {
        public MainWnd()
        {
            InitializeComponent();
            link.CommunicationError += LinkOnCommunicationError;
            link.BeginTransfer += link_BeginTransfer;
            link.CommandSend += LinkOnCommandSendProgress;
            UpdateConnectStatus(false);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea("ChartArea1");
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend("Legend1");
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series("Signal");
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series("Background");
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.dataReadThread = new System.ComponentModel.BackgroundWorker();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button_Set = new System.Windows.Forms.Button();
            this.button_Start = new System.Windows.Forms.Button();
            this.button_Reset = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button_Get = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.commAddr = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.thrLoCtrl = new System.Windows.Forms.NumericUpDown();
            this.thrHiCtrl = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.extAlarmCtrl = new System.Windows.Forms.NumericUpDown();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.label14 = new System.Windows.Forms.Label();
            this.thrBkgCtrl = new System.Windows.Forms.NumericUpDown();
            this.getstatustooltip = new System.Windows.Forms.ToolTip(this.components);
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.logTextBox = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.alarmMark = new System.Windows.Forms.PictureBox();
            this.logo = new System.Windows.Forms.PictureBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.deviceStatusText = new System.Windows.Forms.RichTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.followSignalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.advancedModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devnameCtrl = new System.Windows.Forms.MaskedTextBox();
            this.groupBox_AdvPar = new System.Windows.Forms.GroupBox();
            this.devaddrCtrl = new System.Windows.Forms.NumericUpDown();
            this.lblDevAddr = new System.Windows.Forms.Label();
            this.commLinkType = new System.Windows.Forms.ComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.calibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.currTime = new System.Windows.Forms.Timer(this.components);
            this.timeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblDevAddress = new System.Windows.Forms.Label();
            this.cmbDevice = new System.Windows.Forms.ComboBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.vizualizeLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ipInput = new System.Windows.Forms.MaskedTextBox();
            this.lblLat = new System.Windows.Forms.Label();
            this.txtLong = new System.Windows.Forms.TextBox();
            this.txtLat = new System.Windows.Forms.TextBox();
            this.lblLong = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.components.Add(this.helpProvider1);
            this.tabAdvanced = new System.Windows.Forms.TabControl();
            this.tabPgVal = new System.Windows.Forms.TabPage();
            this.ctrlRfDistanceInCm = new System.Windows.Forms.NumericUpDown();
            this.lblRfdist = new System.Windows.Forms.Label();
            this.calibrACtrl = new System.Windows.Forms.NumericUpDown();
            this.ctrlRowDistanceInCm = new System.Windows.Forms.NumericUpDown();
            this.sbshiftCtrl = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lblDist = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dacShiftCtrl = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.tauCtrl = new System.Windows.Forms.NumericUpDown();
            this.integrationCtrl = new System.Windows.Forms.NumericUpDown();
            this.accumCtrl = new System.Windows.Forms.NumericUpDown();
            this.pauseCtrl = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.chkTurnResr = new System.Windows.Forms.CheckBox();
            this.chkOnAnalogPower = new System.Windows.Forms.CheckBox();
            this.chkUseAnalog = new System.Windows.Forms.CheckBox();
            this.chkReverse = new System.Windows.Forms.CheckBox();
            this.firmwareManagementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSave = new System.Windows.Forms.Button();
            this.tabRD = new System.Windows.Forms.TabPage();
            this.chkADCPower = new System.Windows.Forms.CheckBox();
            this.ledCtrl = new System.Windows.Forms.CheckBox();
            this.label17 = new System.Windows.Forms.Label();
            this.ctrlAngRangeLo = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.ctrlAngRangeHi = new System.Windows.Forms.NumericUpDown();
            this.bkgCtrl = new System.Windows.Forms.CheckBox();
            this.alarmCtrl = new System.Windows.Forms.CheckBox();
            this.chkAlrmRelay = new System.Windows.Forms.CheckBox();
            this.chkAnalAsDigit = new System.Windows.Forms.CheckBox();
            this.chkADCTest = new System.Windows.Forms.CheckBox();
            this.emulCtrl = new System.Windows.Forms.CheckBox();
            this.chkSigBkg = new System.Windows.Forms.CheckBox();
            this.mapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabMap = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.webMap = new System.Windows.Forms.WebBrowser();
            this.controllersFullStateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlControllersInfo = new System.Windows.Forms.Panel();
            this.btnReadFullState = new System.Windows.Forms.Button();
            this.treeControllersFullState = new System.Windows.Forms.TreeView();
            this.btnStopReadingFullState = new System.Windows.Forms.Button();
            this.pnlFirmware = new System.Windows.Forms.Panel();
            this.btnCloseFrmw = new System.Windows.Forms.Button();
            this.btnLoad = new System.Windows.Forms.Button();
            this.btnErase = new System.Windows.Forms.Button();
            this.lblLastVersion = new System.Windows.Forms.Label();
            this.installLicenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkDelAbSpikes = new System.Windows.Forms.CheckBox();
            this.chkDelSpikeOfSignal = new System.Windows.Forms.CheckBox();
            this.logNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmbBaudRate = new System.Windows.Forms.ComboBox();
            this.tabPgSts = new System.Windows.Forms.TabPage();
            this.lbtLastStatus = new System.Windows.Forms.RichTextBox();
            this.displayBkgAxisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.distcalibCtrl = new System.Windows.Forms.CheckBox();
            this.refcalibCtrl = new System.Windows.Forms.CheckBox();
            this.ctrlBkgToSig = new System.Windows.Forms.NumericUpDown();
            this.ctrlAdcRange = new System.Windows.Forms.NumericUpDown();
            this.chkFollowThr = new System.Windows.Forms.CheckBox();
            this.chk0_20Range = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBoxOfSignalParams = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.SC_SAMPLES = new System.Windows.Forms.TextBox();
            this.BA_SAMPLES = new System.Windows.Forms.TextBox();
            this.BC_SAMPLES = new System.Windows.Forms.TextBox();
            this.SA_SAMPLES = new System.Windows.Forms.TextBox();
            this.SC_SPIKES = new System.Windows.Forms.TextBox();
            this.BA_SPIKES = new System.Windows.Forms.TextBox();
            this.BC_SPIKES = new System.Windows.Forms.TextBox();
            this.SA_SPIKES = new System.Windows.Forms.TextBox();
            this.SC_AVR = new System.Windows.Forms.TextBox();
            this.BA_AVR = new System.Windows.Forms.TextBox();
            this.BC_AVR = new System.Windows.Forms.TextBox();
            this.SA_AVR = new System.Windows.Forms.TextBox();
            this.SC_STD = new System.Windows.Forms.TextBox();
            this.BA_STD = new System.Windows.Forms.TextBox();
            this.BC_STD = new System.Windows.Forms.TextBox();
            this.SA_STD = new System.Windows.Forms.TextBox();
            this.SC_CV = new System.Windows.Forms.TextBox();
            this.BA_CV = new System.Windows.Forms.TextBox();
            this.BC_CV = new System.Windows.Forms.TextBox();
            this.SA_CV = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.rbFRAM = new System.Windows.Forms.RadioButton();
            this.rbEEPROM = new System.Windows.Forms.RadioButton();
            this.rbFLASH = new System.Windows.Forms.RadioButton();
            this.rbRAM = new System.Windows.Forms.RadioButton();
            this.groupBox_NonVolMem = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.groupBox_AdvPar.SuspendLayout();
            this.tabAdvanced.SuspendLayout();
            this.tabPgVal.SuspendLayout();
            this.tabRD.SuspendLayout();
            this.tabMap.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlControllersInfo.SuspendLayout();
            this.pnlFirmware.SuspendLayout();
            this.tabPgSts.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBoxOfSignalParams.SuspendLayout();
            this.groupBox_NonVolMem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.commAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thrLoCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thrHiCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.extAlarmCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thrBkgCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devaddrCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlRfDistanceInCm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibrACtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlRowDistanceInCm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbshiftCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dacShiftCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tauCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integrationCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accumCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pauseCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlAngRangeLo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlAngRangeHi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlBkgToSig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlAdcRange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(1164, 24);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.vizualizeLogToolStripMenuItem,
            this.logNameToolStripMenuItem,
            this.saveAllLogToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.openToolStripMenuItem.Text = "Open";
            // 
            // vizualizeLogToolStripMenuItem
            // 
            this.vizualizeLogToolStripMenuItem.Name = "vizualizeLogToolStripMenuItem";
            this.vizualizeLogToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.vizualizeLogToolStripMenuItem.Text = "Vizualize log";
            this.vizualizeLogToolStripMenuItem.Click += new System.EventHandler(this.vizualizeLogToolStripMenuItem_Click);
            // 
            // logNameToolStripMenuItem
            // 
            this.logNameToolStripMenuItem.Name = "logNameToolStripMenuItem";
            this.logNameToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.logNameToolStripMenuItem.Text = "Log name";
            this.logNameToolStripMenuItem.Click += new System.EventHandler(this.logNameToolStripMenuItem_Click);
            // 
            // saveAllLogToolStripMenuItem
            // 
            this.saveAllLogToolStripMenuItem.CheckOnClick = true;
            this.saveAllLogToolStripMenuItem.Name = "saveAllLogToolStripMenuItem";
            this.saveAllLogToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.saveAllLogToolStripMenuItem.Text = "Save all log";
            this.saveAllLogToolStripMenuItem.Click += new System.EventHandler(this.saveAllLogToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(227, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearDataToolStripMenuItem,
            this.followSignalToolStripMenuItem,
            this.displayBkgAxisToolStripMenuItem,
            this.mapToolStripMenuItem,
            this.controllersFullStateToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // clearDataToolStripMenuItem
            // 
            this.clearDataToolStripMenuItem.Name = "clearDataToolStripMenuItem";
            this.clearDataToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.clearDataToolStripMenuItem.Text = "Clear data";
            this.clearDataToolStripMenuItem.Click += new System.EventHandler(this.clearDataToolStripMenuItem_Click);
            // 
            // followSignalToolStripMenuItem
            // 
            this.followSignalToolStripMenuItem.CheckOnClick = true;
            this.followSignalToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.followSignalToolStripMenuItem.Checked = true;
            this.followSignalToolStripMenuItem.Name = "followSignalToolStripMenuItem";
            this.followSignalToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.followSignalToolStripMenuItem.Text = "Follow signal";
            // 
            // displayBkgAxisToolStripMenuItem
            // 
            this.displayBkgAxisToolStripMenuItem.CheckOnClick = true;
            this.displayBkgAxisToolStripMenuItem.Name = "displayBkgAxisToolStripMenuItem";
            this.displayBkgAxisToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.displayBkgAxisToolStripMenuItem.Text = "Display background axis";
            this.displayBkgAxisToolStripMenuItem.CheckedChanged += new System.EventHandler(this.displayBkgAxisToolStripMenuItem_CheckedChanged);
            // 
            // mapToolStripMenuItem
            // 
            this.mapToolStripMenuItem.Name = "mapToolStripMenuItem";
            this.mapToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.mapToolStripMenuItem.Text = "Map";
            this.mapToolStripMenuItem.Click += new System.EventHandler(this.mapToolStripMenuItem_Click);
            // 
            // controllersFullStateToolStripMenuItem
            // 
            this.controllersFullStateToolStripMenuItem.Name = "controllersFullStateToolStripMenuItem";
            this.controllersFullStateToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.controllersFullStateToolStripMenuItem.Text = "Controllers full state";
            this.controllersFullStateToolStripMenuItem.Click += new System.EventHandler(this.controllersFullStateToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.noteToolStripMenuItem,
            this.advancedModeToolStripMenuItem,
            this.calibrationToolStripMenuItem,
            this.firmwareManagementToolStripMenuItem,
            this.installLicenseToolStripMenuItem,
            this.toolStripMenuItem1});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            // 
            // noteToolStripMenuItem
            // 
            this.noteToolStripMenuItem.Name = "noteToolStripMenuItem";
            this.noteToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.noteToolStripMenuItem.Text = "Note";
            this.noteToolStripMenuItem.Click += new System.EventHandler(this.noteToolStripMenuItem_Click);
            // 
            // advancedModeToolStripMenuItem
            // 
            this.advancedModeToolStripMenuItem.CheckOnClick = true;
            this.advancedModeToolStripMenuItem.Name = "advancedModeToolStripMenuItem";
            this.advancedModeToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.advancedModeToolStripMenuItem.Text = "Advanced mode";
            this.advancedModeToolStripMenuItem.Click += new System.EventHandler(this.advancedModeToolStripMenuItem_Click);
            // 
            // calibrationToolStripMenuItem
            // 
            this.calibrationToolStripMenuItem.Name = "calibrationToolStripMenuItem";
            this.calibrationToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.calibrationToolStripMenuItem.Text = "Calibration";
            this.calibrationToolStripMenuItem.Click += new System.EventHandler(this.calibrationToolStripMenuItem_Click);
            // 
            // firmwareManagementToolStripMenuItem
            // 
            this.firmwareManagementToolStripMenuItem.Name = "firmwareManagementToolStripMenuItem";
            this.firmwareManagementToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.firmwareManagementToolStripMenuItem.Text = "Firmware management";
            this.firmwareManagementToolStripMenuItem.Click += new System.EventHandler(this.firmwareManagementToolStripMenuItem_Click);
            // 
            // installLicenseToolStripMenuItem
            // 
            this.installLicenseToolStripMenuItem.Name = "installLicenseToolStripMenuItem";
            this.installLicenseToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.installLicenseToolStripMenuItem.Text = "Install license";
            this.installLicenseToolStripMenuItem.Click += new System.EventHandler(this.installLicenseToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItem1.Text = "Settings";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar,
            this.statusLabel,
            this.timeLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 739);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1164, 22);
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(150, 16);
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(880, 17);
            this.statusLabel.Spring = true;
            this.statusLabel.Text = "Ready";
            this.progressBar.Tag = "0";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // timeLabel
            // 
            this.timeLabel.Name = "timeLabel";
            this.timeLabel.Size = new System.Drawing.Size(120, 17);
            this.timeLabel.Text = "00:00:00";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBoxOfSignalParams);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox_NonVolMem);
            this.panel1.Controls.Add(this.groupBox_AdvPar);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.AutoScroll = true;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(476, 715);
            this.panel1.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label24);
            this.groupBox2.Controls.Add(this.commLinkType);
            this.groupBox2.Controls.Add(this.lblDevAddress);
            this.groupBox2.Controls.Add(this.cmbDevice);
            this.groupBox2.Controls.Add(this.ipInput);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.commAddr);
            this.groupBox2.Controls.Add(this.cmbBaudRate);
            this.groupBox2.Controls.Add(this.btnConnect);
            this.groupBox2.Controls.Add(this.button_Get);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(450, 84);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.Text = "Connection";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(10, 23);
            this.label24.Name = "label24";
            this.label24.Text = "Link";
            // 
            // commLinkType
            // 
            this.commLinkType.Items.AddRange(new object[] {
            "None",
            "FTDI",
            "COM",
            "TCP/IP"});
            this.commLinkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.commLinkType.FormattingEnabled = true;
            this.commLinkType.Location = new System.Drawing.Point(62, 20);
            this.commLinkType.Name = "commLinkType";
            this.commLinkType.Size = new System.Drawing.Size(90, 21);
            this.commLinkType.TabIndex = 0;
            this.toolTip1.SetToolTip(this.commLinkType, "Link type");
            this.commLinkType.SelectedIndexChanged += new System.EventHandler(this.commLinkType_SelectedIndexChanged);
            // 
            // lblDevAddress
            // 
            this.lblDevAddress.Location = new System.Drawing.Point(155, 23);
            this.lblDevAddress.Name = "lblDevAddress";
            this.lblDevAddress.Size = new System.Drawing.Size(105, 15);
            this.lblDevAddress.Text = "";
            this.lblDevAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbDevice
            // 
            this.cmbDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDevice.FormattingEnabled = true;
            this.cmbDevice.Location = new System.Drawing.Point(262, 20);
            this.cmbDevice.Name = "cmbDevice";
            this.cmbDevice.Size = new System.Drawing.Size(178, 21);
            this.cmbDevice.TabIndex = 1;
            this.cmbDevice.Visible = false;
            // 
            // ipInput
            // 
            this.ipInput.Location = new System.Drawing.Point(262, 20);
            this.ipInput.Mask = "";
            this.ipInput.Name = "ipInput";
            this.ipInput.Size = new System.Drawing.Size(178, 20);
            this.ipInput.TabIndex = 2;
            this.ipInput.Text = "127.0.0.1:5020";
            this.ipInput.Visible = false;
            this.ipInput.Leave += new System.EventHandler(this.ipInput_Leave);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(10, 55);
            this.label9.Name = "label9";
            this.label9.Text = "Address";
            // 
            // commAddr
            // 
            this.commAddr.Location = new System.Drawing.Point(62, 52);
            this.commAddr.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.commAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.commAddr.Name = "commAddr";
            this.commAddr.Size = new System.Drawing.Size(55, 20);
            this.commAddr.TabIndex = 3;
            this.commAddr.ThousandsSeparator = false;
            this.commAddr.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.toolTip1.SetToolTip(this.commAddr, "Device address on the RS485 bus");
            this.commAddr.Leave += new System.EventHandler(this.commAddr_Leave);
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.Items.AddRange(new object[] {
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cmbBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaudRate.FormattingEnabled = true;
            this.cmbBaudRate.Location = new System.Drawing.Point(123, 51);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.Size = new System.Drawing.Size(80, 21);
            this.cmbBaudRate.TabIndex = 4;
            this.toolTip1.SetToolTip(this.cmbBaudRate, "Baud rate");
            this.cmbBaudRate.SelectedIndexChanged += new System.EventHandler(this.cmbBaudRate_SelectedIndexChanged);
            // 
            // btnConnect
            // 
            this.btnConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnConnect.Location = new System.Drawing.Point(250, 48);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(95, 27);
            this.btnConnect.TabIndex = 5;
            this.btnConnect.Text = "CONNECT";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.btnConnect, "Connect to / disconnect from the device");
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // button_Get
            // 
            this.button_Get.Location = new System.Drawing.Point(350, 48);
            this.button_Get.Name = "button_Get";
            this.button_Get.Size = new System.Drawing.Size(90, 27);
            this.button_Get.TabIndex = 6;
            this.button_Get.Text = "GET";
            this.button_Get.UseVisualStyleBackColor = true;
            this.getstatustooltip.SetToolTip(this.button_Get, "Read the parameters and the status from the device");
            this.button_Get.Click += new System.EventHandler(this.button_Get_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.thrHiCtrl);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.thrLoCtrl);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.extAlarmCtrl);
            this.groupBox1.Controls.Add(this.lblDist);
            this.groupBox1.Controls.Add(this.ctrlRowDistanceInCm);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.thrBkgCtrl);
            this.groupBox1.Controls.Add(this.devnameCtrl);
            this.groupBox1.Controls.Add(this.button_Set);
            this.groupBox1.Controls.Add(this.btnSave);
            this.groupBox1.Controls.Add(this.button_Reset);
            this.groupBox1.Controls.Add(this.button_Start);
            this.groupBox1.Controls.Add(this.lblLat);
            this.groupBox1.Controls.Add(this.txtLat);
            this.groupBox1.Controls.Add(this.lblLong);
            this.groupBox1.Controls.Add(this.txtLong);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(3, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(450, 172);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.Text = "Parameters";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 25);
            this.label10.Name = "label10";
            this.label10.Text = "Alarm threshold high";
            // 
            // thrHiCtrl
            // 
            this.thrHiCtrl.Location = new System.Drawing.Point(160, 22);
            this.thrHiCtrl.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.thrHiCtrl.Name = "thrHiCtrl";
            this.thrHiCtrl.Size = new System.Drawing.Size(105, 20);
            this.thrHiCtrl.TabIndex = 0;
            this.thrHiCtrl.ThousandsSeparator = false;
            this.helpProvider1.SetHelpString(this.thrHiCtrl, "Signal level above which the alarm is raised");
            this.helpProvider1.SetShowHelp(this.thrHiCtrl, true);
            this.thrHiCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.thrHiCtrl_KeyPress);
            this.thrHiCtrl.Leave += new System.EventHandler(this.thrHiCtrl_Leave);
            this.thrHiCtrl.ValueChanged += new System.EventHandler(this.thrHiCtrl_ValueChanged);
            this.thrHiCtrl.ValueChanged += new System.EventHandler(this.thrHiCtrl_ValueChanged_1);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 51);
            this.label11.Name = "label11";
            this.label11.Text = "Alarm threshold low";
            // 
            // thrLoCtrl
            // 
            this.thrLoCtrl.Location = new System.Drawing.Point(160, 48);
            this.thrLoCtrl.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.thrLoCtrl.Name = "thrLoCtrl";
            this.thrLoCtrl.Size = new System.Drawing.Size(105, 20);
            this.thrLoCtrl.TabIndex = 1;
            this.thrLoCtrl.ThousandsSeparator = false;
            this.helpProvider1.SetHelpString(this.thrLoCtrl, "Signal level below which the alarm is cleared");
            this.helpProvider1.SetShowHelp(this.thrLoCtrl, true);
            this.thrLoCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.thrLoCtrl_KeyPress);
            this.thrLoCtrl.Leave += new System.EventHandler(this.thrLoCtrl_Leave);
            this.thrLoCtrl.ValueChanged += new System.EventHandler(this.thrLoCtrl_ValueChanged);
            this.thrLoCtrl.ValueChanged += new System.EventHandler(this.thrLoCtrl_ValueChanged_1);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 77);
            this.label12.Name = "label12";
            this.label12.Text = "Alarm delay (s)";
            // 
            // extAlarmCtrl
            // 
            this.extAlarmCtrl.Location = new System.Drawing.Point(160, 74);
            this.extAlarmCtrl.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.extAlarmCtrl.Name = "extAlarmCtrl";
            this.extAlarmCtrl.Size = new System.Drawing.Size(105, 20);
            this.extAlarmCtrl.TabIndex = 2;
            this.extAlarmCtrl.ThousandsSeparator = false;
            this.extAlarmCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.extAlarmCtrl_KeyPress);
            this.extAlarmCtrl.Leave += new System.EventHandler(this.extAlarmCtrl_Leave);
            this.extAlarmCtrl.ValueChanged += new System.EventHandler(this.extAlarmCtrl_ValueChanged);
            this.extAlarmCtrl.ValueChanged += new System.EventHandler(this.extAlarmCtrl_ValueChanged_1);
            // 
            // lblDist
            // 
            this.lblDist.AutoSize = true;
            this.lblDist.Location = new System.Drawing.Point(10, 103);
            this.lblDist.Name = "lblDist";
            this.lblDist.Text = "Distance to water (cm)";
            // 
            // ctrlRowDistanceInCm
            // 
            this.ctrlRowDistanceInCm.DecimalPlaces = 1;
            this.ctrlRowDistanceInCm.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.ctrlRowDistanceInCm.Location = new System.Drawing.Point(160, 100);
            this.ctrlRowDistanceInCm.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.ctrlRowDistanceInCm.Name = "ctrlRowDistanceInCm";
            this.ctrlRowDistanceInCm.Size = new System.Drawing.Size(105, 20);
            this.ctrlRowDistanceInCm.TabIndex = 3;
            this.ctrlRowDistanceInCm.ThousandsSeparator = false;
            this.helpProvider1.SetHelpString(this.ctrlRowDistanceInCm, "Distance from the sensor to the water surface, cm");
            this.helpProvider1.SetShowHelp(this.ctrlRowDistanceInCm, true);
            this.ctrlRowDistanceInCm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.distCtrl_KeyPress);
            this.ctrlRowDistanceInCm.Leave += new System.EventHandler(this.distCtrl_Leave);
            this.ctrlRowDistanceInCm.Leave += new System.EventHandler(this.distCtrl_Leave_1);
            this.ctrlRowDistanceInCm.ValueChanged += new System.EventHandler(this.distCtrl_ValueChanged);
            this.ctrlRowDistanceInCm.ValueChanged += new System.EventHandler(this.distCtrl_ValueChanged_1);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 129);
            this.label14.Name = "label14";
            this.label14.Text = "Max background change";
            // 
            // thrBkgCtrl
            // 
            this.thrBkgCtrl.Location = new System.Drawing.Point(160, 126);
            this.thrBkgCtrl.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.thrBkgCtrl.Name = "thrBkgCtrl";
            this.thrBkgCtrl.Size = new System.Drawing.Size(105, 20);
            this.thrBkgCtrl.TabIndex = 4;
            this.thrBkgCtrl.ThousandsSeparator = false;
            this.thrBkgCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.thrBkgCtrl_KeyPress);
            this.thrBkgCtrl.Leave += new System.EventHandler(this.thrBkgCtrl_Leave);
            this.thrBkgCtrl.ValueChanged += new System.EventHandler(this.thrBkgCtrl_ValueChanged);
            this.thrBkgCtrl.ValueChanged += new System.EventHandler(this.thrBkgCtrl_ValueChanged_1);
            // 
            // devnameCtrl
            // 
            this.devnameCtrl.AccessibleName = "Serial number";
            this.devnameCtrl.Location = new System.Drawing.Point(285, 144);
            this.devnameCtrl.MaxLength = 15;
            this.devnameCtrl.Name = "devnameCtrl";
            this.devnameCtrl.Size = new System.Drawing.Size(155, 20);
            this.devnameCtrl.TabIndex = 5;
            this.toolTip1.SetToolTip(this.devnameCtrl, "Serial number (up to 15 characters)");
            this.devnameCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.devnameCtrl_KeyPress);
            this.devnameCtrl.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.devnameCtrl_MaskInputRejected);
            this.devnameCtrl.TextChanged += new System.EventHandler(this.devnameCtrl_TextChanged);
            this.devnameCtrl.TextChanged += new System.EventHandler(this.devnameCtrl_TextChanged_1);
            // 
            // button_Set
            // 
            this.button_Set.Location = new System.Drawing.Point(285, 19);
            this.button_Set.Name = "button_Set";
            this.button_Set.Size = new System.Drawing.Size(75, 27);
            this.button_Set.TabIndex = 6;
            this.button_Set.Text = "SET";
            this.button_Set.Enabled = false;
            this.button_Set.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button_Set, "Write the parameters to the device (RAM)");
            this.button_Set.Click += new System.EventHandler(this.button_Set_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(365, 19);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 27);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "SAVE";
            this.btnSave.Enabled = false;
            this.btnSave.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.btnSave, "Write the parameters to the device and save them");
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // button_Reset
            // 
            this.button_Reset.Location = new System.Drawing.Point(285, 51);
            this.button_Reset.Name = "button_Reset";
            this.button_Reset.Size = new System.Drawing.Size(75, 27);
            this.button_Reset.TabIndex = 8;
            this.button_Reset.Text = "RESET";
            this.button_Reset.UseVisualStyleBackColor = true;
            this.toolTip1.SetToolTip(this.button_Reset, "Reset the device");
            this.button_Reset.Click += new System.EventHandler(this.button_Reset_Click);
            // 
            // button_Start
            // 
            this.button_Start.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.button_Start.Location = new System.Drawing.Point(365, 51);
            this.button_Start.Name = "button_Start";
            this.button_Start.Size = new System.Drawing.Size(75, 27);
            this.button_Start.TabIndex = 9;
            this.button_Start.Text = "START";
            this.button_Start.UseVisualStyleBackColor = true;
            this.getstatustooltip.SetToolTip(this.button_Start, "Start / stop reading the signal");
            this.button_Start.Click += new System.EventHandler(this.button_Start_Click);
            // 
            // lblLat
            // 
            this.lblLat.AutoSize = true;
            this.lblLat.Location = new System.Drawing.Point(285, 95);
            this.lblLat.Name = "lblLat";
            this.lblLat.Text = "Lat";
            // 
            // txtLat
            // 
            this.txtLat.AccessibleDescription = "Latitude";
            this.txtLat.Location = new System.Drawing.Point(320, 92);
            this.txtLat.Name = "txtLat";
            this.txtLat.Size = new System.Drawing.Size(120, 20);
            this.txtLat.TabIndex = 10;
            this.toolTip1.SetToolTip(this.txtLat, "Latitude, degrees");
            this.txtLat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLat_KeyPress);
            this.txtLat.Leave += new System.EventHandler(this.txtLat_Leave);
            this.txtLat.TextChanged += new System.EventHandler(this.txtLat_TextChanged);
            this.txtLat.TextChanged += new System.EventHandler(this.txtLat_TextChanged_1);
            // 
            // lblLong
            // 
            this.lblLong.AutoSize = true;
            this.lblLong.Location = new System.Drawing.Point(285, 121);
            this.lblLong.Name = "lblLong";
            this.lblLong.Text = "Lon";
            // 
            // txtLong
            // 
            this.txtLong.AccessibleDescription = "Longitude";
            this.txtLong.Location = new System.Drawing.Point(320, 118);
            this.txtLong.Name = "txtLong";
            this.txtLong.Size = new System.Drawing.Size(120, 20);
            this.txtLong.TabIndex = 11;
            this.toolTip1.SetToolTip(this.txtLong, "Longitude, degrees");
            this.txtLong.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtLong_KeyPress);
            this.txtLong.Leave += new System.EventHandler(this.txtLong_Leave);
            this.txtLong.TextChanged += new System.EventHandler(this.txtLong_TextChanged);
            this.txtLong.TextChanged += new System.EventHandler(this.txtLong_TextChanged_1);
            // 
            // groupBox_AdvPar
            // 
            this.groupBox_AdvPar.Controls.Add(this.tabAdvanced);
            this.groupBox_AdvPar.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_AdvPar.Location = new System.Drawing.Point(3, 259);
            this.groupBox_AdvPar.Name = "groupBox_AdvPar";
            this.groupBox_AdvPar.Size = new System.Drawing.Size(450, 238);
            this.groupBox_AdvPar.TabIndex = 2;
            this.groupBox_AdvPar.Text = "Advanced";
            // 
            // tabAdvanced
            // 
            this.tabAdvanced.Controls.Add(this.tabPgVal);
            this.tabAdvanced.Controls.Add(this.tabRD);
            this.tabAdvanced.Controls.Add(this.tabPgSts);
            this.tabAdvanced.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabAdvanced.Location = new System.Drawing.Point(3, 16);
            this.tabAdvanced.Name = "tabAdvanced";
            this.tabAdvanced.SelectedIndex = 0;
            this.tabAdvanced.Size = new System.Drawing.Size(444, 219);
            this.tabAdvanced.TabIndex = 0;
            this.tabAdvanced.SelectedIndexChanged += new System.EventHandler(this.tabAdvanced_SelectedIndexChanged);
            // 
            // tabPgVal
            // 
            this.tabPgVal.Controls.Add(this.label3);
            this.tabPgVal.Controls.Add(this.integrationCtrl);
            this.tabPgVal.Controls.Add(this.label5);
            this.tabPgVal.Controls.Add(this.tauCtrl);
            this.tabPgVal.Controls.Add(this.label13);
            this.tabPgVal.Controls.Add(this.calibrACtrl);
            this.tabPgVal.Controls.Add(this.label18);
            this.tabPgVal.Controls.Add(this.ctrlBkgToSig);
            this.tabPgVal.Controls.Add(this.label16);
            this.tabPgVal.Controls.Add(this.ctrlAngRangeHi);
            this.tabPgVal.Controls.Add(this.label17);
            this.tabPgVal.Controls.Add(this.ctrlAngRangeLo);
            this.tabPgVal.Controls.Add(this.label19);
            this.tabPgVal.Controls.Add(this.ctrlAdcRange);
            this.tabPgVal.Controls.Add(this.lblDevAddr);
            this.tabPgVal.Controls.Add(this.devaddrCtrl);
            this.tabPgVal.Controls.Add(this.lblRfdist);
            this.tabPgVal.Controls.Add(this.ctrlRfDistanceInCm);
            this.tabPgVal.Controls.Add(this.label1);
            this.tabPgVal.Controls.Add(this.accumCtrl);
            this.tabPgVal.Controls.Add(this.pauseCtrl);
            this.tabPgVal.Controls.Add(this.label8);
            this.tabPgVal.Controls.Add(this.sbshiftCtrl);
            this.tabPgVal.Controls.Add(this.dacShiftCtrl);
            this.tabPgVal.Location = new System.Drawing.Point(4, 22);
            this.tabPgVal.Name = "tabPgVal";
            this.tabPgVal.Padding = new System.Windows.Forms.Padding(3);
            this.tabPgVal.Size = new System.Drawing.Size(436, 193);
            this.tabPgVal.TabIndex = 0;
            this.tabPgVal.Text = "Values";
            this.tabPgVal.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 11);
            this.label3.Name = "label3";
            this.label3.Text = "Integration time";
            // 
            // integrationCtrl
            // 
            this.integrationCtrl.Location = new System.Drawing.Point(128, 8);
            this.integrationCtrl.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.integrationCtrl.Name = "integrationCtrl";
            this.integrationCtrl.Size = new System.Drawing.Size(86, 20);
            this.integrationCtrl.TabIndex = 0;
            this.integrationCtrl.ThousandsSeparator = false;
            this.integrationCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.integrationCtrl_KeyPress);
            this.integrationCtrl.Leave += new System.EventHandler(this.integrationCtrl_Leave);
            this.integrationCtrl.ValueChanged += new System.EventHandler(this.integrationCtrl_ValueChanged);
            this.integrationCtrl.ValueChanged += new System.EventHandler(this.integrationCtrl_ValueChanged_1);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(222, 11);
            this.label5.Name = "label5";
            this.label5.Text = "Signal bkg tau";
            // 
            // tauCtrl
            // 
            this.tauCtrl.DecimalPlaces = 2;
            this.tauCtrl.Location = new System.Drawing.Point(344, 8);
            this.tauCtrl.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tauCtrl.Name = "tauCtrl";
            this.tauCtrl.Size = new System.Drawing.Size(86, 20);
            this.tauCtrl.TabIndex = 1;
            this.tauCtrl.ThousandsSeparator = false;
            this.tauCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tauCtrl_KeyPress);
            this.tauCtrl.ValueChanged += new System.EventHandler(this.tauCtrl_ValueChanged);
            this.tauCtrl.ValueChanged += new System.EventHandler(this.tauCtrl_ValueChanged_1);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 37);
            this.label13.Name = "label13";
            this.label13.Text = "Signal norm factor";
            // 
            // calibrACtrl
            // 
            this.calibrACtrl.DecimalPlaces = 4;
            this.calibrACtrl.Location = new System.Drawing.Point(128, 34);
            this.calibrACtrl.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.calibrACtrl.Name = "calibrACtrl";
            this.calibrACtrl.Size = new System.Drawing.Size(86, 20);
            this.calibrACtrl.TabIndex = 2;
            this.calibrACtrl.ThousandsSeparator = false;
            this.calibrACtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.calibrACtrl_KeyPress);
            this.calibrACtrl.Leave += new System.EventHandler(this.calibrACtrl_Leave);
            this.calibrACtrl.ValueChanged += new System.EventHandler(this.calibrACtrl_ValueChanged);
            this.calibrACtrl.ValueChanged += new System.EventHandler(this.calibrACtrl_ValueChanged_1);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(222, 37);
            this.label18.Name = "label18";
            this.label18.Text = "Bkg / signal divider";
            // 
            // ctrlBkgToSig
            // 
            this.ctrlBkgToSig.DecimalPlaces = 2;
            this.ctrlBkgToSig.Location = new System.Drawing.Point(344, 34);
            this.ctrlBkgToSig.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.ctrlBkgToSig.Minimum = new decimal(new int[] {
            10000,
            0,
            0,
            -2147483648});
            this.ctrlBkgToSig.Name = "ctrlBkgToSig";
            this.ctrlBkgToSig.Size = new System.Drawing.Size(86, 20);
            this.ctrlBkgToSig.TabIndex = 3;
            this.ctrlBkgToSig.ThousandsSeparator = false;
            this.ctrlBkgToSig.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctrlBkgToSig_KeyPress);
            this.ctrlBkgToSig.ValueChanged += new System.EventHandler(this.ctrlBkgToSig_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 63);
            this.label16.Name = "label16";
            this.label16.Text = "Analog range high";
            // 
            // ctrlAngRangeHi
            // 
            this.ctrlAngRangeHi.Location = new System.Drawing.Point(128, 60);
            this.ctrlAngRangeHi.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.ctrlAngRangeHi.Name = "ctrlAngRangeHi";
            this.ctrlAngRangeHi.Size = new System.Drawing.Size(86, 20);
            this.ctrlAngRangeHi.TabIndex = 4;
            this.ctrlAngRangeHi.ThousandsSeparator = false;
            this.ctrlAngRangeHi.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctrlAngRangeHi_KeyPress);
            this.ctrlAngRangeHi.ValueChanged += new System.EventHandler(this.ctrlAngRangeHi_ValueChanged_2);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(222, 63);
            this.label17.Name = "label17";
            this.label17.Text = "Analog range low";
            // 
            // ctrlAngRangeLo
            // 
            this.ctrlAngRangeLo.Location = new System.Drawing.Point(344, 60);
            this.ctrlAngRangeLo.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.ctrlAngRangeLo.Name = "ctrlAngRangeLo";
            this.ctrlAngRangeLo.Size = new System.Drawing.Size(86, 20);
            this.ctrlAngRangeLo.TabIndex = 5;
            this.ctrlAngRangeLo.ThousandsSeparator = false;
            this.ctrlAngRangeLo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctrlAngRangeLo_KeyPress);
            this.ctrlAngRangeLo.ValueChanged += new System.EventHandler(this.ctrlAngRangeLo_ValueChanged_2);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(6, 141);
            this.label19.Name = "label19";
            this.label19.Text = "ADC range";
            // 
            // ctrlAdcRange
            // 
            this.ctrlAdcRange.Location = new System.Drawing.Point(128, 138);
            this.ctrlAdcRange.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.ctrlAdcRange.Name = "ctrlAdcRange";
            this.ctrlAdcRange.Size = new System.Drawing.Size(86, 20);
            this.ctrlAdcRange.TabIndex = 6;
            this.ctrlAdcRange.ThousandsSeparator = false;
            this.ctrlAdcRange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ctrlAdcRange_KeyPress);
            this.ctrlAdcRange.ValueChanged += new System.EventHandler(this.ctrlAdcRange_ValueChanged);
            // 
            // lblDevAddr
            // 
            this.lblDevAddr.AutoSize = true;
            this.lblDevAddr.Location = new System.Drawing.Point(222, 141);
            this.lblDevAddr.Name = "lblDevAddr";
            this.lblDevAddr.Text = "Device address";
            // 
            // devaddrCtrl
            // 
            this.devaddrCtrl.Location = new System.Drawing.Point(344, 138);
            this.devaddrCtrl.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.devaddrCtrl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.devaddrCtrl.Name = "devaddrCtrl";
            this.devaddrCtrl.Size = new System.Drawing.Size(86, 20);
            this.devaddrCtrl.TabIndex = 7;
            this.devaddrCtrl.ThousandsSeparator = false;
            this.devaddrCtrl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.devaddrCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.devaddrCtrl_KeyPress);
            this.devaddrCtrl.Leave += new System.EventHandler(this.devaddrCtrl_Leave);
            this.devaddrCtrl.ValueChanged += new System.EventHandler(this.devaddrCtrl_ValueChanged);
            this.devaddrCtrl.ValueChanged += new System.EventHandler(this.devaddrCtrl_ValueChanged_1);
            // 
            // lblRfdist
            // 
            this.lblRfdist.AutoSize = true;
            this.lblRfdist.Location = new System.Drawing.Point(6, 167);
            this.lblRfdist.Name = "lblRfdist";
            this.lblRfdist.Text = "Range finder (cm)";
            // 
            // ctrlRfDistanceInCm
            // 
            this.ctrlRfDistanceInCm.DecimalPlaces = 1;
            this.ctrlRfDistanceInCm.Location = new System.Drawing.Point(128, 164);
            this.ctrlRfDistanceInCm.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.ctrlRfDistanceInCm.Name = "ctrlRfDistanceInCm";
            this.ctrlRfDistanceInCm.Size = new System.Drawing.Size(86, 20);
            this.ctrlRfDistanceInCm.TabIndex = 8;
            this.ctrlRfDistanceInCm.ThousandsSeparator = false;
            this.ctrlRfDistanceInCm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.distRefCtrl_KeyPress);
            this.ctrlRfDistanceInCm.Leave += new System.EventHandler(this.distRefCtrl_Leave);
            this.ctrlRfDistanceInCm.Leave += new System.EventHandler(this.distRefCtrl_Leave_1);
            this.ctrlRfDistanceInCm.ValueChanged += new System.EventHandler(this.distRefCtrl_ValueChanged);
            this.ctrlRfDistanceInCm.ValueChanged += new System.EventHandler(this.distRefCtrl_ValueChanged_1);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 89);
            this.label1.Name = "label1";
            this.label1.Text = "Accumulation / pause";
            // 
            // accumCtrl
            // 
            this.accumCtrl.Location = new System.Drawing.Point(128, 86);
            this.accumCtrl.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.accumCtrl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.accumCtrl.Name = "accumCtrl";
            this.accumCtrl.Size = new System.Drawing.Size(86, 20);
            this.accumCtrl.TabIndex = 9;
            this.accumCtrl.ThousandsSeparator = false;
            this.accumCtrl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.accumCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.accumCtrl_KeyPress);
            this.accumCtrl.Leave += new System.EventHandler(this.accumCtrl_Leave);
            this.accumCtrl.ValueChanged += new System.EventHandler(this.accumCtrl_ValueChanged);
            this.accumCtrl.ValueChanged += new System.EventHandler(this.accumCtrl_ValueChanged_1);
            // 
            // pauseCtrl
            // 
            this.pauseCtrl.Location = new System.Drawing.Point(222, 86);
            this.pauseCtrl.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.pauseCtrl.Name = "pauseCtrl";
            this.pauseCtrl.Size = new System.Drawing.Size(86, 20);
            this.pauseCtrl.TabIndex = 10;
            this.pauseCtrl.ThousandsSeparator = false;
            this.pauseCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pauseCtrl_KeyPress);
            this.pauseCtrl.Leave += new System.EventHandler(this.pauseCtrl_Leave);
            this.pauseCtrl.ValueChanged += new System.EventHandler(this.pauseCtrl_ValueChanged);
            this.pauseCtrl.ValueChanged += new System.EventHandler(this.pauseCtrl_ValueChanged_1);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 115);
            this.label8.Name = "label8";
            this.label8.Text = "Offset signal / bkg";
            // 
            // sbshiftCtrl
            // 
            this.sbshiftCtrl.DecimalPlaces = 2;
            this.sbshiftCtrl.Location = new System.Drawing.Point(128, 112);
            this.sbshiftCtrl.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.sbshiftCtrl.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.sbshiftCtrl.Name = "sbshiftCtrl";
            this.sbshiftCtrl.Size = new System.Drawing.Size(86, 20);
            this.sbshiftCtrl.TabIndex = 11;
            this.sbshiftCtrl.ThousandsSeparator = false;
            this.sbshiftCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sbshiftCtrl_KeyPress);
            this.sbshiftCtrl.Leave += new System.EventHandler(this.sbshiftCtrl_Leave);
            this.sbshiftCtrl.ValueChanged += new System.EventHandler(this.sbshiftCtrl_ValueChanged);
            this.sbshiftCtrl.ValueChanged += new System.EventHandler(this.sbshiftCtrl_ValueChanged_1);
            // 
            // dacShiftCtrl
            // 
            this.dacShiftCtrl.DecimalPlaces = 2;
            this.dacShiftCtrl.Location = new System.Drawing.Point(222, 112);
            this.dacShiftCtrl.Maximum = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.dacShiftCtrl.Minimum = new decimal(new int[] {
            10000000,
            0,
            0,
            -2147483648});
            this.dacShiftCtrl.Name = "dacShiftCtrl";
            this.dacShiftCtrl.Size = new System.Drawing.Size(86, 20);
            this.dacShiftCtrl.TabIndex = 12;
            this.dacShiftCtrl.ThousandsSeparator = false;
            this.dacShiftCtrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.dacShiftCtrl_KeyPress);
            this.dacShiftCtrl.Leave += new System.EventHandler(this.dacShiftCtrl_Leave);
            this.dacShiftCtrl.ValueChanged += new System.EventHandler(this.dacShiftCtrl_ValueChanged);
            this.dacShiftCtrl.ValueChanged += new System.EventHandler(this.dacShiftCtrl_ValueChanged_1);
            // 
            // tabRD
            // 
            this.tabRD.Controls.Add(this.ledCtrl);
            this.tabRD.Controls.Add(this.bkgCtrl);
            this.tabRD.Controls.Add(this.refcalibCtrl);
            this.tabRD.Controls.Add(this.distcalibCtrl);
            this.tabRD.Controls.Add(this.chkADCPower);
            this.tabRD.Controls.Add(this.chkADCTest);
            this.tabRD.Controls.Add(this.chkDelAbSpikes);
            this.tabRD.Controls.Add(this.chkDelSpikeOfSignal);
            this.tabRD.Controls.Add(this.chkTurnResr);
            this.tabRD.Controls.Add(this.groupBox5);
            this.tabRD.Location = new System.Drawing.Point(4, 22);
            this.tabRD.Name = "tabRD";
            this.tabRD.Padding = new System.Windows.Forms.Padding(3);
            this.tabRD.Size = new System.Drawing.Size(436, 193);
            this.tabRD.TabIndex = 1;
            this.tabRD.Text = "Flags";
            this.tabRD.UseVisualStyleBackColor = true;
            this.tabRD.Click += new System.EventHandler(this.tabRD_Click);
            // 
            // ledCtrl
            // 
            this.ledCtrl.AutoSize = true;
            this.ledCtrl.Location = new System.Drawing.Point(6, 6);
            this.ledCtrl.Name = "ledCtrl";
            this.ledCtrl.Size = new System.Drawing.Size(205, 17);
            this.ledCtrl.TabIndex = 0;
            this.ledCtrl.Text = "LED disable";
            this.ledCtrl.UseVisualStyleBackColor = true;
            this.ledCtrl.CheckedChanged += new System.EventHandler(this.ledCtrl_CheckedChanged);
            this.ledCtrl.Click += new System.EventHandler(this.ledCtrl_Click);
            // 
            // bkgCtrl
            // 
            this.bkgCtrl.AutoSize = true;
            this.bkgCtrl.Location = new System.Drawing.Point(6, 25);
            this.bkgCtrl.Name = "bkgCtrl";
            this.bkgCtrl.Size = new System.Drawing.Size(205, 17);
            this.bkgCtrl.TabIndex = 1;
            this.bkgCtrl.Text = "Don't subtract background";
            this.bkgCtrl.UseVisualStyleBackColor = true;
            this.bkgCtrl.CheckedChanged += new System.EventHandler(this.bkgCtrl_CheckedChanged);
            this.bkgCtrl.CheckedChanged += new System.EventHandler(this.bkgCtrl_CheckedChanged_1);
            // 
            // refcalibCtrl
            // 
            this.refcalibCtrl.AutoSize = true;
            this.refcalibCtrl.Location = new System.Drawing.Point(6, 44);
            this.refcalibCtrl.Name = "refcalibCtrl";
            this.refcalibCtrl.Size = new System.Drawing.Size(205, 17);
            this.refcalibCtrl.TabIndex = 2;
            this.refcalibCtrl.Text = "Reference calibration off";
            this.refcalibCtrl.UseVisualStyleBackColor = true;
            this.refcalibCtrl.CheckedChanged += new System.EventHandler(this.refcalibCtrl_CheckedChanged);
            this.refcalibCtrl.CheckedChanged += new System.EventHandler(this.refcalibCtrl_CheckedChanged_1);
            this.refcalibCtrl.CheckedChanged += new System.EventHandler(this.refcalibCtrl_CheckedChanged_2);
            // 
            // distcalibCtrl
            // 
            this.distcalibCtrl.AutoSize = true;
            this.distcalibCtrl.Location = new System.Drawing.Point(6, 63);
            this.distcalibCtrl.Name = "distcalibCtrl";
            this.distcalibCtrl.Size = new System.Drawing.Size(205, 17);
            this.distcalibCtrl.TabIndex = 3;
            this.distcalibCtrl.Text = "Distance calibration off";
            this.distcalibCtrl.UseVisualStyleBackColor = true;
            this.distcalibCtrl.CheckedChanged += new System.EventHandler(this.distcalibCtrl_CheckedChanged);
            this.distcalibCtrl.CheckedChanged += new System.EventHandler(this.distcalibCtrl_CheckedChanged_1);
            // 
            // chkADCPower
            // 
            this.chkADCPower.AutoSize = true;
            this.chkADCPower.Location = new System.Drawing.Point(6, 82);
            this.chkADCPower.Name = "chkADCPower";
            this.chkADCPower.Size = new System.Drawing.Size(205, 17);
            this.chkADCPower.TabIndex = 4;
            this.chkADCPower.Text = "ADC low speed";
            this.chkADCPower.UseVisualStyleBackColor = true;
            this.chkADCPower.CheckedChanged += new System.EventHandler(this.chkADCPower_CheckedChanged);
            // 
            // chkADCTest
            // 
            this.chkADCTest.AutoSize = true;
            this.chkADCTest.Location = new System.Drawing.Point(6, 101);
            this.chkADCTest.Name = "chkADCTest";
            this.chkADCTest.Size = new System.Drawing.Size(205, 17);
            this.chkADCTest.TabIndex = 5;
            this.chkADCTest.Text = "ADC test";
            this.chkADCTest.UseVisualStyleBackColor = true;
            this.chkADCTest.CheckedChanged += new System.EventHandler(this.chkADCTest_CheckedChanged);
            // 
            // chkDelAbSpikes
            // 
            this.chkDelAbSpikes.AutoSize = true;
            this.chkDelAbSpikes.Location = new System.Drawing.Point(6, 120);
            this.chkDelAbSpikes.Name = "chkDelAbSpikes";
            this.chkDelAbSpikes.Size = new System.Drawing.Size(205, 17);
            this.chkDelAbSpikes.TabIndex = 6;
            this.chkDelAbSpikes.Text = "Remove batch spikes";
            this.chkDelAbSpikes.UseVisualStyleBackColor = true;
            this.chkDelAbSpikes.CheckedChanged += new System.EventHandler(this.chkDelAbSpikes_CheckedChanged);
            // 
            // chkDelSpikeOfSignal
            // 
            this.chkDelSpikeOfSignal.AutoSize = true;
            this.chkDelSpikeOfSignal.Location = new System.Drawing.Point(6, 139);
            this.chkDelSpikeOfSignal.Name = "chkDelSpikeOfSignal";
            this.chkDelSpikeOfSignal.Size = new System.Drawing.Size(205, 17);
            this.chkDelSpikeOfSignal.TabIndex = 7;
            this.chkDelSpikeOfSignal.Text = "Remove signal spikes";
            this.chkDelSpikeOfSignal.UseVisualStyleBackColor = true;
            this.chkDelSpikeOfSignal.CheckedChanged += new System.EventHandler(this.chkDelSpikeOfSignal_CheckedChanged);
            // 
            // chkTurnResr
            // 
            this.chkTurnResr.AutoSize = true;
            this.chkTurnResr.Location = new System.Drawing.Point(6, 158);
            this.chkTurnResr.Name = "chkTurnResr";
            this.chkTurnResr.Size = new System.Drawing.Size(205, 17);
            this.chkTurnResr.TabIndex = 8;
            this.chkTurnResr.Text = "Terminal resistors (bus end)";
            this.chkTurnResr.UseVisualStyleBackColor = true;
            this.chkTurnResr.Click += new System.EventHandler(this.chkTurnResr_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.alarmCtrl);
            this.groupBox5.Controls.Add(this.emulCtrl);
            this.groupBox5.Controls.Add(this.chkAlrmRelay);
            this.groupBox5.Controls.Add(this.chkSigBkg);
            this.groupBox5.Controls.Add(this.chkUseAnalog);
            this.groupBox5.Controls.Add(this.chkAnalAsDigit);
            this.groupBox5.Controls.Add(this.chkReverse);
            this.groupBox5.Controls.Add(this.chkOnAnalogPower);
            this.groupBox5.Controls.Add(this.chkFollowThr);
            this.groupBox5.Controls.Add(this.chk0_20Range);
            this.groupBox5.Location = new System.Drawing.Point(214, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(218, 194);
            this.groupBox5.TabIndex = 9;
            this.groupBox5.Text = "Alarm / analog output";
            // 
            // alarmCtrl
            // 
            this.alarmCtrl.AutoSize = true;
            this.alarmCtrl.Location = new System.Drawing.Point(8, 15);
            this.alarmCtrl.Name = "alarmCtrl";
            this.alarmCtrl.Size = new System.Drawing.Size(205, 17);
            this.alarmCtrl.TabIndex = 0;
            this.alarmCtrl.Text = "Alarm disable";
            this.alarmCtrl.UseVisualStyleBackColor = true;
            this.alarmCtrl.CheckedChanged += new System.EventHandler(this.alarmCtrl_CheckedChanged);
            this.alarmCtrl.Click += new System.EventHandler(this.alarmCtrl_Click);
            // 
            // emulCtrl
            // 
            this.emulCtrl.AutoSize = true;
            this.emulCtrl.Location = new System.Drawing.Point(8, 32);
            this.emulCtrl.Name = "emulCtrl";
            this.emulCtrl.Size = new System.Drawing.Size(205, 17);
            this.emulCtrl.TabIndex = 1;
            this.emulCtrl.Text = "Alarm emulation";
            this.emulCtrl.UseVisualStyleBackColor = true;
            this.emulCtrl.CheckedChanged += new System.EventHandler(this.emulCtrl_CheckedChanged_1);
            // 
            // chkAlrmRelay
            // 
            this.chkAlrmRelay.AutoSize = true;
            this.chkAlrmRelay.Location = new System.Drawing.Point(8, 49);
            this.chkAlrmRelay.Name = "chkAlrmRelay";
            this.chkAlrmRelay.Size = new System.Drawing.Size(205, 17);
            this.chkAlrmRelay.TabIndex = 2;
            this.chkAlrmRelay.Text = "Alarm relay as open";
            this.chkAlrmRelay.UseVisualStyleBackColor = true;
            this.chkAlrmRelay.CheckedChanged += new System.EventHandler(this.chkAlrmRelay_CheckedChanged);
            this.chkAlrmRelay.Click += new System.EventHandler(this.chkAlrmRelay_Click);
            // 
            // chkSigBkg
            // 
            this.chkSigBkg.AutoSize = true;
            this.chkSigBkg.Location = new System.Drawing.Point(8, 66);
            this.chkSigBkg.Name = "chkSigBkg";
            this.chkSigBkg.Size = new System.Drawing.Size(205, 17);
            this.chkSigBkg.TabIndex = 3;
            this.chkSigBkg.Text = "Send signal background";
            this.chkSigBkg.UseVisualStyleBackColor = true;
            this.chkSigBkg.CheckedChanged += new System.EventHandler(this.chkSigBkg_CheckedChanged);
            // 
            // chkUseAnalog
            // 
            this.chkUseAnalog.AutoSize = true;
            this.chkUseAnalog.Location = new System.Drawing.Point(8, 83);
            this.chkUseAnalog.Name = "chkUseAnalog";
            this.chkUseAnalog.Size = new System.Drawing.Size(205, 17);
            this.chkUseAnalog.TabIndex = 4;
            this.chkUseAnalog.Text = "Use analog output";
            this.chkUseAnalog.UseVisualStyleBackColor = true;
            this.chkUseAnalog.CheckedChanged += new System.EventHandler(this.chkUseAnalog_CheckedChanged);
            // 
            // chkAnalAsDigit
            // 
            this.chkAnalAsDigit.AutoSize = true;
            this.chkAnalAsDigit.Location = new System.Drawing.Point(8, 100);
            this.chkAnalAsDigit.Name = "chkAnalAsDigit";
            this.chkAnalAsDigit.Size = new System.Drawing.Size(205, 17);
            this.chkAnalAsDigit.TabIndex = 5;
            this.chkAnalAsDigit.Text = "Analog output as digital";
            this.chkAnalAsDigit.UseVisualStyleBackColor = true;
            this.chkAnalAsDigit.CheckedChanged += new System.EventHandler(this.chkAnalAsDigit_CheckedChanged);
            // 
            // chkReverse
            // 
            this.chkReverse.AutoSize = true;
            this.chkReverse.Location = new System.Drawing.Point(8, 117);
            this.chkReverse.Name = "chkReverse";
            this.chkReverse.Size = new System.Drawing.Size(205, 17);
            this.chkReverse.TabIndex = 6;
            this.chkReverse.Text = "Analog output reverse";
            this.chkReverse.UseVisualStyleBackColor = true;
            this.chkReverse.CheckedChanged += new System.EventHandler(this.chkReverse_CheckedChanged);
            // 
            // chkOnAnalogPower
            // 
            this.chkOnAnalogPower.AutoSize = true;
            this.chkOnAnalogPower.Location = new System.Drawing.Point(8, 134);
            this.chkOnAnalogPower.Name = "chkOnAnalogPower";
            this.chkOnAnalogPower.Size = new System.Drawing.Size(205, 17);
            this.chkOnAnalogPower.TabIndex = 7;
            this.chkOnAnalogPower.Text = "Analog output internal power";
            this.chkOnAnalogPower.UseVisualStyleBackColor = true;
            this.chkOnAnalogPower.CheckedChanged += new System.EventHandler(this.chkOnAnalogPower_CheckedChanged);
            // 
            // chkFollowThr
            // 
            this.chkFollowThr.AutoSize = true;
            this.chkFollowThr.Location = new System.Drawing.Point(8, 151);
            this.chkFollowThr.Name = "chkFollowThr";
            this.chkFollowThr.Size = new System.Drawing.Size(205, 17);
            this.chkFollowThr.TabIndex = 8;
            this.chkFollowThr.Text = "Analog range follows thresholds";
            this.chkFollowThr.UseVisualStyleBackColor = true;
            this.chkFollowThr.CheckedChanged += new System.EventHandler(this.chkFollowThr_CheckedChanged);
            this.chkFollowThr.Click += new System.EventHandler(this.chkFollowThr_Click);
            // 
            // chk0_20Range
            // 
            this.chk0_20Range.AutoSize = true;
            this.chk0_20Range.Location = new System.Drawing.Point(8, 168);
            this.chk0_20Range.Name = "chk0_20Range";
            this.chk0_20Range.Size = new System.Drawing.Size(205, 17);
            this.chk0_20Range.TabIndex = 9;
            this.chk0_20Range.Text = "0 mA for low limit (0-20 mA)";
            this.chk0_20Range.UseVisualStyleBackColor = true;
            this.chk0_20Range.CheckedChanged += new System.EventHandler(this.chk0_20Range_CheckedChanged);
            // 
            // tabPgSts
            // 
            this.tabPgSts.Controls.Add(this.groupBox4);
            this.tabPgSts.Location = new System.Drawing.Point(4, 22);
            this.tabPgSts.Name = "tabPgSts";
            this.tabPgSts.Padding = new System.Windows.Forms.Padding(3);
            this.tabPgSts.Size = new System.Drawing.Size(436, 193);
            this.tabPgSts.TabIndex = 2;
            this.tabPgSts.Text = "Status";
            this.tabPgSts.UseVisualStyleBackColor = true;
            this.tabPgSts.Click += new System.EventHandler(this.tabPgSts_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.deviceStatusText);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(430, 187);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.Text = "Device status";
            // 
            // deviceStatusText
            // 
            this.deviceStatusText.BackColor = System.Drawing.SystemColors.Window;
            this.deviceStatusText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceStatusText.Location = new System.Drawing.Point(3, 16);
            this.deviceStatusText.Name = "deviceStatusText";
            this.deviceStatusText.ReadOnly = true;
            this.deviceStatusText.Size = new System.Drawing.Size(424, 168);
            this.deviceStatusText.TabIndex = 0;
            this.deviceStatusText.Text = "";
            // 
            // groupBox_NonVolMem
            // 
            this.groupBox_NonVolMem.Controls.Add(this.rbRAM);
            this.groupBox_NonVolMem.Controls.Add(this.rbFLASH);
            this.groupBox_NonVolMem.Controls.Add(this.rbEEPROM);
            this.groupBox_NonVolMem.Controls.Add(this.rbFRAM);
            this.groupBox_NonVolMem.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox_NonVolMem.Location = new System.Drawing.Point(3, 497);
            this.groupBox_NonVolMem.Name = "groupBox_NonVolMem";
            this.groupBox_NonVolMem.Size = new System.Drawing.Size(450, 42);
            this.groupBox_NonVolMem.TabIndex = 3;
            this.groupBox_NonVolMem.Text = "Parameters memory";
            // 
            // rbRAM
            // 
            this.rbRAM.AutoSize = true;
            this.rbRAM.Checked = true;
            this.rbRAM.Location = new System.Drawing.Point(10, 18);
            this.rbRAM.Name = "rbRAM";
            this.rbRAM.Size = new System.Drawing.Size(80, 17);
            this.rbRAM.TabIndex = 0;
            this.rbRAM.TabStop = true;
            this.rbRAM.Text = "RAM";
            this.rbRAM.UseVisualStyleBackColor = true;
            this.rbRAM.Click += new System.EventHandler(this.rbRAM_Set_Click);
            // 
            // rbFLASH
            // 
            this.rbFLASH.AutoSize = true;
            this.rbFLASH.Location = new System.Drawing.Point(115, 18);
            this.rbFLASH.Name = "rbFLASH";
            this.rbFLASH.Size = new System.Drawing.Size(80, 17);
            this.rbFLASH.TabIndex = 1;
            this.rbFLASH.Text = "FLASH";
            this.rbFLASH.UseVisualStyleBackColor = true;
            this.rbFLASH.Click += new System.EventHandler(this.rbFLASH_Set_Click);
            // 
            // rbEEPROM
            // 
            this.rbEEPROM.AutoSize = true;
            this.rbEEPROM.Location = new System.Drawing.Point(220, 18);
            this.rbEEPROM.Name = "rbEEPROM";
            this.rbEEPROM.Size = new System.Drawing.Size(80, 17);
            this.rbEEPROM.TabIndex = 2;
            this.rbEEPROM.Text = "EEPROM";
            this.rbEEPROM.UseVisualStyleBackColor = true;
            this.rbEEPROM.Click += new System.EventHandler(this.rbEEPROM_Set_Click);
            // 
            // rbFRAM
            // 
            this.rbFRAM.AutoSize = true;
            this.rbFRAM.Location = new System.Drawing.Point(325, 18);
            this.rbFRAM.Name = "rbFRAM";
            this.rbFRAM.Size = new System.Drawing.Size(80, 17);
            this.rbFRAM.TabIndex = 3;
            this.rbFRAM.Text = "FRAM";
            this.rbFRAM.UseVisualStyleBackColor = true;
            this.rbFRAM.Click += new System.EventHandler(this.rbFRAM_Set_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.alarmMark);
            this.groupBox3.Controls.Add(this.lbtLastStatus);
            this.groupBox3.Controls.Add(this.pictureBox1);
            this.groupBox3.Controls.Add(this.pictureBox2);
            this.groupBox3.Controls.Add(this.logo);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(3, 539);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(450, 70);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.Text = "Technical info";
            // 
            // alarmMark
            // 
            this.alarmMark.Image = global::RowConfigurator.Properties.Resources.Off;
            this.alarmMark.Location = new System.Drawing.Point(10, 16);
            this.alarmMark.Name = "alarmMark";
            this.alarmMark.Size = new System.Drawing.Size(48, 48);
            this.alarmMark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.alarmMark.TabStop = false;
            // 
            // lbtLastStatus
            // 
            this.lbtLastStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lbtLastStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbtLastStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbtLastStatus.Location = new System.Drawing.Point(64, 30);
            this.lbtLastStatus.Multiline = false;
            this.lbtLastStatus.Name = "lbtLastStatus";
            this.lbtLastStatus.ReadOnly = true;
            this.lbtLastStatus.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.lbtLastStatus.Size = new System.Drawing.Size(236, 22);
            this.lbtLastStatus.TabStop = false;
            this.lbtLastStatus.Text = "Not Connected with ROW";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::RowConfigurator.Properties.Resources.Good;
            this.pictureBox1.Location = new System.Drawing.Point(301, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::RowConfigurator.Properties.Resources.ForeignObject;
            this.pictureBox2.Location = new System.Drawing.Point(301, 40);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // logo
            // 
            this.logo.Image = global::RowConfigurator.Properties.Resources.DRAVORIO_Logo_Small;
            this.logo.Location = new System.Drawing.Point(320, 16);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(124, 44);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logo.TabStop = false;
            // 
            // groupBoxOfSignalParams
            // 
            this.groupBoxOfSignalParams.Controls.Add(this.tableLayoutPanel1);
            this.groupBoxOfSignalParams.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxOfSignalParams.Location = new System.Drawing.Point(3, 609);
            this.groupBoxOfSignalParams.Name = "groupBoxOfSignalParams";
            this.groupBoxOfSignalParams.Size = new System.Drawing.Size(450, 134);
            this.groupBoxOfSignalParams.TabIndex = 5;
            this.groupBoxOfSignalParams.Text = "Signal features";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 94F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Controls.Add(this.label4, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label7, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label15, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label20, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label21, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label22, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.SC_SAMPLES, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.SC_SPIKES, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.SC_AVR, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.SC_STD, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.SC_CV, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.label23, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.SA_SAMPLES, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.SA_SPIKES, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.SA_AVR, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.SA_STD, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.SA_CV, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.BC_SAMPLES, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.BC_SPIKES, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.BC_AVR, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.BC_STD, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.BC_CV, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.BA_SAMPLES, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.BA_SPIKES, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.BA_AVR, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.BA_STD, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.BA_CV, 5, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Size = new System.Drawing.Size(444, 115);
            this.tableLayoutPanel1.TabIndex = 0;
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Name = "label4";
            this.label4.Text = "Samples";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Name = "label7";
            this.label7.Text = "Spikes";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label15
            // 
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Name = "label15";
            this.label15.Text = "Average";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label20
            // 
            this.label20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label20.Name = "label20";
            this.label20.Text = "Std";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label21.Name = "label21";
            this.label21.Text = "CV %";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label22.Name = "label22";
            this.label22.Text = "Signal current";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SC_SAMPLES
            // 
            this.SC_SAMPLES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SC_SAMPLES.Name = "SC_SAMPLES";
            this.SC_SAMPLES.ReadOnly = true;
            this.SC_SAMPLES.Size = new System.Drawing.Size(64, 20);
            this.SC_SAMPLES.TabStop = false;
            this.SC_SAMPLES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SC_SPIKES
            // 
            this.SC_SPIKES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SC_SPIKES.Name = "SC_SPIKES";
            this.SC_SPIKES.ReadOnly = true;
            this.SC_SPIKES.Size = new System.Drawing.Size(64, 20);
            this.SC_SPIKES.TabStop = false;
            this.SC_SPIKES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SC_AVR
            // 
            this.SC_AVR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SC_AVR.Name = "SC_AVR";
            this.SC_AVR.ReadOnly = true;
            this.SC_AVR.Size = new System.Drawing.Size(64, 20);
            this.SC_AVR.TabStop = false;
            this.SC_AVR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SC_STD
            // 
            this.SC_STD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SC_STD.Name = "SC_STD";
            this.SC_STD.ReadOnly = true;
            this.SC_STD.Size = new System.Drawing.Size(64, 20);
            this.SC_STD.TabStop = false;
            this.SC_STD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SC_CV
            // 
            this.SC_CV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SC_CV.Name = "SC_CV";
            this.SC_CV.ReadOnly = true;
            this.SC_CV.Size = new System.Drawing.Size(64, 20);
            this.SC_CV.TabStop = false;
            this.SC_CV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label23
            // 
            this.label23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label23.Name = "label23";
            this.label23.Text = "Signal chart";
            this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SA_SAMPLES
            // 
            this.SA_SAMPLES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SA_SAMPLES.Name = "SA_SAMPLES";
            this.SA_SAMPLES.ReadOnly = true;
            this.SA_SAMPLES.Size = new System.Drawing.Size(64, 20);
            this.SA_SAMPLES.TabStop = false;
            this.SA_SAMPLES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SA_SPIKES
            // 
            this.SA_SPIKES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SA_SPIKES.Name = "SA_SPIKES";
            this.SA_SPIKES.ReadOnly = true;
            this.SA_SPIKES.Size = new System.Drawing.Size(64, 20);
            this.SA_SPIKES.TabStop = false;
            this.SA_SPIKES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SA_AVR
            // 
            this.SA_AVR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SA_AVR.Name = "SA_AVR";
            this.SA_AVR.ReadOnly = true;
            this.SA_AVR.Size = new System.Drawing.Size(64, 20);
            this.SA_AVR.TabStop = false;
            this.SA_AVR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SA_STD
            // 
            this.SA_STD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SA_STD.Name = "SA_STD";
            this.SA_STD.ReadOnly = true;
            this.SA_STD.Size = new System.Drawing.Size(64, 20);
            this.SA_STD.TabStop = false;
            this.SA_STD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // SA_CV
            // 
            this.SA_CV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.SA_CV.Name = "SA_CV";
            this.SA_CV.ReadOnly = true;
            this.SA_CV.Size = new System.Drawing.Size(64, 20);
            this.SA_CV.TabStop = false;
            this.SA_CV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Name = "label6";
            this.label6.Text = "Bkg current";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BC_SAMPLES
            // 
            this.BC_SAMPLES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BC_SAMPLES.Name = "BC_SAMPLES";
            this.BC_SAMPLES.ReadOnly = true;
            this.BC_SAMPLES.Size = new System.Drawing.Size(64, 20);
            this.BC_SAMPLES.TabStop = false;
            this.BC_SAMPLES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BC_SPIKES
            // 
            this.BC_SPIKES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BC_SPIKES.Name = "BC_SPIKES";
            this.BC_SPIKES.ReadOnly = true;
            this.BC_SPIKES.Size = new System.Drawing.Size(64, 20);
            this.BC_SPIKES.TabStop = false;
            this.BC_SPIKES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BC_AVR
            // 
            this.BC_AVR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BC_AVR.Name = "BC_AVR";
            this.BC_AVR.ReadOnly = true;
            this.BC_AVR.Size = new System.Drawing.Size(64, 20);
            this.BC_AVR.TabStop = false;
            this.BC_AVR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BC_STD
            // 
            this.BC_STD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BC_STD.Name = "BC_STD";
            this.BC_STD.ReadOnly = true;
            this.BC_STD.Size = new System.Drawing.Size(64, 20);
            this.BC_STD.TabStop = false;
            this.BC_STD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BC_CV
            // 
            this.BC_CV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BC_CV.Name = "BC_CV";
            this.BC_CV.ReadOnly = true;
            this.BC_CV.Size = new System.Drawing.Size(64, 20);
            this.BC_CV.TabStop = false;
            this.BC_CV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Name = "label2";
            this.label2.Text = "Bkg chart";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BA_SAMPLES
            // 
            this.BA_SAMPLES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BA_SAMPLES.Name = "BA_SAMPLES";
            this.BA_SAMPLES.ReadOnly = true;
            this.BA_SAMPLES.Size = new System.Drawing.Size(64, 20);
            this.BA_SAMPLES.TabStop = false;
            this.BA_SAMPLES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BA_SPIKES
            // 
            this.BA_SPIKES.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BA_SPIKES.Name = "BA_SPIKES";
            this.BA_SPIKES.ReadOnly = true;
            this.BA_SPIKES.Size = new System.Drawing.Size(64, 20);
            this.BA_SPIKES.TabStop = false;
            this.BA_SPIKES.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BA_AVR
            // 
            this.BA_AVR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BA_AVR.Name = "BA_AVR";
            this.BA_AVR.ReadOnly = true;
            this.BA_AVR.Size = new System.Drawing.Size(64, 20);
            this.BA_AVR.TabStop = false;
            this.BA_AVR.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BA_STD
            // 
            this.BA_STD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BA_STD.Name = "BA_STD";
            this.BA_STD.ReadOnly = true;
            this.BA_STD.Size = new System.Drawing.Size(64, 20);
            this.BA_STD.TabStop = false;
            this.BA_STD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // BA_CV
            // 
            this.BA_CV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.BA_CV.Name = "BA_CV";
            this.BA_CV.ReadOnly = true;
            this.BA_CV.Size = new System.Drawing.Size(64, 20);
            this.BA_CV.TabStop = false;
            this.BA_CV.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabPage1);
            this.tabMain.Controls.Add(this.tabPage2);
            this.tabMain.Controls.Add(this.tabMap);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMain.Location = new System.Drawing.Point(476, 24);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(688, 715);
            this.tabMain.TabIndex = 1;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pnlFirmware);
            this.tabPage1.Controls.Add(this.chart1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(680, 689);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Chart";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // pnlFirmware
            // 
            this.pnlFirmware.Controls.Add(this.lblLastVersion);
            this.pnlFirmware.Controls.Add(this.btnLoad);
            this.pnlFirmware.Controls.Add(this.btnErase);
            this.pnlFirmware.Controls.Add(this.btnCloseFrmw);
            this.pnlFirmware.BackColor = System.Drawing.SystemColors.Control;
            this.pnlFirmware.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlFirmware.Location = new System.Drawing.Point(12, 12);
            this.pnlFirmware.Name = "pnlFirmware";
            this.pnlFirmware.Size = new System.Drawing.Size(336, 78);
            this.pnlFirmware.TabIndex = 0;
            this.pnlFirmware.Visible = false;
            // 
            // lblLastVersion
            // 
            this.lblLastVersion.AutoSize = true;
            this.lblLastVersion.Location = new System.Drawing.Point(8, 10);
            this.lblLastVersion.Name = "lblLastVersion";
            this.lblLastVersion.Text = "Connected device firmware: -";
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(8, 38);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(100, 28);
            this.btnLoad.TabIndex = 0;
            this.btnLoad.Text = "Load HEX...";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnErase
            // 
            this.btnErase.Location = new System.Drawing.Point(114, 38);
            this.btnErase.Name = "btnErase";
            this.btnErase.Size = new System.Drawing.Size(100, 28);
            this.btnErase.TabIndex = 1;
            this.btnErase.Text = "Erase";
            this.btnErase.UseVisualStyleBackColor = true;
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // btnCloseFrmw
            // 
            this.btnCloseFrmw.Location = new System.Drawing.Point(220, 38);
            this.btnCloseFrmw.Name = "btnCloseFrmw";
            this.btnCloseFrmw.Size = new System.Drawing.Size(100, 28);
            this.btnCloseFrmw.TabIndex = 2;
            this.btnCloseFrmw.Text = "Close";
            this.btnCloseFrmw.UseVisualStyleBackColor = true;
            this.btnCloseFrmw.Click += new System.EventHandler(this.btnCloseFrmw_Click_1);
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chart1.Location = new System.Drawing.Point(3, 3);
            this.chart1.Name = "chart1";
            this.chart1.Size = new System.Drawing.Size(674, 683);
            this.chart1.TabIndex = 1;
            this.chart1.Text = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.BorderWidth = 2;
            series1.Color = System.Drawing.Color.Blue;
            series1.Legend = "Legend1";
            series1.Name = "Signal";
            this.chart1.Series.Add(series1);
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.BorderWidth = 2;
            series2.Color = System.Drawing.Color.Green;
            series2.Enabled = false;
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series2.Legend = "Legend1";
            series2.Name = "Background";
            this.chart1.Series.Add(series2);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.logTextBox);
            this.tabPage2.Controls.Add(this.pnlControllersInfo);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(680, 689);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Log";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // logTextBox
            // 
            this.logTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.logTextBox.Location = new System.Drawing.Point(3, 3);
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.Size = new System.Drawing.Size(274, 683);
            this.logTextBox.TabIndex = 0;
            this.logTextBox.Text = "";
            this.logTextBox.WordWrap = false;
            // 
            // pnlControllersInfo
            // 
            this.pnlControllersInfo.Controls.Add(this.btnReadFullState);
            this.pnlControllersInfo.Controls.Add(this.btnStopReadingFullState);
            this.pnlControllersInfo.Controls.Add(this.treeControllersFullState);
            this.pnlControllersInfo.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlControllersInfo.Location = new System.Drawing.Point(277, 3);
            this.pnlControllersInfo.Name = "pnlControllersInfo";
            this.pnlControllersInfo.Size = new System.Drawing.Size(400, 683);
            this.pnlControllersInfo.TabIndex = 1;
            this.pnlControllersInfo.Visible = false;
            // 
            // btnReadFullState
            // 
            this.btnReadFullState.Location = new System.Drawing.Point(6, 6);
            this.btnReadFullState.Name = "btnReadFullState";
            this.btnReadFullState.Size = new System.Drawing.Size(90, 27);
            this.btnReadFullState.TabIndex = 0;
            this.btnReadFullState.Text = "Read";
            this.btnReadFullState.UseVisualStyleBackColor = true;
            this.btnReadFullState.Click += new System.EventHandler(this.btnReadFullState_Click_1);
            // 
            // btnStopReadingFullState
            // 
            this.btnStopReadingFullState.Location = new System.Drawing.Point(102, 6);
            this.btnStopReadingFullState.Name = "btnStopReadingFullState";
            this.btnStopReadingFullState.Size = new System.Drawing.Size(90, 27);
            this.btnStopReadingFullState.TabIndex = 1;
            this.btnStopReadingFullState.Text = "Close";
            this.btnStopReadingFullState.UseVisualStyleBackColor = true;
            this.btnStopReadingFullState.Click += new System.EventHandler(this.btnStopReadingFullState_Click);
            // 
            // treeControllersFullState
            // 
            this.treeControllersFullState.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.treeControllersFullState.Location = new System.Drawing.Point(3, 39);
            this.treeControllersFullState.Name = "treeControllersFullState";
            this.treeControllersFullState.Size = new System.Drawing.Size(394, 641);
            this.treeControllersFullState.TabIndex = 2;
            // 
            // tabMap
            // 
            this.tabMap.Controls.Add(this.panel2);
            this.tabMap.Location = new System.Drawing.Point(4, 22);
            this.tabMap.Name = "tabMap";
            this.tabMap.Padding = new System.Windows.Forms.Padding(3);
            this.tabMap.Size = new System.Drawing.Size(680, 689);
            this.tabMap.TabIndex = 2;
            this.tabMap.Text = "Map";
            this.tabMap.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.webMap);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(674, 683);
            this.panel2.TabIndex = 0;
            // 
            // webMap
            // 
            this.webMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webMap.Location = new System.Drawing.Point(0, 0);
            this.webMap.MinimumSize = new System.Drawing.Size(20, 20);
            this.webMap.Name = "webMap";
            this.webMap.ScriptErrorsSuppressed = true;
            this.webMap.Size = new System.Drawing.Size(674, 683);
            this.webMap.TabIndex = 0;
            // 
            // dataReadThread
            // 
            this.dataReadThread.WorkerSupportsCancellation = true;
            this.dataReadThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.dataReadThread_DoWork);
            this.dataReadThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.dataReadThread_RunWorkerCompleted);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "HEX files|*.hex|All files|*.*";
            // 
            // currTime
            // 
            this.currTime.Enabled = true;
            this.currTime.Interval = 1000;
            this.currTime.Tick += new System.EventHandler(this.currTime_Tick);
            // 
            // getstatustooltip
            // 
            // 
            // toolTip1
            // 
            // 
            // helpProvider1
            // 
            this.pnlFirmware.BringToFront();
            // 
            // MainWnd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1164, 761);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mainMenu);
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.MinimumSize = new System.Drawing.Size(900, 600);
            this.Name = "MainWnd";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Row configuration software";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWnd_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainWnd_KeyDown);
            this.Load += new System.EventHandler(this.MainWnd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.commAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thrLoCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thrHiCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.extAlarmCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thrBkgCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarmMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devaddrCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlRfDistanceInCm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calibrACtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlRowDistanceInCm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbshiftCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dacShiftCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tauCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integrationCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accumCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pauseCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlAngRangeLo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlAngRangeHi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlBkgToSig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ctrlAdcRange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.groupBox_AdvPar.ResumeLayout(false);
            this.groupBox_AdvPar.PerformLayout();
            this.tabAdvanced.ResumeLayout(false);
            this.tabPgVal.ResumeLayout(false);
            this.tabPgVal.PerformLayout();
            this.tabRD.ResumeLayout(false);
            this.tabRD.PerformLayout();
            this.tabMap.ResumeLayout(false);
            this.tabMap.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlControllersInfo.ResumeLayout(false);
            this.pnlControllersInfo.PerformLayout();
            this.pnlFirmware.ResumeLayout(false);
            this.pnlFirmware.PerformLayout();
            this.tabPgSts.ResumeLayout(false);
            this.tabPgSts.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBoxOfSignalParams.ResumeLayout(false);
            this.groupBoxOfSignalParams.PerformLayout();
            this.groupBox_NonVolMem.ResumeLayout(false);
            this.groupBox_NonVolMem.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
