/// <summary>
/// Entity for one dialog or popup. Each field sits at a fixed component index from 0 to 15. Every
/// accessor and mutator for a field uses its own UiComponentsLookup index, so the lookup's constants
/// and arrays must agree, or reads will cast the wrong component.
/// </summary>
public sealed class UiEntity : Entitas.Entity
{

    /// <summary>
    /// Casts whatever sits at the ButtonAction index. Entitas raises an error when that slot is
    /// empty, so test hasButtonAction before reading.
    /// </summary>
    public ButtonActionComponent buttonAction { get { return (ButtonActionComponent)GetComponent(UiComponentsLookup.ButtonAction); } }
    public bool hasButtonAction { get { return HasComponent(UiComponentsLookup.ButtonAction); } }

    /// <summary>
    /// CreateComponent returns a pooled instance for this index when one is free, or a new one
    /// otherwise, so each field is assigned here before AddComponent publishes it. AddComponent
    /// fails if the entity already has this component; use ReplaceButtonAction in that case.
    /// </summary>
    public void AddButtonAction(UnityEngine.Events.UnityAction newValue) {
        var index = UiComponentsLookup.ButtonAction;
        var component = (ButtonActionComponent)CreateComponent(index, typeof(ButtonActionComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// Builds a new component instead of editing the current one, so the entity swaps instances and
    /// raises a replace event. When the component is absent, ReplaceComponent adds it, so this
    /// method works in both states.
    /// </summary>
    public void ReplaceButtonAction(UnityEngine.Events.UnityAction newValue) {
        var index = UiComponentsLookup.ButtonAction;
        var component = (ButtonActionComponent)CreateComponent(index, typeof(ButtonActionComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    /// <summary>
    /// Fails when the entity has no ButtonAction component, so check hasButtonAction first if that
    /// is uncertain.
    /// </summary>
    public void RemoveButtonAction() {
        RemoveComponent(UiComponentsLookup.ButtonAction);
    }

    /// <summary>
    /// The component wraps a list of IButtonActionListener. The single-listener overloads below
    /// edit that same list object in place rather than copying it.
    /// </summary>
    public ButtonActionListenerComponent buttonActionListener { get { return (ButtonActionListenerComponent)GetComponent(UiComponentsLookup.ButtonActionListener); } }
    public bool hasButtonActionListener { get { return HasComponent(UiComponentsLookup.ButtonActionListener); } }

    /// <summary>
    /// The list is stored by reference. A caller that keeps it and edits it later changes the
    /// component without any add or replace event being raised.
    /// </summary>
    public void AddButtonActionListener(System.Collections.Generic.List<IButtonActionListener> newValue) {
        var index = UiComponentsLookup.ButtonActionListener;
        var component = (ButtonActionListenerComponent)CreateComponent(index, typeof(ButtonActionListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceButtonActionListener(System.Collections.Generic.List<IButtonActionListener> newValue) {
        var index = UiComponentsLookup.ButtonActionListener;
        var component = (ButtonActionListenerComponent)CreateComponent(index, typeof(ButtonActionListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveButtonActionListener() {
        RemoveComponent(UiComponentsLookup.ButtonActionListener);
    }

    /// <summary>
    /// Appends to the existing list, or to a new list when the component is missing, then calls
    /// Replace. Replace raises an event even though the list object is unchanged, and adds the
    /// component in the missing case. List.Add accepts duplicates: adding one listener twice leaves
    /// Count at 2, and one removal still leaves it in the list.
    /// </summary>
    public void AddButtonActionListener(IButtonActionListener value) {
        var list = hasButtonActionListener
                ? buttonActionListener.value
                : new System.Collections.Generic.List<IButtonActionListener>();
       list.Add(value);
       ReplaceButtonActionListener(list);
    }

    /// <summary>
    /// The getter is read first, so the component must be present. List.Remove drops only the first
    /// match and does nothing when the listener is absent; the replace still runs in that case.
    /// </summary>
    public void RemoveButtonActionListener(IButtonActionListener value, bool removeComponentWhenEmpty = true) {
        var list = buttonActionListener.value;
        list.Remove(value);
        // Example: the list is [a] and a is removed, so Count becomes 0 and the whole component
        // goes. With removeComponentWhenEmpty set to false, the empty list stays and is replaced.
        if (removeComponentWhenEmpty && list.Count == 0) {
            RemoveButtonActionListener();
        } else {
           ReplaceButtonActionListener(list);
        }
    }

    /// <summary>
    /// Reads the button label. As with every getter of this kind, hasButtonText must be true first.
    /// </summary>
    public ButtonTextComponent buttonText { get { return (ButtonTextComponent)GetComponent(UiComponentsLookup.ButtonText); } }
    public bool hasButtonText { get { return HasComponent(UiComponentsLookup.ButtonText); } }

    /// <summary>
    /// The string, null included, is stored as given, with no check.
    /// </summary>
    public void AddButtonText(string newValue) {
        var index = UiComponentsLookup.ButtonText;
        var component = (ButtonTextComponent)CreateComponent(index, typeof(ButtonTextComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    /// <summary>
    /// A fresh component from CreateComponent carries the new text. Entitas returns the component
    /// it displaces to this index's pool.
    /// </summary>
    public void ReplaceButtonText(string newValue) {
        var index = UiComponentsLookup.ButtonText;
        var component = (ButtonTextComponent)CreateComponent(index, typeof(ButtonTextComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveButtonText() {
        RemoveComponent(UiComponentsLookup.ButtonText);
    }

    /// <summary>
    /// Listeners for ButtonText are held at their own index, separate from the ButtonText value, so
    /// either can exist without the other.
    /// </summary>
    public ButtonTextListenerComponent buttonTextListener { get { return (ButtonTextListenerComponent)GetComponent(UiComponentsLookup.ButtonTextListener); } }
    public bool hasButtonTextListener { get { return HasComponent(UiComponentsLookup.ButtonTextListener); } }

    public void AddButtonTextListener(System.Collections.Generic.List<IButtonTextListener> newValue) {
        var index = UiComponentsLookup.ButtonTextListener;
        var component = (ButtonTextListenerComponent)CreateComponent(index, typeof(ButtonTextListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceButtonTextListener(System.Collections.Generic.List<IButtonTextListener> newValue) {
        var index = UiComponentsLookup.ButtonTextListener;
        var component = (ButtonTextListenerComponent)CreateComponent(index, typeof(ButtonTextListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveButtonTextListener() {
        RemoveComponent(UiComponentsLookup.ButtonTextListener);
    }

    /// <summary>
    /// Follows the same append-then-replace path as AddButtonActionListener. The list read from the
    /// current component is the one that gets mutated.
    /// </summary>
    public void AddButtonTextListener(IButtonTextListener value) {
        var list = hasButtonTextListener
                ? buttonTextListener.value
                : new System.Collections.Generic.List<IButtonTextListener>();
       list.Add(value);
       ReplaceButtonTextListener(list);
    }

    /// <summary>
    /// Fails through the getter when no ButtonTextListener component exists. Removing a listener
    /// that is not in the list still reissues Replace with the unchanged list.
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
    /// Used only when the pool for CloseButton is empty. It is one static instance, so every entity
    /// that receives it from that branch shares the same object.
    /// </summary>
    static readonly CloseButtonComponent closeButtonComponent = new CloseButtonComponent();

      /// <summary>
      /// A flag with no argument: true means the entity holds a component at the CloseButton index,
      /// and false means it does not.
      /// </summary>
      public bool isCloseButton {
          get { return HasComponent(UiComponentsLookup.CloseButton); }
          set {
              // Skipping a set that matches the current state keeps AddComponent from running on
              // an entity that already has the flag, and RemoveComponent from running on one that
              // lacks it. Setting true twice does nothing the second time.
              if (value != isCloseButton) {
                  var index = UiComponentsLookup.CloseButton;
                  if (value) {
                      // Reuses an instance pushed back to this index's pool by an earlier removal
                      // when one exists, before falling back to the shared static.
                      var componentPool = GetComponentPool(index);
                      var component = componentPool.Count > 0
                              ? componentPool.Pop()
                              : closeButtonComponent;

                      AddComponent(index, component);
                  } else {
                      // Entitas pushes the removed component onto this index's pool, where the
                      // next true set can pop it.
                      RemoveComponent(index);
                  }
              }
          }
      }
    /// <summary>
    /// Holds the list of ICloseButtonListener. Unlike isCloseButton, it carries a value, so it uses
    /// Add, Replace and Remove methods instead of a bool.
    /// </summary>
    public CloseButtonListenerComponent closeButtonListener { get { return (CloseButtonListenerComponent)GetComponent(UiComponentsLookup.CloseButtonListener); } }
    public bool hasCloseButtonListener { get { return HasComponent(UiComponentsLookup.CloseButtonListener); } }

    public void AddCloseButtonListener(System.Collections.Generic.List<ICloseButtonListener> newValue) {
        var index = UiComponentsLookup.CloseButtonListener;
        var component = (CloseButtonListenerComponent)CreateComponent(index, typeof(CloseButtonListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceCloseButtonListener(System.Collections.Generic.List<ICloseButtonListener> newValue) {
        var index = UiComponentsLookup.CloseButtonListener;
        var component = (CloseButtonListenerComponent)CreateComponent(index, typeof(CloseButtonListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveCloseButtonListener() {
        RemoveComponent(UiComponentsLookup.CloseButtonListener);
    }

    /// <summary>
    /// Example: with no component, adding listener x creates [x], and Replace adds the component.
    /// Adding y then gives [x, y] in the same list object.
    /// </summary>
    public void AddCloseButtonListener(ICloseButtonListener value) {
        var list = hasCloseButtonListener
                ? closeButtonListener.value
                : new System.Collections.Generic.List<ICloseButtonListener>();
       list.Add(value);
       ReplaceCloseButtonListener(list);
    }

    /// <summary>
    /// The remaining listeners keep their order, since List.Remove shifts later items down.
    /// Removing x from [x, y] leaves [y], and the component stays.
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
    /// Shared fallback instance for the GenericDialog flag, handed out when the pool for that index
    /// is empty.
    /// </summary>
    static readonly GenericDialogComponent genericDialogComponent = new GenericDialogComponent();

      /// <summary>
      /// Uses the same guarded set as isCloseButton, applied to the GenericDialog index. This class
      /// has no listener component for this flag.
      /// </summary>
      public bool isGenericDialog {
          get { return HasComponent(UiComponentsLookup.GenericDialog); }
          set {
              if (value != isGenericDialog) {
                  var index = UiComponentsLookup.GenericDialog;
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

    static readonly GenericPopupComponent genericPopupComponent = new GenericPopupComponent();

      /// <summary>
      /// The setter pops from the pool at the GenericPopup index first, then falls back to the
      /// static genericPopupComponent.
      /// </summary>
      public bool isGenericPopup {
          get { return HasComponent(UiComponentsLookup.GenericPopup); }
          set {
              if (value != isGenericPopup) {
                  var index = UiComponentsLookup.GenericPopup;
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
    /// Pairs with the isGenericPopup flag but lives at its own index, so setting the flag to false
    /// leaves these listeners in place.
    /// </summary>
    public GenericPopupListenerComponent genericPopupListener { get { return (GenericPopupListenerComponent)GetComponent(UiComponentsLookup.GenericPopupListener); } }
    public bool hasGenericPopupListener { get { return HasComponent(UiComponentsLookup.GenericPopupListener); } }

    public void AddGenericPopupListener(System.Collections.Generic.List<IGenericPopupListener> newValue) {
        var index = UiComponentsLookup.GenericPopupListener;
        var component = (GenericPopupListenerComponent)CreateComponent(index, typeof(GenericPopupListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceGenericPopupListener(System.Collections.Generic.List<IGenericPopupListener> newValue) {
        var index = UiComponentsLookup.GenericPopupListener;
        var component = (GenericPopupListenerComponent)CreateComponent(index, typeof(GenericPopupListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveGenericPopupListener() {
        RemoveComponent(UiComponentsLookup.GenericPopupListener);
    }

    /// <summary>
    /// Adding while the component exists mutates the list held by the current component; that list
    /// object is then wrapped by the new component that Replace installs.
    /// </summary>
    public void AddGenericPopupListener(IGenericPopupListener value) {
        var list = hasGenericPopupListener
                ? genericPopupListener.value
                : new System.Collections.Generic.List<IGenericPopupListener>();
       list.Add(value);
       ReplaceGenericPopupListener(list);
    }

    /// <summary>
    /// With removeComponentWhenEmpty set to false, the entity keeps a GenericPopupListener
    /// component holding an empty list, so hasGenericPopupListener stays true.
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

    /// <summary>
    /// InfoImage keeps a Sprite in a field named sprite rather than value; the Add and Replace
    /// methods below assign that field.
    /// </summary>
    public InfoImageComponent infoImage { get { return (InfoImageComponent)GetComponent(UiComponentsLookup.InfoImage); } }
    public bool hasInfoImage { get { return HasComponent(UiComponentsLookup.InfoImage); } }

    /// <summary>
    /// A null sprite is stored as passed. AddComponent fails if an InfoImage component is already
    /// present.
    /// </summary>
    public void AddInfoImage(UnityEngine.Sprite newSprite) {
        var index = UiComponentsLookup.InfoImage;
        var component = (InfoImageComponent)CreateComponent(index, typeof(InfoImageComponent));
        component.sprite = newSprite;
        AddComponent(index, component);
    }

    /// <summary>
    /// Swapping sprites always goes through a new component, so code that kept the old
    /// InfoImageComponent still sees the old sprite until the pool reuses that instance.
    /// </summary>
    public void ReplaceInfoImage(UnityEngine.Sprite newSprite) {
        var index = UiComponentsLookup.InfoImage;
        var component = (InfoImageComponent)CreateComponent(index, typeof(InfoImageComponent));
        component.sprite = newSprite;
        ReplaceComponent(index, component);
    }

    public void RemoveInfoImage() {
        RemoveComponent(UiComponentsLookup.InfoImage);
    }

    /// <summary>
    /// Listener list for InfoImage, managed the same way as the other listener components, at its
    /// own index.
    /// </summary>
    public InfoImageListenerComponent infoImageListener { get { return (InfoImageListenerComponent)GetComponent(UiComponentsLookup.InfoImageListener); } }
    public bool hasInfoImageListener { get { return HasComponent(UiComponentsLookup.InfoImageListener); } }

    public void AddInfoImageListener(System.Collections.Generic.List<IInfoImageListener> newValue) {
        var index = UiComponentsLookup.InfoImageListener;
        var component = (InfoImageListenerComponent)CreateComponent(index, typeof(InfoImageListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInfoImageListener(System.Collections.Generic.List<IInfoImageListener> newValue) {
        var index = UiComponentsLookup.InfoImageListener;
        var component = (InfoImageListenerComponent)CreateComponent(index, typeof(InfoImageListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInfoImageListener() {
        RemoveComponent(UiComponentsLookup.InfoImageListener);
    }

    /// <summary>
    /// If no InfoImageListener component exists, a new list is created, and
    /// ReplaceInfoImageListener adds the component rather than replacing it.
    /// </summary>
    public void AddInfoImageListener(IInfoImageListener value) {
        var list = hasInfoImageListener
                ? infoImageListener.value
                : new System.Collections.Generic.List<IInfoImageListener>();
       list.Add(value);
       ReplaceInfoImageListener(list);
    }

    /// <summary>
    /// The default removeComponentWhenEmpty of true means removing the only listener also removes
    /// the InfoImageListener component itself.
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

    /// <summary>
    /// Reads the info text value. The component must be present, or the getter fails.
    /// </summary>
    public InfoTextComponent infoText { get { return (InfoTextComponent)GetComponent(UiComponentsLookup.InfoText); } }
    public bool hasInfoText { get { return HasComponent(UiComponentsLookup.InfoText); } }

    /// <summary>
    /// Stores the text as given. Call ReplaceInfoText instead when the entity may already hold
    /// InfoText.
    /// </summary>
    public void AddInfoText(string newValue) {
        var index = UiComponentsLookup.InfoText;
        var component = (InfoTextComponent)CreateComponent(index, typeof(InfoTextComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInfoText(string newValue) {
        var index = UiComponentsLookup.InfoText;
        var component = (InfoTextComponent)CreateComponent(index, typeof(InfoTextComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInfoText() {
        RemoveComponent(UiComponentsLookup.InfoText);
    }

    /// <summary>
    /// InfoTextListener is independent of InfoText, so listeners can be attached before any text is
    /// set.
    /// </summary>
    public InfoTextListenerComponent infoTextListener { get { return (InfoTextListenerComponent)GetComponent(UiComponentsLookup.InfoTextListener); } }
    public bool hasInfoTextListener { get { return HasComponent(UiComponentsLookup.InfoTextListener); } }

    public void AddInfoTextListener(System.Collections.Generic.List<IInfoTextListener> newValue) {
        var index = UiComponentsLookup.InfoTextListener;
        var component = (InfoTextListenerComponent)CreateComponent(index, typeof(InfoTextListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceInfoTextListener(System.Collections.Generic.List<IInfoTextListener> newValue) {
        var index = UiComponentsLookup.InfoTextListener;
        var component = (InfoTextListenerComponent)CreateComponent(index, typeof(InfoTextListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveInfoTextListener() {
        RemoveComponent(UiComponentsLookup.InfoTextListener);
    }

    /// <summary>
    /// Example: two calls with listeners p and q give [p, q], and each call raises its own replace
    /// event.
    /// </summary>
    public void AddInfoTextListener(IInfoTextListener value) {
        var list = hasInfoTextListener
                ? infoTextListener.value
                : new System.Collections.Generic.List<IInfoTextListener>();
       list.Add(value);
       ReplaceInfoTextListener(list);
    }

    /// <summary>
    /// Removing q from [p, q] leaves [p] and keeps the component. Removing p afterwards empties the
    /// list and, by default, removes the component.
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
    /// SelectedItem stores an id string in a field named id. This class has no listener component
    /// for it.
    /// </summary>
    public SelectedItemComponent selectedItem { get { return (SelectedItemComponent)GetComponent(UiComponentsLookup.SelectedItem); } }
    public bool hasSelectedItem { get { return HasComponent(UiComponentsLookup.SelectedItem); } }

    /// <summary>
    /// The id is stored as given; nothing here checks it against any known item.
    /// </summary>
    public void AddSelectedItem(string newId) {
        var index = UiComponentsLookup.SelectedItem;
        var component = (SelectedItemComponent)CreateComponent(index, typeof(SelectedItemComponent));
        component.id = newId;
        AddComponent(index, component);
    }

    /// <summary>
    /// Replacing with the same id still builds a new component and raises a replace event.
    /// </summary>
    public void ReplaceSelectedItem(string newId) {
        var index = UiComponentsLookup.SelectedItem;
        var component = (SelectedItemComponent)CreateComponent(index, typeof(SelectedItemComponent));
        component.id = newId;
        ReplaceComponent(index, component);
    }

    public void RemoveSelectedItem() {
        RemoveComponent(UiComponentsLookup.SelectedItem);
    }

    /// <summary>
    /// Reads the title string; hasTitleText must be checked first.
    /// </summary>
    public TitleTextComponent titleText { get { return (TitleTextComponent)GetComponent(UiComponentsLookup.TitleText); } }
    public bool hasTitleText { get { return HasComponent(UiComponentsLookup.TitleText); } }

    /// <summary>
    /// AddComponent fails when TitleText is already present, so ReplaceTitleText is the call to use
    /// when that state is unknown.
    /// </summary>
    public void AddTitleText(string newValue) {
        var index = UiComponentsLookup.TitleText;
        var component = (TitleTextComponent)CreateComponent(index, typeof(TitleTextComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTitleText(string newValue) {
        var index = UiComponentsLookup.TitleText;
        var component = (TitleTextComponent)CreateComponent(index, typeof(TitleTextComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTitleText() {
        RemoveComponent(UiComponentsLookup.TitleText);
    }

    /// <summary>
    /// Listener list for TitleText, stored at its own index like every other listener component in
    /// this class.
    /// </summary>
    public TitleTextListenerComponent titleTextListener { get { return (TitleTextListenerComponent)GetComponent(UiComponentsLookup.TitleTextListener); } }
    public bool hasTitleTextListener { get { return HasComponent(UiComponentsLookup.TitleTextListener); } }

    public void AddTitleTextListener(System.Collections.Generic.List<ITitleTextListener> newValue) {
        var index = UiComponentsLookup.TitleTextListener;
        var component = (TitleTextListenerComponent)CreateComponent(index, typeof(TitleTextListenerComponent));
        component.value = newValue;
        AddComponent(index, component);
    }

    public void ReplaceTitleTextListener(System.Collections.Generic.List<ITitleTextListener> newValue) {
        var index = UiComponentsLookup.TitleTextListener;
        var component = (TitleTextListenerComponent)CreateComponent(index, typeof(TitleTextListenerComponent));
        component.value = newValue;
        ReplaceComponent(index, component);
    }

    public void RemoveTitleTextListener() {
        RemoveComponent(UiComponentsLookup.TitleTextListener);
    }

    /// <summary>
    /// Duplicates are not filtered, so a listener added twice appears twice in the list.
    /// </summary>
    public void AddTitleTextListener(ITitleTextListener value) {
        var list = hasTitleTextListener
                ? titleTextListener.value
                : new System.Collections.Generic.List<ITitleTextListener>();
       list.Add(value);
       ReplaceTitleTextListener(list);
    }

    /// <summary>
    /// By default the last removal also drops the component, so a later AddTitleTextListener with a
    /// single listener starts a new list.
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
