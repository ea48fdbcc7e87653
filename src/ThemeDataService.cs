/*
 * Loads ThemeData assets from Resources under Themes/ by id, caches them in a dictionary, and
 * resolves the player's current theme, falling back to LightTheme when an id has no asset. Awake
 * creates the cache, so it must run before any lookup.
 */
using System.Collections.Generic;
using UnityEngine;
using BrataRen.Framework.Services;

public class ThemeDataService: IProvider {
    private Dictionary<string, ThemeData> themes;

    public void Awake() {
        themes = new Dictionary<string, ThemeData>();
    }

    public void Start() {
        
    }

    public void Destroy() {
        
    }
    
    public ThemeData GetCurrentThemeData() {
        var playerContext = Contexts.sharedInstance.player;
        var currentTheme = playerContext.theme.current;
        return GetThemeDataWithId(currentTheme);
    }

    /// <summary>
    /// A missing id resolves to LightTheme, which must exist as a resource for this lookup to
    /// succeed.
    /// </summary>
    public ThemeData GetThemeDataWithId(string themeId) {
        var result = LoadThemeData(themeId);
        if (result)
            return themes[themeId];
        else {
            LoadThemeData("LightTheme");
            return themes["LightTheme"];
        }
    }
    
    /// <summary>
    /// Failed loads are not cached, so a missing id is looked up in Resources again on every call.
    /// </summary>
    private bool LoadThemeData(string id) {
        if (!themes.ContainsKey(id)) {
            var themeData = Resources.Load<ThemeData>("Themes/" + id);
            if (themeData != null) {
                themes.Add(id, themeData);
                return true;
            } else
                return false;
        } else {
            return true;
        }
    }
}
