/*
 * Game command component holding a reference to one GameEntity.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class RemoveBlockCommand : IComponent {

    public GameEntity entity;
}
