using System;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Effects a Transition combines; each is its own bit so FlagsHelper can test them.
    /// </summary>
    [Flags]
    public enum TransitionType
    {
        Fade = 1,
        Scale = 2,
        Slide = 4
    }
}
