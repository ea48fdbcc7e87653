/*
 * Entity access to a tile config: a list of piece config blocks and an IntVector2 size, which add
 * and replace always set together.
 */
using System.Collections.Generic;

public interface ITileConfigEntity
{
    TileConfigComponent tileConfig { get; }
    bool hasTileConfig { get; }

    void AddTileConfig(List<PieceConfigBlock> newTiles, IntVector2 newSize);
    void ReplaceTileConfig(List<PieceConfigBlock> newTiles, IntVector2 newSize);
    void RemoveTileConfig();
}
