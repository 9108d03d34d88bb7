/*
 * Checks a measuring run against a RowDevice and the reading of data logs by VizualizeData. The
 * run test names the log through a dialog, saves a range-finder distance, turns on the full log,
 * then starts and stops the reading worker. It then requires the sample count of rowd to equal
 * both the dated lines in the log file and the count VizualizeData reads back from that file. The
 * other two tests write small log files to the temp folder, point FileToOpen at them, and delete
 * them in finally. FileToOpen is reset in every finally, so a later test never opens a stale file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DRAVORIO.Common.Helpers;
using RowConfigurator.RowClasses;
using Xunit;
using Device = RowDevice.RowDevice;

namespace RowConfigurator.Tests
{
    public class DataTests
    {
        /// <summary>
        /// Builds the path where the full log is expected: the application's user documents folder,
        /// then Logs\yyyy-MM, then DataLog_ROW0001_, the date as yyyy-MM-dd, "_", the suffix and
        /// ".txt". ROW0001 is the device number in RowDevice's default parameters.
        /// </summary>
        private static string DataLogPath(string suffix)
        {
            return SystemInfo.GetAppUserDocsDir(Program.appName) + "\\Logs\\" + DateTime.Now.ToString("yyyy-MM") +
                "\\DataLog_ROW0001_" + DateTime.Now.ToString("yyyy-MM-dd") + "_" + suffix + ".txt";
        }

        [Fact]
        public void ARunFillsTheDataAndTheDataLogThatVizualizeReadsBack()
        {
            var device = new Device(0);
            device.Start();
            // The tick count makes the log name unique to this run, so lines from an earlier run's
            // file are not counted.
            string suffix = "run" + DateTime.Now.Ticks;
            var wnd = Ui.Open();
            // Handler for the log-name dialog: it types the suffix into the first text box and
            // presses OK. It is set before the menu handler runs, so it is in place when the
            // dialog appears.
            Ui.OnDialog = dlg =>
            {
                Ui.All(dlg).OfType<TextBox>().First().Text = suffix;
                Ui.All(dlg).OfType<Button>().First(b => b.Text == "OK").PerformClick();
            };
            Ui.Click(wnd, "logNameToolStripMenuItem_Click");
            wnd = Ui.Connect(device, 1, wnd);
            try
            {
                var rowd = Ui.Get<Rowdata>(wnd, "rowd");
                var worker = Ui.Get<BackgroundWorker>(wnd, "dataReadThread");
                Ui.Run(() =>
                {
                    // A range-finder distance of 300 is saved before the run. The SenixPolls check
                    // further down then expects the device to have seen at least one range-finder
                    // poll with a good CRC.
                    Ui.Get<NumericUpDown>(wnd, "ctrlRfDistanceInCm").Value = 300;
                    Ui.Call(wnd, "btnSave_Click", null, EventArgs.Empty);
                    Ui.Get<ToolStripMenuItem>(wnd, "saveAllLogToolStripMenuItem").Checked = true;
                    Ui.Call(wnd, "saveAllLogToolStripMenuItem_Click", null, EventArgs.Empty);
                    Ui.Call(wnd, "button_Start_Click", null, EventArgs.Empty);
                    Assert.Equal("STOP", Ui.Get<Button>(wnd, "button_Start").Text);
                });
                // Waits until rowd holds at least 10 samples and the status bar shows a signal
                // reading for ROW0001.
                Assert.True(Ui.WaitFor(() => Ui.Run(() => rowd.DataLength >= 10
                    && Ui.Get<ToolStripStatusLabel>(wnd, "statusLabel").Text.Contains("ROW0001: Signal"))));
                // Calling the same handler while the run is going stops it. Waiting until the
                // worker is no longer busy keeps DataLength from changing during the comparisons
                // below.
                Ui.Click(wnd, "button_Start_Click");
                Assert.True(Ui.WaitFor(() => !Ui.Run(() => worker.IsBusy)));

                Ui.Run(() =>
                {
                    Assert.Equal("START", Ui.Get<Button>(wnd, "button_Start").Text);
                    Assert.NotEqual("0", Ui.Get<TextBox>(wnd, "SC_SAMPLES").Text);
                });
                Assert.True(device.SenixPolls >= 1);

                // One line a sample in the full log, and Vizualize log reads them all back
                string path = DataLogPath(suffix);
                // Only sample lines are counted. Their first tab-separated field is a date such as
                // 11.12.2026, which splits on dots into three parts; header lines do not.
                int lines = File.ReadAllLines(path).Count(l => l.Split('\t')[0].Split('.').Length == 3);
                Assert.Equal(Ui.Run(() => rowd.DataLength), lines);
                Ui.FileToOpen = path;
                string name = null;
                int read = Ui.Run(() =>
                {
                    using (var data = rowd.VizualizeData(out name))
                        return data.DataLength;
                });
                Assert.Equal(lines, read);
                Assert.StartsWith("DataLog_ROW0001_", name);
            }
            finally
            {
                Ui.FileToOpen = null;
                Ui.Close(wnd);
                device.Stop();
            }
        }

        [Fact]
        public void VizualizeTakesTheThresholdsOfEachLog()
        {
            // The first file has Thresh-Low and Thresh-High header lines (100 and 200) and row
            // columns of 30000 and 60000. The expected 100 and 200 show that the header lines take
            // precedence over the columns. The second file has only the columns, so it gives 20000
            // and 50000.
            const string header = "Date      \tTime    \tFluoBkg     \tSignal      \tBackground  \tStatus      \tThresh-Low  \tThesh-High  \r\n";
            string withHeaderLines = Path.GetTempFileName(), withColumns = Path.GetTempFileName();
            File.WriteAllText(withHeaderLines, "Thresh-Low: 100\r\nThresh-High: 200\r\n" + header + "11.12.2026\t10:00:00\t0\t500\t50\tOK\t30000\t60000\r\n");
            File.WriteAllText(withColumns, header + "11.12.2026\t10:00:00\t0\t500\t50\tOK\t20000\t50000\r\n");
            var wnd = Ui.Open();
            try
            {
                var rowd = Ui.Get<Rowdata>(wnd, "rowd");
                Func<string, float[]> thresholds = path => Ui.Run(() =>
                {
                    Ui.FileToOpen = path;
                    string name;
                    using (var data = rowd.VizualizeData(out name))
                        return new[] { data.ThrLo, data.ThrHi };
                });
                Assert.Equal(new[] { 100f, 200f }, thresholds(withHeaderLines));
                Assert.Equal(new[] { 20000f, 50000f }, thresholds(withColumns));
            }
            finally
            {
                Ui.FileToOpen = null;
                Ui.Close(wnd);
                File.Delete(withHeaderLines);
                File.Delete(withColumns);
            }
        }

        [Fact]
        public void ALogWithoutSamplesIsBadOrEmpty()
        {
            string path = Path.GetTempFileName();
            // The file has a version line and the column header but no sample row, so the menu
            // handler must report it as bad or empty.
            File.WriteAllText(path, "\r\nSoftware Version: 1.0.0.0\r\n\r\nDate      \tTime    \tFluoBkg     \tSignal      \tBackground  \tStatus      \r\n");
            var wnd = Ui.Open();
            try
            {
                Ui.FileToOpen = path;
                Ui.Click(wnd, "vizualizeLogToolStripMenuItem_Click");
                Assert.Contains("Bad or empty log data!", Ui.Messages);
            }
            finally
            {
                Ui.FileToOpen = null;
                Ui.Close(wnd);
                File.Delete(path);
            }
        }
    }
}
