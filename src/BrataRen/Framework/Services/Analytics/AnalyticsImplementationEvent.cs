/*
 * A message passed between analytics back ends through the service; receivers branch on its type
 * string.
 */
using BrataRen.Framework.Services.Messaging;

namespace BrataRen.Framework.Services.Analytics
{
	public class AnalyticsImplementationEvent
	{
		public AnalyticsImplementationEvent(string type, object data)
		{
			this.type = type;
			this.data = data;
		}

		public string type { get; internal set; }

        public object data { get; internal set; }

    }
}
