/*
 * Unique Game command carrying the string id of a level.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public class LoadLevelCommand : IComponent {

    public string levelId;
}
