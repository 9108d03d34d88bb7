/*
 * Checks two helpers against real temporary files: the run log set up the way the program sets it
 * up, and TextFileRead on files that begin with a byte order mark.
 */
using System;
using System.IO;
using System.Text;
using DRAVORIO.Common.Helpers;
using Xunit;

namespace RowConfigurator.Tests
{
    public class LogTests
    {
        [Fact]
        public void TheRunLogTakesBracesAndReadsBackLineByLine()
        {
            // As the program starts it, in a folder whose name has braces
            string dir = Path.GetTempPath() + "Row{Log}" + DateTime.Now.Ticks;
            // Same order as the program: log directory, naming policy, then StartLogging; the
            // braces in dir also end up in the pattern passed to SetPolicy, beside its own {0}
            // placeholder.
            var log = new Log(Program.appName, Program.PublishVersion);
            log.SetLogDir(dir + "\\Logs\\" + DateTime.Now.ToString("yyyy-MM"));
            log.SetPolicy(Log.Policy.FILEGENNAMED_DBPOLICY, dir + @"\Logs\{0}\", Log.ProgLogPrefix + "{0}");
            log.StartLogging(Log.ProgLogPrefix + DateTime.Now.ToString("yyyy-MM-dd"), true);
            // targetPath is private, so the log file's path is read by reflection.
            string path = Ui.Get<string>(log, "targetPath");
            try
            {
                log.LogOkInfo("AppPath = \"" + dir + "\"");
                string html = (string)Ui.Call(log, "GetLogHtml");
                Assert.Contains("AppPath = \"" + dir + "\"", html);
                // GetLogHtml must equal the file on disk exactly, so the entry is both written and
                // read back whole.
                Assert.Equal(File.ReadAllText(path), html);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void TextFilesAreReadInTheEncodingOfTheirMark()
        {
            const string text = "Päev\r\nÖö €";
            // Each encoding writes its preamble; the umlauts and the euro sign lie outside ASCII,
            // so reading with the wrong encoding would change them.
            foreach (var encoding in new Encoding[] { new UTF8Encoding(true), Encoding.Unicode, Encoding.BigEndianUnicode })
            {
                string path = Path.GetTempFileName();
                File.WriteAllText(path, text, encoding);
                try
                {
                    string read = "";
                    using (var file = new TextFileRead(path))
                        Assert.True(file.Read(ref read));
                    Assert.Equal(text, read);
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }
    }
}
