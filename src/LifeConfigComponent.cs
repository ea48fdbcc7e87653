/*
 * Unique Config values: start value, cooldown and refill cost integers.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config, Unique]
public class LifeConfigComponent : IComponent {

    public int startValue;
    public int cooldown;
    public int refillCost;
}
