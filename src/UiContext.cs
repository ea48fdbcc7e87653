/// <summary>
/// Holds the Ui-context entities and adds shortcuts for components kept on at most one entity:
/// ButtonAction, ButtonText, InfoImage, InfoText, SelectedItem and TitleText with values, and
/// CloseButton, GenericDialog and GenericPopup as flags. Each entity lookup runs GetGroup with the
/// matching UiMatcher entry and GetSingleEntity, which returns null when nothing matches. Valued
/// components follow a Set, Replace and Remove trio in which Set refuses a second entity and
/// Replace falls back to Set; flags are toggled through an is* property. Remove* and clearing a
/// flag destroy the entity, so any other component on it is lost as well.
/// </summary>
public sealed class UiContext : Entitas.Context<UiEntity> {

    /// <summary>
    /// Same setup as PlayerContext, but sized and named from UiComponentsLookup; creation indices
    /// again start at 0, and every entity gets a SafeAERC reference counter.
    /// </summary>
    public UiContext()
        : base(
            UiComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Ui",
                UiComponentsLookup.componentNames,
                UiComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }

    /// <summary>
    /// Null when no entity has ButtonAction; more than one match makes GetSingleEntity throw.
    /// </summary>
    public UiEntity buttonActionEntity { get { return GetGroup(UiMatcher.ButtonAction).GetSingleEntity(); } }
    /// <summary>
    /// Reads through buttonActionEntity without a null check, so it throws when hasButtonAction is
    /// false.
    /// </summary>
    public ButtonActionComponent buttonAction { get { return buttonActionEntity.buttonAction; } }
    public bool hasButtonAction { get { return buttonActionEntity != null; } }

    public UiEntity SetButtonAction(UnityEngine.Events.UnityAction newValue) {
        if (hasButtonAction) {
            // Fails rather than adding a second ButtonAction entity, which would break every later
            // buttonActionEntity lookup.
            throw new Entitas.EntitasException("Could not set ButtonAction!\n" + this + " already has an entity with ButtonActionComponent!",
                "You should check if the context already has a buttonActionEntity before setting it or use context.ReplaceButtonAction().");
        }
        var entity = CreateEntity();
        // The UnityAction delegate is stored as given; nothing in this context invokes it.
        entity.AddButtonAction(newValue);
        return entity;
    }

    public void ReplaceButtonAction(UnityEngine.Events.UnityAction newValue) {
        var entity = buttonActionEntity;
        if (entity == null) {
            // With no entity yet, Replace goes through Set, so one call works whether or not a
            // ButtonAction entity exists.
            entity = SetButtonAction(newValue);
        } else {
            entity.ReplaceButtonAction(newValue);
        }
    }

    public void RemoveButtonAction() {
        // Destroys the entity, not just the component; with no entity the null reference throws.
        buttonActionEntity.Destroy();
    }

    public UiEntity buttonTextEntity { get { return GetGroup(UiMatcher.ButtonText).GetSingleEntity(); } }
    public ButtonTextComponent buttonText { get { return buttonTextEntity.buttonText; } }
    public bool hasButtonText { get { return buttonTextEntity != null; } }

    public UiEntity SetButtonText(string newValue) {
        if (hasButtonText) {
            throw new Entitas.EntitasException("Could not set ButtonText!\n" + this + " already has an entity with ButtonTextComponent!",
                "You should check if the context already has a buttonTextEntity before setting it or use context.ReplaceButtonText().");
        }
        var entity = CreateEntity();
        // Through these shortcuts ButtonText and ButtonAction end up on separate entities, since
        // each Set creates its own.
        entity.AddButtonText(newValue);
        return entity;
    }

    public void ReplaceButtonText(string newValue) {
        var entity = buttonTextEntity;
        if (entity == null) {
            entity = SetButtonText(newValue);
        } else {
            entity.ReplaceButtonText(newValue);
        }
    }

    public void RemoveButtonText() {
        // If ButtonText sits on an entity that also holds other components, those are destroyed
        // with it.
        buttonTextEntity.Destroy();
    }

    public UiEntity closeButtonEntity { get { return GetGroup(UiMatcher.CloseButton).GetSingleEntity(); } }

    public bool isCloseButton {
        get { return closeButtonEntity != null; }
        set {
            var entity = closeButtonEntity;
            // Only a change of state acts: true with no entity creates one, false with an entity
            // destroys it, and the other two cases do nothing.
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isCloseButton = true;
                } else {
                    // Clearing the flag destroys the whole entity rather than just unsetting the
                    // flag on it.
                    entity.Destroy();
                }
            }
        }
    }

    public UiEntity genericDialogEntity { get { return GetGroup(UiMatcher.GenericDialog).GetSingleEntity(); } }

    public bool isGenericDialog {
        get { return genericDialogEntity != null; }
        set {
            var entity = genericDialogEntity;
            if (value != (entity != null)) {
                if (value) {
                    // The new entity holds only the GenericDialog flag; setting isGenericDialog =
                    // true twice still leaves one entity.
                    CreateEntity().isGenericDialog = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public UiEntity genericPopupEntity { get { return GetGroup(UiMatcher.GenericPopup).GetSingleEntity(); } }

    public bool isGenericPopup {
        get { return genericPopupEntity != null; }
        set {
            var entity = genericPopupEntity;
            if (value != (entity != null)) {
                if (value) {
                    // Same toggle as the other flags; isGenericPopup = false with no popup entity
                    // changes nothing.
                    CreateEntity().isGenericPopup = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    public UiEntity infoImageEntity { get { return GetGroup(UiMatcher.InfoImage).GetSingleEntity(); } }
    public InfoImageComponent infoImage { get { return infoImageEntity.infoImage; } }
    public bool hasInfoImage { get { return infoImageEntity != null; } }

    public UiEntity SetInfoImage(UnityEngine.Sprite newSprite) {
        if (hasInfoImage) {
            throw new Entitas.EntitasException("Could not set InfoImage!\n" + this + " already has an entity with InfoImageComponent!",
                "You should check if the context already has a infoImageEntity before setting it or use context.ReplaceInfoImage().");
        }
        var entity = CreateEntity();
        // The Sprite reference goes onto a fresh entity holding only InfoImage.
        entity.AddInfoImage(newSprite);
        return entity;
    }

    public void ReplaceInfoImage(UnityEngine.Sprite newSprite) {
        var entity = infoImageEntity;
        if (entity == null) {
            entity = SetInfoImage(newSprite);
        } else {
            // Updates the existing entity's InfoImage in place instead of creating a second
            // entity.
            entity.ReplaceInfoImage(newSprite);
        }
    }

    public void RemoveInfoImage() {
        infoImageEntity.Destroy();
    }

    public UiEntity infoTextEntity { get { return GetGroup(UiMatcher.InfoText).GetSingleEntity(); } }
    public InfoTextComponent infoText { get { return infoTextEntity.infoText; } }
    public bool hasInfoText { get { return infoTextEntity != null; } }

    public UiEntity SetInfoText(string newValue) {
        if (hasInfoText) {
            throw new Entitas.EntitasException("Could not set InfoText!\n" + this + " already has an entity with InfoTextComponent!",
                "You should check if the context already has a infoTextEntity before setting it or use context.ReplaceInfoText().");
        }
        var entity = CreateEntity();
        entity.AddInfoText(newValue);
        return entity;
    }

    public void ReplaceInfoText(string newValue) {
        var entity = infoTextEntity;
        if (entity == null) {
            entity = SetInfoText(newValue);
        } else {
            entity.ReplaceInfoText(newValue);
        }
    }

    public void RemoveInfoText() {
        infoTextEntity.Destroy();
    }

    public UiEntity selectedItemEntity { get { return GetGroup(UiMatcher.SelectedItem).GetSingleEntity(); } }
    public SelectedItemComponent selectedItem { get { return selectedItemEntity.selectedItem; } }
    public bool hasSelectedItem { get { return selectedItemEntity != null; } }

    public UiEntity SetSelectedItem(string newId) {
        if (hasSelectedItem) {
            throw new Entitas.EntitasException("Could not set SelectedItem!\n" + this + " already has an entity with SelectedItemComponent!",
                "You should check if the context already has a selectedItemEntity before setting it or use context.ReplaceSelectedItem().");
        }
        var entity = CreateEntity();
        // SelectedItem stores one id string; calling SetSelectedItem again while one exists
        // throws, so ReplaceSelectedItem is the way to change the selection.
        entity.AddSelectedItem(newId);
        return entity;
    }

    public void ReplaceSelectedItem(string newId) {
        var entity = selectedItemEntity;
        if (entity == null) {
            entity = SetSelectedItem(newId);
        } else {
            entity.ReplaceSelectedItem(newId);
        }
    }

    public void RemoveSelectedItem() {
        // Clears the selection by destroying its entity, after which hasSelectedItem reads false.
        selectedItemEntity.Destroy();
    }

    public UiEntity titleTextEntity { get { return GetGroup(UiMatcher.TitleText).GetSingleEntity(); } }
    public TitleTextComponent titleText { get { return titleTextEntity.titleText; } }
    public bool hasTitleText { get { return titleTextEntity != null; } }

    public UiEntity SetTitleText(string newValue) {
        if (hasTitleText) {
            throw new Entitas.EntitasException("Could not set TitleText!\n" + this + " already has an entity with TitleTextComponent!",
                "You should check if the context already has a titleTextEntity before setting it or use context.ReplaceTitleText().");
        }
        var entity = CreateEntity();
        // TitleText lands on its own entity, apart from ButtonText and InfoText even though all
        // three hold a string.
        entity.AddTitleText(newValue);
        return entity;
    }

    public void ReplaceTitleText(string newValue) {
        var entity = titleTextEntity;
        if (entity == null) {
            entity = SetTitleText(newValue);
        } else {
            entity.ReplaceTitleText(newValue);
        }
    }

    public void RemoveTitleText() {
        // Like every Remove here, this needs hasTitleText to be true; otherwise the null entity
        // throws.
        titleTextEntity.Destroy();
    }
}
