/*
 * Player-context flag command with no fields, named SaveLevel.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player]
public class SaveLevelCommand : IComponent {
}
