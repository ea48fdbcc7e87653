/*
 * Defines a key-value store over one or more adapters, with typed getters and setters, key listing
 * and deletion, and change listeners through IListenable. The optional flush flag on the setters
 * asks for an immediate write to storage.
 */
namespace BrataRen.Framework.Services.Database
{
    /// <summary>
    /// The public surface of PersistencyService. GetInt and GetBool have defaults here because
    /// callers read them with the key alone.
    /// </summary>
    public interface IPersistencyService : IService, IListenable<object>
    {
        /// <summary>
        /// A read needs a fallback, so the getting indexer takes the default as a second argument,
        /// while the one-key indexer can only write.
        /// </summary>
        object this[object key, object defaultValue] { get; }
        object this[object key] { set; }

        void AddDatabase(IDataStoreAdapter toAdd);
        void RemoveDatabase(IDataStoreAdapter toRemove);
        void SyncDatabases();

        bool HasKey(object key);

        void SetFloat(object key, float valueToSet, bool flush = false);
        void SetLong(object key, long valueToSet, bool flush = false);
        void SetInt(object key, int valueToSet, bool flush = false);
        void SetString(object key, string valueToSet, bool flush = false);
        void SetBool(object key, bool valueToSet, bool flush = false);

        void Remove(object key);
        object[] GetKeys();
        void PersistData();
        void DeleteAll();

        float GetFloat(object key, float def);
        long GetLong(object key, long def);
        int GetInt(object key, int def = 0);
        string GetString(object key, string def);
        bool GetBool(object key, bool def = false);
    }
}
