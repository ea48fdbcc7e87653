namespace BrataRen.Framework.Logger
{
    /// <summary>
    /// Writes one tagged line per call to the Unity log: Debug and Info as logs, Warning as a
    /// warning, Critical as an error.
    /// </summary>
    public class LogWriter
    {
        private readonly string tag;

        public LogWriter(string i_tag)
        {
            tag = i_tag;
        }

        public void Debug(string i_message)
        {
            UnityEngine.Debug.Log(LogFormatter.Format(LogLevel.Debug, tag, i_message));
        }

        public void Info(string i_message)
        {
            UnityEngine.Debug.Log(LogFormatter.Format(LogLevel.Info, tag, i_message));
        }

        public void Warning(string i_message)
        {
            UnityEngine.Debug.LogWarning(LogFormatter.Format(LogLevel.Warning, tag, i_message));
        }

        public void Critical(string i_message)
        {
            UnityEngine.Debug.LogError(LogFormatter.Format(LogLevel.Critical, tag, i_message));
        }
    }
}
