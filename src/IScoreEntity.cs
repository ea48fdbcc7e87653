/// <summary>
/// Entity access to a long score: read, check, add, replace and remove.
/// </summary>
public interface IScoreEntity
{
    ScoreComponent score { get; }
    bool hasScore { get; }

    void AddScore(long newValue);
    void ReplaceScore(long newValue);
    void RemoveScore();
}
