using System.Collections.Generic;

namespace BrataRen.Framework.Services.Database
{
    /// <summary>
    /// A storage backend of PersistencyService. Reads through the indexer return the value in the
    /// type it was stored with (int, long, float, bool or string).
    /// </summary>
    public interface IDataStoreAdapter
    {
        void SetInt(object key, int value, bool flush);
        void SetFloat(object key, float value, bool flush);
        void SetLong(object key, long value, bool flush);
        void SetBool(object key, bool value, bool flush);
        void SetString(object key, string value, bool flush);

        object this[object key] { set; }
        object this[object key, object defaultValue] { get; }

        IEnumerable<object> GetKeys();
        void PersistData();
        void Remove(object key);
        void DeleteAll();
    }
}
