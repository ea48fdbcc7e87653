/*
 * Game color index marked EntityIndex, so entities can be looked up by value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class BlockColorComponent : IComponent {

    [EntityIndex]
    public int index;
}
