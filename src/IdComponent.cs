/*
 * String id component shared by the Game, Player and Config contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Player, Config]
public class IdComponent : IComponent {

    public string value;
}
