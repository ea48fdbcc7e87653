/*
 * Kinds of event that IFirebaseService listeners receive: initialization done, or failed.
 */
namespace BrataRen.Framework.Services.Firebase {
    public enum FirebaseEventType {
        Initialized,
        InitializationError
    }
}
