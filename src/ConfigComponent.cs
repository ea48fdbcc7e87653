/*
 * Unique Config component mapping string keys to ConfigEntity instances.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Config, Unique]
public class ConfigComponent : IComponent {

    public Dictionary<string, ConfigEntity> entities;
}
