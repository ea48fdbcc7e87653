/*
 * Unique Game component wrapping a serializable GameSessionData record of one play session: level,
 * counts, score, end flags, and start and end type strings.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;

[Game]
[Unique]
public class GameSessionComponent : IComponent {

    public GameSessionData data;
}

[Serializable]
public class GameSessionData {
    public int gameIndex;
    public string levelId;
    public float duration;
    public int movesCount;
    public int blocksPlaced;
    public int blocksDestroyed;
    public int blocksDestroyedWithRV;
    public int lastRVMoveCount;
    public long score;
    public bool isGameEnded;
    public bool isHighscore;
    public int groupsDestroyed;
    /// <summary>
    /// New instances keep these two type strings until code overwrites them.
    /// </summary>
    public string startType = "newg";
	public string endType = "lose";
}
