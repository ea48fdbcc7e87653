/*
 * Log severities ordered from Verbose to Fatal, with Custom last.
 */
using UnityEngine;

namespace BrataRen.Framework.Logger
{
	public enum LogLevel
	{
		Verbose,
		Debug,
		Info,
		Warning,
		Critical,
		Fatal,
		Custom
	}
}
