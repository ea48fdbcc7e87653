/*
 * Asks the player to rate the game. Approve plays a sound and opens the store listing before
 * closing, while decline and the close button share one handler that just closes. The background
 * takes the current theme's popup color on each appearance and on theme changes, through a
 * listener on a new player entity.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using BrataRen.Framework.Services;

namespace BrataRen.MenuSystem
{
    public class RateUsPopup : Menu, IThemeListener
    {
        [SerializeField]
        private Button approveButton;
        [SerializeField]
        private Button declineButton;
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private Image backgroundImage;

        protected override void InitBeforeEnable()
        {
            approveButton.onClick.AddListener(OnApproveButtonClicked);
            // Decline is wired to the close handler, so the two act the same, including in
            // analytics; both send the same event name as approve.
            declineButton.onClick.AddListener(OnCloseButtonClicked);
            closeButton.onClick.AddListener(OnCloseButtonClicked);
            Contexts.sharedInstance.player.CreateEntity().AddThemeListener(this);
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            UpdateTheme();
        }

        private void OnApproveButtonClicked()
        {
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            AnalyticsUtils.SendUIEvent("rate_us_popup", GetType().Name);
            GameServices.Audio.PlayEffect("play", 1f, 1f);
            // Opens an external store page through the platform's URL handler, and the popup
            // closes right after in the same call.
            Application.OpenURL("market://details?id=com.brataren.london.tentencolor");
            menuManager.Close<RateUsPopup>();
        }

        private void OnCloseButtonClicked()
        {
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendUIEvent("rate_us_popup", GetType().Name);
            menuManager.Close<RateUsPopup>();
        }

        private void UpdateTheme()
        {
            ThemeData themeData = GameServices.ThemeData.GetThemeDataWithId(Contexts.sharedInstance.player.theme.current);
            backgroundImage.color = themeData.popupBackgroundColor;
        }

        public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
        {
            UpdateTheme();
        }
    }
}
