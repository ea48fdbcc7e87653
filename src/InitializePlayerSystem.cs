/*
 * Sets up player data at startup, either from the data provider's save or as a fresh player, then
 * opens the flow. A saved level in progress is started through Main.Play with the in-game menu;
 * otherwise the main menu is shown.
 */
using System.Collections.Generic;

using Entitas;
using Newtonsoft.Json;

public class InitializePlayerSystem : IInitializeSystem
{
    private PlayerContext playerContext;

    public InitializePlayerSystem()
    { }

    public void Initialize()
    {
        playerContext = Contexts.sharedInstance.player;

        SaveData save = GameServices.DataProvider.LoadGame();

        if (save == null)
        {
            NewGame();
        }
        else
        {
            LoadGame(save);
        }

        //Load last saved map
        PlayerEntity[] playerEntities = playerContext.GetEntities(PlayerMatcher.SavedLevel);

        // Any SavedLevel entity restored by LoadGame means a level was left unfinished;
        // PlayerUtils supplies the level id to resume.
        bool hasSavedGames = false;
        if (playerEntities.Length > 0)
        {
            hasSavedGames = true;

            string id = PlayerUtils.GetCurrentLevel();
            LoadSavedLevel(id);
        }

        if (!hasSavedGames)
        {
            Main.Instance.menuManager.Present<BrataRen.MenuSystem.MainMenu>();
        }
    }

    private void LoadSavedLevel(string id)
    {
        Main.Instance.Play(id);
        Main.Instance.menuManager.Present<BrataRen.MenuSystem.InGameMenu>();
    }

    private void LoadGame(SaveData data)
    {
        // Each key is parsed only when present and non-empty, so a save missing either part leaves
        // that part of the player context untouched.
        if (data.GetData("player") != null && !string.IsNullOrEmpty(data.GetData("player").ToString()))
        {
            Dictionary<string, object> playerEntity = JsonConvert.DeserializeObject<Dictionary<string, object>>(data.GetData("player").ToString());
            playerContext.DeserializeEntity(playerEntity);
        }

        if (data.GetData("savedLevels") != null && !string.IsNullOrEmpty(data.GetData("savedLevels").ToString()))
        {
            List<object> savedLevelEntities = JsonConvert.DeserializeObject<List<object>>(data.GetData("savedLevels").ToString());
            playerContext.DeserializeGroup(savedLevelEntities);
        }
    }

    private void NewGame()
    {
        PlayerEntity playerEntity = Contexts.sharedInstance.player.CreateEntity();
        playerEntity.isPlayerData = true;
        playerEntity.AddLevelScores(new Dictionary<string, long>());
        playerEntity.AddPlayedLevels(new Dictionary<string, int>());

        string defaultTheme = "LightTheme";
        List<string> availableThemes = new List<string>() { "LightTheme", "DarkTheme" };
        // Both themes start in the purchased list, so ChangeThemeSystem can switch between them
        // without a purchase.
        playerEntity.AddTheme(defaultTheme, availableThemes);
    }
}
