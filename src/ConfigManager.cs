/*
 * Loads JSON config files from Unity Resources into one shared config entity, a dictionary from
 * string id to per-id config entities. LoadFile creates that root entity on first use, so later
 * files merge into the same dictionary. Each file maps ids to objects whose keys are component
 * names, and each key becomes a component on that id's entity. The lookup methods read the same
 * shared dictionary.
 */
using Entitas;
using Newtonsoft.Json;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class ConfigManager
{
	public static void LoadFile(string path)
	{
		ConfigContext configContext = Contexts.sharedInstance.config;
		ConfigEntity configEntity;
		// The root entity is created only once, so calling LoadFile for several files merges them
		// instead of replacing earlier ones.
		if (!configContext.hasConfig)
		{
			configEntity = configContext.SetConfig(new Dictionary<string, ConfigEntity>());
		}
		else
		{
			configEntity = configContext.configEntity;
		}
		TextAsset textAsset = Resources.Load<TextAsset>(path);
		Dictionary<string, Dictionary<string, object>> deserializedEntityDictionary = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(textAsset.text);
		foreach (KeyValuePair<string, Dictionary<string, object>> entityDictionary in deserializedEntityDictionary)
		{
			ConfigEntity configElement;
			// An id already loaded by an earlier file is reused, so a later file can add
			// components to it.
			if (configEntity.config.entities.ContainsKey(entityDictionary.Key))
			{
				configElement = configEntity.config.entities[entityDictionary.Key];
			}
			else
			{
				configElement = configContext.CreateEntity();
				configElement.AddId(entityDictionary.Key);
				configEntity.config.entities.Add(entityDictionary.Key, configElement);
			}
			foreach (var componentDictionary in entityDictionary.Value)
			{
				var index = configContext.GetComponentIndex(componentDictionary.Key);
				// Component names the config context does not recognise give -1 and are skipped
				// without a message.
				if (index != -1)
				{
					IComponent component = configContext.DeserializeComponent(index, componentDictionary.Value);
					if (component != null)
					{
						// On a duplicate component for the same id, the first loaded value is kept
						// and the new one is dropped with an error.
						if (!configElement.HasComponent(index))
						{
							configElement.AddComponent(index, component);
						}
						else
						{
							Debug.LogErrorFormat("{0} component is already added to {1} config!", componentDictionary.Key, entityDictionary.Key);
						}
					}
				}
			}
		}
	}
	public static void UnloadEntity(string id)
	{
		if (IsConfigEntityLoaded(id))
		{
			ConfigEntity configEntity = GetConfigEntity(id);
			// Removes the dictionary entry before destroying the entity, so no lookup can return
			// the destroyed entity. Unknown ids do nothing.
			Contexts.sharedInstance.config.config.entities.Remove(id);
			configEntity.Destroy();
		}
	}
	public static bool IsConfigEntityLoaded(string id)
	{
		return Contexts.sharedInstance.config.config.entities.ContainsKey(id);
	}
	public static ConfigEntity GetConfigEntity(string id)
	{
		// Missing ids log an error and give null rather than throwing, so callers that use the
		// result directly must check it.
		if (!Contexts.sharedInstance.config.config.entities.ContainsKey(id))
		{
			Debug.LogErrorFormat("There is no config entity for id {0}!", id);
			return null;
		}
		return Contexts.sharedInstance.config.config.entities[id];
	}
	public static ConfigEntity GetConfigEntity<TEntity>(TEntity e) where TEntity : IEntity, IIdEntity
	{
		// Entities without an id component log an error and give null instead of a lookup.
		if (!e.hasId)
		{
			Debug.LogErrorFormat("{0} doesn't have id component!", e);
			return null;
		}
		return GetConfigEntity(e.id.value);
	}
	public static ConfigEntity[] GetConfigEntities(IMatcher<ConfigEntity> matcher)
	{
		return Contexts.sharedInstance.config.GetGroup(matcher).GetEntities();
	}
}
