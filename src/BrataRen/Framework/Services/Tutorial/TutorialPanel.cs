using TMPro;
using UnityEngine;

namespace BrataRen.Framework.Services.Tutorial
{
	/// <summary>
	/// The tutorial overlay. A step fills the text and image slots inside popup in order (unused
	/// slots are hidden) and places the highlight area.
	/// </summary>
	public class TutorialPanel : MonoBehaviour
	{
		public static TutorialPanel Instance { get; private set; }

		public GameObject popup;
		public TMP_FontAsset font;
		public Material fontMaterial;

		[SerializeField]
		private GameObject[] texts;
		[SerializeField]
		private GameObject[] images;
		[SerializeField]
		private RectTransform highlight;

		private void Awake()
		{
			Instance = this;
		}

		public void OnTutorialStep(TutorialStepData i_stepData)
		{
			popup.SetActive(true);
			for (int i = 0; i < texts.Length; i++)
			{
				bool isUsed = i < i_stepData.textDatas.Length;
				texts[i].SetActive(isUsed);
				if (isUsed)
				{
					TutorialUtil.SetObjectTextMeshProValues(texts[i], i_stepData.textDatas[i]);
				}
			}
			for (int i = 0; i < images.Length; i++)
			{
				bool isUsed = i < i_stepData.imageDatas.Length;
				images[i].SetActive(isUsed);
				if (isUsed)
				{
					TutorialUtil.SetObjectImageValues(images[i], i_stepData.imageDatas[i]);
				}
			}
			highlight.gameObject.SetActive(i_stepData.isHighlightActive);
			if (i_stepData.isHighlightActive)
			{
				TutorialUtil.SetObjectTransformValues(highlight.gameObject, i_stepData.hlTransform);
			}
		}

		public void OnTutorialStepEnd()
		{
			popup.SetActive(false);
		}

		/// <summary>
		/// The overlay canvas maps world to screen pixels, so the highlight's corners in world space
		/// are screen positions; padding widens the area on every side.
		/// </summary>
		public bool IsInsideHighlight(Vector2 i_screenPosition, float i_padding)
		{
			if (!highlight.gameObject.activeInHierarchy)
			{
				return false;
			}
			Rect rect = highlight.rect;
			Vector3 min = highlight.TransformPoint(new Vector3(rect.xMin - i_padding, rect.yMin - i_padding, 0f));
			Vector3 max = highlight.TransformPoint(new Vector3(rect.xMax + i_padding, rect.yMax + i_padding, 0f));
			return i_screenPosition.x >= min.x && i_screenPosition.x <= max.x
				&& i_screenPosition.y >= min.y && i_screenPosition.y <= max.y;
		}
	}
}
