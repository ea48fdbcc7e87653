/*
 * Lets any entity with an id fetch its config entity.
 */
using Entitas;

public static class ConfigExtensions
{
	public static ConfigEntity GetConfigEntity<TEntity> (this TEntity e) where TEntity : IEntity, IIdEntity
	{
		return ConfigManager.GetConfigEntity (e);
	}
}
