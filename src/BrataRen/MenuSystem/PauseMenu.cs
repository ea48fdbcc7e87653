/*
 * Pause overlay shown during play: it resumes, restarts or returns home, and toggles sound
 * effects, haptics and the theme. Toggle icons are redrawn from the audio and haptic services on
 * each appearance and after each toggle. The theme icon and background tint follow a theme
 * listener on a player entity created in InitBeforeEnable. Retry and home both record an end type
 * on the game session before sending the end-game analytics event, then ask the ad manager for an
 * interstitial under its rules.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BrataRen.Framework.Services;

namespace BrataRen.MenuSystem
{
    public class PauseMenu : Menu, IThemeListener
    {
        [SerializeField]
        private Image backgroundImage;
        [SerializeField]
        private Button resumeButton;
        [SerializeField]
        private Button homeButton;
        [SerializeField]
        private Button retryButton;
        [SerializeField]
        private Button soundButton;
        [SerializeField]
        private Button themeButton;
        [SerializeField]
        private Button hapticButton;
        [SerializeField]
        private Image themeIcon;
        [SerializeField]
        private Image hapticIcon;
        /// <summary>
        /// Index 0 is the icon for haptics on and index 1 for haptics off, as UpdateUI picks them;
        /// soundSprites uses the same order.
        /// </summary>
        [SerializeField]
        private Sprite[] hapticSprites;
        [SerializeField]
        private Image soundIcon;
        [SerializeField]
        private Sprite[] soundSprites;

        private PlayerContext playerContext;

        protected override void InitBeforeEnable()
        {
            playerContext = Contexts.sharedInstance.player;

            resumeButton.onClick.AddListener(OnClickResumeButton);
            homeButton.onClick.AddListener(OnClickHomeButton);
            soundButton.onClick.AddListener(OnClickSoundButton);
            retryButton.onClick.AddListener(OnClickRetryButton);
            themeButton.onClick.AddListener(OnClickThemeButton);
            hapticButton.onClick.AddListener(OnClickHapticButton);
            playerContext.CreateEntity().AddThemeListener(this);
        }

        private void OnClickHapticButton()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            // The toggle happens before the icon update and the analytics event, so both reflect
            // the new state.
            GameServices.Haptic.ToggleHaptics();
            UpdateUI();
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            AnalyticsUtils.SendUIEvent(!GameServices.Haptic.IsDisabled() ? "haptic_on" : "haptic_off", GetType().Name);
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            UpdateUI();
            UpdateIcon();
        }

        private void OnClickThemeButton()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);

            playerContext.CreateEntity().AddChangeThemeCommand(PlayerUtils.GetNextTheme());
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            AnalyticsUtils.SendUIEvent("theme_change", GetType().Name);
        }

        /// <summary>
        /// As on the main menu, the icon shows the next theme the button would switch to. Nothing
        /// changes until the player context has a theme.
        /// </summary>
        private void UpdateIcon()
        {
            if (playerContext.hasTheme)
            {
                string themeId = PlayerUtils.GetNextTheme();
                ThemeData themeData = GameServices.ThemeData.GetThemeDataWithId(themeId);
                themeIcon.sprite = themeData.icon;
            }
        }

        private void OnClickRetryButton()
        {
            // The end type is written before SendEndGameEvent, so that event runs with "restart"
            // set; the home button uses "backtomenu" the same way.
            Contexts.sharedInstance.game.gameSession.data.endType = "restart";
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendEndGameEvent();
            AnalyticsUtils.SendUIEvent("retry", GetType().Name);
            menuManager.Close<PauseMenu>();
            Main.Instance.Restart();
            // Each retry counts as a game played; the count is taken after the restart.
            PlayerUtils.IncGamesPlayed();
            GameServices.AdManager.ShowInterstitialWithRules();
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
        }

        private void OnDestroy()
        {
            resumeButton.onClick.RemoveAllListeners();
            homeButton.onClick.RemoveAllListeners();
            soundButton.onClick.RemoveAllListeners();
        }

        private void UpdateUI()
        {
            hapticIcon.sprite = GameServices.Haptic.IsDisabled() ? hapticSprites[1] : hapticSprites[0];
            soundIcon.sprite = GameServices.Audio.IsEffectsMuted()? soundSprites[1] : soundSprites[0];
        }

        private void OnClickResumeButton()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendUIEvent("resume", GetType().Name);
            menuManager.Close<PauseMenu>();
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
        }

        private void OnClickHomeButton()
        {
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            Contexts.sharedInstance.game.gameSession.data.endType = "backtomenu";
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendEndGameEvent();
            AnalyticsUtils.SendUIEvent("home", GetType().Name);
            menuManager.Close<PauseMenu>();
            menuManager.Present<MainMenu>();
            Main.Instance.EndGame();
            GameServices.AdManager.ShowInterstitialWithRules();
        }

        private void OnClickSoundButton()
        {
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            // Flips the mute state by reading it first. The tap sound then plays under the new
            // setting, and the analytics name is chosen from it.
            GameServices.Audio.MuteEffects(!GameServices.Audio.IsEffectsMuted());
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendUIEvent(!GameServices.Audio.IsEffectsMuted() ? "sound_on" : "sound_off", GetType().Name);
            UpdateUI();
        }

        public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
        {
            UpdateIcon();
            ThemeData themeData = GameServices.ThemeData.GetThemeDataWithId(current);
            // Subtracting a color whose only nonzero part is an alpha of 0.3 lowers the popup
            // color's opacity: an alpha of 1 becomes 0.7 while red, green and blue stay the same.
            // The background is tinted only here, on theme events.
            this.backgroundImage.color = themeData.popupBackgroundColor - new Color(0f,0f,0f,0.3f);
        }
    }
}
