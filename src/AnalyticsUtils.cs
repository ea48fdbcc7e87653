/*
 * Builds analytics events and sends them through GameServices.Analytics. Each Send method packs
 * its arguments, or the current game session's data, into a string dictionary and tracks it under
 * a fixed event name. InitalizeConstantEvents registers game_index and skin_id with GA.config's
 * payload.
 */
using BrataRen.Framework.BriraRio.SDK;
using System.Collections.Generic;

public static class AnalyticsUtils
{
    public static void InitalizeConstantEvents()
    {
        // Each entry registers a function rather than a value, so game_index is read again from
        // GameServices.DB every time the function is called.
        GA.config.AddToPayload("game_index", () => GameServices.DB.GetInt("game_index").ToString());
        // When the player context has no theme component, skin_id is reported as an empty string.
        GA.config.AddToPayload("skin_id", () => Contexts.sharedInstance.player.hasTheme ? Contexts.sharedInstance.player.theme.current : string.Empty);
    }

    public static void SendStartEvent()
    {
        // Requires the game context's unique gameSession component, which holds the start type
        // filled in elsewhere.
        var sessionData = Contexts.sharedInstance.game.gameSession.data;
        var payload = new Dictionary<string,string> {
            { "type", sessionData.startType }
        };
        GameServices.Analytics.TrackEvent("start", payload);
    }

    public static void SendEndGameEvent()
    {
		var sessionData = Contexts.sharedInstance.game.gameSession.data;
        // Every number and flag is turned into a string with ToString, so is_highscore is sent as
        // True or False.
        var payload = new Dictionary<string,string> {
            { "type", sessionData.endType },
            { "duration", sessionData.duration.ToString() },
            { "moves_count", sessionData.movesCount.ToString() },
            { "block_destroyed", sessionData.blocksDestroyed.ToString() },
            { "score", sessionData.score.ToString() },
            { "is_highscore", sessionData.isHighscore.ToString() },
            { "groups_destroyed", sessionData.groupsDestroyed.ToString() },
            { "block_destroyed_with_rv", sessionData.blocksDestroyedWithRV.ToString() },
        };
        GameServices.Analytics.TrackEvent("endgame", payload);
    }

    public static void SendUIEvent(string type, string screen)
    {
        var payload = new  Dictionary<string, string> {
            { "type", type },
            { "screen", screen }
        };
        GameServices.Analytics.TrackEvent("ui", payload);
    }

    /// <summary>
    /// storeType defaults to remove_ads, so callers that pass only type, screen and item report the
    /// ads-removal store.
    /// </summary>
    public static void SendStoreFunnelEvent(string type, string screen, string item, string storeType = "remove_ads")
    {
        var payload = new Dictionary<string, string> {
            { "store_type", storeType },
            { "type", type },
            { "screen", screen },
            { "item", item }
        };
        GameServices.Analytics.TrackEvent("store", payload);
    }

    public static void SendTutorialEvent(string type, string step)
    {
        var payload = new Dictionary<string, string>() {
            { "type", type },
            { "step", step },
        };
        GameServices.Analytics.TrackEvent("tutorial_funnel", payload);
    }

    /// <summary>
    /// Builds the same type and step payload as the tutorial event, but tracks it under
    /// rewarded_funnel.
    /// </summary>
    public static void SendRewardedEvent(string type, string step)
    {
        var payload = new Dictionary<string, string>() {
            { "type", type },
            { "step", step },
        };
        GameServices.Analytics.TrackEvent("rewarded_funnel", payload);
    }
}
