/*
 * Keeps a rolling history of signal and background samples with matching device status entries,
 * and reduces each raw device response into signal and background statistics. It writes those
 * readings as tab-separated rows to a daily log file and can load such a file back into a fresh
 * instance for plotting. A response is expected to go through CalcSignalFeatures before WriteLog,
 * because the summary row reads the standard deviation and CV that CalcSignalFeatures leaves in
 * the LastBlocks features. The static flags and lastDbTime decide when a new log file is opened
 * and when its header is written. Because they are static, all instances share them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;

using RowConfigurator.Helpers;
using DRAVORIO.Common.Helpers;
using System.Windows.Forms;

namespace RowConfigurator
{
    namespace RowClasses
    {
        /// <summary>
        /// Holds two histories capped at 2000 entries: samples in adcdata and statuses in
        /// statusData. It also holds the open log writer, the filter state selected by
        /// decForChoosingTest, and four feature sets. Dispose closes the writer, but the static log
        /// flags keep their values after it.
        /// </summary>
        internal class Rowdata : IDisposable
        {
            /// <summary>
            /// Static and shared by all instances. WriteLog sets it once the column header has been
            /// written, and OpenNewDatabase clears it again so every newly opened file gets its own
            /// header.
            /// </summary>
            public static bool headerExists = false;
            public static bool paramsExists = false;
            /// <summary>
            /// Starts true, so the first WriteLog call always opens a file. The LastDevName setter
            /// sets it again when the name changes, and WriteLog clears it after reopening.
            /// </summary>
            private static bool newLog = true;
            /// <summary>
            /// Chooses the signal filter. With 1, CalcSignalFeatures applies a three-point median.
            /// With 3, AddAdcData applies a three-point median over the history, and with 5 a
            /// five-point median. Any other value leaves samples unfiltered.
            /// </summary>
            public decimal decForChoosingTest = 0;
            
            
            /// <summary>
            /// g_lS_0 to g_lS_4 hold the last five raw signal values for the five-point median,
            /// with g_lS_4 the newest. They carry over between AddAdcData calls.
            /// </summary>
            private long g_lS_0 = 0;
            private long g_lS_1 = 0;
            private long g_lS_2 = 0;
            private long g_lS_3 = 0;
            private long g_lS_4 = 0;
            /// <summary>
            /// g_S0, g_S1, g_S2 and g_l are scratch registers of the five-point median network.
            /// Their values matter only inside a single AddAdcData call.
            /// </summary>
            private long g_S0 = 0;
            private long g_S1 = 0;
            private long g_S2 = 0;
            private long g_l = 0;

            /// <summary>
            /// Window used by the three-point median in AddAdcData, with slot 2 the newest. Only
            /// slots 0 to 2 are read or written. It survives between calls so the filter stays
            /// continuous along the history.
            /// </summary>
            float[] fGraphSigArray = new float[5];

            /// <summary>
            /// Static time at which the current log file was chosen. WriteLog compares its day of
            /// year with today to decide when a new daily file is needed.
            /// </summary>
            private static DateTime lastDbTime;
            /// <summary>
            /// When true, WriteLog writes one row per sample and the header leaves out the Std and
            /// Cv columns. When false, it writes one summary row per response.
            /// </summary>
            public bool fullLog = false;

            /// <summary>
            /// Null until OpenNewDatabase succeeds, and set back to null on Dispose or on a failed
            /// open. WriteHeader and WriteLog skip writing while it is null.
            /// </summary>
            CsvFileWriter writer;

            string lastDevName = "";

            public string LastDevName
            {
                get { return lastDevName; }
                // A change of name only flags the log for reopening. The new file is opened lazily
                // on the next WriteLog call and does not close the current writer at once.
                set
                {
                    if (lastDevName != value)
                        newLog = true;
                    lastDevName = value;
                }
            }

            /// <summary>
            /// Appended after an underscore to the automatic daily file name when not empty. Custom
            /// names chosen in the save dialog ignore it.
            /// </summary>
            public string dataLogSuffix = "";
            /// <summary>
            /// Statistics over the most recent response, refilled by each CalcSignalFeatures call.
            /// WriteLog reads dStd and dCv from the signal and background sets for its summary
            /// columns.
            /// </summary>
            public SignalFeatures sfSigLastBlocks;
            public SignalFeatures sfBkgLastBlocks;

            /// <summary>
            /// Capacity 2000 matches the cap in AddAdcData, so the list never needs to grow past
            /// its initial allocation.
            /// </summary>
            List<RowData> adcdata = new List<RowData>(2000);

            /// <summary>
            /// Statistics over the whole sample history, refreshed by CalcSignalFeatures only when
            /// the history is not empty. Otherwise the previous values stay.
            /// </summary>
            public SignalFeatures sfSigGraphicData;
            public SignalFeatures sfBkgGraphicData;
            public Rowdata()
            {
            }

            // Time of the last reading
            public DateTime Timestamp { get; set; }

            // One-line summary of the last reading for the status bar
            public string BasicLine()
            {
                if (adcdata.Count == 0)
                    return string.Format("{0} <> {1}: no data", Timestamp, lastDevName);
                RowData last = adcdata[adcdata.Count - 1];
                return string.Format("{0} <> {1}: Signal {2:F1}, Background {3:F1}, Status {4}",
                    Timestamp, lastDevName, last.Sig, last.Bkg, statusData[statusData.Count - 1].StatusToString());
            }
            /// <summary>
            /// Splits the response into 8-byte records, each decoded as one sample. It fills the
            /// LastBlocks features from those samples and the GraphicData features from the stored
            /// history. Statistics are built block by block, BUF_SZ samples at a time. The mean is
            /// the sum of all values over the total count. The standard deviation adds each block's
            /// squared deviations from its own block mean, then divides by the total count and
            /// takes the square root. The pr parameter is not read.
            /// </summary>
            public void CalcSignalFeatures(Params_t pr, byte[] response)
            {
                // An empty response returns at once and leaves all four feature sets holding their
                // previous values.
                if (response.Length <= 0) return;
                
                // Each 8-byte chunk becomes one RowData. With 24 bytes, for example, the loop
                // below sees three samples.
                List<byte[]> responseList = response.Chunkify(8).ToList();

                // Посчитаем некоторые вещи
                if(responseList.Count > 0)
                {
                    // Sized 2000 to match the history cap, so every stored sample has a slot when
                    // the history is copied in below.
                    double[] sigValues = new double[2000];
                    double[] bkgValues = new double[2000];
                    double absAverage = 0;

                    // Босчитаем станадртное отклонение
                    sfSigLastBlocks.nFlags = 0;
                    sfSigLastBlocks.nCount = 0;
                    sfSigLastBlocks.nSpikes = 0;
                    sfSigLastBlocks.dAverage = 0;
                    sfSigLastBlocks.dStd = 0;
                    sfSigLastBlocks.dCv = 0;

                    sfBkgLastBlocks.nFlags = 0;
                    sfBkgLastBlocks.nCount = 0;
                    sfBkgLastBlocks.nSpikes = 0;
                    sfBkgLastBlocks.dAverage = 0;
                    sfBkgLastBlocks.dStd = 0;
                    sfBkgLastBlocks.dCv = 0;

                    // Holds the samples of this one response. The response must carry at most
                    // BUF_SZ times BLOCK_CNT records for them to fit.
                    double[] sigLastValues = new double[RowConst.BUF_SZ * RowConst.BLOCK_CNT];
                    double[] bkgLastValues = new double[RowConst.BUF_SZ * RowConst.BLOCK_CNT];

                    int bl = 0;

                    float tmpForAveraging;
                    float[] fForAveraging = new float[3];
                    foreach (byte[] batch in responseList)
                    {
                        // The decoded copy is changed only locally. Filtering here affects these
                        // statistics but not the stored history, since nothing in this method adds
                        // to adcdata.
                        RowData msg = batch.ByteArrayToStructure<RowData>();
                        
                        // This window is local, so the three-point median restarts with every
                        // response and never looks at the previous one.
                        if (decForChoosingTest == 1)
                        {
                            tmpForAveraging = msg.Sig;

                            // Seeding all three slots with the first value makes the first output
                            // equal that value. A median over missing history would otherwise use
                            // zeros.
                            if (bl == 0)
                            {
                                fForAveraging[0] = tmpForAveraging;
                                fForAveraging[1] = tmpForAveraging;
                                fForAveraging[2] = tmpForAveraging;
                            }

                            // Shifts the window so slot 0 is two samples back, slot 1 the previous
                            // sample and slot 2 the new raw value. The branches below then reduce
                            // it to the median of three. A new value above both older ones becomes
                            // the larger of them, and one below both becomes the smaller. For
                            // example, 5, 7, 20 gives 7 and 5, 7, 1 gives 5, while 5, 7, 6 keeps
                            // 6.
                            fForAveraging[0] = fForAveraging[1];
                            fForAveraging[1] = fForAveraging[2];
                            fForAveraging[2] = tmpForAveraging;

                            // min-max id0 id2
                            if ((fForAveraging[0] < tmpForAveraging) && (fForAveraging[1] < tmpForAveraging))
                            {
                                if (fForAveraging[0] < fForAveraging[1])
                                    tmpForAveraging = fForAveraging[1];
                                else
                                    tmpForAveraging = fForAveraging[0];
                            }
                            else if ((fForAveraging[0] > tmpForAveraging) && (fForAveraging[1] > tmpForAveraging))
                            {
                                if (fForAveraging[0] < fForAveraging[1])
                                    tmpForAveraging = fForAveraging[0];
                                else
                                    tmpForAveraging = fForAveraging[1];
                            }

                            // Slot 2 still holds the raw value, so later medians in this response
                            // are taken over unfiltered inputs.
                            msg.Sig = tmpForAveraging;
                        }
                            

                        // bl counts decoded samples and is the total that the block loop below
                        // walks through.
                        sigLastValues[bl] = msg.Sig;
                        bkgLastValues[bl] = msg.Bkg;

                        bl++;
                    }
                    
                    int cnt = 0;
                    int blockLen, cntSig, cntBkg;
                    // Walks the samples in blocks of at most BUF_SZ, with a shorter last block.
                    // For example, with BUF_SZ 100 and 250 samples the blocks are 100, 100 and 50.
                    while(cnt < bl)
                    {
                        blockLen = cntSig = cntBkg = 0;

                        double avgSig = 0;
                        double avgBkg = 0;
                        double stdSig = 0;
                        double stdBkg = 0;

                        // Block length is whatever remains, capped at BUF_SZ.
                        blockLen = bl - cnt;
                        if (blockLen >= RowConst.BUF_SZ)
                            blockLen = RowConst.BUF_SZ;

                        for (int b = 0; b < blockLen; b++)
                        {
                            var val = sigLastValues[cnt + b];
                            // Infinite samples are counted as spikes but still added to the sums.
                            // One infinity therefore makes that set's average and deviation
                            // infinite as well.
                            if(double.IsInfinity(val))
                            {
                                sfSigLastBlocks.nSpikes += 1;
                            }
                            avgSig += val;
                            cntSig += 1;

                            var val_ = bkgLastValues[cnt + b];
                            if (double.IsInfinity(val_))
                            {
                                sfBkgLastBlocks.nSpikes += 1;
                            }
                            avgBkg += val_;
                            cntBkg += 1;
                        }

                        // The raw block sum is added before it is turned into a block mean. This
                        // way dAverage ends as the overall sum, which is divided by the total
                        // count afterwards.
                        sfSigLastBlocks.dAverage += avgSig;
                        avgSig /= cntSig;
                        stdSig = 0;
                        // nCount is still the index where this block starts, because it is
                        // increased only after this loop. The indexes therefore point at the
                        // current block's values.
                        for (int b = 0; b < cntSig; b++)
                            stdSig += Math.Pow(sigLastValues[sfSigLastBlocks.nCount + b] - avgSig, 2);
                        // The squared deviations go into dStd unscaled. They are turned into a
                        // pooled deviation only after all blocks are done.
                        sfSigLastBlocks.dStd += stdSig;
                        sfSigLastBlocks.nCount += cntSig;

                        sfBkgLastBlocks.dAverage += avgBkg;
                        avgBkg /= cntBkg;
                        stdBkg = 0;
                        for (int b = 0; b < cntBkg; b++)
                            stdBkg += Math.Pow(bkgLastValues[sfBkgLastBlocks.nCount + b] - avgBkg, 2);
                        sfBkgLastBlocks.dStd += stdBkg;
                        sfBkgLastBlocks.nCount += cntBkg;

                        cnt += blockLen;
                    }

                    // Pooled deviation is the square root of the summed squared deviations over
                    // the total count. For example, one block holding 10 and 12 has mean 11, the
                    // sum of squares is 1 + 1 = 2, and 2 / 2 = 1 gives a deviation of 1.
                    sfSigLastBlocks.dStd /= sfSigLastBlocks.nCount;
                    sfSigLastBlocks.dStd = Math.Sqrt(sfSigLastBlocks.dStd);
                    sfSigLastBlocks.dAverage /= sfSigLastBlocks.nCount;

                    // CV is the deviation as a percent of the absolute mean. With the numbers
                    // above, 100 * 1 / 11 is about 9.09. When the absolute mean is 1 or less, CV
                    // is set to -9999 so it never divides by a near-zero mean.
                    absAverage = Math.Abs(sfSigLastBlocks.dAverage);
                    if (absAverage > 1)
                        sfSigLastBlocks.dCv = 100 * sfSigLastBlocks.dStd / absAverage;
                    else
                        sfSigLastBlocks.dCv = -9999;

                    sfBkgLastBlocks.dStd /= sfBkgLastBlocks.nCount;
                    sfBkgLastBlocks.dStd = Math.Sqrt(sfBkgLastBlocks.dStd);
                    sfBkgLastBlocks.dAverage /= sfBkgLastBlocks.nCount;

                    absAverage = Math.Abs(sfBkgLastBlocks.dAverage);
                    if (absAverage > 1)
                        sfBkgLastBlocks.dCv = 100 * sfBkgLastBlocks.dStd / absAverage;
                    else
                        sfBkgLastBlocks.dCv = -9999;

                    // Посчитаем станадртное отклонение из графика
                    if (adcdata.Count > 0)
                    {
                        // Repeats the same block statistics over the stored history instead of
                        // this response. The history's samples were already filtered as AddAdcData
                        // stored them.
                        sfSigGraphicData.nFlags = 0;
                        sfSigGraphicData.nCount = 0;
                        sfSigGraphicData.nSpikes = 0;
                        sfSigGraphicData.dAverage = 0;
                        sfSigGraphicData.dStd = 0;
                        sfSigGraphicData.dCv = 0;

                        sfBkgGraphicData.nFlags = 0;
                        sfBkgGraphicData.nCount = 0;
                        sfBkgGraphicData.nSpikes = 0;
                        sfBkgGraphicData.dAverage = 0;
                        sfBkgGraphicData.dStd = 0;
                        sfBkgGraphicData.dCv = 0;

                        // The graphic pass reuses the block counter. It starts again from the
                        // oldest stored sample.
                        cnt = 0;
                        while (cnt < adcdata.Count)
                        {
                            blockLen = cntSig = cntBkg = 0;

                            double avgSig = 0;
                            double avgBkg = 0;
                            double stdSig = 0;
                            double stdBkg = 0;

                            // The same cap applies as for the response, so the history is also
                            // processed in blocks of BUF_SZ.
                            blockLen = adcdata.Count - cnt;
                            if (blockLen >= RowConst.BUF_SZ)
                                blockLen = RowConst.BUF_SZ;

                            for (int b = 0; b < blockLen; b++)
                            {
                                RowData msg = adcdata.ElementAt(cnt + b);
                                var val = msg.Sig;
                                if (float.IsInfinity(val))
                                {
                                    sfSigGraphicData.nSpikes += 1;
                                }
                                // nCount is the index where the block starts, so sigValues ends up
                                // holding the history in order.
                                sigValues[sfSigGraphicData.nCount + b] = val;
                                avgSig += val;
                                cntSig += 1;

                                var val_ = msg.Bkg;
                                if (float.IsInfinity(val_))
                                {
                                    sfBkgGraphicData.nSpikes += 1;
                                }
                                bkgValues[sfBkgGraphicData.nCount + b] = val_;
                                avgBkg += val_;
                                cntBkg += 1;
                            }

                            sfSigGraphicData.dAverage += avgSig;
                            avgSig /= cntSig;
                            stdSig = 0;
                            for (int b = 0; b < cntSig; b++)
                                stdSig += Math.Pow(sigValues[sfSigGraphicData.nCount + b] - avgSig, 2);
                            sfSigGraphicData.dStd += stdSig;
                            sfSigGraphicData.nCount += cntSig;

                            sfBkgGraphicData.dAverage += avgBkg;
                            avgBkg /= cntBkg;
                            stdBkg = 0;
                            for (int b = 0; b < cntBkg; b++)
                                stdBkg += Math.Pow(bkgValues[sfBkgGraphicData.nCount + b] - avgBkg, 2);
                            sfBkgGraphicData.dStd += stdBkg;
                            sfBkgGraphicData.nCount += cntBkg;

                            cnt += blockLen;
                        }

                        // The same finishing steps as for the response set: pooled deviation, then
                        // overall mean, then CV, with the -9999 marker when the absolute mean is 1
                        // or less.
                        sfSigGraphicData.dStd /= sfSigGraphicData.nCount;
                        sfSigGraphicData.dStd = Math.Sqrt(sfSigGraphicData.dStd);
                        sfSigGraphicData.dAverage /= sfSigGraphicData.nCount;

                        absAverage = Math.Abs(sfSigGraphicData.dAverage);
                        if (absAverage > 1)
                            sfSigGraphicData.dCv = 100 * sfSigGraphicData.dStd / absAverage;
                        else
                            sfSigGraphicData.dCv = -9999;

                        sfBkgGraphicData.dStd /= sfBkgGraphicData.nCount;
                        sfBkgGraphicData.dStd = Math.Sqrt(sfBkgGraphicData.dStd);
                        sfBkgGraphicData.dAverage /= sfBkgGraphicData.nCount;

                        absAverage = Math.Abs(sfBkgGraphicData.dAverage);
                        if (absAverage > 1)
                            sfBkgGraphicData.dCv = 100 * sfBkgGraphicData.dStd / absAverage;
                        else
                            sfBkgGraphicData.dCv = -9999;
                    }
                }
            }

            /// <summary>
            /// Number of stored samples, which is at most 2000.
            /// </summary>
            public int DataLength
            {
                get
                {
                    return adcdata.Count;
                }
            }
            /// <summary>
            /// Kept in step with adcdata by callers that add one status for each sample, as
            /// VizualizeData does. BasicLine expects a last status whenever a sample exists.
            /// </summary>
            List<RowHelper.devStatus> statusData = new List<RowHelper.devStatus>(2000);

            /// <summary>
            /// Scratch fields that VizualizeData uses while parsing thresholds. They are separate
            /// from the auto-properties ThrHi and ThrLo below, which receive the results.
            /// </summary>
            float _thrHi = 0, _thrLo = 0;
            public float ThrHi { get; set; }
            public float ThrLo { get; set; }

            /// <summary>
            /// Lets the user pick a log file, then parses it into a new Rowdata which is returned
            /// even when the dialog is cancelled. The first loop scans up to the column header and
            /// notes where Signal, Background, Status and the thresholds sit. The second loop reads
            /// the data rows into the new object's history. Only the last 2000 rows are kept
            /// because of the history cap. The new object has decForChoosingTest 0, so the samples
            /// are stored without filtering.
            /// </summary>
            public Rowdata VizualizeData(out string fileName)
            {
                FileDialog openFile = new OpenFileDialog();
                openFile.Filter = "LOG files|*.txt|All files|*.*";
                // Starts in the same Logs folder that OpenNewDatabase writes into.
                openFile.InitialDirectory = SystemInfo.GetAppUserDocsDir(Program.appName) + "\\Logs\\";

                // A fresh instance receives the loaded data, so this instance's history and writer
                // stay as they are.
                Rowdata obj = new Rowdata();
                fileName = "";
                // Resets the scratch thresholds so values from an earlier file don't carry over.
                // The zero values also act as the marker for "not found yet" in the row loop.
                _thrHi = _thrLo = 0;
                DialogResult result = openFile.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string inputFile = openFile.FileName;
                    
                    // Only the part after the last backslash is returned to the caller.
                    fileName = inputFile.Split('\\').Last();

                    StreamReader inputTextFile = null;
                    FileStream archiveStream = null; 

                    try
                    {
                        // Opened read-only with ReadWrite sharing, so a log that OpenNewDatabase
                        // still holds open for writing can be read. If the open fails,
                        // inputTextFile stays null and nothing is parsed.
                        archiveStream = File.Open(openFile.FileName,
                            FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        inputTextFile = new StreamReader(archiveStream);
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine(string.Format("File access error {0}", e.Message));
                    }
                    

                    // Column indexes default to 0, the date column. A heading not found in the
                    // header makes those fields read the date text, which does not parse as a
                    // number, so they stay zero.
                    if (inputTextFile != null)
                    {
                        string str = "";

                        int indSignal = 0;
                        int indBackground = 0;
                        int indStatus = 0;
                        int indThreshLo = 0;
                        int indThreshHi = 0;

                        // Ищем индекс строки
                        while (!inputTextFile.EndOfStream)
                        {
                            // Lines in the form "Thresh-Low: value" or "Thresh-High: value" set
                            // the thresholds directly. Other lines are tried as the tab-separated
                            // column header.
                            try
                            {                    
                                // Each line is split on ':' first, so a header line, which has no
                                // colon, yields one element and falls through to the tab split
                                // below.
                                str = inputTextFile.ReadLine();
                                string[] arr = str.Split(':');
                                if (arr[0] == "Thresh-Low")
                                {
                                    float.TryParse(arr[1].Trim(), out _thrLo);
                                    continue;
                                }
                                else if (arr[0] == "Thresh-High")
                                {
                                    float.TryParse(arr[1].Trim(), out _thrHi);
                                    continue;
                                }

                                // Only the line whose first two cells trim to Date and Time counts
                                // as the header. Trimming matters because WriteHeader pads the
                                // headings with spaces.
                                arr = str.Split('\t');
                                if (arr[0].Trim() != "Date" || arr[1].Trim() != "Time")
                                    continue;

                                // Heading matching is exact after trimming. The high threshold
                                // column is matched under the spelling "Thesh-High", the same text
                                // WriteHeader writes.
                                for(int ind = 2; ind < arr.Length; ind++)
                                {
                                    if (arr[ind].Trim() == "Signal")
                                    {
                                        indSignal = ind;
                                        continue;
                                    }
                                    else if (arr[ind].Trim() == "Background")
                                    {
                                        indBackground = ind;
                                        continue;
                                    }
                                    else if (arr[ind].Trim() == "Status")
                                    {
                                        indStatus = ind;
                                        continue;
                                    }
                                    else if (arr[ind].Trim() == "Thresh-Low")
                                    {
                                        indThreshLo = ind;
                                        continue;
                                    }
                                    else if (arr[ind].Trim() == "Thesh-High")
                                    {
                                        indThreshHi = ind;
                                        continue;
                                    }
                                }
                                // Stops after the first header line, so the next loop starts at
                                // the first data row.
                                break;
                            }
                            catch (Exception e)
                            {
                                Debug.Write("Error finding header of log file {0}", e.Message);
                                // Any error consumes the rest of the stream, which ends the header
                                // loop and also leaves nothing for the data loop.
                                inputTextFile.ReadToEnd();
                                continue;
                            }
                        }

                        // Each data row yields one sample and one status, added as a pair so the
                        // two histories stay the same length.
                        while (!inputTextFile.EndOfStream)
                        {
                            try
                            {
                                str = inputTextFile.ReadLine();
                                string[] arr = str.Split('\t');
                                // Rows count as data only when the first cell splits into three
                                // dot-separated parts and the second into three colon-separated
                                // parts. That matches the dd.MM.yyyy and HH:mm:ss stamps written
                                // by WriteLog. Blank lines and parameter text are skipped.
                                if ((arr[0].Split('.')).Length != 3 || (arr[1].Split(':')).Length != 3)
                                    continue;
                                RowData msg = new RowData();
                                // A cell that fails to parse leaves the field at zero instead of
                                // throwing.
                                float.TryParse(arr[indSignal].Trim(), out msg.Sig);
                                float.TryParse(arr[indBackground].Trim(), out msg.Bkg);
                                // Goes through AddAdcData, so the 2000-entry cap applies and older
                                // rows drop out first.
                                obj.AddAdcData(msg);
                                obj.AddDevStatus(arr[indStatus].Trim().StringToStatus());

                                // Thresholds come from the first data row only while both are
                                // still zero, meaning no "Thresh-Low:" or "Thresh-High:" line was
                                // seen and no earlier row gave a nonzero value.
                                if(_thrHi == 0 && _thrLo == 0)
                                {
                                    // Before parsing, dots are removed and commas become spaces.
                                    // For example, "12.50" turns into "1250" and "300" stays 300.
                                    float.TryParse(arr[indThreshLo].Trim().Replace(".", "").Replace(",", " "), out _thrLo);
                                    float.TryParse(arr[indThreshHi].Trim().Replace(".", "").Replace(",", " "), out _thrHi);
                                    obj.ThrHi = _thrHi;
                                    obj.ThrLo = _thrLo;
                                }
                            }
                            catch (Exception e)
                            {
                                Debug.Write("Error reading log file {0}", e.Message);
                                inputTextFile.ReadToEnd();
                            }
                        }
                        // Copies the final values even when the rows never set them, so the
                        // returned object gets whatever the file provided, or zeros.
                        obj.ThrHi = _thrHi;
                        obj.ThrLo = _thrLo;

                        inputTextFile.Dispose();
                        inputTextFile = null;                        
                    }
                    // The stream is disposed separately from the reader because it was opened on
                    // its own and may exist even when the reader was never created.
                    if (archiveStream != null)
                    {
                        archiveStream.Dispose();
                        archiveStream = null;
                    }
                }
                // Returns an empty instance when the dialog is cancelled or the file could not be
                // opened.
                return obj;
            }
                        
            /// <summary>
            /// Chooses a log path and opens it for appending, replacing any current writer. The
            /// default path is Logs\yyyy-MM\ followed by the log prefix, the device name,
            /// _yyyy-MM-dd and an optional suffix with the .txt extension. With customName the user
            /// picks the path in a save dialog. Cancelling that dialog returns before anything else
            /// changes, so the old writer and header flags remain. Clearing both header flags at
            /// the end makes the next WriteLog write the parameter block and column header into the
            /// new file.
            /// </summary>
            public void OpenNewDatabase(string devName, bool customName)
            {
                string filePath = string.Empty;

                // Set before any exit, so it is updated even when the dialog is cancelled or the
                // open fails. WriteLog measures its day rollover from this moment.
                lastDbTime = DateTime.Now;

                // A month subfolder groups the daily files, for example a 2000-byte history
                // written in March goes under Logs\yyyy-03 of that year.
                string folderName = 
                    SystemInfo.GetAppUserDocsDir(Program.appName) + "\\Logs\\" + lastDbTime.ToString("yyyy-MM");
                try
                {
                    System.IO.Directory.CreateDirectory(folderName);

                    // When CreateDirectory throws, filePath stays empty and the File.Open below
                    // fails, leaving writer null.
                    filePath = folderName + "\\" +
                    Log.DataLogPrefix + devName + "_" +
                    lastDbTime.ToString("yyyy-MM-dd") +
                    ((dataLogSuffix != "") ? "_" + dataLogSuffix : "") +
                    ".txt";
                }
                catch (Exception ex)
                {
                    Debug.WriteLine("Directory create error {0}", ex.Message);
                }
                
                if(customName)
                {
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    saveFileDialog1.InitialDirectory = folderName;
                    // The proposed custom name includes hours, minutes and seconds, so it differs
                    // from the daily file name built above.
                    saveFileDialog1.FileName =
                    Log.DataLogPrefix + devName + "_" + lastDbTime.ToString("yyyy-MM-dd_HH-mm-ss") + ".txt";
                    saveFileDialog1.DefaultExt = "txt";
                    saveFileDialog1.AddExtension = true;
                    saveFileDialog1.ValidateNames = true;
                    DialogResult res = saveFileDialog1.ShowDialog();
                    if (res == DialogResult.OK)
                    {
                        // A confirmed dialog replaces the automatic path, and the suffix is not
                        // applied.
                        filePath = saveFileDialog1.FileName;
                    }
                    else
                        return;
                }

                // An empty device name keeps the previous name. The field is set directly, so the
                // LastDevName setter and its newLog flag are bypassed.
                if (devName != "")
                {
                    lastDevName = devName;
                }
                // The previous writer is closed before the new file is opened, even when both
                // paths name the same file.
                if (writer != null)
                {
                    writer.Dispose();
                    writer = null;
                }
                try
                {
                    // OpenOrCreate with a seek to the end appends to an existing daily file
                    // instead of overwriting it. FileShare.Read lets VizualizeData open the same
                    // file while it is being written.
                    FileStream logFile = File.Open(filePath,
                        FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
                    // Moves to the end of the file so new rows go after existing content.
                    logFile.Position = logFile.Length;
                    writer = new CsvFileWriter(logFile);
                    writer.AutoFlush = true;
                }
                catch(Exception e)
                {
                    Debug.WriteLine(string.Format("File access error {0}", e.Message));
                }

                // Cleared even when the open failed. WriteHeader then returns early because writer
                // is null, while WriteLog still sets headerExists.
                headerExists = false;
                paramsExists = false;
            }

            /// <summary>
            /// A lazily evaluated projection over the live list, not a copy. Enumerating it while
            /// samples are added throws, as with any List.
            /// </summary>
            public IEnumerable<RowHelper.devStatus> DeviceStatus
            {
                get { return statusData.Select(a => a); }
            }

            /// <summary>
            /// Each of these views reads adcdata lazily at enumeration time. SigMBkg gives signal
            /// minus background per sample, for example 120 minus 20 gives 100.
            /// </summary>
            public IEnumerable<float> Sig
            {
                get { return adcdata.Select(a => a.Sig); }
            }

            public IEnumerable<float> Bkg
            {
                get { return adcdata.Select(a => a.Bkg); }
            }

            public IEnumerable<float> SigMBkg
            {
                get { return adcdata.Select(a => a.Sig - a.Bkg); }
            }

            // Add element to history
            public void AddAdcData(RowData data)
            {
                // When the cap of 2000 is reached, the oldest entry is dropped before the new one
                // is added, so the list keeps the latest 2000.
                if (adcdata.Count >= 2000)
                {
                    adcdata.RemoveAt(0);
                }

                // Mode 3 applies the three-point median to the history as it is stored. It uses
                // fGraphSigArray, so the filter continues across calls instead of restarting per
                // response as in CalcSignalFeatures.
                if (decForChoosingTest == 3)
                {
                    float tmpForAveraging;
                    
                    tmpForAveraging = data.Sig;

                    // The window is seeded only while the history is empty. After the cap is
                    // reached the count never returns to zero, so seeding happens again only after
                    // Clear.
                    if (adcdata.Count == 0)
                    {
                        fGraphSigArray[0] = tmpForAveraging;
                        fGraphSigArray[1] = tmpForAveraging;
                        fGraphSigArray[2] = tmpForAveraging;
                    }

                    // Slot 2 keeps the raw value, so the median is always taken over the last
                    // three unfiltered inputs. For example, 5, 7, 20 stores 7.
                    fGraphSigArray[0] = fGraphSigArray[1];
                    fGraphSigArray[1] = fGraphSigArray[2];
                    fGraphSigArray[2] = tmpForAveraging;

                    // min-max id0 id2
                    if ((fGraphSigArray[0] < tmpForAveraging) && (fGraphSigArray[1] < tmpForAveraging))
                    {
                        if (fGraphSigArray[0] < fGraphSigArray[1])
                            tmpForAveraging = fGraphSigArray[1];
                        else
                            tmpForAveraging = fGraphSigArray[0];
                    }
                    else if ((fGraphSigArray[0] > tmpForAveraging) && (fGraphSigArray[1] > tmpForAveraging))
                    {
                        if (fGraphSigArray[0] < fGraphSigArray[1])
                            tmpForAveraging = fGraphSigArray[0];
                        else
                            tmpForAveraging = fGraphSigArray[1];
                    }

                    // RowData is changed on the local copy, and it is this filtered value that is
                    // added to the history.
                    data.Sig = tmpForAveraging;

                    if (decForChoosingTest == 2)
                        fGraphSigArray[1] = tmpForAveraging;
                }

                // Mode 5 keeps the last five raw values and stores their median. The signal is
                // cast to long first, so the fraction is cut toward zero, for example 12.9 becomes
                // 12.
                if (decForChoosingTest == 5)
                {
                    long tmpForFilter;
                    
                    // The truncated value enters the window, so the stored median is always a
                    // whole number.
                    tmpForFilter = (long)data.Sig;

                    // Seeding all five slots with the first value makes the first output equal
                    // that value.
                    if (adcdata.Count == 0)
                    {
                        g_lS_0 = tmpForFilter;
                        g_lS_1 = tmpForFilter;
                        g_lS_2 = tmpForFilter;
                        g_lS_3 = tmpForFilter;
                        g_lS_4 = tmpForFilter;
                    }

                    // Shifts the window one place, making g_lS_4 the newest and g_lS_0 the oldest.
                    g_lS_0 = g_lS_1;
                    g_lS_1 = g_lS_2;
                    g_lS_2 = g_lS_3;
                    g_lS_3 = g_lS_4;
                    g_lS_4 = tmpForFilter;

                    // 01 23 4
                    if (g_lS_0 < g_lS_1)
                        g_l = g_lS_0;
                    else
                        g_l = g_lS_1;

                    // g_l and g_S0 now hold the min and max of the two oldest values. g_S1 and
                    // g_S2 hold the min and max of the next pair.
                    if (g_lS_0 > g_lS_1)
                        g_S0 = g_lS_0;
                    else
                        g_S0 = g_lS_1;

                    if (g_lS_2 < g_lS_3)
                        g_S1 = g_lS_2;
                    else
                        g_S1 = g_lS_3;

                    if (g_lS_2 > g_lS_3)
                        g_S2 = g_lS_2;
                    else
                        g_S2 = g_lS_3;

                    //  01
                    // 23
                    if (g_l > g_S1)
                        g_S1 = g_l;

                    // g_S1 becomes the larger of the two pair minimums and g_S2 the smaller of the
                    // two pair maximums. The median of five equals the median of these two and the
                    // newest value.
                    if (g_S0 < g_S2)
                        g_S2 = g_S0;

                    // S4 01234
                    g_S0 = g_lS_4;

                    // g_l and g_S0 become the min and max of the newest value and g_S1. The steps
                    // below then take max(g_l, min(g_S0, g_S2)), which is the median of three.
                    if (g_S0 < g_S1)
                        g_l = g_S0;
                    else
                        g_l = g_S1;

                    // Takes the larger of g_S0 and g_S1, the upper bound of that pair.
                    if (g_S0 < g_S1)
                        g_S0 = g_S1;

                    //             S0
                    // S0 S1
                    // S2 S4
                    if (g_S2 < g_S0)
                        tmpForFilter = g_S2;
                    else
                        tmpForFilter = g_S0;

                    // Worked example: window 3, 1, 5, 2, 4. The pairs give mins 1 and 2 and maxes
                    // 3 and 5, which leaves 2 and 3. The median of 2, 3 and the newest value 4 is
                    // 3, the median of all five.
                    if (g_l > tmpForFilter)
                        tmpForFilter = g_l;

                    // The long median becomes the stored signal. Background is never filtered in
                    // any mode.
                    data.Sig = tmpForFilter;

                    if (decForChoosingTest == 4)
                        fGraphSigArray[1] = tmpForFilter;
                }

                // Added after filtering, so the histories, the graphic statistics and the views
                // all see filtered signal values.
                adcdata.Add(data);
            }

            // Add element to history
            public void AddDevStatus(RowHelper.devStatus status)
            {
                // Has the same 2000 cap and oldest-first removal as AddAdcData, so paired calls
                // keep the indexes aligned.
                if (statusData.Count >= 2000)
                {
                    statusData.RemoveAt(0);
                }
                statusData.Add(status);
            }
            /// <summary>
            /// Adds a readable block of device parameters to a single CSV row. Each entry is one
            /// text line ending in a line break. Sections cover the communication, measurement,
            /// analysis and geo settings, and each flag bit that is set adds its own line.
            /// WriteHeader writes the whole row in one call.
            /// </summary>
            public unsafe void ParamsToCsv(Params_t pr, CsvRow row)
            {
                string memoryType = "";
                string configType = "";
                string stp;
                // Masks out all bits except the storage-type bits. The switch matches only when
                // exactly one of them is set. With no match or several bits set, memoryType stays
                // empty and the heading names no memory.
                switch (pr.byFlags & ((byte)ParamStorageType.RAM_DEFAULT |
                                      (byte)ParamStorageType.RAM_RT |
                                      (byte)ParamStorageType.FLASH |
                                      (byte)ParamStorageType.EEPROM |
                                      (byte)ParamStorageType.FRAM |             
                                      (byte)ParamStorageType.SIGNATURE)              
                    )
                {
                    // Only RAM_DEFAULT also fills configType. Every other case leaves it empty, so
                    // the heading has a double space where it would go.
                    case (byte)ParamStorageType.RAM_DEFAULT:
                        memoryType = "RAM";
                        configType = "Default";
                        break;
                    case (byte)ParamStorageType.RAM_RT:
                        memoryType = "RAM";
                        break;
                    case (byte)ParamStorageType.FLASH:
                        memoryType = "FLASH";
                        break;
                    case (byte)ParamStorageType.EEPROM:
                        memoryType = "EEPROM";
                        break;
                    case (byte)ParamStorageType.FRAM:
                        memoryType = "FRAM";
                        break;
                    case (byte)ParamStorageType.SIGNATURE:
                        memoryType = "SIGNATURE";
                        break;
                }
                // Starts with a line break so the block is separated from whatever the row or file
                // already holds.
                stp = String.Format("\r\nDevice {0} parameters from {1} memory:\r\n", configType, memoryType);
                row.Add(stp);

                // Device ID and name are read from 16-byte fields. WriteLog uses the same ID
                // string to name the log file.
                row.Add(String.Format("Device ID : {0}\r\n", RowHelper.BytesToString(pr.commparams.dev_num, 16)));
                row.Add(String.Format("Device name in network: {0}\r\n", RowHelper.BytesToString(pr.commparams.dev_name, 16)));
                row.Add(String.Format("Address Of sensor: {0}\r\n", pr.commparams.devaddr));
                row.Add(String.Format("Link speed index: {0}\r\n", pr.commparams.byLinkSpeedIdx));

                // Each flag line is written only when its bit is set, so a cleared bit leaves no
                // line at all instead of a negative statement.
                if ((pr.commparams.usFlags & ((ushort)DEVCOMM_FLAGS.RESISTORS)) != 0)
                    row.Add(String.Format("Included terminating resistors\r\n"));

                row.Add(String.Format("Version Of params: {0}\r\n", pr.commparams.byVersion));

                if ((pr.commparams.usFlags & ((ushort)DEVCOMM_FLAGS.DEFAULT)) != 0)
                    row.Add(String.Format("It uses the default settings of params\r\n"));

                // An empty line separates the communication section from the measurement section.
                // The sections after it are separated the same way.
                row.Add(String.Format("\r\n"));

                if ((pr.measparams.usFlags & ((ushort)DEVMEAS_FLAGS.CALB_REF)) != 0)
                    row.Add(String.Format("Reference сalibration disabled.\r\n"));

                if ((pr.measparams.usFlags & ((ushort)DEVMEAS_FLAGS.CALB_DIST)) != 0)
                    row.Add(String.Format("Distance сalibration disabled.\r\n"));

                if ((pr.measparams.usFlags & ((ushort)DEVMEAS_FLAGS.ACCUM_SPIKE)) != 0)
                    row.Add(String.Format("Remove spikes of accumulated signals.\r\n"));

                if ((pr.measparams.usFlags & ((ushort)DEVMEAS_FLAGS.MEASURE_SPIKE)) != 0)
                    row.Add(String.Format("Remove spikes of measured signals.\r\n"));

                if ((pr.measparams.usFlags & ((ushort)DEVMEAS_FLAGS.DIS_LED)) != 0)
                    row.Add(String.Format("LED disable.\r\n"));

                if ((pr.measparams.usFlags & ((ushort)DEVMEAS_FLAGS.DONT_SUBBKG)) != 0)
                    row.Add(String.Format("Not substruct background.\r\n"));

                if ((pr.measparams.usFlags & ((ushort)DEVMEAS_FLAGS.ADC_LOWSPEED)) != 0)
                    row.Add(String.Format("Low speed mode of ADC.\r\n"));

                if ((pr.measparams.usFlags & ((ushort)DEVMEAS_FLAGS.ADC_TEST)) != 0)
                    row.Add(String.Format("Test mode of ADC.\r\n"));

                // Numeric settings are written with default formatting and no units conversion.
                // The units are given in the label text.
                row.Add(String.Format("Integration time in us: {0}\r\n", pr.measparams.usIntegrationTime));
                row.Add(String.Format("Signal accumulation: {0}\r\n", pr.measparams.usAccumulation));
                row.Add(String.Format("Pause in ms between batch: {0}\r\n", pr.measparams.usPause));
                row.Add(String.Format("Range of ADC: {0}\r\n", pr.measparams.byAdcRange));
                row.Add(String.Format("Reference calibration coefficient: {0}\r\n", pr.measparams.fSigNormFactor));
                row.Add(String.Format("Background offset: {0}\r\n", pr.measparams.fBkgOffset));
                row.Add(String.Format("Signal offset: {0}\r\n", pr.measparams.fSignalOffset));
                row.Add(String.Format("For calculate AdcABshift: {0}\r\n", pr.measparams.fBkg2SigDivider));
                row.Add(String.Format("The distance from the ROW-sensor to the sealevel in mm: {0}\r\n", pr.measparams.sRowDistanceInMm));
                row.Add(String.Format("The distance from the RangeFinder to the sealevel in mm: {0}\r\n", pr.measparams.sRangeFinderDistanceInMm));
                row.Add(String.Format("\r\n"));

                // Analysis flags, like the measurement flags above, add one line each when set.
                if((pr.anlparams.usFlags & ((ushort)DEVANL_FLAGS.NO_ALARM)) != 0)
                    row.Add(String.Format("Аlarm forbidden.\r\n"));

                if((pr.anlparams.usFlags & ((ushort)DEVANL_FLAGS.ALARM_INVERTED)) != 0)
                    row.Add(String.Format("Use ALARM relay as open.\r\n"));

                if((pr.anlparams.usFlags &((ushort)DEVANL_FLAGS.ANALOG_OUTPUT)) != 0)
                    row.Add(String.Format("Use analog output.\r\n"));

                if((pr.anlparams.usFlags & ((ushort)DEVANL_FLAGS.RANGE_NOT_SIGNAL)) != 0)
                    row.Add(String.Format("Use analog output as digit.\r\n"));

                if((pr.anlparams.usFlags & ((ushort)DEVANL_FLAGS.ANALOG_NOREVERSE)) != 0)
                    row.Add(String.Format("Reverce analog output.\r\n"));

                if((pr.anlparams.usFlags & ((ushort)DEVANL_FLAGS.INTERNAL_VREF)) != 0)
                    row.Add(String.Format("Use internal power for analog output.\r\n"));

                if((pr.anlparams.usFlags & ((ushort)DEVANL_FLAGS.LOWLIM_0mA)) != 0)
                    row.Add(String.Format("Use 0mA for low limit.\r\n"));

                if((pr.anlparams.usFlags & ((ushort)DEVANL_FLAGS.NEW_FORMAT)) != 0)
                    row.Add(String.Format("Send SignalBkg instead Bkg.\r\n"));

                if((pr.anlparams.usFlags & ((ushort)DEVANL_FLAGS.ALARM_EMULATION)) != 0)
                    row.Add(String.Format("Use Alarm emulation.\r\n"));

                row.Add(String.Format("Version of analysis parameters: {0}\r\n", pr.anlparams.byVersion));
                row.Add(String.Format("The maximum value of the signal in whitch can still be detected the ALARM: {0}\r\n", pr.anlparams.fMaxSigThr));
                row.Add(String.Format("The minimum value of the signal in whitch can still be detected the ALARM: {0}\r\n", pr.anlparams.fMinSigThr));
                row.Add(String.Format("Max background change for set ALARM when signal enter to threshold's koridor: {0}\r\n", pr.anlparams.fMaxBkgCnange));
                row.Add(String.Format("TAU of RC-filter which used for get fluosignal polution background in hrs: {0}\r\n", pr.anlparams.fSignalBkgTau));
                row.Add(String.Format("Signal level for 20 mA Output: {0}\r\n", pr.anlparams.fAnalogRangeHi));
                row.Add(String.Format("Signal level for  4 mA Output: {0}\r\n", pr.anlparams.fAnalogRangeLo));
                row.Add(String.Format("Analog output chip AD5412AREZ 'Control Register' value: {0}\r\n", pr.anlparams.usAnalogContrReg));
                row.Add(String.Format("Installation time alarm conditions in sec after whitch an Alarm is issued: {0}\r\n", pr.anlparams.byAlarmDelayTime));
                row.Add(String.Format("\r\n"));

                // The geo section repeats the default-settings line when its own DEFAULT bit is
                // set, independent of the communication flag.
                if ((pr.geoparams.usFlags & ((ushort)DEVGEO_FLAGS.DEFAULT)) != 0)
                    row.Add(String.Format("It uses the default settings of params\r\n"));

                row.Add(String.Format("Version of Geo parameters: {0}\r\n", pr.geoparams.byVersion));
                // Latitude and longitude are written through their own ToString.
                row.Add(String.Format("Latitude: {0}\r\n", pr.geoparams.lat.ToString()));
                row.Add(String.Format("Longitude: {0}\r\n", pr.geoparams.lon.ToString()));
            }

            /// <summary>
            /// Writes two things to the current log. The parameter block goes out once per opened
            /// file, guarded by paramsExists. The column heading row is written on every call.
            /// Headings are padded with spaces, and VizualizeData trims them when it looks for
            /// columns.
            /// </summary>
            private void WriteHeader(Params_t pr, ContrType at, Type type)
            {
                // With no open writer nothing is written, and paramsExists stays unchanged.
                if (writer == null)
                    return;
                CsvRow row = new CsvRow();

                // Set before writing, so a failed write does not cause the parameter block to be
                // tried again for this file.
                if (!paramsExists)
                {
                    paramsExists = true;

                    string strtp = "";
                    // The link type is found by comparing the exact runtime type. Any other type,
                    // including a subclass, is logged as Unknown.
                    if (type == typeof(Communication.TcpLink))
                    {
                        strtp = "TCP/IP";
                    }
                    else if (type == typeof(Communication.SerialLink))
                    {
                        strtp = "COM";
                    }
                    else if (type == typeof(Communication.FtdiLink))
                    {
                        strtp = "FTDI";
                    }
                    else
                    {
                        strtp = "Unknown";
                    }

                    row.Clear();
                    row.Add(String.Format("\r\nSoftware Version: {0}\r\n", Program.CurrentVersion));
                    row.Add(String.Format("Device version: {0}.{1}.{2}.{3}\r\n",
                        at.byInterface,
                        at.byProgram,
                        at.byPcb,
                        at.byOption));
                    row.Add(String.Format("Device link type: {0}\r\n", strtp));
                    // Parameter lines are added to the same row after the version and link type
                    // lines.
                    ParamsToCsv(pr, row);

                    // The parameter block goes out as one row before the column headings.
                    writer.WriteRow(row);
                }

                // The row object is reused. Clearing it keeps the parameter lines out of the
                // heading row.
                row.Clear();
                row.Add(String.Format("\r\nDate      "));
                row.Add(String.Format("Time    "));
                row.Add(String.Format("FluoBkg     "));
                row.Add(String.Format("Signal      "));
                row.Add(String.Format("Background  "));
                row.Add(String.Format("Status      "));
                row.Add(String.Format("Thresh-Low  "));
                row.Add(String.Format("Thesh-High  "));
                row.Add(String.Format("Tresh-Bkg   "));
                row.Add(String.Format("Time delay  "));
                row.Add(String.Format("Sealevel(cm)"));
                row.Add(String.Format("Temperature "));
                row.Add(String.Format("Pressure(kPa)"));
                row.Add(String.Format("SignalMin     "));
                row.Add(String.Format("BackgroundMin "));
                row.Add(String.Format("SignalMax     "));
                row.Add(String.Format("BackgroundMax "));
                row.Add(String.Format("Cnt"));
                // These four headings are present only in summary mode, matching the extra Std and
                // Cv columns that WriteLog writes there.
                if (!fullLog)
                {
                    row.Add(String.Format("SignalStd     "));
                    row.Add(String.Format("SignalCv      "));
                    row.Add(String.Format("BackgroundStd "));
                    row.Add(String.Format("BackgroundCv  "));
                }
                row.Add(String.Format("LogNote       "));                
                writer.WriteRow(row);
            }

            /// <summary>
            /// Writes one response to the log. First it reopens the file when the day has changed
            /// or newLog is set, then writes the header if needed. It scans the 8-byte records for
            /// min, max and mean of signal and background. In fullLog mode it writes one row per
            /// record. Otherwise it writes one summary row with the count and the LastBlocks
            /// deviation and CV. The summary values are only current if CalcSignalFeatures has run
            /// on the same response first.
            /// </summary>
            public unsafe void WriteLog(byte[] response, State_t curr_state, 
                RowHelper.devStatus curr_status,
                Params_t pr, 
                ContrType at, Type linkType, string logNote)
            {                
                // The device ID becomes the device name passed to OpenNewDatabase, so each device
                // gets its own daily file.
                string dev = RowHelper.BytesToString(pr.commparams.dev_num, 16);

                // Compares only the day of year with lastDbTime. For example, a file chosen on day
                // 45 is replaced by the first write on day 46.
                if (Math.Abs(DateTime.Now.DayOfYear - lastDbTime.DayOfYear) > 0 || newLog == true)
                {
                    newLog = false;
                    OpenNewDatabase(dev, false);
                }

                // Runs once per opened file. headerExists is set even when WriteHeader returned
                // early because no writer was open.
                if (!headerExists)
                {
                    WriteHeader(pr, at, linkType);
                    headerExists = true;
                }

                // Without an open file the response is dropped and no statistics are computed.
                if (writer == null)
                {
                    // Записываем в файл только если он открыт
                }
                else
                {
                    // Averages and extremes start at zero. The first record overwrites min and
                    // max, so an empty response leaves cnt at 0 and writes nothing.
                    float sigAvg = 0, bkgAvg = 0, sigMin = 0, bkgMin = 0, sigMax = 0, bkgMax = 0;
                    int cnt = 0;
                    bool first = true;

                    // Ищем минимум и максимум
                    List<byte[]> responseList = response.Chunkify(8).ToList();
                    // Chunks the response the same way as CalcSignalFeatures, so both work with
                    // the same samples. These are the raw decoded values, without any filter mode
                    // applied.
                    foreach (byte[] batch in responseList)
                    {
                        RowData msg = batch.ByteArrayToStructure<RowData>();

                        // Seeding min and max from the first record means negative values are
                        // handled correctly rather than being compared with zero.
                        if (first)
                        {
                            sigMin = sigMax = msg.Sig;
                            bkgMin = bkgMax = msg.Bkg;
                            first = false;
                        }
                        
                        var val = msg.Sig;
                        var val_ = msg.Bkg;

                        sigAvg += val;
                        bkgAvg += val_;

                        // Min and max are tracked separately for signal and background. For
                        // example, signals 4, 9, 6 give min 4, max 9 and mean 19 / 3, about 6.33.
                        if (sigMin > val)
                            sigMin = val;
                        if (sigMax < val)
                            sigMax = val;

                        if (bkgMin > val_)
                            bkgMin = val_;
                        if (bkgMax < val_)
                            bkgMax = val_;

                        cnt++;
                    }

                    // Dividing only when cnt is positive avoids dividing by zero.
                    if (cnt > 0)
                    {
                        sigAvg /= cnt;
                        bkgAvg /= cnt;

                        try
                        {
                            // Date and time use the dd.MM.yyyy and HH:mm:ss patterns that
                            // VizualizeData checks to recognise data rows.
                            string dt = DateTime.Now.ToString("dd.MM.yyyy");
                            string tm = DateTime.Now.ToString("HH:mm:ss");
                            // Each value is rounded here and then formatted again below. The
                            // column format decides how many decimals show, for example F0 prints
                            // 12.46 as 12.
                            double fSignalBkg = Math.Round(curr_state.fSignalBkg, 2);
                            string stat = curr_status.StatusToString();
                            decimal tLo = Math.Round((decimal)pr.anlparams.fMinSigThr, 2);
                            decimal tHi = Math.Round((decimal)pr.anlparams.fMaxSigThr, 2);
                            decimal tBkg = Math.Round((decimal)pr.anlparams.fMaxBkgCnange, 2);
                            byte tOut = pr.anlparams.byAlarmDelayTime;
                            // Device state fields are scaled by 0.1, for example 1234 mm becomes
                            // 123.4 cm. The same factor is used for temperature and pressure.
                            double seaLevelInCm = curr_state.sSeaLevelInMm * 0.1;
                            double fTemperature = curr_state.sTemperature * 0.1;                            
                            double fPressure = curr_state.sPressure * 0.1;

                            double minSig = Math.Round(sigMin, 2);
                            double minBkg = Math.Round(bkgMin, 2);
                            double maxSig = Math.Round(sigMax, 2);
                            double maxBkg = Math.Round(bkgMax, 2);
                                                       
                            // These come from the last CalcSignalFeatures call and are written
                            // only in summary mode. A CV of -9999 means the absolute mean was 1 or
                            // less.
                            double sigstd = Math.Round(sfSigLastBlocks.dStd, 2);
                            double sigcv = Math.Round(sfSigLastBlocks.dCv, 4);

                            double bkgstd = Math.Round(sfBkgLastBlocks.dStd, 2);
                            double bkgcv = Math.Round(sfBkgLastBlocks.dCv, 4);
                            // In full mode every record gets its own row. Its min and max columns
                            // repeat the sample's own values, and the count column is 1.
                            if (fullLog)
                            {
                                foreach (byte[] batch in responseList)
                                {
                                    RowData msg = batch.ByteArrayToStructure<RowData>();
                                    double ProcessedSig = Math.Round(msg.Sig, 2);
                                    double ProcessedBkg = Math.Round(msg.Bkg, 2);
                                    // Fields are tab-separated and left-aligned at width 12. This
                                    // row has 19 fields and no Std or Cv columns, matching the
                                    // heading row WriteHeader writes when fullLog is set.
                                    writer.WriteLine(string.Format("{0}\t{1}\t" +
                                    "{2,-12:F0}\t{3,-12:F0}\t{4,-12:F0}\t" +
                                    "{5,-12}\t{6,-12:F0}\t{7,-12:F0}\t" +
                                    "{8,-12:F2}\t{9,-12:D}\t" +
                                    "{10,-12:F1}\t{11,-12:F1}\t{12,-12:F1}\t" +
                                    "{13,-12:F1}\t{14,-12:F1}\t{15,-12:F1}\t{16,-12:F1}\t{17}\t{18}\t",
                                    dt, tm,
                                    fSignalBkg, ProcessedSig, ProcessedBkg,
                                    stat, tLo, tHi, tBkg, tOut,
                                    seaLevelInCm, fTemperature, fPressure,
                                    ProcessedSig, ProcessedBkg, ProcessedSig, ProcessedBkg,
                                    1,
                                    logNote));
                                }
                            }
                            else
                            {
                                // The summary row logs the mean of the response as its signal and
                                // background values.
                                double sig = Math.Round(sigAvg, 2);
                                double bkg = Math.Round(bkgAvg, 2);

                                // This row has 23 fields. The count goes before the signal and
                                // background Std and Cv, and CV is printed with four decimals.
                                writer.WriteLine(string.Format("{0}\t{1}\t" +
                                    "{2,-12:F0}\t{3,-12:F0}\t{4,-12:F0}\t" +
                                    "{5,-12}\t{6,-12:F0}\t{7,-12:F0}\t" +
                                    "{8,-12:F2}\t{9,-12:D}\t" +
                                    "{10,-12:F1}\t{11,-12:F1}\t{12,-12:F1}\t" +
                                    "{13,-12:F1}\t{14,-12:F1}\t{15,-12:F1}\t{16,-12:F1}\t{17}\t{18,-12:F1}\t{19,-12:F4}\t{20,-12:F1}\t{21,-12:F4}\t{22}\t",
                                    dt, tm,
                                    fSignalBkg, sig, bkg,
                                    stat, tLo, tHi, tBkg, tOut,
                                    seaLevelInCm, fTemperature, fPressure,
                                    minSig, minBkg, maxSig, maxBkg,
                                    cnt,
                                    sigstd, sigcv, bkgstd, bkgcv,
                                    logNote));
                            }
                        }
                        catch (System.IO.IOException ex)
                        {
                            // Only I/O and disposed-stream errors are caught and logged here.
                            // Other exceptions propagate to the caller.
                            Debug.Write("Error writing log data {0}", ex.ToString());
                        }
                        catch (System.ObjectDisposedException ex)
                        {
                            Debug.Write("Error writing log data {0}", ex.ToString());
                        }
                    }
                }
            }
            /// <summary>
            /// Empties both histories together so they stay paired. Filter windows and feature sets
            /// keep their values.
            /// </summary>
            public void Clear()
            {
                adcdata.Clear();
                statusData.Clear();
            }

            /// <summary>
            /// Clears the histories and closes the log file. The static flags are left as they are,
            /// so another instance's next WriteLog still follows them.
            /// </summary>
            public void Dispose()
            {
                Clear();
                if (writer != null)
                {
                    writer.Dispose();
                    writer = null;
                }
            }
        }
    }
}
