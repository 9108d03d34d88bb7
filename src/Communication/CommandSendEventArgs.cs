using System;

namespace RowConfigurator.Communication
{
    /// <summary>
    /// Progress of a series of commands: CommandIndex of TotalCommands sent.
    /// </summary>
    public class CommandSendEventArgs : EventArgs
    {
        /// <summary>
        /// Both values are stored unchecked, and the private setters keep them fixed after
        /// construction.
        /// </summary>
        public CommandSendEventArgs(int commandIndex, int totalCommands)
        {
            CommandIndex = commandIndex;
            TotalCommands = totalCommands;
        }

        public int CommandIndex { get; private set; }

        public int TotalCommands { get; private set; }
    }
}
