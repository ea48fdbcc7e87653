/*
 * Log output plugin that writes one entry given as a LogFormatter.
 */
namespace BrataRen.Framework.Logger.Plugin
{
	public interface IPlugin
	{
		void Write(LogFormatter i_logFormatter);
    }
}
