/*
 * Game command component carrying an integer color index.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class RemoveBlocksByColorCommand : IComponent {

    public int colorIndex;
}
