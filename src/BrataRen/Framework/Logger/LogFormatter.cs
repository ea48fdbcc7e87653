namespace BrataRen.Framework.Logger
{
    /// <summary>
    /// Builds a log line: "[Level][Tag] message".
    /// </summary>
    public class LogFormatter
    {
        public static string Format(LogLevel i_level, string i_tag, string i_message)
        {
            return "[" + i_level + "][" + i_tag + "] " + i_message;
        }
    }
}
