/// <summary>
/// Gives each of the four input components on an entity a typed getter, a has check, and Add,
/// Replace and Remove methods, all keyed by the InputComponentsLookup index. Add and Replace both
/// obtain a component instance through CreateComponent for that index and set its field before
/// attaching it. Replace therefore always installs a new component rather than changing the fields
/// of the one already attached. InputPinch carries a float delta. InputDown, InputDrag and InputUp
/// each carry a Vector3 value. A getter casts whatever component sits at its index, so it should
/// only be read once the matching has property is true.
/// </summary>
public sealed class InputEntity : Entitas.Entity {

    public InputDownComponent inputDown { get { return (InputDownComponent)GetComponent(InputComponentsLookup.InputDown); } }
    public bool hasInputDown { get { return HasComponent(InputComponentsLookup.InputDown); } }

    public void AddInputDown(UnityEngine.Vector3 newValue) {
        var index = InputComponentsLookup.InputDown;
        var component = CreateComponent<InputDownComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInputDown(UnityEngine.Vector3 newValue) {
        var index = InputComponentsLookup.InputDown;
        var component = CreateComponent<InputDownComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInputDown() {
        RemoveComponent(InputComponentsLookup.InputDown);
    }

    public InputDragComponent inputDrag { get { return (InputDragComponent)GetComponent(InputComponentsLookup.InputDrag); } }
    public bool hasInputDrag { get { return HasComponent(InputComponentsLookup.InputDrag); } }

    public void AddInputDrag(UnityEngine.Vector3 newValue) {
        var index = InputComponentsLookup.InputDrag;
        var component = CreateComponent<InputDragComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInputDrag(UnityEngine.Vector3 newValue) {
        var index = InputComponentsLookup.InputDrag;
        var component = CreateComponent<InputDragComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInputDrag() {
        RemoveComponent(InputComponentsLookup.InputDrag);
    }

    public InputPinchComponent inputPinch { get { return (InputPinchComponent)GetComponent(InputComponentsLookup.InputPinch); } }
    public bool hasInputPinch { get { return HasComponent(InputComponentsLookup.InputPinch); } }

    public void AddInputPinch(float newDelta) {
        var index = InputComponentsLookup.InputPinch;
        var component = CreateComponent<InputPinchComponent>(index);
        component.delta = newDelta;
        AddComponent(index, component);
    }

    public void ReplaceInputPinch(float newDelta) {
        var index = InputComponentsLookup.InputPinch;
        var component = CreateComponent<InputPinchComponent>(index);
        component.delta = newDelta;
        ReplaceComponent(index, component);
    }

    public void RemoveInputPinch() {
        RemoveComponent(InputComponentsLookup.InputPinch);
    }

    public InputUpComponent inputUp { get { return (InputUpComponent)GetComponent(InputComponentsLookup.InputUp); } }
    public bool hasInputUp { get { return HasComponent(InputComponentsLookup.InputUp); } }

    public void AddInputUp(UnityEngine.Vector3 newValue) {
        var index = InputComponentsLookup.InputUp;
        var component = CreateComponent<InputUpComponent>(index);
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInputUp(UnityEngine.Vector3 newValue) {
        var index = InputComponentsLookup.InputUp;
        var component = CreateComponent<InputUpComponent>(index);
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInputUp() {
        RemoveComponent(InputComponentsLookup.InputUp);
    }
}
