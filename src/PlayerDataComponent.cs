/*
 * Unique Player flag component with no fields, named PlayerData.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player, Unique]
public class PlayerDataComponent : IComponent {
}
