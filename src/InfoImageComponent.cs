/*
 * Unique UI-context component that holds an info Sprite and takes part in generated change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Ui, Unique, Event(true)]
public class InfoImageComponent : IComponent
{
	public Sprite sprite;
}
