using Entitas;
using UnityEngine;

public class GameController : MonoBehaviour
{
    Systems _systems;
    GameContext gameContext;

    void Awake() {
        Contexts contexts = Contexts.sharedInstance;

        _systems = CreateSystems(contexts);
        // Reactive systems drop whatever they collected while being built, so the first Execute
        // starts from an empty state.
        _systems.ClearReactiveSystems();

        // Services get the contexts after the systems are built and before Start runs Initialize.
        CreateServices(contexts);
        gameContext = contexts.game;
    }

    private void Start()
    {
        // Systems initialize in Start rather than Awake, so every Awake, including the one that
        // creates services, has already run.
        _systems.Initialize();
        AnalyticsUtils.InitalizeConstantEvents();
        // The save, read by the systems' Initialize, gives the create date the retention events count from.
        AdjustEventUtils.OnLaunch();
    }

    void Update() {
        _systems.Execute();
        // Cleanup runs after Execute each frame, so per-frame entities stay readable for the whole
        // Execute pass.
        _systems.Cleanup();
    }

    // Creates the systems for the game, as well as initializing them with references to the Contexts
    Systems CreateSystems(Contexts contexts)
    {
        _systems = new Feature("Game Systems");

        _systems.Add(new BoardSystems(contexts))
            .Add(new PlayerSystems(contexts))
            .Add(new CameraSystems(contexts))
            .Add(new ViewSystem(contexts))
            .Add(new AnimationSystems(contexts))
            .Add(new PlayerEventSystems(contexts))
            .Add(new GameEventSystems(contexts))
            .Add(new DestroyEntitySystem(contexts));

        return _systems;
    }

    // Initalizes all services
    void CreateServices(Contexts contexts) {
        // Initailzie entity service
        EntityService.singleton.Initialize(contexts);
    }

    #region applicationHandling

    private void OnApplicationPause(bool isPaused)
    {
        if (isPaused)
        {
            // Progress is saved on pause because the app may be killed while in the background.
            GameServices.DataProvider.SaveGame();
        }
        else
        {
            // On resume the save is loaded again; a null result means there is nothing to restore.
            SaveData saveData = GameServices.DataProvider.LoadGame();
            if (saveData == null)
                return;
        }
    }

    #endregion
}
