/*
 * Game flag component whose generated flag name uses the can prefix.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, UniquePrefix("can")]
public class DragComponent : IComponent {
}
