/*
 * Settings screen with toggles for sound effects and haptics, plus buttons for privacy settings, a
 * support mail, credits and purchase restore. Each toggle icon comes from a two-sprite array,
 * where index 0 shows the enabled state and index 1 the disabled or muted state. UpdateUI re-reads
 * both services on each appearance and after each toggle. Each handler plays a tap sound and sends
 * a UI analytics event, and all but the info button also trigger a light haptic, in varying order.
 */
using System;
using BrataRen.Framework.Core;
using BrataRen.Framework.Services;
using BrataRen.Framework.Services.StoreSystem;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem {
public class SettingsMenu : Menu {
    [SerializeField]
    private Button soundButton;
    [SerializeField]
    private Button privacyPolicyButton;
    [SerializeField]
    private Button closeButton;
    [SerializeField]
    private Button hapticButton;
    [SerializeField]
    private Button supportButton;
    [SerializeField]
    private Button restorePurchaseButton;
    [SerializeField]
    private Button infoButton;

    [SerializeField]
    private Image soundIcon;
    /// <summary>
    /// Must hold at least two sprites, because UpdateUI indexes 0 for effects on and 1 for muted;
    /// the same holds for hapticSprites.
    /// </summary>
    [SerializeField]
    private Sprite[] soundSprites;

    [SerializeField]
    private Image hapticIcon;
    [SerializeField]
    private Sprite[] hapticSprites;

    void Start() {
        soundButton.onClick.AddListener(OnClickSoundButton);
        privacyPolicyButton.onClick.AddListener(OnClickPrivacyPolicyButton);
        closeButton.onClick.AddListener(OnClickCloseButton);
        hapticButton.onClick.AddListener(OnClickHapticButton);
        supportButton.onClick.AddListener(OnClickContactUsButton);
        restorePurchaseButton.onClick.AddListener(OnClickRestorePurchaseButton);
        infoButton.onClick.AddListener(OnClickInfoButton);
        // The restore button is hidden as soon as the menu starts, though its click handler stays
        // attached.
        restorePurchaseButton.gameObject.SetActive(false);
    }

    void UpdateUI() {
        hapticIcon.sprite = GameServices.Haptic.IsDisabled() ? hapticSprites[1] : hapticSprites[0];
        soundIcon.sprite = GameServices.Audio.IsEffectsMuted() ? soundSprites[1] : soundSprites[0];
    }

    protected override void OnBeforeAppear() {
        base.OnBeforeAppear();
        UpdateUI();
    }

    private void OnClickHapticButton() {
        // Haptics are toggled first, so UpdateUI and the analytics event both read the new state;
        // the event name reports the state after the toggle.
        GameServices.Haptic.ToggleHaptics();
        UpdateUI();
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
        AnalyticsUtils.SendUIEvent(
            !GameServices.Haptic.IsDisabled() ? "haptic_on" : "haptic_off",
            GetType().Name);
        GameServices.Audio.PlayEffect("ui_tap");
    }

    private void OnClickCloseButton() {
        GameServices.Audio.PlayEffect("ui_tap");
        AnalyticsUtils.SendUIEvent("close", GetType().Name);
        menuManager.Close<SettingsMenu>();
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
    }

    private void OnClickSoundButton() {
        // The tap sound plays before the mute state flips; the analytics event and the icon then
        // reflect the flipped state.
        GameServices.Audio.PlayEffect("ui_tap");
        GameServices.Audio.MuteEffects(!GameServices.Audio.IsEffectsMuted());
        AnalyticsUtils.SendUIEvent(
            !GameServices.Audio.IsEffectsMuted() ? "sound_on" : "sound_off",
            GetType().Name);
        UpdateUI();
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
    }

    private void OnClickInfoButton() {
        GameServices.Audio.PlayEffect("ui_tap");
        AnalyticsUtils.SendUIEvent("credits", GetType().Name);
        menuManager.Present<CreditsMenu>(false);
    }

    private void OnClickContactUsButton() {
        GameServices.Audio.PlayEffect("ui_tap");
        AnalyticsUtils.SendUIEvent("contact_us", GetType().Name);

        string subject = "1010!%20Color%20Support";
        // The body carries the user ID and the app version with its build number in parentheses,
        // each on its own line, followed by a prompt line for the user's message.
        string body = "User%20ID:%20" + GameServices.User.GetUserID() + WWW.EscapeURL("\n")
            + "Version:%20" + AppSettings.version + "(" + AppSettings.buildNumber + ")" +
            WWW.EscapeURL("\n\n")
            + "Type%20your%20message%20here:" + WWW.EscapeURL("\n\n");

        Application.OpenURL("mailto:support@mail.example" +
                "?subject=" + subject + "&body=" + body);
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
    }

    private void OnClickRestorePurchaseButton() {
        AnalyticsUtils.SendUIEvent("restore_purchase", GetType().Name);
        GameServices.Audio.PlayEffect("ui_tap");
        // The two callbacks show a success or failure dialog, while the haptic below is triggered
        // straight after this call rather than from either callback.
        GameServices.StoreManager.RestorePurchases(
            () => { UIUtils.ShowCustomDialog("Restored successfully!"); },
            () => { UIUtils.ShowCustomDialog("Restore failed!"); }
        );
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
    }

    private void OnClickPrivacyPolicyButton() {
        GameServices.GdprClientService.ShowPrivacyPolicySettings();
        GameServices.Audio.PlayEffect("ui_tap");
        AnalyticsUtils.SendUIEvent("privacy_policy", GetType().Name);
        // UpdateUI runs after the privacy settings are opened, refreshing the sound and haptic
        // icons.
        UpdateUI();
        GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
    }

}
}
