/*
 * Config component listing IntVector2 piece positions for the tutorial.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Config]
public class TutorialConfigComponent : IComponent
{
    public List<IntVector2> piecePositions;
}
