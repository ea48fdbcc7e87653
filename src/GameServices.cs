/*
 * Builds the game's service set once, on Initialize or on the first read of any service property,
 * and exposes each service through a static property. CreateServices registers every object with
 * ServiceLocator under the type given to Add and keeps the IService ones in a list in creation
 * order. It then makes three passes over that list: inject [ServiceDependency] fields by
 * reflection, call Awake, call Start. Because injection finishes before any Awake, a service may
 * use its injected fields in Awake wherever it sits in the list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BrataRen.Framework.Services;
using BrataRen.Framework.Services.AdSimulator;
using BrataRen.Framework.Services.AdsSystem;
using BrataRen.Framework.Services.Advertising;
using BrataRen.Framework.Services.Analytics;
using BrataRen.Framework.Services.Audio;
using BrataRen.Framework.Services.Database;
using BrataRen.Framework.Services.DataPolicy;
using BrataRen.Framework.Services.OFACIntegrationSDK;
using BrataRen.Framework.Services.StoreSystem;
using BrataRen.Framework.Services.Tutorial;
using BrataRen.Framework.Services.User;

/// <summary>
/// The game's services: created once, registered with the ServiceLocator, given their
/// [ServiceDependency] fields, then woken (Awake on each) and started (Start on each).
/// </summary>
public static class GameServices
{
    /// <summary>
    /// Null until creation begins. It is assigned before any service is built, so a property read
    /// during creation, from a service's Awake or Start, does not start a second creation and
    /// returns the field as it stands at that moment.
    /// </summary>
    private static List<IService> services;

    private static IPersistencyService db;
    private static IAudioService audio;
    private static DataProvider dataProvider;
    private static ThemeDataService themeData;
    private static ITutorialService tutorial;
    private static IUserService user;
    private static StoreManager storeManager;
    private static AdManager adManager;
    private static IStore store;
    private static HapticService haptic;
    private static IAnalyticsService analytics;
    private static GDPRClientService gdprClientService;

    /// <summary>
    /// Each getter forces creation first, so reading any one service before Initialize builds,
    /// awakes and starts all of them.
    /// </summary>
    public static IPersistencyService DB { get { EnsureInitialized(); return db; } }
    public static IAudioService Audio { get { EnsureInitialized(); return audio; } }
    public static DataProvider DataProvider { get { EnsureInitialized(); return dataProvider; } }
    public static ThemeDataService ThemeData { get { EnsureInitialized(); return themeData; } }
    public static ITutorialService Tutorial { get { EnsureInitialized(); return tutorial; } }
    public static IUserService User { get { EnsureInitialized(); return user; } }
    public static StoreManager StoreManager { get { EnsureInitialized(); return storeManager; } }
    public static AdManager AdManager { get { EnsureInitialized(); return adManager; } }
    public static IStore Store { get { EnsureInitialized(); return store; } }
    public static HapticService Haptic { get { EnsureInitialized(); return haptic; } }
    public static IAnalyticsService Analytics { get { EnsureInitialized(); return analytics; } }
    public static GDPRClientService GdprClientService { get { EnsureInitialized(); return gdprClientService; } }

    /// <summary>
    /// Creation is synchronous, so onComplete runs before Initialize returns. A second call skips
    /// creation but still calls onComplete.
    /// </summary>
    public static void Initialize(Action onComplete)
    {
        EnsureInitialized();
        if (onComplete != null)
        {
            onComplete();
        }
    }

    /// <summary>
    /// The members work before Initialize too: the level editor's play-test runs the game's
    /// systems without Main's start.
    /// </summary>
    private static void EnsureInitialized()
    {
        if (services == null)
        {
            CreateServices();
        }
    }

    private static void CreateServices()
    {
        services = new List<IService>();

        // Registration order is lifecycle order, so the persistency service is awoken and started
        // before every other service.
        db = Add<IPersistencyService>(new PersistencyService(new IDataStoreAdapter[] { new PlayerPrefsAdapter() }));
        audio = Add<IAudioService>(new AudioService());
        dataProvider = Add(new DataProvider());
        themeData = Add(new ThemeDataService());
        tutorial = Add<ITutorialService>(new TutorialService());
        user = Add<IUserService>(new UserService());
        storeManager = Add(new StoreManager());
        analytics = Add<IAnalyticsService>(new AnalyticsService());
        store = Add<IStore>(new AndroidStoreAdapter());
        // The OFAC service takes part in the lifecycle but no field keeps it, so callers reach it
        // only through ServiceLocator.
        Add<IOFACIntegrationService>(new OFACIntegrationService());
        // The ad network is started by AdManager.Initialize (it needs the scene), so it is only
        // registered here.
        ServiceLocator.Instance.Register(typeof(IAdvertising), new AdSimulatorAdapter());
        haptic = Add(new HapticService());
        gdprClientService = Add(new GDPRClientService());
        // Added last, so AdManager is awoken and started after all the other services.
        adManager = Add(new AdManager());

        // Every service is injected before any Awake runs. Lookups go through ServiceLocator by
        // DependencyType, so they can also resolve IAdvertising, which is registered outside the
        // list.
        foreach (IService service in services)
        {
            FillDependencies(service);
        }
        foreach (IService service in services)
        {
            service.Awake();
        }
        // The level editor loads the configs itself before its play-test brings the services up.
        bool configsLoaded = Contexts.sharedInstance.config.hasConfig;
        // Start begins only after every Awake has returned.
        foreach (IService service in services)
        {
            // When the config context already has its config, DataProvider is still injected and
            // awoken but its Start is skipped.
            if (service == dataProvider && configsLoaded)
            {
                continue;
            }
            service.Start();
        }
    }

    /// <summary>
    /// Registers the service under T and, if it is an IService, adds it to the lifecycle list in
    /// call order.
    /// </summary>
    private static T Add<T>(T service) where T : class
    {
        // The object is registered under T rather than its runtime type. For example,
        // Add<IAudioService>(new AudioService()) registers under IAudioService, while Add(new
        // DataProvider()) infers T as DataProvider.
        ServiceLocator.Instance.Register(typeof(T), service);
        // Objects that are not IService are registered but get no injection, Awake or Start.
        if (service is IService)
        {
            services.Add((IService)service);
        }
        return service;
    }

    private static void FillDependencies(object service)
    {
        // The walk climbs from the runtime type to object, whose BaseType is null. DeclaredOnly
        // makes each class report just its own fields, so private fields of base classes are
        // reached and inherited fields are not visited twice.
        for (Type type = service.GetType(); type != null; type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                ServiceDependencyAttribute dependency = field.GetCustomAttribute<ServiceDependencyAttribute>();
                if (dependency != null)
                {
                    field.SetValue(service, ServiceLocator.Instance.GetService(dependency.DependencyType));
                }
            }
        }
    }
}
