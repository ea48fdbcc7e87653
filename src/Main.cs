/*
 * Boots the game. Awake initializes the generated contexts, caps the frame rate at 60, disables
 * multitouch and subscribes to consent changes. Start shows the launch menu and initializes game
 * services, whose callback sets up ads, the object pool, the Game object with its GameController
 * and InputController, and a camera entity. Play queues a level load, resets the camera and may
 * show the rate-us popup, while EndGame and Restart flag the board's entities for destruction.
 * Instance holds the last awakened Main.
 */
using UnityEngine;
using Lean.Transition;
using System.Collections.Generic;

using BrataRen.Framework.Core.EventSystem;
using BrataRen.Framework.Services.AdsSystem;
using BrataRen.Framework.Services.Tutorial;
using BrataRen.Framework.Services.StoreSystem;
using BrataRen.MenuSystem;
using BrataRen.Framework.Services.AnalyticsSystem;
using BrataRen.Framework.Util;

using AnalyticsParameterNameEnum = BrataRen.Framework.Services.AnalyticsSystem.AnalyticsParameterNames;

public class Main : MonoBehaviour
{
    public MenuManager menuManager;

    GameObject game;
    GameController gameController;
    InputController inputController;

    GameContext gameContext;
    PlayerContext playerContext;

    static Main instance;

    public static Main Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // Just an initilizer call for the entitas code generation
        ContextInitializer.Initialize();
        Application.targetFrameRate = 60;
        Input.multiTouchEnabled = false;
        instance = this;
        // GDPR
        EventDispatcher.AddEventListener("gdpr-consent-change", GdprConsentChanged, false);
    }

    void Start()
    {
        // Load splash screen
        menuManager.Present<LaunchMenu>(false);
        // Everything in StartGame waits for this callback, so gameContext and playerContext stay
        // unset until services finish initializing.
        GameServices.Initialize(InitialCall);
    }

    void InitialCall()
    {
        StartGame();
    }

    private void StartGame()
    {
        GameServices.AdManager.Initialize();

        InitializeObjectPool();

        LoadGame();

        gameContext = Contexts.sharedInstance.game;
        playerContext = Contexts.sharedInstance.player;


        Camera cam = Camera.main;

        //Register camera entity, add camera controller for following orders
        GameEntity cameraEntity = gameContext.CreateEntity();
        // The controller subscribes to the camera entity's position before the position is added
        // at z = -10, so that first position event moves the camera there.
        cam.gameObject.AddComponent<CameraController>().Init(cameraEntity);
        cameraEntity.AddCamera(cam.transform);
        cameraEntity.AddPosition(Vector3.zero + new Vector3(0f, 0f, -10f));
        cameraEntity.AddOrthographic(cam.orthographicSize, 1f, 1f);

        ((AndroidStoreAdapter)GameServices.Store).Init();
    }

    #region Load/Destroy

    void LoadGame()
    {
        game = new GameObject("Game");
        gameController = game.AddComponent<GameController>();
        inputController = game.AddComponent<InputController>();
    }

    public void Play(string levelId)
    {
        
        //set the next level
        GameEntity loadLevel = gameContext.CreateEntity();
        loadLevel.AddLoadLevelCommand(levelId);

        // Play relies on StartGame having set gameContext and created the camera entity.
        GameEntity cameraEntity = Contexts.sharedInstance.game.cameraEntity;
        //remove the old animation if it is still animating
        if (cameraEntity.hasAnimatingEntity)
        {
            // Removing the component makes the cleanup system destroy every animation still listed
            // for the camera.
            cameraEntity.RemoveAnimatingEntity();
        }
        //move the camera back to deafult
        cameraEntity.ReplacePosition(new Vector3(0, 0, -10));
        GameServices.AdManager.ShowBanner();

        ControlShowRateUs();



    }
    void ControlShowRateUs()
    {
        // Shows the popup at most once, and only after games played reaches the configured count;
        // the flag is set before presenting.
        if (PlayerUtils.RateUsShown)
            return;

        if (PlayerUtils.GamesPlayed < Constants.Game.RATE_US_POPUP_DISPLAY_COUNT)
            return;

        PlayerUtils.RateUsShown = true;
        menuManager.Present<RateUsPopup>(false);
    }

    public void EndGame()
    {
        DestroyGame();
        GameServices.AdManager.HideBanner();
    }

    public void Restart()
    {
        DestroyGame();
        BoardUtils.DeleteSavedLevel();
        // Play runs three frames later with the player's current level, after the saved level has
        // been deleted.
        Util.CallFrameDelayed(3, () =>
        {
            Play(PlayerUtils.GetCurrentLevel());
        });
    }

    private void DestroyGame()
    {
        // Entities are only flagged as destroyed here. One that matches several groups is flagged
        // again, which just sets the same flag.
        List<GameEntity> entities = new List<GameEntity>();

        GameEntity[] tile = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Tile)).GetEntities();
        GameEntity[] block = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Block)).GetEntities();
        GameEntity[] piece = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.Piece)).GetEntities();
        GameEntity[] animatingTile = gameContext.GetGroup(GameMatcher.AllOf(GameMatcher.AnimatingEntity)).GetEntities();

        entities.AddRange(block);
        entities.AddRange(piece);
        entities.AddRange(tile);
        entities.AddRange(animatingTile);

        entities.Add(gameContext.boardEntity);
        entities.Add(gameContext.pieceTrayEntity);

        foreach (GameEntity entity in entities)
        {
            entity.isDestroyed = true;
        }

        // The game session is a unique component of the game context.
        Contexts.sharedInstance.game.RemoveGameSession();

        TutorialPanel.Instance.popup.gameObject.SetActive(false);
        
    }

    void InitializeObjectPool()
    {
        ObjectPool.GetInstance().Init (transform);
    }

    #endregion

    private void OnDestroy()
    {
        // Saves when this object is destroyed, for example when the application quits.
        GameServices.DataProvider.SaveGame();
    }

    #region GDPR

    private void GdprConsentChanged( string i_eventtype , Dictionary<string,object> i_eventpayload)
    {
        
        // Events whose payload lacks the status key are ignored; otherwise the new status is only
        // logged.
        if (!i_eventpayload.ContainsKey("gdpr-consent-change-payload-concent-status"))
            return;

        BrataRen.Framework.Services.DataPolicy.ConsentStatus newStatus = (BrataRen.Framework.Services.DataPolicy.ConsentStatus)i_eventpayload["gdpr-consent-change-payload-concent-status"];
        Debug.Log("Consent Status Changed To : " + newStatus);
    }

    #endregion
}
