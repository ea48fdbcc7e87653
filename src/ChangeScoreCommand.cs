/*
 * Game-context command component carrying an integer score change value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class ChangeScoreCommand : IComponent {

    public int value;
}
