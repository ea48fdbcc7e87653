using System;
using UnityEngine;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Base of every screen MenuManager presents. The menu's GameObject is shown and hidden through
    /// its TransitionController; the hooks below run around those transitions.
    /// </summary>
    public abstract class Menu : MonoBehaviour
    {
        /// <summary>
        /// Popups overlay the current menu instead of replacing it, and only popups can be closed.
        /// </summary>
        [SerializeField]
        private bool isPopup;

        protected MenuManager menuManager;

        private TransitionController transitionController;

        public bool IsPopup
        {
            get { return isPopup; }
        }

        public void Initialize(MenuManager manager)
        {
            menuManager = manager;
            transitionController = GetComponent<TransitionController>();
            // Every menu stays hidden until it is presented.
            gameObject.SetActive(false);
        }

        public void InitStartBeforeEnable()
        {
            InitBeforeEnable();
        }

        /// <summary>
        /// Activates the menu and plays its In transition; the callback runs when it completes.
        /// </summary>
        public void OnWillAppear(Action onAppeared)
        {
            gameObject.SetActive(true);
            OnBeforeAppear();
            transitionController.Appear(() =>
            {
                OnAfterAppear();
                if (onAppeared != null)
                {
                    onAppeared();
                }
            });
        }

        /// <summary>
        /// Plays the Out transition, then deactivates the menu and runs the callback.
        /// </summary>
        public void OnWillDisappear(Action onDisappeared)
        {
            OnBeforeDisappear();
            transitionController.Disappear(() =>
            {
                gameObject.SetActive(false);
                if (onDisappeared != null)
                {
                    onDisappeared();
                }
            });
        }

        /// <summary>
        /// An overlaid menu stays shown and usable beneath the popup.
        /// </summary>
        public void OnWillBeOverlaid()
        {
        }

        public void OnIsOverlaid()
        {
        }

        public void OnWillBeRevealed()
        {
            OnBeforeReveal();
        }

        public void OnIsRevealed()
        {
        }

        protected virtual void InitBeforeEnable()
        {
        }

        protected virtual void OnBeforeAppear()
        {
        }

        protected virtual void OnAfterAppear()
        {
        }

        protected virtual void OnBeforeDisappear()
        {
        }

        protected virtual void OnBeforeReveal()
        {
        }
    }
}
