/*
 * Shows a text-only dialog whose message comes from the shared UI context's generic dialog entity,
 * read on each appearance; tapping the background closes it. The background color follows the
 * current theme on appearance and on theme changes, through a listener registered on a new player
 * entity.
 */
using BrataRen.MenuSystem;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GenericDialog : Menu, IThemeListener
{
    [SerializeField]
    private GameObject background;
    [SerializeField]
    private TextMeshProUGUI text;

    protected override void InitBeforeEnable()
    {
        base.InitBeforeEnable();
        // The background object must carry both a Button and an Image component, since both are
        // fetched with GetComponent.
        background.GetComponent<Button>().onClick.AddListener(OnClickBackground);
        Contexts.sharedInstance.player.CreateEntity().AddThemeListener(this);
    }

    protected override void OnBeforeAppear()
    {
        base.OnBeforeAppear();
        UpdateTheme();
        text.text = Contexts.sharedInstance.ui.genericDialogEntity.infoText.value;
    }

    private void OnClickBackground()
    {
        menuManager.Close<GenericDialog>();
    }

    public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
    {
        UpdateTheme();
    }

    private void UpdateTheme()
    {
        ThemeData themeData = GameServices.ThemeData.GetThemeDataWithId(Contexts.sharedInstance.player.theme.current);
        background.GetComponent<Image>().color = themeData.popupBackgroundColor;
    }
}
