/*
 * Checks Firebase dependencies when Start runs and reports the result through a broadcaster keyed
 * by FirebaseEventType. On success it stores the default FirebaseApp and fires Initialized
 * carrying that app. A status other than Available, or a faulted check, fires InitializationError
 * with a text reason. FirebaseApp stays null until the success path runs, so callers should wait
 * for the Initialized event before using it.
 */
using Firebase;
using BrataRen.Framework.Services.Firebase.Event;

namespace BrataRen.Framework.Services.Firebase {
    public class FirebaseService : AbstractService, IFirebaseService {
        private FirebaseApp _firebaseApp;

        public FirebaseApp FirebaseApp {
            get {
                return _firebaseApp;
            }
        }

        EventBroadcaster<FirebaseEventType> _broadcaster = new EventBroadcaster<FirebaseEventType>();

        public EventBroadcaster<FirebaseEventType> Broadcaster {
            get {
                return _broadcaster;
            }
        }

        public FirebaseService() : base(null) { }

        public void Awake() { }

        public void Start() {
            // The continuation is not tied to Unity's main thread, so listeners may be called from
            // another thread.
            FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task => {
                // A faulted check has no status to read; its error goes out as InitializationError.
                if (task.IsFaulted) {
                    _broadcaster.FireListeners(FirebaseEventType.InitializationError, new FirebaseInitializationErrorEvent(task.Exception.GetBaseException().Message));
                    return;
                }
                DependencyStatus dependencyStatus = task.Result;

                if (dependencyStatus == DependencyStatus.Available) {
                    _firebaseApp = FirebaseApp.DefaultInstance;
                    _broadcaster.FireListeners(FirebaseEventType.Initialized, new FirebaseInitializedEvent(_firebaseApp));
                } else {
                    logger.Critical(string.Format("Could not resolve all Firebase dependencies: {0}",
                        dependencyStatus));

                    // The reason text sent to listeners is the status enum's name.
                    _broadcaster.FireListeners(FirebaseEventType.InitializationError, new FirebaseInitializationErrorEvent(dependencyStatus.ToString()));
                }
            });
        }

        public void Destroy() { }
    }
}
