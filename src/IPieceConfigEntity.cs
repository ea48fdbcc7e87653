/*
 * Entity contract for a piece configuration that holds a list of PieceConfigBlock entries and an
 * IntVector2 size, with accessors to check, add, replace or remove it.
 */
using System.Collections.Generic;

public interface IPieceConfigEntity
{
    PieceConfigComponent pieceConfig { get; }
    bool hasPieceConfig { get; }

    void AddPieceConfig(List<PieceConfigBlock> newBlocks, IntVector2 newSize);
    void ReplacePieceConfig(List<PieceConfigBlock> newBlocks, IntVector2 newSize);
    void RemovePieceConfig();
}
