using System.Collections.Generic;

namespace BrataRen.Framework.Services.Database
{
    /// <summary>
    /// An adapter on trial: written to, read only to compare against the cache.
    /// </summary>
    public interface IDataStoreAdapterFuture : IDataStoreAdapter
    {
        string Name { get; }

        float GetFloat(object key, float def);
        long GetLong(object key, long def);
        int GetInt(object key, int def);
        string GetString(object key, string def);
        bool GetBool(object key, bool def);

        void FillPayloadForKey(object key, Dictionary<string, string> payload);
    }
}
