/*
 * Config component with piece ids plus arrays of int-keyed color and weight dictionaries.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Config]
public class PieceWeightsComponent : IComponent {

    public string[] pieces;
    public Dictionary<int, int>[] colors;
    public Dictionary<int, float>[] weights;
}
