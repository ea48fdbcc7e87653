/*
 * Sends one-time retention events when the game is launched on day 1, 7 or 30 after the save was
 * created, and records each one in GameServices.DB so a flagged event is skipped afterwards.
 */
using System;
using UnityEngine;

public static class AdjustEventUtils
{
	public const string EVENT__DAY_30 = "event_day_30";
	public const string EVENT__DAY_7 = "event_day_7";
	public const string EVENT__DAY_1 = "event_day_1";

	public static void OnLaunch()
	{
		var date = GameServices.DataProvider.GetSaveCreateDate();
		// With no stored creation date, the current time is used, so diff is about 0 and none of
		// the windows match. A save created 7.5 days ago gives diff 7.5, which fires only the day
		// 7 event.
		var parsedDate = (date == null) ? DateTime.Now : DateTime.Parse(date);
		var diff = (DateTime.Now - parsedDate).TotalDays;
		
		if (!GameServices.DB.GetBool(EVENT__DAY_1) && diff >= 1 && diff < 2)
		{
			GameServices.Analytics.TrackEvent(EVENT__DAY_1);
			GameServices.DB.SetBool(EVENT__DAY_1, true);
		}
		
		if (!GameServices.DB.GetBool(EVENT__DAY_7) && diff >= 7 && diff < 8)
		{
			GameServices.Analytics.TrackEvent(EVENT__DAY_7);
			GameServices.DB.SetBool(EVENT__DAY_7, true);
		}
		
		if (!GameServices.DB.GetBool(EVENT__DAY_30) && diff >= 30 && diff < 31)
		{
			GameServices.Analytics.TrackEvent(EVENT__DAY_30);
			GameServices.DB.SetBool(EVENT__DAY_30, true);
		}
	}
}
