/*
 * Fixed tray of PieceBlock entries, each an id, color list and rotation, shared by Game, Config
 * and Player.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Game, Config, Player]
public class PredefinedTrayComponent : IComponent {
    public PieceBlock[] pieces;
}

public class PieceBlock
{
    public string id;
    public List<int> colors;
    public int rotation;
}
