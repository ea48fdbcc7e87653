/*
 * Unique UI-context component that stores a button's UnityAction callback and takes part in
 * generated change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine.Events;

[Ui, Unique, Event(true)]
public class ButtonActionComponent : IComponent
{
	public UnityAction value;
}
