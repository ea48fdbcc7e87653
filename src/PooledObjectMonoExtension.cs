using UnityEngine;

/*
    A script for extending the class of each individual object in the object pool.
    Any generic class fuctionality can be inserted here

    Note: this class has no access to "Destroy the object
    as this is handled by ObjectPool.ReturnObject(gameObject)"
*/
public class PooledObjectMonoExtension : MonoBehaviour
{
    [SerializeField]
    public string objectKey;


    public void SetKey(string key)
    {
        objectKey = key;
    }

    public string GetKey()
    {
        return objectKey;
    }



}
