/*
 * Serializable data for a tutorial element's look: an image path, tint and Z rotation; text, font
 * size and TMP alignment; and a RectTransform layout in TransfomData. For each step, TutorialPanel
 * hands these to TutorialUtil. Each class's ShallowCopy uses MemberwiseClone, which copies field
 * by field. Every field is a value type or an immutable string, so a copy shares nothing mutable.
 */
using TMPro;
using UnityEngine;

namespace BrataRen.Framework.Services.Tutorial
{
	[System.Serializable]
	public class ImageData
	{
		public string imageDataPath;
		/// <summary>
		/// New images default to white, which leaves the sprite untinted.
		/// </summary>
		public Color color = Color.white;
		public float rotationZ;

		public ImageData() { }

		public ImageData ShallowCopy()
		{
			return (ImageData)this.MemberwiseClone();
		}
	}

	[System.Serializable]
	public class TextData
	{
		public string textString;
		public float fontSize;
		public TextAlignmentOptions alignment;

		public TextData() { }

		public TextData ShallowCopy()
		{
			return (TextData)this.MemberwiseClone();
		}
	}

	/// <summary>
	/// A RectTransform's anchors, pivot, size and anchored position, as TutorialUtil applies them.
	/// </summary>
	[System.Serializable]
	public class TransfomData
	{
		public float anchorMaxX;
		public float anchorMaxY;
		public float anchorMinX;
		public float anchorMinY;
		public float pivotX;
		public float pivotY;
		public float sizeX;
		public float sizeY;
		public float positionX;
		public float positionY;

		public TransfomData() { }

		public TransfomData ShallowCopy()
		{
			return (TransfomData)this.MemberwiseClone();
		}
	}

	[System.Serializable]
	public class AnimationData
	{
		public AnimationData() { }

		public AnimationData ShallowCopy()
		{
			return (AnimationData)this.MemberwiseClone();
		}
	}

	public enum AnimationType
	{
		None
	}
}
