/*
 * Components are found by their position in the context's componentTypes or componentNames arrays,
 * so a type or name can be used only if the context declares it. Saving picks the requested types
 * from each entity. Loading runs DeserializeGroup, then DeserializeEntity for each item, then
 * DeserializeComponent for each entry. Entries whose name or value cannot be resolved are skipped
 * without error.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Newtonsoft.Json.Linq;

/// <summary>
/// Save and config (de)serialization: components are keyed by their name in the context's
/// componentNames, values are converted with Json.NET.
/// </summary>
public static class EntitySerializationExtensions
{
    public static Dictionary<string, IComponent> ToDict(this IEntity entity, params Type[] types)
    {
        var dict = new Dictionary<string, IComponent>();
        foreach (var type in types)
        {
            var index = Array.IndexOf(entity.contextInfo.componentTypes, type);
            // Types the context lacks give -1 and are skipped, as are components the entity does
            // not have; passing the same type twice makes Add throw.
            if (index != -1 && entity.HasComponent(index))
            {
                dict.Add(entity.contextInfo.componentNames[index], entity.GetComponent(index));
            }
        }
        return dict;
    }

    public static List<object> ToList<TEntity>(this IGroup<TEntity> group, params Type[] types) where TEntity : class, IEntity
    {
        var list = new List<object>();
        foreach (var entity in group.GetEntities())
        {
            list.Add(entity.ToDict(types));
        }
        return list;
    }

    public static TEntity DeserializeEntity<TEntity>(this IContext<TEntity> context, Dictionary<string, object> components) where TEntity : class, IEntity
    {
        // The entity is created first, so input with no usable entries still leaves an empty
        // entity in the context.
        var entity = context.CreateEntity();
        foreach (var pair in components)
        {
            var index = context.GetComponentIndex(pair.Key);
            var component = index != -1 ? context.DeserializeComponent(index, pair.Value) : null;
            if (component != null)
            {
                entity.AddComponent(index, component);
            }
        }
        return entity;
    }

    public static void DeserializeGroup<TEntity>(this IContext<TEntity> context, List<object> entities) where TEntity : class, IEntity
    {
        foreach (var entity in entities)
        {
            context.DeserializeEntity(JToken.FromObject(entity).ToObject<Dictionary<string, object>>());
        }
    }

    public static int GetComponentIndex(this IContext context, string name)
    {
        return Array.IndexOf(context.contextInfo.componentNames, name);
    }

    public static IComponent DeserializeComponent(this IContext context, int index, object value)
    {
        try
        {
            return (IComponent)JToken.FromObject(value).ToObject(context.contextInfo.componentTypes[index]);
        }
        catch (Exception)
        {
            // Null here tells DeserializeEntity to skip the entry.
            return null;
        }
    }
}
