using System;

namespace BrataRen.Framework.Logger
{
    public static class GGLogger
    {
        /// <summary>
        /// The callers always pass false for the flag, whose meaning they do not show; it changes
        /// nothing here.
        /// </summary>
        public static LogWriter GetLogWriter(Type i_type, bool i_flag = false)
        {
            return new LogWriter(i_type.Name);
        }
    }
}
