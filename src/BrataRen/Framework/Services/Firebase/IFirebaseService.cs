/*
 * Service exposing the FirebaseApp, with listeners for FirebaseEventType initialization events.
 */
using Firebase;

namespace BrataRen.Framework.Services.Firebase {
    public interface IFirebaseService : IService, IListenable<FirebaseEventType> {
        FirebaseApp FirebaseApp { get; }
    }
}
