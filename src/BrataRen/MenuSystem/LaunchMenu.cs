/*
 * A menu with no behavior of its own beyond what the Menu base class provides.
 */
using UnityEngine;
using BrataRen.MenuSystem;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    public class LaunchMenu : Menu
    {
    }
}
