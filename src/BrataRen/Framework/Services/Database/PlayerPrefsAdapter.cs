/*
 * Each setter writes the value and then calls Track, which re-saves the type index only when a key
 * is new or changes type, and saves PlayerPrefs when flush is set. The two-key indexer converts a
 * value back by the type name recorded for it. Keys are stored by their ToString, so 5 and "5"
 * share one slot.
 */
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;

namespace BrataRen.Framework.Services.Database
{
    /// <summary>
    /// Stores through PlayerPrefs, so the data survives a restart once saved (flush or
    /// PersistData). PlayerPrefs cannot list its keys or hold long and bool values, so the adapter
    /// also keeps an index of its keys with their stored type in PlayerPrefs; a long is kept as a
    /// string and a bool as an int.
    /// </summary>
    public class PlayerPrefsAdapter : IDataStoreAdapter
    {
        private const string INDEX_KEY = "persistency_key_index";

        private readonly Dictionary<string, string> index;

        public PlayerPrefsAdapter()
        {
            // Loaded once here; after that, Track and Remove change this in-memory copy and write
            // it back as JSON.
            index = PlayerPrefs.HasKey(INDEX_KEY)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(PlayerPrefs.GetString(INDEX_KEY))
                : new Dictionary<string, string>();
        }

        public void SetInt(object key, int value, bool flush)
        {
            PlayerPrefs.SetInt(key.ToString(), value);
            Track(key, "int", flush);
        }

        public void SetFloat(object key, float value, bool flush)
        {
            PlayerPrefs.SetFloat(key.ToString(), value);
            Track(key, "float", flush);
        }

        public void SetLong(object key, long value, bool flush)
        {
            // Written with the invariant culture so that long.Parse in the indexer reads it back
            // the same way under any device locale.
            PlayerPrefs.SetString(key.ToString(), value.ToString(CultureInfo.InvariantCulture));
            Track(key, "long", flush);
        }

        public void SetBool(object key, bool value, bool flush)
        {
            PlayerPrefs.SetInt(key.ToString(), value ? 1 : 0);
            Track(key, "bool", flush);
        }

        public void SetString(object key, string value, bool flush)
        {
            PlayerPrefs.SetString(key.ToString(), value);
            Track(key, "string", flush);
        }

        /// <summary>
        /// Types other than the five primitives are stored as their string form.
        /// </summary>
        public object this[object key]
        {
            set
            {
                // A boxed double such as 2.5 matches none of the tests, so it is stored through
                // ToString as a string and later read back as a string.
                if (value is int) SetInt(key, (int)value, false);
                else if (value is float) SetFloat(key, (float)value, false);
                else if (value is long) SetLong(key, (long)value, false);
                else if (value is bool) SetBool(key, (bool)value, false);
                else SetString(key, value.ToString(), false);
            }
        }

        public object this[object key, object defaultValue]
        {
            get
            {
                string k = key.ToString();
                string type;
                // Both checks must pass: without an index entry the type is unknown, and without
                // the PlayerPrefs key the typed getters would return 0 or an empty string instead
                // of the caller's default.
                if (!index.TryGetValue(k, out type) || !PlayerPrefs.HasKey(k))
                {
                    return defaultValue;
                }
                switch (type)
                {
                    case "int": return PlayerPrefs.GetInt(k);
                    case "float": return PlayerPrefs.GetFloat(k);
                    case "long": return long.Parse(PlayerPrefs.GetString(k), CultureInfo.InvariantCulture);
                    case "bool": return PlayerPrefs.GetInt(k) != 0;
                    default: return PlayerPrefs.GetString(k);
                }
            }
        }

        public IEnumerable<object> GetKeys()
        {
            // Returns a copy, so a caller can remove keys while going through the result.
            return new List<object>(index.Keys);
        }

        public void PersistData()
        {
            PlayerPrefs.Save();
        }

        public void Remove(object key)
        {
            string k = key.ToString();
            PlayerPrefs.DeleteKey(k);
            if (index.Remove(k))
            {
                // The index is saved again only if the key was indexed; removing a key that was
                // never indexed touches only its PlayerPrefs entry.
                PlayerPrefs.SetString(INDEX_KEY, JsonConvert.SerializeObject(index));
            }
        }

        public void DeleteAll()
        {
            foreach (string k in index.Keys)
            {
                PlayerPrefs.DeleteKey(k);
            }
            index.Clear();
            // Only indexed keys are deleted, so PlayerPrefs entries this adapter never wrote
            // survive; nothing is saved until the next Save.
            PlayerPrefs.DeleteKey(INDEX_KEY);
        }

        private void Track(object key, string type, bool flush)
        {
            string k = key.ToString();
            string stored;
            // Writing a key again with the same type skips the JSON write, so many SetInt calls on
            // one key write the index only the first time.
            if (!index.TryGetValue(k, out stored) || stored != type)
            {
                index[k] = type;
                PlayerPrefs.SetString(INDEX_KEY, JsonConvert.SerializeObject(index));
            }
            if (flush)
            {
                PlayerPrefs.Save();
            }
        }
    }
}
