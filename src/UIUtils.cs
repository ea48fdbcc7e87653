/*
 * Static UI helpers that format durations as clock-style or compact text, show the generic popup
 * and dialog, record the selected item id, spawn floating text, build curved Bezier paths and turn
 * store errors into player messages. The popup and dialog helpers keep one flagged entity in the
 * shared ui context. They either create it or replace its components, and only then ask the menu
 * manager to present the view. Selection works the same way, with a single context-level component
 * that is replaced or created.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using BrataRen.MenuSystem;
using System;
using BrataRen.Framework.Services.StoreSystem;

public static class UIUtils
{

	public static string FormatTime(float seconds)
	{
		return FormatTime(TimeSpan.FromSeconds(seconds));
	}

	public static string FormatTime(TimeSpan timeSpan)
	{
		string timeText = string.Empty;
		// Spans under an hour give "MM:SS", for example 75 seconds gives "01:15".
		if (timeSpan.TotalHours >= 1)
		{
			// Days are folded into the hour count and the hour width is not capped, so 1 day 2h 5m
			// 3s gives "26:05:03".
			timeText += string.Format("{0:D1}:", timeSpan.Days * 24 + timeSpan.Hours);
			timeText += string.Format("{0:D2}:", timeSpan.Minutes);
			timeText += string.Format("{0:D2}", timeSpan.Seconds);
		}
		else
		{
			timeText += string.Format("{0:D2}:", timeSpan.Minutes);
			timeText += string.Format("{0:D2}", timeSpan.Seconds);
		}
		return timeText;
	}

	public static string FormatTimeLite(TimeSpan timeSpan)
	{
		string timeText = string.Empty;
		// Only the Hours component is read, so days and seconds are not shown; 2h 5m gives
		// "2h05m".
		if (timeSpan.Hours > 0)
		{
			timeText += string.Format("{0:D1}h", timeSpan.Hours);
			timeText += string.Format("{0:D2}m", timeSpan.Minutes);
		}
		else
		{
			timeText += string.Format("{0:D2}m", timeSpan.Minutes);
		}
		return timeText;
	}

	public static string FormatTimeLiteWithDay(TimeSpan timeSpan)
	{
		string timeText = string.Empty;
		// Each larger unit adds a prefix, so 1d 3h 7m gives "1d3h07m" and 7m alone gives "07m".
		if (timeSpan.Days > 0)
		{
			timeText += string.Format("{0:D1}d", timeSpan.Days);
			timeText += string.Format("{0:D1}h", timeSpan.Hours);
			timeText += string.Format("{0:D2}m", timeSpan.Minutes);
		}
		else if (timeSpan.Hours > 0)
		{
			timeText += string.Format("{0:D1}h", timeSpan.Hours);
			timeText += string.Format("{0:D2}m", timeSpan.Minutes);
		}
		else
		{
			timeText += string.Format("{0:D2}m", timeSpan.Minutes);
		}
		return timeText;
	}

	public static void ShowCustomPopup(string title = "", string text = "", Sprite image = null, string buttonText = "", UnityAction action = null, bool canClose = true)
	{
		var context = Contexts.sharedInstance.ui;
		UiEntity entity;
		// The context holds at most one generic popup entity, so a repeat call overwrites its
		// components with Replace instead of adding a second entity.
		if (!context.isGenericPopup)
		{
			entity = context.CreateEntity();
			entity.isGenericPopup = true;
			entity.AddTitleText(title);
			entity.AddInfoText(text);
			entity.AddButtonText(buttonText);
			entity.AddButtonAction(action);
			entity.AddInfoImage(image);
		}
		else
		{
			entity = context.genericPopupEntity;
			entity.ReplaceTitleText(title);
			entity.ReplaceInfoText(text);
			entity.ReplaceButtonText(buttonText);
			entity.ReplaceButtonAction(action);
			entity.ReplaceInfoImage(image);
		}
		// The close flag is set after either branch, so a reused popup also gets the new value.
		entity.isCloseButton = canClose;
		Main.Instance.menuManager.Present<GenericPopup>(false);
	}

	public static void ShowCustomDialog(string text)
	{
		var context = Contexts.sharedInstance.ui;
		UiEntity entity;
		if (!context.isGenericDialog)
		{
			entity = context.CreateEntity();
			entity.isGenericDialog = true;
			entity.AddInfoText(text);
		}
		else
		{
			entity = context.genericDialogEntity;
			entity.ReplaceInfoText(text);
		}
		Main.Instance.menuManager.Present<GenericDialog>(false);
	}

	public static void SetSelectedItem(string id)
	{
		var context = Contexts.sharedInstance.ui;
		if (context.hasSelectedItem)
		{
			context.ReplaceSelectedItem(id);
		}
		else
		{
			context.CreateEntity().AddSelectedItem(id);
		}
	}

	public static void ShowPowerupBuyFloatingText(string text, Vector3 position)
	{
		FloatingText.Instance.Create(text, null, position, 1.4f, 120, 1.4f, null, Util.HexToColor("9E78E8"), 80, TextAlignmentOptions.Center, null, null, false, true, true);
	}

	public static LTBezierPath CreateBezierPath(Vector2 startPoint, Vector2 endPoint, int curveDirection)
	 {
		Vector3 midPoint = (endPoint + startPoint) / 2f;
		// The gaps are absolute, so the offset depends only on the spread of the points and not on
		// which one comes first.
		float pointYDifference = Mathf.Max(endPoint.y, startPoint.y) - Mathf.Min(endPoint.y, startPoint.y);
		float pointXDifference = Mathf.Max(endPoint.x, startPoint.x) - Mathf.Min(endPoint.x, startPoint.x);

		Vector3 perpRotation1 = new Vector2(-pointYDifference, pointXDifference);
		Vector3 perpRotation2 = new Vector2(pointYDifference, -pointXDifference);

		perpRotation1 = perpRotation1.normalized;
		perpRotation2 = perpRotation2.normalized;

		// The midpoint moves one unit along a perpendicular, and curveDirection below 1 picks the
		// first one. For start (0,0) and end (4,0), direction 0 gives a midpoint of (2,1). If the
		// two points are the same, the perpendiculars normalize to zero and the path stays
		// straight.
		midPoint += (curveDirection < 1) ?  perpRotation1 : perpRotation2;

		// The midpoint is used as both control points, so the path bends toward it.
		return new LTBezierPath(new Vector3[] { startPoint, midPoint, midPoint, endPoint});
	}

	public static string GetStoreErrorMessage(StoreError error)
	{
		switch (error)
		{
			case StoreError.ALREADY_OWNED:
				return "You have already purchased this item!";
			case StoreError.PRODUCTS_NOT_FETCHED:
				return "Something went wrong connecting to the store! Please try again later.";
			case StoreError.PRODUCT_NOT_AVAILABLE:
				return "This product is not available at this time.";
			case StoreError.PURCHASE_CANCELLED:
				return "Purchase cancelled.";
			case StoreError.STORE_ERROR:
				return "Something went wrong with the purchase. Please try again later.";
			// Unlisted errors get the same generic text as STORE_ERROR.
			default:
				return "Something went wrong with the purchase. Please try again later.";
		}
	}
}
