using System;

namespace RowConfigurator.Communication
{
    /// <summary>
    /// Progress of a series of commands: CurCount of MaxCount sent
    /// (CommandIndex and TotalCommands are the same pair).
    /// </summary>
    public class CommandSendEventArgs : EventArgs
    {
        public CommandSendEventArgs(int curCount, int maxCount)
        {
            CurCount = curCount;
            MaxCount = maxCount;
        }

        public int CurCount { get; private set; }

        public int MaxCount { get; private set; }

        public int CommandIndex
        {
            get { return CurCount; }
        }

        public int TotalCommands
        {
            get { return MaxCount; }
        }
    }
}
