/*
 * Registers the player-context systems: save loading first, then theme changes, purchases, time
 * and level saving.
 */
using Entitas;
using UnityEngine;

public class PlayerSystems : Feature
{
    public PlayerSystems(Contexts contexts)
    {
        Add(new InitializePlayerSystem());
        Add(new ChangeThemeSystem(contexts));
        Add(new PurchaseThemeSystem(contexts));
        Add(new TimeSystem(contexts));
        Add(new SaveLevelSystem(contexts));
    }
}
