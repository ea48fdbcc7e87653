/*
 * Player component holding a GameSessionData record as saved session data.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player]
public class SavedLevelComponent : IComponent {

    public GameSessionData sessionData;
}
