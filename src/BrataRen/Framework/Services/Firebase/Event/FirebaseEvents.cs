/*
 * Event payloads for the Firebase start-up outcome. An abstract base records which
 * FirebaseEventType it reports, and two subclasses carry either the ready FirebaseApp or a text
 * status explaining the failure. FirebaseService creates these and hands them to its broadcaster
 * listeners.
 */
namespace BrataRen.Framework.Services.Firebase.Event {
    public abstract class FirebaseEvent {
        public FirebaseEvent(FirebaseEventType eventType) {
            EventType = eventType;
        }

        public FirebaseEventType EventType { get; private set; }
    }

    public class FirebaseInitializedEvent : FirebaseEvent {
        public FirebaseInitializedEvent(global::Firebase.FirebaseApp firebaseApp) : base(FirebaseEventType.Initialized) {
            App = firebaseApp;
        }

        public global::Firebase.FirebaseApp App { get; internal set; }
    }

    public class FirebaseInitializationErrorEvent : FirebaseEvent {
        public FirebaseInitializationErrorEvent(string dependencyStatus) : base(FirebaseEventType.InitializationError) {
            DependencyStatus = dependencyStatus;
        }

        public string DependencyStatus { get; internal set; }
    }
}
