/*
 * Provides game data to the service layer. Start loads seven config files through ConfigManager.
 * SaveGame turns player-context state into a versioned SaveData JSON string under the "savegame"
 * key. LoadGame reads that string back, runs it through MigrationManager and caches it as
 * currentData. The cached currentData keeps the original creation date across later saves.
 */
using BrataRen.Framework.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DataProvider : IProvider, IService
{
    /// <summary>
    /// Set only by LoadGame; SaveGame and GetSaveCreateDate read it for the creation date.
    /// </summary>
    private SaveData currentData;
    /// <summary>
    /// When true, SaveGame writes nothing.
    /// </summary>
    public bool hasGDPRRemoveCall;
    public void Awake()
    {
    }

    public void Destroy()
    {
    }

    public void Start()
    {
        // Load order matters only where two files share an id: later files add components to it,
        // and a component already present is kept.
        ConfigManager.LoadFile("Data/GridConfig");
        ConfigManager.LoadFile("Data/TileConfig");
        ConfigManager.LoadFile("Data/BlockConfig");
        ConfigManager.LoadFile("Data/PieceConfig");
        ConfigManager.LoadFile("Data/ScoreConfig");
        ConfigManager.LoadFile("Data/AdsConfig");
        ConfigManager.LoadFile("Data/TutorialConfig");
    }

    private T LoadTextAsset<T>(string path)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        return JsonConvert.DeserializeObject<T>(textAsset.text);
    }

    public void SaveGame()
    {
        if (hasGDPRRemoveCall)
        {
            return;
        }
        PlayerContext playerContext = Contexts.sharedInstance.player;
        Dictionary<string, Entitas.IComponent> playerDictionary = playerContext.playerDataEntity.ToDict(typeof(LevelScoresComponent), typeof(TimerComponent), typeof(PlayedLevelsComponent), typeof(ThemeComponent), typeof(PlayerDataComponent));
        List<object> savedLevels = playerContext.GetGroup(PlayerMatcher.SavedLevel).ToList(typeof(SavedLevelComponent), typeof(PieceConfigComponent), typeof(PredefinedTrayComponent), typeof(ScoreComponent));
        // Creation date is taken from the last loaded save when it has one, otherwise it is the
        // current time, so re-saving keeps the first creation date.
        SaveData data = new SaveData(Application.version, DateTime.Now.ToString(), currentData == null || currentData.createDate == null ? DateTime.Now.ToString() : currentData.createDate);
        data.AddData("player", playerDictionary);
        data.AddData("savedLevels", savedLevels);
        string result = JsonConvert.SerializeObject(data);
        Dbg.Log("Saved: " + result, "00BFFF");
        // Stored under the same key LoadGame reads.
        GameServices.DB.SetString("savegame", result, true);
    }

    public SaveData LoadGame()
    {
        string result = GameServices.DB.GetString("savegame", string.Empty);
        Dbg.Log("Loaded: " + result, "00BFFF");
        // A missing or empty save gives null and leaves currentData unchanged.
        if (string.IsNullOrEmpty(result))
        {
            return null;
        }
        SaveData saveData = JsonConvert.DeserializeObject<SaveData>(result);
        currentData = saveData;
        // The stored version string must parse as a System.Version, or the constructor throws.
        MigrationManager migrationManager = new MigrationManager(saveData.version, saveData.data);
        // If a migration step throws, the data is left as of the last successful step and is still
        // returned.
        object migratedData = migrationManager.Execute(() => { Debug.LogError("Migration Failed"); });
        saveData.data = (Dictionary<string, object>)migratedData;
        return saveData;
    }

    public string GetSaveCreateDate()
    {
        if (currentData != null && currentData.createDate != null)
        {
            return currentData.createDate;
        }
        return null;
    }

}
