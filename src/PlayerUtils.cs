/*
 * Player helpers backed by GameServices.DB and the player context: high score, play count, rate-us
 * and tutorial flags, theme cycling and the match score.
 */
using UnityEngine;

public static class PlayerUtils
{
    public static string GetCurrentLevel()
    {
        // Always returns "default", so high scores are looked up under that single key.
        return "default";

    }

    public static long GetHiScore()
    {
        var currentLevel = PlayerUtils.GetCurrentLevel();
        // Returns 0 when the player has no LevelScores component, or when it has no entry for the
        // current level.
        if (Contexts.sharedInstance.player.hasLevelScores)
        {
            var levelScoreDictionary = Contexts.sharedInstance.player.levelScores.values;
            if (levelScoreDictionary.ContainsKey(currentLevel))
            {
                return levelScoreDictionary[currentLevel];
            }
            else
            {
                return 0;
            }
        }
        else
        {
            return 0;
        }
    }

    public static bool RateUsShown
    {
        get
        {
            return GameServices.DB.GetBool("rateusshown");
        }

        set
        {
            GameServices.DB.SetBool("rateusshown", value);
        }
    }

    public static void IncGamesPlayed()
    {
        GameServices.DB.SetInt("gamesplayed", GamesPlayed + 1);
    }

    public static int GamesPlayed
    {
        get
        {
            return GameServices.DB.GetInt("gamesplayed");
        }
    }

    public static string GetNextTheme()
    {
        var playerContext = Contexts.sharedInstance.player;
        var currentTheme = playerContext.theme.current;
        var currentIndex = Constants.Theme.THEMES.IndexOf(currentTheme);
        // Wraps around: the last theme is followed by the first. A theme not in the list gives
        // IndexOf -1, so the result is also the first theme.
        return Constants.Theme.THEMES[(currentIndex + 1) % Constants.Theme.THEMES.Count];
    }

    public static int CalculateScore(int matchSize)
    {
        // A match of 5 scores (5-2)*3 = 9. A match of 2 scores 0, and anything smaller scores
        // below zero.
        return (matchSize - 2) * 3;
    }

    /// <summary>
    /// Enabled only when the stored string is exactly "enabled"; a missing key reads as "disabled".
    /// </summary>
    public static bool IsTutorialEnabled { get => GameServices.DB.GetString("tutorial", "disabled").Equals("enabled"); }
    public static bool IsTutorialCompleted { get => GameServices.DB.GetBool("isTutorialCompleted"); }
    public static void SetTutorialCompleted(bool isCompleted = true) => GameServices.DB.SetBool("isTutorialCompleted", isCompleted);
}
