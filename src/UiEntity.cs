/// <summary>
/// Entity for one dialog or popup. Each field sits at a fixed component index from 0 to 15. Every
/// accessor and mutator for a field repeats its own index literal, so renumbering one field means
/// changing every literal for it together, or reads will cast the wrong component.
/// </summary>
public sealed class UiEntity : Entitas.Entity
{

    /// <summary>
    /// Index 0 must match the index used in the add, replace and remove calls below. The cast fails
    /// if another component type is stored there.
    /// </summary>
    public ButtonActionComponent buttonAction { get { return (ButtonActionComponent)GetComponent(0); } }
    public bool hasButtonAction { get { return HasComponent(0); } }

    /// <summary>
    /// The component is assigned before AddComponent, so anyone notified of the add sees a filled
    /// component. CreateComponent may hand back a reused instance, so every field must be set here.
    /// </summary>
    public void AddButtonAction(UnityEngine.Events.UnityAction newValue) {
        var index = 0;
        var component = (ButtonActionComponent)CreateComponent(index, typeof(ButtonActionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Unlike Add, this works whether or not the component is already present. It always goes
    /// through ReplaceComponent, so replace notifications fire even when newValue equals the
    /// current value.
    /// </summary>
    public void ReplaceButtonAction(UnityEngine.Events.UnityAction newValue) {
        var index = 0;
        var component = (ButtonActionComponent)CreateComponent(index, typeof(ButtonActionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveButtonAction() {
        RemoveComponent(0);
    }

    public ButtonActionListenerComponent buttonActionListener { get { return (ButtonActionListenerComponent)GetComponent(1); } }
    public bool hasButtonActionListener { get { return HasComponent(1); } }

    public void AddButtonActionListener(System.Collections.Generic.List<IButtonActionListener> newValue) {
        var index = 1;
        var component = (ButtonActionListenerComponent)CreateComponent(index, typeof(ButtonActionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceButtonActionListener(System.Collections.Generic.List<IButtonActionListener> newValue) {
        var index = 1;
        var component = (ButtonActionListenerComponent)CreateComponent(index, typeof(ButtonActionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveButtonActionListener() {
        RemoveComponent(1);
    }

    /// <summary>
    /// Reuses the list already stored, so earlier subscribers stay registered. The same listener
    /// can be added more than once, and it is then notified once per copy. The replace call runs
    /// even though the list object may be unchanged, because that call is what creates the
    /// component on the first add and announces the change.
    /// </summary>
    public void AddButtonActionListener(IButtonActionListener value) {
        var list = hasButtonActionListener
                ? buttonActionListener.value
                : new System.Collections.Generic.List<IButtonActionListener>();
       list.Add(value);
       ReplaceButtonActionListener(list);
    }

    /// <summary>
    /// Needs the listener component to be present, since the list is read without a
    /// hasButtonActionListener check. List.Remove drops only the first matching entry, so a
    /// listener added twice needs two calls. An unknown listener leaves the list as it is but still
    /// triggers a replace. With removeComponentWhenEmpty false, an empty list stays attached.
    /// </summary>
    public void RemoveButtonActionListener(IButtonActionListener value, bool removeComponentWhenEmpty = true) {
        var list = buttonActionListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveButtonActionListener();
        } else {
           ReplaceButtonActionListener(list);
        }
    }

    public ButtonTextComponent buttonText { get { return (ButtonTextComponent)GetComponent(2); } }
    public bool hasButtonText { get { return HasComponent(2); } }

    public void AddButtonText(string newValue) {
        var index = 2;
        var component = (ButtonTextComponent)CreateComponent(index, typeof(ButtonTextComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceButtonText(string newValue) {
        var index = 2;
        var component = (ButtonTextComponent)CreateComponent(index, typeof(ButtonTextComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveButtonText() {
        RemoveComponent(2);
    }

    public ButtonTextListenerComponent buttonTextListener { get { return (ButtonTextListenerComponent)GetComponent(3); } }
    public bool hasButtonTextListener { get { return HasComponent(3); } }

    public void AddButtonTextListener(System.Collections.Generic.List<IButtonTextListener> newValue) {
        var index = 3;
        var component = (ButtonTextListenerComponent)CreateComponent(index, typeof(ButtonTextListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceButtonTextListener(System.Collections.Generic.List<IButtonTextListener> newValue) {
        var index = 3;
        var component = (ButtonTextListenerComponent)CreateComponent(index, typeof(ButtonTextListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveButtonTextListener() {
        RemoveComponent(3);
    }

    /// <summary>
    /// Same shared-list rules as AddButtonActionListener: existing subscribers are kept, duplicates
    /// are allowed, and a replace is always issued.
    /// </summary>
    public void AddButtonTextListener(IButtonTextListener value) {
        var list = hasButtonTextListener
                ? buttonTextListener.value
                : new System.Collections.Generic.List<IButtonTextListener>();
       list.Add(value);
       ReplaceButtonTextListener(list);
    }

    /// <summary>
    /// Same preconditions as RemoveButtonActionListener: the component must exist, and one call
    /// removes one copy.
    /// </summary>
    public void RemoveButtonTextListener(IButtonTextListener value, bool removeComponentWhenEmpty = true) {
        var list = buttonTextListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveButtonTextListener();
        } else {
           ReplaceButtonTextListener(list);
        }
    }

    /// <summary>
    /// One instance is shared by every entity whenever the pool is empty. The flag component
    /// therefore must not carry per-entity state.
    /// </summary>
    static readonly CloseButtonComponent closeButtonComponent = new CloseButtonComponent();

      public bool isCloseButton {
          get { return HasComponent(4); }
          set {
              // Setting the flag to its current value does nothing. This keeps AddComponent from
              // running on a component that is already present, and keeps RemoveComponent from
              // running on one that is absent.
              if (value != isCloseButton) {
                  var index = 4;
                  if (value) {
                      var componentPool = GetComponentPool(index);
                      // A pooled instance is preferred; the shared static instance is used only
                      // when the pool is empty.
                      var component = componentPool.Count > 0
                              ? componentPool.Pop()
                              : closeButtonComponent;

                      AddComponent(index, component);
                  } else {
                      RemoveComponent(index);
                  }
              }
          }
      }
    public CloseButtonListenerComponent closeButtonListener { get { return (CloseButtonListenerComponent)GetComponent(5); } }
    public bool hasCloseButtonListener { get { return HasComponent(5); } }

    public void AddCloseButtonListener(System.Collections.Generic.List<ICloseButtonListener> newValue) {
        var index = 5;
        var component = (CloseButtonListenerComponent)CreateComponent(index, typeof(CloseButtonListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCloseButtonListener(System.Collections.Generic.List<ICloseButtonListener> newValue) {
        var index = 5;
        var component = (CloseButtonListenerComponent)CreateComponent(index, typeof(CloseButtonListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCloseButtonListener() {
        RemoveComponent(5);
    }

    /// <summary>
    /// Same shared-list rules as AddButtonActionListener.
    /// </summary>
    public void AddCloseButtonListener(ICloseButtonListener value) {
        var list = hasCloseButtonListener
                ? closeButtonListener.value
                : new System.Collections.Generic.List<ICloseButtonListener>();
       list.Add(value);
       ReplaceCloseButtonListener(list);
    }

    /// <summary>
    /// Same preconditions as RemoveButtonActionListener.
    /// </summary>
    public void RemoveCloseButtonListener(ICloseButtonListener value, bool removeComponentWhenEmpty = true) {
        var list = closeButtonListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveCloseButtonListener();
        } else {
           ReplaceCloseButtonListener(list);
        }
    }

    /// <summary>
    /// Shared by every entity when the pool is empty, so it must stay stateless like
    /// closeButtonComponent.
    /// </summary>
    static readonly GenericDialogComponent genericDialogComponent = new GenericDialogComponent();

      public bool isGenericDialog {
          get { return HasComponent(6); }
          set {
              // The flag setter only changes the entity when the value actually changes.
              if (value != isGenericDialog) {
                  var index = 6;
                  if (value) {
                      var componentPool = GetComponentPool(index);
                      var component = componentPool.Count > 0
                              ? componentPool.Pop()
                              : genericDialogComponent;

                      AddComponent(index, component);
                  } else {
                      RemoveComponent(index);
                  }
              }
          }
      }

    /// <summary>
    /// Shared by every entity when the pool is empty, so it must stay stateless.
    /// </summary>
    static readonly GenericPopupComponent genericPopupComponent = new GenericPopupComponent();

      public bool isGenericPopup {
          get { return HasComponent(7); }
          set {
              if (value != isGenericPopup) {
                  var index = 7;
                  if (value) {
                      var componentPool = GetComponentPool(index);
                      var component = componentPool.Count > 0
                              ? componentPool.Pop()
                              : genericPopupComponent;

                      AddComponent(index, component);
                  } else {
                      RemoveComponent(index);
                  }
              }
          }
      }
    /// <summary>
    /// This listener list pairs with the isGenericPopup flag at index 7, not with a value
    /// component.
    /// </summary>
    public GenericPopupListenerComponent genericPopupListener { get { return (GenericPopupListenerComponent)GetComponent(8); } }
    public bool hasGenericPopupListener { get { return HasComponent(8); } }

    public void AddGenericPopupListener(System.Collections.Generic.List<IGenericPopupListener> newValue) {
        var index = 8;
        var component = (GenericPopupListenerComponent)CreateComponent(index, typeof(GenericPopupListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGenericPopupListener(System.Collections.Generic.List<IGenericPopupListener> newValue) {
        var index = 8;
        var component = (GenericPopupListenerComponent)CreateComponent(index, typeof(GenericPopupListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGenericPopupListener() {
        RemoveComponent(8);
    }

    /// <summary>
    /// Same shared-list rules as AddButtonActionListener.
    /// </summary>
    public void AddGenericPopupListener(IGenericPopupListener value) {
        var list = hasGenericPopupListener
                ? genericPopupListener.value
                : new System.Collections.Generic.List<IGenericPopupListener>();
       list.Add(value);
       ReplaceGenericPopupListener(list);
    }

    /// <summary>
    /// Same preconditions as RemoveButtonActionListener.
    /// </summary>
    public void RemoveGenericPopupListener(IGenericPopupListener value, bool removeComponentWhenEmpty = true) {
        var list = genericPopupListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveGenericPopupListener();
        } else {
           ReplaceGenericPopupListener(list);
        }
    }

    public InfoImageComponent infoImage { get { return (InfoImageComponent)GetComponent(9); } }
    public bool hasInfoImage { get { return HasComponent(9); } }

    /// <summary>
    /// The parameter is written to the sprite field rather than value, unlike the text fields.
    /// </summary>
    public void AddInfoImage(UnityEngine.Sprite newSprite) {
        var index = 9;
        var component = (InfoImageComponent)CreateComponent(index, typeof(InfoImageComponent));
        component.sprite = newSprite;
        AddComponent(index, component);
    }

    public void ReplaceInfoImage(UnityEngine.Sprite newSprite) {
        var index = 9;
        var component = (InfoImageComponent)CreateComponent(index, typeof(InfoImageComponent));
        component.sprite = newSprite;
        ReplaceComponent(index, component);
    }

    public void RemoveInfoImage() {
        RemoveComponent(9);
    }

    public InfoImageListenerComponent infoImageListener { get { return (InfoImageListenerComponent)GetComponent(10); } }
    public bool hasInfoImageListener { get { return HasComponent(10); } }

    public void AddInfoImageListener(System.Collections.Generic.List<IInfoImageListener> newValue) {
        var index = 10;
        var component = (InfoImageListenerComponent)CreateComponent(index, typeof(InfoImageListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInfoImageListener(System.Collections.Generic.List<IInfoImageListener> newValue) {
        var index = 10;
        var component = (InfoImageListenerComponent)CreateComponent(index, typeof(InfoImageListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInfoImageListener() {
        RemoveComponent(10);
    }

    /// <summary>
    /// Same shared-list rules as AddButtonActionListener.
    /// </summary>
    public void AddInfoImageListener(IInfoImageListener value) {
        var list = hasInfoImageListener
                ? infoImageListener.value
                : new System.Collections.Generic.List<IInfoImageListener>();
       list.Add(value);
       ReplaceInfoImageListener(list);
    }

    /// <summary>
    /// Same preconditions as RemoveButtonActionListener.
    /// </summary>
    public void RemoveInfoImageListener(IInfoImageListener value, bool removeComponentWhenEmpty = true) {
        var list = infoImageListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveInfoImageListener();
        } else {
           ReplaceInfoImageListener(list);
        }
    }

    public InfoTextComponent infoText { get { return (InfoTextComponent)GetComponent(11); } }
    public bool hasInfoText { get { return HasComponent(11); } }

    public void AddInfoText(string newValue) {
        var index = 11;
        var component = (InfoTextComponent)CreateComponent(index, typeof(InfoTextComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInfoText(string newValue) {
        var index = 11;
        var component = (InfoTextComponent)CreateComponent(index, typeof(InfoTextComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInfoText() {
        RemoveComponent(11);
    }

    public InfoTextListenerComponent infoTextListener { get { return (InfoTextListenerComponent)GetComponent(12); } }
    public bool hasInfoTextListener { get { return HasComponent(12); } }

    public void AddInfoTextListener(System.Collections.Generic.List<IInfoTextListener> newValue) {
        var index = 12;
        var component = (InfoTextListenerComponent)CreateComponent(index, typeof(InfoTextListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInfoTextListener(System.Collections.Generic.List<IInfoTextListener> newValue) {
        var index = 12;
        var component = (InfoTextListenerComponent)CreateComponent(index, typeof(InfoTextListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInfoTextListener() {
        RemoveComponent(12);
    }

    /// <summary>
    /// Same shared-list rules as AddButtonActionListener.
    /// </summary>
    public void AddInfoTextListener(IInfoTextListener value) {
        var list = hasInfoTextListener
                ? infoTextListener.value
                : new System.Collections.Generic.List<IInfoTextListener>();
       list.Add(value);
       ReplaceInfoTextListener(list);
    }

    /// <summary>
    /// Same preconditions as RemoveButtonActionListener.
    /// </summary>
    public void RemoveInfoTextListener(IInfoTextListener value, bool removeComponentWhenEmpty = true) {
        var list = infoTextListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveInfoTextListener();
        } else {
           ReplaceInfoTextListener(list);
        }
    }

    /// <summary>
    /// Unlike the text and image fields, the selected item has no listener list on this entity. Its
    /// value is stored in id.
    /// </summary>
    public SelectedItemComponent selectedItem { get { return (SelectedItemComponent)GetComponent(13); } }
    public bool hasSelectedItem { get { return HasComponent(13); } }

    public void AddSelectedItem(string newId) {
        var index = 13;
        var component = (SelectedItemComponent)CreateComponent(index, typeof(SelectedItemComponent));
        component.id = newId;
        AddComponent(index, component);
    }

    public void ReplaceSelectedItem(string newId) {
        var index = 13;
        var component = (SelectedItemComponent)CreateComponent(index, typeof(SelectedItemComponent));
        component.id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveSelectedItem() {
        RemoveComponent(13);
    }

    public TitleTextComponent titleText { get { return (TitleTextComponent)GetComponent(14); } }
    public bool hasTitleText { get { return HasComponent(14); } }

    public void AddTitleText(string newValue) {
        var index = 14;
        var component = (TitleTextComponent)CreateComponent(index, typeof(TitleTextComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTitleText(string newValue) {
        var index = 14;
        var component = (TitleTextComponent)CreateComponent(index, typeof(TitleTextComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTitleText() {
        RemoveComponent(14);
    }

    public TitleTextListenerComponent titleTextListener { get { return (TitleTextListenerComponent)GetComponent(15); } }
    public bool hasTitleTextListener { get { return HasComponent(15); } }

    public void AddTitleTextListener(System.Collections.Generic.List<ITitleTextListener> newValue) {
        var index = 15;
        var component = (TitleTextListenerComponent)CreateComponent(index, typeof(TitleTextListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTitleTextListener(System.Collections.Generic.List<ITitleTextListener> newValue) {
        var index = 15;
        var component = (TitleTextListenerComponent)CreateComponent(index, typeof(TitleTextListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTitleTextListener() {
        RemoveComponent(15);
    }

    /// <summary>
    /// Same shared-list rules as AddButtonActionListener.
    /// </summary>
    public void AddTitleTextListener(ITitleTextListener value) {
        var list = hasTitleTextListener
                ? titleTextListener.value
                : new System.Collections.Generic.List<ITitleTextListener>();
       list.Add(value);
       ReplaceTitleTextListener(list);
    }

    /// <summary>
    /// Same preconditions as RemoveButtonActionListener.
    /// </summary>
    public void RemoveTitleTextListener(ITitleTextListener value, bool removeComponentWhenEmpty = true) {
        var list = titleTextListener.value;
        list.Remove(value);
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveTitleTextListener();
        } else {
           ReplaceTitleTextListener(list);
        }
    }
}
