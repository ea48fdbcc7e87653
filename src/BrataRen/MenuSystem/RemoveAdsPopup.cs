/*
 * Offers a single in-app product in a popup, showing its localized price and starting a purchase
 * through the store manager. Each time it appears, it recolors its background from the player's
 * current theme. It then either fetches the store's products and fills the price from the fetch
 * callback, or fills the price at once if products were already fetched. While a purchase runs,
 * both buttons are disabled. A failure shows an error in the price label for two seconds, while a
 * success or the main menu button closes the popup.
 */
using BrataRen.Framework.Services;
using BrataRen.Framework.Services.StoreSystem;
using TMPro;
using UI.BasicComponents;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem {
public class RemoveAdsPopup : Menu, IThemeListener {
    [SerializeField]
    private TextMeshProUGUI priceText;

    [SerializeField]
    private Button okButton;

    [SerializeField]
    private Button mainMenuButton;

    [SerializeField]
    private Image backgroundImage;

    /// <summary>
    /// Wires both buttons and registers this popup as a theme listener on a newly created player
    /// entity, so OnTheme recolors the background when the theme changes.
    /// </summary>
    protected override void InitBeforeEnable() {
        okButton.onClick.AddListener(OnOkButtonClicked);
        mainMenuButton.onClick.AddListener(OnMainMenuButtonClicked);
        Contexts.sharedInstance.player.CreateEntity().AddThemeListener(this);
    }

    void OnStoreFetched(bool isSuccess) {
        UpdatePriceText();
    }

    /// <summary>
    /// Both branches overwrite the label, leaving it blank until products are fetched or when the
    /// product ID is not among the fetched products.
    /// </summary>
    void UpdatePriceText() {
        if (GameServices.Store.didFetchProducts) {
            Product? product = GameServices.Store.GetProductWithID(
                "com.brataren.tentencolor.removeads");
            priceText.text = product != null ? product.Value.localPrice : string.Empty;
        } else {
            priceText.text = string.Empty;
        }
    }

    protected override void OnBeforeAppear() {
        base.OnBeforeAppear();
        UpdateTheme();
        if (!GameServices.Store.didFetchProducts) {
            GameServices.Store.FetchProducts(OnStoreFetched);
        } else {
            UpdatePriceText();
        }
    }

    void OnOkButtonClicked() {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
        AnalyticsUtils.SendUIEvent("purchase", GetType().Name);
        GameServices.Audio.PlayEffect("play");
        // Both buttons stay disabled until OnFail restores them or OnSuccess closes the popup, so
        // a second purchase cannot start and the popup cannot be left mid-purchase.
        okButton.interactable = false;
        mainMenuButton.interactable = false;
        AnalyticsUtils.SendStoreFunnelEvent("item_click", GetType().Name,
            "com.brataren.tentencolor.removeads",
            "remove_ads");
        GameServices.StoreManager.BuyProduct("com.brataren.tentencolor.removeads",
            OnSuccess, OnFail);
    }

    void OnFail(StoreError error) {
        AnalyticsUtils.SendStoreFunnelEvent("fail", GetType().Name,
            "com.brataren.tentencolor.removeads",
            "remove_ads");
        priceText.text = UIUtils.GetStoreErrorMessage(error);
        // After two seconds the buttons are re-enabled and UpdatePriceText replaces the error
        // message with the price again.
        Util.CallTimeDelayed(2, () => {
            okButton.interactable = true;
            mainMenuButton.interactable = true;
            UpdatePriceText();
        });
    }

    bool OnSuccess(Product product) {
        AnalyticsUtils.SendStoreFunnelEvent("success", GetType().Name,
            "com.brataren.tentencolor.removeads",
            "remove_ads");
        menuManager.Close<RemoveAdsPopup>();
        return true;
    }

    void OnMainMenuButtonClicked() {
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
        GameServices.Audio.PlayEffect("ui_tap");
        AnalyticsUtils.SendUIEvent("main_menu", GetType().Name);
        AnalyticsUtils.SendStoreFunnelEvent("store_close", GetType().Name,
            "com.brataren.tentencolor.removeads",
            "remove_ads");
        menuManager.Close<RemoveAdsPopup>();
    }

    void UpdateTheme() {
        var themeData = GameServices.ThemeData.GetThemeDataWithId(
            Contexts.sharedInstance.player.theme.current);
        backgroundImage.color = themeData.popupBackgroundColor;
    }

    public void OnTheme(PlayerEntity entity, string current, System.Collections.Generic.List<string> purchasedThemes) {
        UpdateTheme();
    }
}
}
