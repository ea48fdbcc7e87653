/*
 * Serializable save record: version string, creation and save dates, and a keyed data dictionary.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveData
{
    public string version;
    public string createDate;
    public string saveDate;
    public Dictionary<string, object> data = new Dictionary<string, object>();

    public SaveData(string version, string saveDate, string createDate)
    {
        this.version = version;
        this.saveDate = saveDate;
        this.createDate = createDate;
    }

    public void AddData(string key, object data)
    {
        // Dictionary.Add throws if the key already exists, so each key can be added once.
        this.data.Add(key, data);
    }

    public object GetData(string key)
    {
        // Missing keys give null rather than throwing.
        if (data.ContainsKey(key))
        {
            return data[key];
        }
        return null;
    }
}
