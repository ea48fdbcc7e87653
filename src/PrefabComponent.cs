/*
 * Prefab name string shared by the Game and Config contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Config]
public class PrefabComponent : IComponent {

    public string name;
}
