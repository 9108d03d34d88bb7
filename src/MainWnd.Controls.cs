using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using RowConfigurator.RowClasses;
using RowConfigurator.Helpers;
using System.IO;
using RowConfigurator.Communication;
using System.Runtime.InteropServices;
using System.Threading;
#if ((DEBUG) && (_SIMULATION))
using System.Diagnostics;
#endif

namespace RowConfigurator
{
    public partial class MainWnd : Form
    {
        /// <summary>
        /// Main window updater
        /// </summary>
        /// <param name="enable">Bool flag</param>
        private void UpdateControlsByPermissions(bool enable)
        {
            bool isAdministrative = advancedModeToolStripMenuItem.Checked;
            bool isProgramVersionLarger = false;
            if ((ct.byInterface == 6) && (ct.byProgram >= 33))
            {
                isProgramVersionLarger = true;
            }

            rbRAM.Enabled = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);
            rbFLASH.Enabled = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);
            rbEEPROM.Enabled = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);
            rbFRAM.Enabled = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);

            groupBox_NonVolMem.Visible = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);
            rbRAM.Visible = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);
            rbFLASH.Visible = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);
            rbEEPROM.Visible = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);
            rbFRAM.Visible = isProgramVersionLarger & isAdministrative & ((int)UserMode > 1);

            groupBox_AdvPar.Visible = true;

            tabAdvanced.Visible = true;

            tabPgSts.Enabled = true;

            ctrlAngRangeLo.Enabled = true;
            chkAnalAsDigit.Enabled = true;
            chk0_20Range.Enabled = true;
            chkUseAnalog.Enabled = true;
            chkOnAnalogPower.Enabled = true;
            chkReverse.Enabled = true;
            chkFollowThr.Enabled = true;

            groupBoxOfSignalParams.Visible = isAdministrative & ((int)UserMode > 1);

            firmwareManagementToolStripMenuItem.Visible = isAdministrative & ((int)UserMode > 0);
            firmwareManagementToolStripMenuItem.Enabled = enable & isAdministrative & ((int)UserMode > 0);

            controllersFullStateToolStripMenuItem.Visible = isAdministrative & ((int)UserMode > 1);
            controllersFullStateToolStripMenuItem.Enabled = enable;

            logNameToolStripMenuItem.Visible = isAdministrative & ((int)UserMode > 0);

            installLicenseToolStripMenuItem.Enabled = enable;

            tabPgVal.Enabled = isAdministrative & ((int)UserMode >= 1);

            tabRD.Enabled = isAdministrative & ((int)UserMode > 1);

            devaddrCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 0);
            chkTurnResr.Enabled = enable & isAdministrative & ((int)UserMode > 0);
            txtLong.Enabled = enable; 
            txtLat.Enabled = enable;           
            chkTurnResr.Visible = isAdministrative & ((int)UserMode > 0);
            chkAlrmRelay.Visible = isAdministrative & ((int)UserMode > 0);
            chkAlrmRelay.Enabled = enable & isAdministrative & ((int)UserMode > 0);
            ctrlRowDistanceInCm.Enabled = enable;
            ctrlRowDistanceInCm.Visible = true;
            lblDist.Visible = true;
            thrBkgCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 0);
            thrBkgCtrl.Visible = isAdministrative & ((int)UserMode > 0);
            label14.Visible = isAdministrative & ((int)UserMode > 0);
            ctrlRfDistanceInCm.Enabled = enable & isAdministrative & ((int)UserMode > 0);
            ctrlRfDistanceInCm.Visible = isAdministrative & ((int)UserMode > 0);            
            lblRfdist.Visible = isAdministrative & ((int)UserMode > 0);
            devaddrCtrl.Visible = isAdministrative & ((int)UserMode > 0);
            lblDevAddr.Visible = isAdministrative & ((int)UserMode > 0);
            cmbBaudRate.Visible = isAdministrative & ((int)UserMode > 1);

            firmwareManagementToolStripMenuItem.Visible = isAdministrative & ((int)UserMode > 0);
            firmwareManagementToolStripMenuItem.Enabled = enable & isAdministrative & ((int)UserMode > 0);
            button_Reset.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            devnameCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            devnameCtrl.Visible = isAdministrative & ((int)UserMode > 1);

            button_Set.Visible = isAdministrative & ((int)UserMode > 1);

            saveAllLogToolStripMenuItem.Visible = isAdministrative & ((int)UserMode > 0);
            saveAllLogToolStripMenuItem.Enabled = enable & isAdministrative & ((int)UserMode > 0);

            btnErase.Visible = isAdministrative & ((int)UserMode > 1);
            ledCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            bkgCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            refcalibCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            chkADCPower.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            chkADCTest.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            chkDelAbSpikes.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            chkDelSpikeOfSignal.Enabled = enable & isAdministrative & ((int)UserMode > 1);

            accumCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            pauseCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            tauCtrl.Enabled = enable & isAdministrative & ((int)UserMode >= 1);
            integrationCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            sbshiftCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            dacShiftCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            distcalibCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            calibrACtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            ctrlAdcRange.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            ctrlBkgToSig.Enabled = enable & isAdministrative & ((int)UserMode > 1);      

            alarmCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            emulCtrl.Enabled = enable & isAdministrative & ((int)UserMode > 1);
            chkSigBkg.Enabled = enable & isAdministrative &((int)UserMode >= 1);


            thrHiCtrl.Enabled = enable;
            thrLoCtrl.Enabled = enable;
            extAlarmCtrl.Enabled = enable;

            if (enable == false)
            {
                button_Start.Enabled = enable;
            }

            button_Get.Enabled = enable;
            ipInput.Enabled = !enable;
            commAddr.Enabled = !enable;
            commLinkType.Enabled = !enable;
            cmbDevice.Enabled = !enable;

            SetFollowAnalogMode();
        }



        #region Menus

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            HelpWnd hwnd = new HelpWnd();
            hwnd.ShowDialog(this);
        }

        private void MainWnd_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control) && (e.KeyCode == Keys.M))
            {
                try
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = DRAVORIO.Common.Helpers.CommonHelper.DefaultWebBrowser;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    process.StartInfo.Arguments = "\"" + Program.ExeFullFolder + "\\help\\map.html#lat=50.000000&lon=10.000000\"";
                    process.Start();
                }
                catch (Exception)
                {
                }
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    
        private void EnableSet()
        {
            if ((lastdevStatus == RowHelper.devStatus.OK) || (lastdevStatus == RowHelper.devStatus.ALARM))
            {
                button_Set.Enabled = true;
                btnSave.Enabled = true;
            }
        }

        private void DisableSet()
        {
            button_Set.Enabled = false;
            btnSave.Enabled = false;
        }

        private void calibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((DeviceStatus != RowHelper.devStatus.OK) && (DeviceStatus != RowHelper.devStatus.ALARM))
            {
                MessageBox.Show("Please connect to the device!");
            }
            else
            {
                CalibrationWizard cwnd = new CalibrationWizard(thrHiCtrl.Value, thrLoCtrl.Value, thrBkgCtrl.Value, link,
                                                                        (byte)commAddr.Value, ctrlRowDistanceInCm.Value);
                DialogResult dr = cwnd.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    thrHiCtrl.Value = cwnd.thrHiVal;
                    thrLoCtrl.Value = cwnd.thrLoVal;
                    btnSave_Click(null, null);
                }
            }
        }


        private void GetParamsFromFile()
        {
            using (FileStream stream = new FileStream("filename.dat", FileMode.Open))
            {
                using (BinaryReader reader = new BinaryReader(stream))
                {
                    byte[] buffer = RowHelper.StructureToByteArray(paramsT);
                    reader.Read(buffer, 0, Marshal.SizeOf(paramsT));
                    paramsT = RowHelper.ByteArrayToStructure<Params_t>(buffer);
                }
            }           
        }

        private void SaveParamsInFile()
        {
            using (FileStream stream = new FileStream("filename.dat", FileMode.Create))
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(RowHelper.StructureToByteArray(paramsT), 0, Marshal.SizeOf(paramsT));
                }
            }
        }

        #endregion

        /// <summary>
        /// Fill the parameter structure from the controls
        /// </summary>
        private void SetParamsFromControls()
        {
            paramsT.dh.byId = 10;
            paramsT.dh.byAux = 0;
            paramsT.dh.usSizeOfStruct = 182;

            paramsT.byFlags = (byte)(paramsT.byFlags & 0x0E);

            if (!rbRAM.Checked)
            {
                if (rbFLASH.Checked) paramsT.byFlags |= (byte)ParamStorageType.FLASH;
                if (rbEEPROM.Checked) paramsT.byFlags |= (byte)ParamStorageType.EEPROM;
                if (rbFRAM.Checked) paramsT.byFlags |= (byte)ParamStorageType.FRAM;
            }
            paramsT.byVersion = 1;

            paramsT.commparams.byUsedSize = 42;
            paramsT.commparams.byVersion = 1;
            paramsT.commparams.usFlags = 0x0000;
            paramsT.commparams.devaddr = (byte)devaddrCtrl.Value;
            paramsT.commparams.byLinkSpeedIdx = (byte)cmbBaudRate.SelectedIndex;

            StringToDevNum(devnameCtrl.Text);

            if (chkTurnResr.Checked) paramsT.commparams.usFlags |= RowConst.CPF__TERMINAL_DEVICE;

            paramsT.measparams.byUsedSize = 28;
            paramsT.measparams.byVersion = 1;
            paramsT.measparams.usFlags = 0x0000;
            if (ledCtrl.Checked) paramsT.measparams.usFlags |= RowConst.MPF__LED_DISABLE;
            if (bkgCtrl.Checked) paramsT.measparams.usFlags |= RowConst.MPF__BKG_NOT_SUB;
            if (refcalibCtrl.Checked) paramsT.measparams.usFlags |= RowConst.MPF__REF_CALIB_OFF;
            if (distcalibCtrl.Checked) paramsT.measparams.usFlags |= RowConst.MPF__DISTANCE_CALIB_OFF;
            if (chkADCPower.Checked) paramsT.measparams.usFlags |= RowConst.MPF__ADC_SPEED_LOW;
            if (chkDelAbSpikes.Checked) paramsT.measparams.usFlags |= RowConst.MPF__BATCH__REMOVE_SPIKE;
            if (chkDelSpikeOfSignal.Checked) paramsT.measparams.usFlags |= RowConst.MPF__SIGNAL__REMOVE_SPIKE;
            if (chkADCTest.Checked) paramsT.measparams.usFlags |= RowConst.MPF__ADC_TEST;

            paramsT.measparams.usAccumulation = (UInt16)accumCtrl.Value;
            paramsT.measparams.usPause = (UInt16)pauseCtrl.Value;
            paramsT.measparams.usIntegrationTime = (UInt16)integrationCtrl.Value;
            paramsT.measparams.fSignalOffset = (float)sbshiftCtrl.Value;
            paramsT.measparams.sRowDistanceInMm = (Int16)(ctrlRowDistanceInCm.Value / 0.1M);
            paramsT.measparams.fSigNormFactor = (float)calibrACtrl.Value * RowConst.COEF_SIGNORMFACTOR;
            paramsT.measparams.fBkgOffset = (float)dacShiftCtrl.Value;
            if ((ctrlRfDistanceInCm.Value != 0) && (ctrlRfDistanceInCm.Value < RowConst.RF_DISTANCE_IN_CM__MIN))
            {
                ctrlRfDistanceInCm.Value = RowConst.RF_DISTANCE_IN_CM__MIN;
            }
            paramsT.measparams.sRangeFinderDistanceInMm = (Int16)(ctrlRfDistanceInCm.Value / 0.1M);          
            paramsT.measparams.byAdcRange = (byte)ctrlAdcRange.Value;
            paramsT.measparams.fBkg2SigDivider = (float)ctrlBkgToSig.Value;

            paramsT.anlparams.byUsedSize = 25;
            paramsT.anlparams.byVersion = 1;
            paramsT.anlparams.usFlags = 0x0000;
            if (alarmCtrl.Checked) paramsT.anlparams.usFlags |= RowConst.APF__ALARM_DISABLE;
            if (emulCtrl.Checked) paramsT.anlparams.usFlags |= RowConst.APF__ALARM_EMUL;
            if (chkAlrmRelay.Checked) paramsT.anlparams.usFlags |= RowConst.APF__ALARM_RELAY_AS_OPEN;
            if (chkUseAnalog.Checked) paramsT.anlparams.usFlags |= RowConst.APF__USE_ANALOG_OUTPUT;
            if (chkAnalAsDigit.Checked) paramsT.anlparams.usFlags |= RowConst.APF__ANALOG_OUT_AS_DIGIT;
            if (chk0_20Range.Checked) paramsT.anlparams.usFlags |= RowConst.APF__USE_0mA_FOR_LOW_LIMIT;
            if (chkReverse.Checked) paramsT.anlparams.usFlags |= RowConst.APF__ANALOG_OUT_REVERCE;
            if (chkOnAnalogPower.Checked) paramsT.anlparams.usFlags |= RowConst.APF__ANALOG_OUT_INTERN_POWER;
            if (chkSigBkg.Checked) paramsT.anlparams.usFlags |= RowConst.APF__SEND_SIGNAL_BKG;

            paramsT.anlparams.fMaxSigThr = (float)(thrHiCtrl.Value / THR_MULT);
            paramsT.anlparams.fMinSigThr = (float)(thrLoCtrl.Value / THR_MULT);
            paramsT.anlparams.fMaxBkgCnange = (float)(thrBkgCtrl.Value);
            paramsT.anlparams.fSignalBkgTau = (float)tauCtrl.Value;
            paramsT.anlparams.fAnalogRangeHi = (float)ctrlAngRangeHi.Value;
            paramsT.anlparams.fAnalogRangeLo = (float)ctrlAngRangeLo.Value;
            paramsT.anlparams.usAnalogContrReg = 0x1006;
            paramsT.anlparams.byAlarmDelayTime = (byte)extAlarmCtrl.Value;
            paramsT.geoparams.byUsedSize = 20;
            paramsT.geoparams.byVersion = 1;
            paramsT.geoparams.usFlags = 0x0000;

            double lat = 0;
            double lon = 0;
            double.TryParse(txtLat.Text, out lat);
            paramsT.geoparams.lat = lat;
            double.TryParse(txtLong.Text, out lon);
            paramsT.geoparams.lon = lon;
            
            // Add CRC
            CrcData cd;
            byte[] buff = RowHelper.StructureToByteArray(paramsT);
            cd.crc = Crc.CalculateCrc(buff, paramsT.dh.usSizeOfStruct - 2);
            paramsT.crc = cd;
        }

        /// <summary>
        /// Set the controllers
        /// </summary>
        private unsafe void SetControlsFromParams()
        {
            try
            {
                devaddrCtrl.Value = RowHelper.CheckMinMax(devaddrCtrl, (decimal)paramsT.commparams.devaddr);
                fixed (byte* pt = paramsT.commparams.dev_num)
                {
                    devnameCtrl.Text = DevNumToString(pt);
                    rowd.LastDevName = DevNumToString(pt);
                }

                rbRAM.Checked = ((paramsT.byFlags & 0xF0) == 0);
                rbFLASH.Checked = ((paramsT.byFlags & (byte)ParamStorageType.FLASH) != 0);
                rbEEPROM.Checked = ((paramsT.byFlags & (byte)ParamStorageType.EEPROM) != 0);
                rbFRAM.Checked = ((paramsT.byFlags & (byte)ParamStorageType.FRAM) != 0);

                chkTurnResr.Checked = ((paramsT.commparams.usFlags & RowConst.CPF__TERMINAL_DEVICE) != 0);

                ledCtrl.Checked = ((paramsT.measparams.usFlags & RowConst.MPF__LED_DISABLE) != 0);
                bkgCtrl.Checked = ((paramsT.measparams.usFlags & RowConst.MPF__BKG_NOT_SUB) != 0);
                
                refcalibCtrl.Checked = ((paramsT.measparams.usFlags & RowConst.MPF__REF_CALIB_OFF) != 0);
                distcalibCtrl.Checked = ((paramsT.measparams.usFlags & RowConst.MPF__DISTANCE_CALIB_OFF) != 0);
                chkADCPower.Checked = ((paramsT.measparams.usFlags & RowConst.MPF__ADC_SPEED_LOW) != 0);
                chkDelAbSpikes.Checked = ((paramsT.measparams.usFlags & RowConst.MPF__BATCH__REMOVE_SPIKE) != 0);
                chkDelSpikeOfSignal.Checked = ((paramsT.measparams.usFlags & RowConst.MPF__SIGNAL__REMOVE_SPIKE) != 0);
                chkADCTest.Checked = ((paramsT.measparams.usFlags & RowConst.MPF__ADC_TEST) != 0);

                accumCtrl.Value = RowHelper.CheckMinMax(accumCtrl, (decimal)paramsT.measparams.usAccumulation);
                pauseCtrl.Value = RowHelper.CheckMinMax(pauseCtrl, (decimal)paramsT.measparams.usPause);
                integrationCtrl.Value = RowHelper.CheckMinMax(integrationCtrl, (decimal)paramsT.measparams.usIntegrationTime);
                sbshiftCtrl.Value = RowHelper.CheckMinMax(sbshiftCtrl, paramsT.measparams.fSignalOffset);
                ctrlRowDistanceInCm.Value = RowHelper.CheckMinMax(ctrlRowDistanceInCm, paramsT.measparams.sRowDistanceInMm * 0.1M);
                
                calibrACtrl.Value = RowHelper.CheckMinMax(calibrACtrl, paramsT.measparams.fSigNormFactor / RowConst.COEF_SIGNORMFACTOR);
                dacShiftCtrl.Value = RowHelper.CheckMinMax(dacShiftCtrl, paramsT.measparams.fBkgOffset);
                if (paramsT.measparams.sRangeFinderDistanceInMm != 0 && paramsT.measparams.sRangeFinderDistanceInMm < 305)
                {
                    paramsT.measparams.sRangeFinderDistanceInMm = 305;
                }
                ctrlRfDistanceInCm.Value = RowHelper.CheckMinMax(ctrlRfDistanceInCm, paramsT.measparams.sRangeFinderDistanceInMm * 0.1M);
                ctrlAdcRange.Value = RowHelper.CheckMinMax(ctrlAdcRange, (decimal)paramsT.measparams.byAdcRange);
                ctrlBkgToSig.Value = RowHelper.CheckMinMax(ctrlBkgToSig, paramsT.measparams.fBkg2SigDivider);

                alarmCtrl.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__ALARM_DISABLE) != 0);
                emulCtrl.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__ALARM_EMUL) != 0);
                chkAlrmRelay.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__ALARM_RELAY_AS_OPEN) != 0);
                chkUseAnalog.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__USE_ANALOG_OUTPUT) != 0);
                chkAnalAsDigit.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__ANALOG_OUT_AS_DIGIT) != 0);
                chk0_20Range.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__USE_0mA_FOR_LOW_LIMIT) != 0);
                chkReverse.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__ANALOG_OUT_REVERCE) != 0);
                chkOnAnalogPower.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__ANALOG_OUT_INTERN_POWER) != 0);
                chkSigBkg.Checked = ((paramsT.anlparams.usFlags & RowConst.APF__SEND_SIGNAL_BKG) != 0);

                thrHiCtrl.Value = RowHelper.CheckMinMax(thrHiCtrl, paramsT.anlparams.fMaxSigThr * THR_MULT);
                thrLoCtrl.Value = RowHelper.CheckMinMax(thrLoCtrl, paramsT.anlparams.fMinSigThr * THR_MULT);
                thrBkgCtrl.Value = RowHelper.CheckMinMax(thrBkgCtrl, paramsT.anlparams.fMaxBkgCnange);
                tauCtrl.Value = RowHelper.CheckMinMax(tauCtrl, paramsT.anlparams.fSignalBkgTau);
                ctrlAngRangeHi.Value = RowHelper.CheckMinMax(ctrlAngRangeHi, paramsT.anlparams.fAnalogRangeHi);
                ctrlAngRangeLo.Value = RowHelper.CheckMinMax(ctrlAngRangeLo, paramsT.anlparams.fAnalogRangeLo);
                txtLat.Text = paramsT.geoparams.lat.ToString();
                txtLong.Text = paramsT.geoparams.lon.ToString();
                extAlarmCtrl.Value = RowHelper.CheckMinMax(extAlarmCtrl, (decimal)paramsT.anlparams.byAlarmDelayTime);
                SetFollowAnalogMode();
            }
            catch (System.OverflowException)
            {
                System.Diagnostics.Debug.WriteLine("OverflowException: Invalid parameter values");
            }
            catch (Exception err)
            {
                System.Diagnostics.Debug.WriteLine("Invalid parameter values {0}", err.Message);
            }
        }

        /// <summary>
        /// Set the status of all controls based on dataControllers
        /// </summary>
        private void SetControlsFromState(bool logData = false)
        {
            if ((!this.Disposing) && (!this.IsDisposed))
            { this.Invoke((Action)(() =>
                 {                    // Update time on screen and web
                     rowd.Timestamp = DateTime.Now;

                     statusLabel.Text = rowd.BasicLine();
#if ((DEBUG) && (_SIMULATION))
                     fffOfS.setRealDistance(rowd.OutDistShadow);
                     fffOfT.setRealDistance(rowd.OutDistNormal);
#endif
                 }));
            }
        }

        /// <summary>
        /// Verify that the device is of the supported version.
        /// <para> If not Show the MessageBox.</para>
        /// </summary>
        /// <returns>bool</returns>
        private bool SetControlsFromType()
        {
            bool version = (ct.byInterface == Program.DeviceVersion[0]);

            if ((ct.byProgram == 0) && (ct.byInterface == 0))
            {
                deviceLog.LogError(String.Format("<li><dt> Empty control data received"));
                statusLabel.Text = String.Format("{0} <> Communication failed...", DateTime.Now);
                logTextBox.Text += statusLabel.Text + "\n";
                return (false);
            }

            if (!version)
            {
                deviceLog.LogError(String.Format("<li><dt> Wrong firmware detected: {0}.{1}.{2}.{3}",
                                                 ct.byInterface, ct.byProgram, ct.byPcb, ct.byOption));

                DialogResult result = MessageBox.Show(String.Format("Device version {0} is wrong!\nThis software is intended for version {1}.\nDo you want to continue?", ct.byInterface, Program.DeviceVersion[0])
                                                      , "Wrong device version", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

                return (result == System.Windows.Forms.DialogResult.Yes);
            }

            return (true);
        }

        /// <summary>
        /// Converts the Device Number into a String.
        /// </summary>
        /// <param name="bptr">Pointer byte</param>
        /// <returns>string</returns>
        private unsafe string DevNumToString(byte* bptr)
        {
            return (RowHelper.BytesToString(bptr, 16));
        }

        /// <summary>
        /// Converts the string into a Device Number.
        /// </summary>
        /// <param name="a">string</param>
        private unsafe void StringToDevNum(string a)
        {
            char[] blname = (a.Replace(" ", "")).ToCharArray();
            if (blname.Length > 15)
            {
                MessageBox.Show("Error: Wrong device name");
                return;
            }
            else
            {
                int i;
                fixed (byte* str = paramsT.commparams.dev_num)
                {
                    for (i = 0; i < blname.Length; i++) { str[i] = (byte)(blname[i]); }
                    str[i] = 0;
                }
            }
        }

        /// <summary>
        /// ACTIONS when the CommLinkType item is selected
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void commLinkType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ipInput.Visible = false;
            cmbDevice.Visible = false;
            lblDevAddress.Text = "";

            if (commLinkType.SelectedIndex == 1)
            {
                cmbDevice.Visible = true;
                lblDevAddress.Text = "Select FTDI device";
                try
                {
                    FillFtdiList();
                }
                catch (Exception e1)
                {
                    System.Diagnostics.Debug.Write("Error FTDI {0}", e1.Message);
                    MessageBox.Show("FTDI driver missing!", "Errror", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    commLinkType.SelectedIndex = 0;
                }
            }
            else if (commLinkType.SelectedIndex == 2)
            {
                cmbDevice.Visible = true;
                lblDevAddress.Text = "Select COM port";
                FillComList();
            }
            else if (commLinkType.SelectedIndex == 3)
            {
                ipInput.Visible = true;
                lblDevAddress.Text = "IP address:port";
                // Nothing to fill
            }
            Properties.Settings.Default.lastConnType = commLinkType.SelectedIndex;
        }

        /// <summary>
        /// To fill the cmbDevice with names of the FTDI.
        /// </summary>
        private void FillFtdiList()
        {
            cmbDevice.Items.Clear();
            cmbDevice.Items.AddRange(FtdiLink.GetDeviceNames());
        }


        /// <summary>
        /// To fill the cmbDevice with names of the COMs.
        /// </summary>
        private void FillComList()
        {
            cmbDevice.Items.Clear();
            cmbDevice.Items.AddRange(SerialLink.GetPortNames());
        }


        #region Communications
        /// <summary>
        /// To connect the row analyzer
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (DeviceStatus != RowHelper.devStatus.NO_CONNECTION)
            {
                EraseConnAndData();

                UpdateConnectStatus(false);
                if (dataReadThread.IsBusy)
                {
                    button_Start_Click(null, null);
                }

                UpdateControlsByPermissions(false);
                devnameCtrl.Text = @"";
                stopDevLog();
                DisableSet();
                return;
            }
            if (IsConnectionDataFilled(false) == false) return;

            DeviceStatus = RowHelper.devStatus.UNKNOWN;
            btnConnect.Enabled = false;

            rowd.LastDevName = "";
            deviceLog = new DRAVORIO.Common.Helpers.Log(Program.appName, Program.PublishVersion);

            deviceLog.SetLogDir(logFilesDir);
            deviceLog.SetFontSize(1);
            deviceLog.SetPolicy(DRAVORIO.Common.Helpers.Log.Policy.FILEGENNAMED_DBPOLICY,
                                appUserDocsDir + "\\Logs\\{0}\\",
                                DRAVORIO.Common.Helpers.Log.DevLogPrefix + "{0}");
            deviceLog.StartLogging(string.Format(DRAVORIO.Common.Helpers.Log.DevLogPrefix + "{0}", DateTime.Now.ToString("yyyy-MM-dd")),
                                   resetLog);

            rowLog = new RowDataLog();

            // Create the thread to ESC command waiting
            if ((DeviceStatus != RowHelper.devStatus.OK)
                 && (DeviceStatus != RowHelper.devStatus.ALARM))
            {
                if (commLinkType.SelectedIndex == 3)
                {
                    progressThread = new System.Threading.Thread(new System.Threading.ThreadStart(ThreadProc));
                    progressThread.Name = "WaitConnection";
                    progressThread.Start();
                }
            }

            PrepareConnData();
            byte[] buf;
            if (link.Communicate(Row_Interface.CMD__TEST_LINK((byte)commAddr.Value), out buf, 3))
            {
                deviceLog.LogStandardDeviceStart();

                UpdateControlsByPermissions(true);
                UpdateConnectStatus(true);
                if (commLinkType.SelectedIndex == 3)
                {
                    deviceLog.LogOkInfo(String.Format("<li><dt> Device initialized: [{0}]  {1}  #{2}.",
                                                      commLinkType.SelectedItem.ToString(), ipInput.Text.Replace(" ", ""), commAddr.Value));
                }
                else
                {
                    deviceLog.LogOkInfo(String.Format("<li><dt> Device initialized: [{0}]  {1}  #{2}",
                                                      commLinkType.SelectedItem.ToString(), cmbDevice.SelectedItem.ToString(), commAddr.Value));
                }
                button_Get_Click(null, null);
            }
            else
            {
                UpdateControlsByPermissions(false);
                UpdateConnectStatus(false);
                deviceLog.LogError(String.Format("<li><dt>Device not connected."));
            }

            if (commLinkType.SelectedIndex == 3)
            {
                if (progressThread.IsAlive)
                {
                    Thread.Sleep(500);
                    progressThread.Abort();
                }
            }
            btnConnect.Enabled = true;
        }

        /// <summary>
        /// Stops the generation of a log file.
        /// </summary>
        private void stopDevLog()
        {
            if ((deviceLog != null) && (deviceLog.IsStarted))
            {
                deviceLog.LogOkInfo(String.Format("<li><dt> Device released ({0}).</li><br/><br/>", rowd.LastDevName));
                deviceLog.Stop();
            }
        }

        /// <summary>
        /// Update the connect status on the form controls.
        /// </summary>
        /// <param name="connected">If its true, else its not connected</param>
        /// <param name="newStatus">Device status to set when connected</param>
        private void UpdateConnectStatus(bool connected, RowHelper.devStatus newStatus = RowHelper.devStatus.UNKNOWN)
        {
            if (connected == true)
            {
                btnConnect.Text = "DISCONNECT";
                DeviceStatus = newStatus;
            }
            else
            {
                btnConnect.Text = "CONNECT";
                DeviceStatus = RowHelper.devStatus.NO_CONNECTION;
            }
        }
        #endregion
    }
}
