using System.Collections.Generic;
using UnityEngine;


/*
    A simple  boilerplate for implementing object pooling.

    how to use:

    ObjectPool objectPool; // get instance.
    objectPool.Init(transform); // sets parent transform for all of the pooled objects
    string key="key111"; // unique ID for your prefab in the resources folder.
    // example of access to object pool.
    GameObject obj = objectPool.GetObject(key) as GameObject;

    // return it back
    objectPool.ReturnObject(obj);

    // If you want to use DESTROY instead of return you need to
    // remove the script "PooledObjectMonoExtension" from the gameobject before you destroy it.
 */
public class ObjectPool
{
    /// <summary>
    /// One pool is shared across the process; Init must be called before any other member, since
    /// objectMap is created only there.
    /// </summary>
    private static ObjectPool instance = null;
    private Transform parent = null;


    private ObjectPool()
    {
    }
    public static ObjectPool GetInstance()
    {
        if (instance == null)
            instance = new ObjectPool();

        return instance;
    }

    public void Init(Transform tr)
    {
        // Calling Init again discards every registered pool; instances already created stay in the
        // scene but are no longer tracked.
        objectMap = new Dictionary<string, PooledObject>();
        parent = tr;
    }

    /// <summary>
    /// Get the specified key.
    /// </summary>
    /// <param name="key">Key.</param>
    public GameObject GetObject(string key)
    {
        if (objectMap.ContainsKey(key) == false)
        {
            // Unregistered keys are treated as a resource path and pre-filled with a single
            // instance.
            RegisterObject(key, key, 1);
        }
        PooledObject pooledObject = objectMap[key];
        return pooledObject.GetObjectInstance();
    }


    /// <summary>
    /// Return the specified go and key.
    /// </summary>
    /// <param name="go">Go.</param>
    /// <param name="key">Key.</param>
    public void ReturnObject(GameObject go, string key)
    {
        go.transform.SetParent(this.parent);
        go.SetActive(false);
        // Throws KeyNotFoundException if the key was unregistered or Init was called again since
        // the object was taken.
        objectMap[key].ReturnObjectInstance(go);
    }

    public void ReturnObject(GameObject go)
    {
        if (go != null)
        {
            // Objects not created by this pool carry no key and are silently ignored, left active
            // in place.
            if (go.GetComponent<PooledObjectMonoExtension>() != null)
            {
                ReturnObject(go, go.GetComponent<PooledObjectMonoExtension>().GetKey());
            }
        }
    }


    /// <summary>
    /// Registers the prefab.
    /// </summary>
    /// <param name="prefabPath">Prefab path.</param>
    /// <param name="key">Key.</param>
    /// <param name="numberOfInstances">Number of instances.</param>
    public void RegisterObject(string prefabPath, string key, int numberOfInstances = 0)
    {
        if (objectMap.ContainsKey(key) == false)
        {
            // Zero means use the default initial size instead of an empty pool.
            if (numberOfInstances == 0)
                objectMap.Add(key, new PooledObject(key, prefabPath, true, parent));
            else
                objectMap.Add(key, new PooledObject(key, prefabPath, true, numberOfInstances, parent));
        }
    }

    /// <summary>
    /// deregister the object
    /// </summary>
    public void UnregisterObject(string key)
    {
        if (objectMap.ContainsKey(key))
        {
            // Pooled instances of the removed key stay in the scene; only the bookkeeping is
            // dropped.
            objectMap.Remove(key);
        }
    }
    private Dictionary<string, PooledObject> objectMap;



    /// <summary>
    /// /////////////////////////////////////////// Pooled Object Class //////////////////////////////////////////////////
    /// </summary>
    private class PooledObject
    {

        private List<GameObject> gameObjectList;
        private string key;
        private string prefabPath;
        private bool extendWhenExhaust;
        private int poolSize;
        private Transform parent;

        private GameObject prefab;

        private readonly int OBJECT_POOL__DEFAUL_INITIAL_POOL_SIZE = 5;
        private readonly int OBJECT_POOL__DEFAUL_EXTEND_SIZE = 1;
        /// <summary>
        /// Initializes a new instance of the <see cref="PooledObject"/> class.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="prefabPath">Prefab path.</param>
        /// <param name="extendWhenExhaust">If set to <c>true</c> extend when exhaust.</param>
        /// <param name="poolSize">Pool size.</param>
        public PooledObject(string key, string prefabPath, bool extendWhenExhaust, int poolSize, Transform parent)
        {
            this.key = key;
            this.prefabPath = prefabPath;
            this.extendWhenExhaust = extendWhenExhaust;
            this.poolSize = poolSize;
            this.parent = parent;
            Init();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PooledObject"/> class.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="prefabPath">Prefab path.</param>
        /// <param name="extendWhenExhaust">If set to <c>true</c> extend when exhaust.</param>
        public PooledObject(string key, string prefabPath, bool extendWhenExhaust, Transform parent)
        {
            this.key = key;
            this.prefabPath = prefabPath;
            this.extendWhenExhaust = extendWhenExhaust;
            this.poolSize = OBJECT_POOL__DEFAUL_INITIAL_POOL_SIZE;
            this.parent = parent;
            Init();
        }


        private PooledObject Init()
        {
            // A missing resource gives a null prefab; Instantiate then throws and CreateGameObject
            // adds nothing.
            prefab = Resources.Load(prefabPath) as GameObject;
            gameObjectList = new List<GameObject>();

            // An empty key or path leaves the pool empty instead of trying to load anything.
            if (key.Length > 0 && prefabPath.Length > 0)
            {
                for (int i = 0; i < poolSize; i++)
                {
                    CreateGameObject();
                }
            }
            return this;

        }
        /// <summary>
        /// Creates the game object.
        /// </summary>
        private void CreateGameObject()
        {
            // Instantiate and initialize a new game object.
            GameObject gameObject = null;
            try
            {
                // Instances are created at the world origin and inactive, keyed so that
                // ReturnObject can find their pool later.
                gameObject = MonoBehaviour.Instantiate(prefab, Vector3.zero, Quaternion.identity);
                gameObject.transform.SetParent(parent);
                gameObject.SetActive(false);
                gameObject.AddComponent<PooledObjectMonoExtension>().SetKey(key);
            }
            catch (UnityException e)
            {
                Debug.Log(e);
            }

            if (gameObject != null)
            {
                gameObjectList.Add(gameObject);
            }
        }

        /// <summary>
        /// Returns an instance of an item within the object pool.
        /// </summary>
        /// <returns>The object instance.</returns>
        public GameObject GetObjectInstance()
        {
            GameObject item = null;

            // Get an item from the list of items in the pool.
            if (gameObjectList != null)
            {
                if (gameObjectList.Count > 0)
                {
                    lock (_lock)
                    {
                        // Takes from the end of the list so removal does not shift the remaining
                        // elements.
                        item = gameObjectList[gameObjectList.Count - 1];
                        gameObjectList.RemoveAt(gameObjectList.Count - 1);
                    }
                }
                else
                {
                    // Create more gameobjects if needed
                    // Extend the pool by an OBJECT_POOL__DEFAUL_EXTEND_SIZE amount.
                    for (int i = 0; i < OBJECT_POOL__DEFAUL_EXTEND_SIZE; i++)
                    {
                        CreateGameObject();
                        // We are just re-using the code here.
                        if (gameObjectList.Count > 0)
                        {
                            item = gameObjectList[gameObjectList.Count - 1];
                            gameObjectList.RemoveAt(gameObjectList.Count - 1);
                        }
                    }
                }
            }
            // The returned object is still inactive; the caller must activate and parent it.
            return item;
        }

        /// <summary>
        /// Returns an instance of an item to the object pool.
        /// </summary>
        /// <param name="go">Go.</param>
        public void ReturnObjectInstance(GameObject go)
        {
            // Put an instance of an item back in to the object pool.
            if (go != null)
            {
                if (gameObjectList == null)
                {
                    gameObjectList = new List<GameObject>();
                }

                Transform t = go.transform;
                // Transform is reset on return so the next user gets the same starting state as a
                // fresh instance; returning one object twice adds it twice.
                t.position = Vector3.zero;
                t.localScale = Vector3.one;
                t.eulerAngles = Vector3.zero;
                gameObjectList.Add(go);
            }
        }
        /// <summary>
        /// Static, so all pools share one lock; only the take path uses it, and the Add on return
        /// does not.
        /// </summary>
        protected static System.Object _lock = new System.Object();


    }
}
