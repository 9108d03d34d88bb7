/*
 * Dialog that measures the sensor's present signal and proposes a high and a low alarm threshold
 * from it. A click on Measure turns both buttons off and runs Measure on a thread-pool thread.
 * Measure polls the device through Linker until it has enough finite samples, runs out of reads or
 * sees the dialog closing. It then passes the samples back to the UI thread with Invoke. There
 * ShowMeasurement averages them, writes the proposal into the public threshold fields through
 * Propose and turns OK back on. The volatile closing flag, set in FormClosing, is what tells the
 * worker to stop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using RowConfigurator.Communication;
using RowConfigurator.Helpers;
using RowConfigurator.RowClasses;

namespace RowConfigurator
{
    public partial class CalibrationWizard : Form
    {
        /// <summary>
        /// Measuring stops once this many samples are collected; one reply can carry several
        /// samples, so fewer than MIN_SAMPLES reads may be enough.
        /// </summary>
        private const int MIN_SAMPLES = 10;
        /// <summary>
        /// Upper bound on polls: with no answer the worker gives up after 10 polls and 9 one-second
        /// sleeps, plus whatever the link's own timeouts add.
        /// </summary>
        private const int MAX_READS = 10;

        /// <summary>
        /// Proposed thresholds, valid after DialogResult.OK
        /// </summary>
        public decimal thrHiVal;
        /// <summary>
        /// Both thresholds keep the values passed to the constructor until a measurement succeeds.
        /// </summary>
        public decimal thrLoVal;

        private readonly Linker link;
        private readonly byte addr;
        private readonly decimal rowDistanceCm;
        /// <summary>
        /// Volatile because FormClosing sets it on the UI thread while Measure reads it on a pool
        /// thread between polls.
        /// </summary>
        private volatile bool closing;

        /// <summary>
        /// thrBkg is only shown in its label; it is not stored.
        /// </summary>
        public CalibrationWizard(decimal thrHi, decimal thrLo, decimal thrBkg, Linker link, byte addr, decimal rowDistanceCm)
        {
            InitializeComponent();

            this.link = link;
            this.addr = addr;
            this.rowDistanceCm = rowDistanceCm;
            thrHiVal = thrHi;
            thrLoVal = thrLo;

            lblThrHi.Text = thrHi.ToString();
            lblThrLo.Text = thrLo.ToString();
            lblThrBkg.Text = thrBkg.ToString();
            lblRowDistance.Text = rowDistanceCm + " cm";
        }

        /// <summary>
        /// High threshold from RowHelper.ThrHiValuesMap at the nearest row distance (m),
        /// low threshold = clean-water signal, at most THR_MAX_ADJ_COEF * high, not below 0.
        /// </summary>
        internal static void Propose(decimal rowDistanceCm, double signal, out decimal hi, out decimal lo)
        {
            // Centimetres to metres, then the map key closest to that distance is picked; e.g. 150
            // cm gives 1.5 m. On a tie OrderBy is stable, so the key met first in the map wins,
            // and an empty map makes First throw.
            var distanceM = (float)(rowDistanceCm / 100);
            var nearest = RowHelper.ThrHiValuesMap.Keys.OrderBy(k => Math.Abs(k - distanceM)).First();
            // Rounded to a whole number with halves away from zero, so 12.5 becomes 13.
            hi = Math.Round((decimal)RowHelper.ThrHiValuesMap[nearest], MidpointRounding.AwayFromZero);

            // Cap for the low threshold. If hi were 40 and the coefficient 0.8, max would be 32: a
            // signal of 35.4 rounds to 35 and is cut to 32, while a negative average ends as 0.
            var max = (decimal)RowHelper.THR_MAX_ADJ_COEF * hi;
            lo = Math.Round((decimal)signal, MidpointRounding.AwayFromZero);
            if (lo > max)
            {
                // Floor keeps lo at or below max even when max has a fraction.
                lo = Math.Floor(max);
            }
            if (lo < 0)
            {
                lo = 0;
            }
        }

        private void btnMeasure_Click(object sender, EventArgs e)
        {
            // Both buttons stay off until ShowMeasurement runs, so a second measurement can't
            // start and OK can't accept values that are still being replaced.
            btnMeasure.Enabled = false;
            btnOK.Enabled = false;
            lblStatus.Text = "Measuring...";
            // The link calls block and sleep, so they run off the UI thread.
            ThreadPool.QueueUserWorkItem(o => Measure());
        }

        private void Measure()
        {
            var samples = new List<float>();
            // The state reply opens with a State_t block, whose size is skipped. The bytes after
            // it are cut by Chunkify(8) into pieces the size of RowData (two floats).
            var size = Marshal.SizeOf(typeof(State_t));

            // Three exits: all reads used, enough samples, or the dialog closing. The closing
            // check only happens between polls.
            for (int i = 0; i < MAX_READS && samples.Count < MIN_SAMPLES && !closing; i++)
            {
                if (i > 0)
                {
                    // Sleep only between polls, not before the first.
                    Thread.Sleep(1000);
                }

                byte[] reply;
                bool result;
                try
                {
                    // Three tries per poll. An exception from the link counts as one failed poll
                    // and does not end the measurement.
                    result = link.Communicate(Row_Interface.CMD__GET_STATE_DATA(addr), out reply, 3);
                }
                catch (Exception)
                {
                    result = false;
                    reply = null;
                }

                if (result)
                {
                    foreach (var chunk in reply.Skip(size).Chunkify(8))
                    {
                        var rowdata = RowHelper.ByteArrayToStructure<RowData>(chunk);
                        // Infinite and NaN signals are dropped so the average stays finite.
                        if (!float.IsInfinity(rowdata.Sig) && !float.IsNaN(rowdata.Sig))
                        {
                            samples.Add(rowdata.Sig);
                        }
                    }
                }
            }

            try
            {
                // ShowMeasurement must run on the UI thread, hence Invoke. The dialog can still
                // close between this check and the call, and the catch absorbs that case.
                if (!closing && !IsDisposed) Invoke((Action)(() => { ShowMeasurement(samples); }));
            }
            catch (Exception)
            {
                // the dialog was closed meanwhile
            }
        }

        private void ShowMeasurement(List<float> samples)
        {
            btnMeasure.Enabled = true;
            // With no samples, OK stays off and the threshold fields keep their earlier values.
            if (samples.Count == 0)
            {
                lblStatus.Text = "No signal received from the device";
                return;
            }

            var signal = samples.Average(s => (double)s);
            // The proposal goes straight into the public fields that the caller reads after
            // DialogResult.OK.
            Propose(rowDistanceCm, signal, out thrHiVal, out thrLoVal);

            lblSignal.Text = signal.ToString("F0");
            lblProposedHi.Text = thrHiVal.ToString();
            lblProposedLo.Text = thrLoVal.ToString();
            lblStatus.Text = string.Format("Measured {0} samples.", samples.Count);
            btnOK.Enabled = true;
        }

        private void CalibrationWizard_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only stops Measure at its next loop check; a poll already under way runs to its end.
            closing = true;
        }
    }
}
