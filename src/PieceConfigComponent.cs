/*
 * Piece layout shared by the Config and Player contexts: a size plus blocks, each with a type,
 * position and color.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Config, Player]
public class PieceConfigComponent : IComponent {

    public List<PieceConfigBlock> blocks;
    public IntVector2 size;
}

public class PieceConfigBlock
{
    public string type;
    public IntVector2 position;
	public int color;
}
