/*
 * Flag component with no fields, registered in both Game and Config contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Config]
public class BreakableComponent : IComponent {
}
