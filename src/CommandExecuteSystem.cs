/*
 * Counts down each ExecuteTimer by the frame's delta time. At zero or below it sets Execute and
 * removes the timer, so the reactive command systems can collect the entity. A timer that starts
 * at zero fires on the first pass.
 */
using UnityEngine;
using Entitas;

//Timer to execute function
public class CommandExecuteSystem : IExecuteSystem, IInitializeSystem
{
    GameContext gameContext;

    public void Initialize()
    {
        gameContext = Contexts.sharedInstance.game;
    }

    public void Execute()
    {
        // GetEntities gives an array snapshot, so removing the timer inside the loop does not
        // disturb iteration.
        var entities = gameContext.GetGroup(GameMatcher.ExecuteTimer).GetEntities();
        float dt = Time.deltaTime;
        
        foreach (var e in entities)
        {
            if(e.executeTimer.value > 0)
            {
                e.executeTimer.value -= dt;
            }

            if (e.executeTimer.value <= 0f)
            {
                e.isExecute = true;
                e.RemoveExecuteTimer();

                string components = string.Empty;

                foreach (var component in e.GetComponents())
                {
                    components += component.GetType() + " ";
                }

                Dbg.Log("Running " + Time.frameCount + " " + components, "00BFFF");
            }
        }
    }
}
