using System.Collections.Generic;
using System.IO;

namespace RowConfigurator.RowClasses
{
    /// <summary>
    /// One row of a data log: its cells.
    /// </summary>
    public class CsvRow : List<string>
    {
    }

    /// <summary>
    /// Writes data-log rows, cells separated by tabs.
    /// </summary>
    public class CsvFileWriter : StreamWriter
    {
        public CsvFileWriter(Stream stream)
            : base(stream)
        {
        }

        public void WriteRow(CsvRow row)
        {
            WriteLine(string.Join("\t", row));
        }
    }
}
