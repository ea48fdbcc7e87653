/*
 * Serializable tutorial data: per-event settings, per-step layout and behavior, and video
 * settings, which the tutorial service fills from JSON. The step and video constructors allocate
 * their single nested data objects, so a fresh instance has none of those null. The ShallowCopy
 * methods start from MemberwiseClone and then replace each nested object with its own copy. As a
 * result, a copied step does not share its arrays or nested data objects with its source.
 */
using System.Collections.Generic;
using BrataRen.Framework.Core;

namespace BrataRen.Framework.Services.Tutorial
{
	[System.Serializable]
	public class TutorialEventData
	{
		public bool isHiddenInEditor;
		public bool isForceTrigger;
		public int predefinedEventIndex;
		public string eventName;
		public string tutorialName;
		public string eventInfo;

		public TutorialEventData() { }

		/// <summary>
		/// MemberwiseClone copies every field, and all of them are value types or strings, so the
		/// copy is independent of the original.
		/// </summary>
		public TutorialEventData ShallowCopy()
		{
			TutorialEventData newCopy =
				(TutorialEventData) this.MemberwiseClone();

			return newCopy;
		}
	}

	/// <summary>
	/// Settings for one tutorial step, stored in the service's step table under an event name. The
	/// service walks backwards through steps by matching one step's inputEventName against another
	/// step's outputEventName.
	/// </summary>
	[System.Serializable]
	public class TutorialStepData
	{
		public string stepId;
		public string inputEventName;
		public string outputEventName;

		/// <summary>
		/// When set, entering this step saves its event name as the resume point and marks earlier
		/// events done.
		/// </summary>
		public bool isCheckpoint;
		public bool isGamePaused;

		public bool isNextButtonActive;
		public ImageData nbImage;
		public TextData nbText;

		public float nbShowDelay;

		public bool isDialogueActive;
		public ImageData dImage;

		//****stepItems starts
		public TextData[] textDatas;
		public ImageData[] imageDatas;
		public AnimationData[] animationDatas;
		//****stepItems ends
		
		
		//****highlight start
		public bool isHighlightActive;
		public TransfomData hlTransform;
		
		public float hlCurveRadius;
		public float hlFeather;
		//****highlight ends
		
		//****hand start
		public bool isHandActive;
		public ImageData hImageData;
		
		public AnimationType hAnimType;
		public float hAnimDuration;
		//hand's position while moving
		public float hStartX;
		public float hStartY;
		public float hEndX;
		public float hEndY;
		//****hand ends
		
		//****image start
		public bool isImageActive;
		public ImageData imageData;
		//****image ends
		
		public bool isVideoActive;
		public VideoData videoData;
		
		public string stepName;
		public string stepInfo;
		
		/// <summary>
		/// Allocates each single nested object but leaves textDatas, imageDatas and animationDatas
		/// null.
		/// </summary>
		public TutorialStepData()
		{
			nbImage = new ImageData();
			nbText = new TextData();
			dImage = new ImageData();
			hlTransform = new TransfomData();
			hImageData = new ImageData();
			imageData = new ImageData();
			videoData = new VideoData();
		}

		/// <summary>
		/// The three arrays must be non-null here, because their Length is read, and no element may
		/// be null. Each element and each nested object is replaced by its own ShallowCopy, so the
		/// top-level arrays and nested objects are not shared. Whether sharing stops deeper than
		/// that depends on each type's ShallowCopy.
		/// </summary>
		public TutorialStepData ShallowCopy()
		{
			TutorialStepData newCopy = (TutorialStepData)this.MemberwiseClone();
			
			newCopy.textDatas = new TextData[this.textDatas.Length];
			for (int i = 0; i < newCopy.textDatas.Length; i++)
			{
				newCopy.textDatas[i] = this.textDatas[i].ShallowCopy();
			}

			newCopy.imageDatas = new ImageData[this.imageDatas.Length];
			for (int i = 0; i < newCopy.imageDatas.Length; i++)
			{
				newCopy.imageDatas[i] = this.imageDatas[i].ShallowCopy();
			}
			
			newCopy.animationDatas = new AnimationData[this.animationDatas.Length];
			for (int i = 0; i < newCopy.animationDatas.Length; i++)
			{
				newCopy.animationDatas[i] = this.animationDatas[i].ShallowCopy();
			}
			
			newCopy.nbText = this.nbText.ShallowCopy();
			newCopy.imageData = this.imageData.ShallowCopy();
			newCopy.videoData = this.videoData.ShallowCopy();
			newCopy.dImage = this.dImage.ShallowCopy();
			newCopy.nbImage = this.nbImage.ShallowCopy();
			
			newCopy.hlTransform = this.hlTransform.ShallowCopy();
			newCopy.hImageData = this.hImageData.ShallowCopy();
			
			return newCopy;
		}
	}

	/// <summary>
	/// Runtime holder for the event table and the step table, both keyed by event name.
	/// </summary>
	class TutorialUserData
	{
		internal Dictionary<string, TutorialEventData> tutorialEventData;
		internal Dictionary<string, TutorialStepData> tutorialStepData;
	}
	
	[System.Serializable]
	public class VideoData
	{
		public string videoDataPath;
		
		public TransfomData videoRenderTransform;

		public VideoData()
		{
			videoRenderTransform = new TransfomData();
		}
		
		/// <summary>
		/// The copy gets its own render transform instead of sharing the original's.
		/// </summary>
		public VideoData ShallowCopy()
		{
			VideoData newCopy = (VideoData)this.MemberwiseClone();
			
			newCopy.videoRenderTransform = new TransfomData();
			newCopy.videoRenderTransform = videoRenderTransform.ShallowCopy();
			
			return newCopy;
		}
	}
}
