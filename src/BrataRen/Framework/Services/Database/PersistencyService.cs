/*
 * Keeps a typed in-memory cache of key/value pairs and mirrors every write to a list of backing
 * data store adapters. The cache is one dictionary per value type, and a key lives in at most one
 * bucket because every insert first removes the key from the bucket that held it. Reads come only
 * from the cache. Adapters that also implement IDataStoreAdapterFuture are read alongside as a
 * cross-check, and a mismatch is reported once per key as an analytics event. SyncDatabases pushes
 * the cache to every adapter and then pulls from the ordinary ones; it runs at Awake, at Destroy
 * and when an adapter is added or removed.
 */
using BrataRen.Framework.Services.Analytics;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BrataRen.Framework.Services.Database
{
    public class PersistencyService : AbstractService, IPersistencyService
    {
        /// <summary>
        /// Maps a type bucket to its keys and values. The five primitive buckets exist after
        /// construction and after DeleteAll. Other types are added only through CheckType in the
        /// indexer setter.
        /// </summary>
        private readonly Dictionary<Type, Dictionary<object, object>> localCache;
        /// <summary>
        /// Every setter writes to each adapter in this list, future adapters included.
        /// </summary>
        private readonly List<IDataStoreAdapter> adapters;
        /// <summary>
        /// This list is filled only in the constructor, and AddDatabase and RemoveDatabase change
        /// adapters alone. These adapters are written to but never read into the cache; they only
        /// serve the getters' cross-check.
        /// </summary>
        private readonly List<IDataStoreAdapterFuture> futureAdapters;
        /// <summary>
        /// Keys already reported as inconsistent. Nothing removes entries, so each key is reported
        /// at most once for the life of this instance.
        /// </summary>
        private readonly List<object> dataInconsistencyLock;

        private EventBroadcaster<object> _broadcaster = new EventBroadcaster<object>();

        /// <summary>
        /// The order of backEndDBs sets the write and sync order. When two adapters hold the same
        /// key, the later one wins in ForeignToLocalSync.
        /// </summary>
        public PersistencyService(IDataStoreAdapter[] backEndDBs) : base(null)
        {
            localCache = new Dictionary<Type, Dictionary<object, object>>();
            dataInconsistencyLock = new List<object>();

            // Make sure we've got a typed cache init'd up
            localCache[typeof(int)] = new Dictionary<object, object>();
            localCache[typeof(long)] = new Dictionary<object, object>();
            localCache[typeof(float)] = new Dictionary<object, object>();
            localCache[typeof(string)] = new Dictionary<object, object>();
            localCache[typeof(bool)] = new Dictionary<object, object>();

            adapters = new List<IDataStoreAdapter>();
            futureAdapters = new List<IDataStoreAdapterFuture>();
            foreach (IDataStoreAdapter aDB in backEndDBs)
            {
                adapters.Add(aDB);

                if(aDB is IDataStoreAdapterFuture)
                {
                    futureAdapters.Add((IDataStoreAdapterFuture) aDB);
                }
            }
        }

        /// <summary>
        /// Only empty buckets exist at this point, so the push half writes nothing but still calls
        /// PersistData on each adapter before values are pulled in.
        /// </summary>
        public void Awake()
        {
            //Sync and read from backend storage clients
            SyncDatabases();
        }

        public void Start()
        {
            logger.Info("Databases set up and ready!");
        }

        public void Destroy()
        {
            // Before we lose ourselves let's sync
            SyncDatabases();
        }

        #region IDatastore
        /// <summary>
        /// Ignores a duplicate adapter. A new adapter gets the whole cache pushed to it, then its
        /// values are pulled back.
        /// </summary>
        public void AddDatabase(IDataStoreAdapter toAdd)
        {
            if (!adapters.Contains(toAdd))
            {
                adapters.Add(toAdd);
                // Then force sync of the DBs
                SyncDatabases();
            }
        }

        /// <summary>
        /// Resyncs with the adapters that remain. The removed adapter keeps whatever it already
        /// held.
        /// </summary>
        public void RemoveDatabase(IDataStoreAdapter toRemove)
        {
            if (adapters.Contains(toRemove))
            {
                adapters.Remove(toRemove);
                // Then force sync of the DBs
                SyncDatabases();
            }
        }

        /// <summary>
        /// The pull half writes through the indexer setter, so each imported key is also written
        /// back to every adapter and fires the listeners.
        /// </summary>
        public void SyncDatabases()
        {
            logger.Info("Syncing databases!");

            // Our cache is considered more accurate than the new db
            // But we do actually read back from the new DB to make sure we're actually persisting the data
            LocalToForeignSync(true);

            // Trust that any and all new DBs are more accurate than us
            ForeignToLocalSync();
        }

        /// <summary>
        /// Writes every cached key to each adapter with flush false, then calls PersistData once
        /// per adapter if flush is true. Primitive values are read back through the typed getters,
        /// which also run the future-adapter cross-check for each key. Other types go through the
        /// adapter indexer.
        /// </summary>
        private void LocalToForeignSync(bool flush = false)
        {
            if(localCache.Count > 0)
            {
                foreach (IDataStoreAdapter adapter in adapters)
                {
                    foreach (Type keyType in localCache.Keys)
                    {
                        foreach (object key in localCache[keyType].Keys)
                        {
                            if (keyType == typeof(int))
                            {
                                adapter.SetInt(key, GetInt(key, 0), false);
                            }
                            else if (keyType == typeof(float))
                            {
                                adapter.SetFloat(key, GetFloat(key, 0f), false);

                            }
                            else if (keyType == typeof(long))
                            {
                                adapter.SetLong(key, GetLong(key, 0L), false);
                            }
                            else if (keyType == typeof(bool))
                            {
                                adapter.SetBool(key, GetBool(key, false), false);
                            }
                            else if (keyType == typeof(string))
                            {
                                adapter.SetString(key, GetString(key, string.Empty), false);
                            }
                            else
                            {
                                adapter[key] = localCache[keyType][key];
                            }
                        }
                    }

                    if (flush)
                    {
                        adapter.PersistData();
                    }
                }
            }
        }

        /// <summary>
        /// Reads every key from each ordinary adapter with a null default and skips null values.
        /// The bucket is then chosen by the runtime type of the returned value, so a value an
        /// adapter returns as a string lands in the string bucket.
        /// </summary>
        private void ForeignToLocalSync()
        {
            foreach (IDataStoreAdapter adapter in adapters)
            {
                // Do not sync up future adapters
                if (adapter is IDataStoreAdapterFuture)
                {
                    continue;
                }

                foreach (object key in adapter.GetKeys())
                {
                    if (adapter[key, null] != null)
                    {
                        this[key] = adapter[key, null];
                    }
                }
            }
        }

        /// <summary>
        /// Makes sure we have a specified data type in our local cache
        /// </summary>
        /// <param name="typeToCheck">The datatype to verify</param>
        private void CheckType(Type typeToCheck)
        {
            if (!localCache.ContainsKey(typeToCheck))
            {
                // Only the indexer setter calls this. The typed setters rely on the buckets that
                // the constructor or DeleteAll created.
                localCache.Add(typeToCheck, new Dictionary<object, object>());
            }
        }

        /// <summary>
        /// Scans the buckets and returns the first one that holds the key, or null. Because inserts
        /// always remove the key first, at most one bucket can match.
        /// </summary>
        private Type GetTypeForKey(object key)
        {
            foreach (Type type in localCache.Keys)
            {
                if (localCache[type].ContainsKey(key))
                {
                    return type;
                }
            }
            return null;
        }

        /// <summary>
        /// Drops the key from the bucket that holds it, so a key stored under a new type lives
        /// under that type only.
        /// </summary>
        private void RemoveCachedKey(object key)
        {
            Type type = GetTypeForKey(key);
            if (type != null)
            {
                localCache[type].Remove(key);
            }
        }

        /// <summary>
        /// Returns true when the future adapter agrees with the cached value.
        /// </summary>
        private delegate bool DataInconsistencyDelegate(IDataStoreAdapterFuture adapterFuture);

        /// <summary>
        /// Catching here means one failing adapter only logs a warning, and the loop in the caller
        /// still reaches the other adapters.
        /// </summary>
        private void ExecDbMethod(IDataStoreAdapter db, Action<IDataStoreAdapter> callable)
        {
            try{
                callable.Invoke(db);
            }
            catch (Exception e){
                logger.Warning("Future adapter got exception while writing: '" + e.Message + "' when execution a command. Adapter: " + db + " Trace: " + e.StackTrace);
            }
        }

        /// <summary>
        /// Thread unsafe method to verify the data inconsistency between local storage and future storages
        /// </summary>
        /// <typeparam name="T">Generic type of the data</typeparam>
        /// <param name="key">Data's key</param>
        /// <param name="def">Default value</param>
        /// <param name="value">Actual parsed value from </param>
        private void CheckDataInconsistenciesForFutureAdapters<T>(DataInconsistencyDelegate dataInconsistencyDelegate, object key, T def, T value)
        {
            // For each future adapter, a false result sends the failure event, while an exception
            // only logs and moves on to the next adapter.
            foreach(IDataStoreAdapterFuture futureAdapter in futureAdapters)
            {
                try
                {
                    if (!dataInconsistencyDelegate(futureAdapter))
                    {
                        this.SendAdapterFailureEvent(key, value, futureAdapter);
                    }
                }
                catch(Exception e)
                {
                    logger.Warning("Future adapter got exception while reading: '" + e.Message + "' when execution a command. Adapter: " + futureAdapter + " Trace: " + e.StackTrace);
                }
            }
        }

        /// <summary>
        /// Reads only the cache and returns the stored boxed value, or defaultValue when no bucket
        /// holds the key.
        /// </summary>
        public object this[object key, object defaultValue]
        {
            get
            {
                // Right now we're going to just look up the local cache...
                Type type = GetTypeForKey(key);

                return (type != null ? localCache[type][key] : defaultValue);
            }
        }

        public bool HasKey(object key)
        {
            Type type = GetTypeForKey(key);
            return (type != null && localCache[type].ContainsKey(key));
        }

        /// <summary>
        /// A missing key gives a null stored type, which also fails verification. Failures are
        /// logged at Debug level only.
        /// </summary>
        private bool VerifyKeyType(object key, Type verificationKey)
        {
            Type storedType = GetTypeForKey(key);
            if (verificationKey != storedType)
            {
                logger.Debug("Key Type verification failed for " + key + ". Actual Type: " + storedType + " Wanted Type: " + verificationKey);
                return false;
            }
            return true;
        }
        #endregion

        #region Setters
        /// <summary>
        /// The steps run in this order: drop the key from any other bucket, write the cache, write
        /// each adapter, then notify listeners. Example: key "score" held as int 5, then
        /// SetFloat("score", 2.5f): the int bucket loses it, the float bucket holds 2.5, and
        /// GetInt("score", 0) now returns 0 because the type check fails.
        /// </summary>
        public void SetFloat(object key, float valueToSet, bool flush = false)
        {
            RemoveCachedKey(key);
            localCache[typeof(float)][key] = valueToSet;
            foreach (IDataStoreAdapter adapter in adapters)
            {
                ExecDbMethod(adapter, (IDataStoreAdapter i_adapter) => {
                    adapter.SetFloat(key, valueToSet, flush);
                });
            }
            this.FireListeners(key, valueToSet);
        }

        /// <summary>
        /// Follows the same steps as SetFloat, with the long bucket.
        /// </summary>
        public void SetLong(object key, long valueToSet, bool flush = false)
        {
            RemoveCachedKey(key);
            localCache[typeof(long)][key] = valueToSet;
            foreach (IDataStoreAdapter adapter in adapters)
            {
                ExecDbMethod(adapter, (IDataStoreAdapter i_adapter) => {
                    adapter.SetLong(key, valueToSet, flush);
                });
            }
            this.FireListeners(key, valueToSet);
        }

        /// <summary>
        /// Follows the same steps as SetFloat, with the int bucket.
        /// </summary>
        public void SetInt(object key, int valueToSet, bool flush = false)
        {
            RemoveCachedKey(key);
            localCache[typeof(int)][key] = valueToSet;
            foreach (IDataStoreAdapter adapter in adapters)
            {
                ExecDbMethod(adapter, (IDataStoreAdapter i_adapter) => {
                    adapter.SetInt(key, valueToSet, flush);
                });
            }
            this.FireListeners(key, valueToSet);
        }

        /// <summary>
        /// Follows the same steps as SetFloat, with the string bucket.
        /// </summary>
        public void SetString(object key, string valueToSet, bool flush = false)
        {
            RemoveCachedKey(key);
            localCache[typeof(string)][key] = valueToSet;
            foreach (IDataStoreAdapter adapter in adapters)
            {
                ExecDbMethod(adapter, (IDataStoreAdapter i_adapter) => {
                    adapter.SetString(key, valueToSet, flush);
                });
            }
            this.FireListeners(key, valueToSet);
        }

        /// <summary>
        /// Follows the same steps as SetFloat, with the bool bucket.
        /// </summary>
        public void SetBool(object key, bool valueToSet, bool flush = false)
        {
            RemoveCachedKey(key);
            localCache[typeof(bool)][key] = valueToSet;
            foreach (IDataStoreAdapter adapter in adapters)
            {
                ExecDbMethod(adapter, (IDataStoreAdapter i_adapter) =>{
                    adapter.SetBool(key, valueToSet, flush);
                });
            }
            this.FireListeners(key, valueToSet);
        }

        /// <summary>
        /// Unlike the setters, this fires no listeners.
        /// </summary>
        public void Remove(object key)
        {
            RemoveCachedKey(key);
            foreach (IDataStoreAdapter adapter in adapters)
            {
                ExecDbMethod(adapter, (IDataStoreAdapter i_adapter) => {
                    i_adapter.Remove(key);
                });
            }
        }

        /// <summary>
        /// Concatenates the keys bucket by bucket. Since buckets never share a key, the list has no
        /// duplicates.
        /// </summary>
        public object[] GetKeys()
        {
            int numKeys = 0;
            List<object> keys = new List<object>();

            foreach (Type type in localCache.Keys)
            {
                numKeys += localCache[type].Keys.Count;
                keys.AddRange(localCache[type].Keys);
            }

            object[] toReturn = new object[numKeys];
            keys.CopyTo(toReturn, 0);
            return toReturn;
        }

        public void PersistData()
        {
            foreach (IDataStoreAdapter adapter in adapters)
            {
                ExecDbMethod(adapter, (IDataStoreAdapter i_adapter) => {
                    i_adapter.PersistData();
                });
            }
        }

        /// <summary>
        /// Rebuilds the five primitive buckets so the typed setters still find them. Other buckets
        /// are gone until the indexer setter recreates them. Reported-key locks are kept, and no
        /// listeners fire.
        /// </summary>
        public void DeleteAll()
        {
            // Clear our local cache
            localCache.Clear();

            // Make sure we've got a typed cache init'd up
            localCache[typeof(int)] = new Dictionary<object, object>();
            localCache[typeof(long)] = new Dictionary<object, object>();
            localCache[typeof(float)] = new Dictionary<object, object>();
            localCache[typeof(string)] = new Dictionary<object, object>();
            localCache[typeof(bool)] = new Dictionary<object, object>();


            // Delete all from our foreign data sources
            foreach (IDataStoreAdapter adapter in adapters)
            {
                // And delete them from the adapters
                ExecDbMethod(adapter, (IDataStoreAdapter i_adapter) =>
                {
                    i_adapter.DeleteAll();
                });
            }
        }

        /// <summary>
        /// The bucket comes from the value's runtime type, so a null value throws at GetType.
        /// Adapter writes here are not wrapped by ExecDbMethod, so an adapter exception stops the
        /// loop and skips the listeners.
        /// </summary>
        public object this[object key]
        {
            set
            {
                Type t = value.GetType();
                CheckType(t);
                RemoveCachedKey(key);
                localCache[t][key] = value;
                foreach (IDataStoreAdapter adapter in adapters) adapter[key] = value;

                this.FireListeners(key, value);
            }
        }

        #endregion

        #region Getters

        /// <summary>
        /// The value starts as def, then the cached float is parsed from its string form. A key
        /// stored under another type returns def at once and skips the cross-check. For a missing
        /// key, def is compared with each future adapter read using the same def, so they agree.
        /// The comparison uses Mathf.Approximately, so tiny float drift is not reported.
        /// </summary>
        public float GetFloat(object key, float def)
        {
            float value = def;
            if (HasKey(key))
            {
                if (!VerifyKeyType(key,typeof(float)))
                {
                    return value;
                }
                try
                {
                    value = float.Parse(localCache[typeof(float)][key].ToString());
                }
                catch (Exception e)
                {
                    // Well this is bad but we will trust others more than us
                    logger.Warning("Data casting failed with following error: " + e.Message + " Trace: " + e.StackTrace);
                }
            }

            CheckDataInconsistenciesForFutureAdapters(delegate (IDataStoreAdapterFuture futureAdapter)
            {
                return Mathf.Approximately(futureAdapter.GetFloat(key, def), value);
            }, key, def, value);

            return value;
        }

        /// <summary>
        /// Same path as GetFloat, but the cross-check uses exact equality.
        /// </summary>
        public long GetLong(object key, long def)
        {
            long value = def;
            if (HasKey(key))
            {
                if (!VerifyKeyType(key, typeof(long)))
                {
                    return value;
                }
                try
                {
                    value = long.Parse(localCache[typeof(long)][key].ToString());
                }
                catch (Exception e)
                {
                    // Well this is bad but we will trust others more than us
                    logger.Warning("Data casting failed with following error: " + e.Message + " Trace: " + e.StackTrace);
                }
            }

            CheckDataInconsistenciesForFutureAdapters(delegate (IDataStoreAdapterFuture futureAdapter)
            {
                return futureAdapter.GetLong(key, def) == value;
            }, key, def, value);

            return value;
        }

        /// <summary>
        /// Same path as GetFloat, but the cross-check uses exact equality.
        /// </summary>
        public int GetInt(object key, int def)
        {
            int value = def;
            if (HasKey(key))
            {
                if (!VerifyKeyType(key, typeof(int)))
                {
                    return value;
                }
                try
                {
                    value = int.Parse(localCache[typeof(int)][key].ToString());
                }
                catch (Exception e)
                {
                    // Well this is bad but we will trust others more than us
                    logger.Warning("Data casting failed with following error: " + e.Message + " Trace: " + e.StackTrace);
                }
            }

            CheckDataInconsistenciesForFutureAdapters(delegate (IDataStoreAdapterFuture futureAdapter)
            {
                return futureAdapter.GetInt(key, def) == value;
            }, key, def, value);

            return value;
        }

        /// <summary>
        /// No parsing happens here; the cached object's ToString is the value.
        /// </summary>
        public string GetString(object key, string def)
        {
            string value = def;
            if (HasKey(key))
            {
                if (!VerifyKeyType(key, typeof(string)))
                {
                    return value;
                }
                try
                {
                    value = localCache[typeof(string)][key].ToString();
                }
                catch (Exception e)
                {
                    // Well this is bad but we will trust others more than us
                    logger.Warning("Data casting failed with following error: " + e.Message + " Trace: " + e.StackTrace);
                }
            }

            CheckDataInconsistenciesForFutureAdapters(delegate (IDataStoreAdapterFuture futureAdapter)
            {
                return futureAdapter.GetString(key, def) == value;
            }, key, def, value);

            return value;
        }

        /// <summary>
        /// bool.Parse accepts the "True" or "False" text that a boxed bool's ToString produces.
        /// </summary>
        public bool GetBool(object key, bool def)
        {
            bool value = def;
            if (HasKey(key))
            {
                if (!VerifyKeyType(key, typeof(bool)))
                {
                    return value;
                }
                try
                {
                    value = bool.Parse(localCache[typeof(bool)][key].ToString());
                }
                catch (Exception e)
                {
                    // Well this is bad but we will trust others more than us
                    logger.Warning("Data casting failed with following error: " + e.Message + " Trace: " + e.StackTrace);
                }
            }

            CheckDataInconsistenciesForFutureAdapters(delegate (IDataStoreAdapterFuture futureAdapter)
            {
                return futureAdapter.GetBool(key, def) == value;
            }, key, def, value);

            return value;
        }
        #endregion

        #region IListenable implementation

        public EventBroadcaster<object> Broadcaster
        {
            get
            {
                return _broadcaster;
            }
        }

        #endregion

        /// <summary>
        /// Reports at most once per key, whichever adapter disagrees first. The payload carries the
        /// cache's value and the getter's type T, with "NULL" for a null value, and the adapter
        /// adds its own fields. The analytics service is looked up at send time.
        /// </summary>
        private void SendAdapterFailureEvent<T>(object key, T value, IDataStoreAdapterFuture futureAdapter)
        {
            if (dataInconsistencyLock.Contains(key))
            {
                return;
            }

            dataInconsistencyLock.Add(key);

            Dictionary<string, string> payload = new Dictionary<string, string> {
                { "adapter", futureAdapter.Name },
                { "storage_key", key.ToString() },
                { "actual_data", value == null ? "NULL" : value.ToString() },
                { "actual_data_type", typeof(T).ToString() }
            };

            futureAdapter.FillPayloadForKey(key, payload);

            ServiceLocator.Instance.GetService<IAnalyticsService>().TrackEvent("data_adapter_inconsistency", payload);
        }
    }
}
