/*
 * Looks up sprites by name from ScriptableObject assets loaded from Resources under SpriteLoaders.
 * Each asset keeps a name-to-sprite map that survives serialization through
 * StringSpriteDictionary. GetSprite splits a reference such as "icons@coin" at the '@', loads and
 * caches the asset named by the first part, and looks up the second part in it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


[System.Serializable]
public class StringSpriteDictionary : SerializableDictionary<string, Sprite> { }

public class SpriteLoader : ScriptableObject
{
    [SerializeField]
    public StringSpriteDictionary stringSprite = SerializableDictionary<string, Sprite>.New<StringSpriteDictionary>();

    public string id;

    public string path;

    private static Dictionary<string, SpriteLoader>  instances = new Dictionary<string, SpriteLoader>();

    private SpriteLoader()
    {
    }

    private Dictionary<string, Sprite> spriteMap
    {
        get { return stringSprite.dictionary; }
    }


    public static SpriteLoader Instance(string id)
    {
        if (!instances.ContainsKey(id))
        {
            // A failed load caches null under this id, so later calls return null without loading
            // again.
            instances.Add(id, Resources.Load("SpriteLoaders/" + id) as SpriteLoader);
        }
        return instances[id];
    }

    public static Sprite GetSprite(string path)
    {
        if (path == null || !path.Contains("@"))
        {
            return null;
        }
        // Only the first two parts are read, so "a@b@c" looks up "b" in asset "a".
        string[] split = path.Split('@');
        SpriteLoader loader = Instance(split[0]);
        if (loader != null)
        {
            return loader.Get(split[1]);
        }
        return null;
    }

    public void Add(string path, Sprite sprite)
    {
        // Dictionary.Add throws when the path is already present.
        spriteMap.Add(path, sprite);
    }

    public Sprite Get(string path)
    {
        if (spriteMap.ContainsKey(path))
        {
            return spriteMap[path];
        }
        return null;
    }

    public int GetCount()
    {
        return spriteMap.Count();
    }

    public void Clear()
    {
        spriteMap.Clear();
    }

    public List<string> GetPathList()
    {
        return spriteMap.Keys.ToList<string>();
    }
}
