/*
 * Contract for a tutorial service: triggering steps by event name or in sequence, querying done
 * and forced events, highlight hit-tests with padding, and bypass.
 */
using UnityEngine;

namespace BrataRen.Framework.Services.Tutorial
{
	public interface ITutorialService : IService
	{
		bool TriggerStepWithEventName(string i_eventName);
		bool TriggerNextStep();
		bool IsTutorialDone();
		bool IsInsideHighlight(Vector2 i_screenPosition);
		bool IsEventDone(string i_eventName);
		bool IsEventForcedToTrigger(string i_eventName);
		void SetPaddingValue(float i_padding);
		void SetByPass(bool i_bypassed);
		string GetTriggeredEventName();
		bool isTutorialByPassed();
	}
}
