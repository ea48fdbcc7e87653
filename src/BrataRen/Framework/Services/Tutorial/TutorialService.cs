/*
 * Runs a tutorial driven by named events. Resource JSON defines the events and steps. Each trigger
 * closes and reports the current step, then shows the step stored under the new event name on the
 * shared TutorialPanel. Start must run with the persistency dependency set and before any trigger:
 * it creates the tables and, while the tutorial is unfinished, loads them and builds a reverse
 * index from output events to steps. Progress is a completion flag, a bypass flag and one done
 * flag per event; the resume point goes through GameServices.DB.
 */
using System.Collections.Generic;
using BrataRen.Framework.Core;
using BrataRen.Framework.Core.EventSystem;
using BrataRen.Framework.Logger;
using BrataRen.Framework.Services.Analytics;
using BrataRen.Framework.Services.Database;
using BrataRen.Framework.Services.Service;
using Newtonsoft.Json;
using UnityEngine;

namespace BrataRen.Framework.Services.Tutorial
{
	public class TutorialService : AbstractService, ITutorialService
	{
		const string PERSISTENCY__TUTORIAL_COMPLETED = "tutorial_completed";
		const string PERSISTENCY__TUTORIAL_EVENT = "tutorial_event";
		const string PERSISTENCY__TUTORIAL_BYPASS = "tutorial_bypass";
		/// <summary>
		/// Appended to an event name to form its done-flag key; for example, event intro is
		/// recorded under intro_Done.
		/// </summary>
		const string EVENT_DONE_POSTFIX = "_Done";
		
		[ServiceDependency(typeof(IPersistencyService))]
		private readonly IPersistencyService persistenceService;
		
		[ServiceDependency(typeof(IAnalyticsService))]
		private readonly IAnalyticsService analyticsService;

		private TutorialUserData tutorialUserData;
		private TutorialStepData currentStepData;
		private string currentEventName;
		/// <summary>
		/// Maps a step's outputEventName to that step, so the service can find which step leads
		/// into a given event.
		/// </summary>
		private Dictionary<string, TutorialStepData> backwardLinkedStepData;
		
		/// <summary>
		/// Extra margin passed to the highlight hit test; it stays zero until SetPaddingValue is
		/// called.
		/// </summary>
		private float padding;

		public TutorialService() : base(null) { }

		public void Awake()
		{
			pk = GGLogger.GetLogWriter(typeof(TutorialService), false);
		}

		/// <summary>
		/// Without the persistency dependency, Start stops before creating the tables, and later
		/// calls that read them cannot work. When the tutorial is already complete, the tables stay
		/// empty; every trigger is refused in that state anyway.
		/// </summary>
		public void Start()
		{
			if (persistenceService == null)
				{
					pk.Critical("Service dependency did not work");
					return;
				}

				tutorialUserData = new TutorialUserData();
				tutorialUserData.tutorialEventData = new Dictionary<string, TutorialEventData>();
				tutorialUserData.tutorialStepData = new Dictionary<string, TutorialStepData>();

				backwardLinkedStepData = new Dictionary<string, TutorialStepData>();

				if (!IsTutorialDone())
				{
					loadPersistentTutorialData();
				}
			}

		public void Destroy() {}
		
		/// <summary>
		/// Checks run in order: empty name, finished tutorial, event done and not forced, then a
		/// repeat of the event already shown. Each refusal only logs and returns false. Otherwise
		/// the current step is closed and reported first, then the new event is applied and its
		/// result returned.
		/// </summary>
		public bool TriggerStepWithEventName(string i_eventName)
		{
			if (string.IsNullOrEmpty(i_eventName))
			{
				pk.Warning("You are trying to publish an empty event name");
				return false;
			}

			if (IsTutorialDone())
			{
				pk.Info("Tutorial is done, but you are still trying to trigger the step");
				return false;
			}

			if (IsEventDone(i_eventName) && !IsEventForcedToTrigger(i_eventName))
			{
				pk.Info("Tutorial step is done, but you are still trying to trigger the it with : "
														+ i_eventName
														+ "\n"
														+ " If you want to bypass this check mark the event as ForceTrigger");
				return false;
			}

			if (i_eventName.Equals(currentEventName))
			{
				pk.Info("Tutorial step is already triggered, but you are trying to trigger it again with : "
														+ i_eventName);
				return false;
			}

			// Has to come before updateCurrentStep, which replaces the currentStepData that the
			// analytics event reads.
			completeCurrentStep();
			return updateCurrentStep(i_eventName);
		}

		public bool TriggerNextStep()
		{
			// With no active step, this resumes from the saved event name, which defaults to
			// tutorialStart. After an __ends event the saved name is empty, so this call is
			// refused until a step is triggered by name.
			string outputEventName = currentStepData != null ? currentStepData.outputEventName : getPersistentTutorialEventName();

			return TriggerStepWithEventName(outputEventName);
		}

		/// <summary>
		/// Only the tutorialEnd event sets this flag.
		/// </summary>
		public bool IsTutorialDone()
		{
			return persistenceService.GetBool(PERSISTENCY__TUTORIAL_COMPLETED,false);
		}

		public bool IsInsideHighlight(Vector2 i_screenPosition)
		{
			return TutorialPanel.Instance.IsInsideHighlight(i_screenPosition, padding);
		}

		/// <summary>
		/// A forced event always counts as not done, whatever its stored flag says.
		/// </summary>
		public bool IsEventDone(string i_eventName)
		{
			if (IsEventForcedToTrigger(i_eventName))
			{
				return false;
			}
			
			return persistenceService.GetBool(i_eventName+EVENT_DONE_POSTFIX, false);
		}

		/// <summary>
		/// Reads only the loaded event config; an event with no entry there is not forced.
		/// </summary>
		public bool IsEventForcedToTrigger(string i_eventName)
		{
			if (tutorialUserData.tutorialEventData.ContainsKey(i_eventName) && tutorialUserData.tutorialEventData[i_eventName].isForceTrigger)
			{
				return true;
			}
			return false;
		}

		public void SetPaddingValue(float i_padding)
		{
			padding = i_padding;
		}

		public void SetByPass(bool i_bypassed)
		{
			persistenceService.SetBool(PERSISTENCY__TUTORIAL_BYPASS, i_bypassed, false);
		}
		public string GetTriggeredEventName()
		{
			return currentEventName;
		}

		/// <summary>
		/// Both tables come from TextAsset files under Resources/TutorialData. A missing asset
		/// leaves the empty table created in Start in place.
		/// </summary>
		private void loadPersistentTutorialData()
		{
			TextAsset tutorialEventJson = null;
			TextAsset tutorialStepJson = null;
			
			if(persistenceService != null)
			{
				tutorialEventJson = Resources.Load<TextAsset>("TutorialData/tutorialEvents");
				tutorialStepJson = Resources.Load<TextAsset>("TutorialData/tutorialSteps");
			}

			if (tutorialEventJson != null)
			{
				tutorialUserData.tutorialEventData = JsonConvert.DeserializeObject<Dictionary<string, TutorialEventData>>(tutorialEventJson.text);
				pk.Info("Local persisted Tutorial Event Config read ["+tutorialEventJson.text+"]");
			}
			
			if (tutorialStepJson != null)
			{
				tutorialUserData.tutorialStepData = JsonConvert.DeserializeObject<Dictionary<string, TutorialStepData>>(tutorialStepJson.text);

				pk.Info("Local persisted Tutorial Step Config read ["+tutorialStepJson.text+"]");

				foreach (string key in tutorialUserData.tutorialStepData.Keys)
				{
					TutorialStepData stepData = tutorialUserData.tutorialStepData[key];
					// Add throws if two steps share an outputEventName or a step has none, so each
					// output event must be set and unique.
					backwardLinkedStepData.Add(stepData.outputEventName, stepData);
				}
			}
		}

		/// <summary>
		/// Leaves currentStepData null for an empty or unknown event.
		/// </summary>
		private void setCurrentStepData(string i_inputEvent)
		{
			currentStepData = !string.IsNullOrEmpty(i_inputEvent)
				&& tutorialUserData.tutorialStepData.ContainsKey(i_inputEvent) ? tutorialUserData.tutorialStepData[i_inputEvent] : null;
		}

		/// <summary>
		/// Reports the step being left and clears it. With no active step, as on the first trigger,
		/// it only logs.
		/// </summary>
		private void completeCurrentStep()
		{
			if (currentStepData == null)
			{
				pk.Warning("No current step data is found to complete");
				return;
			}

			sendTutorialAnalyticsEvent();

			currentStepData = null;
		}

		/// <summary>
		/// Every event is broadcast as tutorialEventTriggered before it is classified. A name
		/// containing __ends clears the resume point and ends the panel step without finishing the
		/// tutorial. The exact name tutorialEnd does the same and also sets the completion flag.
		/// Any other name must have a step stored under it, or false is returned.
		/// </summary>
		private bool updateCurrentStep(string i_eventName)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			
			data.Add("tutorialEventName",i_eventName);
			
			EventDispatcher.DispatchEvent("tutorialEventTriggered", data);
			
			if (i_eventName.Contains("__ends"))
			{
				setPersistentTutorialEventName(string.Empty);
				currentEventName = null;
				TutorialPanel.Instance.OnTutorialStepEnd();
				
				setEventsDoneUntilThePoint(i_eventName);
				return true;
			}

			if ("tutorialEnd".Equals(i_eventName))
			{
				setPersistentTutorialEventName(string.Empty);
				currentEventName = null;
				TutorialPanel.Instance.OnTutorialStepEnd();
				persistenceService.SetBool(PERSISTENCY__TUTORIAL_COMPLETED, true, false);
				
				setEventsDoneUntilThePoint(i_eventName);
				return true;
			}

			if (tutorialUserData.tutorialStepData.ContainsKey(i_eventName))
			{
				var tutorialStepData = tutorialUserData.tutorialStepData[i_eventName];
				setCurrentStepData(i_eventName);

				if (currentStepData == null)
				{
					pk.Info("Step data is not found for the event : " + i_eventName);
					return false;
				}

				currentEventName = i_eventName;
				TutorialPanel.Instance.OnTutorialStep(tutorialStepData);
				

				// For a checkpoint, the resume point becomes this event, and the backward walk
				// starts from the step's own input event. Earlier events get flagged, but this one
				// does not.
				if (currentStepData.isCheckpoint)
				{
					setPersistentTutorialEventName(i_eventName);
					setEventsDoneUntilThePoint(currentStepData.inputEventName);
				}

				return true;
			}

			pk.Warning("There is no defined step for the event : " + i_eventName);
			return false;
		}

		/// <summary>
		/// Walks backwards from the step whose output is the given event. Example: with steps A
		/// (input a, output b) and B (input b, output c), a call with b finds A, marks a done, then
		/// looks for a step whose output is a. The walk stops at the first step whose input is
		/// empty or already done.
		/// </summary>
		private void setEventsDoneUntilThePoint(string i_eventName)
		{
			TutorialStepData tutorialStepData = null;
			if (backwardLinkedStepData.ContainsKey(i_eventName))
			{
				tutorialStepData = backwardLinkedStepData[i_eventName];
			}
			
			while (tutorialStepData != null)
			{
				string key = tutorialStepData.inputEventName;
				if (string.IsNullOrEmpty(key) || IsEventDone(key))
				{
					pk.Warning("Step's inputEventName variable can't be null or empty");
					break;
				}

				setEventDone(key);
				tutorialStepData = null;
				if (backwardLinkedStepData.ContainsKey(key))
				{
					tutorialStepData = backwardLinkedStepData[key];
				}
			}
		}

		private void setEventDone(string i_eventName)
		{
			persistenceService.SetBool(i_eventName+EVENT_DONE_POSTFIX, true, true);
		}
		
		/// <summary>
		/// Reads the resume point through GameServices.DB, not the injected persistency service; an
		/// unset value gives tutorialStart.
		/// </summary>
		private string getPersistentTutorialEventName()
		{
			return GameServices.DB.GetString(PERSISTENCY__TUTORIAL_EVENT, "tutorialStart");
		}

		private void setPersistentTutorialEventName(string i_eventName)
		{
			GameServices.DB.SetString(PERSISTENCY__TUTORIAL_EVENT, i_eventName, true);
		}

		/// <summary>
		/// Must run while currentStepData is still set. The indexer throws if the step's
		/// inputEventName has no entry in the event table, so every step's input event needs one.
		/// </summary>
		private void sendTutorialAnalyticsEvent()
		{
			if (analyticsService == null)
			{
				pk.Critical("Service dependency did not work");
				return;
			}

			string tutorialName = tutorialUserData.tutorialEventData[currentStepData.inputEventName].tutorialName;
			
			var data = new Dictionary<string, string>();
			data.Add("name", currentStepData.stepName);
			data.Add("step", currentStepData.stepId);
			data.Add("type", tutorialName);

			analyticsService.TrackEvent("tutorial_funnel", data);
		}
		
		/// <summary>
		/// Only reads the flag that SetByPass writes; no trigger check in this class consults it.
		/// </summary>
		public bool isTutorialByPassed()
		{
			return persistenceService.GetBool(PERSISTENCY__TUTORIAL_BYPASS,false);
		}
	}
}
