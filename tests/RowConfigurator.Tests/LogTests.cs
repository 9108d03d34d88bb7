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
            var log = new Log(Program.appName, Program.PublishVersion);
            log.SetLogDir(Path.GetTempPath() + "RowLogTest" + DateTime.Now.Ticks);
            log.StartLogging(Log.ProgLogPrefix, true);
            string path = Ui.Get<string>(log, "targetPath");
            try
            {
                log.LogOkInfo("AppPath = \"C:\\{x}\"");
                string html = (string)Ui.Call(log, "GetLogHtml");
                Assert.Contains("AppPath = \"C:\\{x}\"", html);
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
