using System;

namespace ZenveNo.Installation.Events
{
    public class ProgressEventArgs : EventArgs
    {
        public const int PROGRESS = 1;
        public const int ERROR = 2;
        public const int FINISHED = 4;

        /// <summary>PROGRESS while steps run, ERROR when one failed, FINISHED (4) when all ended.</summary>
        public int state;
        public int value;
        public string text;
    }
}
