/*
 * Unique Config scoring values: block score, line-clear and multi-line multipliers, score-to-gold,
 * stars per level.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Config, Unique]
public class ScoreConfigComponent : IComponent {
    public int blockScoreValue;
    public float clearLineMuiltiplier;
    public float multipleLineMultiplier;
    public int scoreToGold;
    public int starsPerLevel;
}
