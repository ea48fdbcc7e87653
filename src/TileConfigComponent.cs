/*
 * Tile layout in Config and Player contexts: a size plus PieceConfigBlock tiles.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Config, Player]
public class TileConfigComponent : IComponent {

    public List<PieceConfigBlock> tiles;
    public IntVector2 size;
}
