/*
 * Lets Unity save a Dictionary by copying it into parallel key and value arrays before
 * serialization and rebuilding it from them afterward. Subclasses supply concrete types that Unity
 * can serialize.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public abstract class SerializableDictionary<K, V> :
    ISerializationCallbackReceiver
{
    [SerializeField]
    private K[] keys;

    [SerializeField]
    private V[] values;

    public Dictionary<K, V> dictionary;

    public static T New<T>() where T : SerializableDictionary<K, V>, new()
    {
        T instance = new T();
        instance.dictionary = new Dictionary<K, V>();

        return instance;
    }

    public void OnAfterDeserialize()
    {
        var count = keys.Length;
        // Rebuilding by indexer means a repeated key keeps its last value. Afterward the arrays
        // are dropped, and the dictionary alone holds the data until the next save.
        dictionary = new Dictionary<K, V>(count);

        for (var i = 0; i < count; i++)
            dictionary[keys[i]] = values[i];

        keys = null;
        values = null;
    }

    public void OnBeforeSerialize()
    {
        var count = dictionary.Count;
        keys = new K[count];
        values = new V[count];

        var i = 0;
        foreach (var kvp in dictionary)
        {
            keys[i] = kvp.Key;
            values[i] = kvp.Value;
            ++i;
        }
    }
}
