/*
 * Event handlers and helpers for the main window. They check connection settings and threshold
 * pairs, display logged data and full controller state, drive an embedded map page, install
 * license files, set the data-log suffix, keep the analog range in step with the signal
 * thresholds, and show signal statistics. Most input controls route their change, key and click
 * events to EnableSet. The handlers share form state: rowd (data and statistics), link (device
 * communication), paramsT (stored geo coordinates), mapLoaded, selectedTab and displayBkgAx. rowd
 * is disposed together with the form.
 */
namespace RowConfigurator
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Windows.Forms;
    using RowConfigurator.RowClasses;

    using Helpers;
    using Properties;

    using System.Windows.Forms.DataVisualization.Charting;
    using RowConfigurator.Communication;
    using System.Linq.Expressions;
    using System.ComponentModel;

    using System.Management;
    using System.Threading;
    using System.Resources;
    using System.IO;
    using System.Security.Cryptography;
    using System.Globalization;

    using Timer = System.Windows.Forms.Timer;

    public partial class MainWnd : Form
    {
        /// <summary>
        /// Checks the connection choice by commLinkType index. Index 0 counts as no type chosen.
        /// Indices 1 and 2 also need an entry chosen in cmbDevice. Index 3 needs ipInput text, with
        /// spaces removed, to match TcpLink.AddrPattern. Any other index passes. With the default
        /// silent=true only the bool is returned; with silent=false the warning for the failing
        /// check is shown as well. Example: index 2 with cmbDevice.SelectedIndex -1 returns false
        /// and, when not silent, shows "Please select COM port!".
        /// </summary>
        private bool IsConnectionDataFilled(bool silent = true)
        {
            bool result = true;

            // The branches are exclusive, so at most one warning appears per call even if several
            // fields are incomplete.
            if (commLinkType.SelectedIndex == 0)// direct
            {
                if (!silent)
                    MessageBox.Show("Please select connection type!", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                result = false;
            }
            else if (commLinkType.SelectedIndex == 1 && cmbDevice.SelectedIndex < 0)// ftdi
            {
                if (!silent)
                    MessageBox.Show("Please select FTDI device!", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                result = false;
            }
            else if (commLinkType.SelectedIndex == 2 && cmbDevice.SelectedIndex < 0)// serial
            {
                if (!silent)
                    MessageBox.Show("Please select COM port!", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                result = false;
            }
            else if (commLinkType.SelectedIndex == 3)// tcp
            {
                // Spaces are stripped first, so an address typed with stray spaces between its
                // parts is still matched.
                var iptext = ipInput.Text.Replace(" ", "");
                if (!TcpLink.AddrPattern.IsMatch(iptext))
                {
                    if (!silent)
                        MessageBox.Show("Invalid IP address!", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Warns about a bad address when focus leaves the box, but does not refocus it or change
        /// its text, so the invalid value stays until it is corrected.
        /// </summary>
        private void ipInput_Leave(object sender, EventArgs e)
        {
            var iptext = ipInput.Text.Replace(" ", "");
            if (!TcpLink.AddrPattern.IsMatch(iptext))
                MessageBox.Show("Invalid IP address!", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        /// <summary>
        /// rowd.VizualizeData hands back the log data and, through fn, the name of the file it
        /// opened. An empty fn means no file was opened, and then nothing is shown.
        /// </summary>
        private void vizualizeLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fn = "";
            using (Rowdata dt = rowd.VizualizeData(out fn))
            {
                // dt.DataLength is read only when a file was opened. A file with no data rows gets
                // the error box instead of an empty chart.
                if (fn != "")
                {
                    // data.log successfully opened.
                    if (dt.DataLength > 0)
                    {
                        // dt is disposed when the using block ends, which is right after ShowChart
                        // returns.
                        ShowChart(dt, fn);
                    }
                    else
                    {
                        MessageBox.Show("Bad or empty log data!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the firmware panel and moves to the first tab. btnCloseFrmw_Click_1 hides the
        /// panel again.
        /// </summary>
        private void firmwareManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            pnlFirmware.Visible = true;
            tabMain.SelectedIndex = 0;
        }

        private void btnCloseFrmw_Click_1(object sender, EventArgs e)
        {
            pnlFirmware.Visible = false;
        }

        /// <summary>
        /// Runs on each value change of the low analog bound. A low above the high shows a message
        /// and puts focus back on this control, but the value itself is kept.
        /// </summary>
        private void ctrlAngRangeLo_ValueChanged_2(object sender, EventArgs e)
        {
            if (!checkAnalogThrRange())
            {
                MessageBox.Show("High Analog value must be greater or equal to Low Analog value!");
                ctrlAngRangeLo.Focus();
            }
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        /// <summary>
        /// Same check as for the low bound, but focus goes back to the high analog control.
        /// </summary>
        private void ctrlAngRangeHi_ValueChanged_2(object sender, EventArgs e)
        {
            if (!checkAnalogThrRange())
            {
                MessageBox.Show("High Analog value must be greater or equal to Low Analog value!");
                ctrlAngRangeHi.Focus();
            }
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        /// <summary>
        /// The threshold pair is checked on Leave rather than on every change. Example: high 100
        /// and low 150 fails, so the message appears and focus returns to thrHiCtrl.
        /// </summary>
        private void thrHiCtrl_Leave(object sender, EventArgs e)
        {
            if (!checkSigThrRange())
            {
                MessageBox.Show("High Treshold value must be greather or equal to Low Threshold value!");
                thrHiCtrl.Focus();
            }
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }
        
        /// <summary>
        /// Same check as thrHiCtrl_Leave, but focus returns to thrLoCtrl.
        /// </summary>
        private void thrLoCtrl_Leave(object sender, EventArgs e)
        {
            if (!checkSigThrRange())
            {
                MessageBox.Show("High Treshold value must be greather or equal to Low Threshold value!");
                thrLoCtrl.Focus();
            }
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        /// <summary>
        /// Inclusive comparison: equal high and low thresholds are accepted.
        /// </summary>
        private bool checkSigThrRange()
        {
            return thrHiCtrl.Value >= thrLoCtrl.Value;
        }

        /// <summary>
        /// Inclusive comparison: equal high and low analog bounds are accepted.
        /// </summary>
        private bool checkAnalogThrRange()
        {            
            return ctrlAngRangeHi.Value >= ctrlAngRangeLo.Value;
        }

        /// <summary>
        /// This Leave handler and the ones after it, through commAddr_Leave, only pass their
        /// NumericUpDown to RowHelper.AdjustEmptyValue.
        /// </summary>
        private void devaddrCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void accumCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void pauseCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void freqCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void integrationCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void sbshiftCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void dacShiftCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void distCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void distRefCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void calibrACtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void thrBkgCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void extAlarmCtrl_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        private void commAddr_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyValue(sender as NumericUpDown);
        }

        /// <summary>
        /// Passes the latitude currently stored in paramsT.geoparams along with the text box to
        /// RowHelper.AdjustEmptyGeo.
        /// </summary>
        private void txtLat_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyGeo(sender as TextBox, paramsT.geoparams.lat);
        }

        /// <summary>
        /// Same as txtLat_Leave, but with the stored longitude.
        /// </summary>
        private void txtLong_Leave(object sender, EventArgs e)
        {
            RowHelper.AdjustEmptyGeo(sender as TextBox, paramsT.geoparams.lon);
        }

        /// <summary>
        /// Setting SelectedIndex to 2 raises tabMain_SelectedIndexChanged when the tab actually
        /// changes, and that handler also calls NavigateMap. So a click from another tab runs
        /// NavigateMap twice, and the second run goes down the ReloadMap path because mapLoaded is
        /// already true.
        /// </summary>
        private void mapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabMain.SelectedIndex = 2; // 2:Map
            NavigateMap();
        }

        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabMain.SelectedIndex == 2)
            {
                NavigateMap();
            }
        }

        /// <summary>
        /// Builds the map location from paramsT.geoparams, or from the fixed fallback coordinates
        /// when either stored value is zero. Numbers are written with the invariant culture so the
        /// decimal separator is a dot in every locale. The first call navigates the browser to
        /// help\map.html under the program folder, with lat, lon and state in the URL fragment.
        /// Later calls pass only lat and lon to the page's ReloadMap script. Example: lat 10.5, lon
        /// 20.25 on the first call gives "\help\map.html#lat=10.5&amp;lon=20.25&amp;state="
        /// followed by lastdevStatus.
        /// </summary>
        private void NavigateMap()
        {
            var tail = "\\help\\map.html#lat=";
            var arguments = new string[2];

            // Both coordinates must be non-zero. If only one is zero, the fallback replaces both.
            if (paramsT.geoparams.lat != 0 && paramsT.geoparams.lon != 0)
            {
                tail += paramsT.geoparams.lat.ToString(CultureInfo.InvariantCulture) + "&lon=" + paramsT.geoparams.lon.ToString(CultureInfo.InvariantCulture);
                arguments[0] = paramsT.geoparams.lat.ToString(CultureInfo.InvariantCulture);
                arguments[1] = paramsT.geoparams.lon.ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                tail += "59.461376&lon=24.647778";
                arguments[0] = "59.461376";
                arguments[1] = "24.647778";
            }

            // mapLoaded is set right after Navigate is called, not when the page finishes loading.
            // So a second call made before the load completes already goes through InvokeScript.
            if (mapLoaded)
            {
                webMap.Document.InvokeScript("ReloadMap", arguments);
            }
            else
            {
                // The device status is passed only on the first load; ReloadMap receives just the
                // two coordinates.
                tail += "&state=" + lastdevStatus;
                webMap.Navigate(Program.ExeFullFolder + tail);
                mapLoaded = true;
            }
            SwitchMapIcon();
        }

        /// <summary>
        /// Once a page has loaded, hooks mouse-up on the element with id "map", if the page has
        /// one, so that a click on the map can copy the picked coordinates into the form.
        /// </summary>
        private void webMap_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            var htmlDocument = webMap.Document;
            var element = htmlDocument.GetElementById("map");
            if (element != null)
                element.MouseUp += mapMouseUp_Click;
        }

        /// <summary>
        /// Reads the value attributes of the page elements "lat" and "lon". They are copied into
        /// txtLat and txtLong only when neither is the string "0". Setting the Text properties
        /// raises the boxes' TextChanged events.
        /// </summary>
        void mapMouseUp_Click(object sender, HtmlElementEventArgs e)
        {
            var htmlDocument = webMap.Document;
            var elLat = htmlDocument.GetElementById("lat");
            var elLon = htmlDocument.GetElementById("lon");

            if (elLat.GetAttribute("value") != "0" && elLon.GetAttribute("value") != "0")
            {
                txtLat.Text = elLat.GetAttribute("value");
                txtLong.Text = elLon.GetAttribute("value");
            }
        }

        private void controllersFullStateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabMain.SelectedIndex = 1;
            pnlControllersInfo.Visible = true;
        }

        /// <summary>
        /// The tree is cleared before the request, so a failed or unrecognized reply leaves it
        /// empty. The controller address comes from commAddr. The decimal-to-byte cast throws
        /// OverflowException for values outside 0 to 255, so commAddr must stay in that range. The
        /// reply is handled by its length: 426 bytes is decoded as a full state, 1 byte is a device
        /// error code, and any other length only leaves the tree empty.
        /// </summary>
        private void btnReadFullState_Click_1(object sender, EventArgs e)
        {
            treeControllersFullState.Nodes.Clear();
            byte[] fullReceiveBuffer;
            if (link.Communicate(Row_Interface.CMD__GET_FULL_STATE((byte)commAddr.Value), out fullReceiveBuffer, 3, 0))
            {
                // The decode path is tied to this exact byte count; a different reply length is
                // not passed to ByteArrayToStructure.
                if (fullReceiveBuffer.Length == 426)
                {
                    statusLabel.Text = string.Format("{0} <> Get Full State", DateTime.Now);
                    // Every successful read is also appended to the log box with a timestamp.
                    logTextBox.Text += statusLabel.Text + "\n";
                    fullControllerData = RowHelper.ByteArrayToStructure<FullState_t>(fullReceiveBuffer);
                    // One top-level node is added for each of the three parts of the decoded
                    // state: st, mav and rmb. Each is expanded from its field names and values.
                    treeControllersFullState.Nodes.Add(new TreeNode("State_t", CreateTreeNodes(fullControllerData.st).ToArray()));
                    treeControllersFullState.Nodes.Add(new TreeNode("MeasureAnlVars_t", CreateTreeNodes(fullControllerData.mav).ToArray()));
                    treeControllersFullState.Nodes.Add(new TreeNode("RingMeasBuff_t", CreateTreeNodes(fullControllerData.rmb).ToArray()));
                    treeControllersFullState.ExpandAll();
                    treeControllersFullState.Nodes[0].EnsureVisible();
                }
                else if (fullReceiveBuffer.Length == 1)
                {
                    switch (fullReceiveBuffer.ElementAt(0))
                    {
                        case 0x1A:
                            break;
                        case 0x1B:
                            break;
                        case 0x1F:
                            break;
                        case 0x20:
                            break;
                        case 0x21:
                            break;                        
                    }
                    // X2 prints the error byte as two uppercase hex digits, so a reply of 0x1B
                    // reads "device error 0x1B".
                    statusLabel.Text = string.Format("{0} <> Get Full State: device error 0x{1:X2}", DateTime.Now, fullReceiveBuffer[0]);
                    logTextBox.Text += statusLabel.Text + "\n";
                }
            }
        }

        /// <summary>
        /// RowHelper.ExtractKeyValuesFromStructure flattens the structure into a name-to-value
        /// dictionary, and CreateChildNodes turns that dictionary into tree nodes.
        /// </summary>
        private List<TreeNode> CreateTreeNodes(object structure)
        {
            var keyValues = RowHelper.ExtractKeyValuesFromStructure(structure);
            return CreateChildNodes(keyValues);
        }

        /// <summary>
        /// Builds tree nodes recursively. Primitive and string values become leaves labelled
        /// "name=value". Any other value is cast to Dictionary&lt;string, object&gt; and becomes a
        /// branch with its own children. Example: {a: 5, b: {c: 1}} gives a leaf "a=5" and a branch
        /// "b" with the leaf "c=1". A null value throws at GetType. A non-primitive value that is
        /// not such a dictionary, such as a decimal or an enum, throws InvalidCastException at the
        /// cast.
        /// </summary>
        private List<TreeNode> CreateChildNodes(Dictionary<string, object> values)
        {
            var treeNodes = new List<TreeNode>();
            foreach (var key in values)
            {
                if (key.Value.GetType().IsPrimitive || key.Value.GetType().Name.ToLower().Equals("String", StringComparison.OrdinalIgnoreCase))
                {
                    treeNodes.Add(new TreeNode(key.Key + "=" + key.Value));
                }
                else
                {
                    treeNodes.Add(new TreeNode(key.Key, CreateChildNodes((Dictionary<string, object>)key.Value).ToArray()));
                }
            }
            return treeNodes;
        }

        private void btnStopReadingFullState_Click(object sender, EventArgs e)
        {
            pnlControllersInfo.Visible = false;
        }

        /// <summary>
        /// From here on, most change, click and key handlers only call EnableSet, so any edit to a
        /// setting reaches the same place.
        /// </summary>
        private void devnameCtrl_TextChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }    

        private void devnameCtrl_TextChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void thrHiCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void thrLoCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void thrBkgCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void extAlarmCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void devaddrCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkTurnResr_Click(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void accumCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void pauseCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void tauCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void integrationCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void sbshiftCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void dacShiftCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void distCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void distRefCtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void calibrACtrl_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void ledCtrl_Click(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void alarmCtrl_Click(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void bkgCtrl_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void refcalibCtrl_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkADCPower_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkUseAnalog_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkOnAnalogPower_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void rdAsDigit_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void rdAsAnalog_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkReverse_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void txtLat_TextChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void txtLong_TextChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkAlrmRelay_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkAnalAsDigit_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void ledCtrl_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void bkgCtrl_CheckedChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void alarmCtrl_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void refcalibCtrl_CheckedChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void distcalibCtrl_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkADCTest_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkSigBkg_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void emulCtrl_CheckedChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        /// <summary>
        /// KeyPress is raised before the typed character reaches the control, so EnableSet runs
        /// here while the control still holds its previous value.
        /// </summary>
        private void thrHiCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void thrLoCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void thrBkgCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void extAlarmCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void devaddrCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void devnameCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void accumCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void pauseCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void tauCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void integrationCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void sbshiftCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void dacShiftCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void distCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void distRefCtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void calibrACtrl_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void ctrlAngRangeHi_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void ctrlAngRangeLo_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void ctrlAdcRange_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }
        
        private void txtLat_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void txtLong_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void ctrlBkgToSig_KeyPress(object sender, KeyPressEventArgs e)
        {
            EnableSet();
        }

        private void tauCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void thrHiCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void thrLoCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void thrBkgCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void extAlarmCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void devaddrCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void accumCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void pauseCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void integrationCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void sbshiftCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void dacShiftCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void distCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void distRefCtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void calibrACtrl_ValueChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void ctrlAdcRange_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void ctrlBkgToSig_ValueChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void txtLat_TextChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void txtLong_TextChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkDelAbSpikes_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkDelSpikeOfSignal_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void cmbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkAlrmRelay_Click(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void distcalibCtrl_CheckedChanged_1(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void refcalibCtrl_CheckedChanged_2(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chkFollowThr_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void chk0_20Range_CheckedChanged(object sender, EventArgs e)
        {
            EnableSet();
        }

        /// <summary>
        /// Keeps disabled tabs from being selected. If the newly chosen tab is disabled, the last
        /// enabled tab stored in selectedTab is selected again. Otherwise the new tab is
        /// remembered. Setting SelectedTab here raises this event again; that second pass sees an
        /// enabled tab and simply stores it.
        /// </summary>
        private void tabAdvanced_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabAdvanced.SelectedTab != null)
            {
                if (!tabAdvanced.SelectedTab.Enabled)
                {
                    tabAdvanced.SelectedTab = selectedTab;
                }
                else
                    selectedTab = tabAdvanced.SelectedTab;
            }
        }

        /// <summary>
        /// Copies a chosen .lic file into licenseFilesDir under the name in devnameCtrl. For
        /// example, device name "ROW1" gives licenseFilesDir + "\ROW1.lic". The file dialog starts
        /// in the application's user documents folder. An existing license is replaced only after
        /// the user answers Yes; No leaves it untouched. Any exception from File.Copy is reported
        /// as an access problem.
        /// </summary>
        private void installLicenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileDialog dialog = new OpenFileDialog();
            dialog.Filter = "License files|*.lic";
            dialog.InitialDirectory = DRAVORIO.Common.Helpers.SystemInfo.GetAppUserDocsDir(Program.appName) + "\\";
            var ok = dialog.ShowDialog();
            if (ok == DialogResult.OK)
            {
                var licenseName = licenseFilesDir + "\\" + devnameCtrl.Text + ".lic";
                if (File.Exists(licenseName))
                {
                    var overWr = MessageBox.Show("License for " + devnameCtrl.Text + " already exists, owerwrite?",
                        "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (overWr == DialogResult.Yes)
                    {
                        try
                        {
                            File.Copy(dialog.FileName, licenseName, true);
                            MessageBox.Show("Succesfully installed.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Access denied, please restart application under Administrator credentials!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Overwrite is false because the target was just found to be absent. If
                        // the file appears in between, Copy throws and the same access message is
                        // shown.
                        File.Copy(dialog.FileName, licenseName, false);
                        MessageBox.Show("Succesfully installed.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Access denied, please restart application under Administrator credentials!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the log-name dialog with the current suffix. Its input is enabled only while there
        /// is no connection. The suffix is written back to rowd only when the dialog returns OK.
        /// </summary>
        private void logNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (frmLogMgmt f = new frmLogMgmt())
            {
            f.LogSuffix = rowd.dataLogSuffix;
            f.InputEnabled = DeviceStatus == RowHelper.devStatus.NO_CONNECTION;
           var res = f.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                rowd.dataLogSuffix = f.LogSuffix;
            }
            }
        }


        /// <summary>
        /// The background axis can be shown only in advanced mode, which needs both the
        /// advanced-mode menu item checked and UserMode above zero. Outside that mode the flag is
        /// forced off and this menu item is hidden, whatever its check state. The chart's
        /// "Background" series is then enabled to match displayBkgAx.
        /// </summary>
        private void displayBkgAxisToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            var isAdvMode = advancedModeToolStripMenuItem.Checked && (int)UserMode > 0;
            if (isAdvMode)
            {
                displayBkgAx = (sender as ToolStripMenuItem).Checked;
                displayBkgAxisToolStripMenuItem.Visible = true;
            }
            else
            {
                displayBkgAx = false;
                displayBkgAxisToolStripMenuItem.Visible = false;
            }

            if (!displayBkgAx)
                chart1.Series["Background"].Enabled = false;
            else
                chart1.Series["Background"].Enabled = true;
        }

        private void distRefCtrl_Leave_1(object sender, EventArgs e)
        {

        }

        private void distCtrl_Leave_1(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Checks the follow box only when both analog bounds already equal the thresholds.
        /// Example: thresholds 100/50 and analog 100/50 give a checked box with the analog controls
        /// locked; analog 100/40 gives an unchecked box. Setting Checked from code does not raise
        /// Click, so chkFollowThr_Click is called directly to apply the matching enabled state.
        /// </summary>
        private void SetFollowAnalogMode()
        {
            if (ctrlAngRangeHi.Value == thrHiCtrl.Value && ctrlAngRangeLo.Value == thrLoCtrl.Value)
            {
                chkFollowThr.Checked = true;
            }
            else
            {
                chkFollowThr.Checked = false;
            }
            chkFollowThr_Click(null, null);
        }

        /// <summary>
        /// While following is on, the analog bounds are copied from the thresholds and disabled so
        /// they cannot be edited apart from them. Assigning a NumericUpDown.Value outside its
        /// Minimum and Maximum throws ArgumentOutOfRangeException, so the analog controls' limits
        /// must admit every threshold value. The high bound is copied before the low one, so for a
        /// moment the pair holds the new high with the old low.
        /// </summary>
        private void chkFollowThr_Click(object sender, EventArgs e)
        {
            if (chkFollowThr.Checked)
            {
                ctrlAngRangeHi.Value = thrHiCtrl.Value;
                ctrlAngRangeHi.Enabled = false;
                ctrlAngRangeLo.Value = thrLoCtrl.Value;
                ctrlAngRangeLo.Enabled = false;
            }
            else
            {
                ctrlAngRangeHi.Enabled = true;
                ctrlAngRangeLo.Enabled = true;
            }
        }

        /// <summary>
        /// Can be called from a worker thread. Invoke runs the updates on the UI thread and blocks
        /// the caller until they finish. Nothing is updated while the form is disposing or has been
        /// disposed. Each of the four statistics groups gets the same formatting: CV to 4 decimals,
        /// standard deviation to 2, average to 1, and spike and sample counts as integers. Example:
        /// a dCv of 0.123456 rounds to 0.1235 and shows as "0.1235".
        /// </summary>
        private void SetSignalFeatures()
        {
            if (!Disposing && !IsDisposed)
            this.Invoke((Action)(() =>
            {
                // Collecting data from signal chart calculations.
                SC_CV.Text = Math.Round(rowd.sfSigLastBlocks.dCv, 4).ToString("F4");
                SC_STD.Text = Math.Round(rowd.sfSigLastBlocks.dStd, 2).ToString("F2");
                SC_AVR.Text = Math.Round(rowd.sfSigLastBlocks.dAverage, 1).ToString("F1");
                SC_SPIKES.Text = rowd.sfSigLastBlocks.nSpikes.ToString();
                SC_SAMPLES.Text = rowd.sfSigLastBlocks.nCount.ToString();

                // Collecting data from graphic chart calculations.
                SA_CV.Text = Math.Round(rowd.sfSigGraphicData.dCv, 4).ToString("F4");
                SA_STD.Text = Math.Round(rowd.sfSigGraphicData.dStd, 2).ToString("F2");
                SA_AVR.Text = Math.Round(rowd.sfSigGraphicData.dAverage, 1).ToString("F1");
                SA_SPIKES.Text = rowd.sfSigGraphicData.nSpikes.ToString();
                SA_SAMPLES.Text = rowd.sfSigGraphicData.nCount.ToString();

                // Collecting data from backgroun chart calculations.
                BC_CV.Text = Math.Round(rowd.sfBkgLastBlocks.dCv, 4).ToString("F4");
                BC_STD.Text = Math.Round(rowd.sfBkgLastBlocks.dStd, 2).ToString("F2");
                BC_AVR.Text = Math.Round(rowd.sfBkgLastBlocks.dAverage, 1).ToString("F1");
                BC_SPIKES.Text = rowd.sfBkgLastBlocks.nSpikes.ToString();
                BC_SAMPLES.Text = rowd.sfBkgLastBlocks.nCount.ToString();

                // Collecting data from graphic chart calculations.
                BA_CV.Text = Math.Round(rowd.sfBkgGraphicData.dCv, 4).ToString("F4");
                BA_STD.Text = Math.Round(rowd.sfBkgGraphicData.dStd, 2).ToString("F2");
                BA_AVR.Text = Math.Round(rowd.sfBkgGraphicData.dAverage, 1).ToString("F1");
                BA_SPIKES.Text = rowd.sfBkgGraphicData.nSpikes.ToString();
                BA_SAMPLES.Text = rowd.sfBkgGraphicData.nCount.ToString();

            }));
        }

        private void devnameCtrl_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
       
        }

        private void tabPgSts_Click(object sender, EventArgs e)
        {

        }

        private void tabRD_Click(object sender, EventArgs e)
        {

        }

        private void rbFLASH_Set_Click(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void rbEEPROM_Set_Click(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void rbFRAM_Set_Click(object sender, EventArgs e)
        {
            EnableSet();
        }

        private void rbRAM_Set_Click(object sender, EventArgs e)
        {
            EnableSet();
        }

        /// <summary>
        /// Disposes the designer components and then rowd, but only on an explicit Dispose
        /// (disposing true), and before calling the base class. rowd's lifetime ends with the
        /// form's.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                if (rowd != null)
                    rowd.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
