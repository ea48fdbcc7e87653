using UnityEngine;
using UnityEngine.EventSystems;

namespace SRF.UI
{
    /// <summary>
    /// Causes an object to not receive focus, and therefore allows a keyboard to remain up during interactions on UWP and Android. 
    /// 
    /// Standard UWP behaviour is for the keyboard to disappear when the keyboard is used normally.
    /// </summary>
    [AddComponentMenu("SRF/UI/Unselectable")]
    public sealed class Unselectable : SRMonoBehaviour, ISelectHandler
    {
        bool _suspectedSelected;

        /// <summary>
        /// This only records the selection. It is cleared in Update, outside the event system's own
        /// select call.
        /// </summary>
        public void OnSelect(BaseEventData eventData)
        {
            _suspectedSelected = true;
        }

        void Update()
        {
            if (!_suspectedSelected)
            {
                return;
            }

            // The selection is cleared only if it is still this object, so focus that moved
            // elsewhere in the meantime is kept. The flag resets either way.
            if (EventSystem.current.currentSelectedGameObject == CachedGameObject)
            {
                EventSystem.current.SetSelectedGameObject(null);
            }
            _suspectedSelected = false;
        }
    }
}
