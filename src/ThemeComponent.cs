/*
 * Unique Player theme state: current id and purchased theme ids, context-wide event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Player, Unique, Event(false)]
public class ThemeComponent : IComponent {

    public string current;
    public List<string> purchasedThemes;
}
