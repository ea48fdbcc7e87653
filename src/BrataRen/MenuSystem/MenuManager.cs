using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// MenuManager manages all present menus in the scene.
    /// 
    /// MenuManager can only present one <see cref="Menu"/> at a time unless that 
    /// <see cref="Menu"/> is set as a popup.  Only <see cref="Menu"/>s marked as a 
    /// popup can be shown over other <see cref="Menu"/>s.  Popups do not 
    /// replace the current <see cref="Menu"/>.  
    /// 
    /// To close a popup <see cref="Menu"/> and return to the 
    /// <see cref="Menu"/> beneath it, call the Close() method
    /// on MenuManager.
    /// 
    /// When MenuManager wakes up, it collects all <see cref="Menu"/>s
    /// among its children and initializes them.
    /// </summary>
    public class MenuManager: MonoBehaviour
    {

        /// <summary>
        /// Only non-popup menus are stored here; popups never replace it, so closing a popup
        /// reveals this menu when no other popup remains.
        /// </summary>
        private Menu currentMenu;

        private Menu[] menus;

        /// <summary>
        /// Popups in display order; the last node is the topmost popup and the one a new popup
        /// overlays or a closed popup reveals.
        /// </summary>
        private LinkedList<Menu> popups;

        private void Awake()
        {
            InitializeMenus();
        }

        private void Start()
        {
            // Menus collected again in Start so children added or enabled after Awake also get
            // their pre-enable setup.
            InitBeforeEnable();
        }

        private void InitializeMenus()
        {
            menus = GetAll();
            for(var i = 0; i < menus.Length; i++)
            {
                menus[i].Initialize(this);
            }
            // Created after the menus are initialized, so a menu that calls Present or Close from
            // Initialize would hit a null list.
            popups = new LinkedList<Menu>();
        }

        private void InitBeforeEnable()
        {
            menus = GetAll();
            for (var i = 0; i < menus.Length; i++)
            {
                menus[i].InitStartBeforeEnable();
            }
        }

        private Menu[] GetAll()
        {
            return gameObject.GetComponentsInChildren<Menu>(true);
        }

        private Menu Get<T>() where T: Menu
        {
            // First() throws when no menu of type T is a child, so the null checks in Present and
            // Close never see a missing menu.
            return menus.OfType<T>().First();
        }

        /// <summary>
        /// Present the <see cref="Menu"/> of Type T.  If a menu is already
        /// being presented, the previous <see cref="Menu"/> will hide and the 
        /// requested <see cref="Menu"/> will show.  If the requested <see cref="Menu"/> 
        /// is a popup, it will overlay on the current <see cref="Menu"/>.  
        /// 
        /// Once you present your initial <see cref="Menu"/>, you will always
        /// have a <see cref="Menu"/> shown.
        /// </summary>
        /// <param name="waitAnimationEnd">Should be set to true if the current menu has OutTransition animation to play before the new menu is presented. Otherwise, it will be set to false.</param>
        public void Present<T>(bool waitAnimationEnd = false) where T: Menu
        {
            var requestedMenu = Get<T>();
            if(requestedMenu == null)
            {
                return;
            }
            if(currentMenu == requestedMenu)
            {
                return;
            }
            if(currentMenu != null)
            {
                if (requestedMenu.IsPopup)
                {
                    // A new popup overlays the topmost popup if one is open, otherwise the current
                    // screen.
                    var menuToBeOverlaid = currentMenu;
                    if(popups.Count > 0)
                    {
                        menuToBeOverlaid = popups.Last();
                    }
                    menuToBeOverlaid.OnWillBeOverlaid();
                    requestedMenu.OnWillAppear(() =>
                    {
                        // The covered menu is told it is overlaid only after the popup's appear
                        // transition finishes.
                        menuToBeOverlaid.OnIsOverlaid();
                    });
                    // Re-presenting an open popup moves it to the top instead of adding a
                    // duplicate node.
                    Enqueue(requestedMenu);
                }
                else if (waitAnimationEnd)
                {
                    // The new menu starts appearing only when the old one's disappear transition
                    // completes, so the two never animate at once.
                    currentMenu.OnWillDisappear(() =>
                    {
                        requestedMenu.OnWillAppear(null);
                    });
                }
                else
                {
                    currentMenu.OnWillDisappear(null);
                    requestedMenu.OnWillAppear(null);
                }
            }
            else
            {
                // With no current menu, even a popup just appears and is not added to the popup
                // list.
                requestedMenu.OnWillAppear(null);
            }
            if(!requestedMenu.IsPopup)
            {
                currentMenu = requestedMenu;
            }
        }

        /// <summary>
        /// Close the <see cref="Menu"/> of given Type T.  The <see cref="Menu"/>
        /// must be a popup.  You cannot close the current <see cref="Menu"/> 
        /// unless it is a popup and there is another <see cref="Menu"/> to reveal.
        /// If there is no other <see cref="Menu"/>, it is recommended that you disable
        /// your canvas via the GameObject after the <see cref="Menu"/> is closed or 
        /// present another <see cref="Menu"/> that is hidden.
        /// </summary>
        /// <typeparam name="T">The Menu Type to be closed.</typeparam>
        public void Close<T>()  where T : Menu
        {
            var requestedMenu = Get<T>();
            if (requestedMenu == null)
            {
                return;
            }
            if(!requestedMenu.IsPopup)
            {
                return;
            }
            Dequeue(requestedMenu);
            // With no popup left after removal, the current screen is the one revealed; if no
            // screen was ever presented this is null and nothing is revealed.
            var menuToBeRevealed = currentMenu;
            if(popups.Count > 0)
            {
                menuToBeRevealed = popups.Last();
            }
            if(menuToBeRevealed != null)
            {
                menuToBeRevealed.OnWillBeRevealed();
            }
            requestedMenu.OnWillDisappear(() =>
            {
                if(menuToBeRevealed != null)
                {
                    menuToBeRevealed.OnIsRevealed();
                }
            });
        }
        public void CloseAll()
        {
            // Popups are hidden and leave the list, and the current screen is revealed.
            foreach (Menu menu in popups)
            {
                menu.OnWillDisappear(null);
            }
            popups.Clear();
            if(currentMenu != null)
            {
                currentMenu.OnWillBeRevealed();
                currentMenu.OnIsRevealed();
            }
        }

        /// <summary>
        /// Keeps each popup at most once, at the end of the list.
        /// </summary>
        private void Enqueue(Menu menu)
        {
            if(popups.Contains(menu))
            {
                popups.Remove(menu);
            }
            popups.AddLast(menu);
        }

        private void Dequeue(Menu menu)
        {
            if(popups.Contains(menu))
            {
                popups.Remove(menu);
            }
        }

        public Menu GetPresentingPopup()
        {
            if (popups != null &&  popups.Count > 0)
            {
                return popups.Last.Value;
            }
            return null;
        }
        public Menu GetPresentingMenu()
        {
            return currentMenu;
        }
        
    }
}
