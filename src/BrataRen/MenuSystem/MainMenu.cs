/*
 * Title screen: it starts play at the player's current level, opens settings and the remove-ads
 * popup, and cycles themes. The hi-score and theme icon are refreshed on each appearance and
 * through theme and level-score listeners on a player entity created in InitBeforeEnable. The
 * remove-ads button follows the store's state through an event subscribed in Awake and dropped in
 * OnDestroy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BrataRen.Framework.Services;

namespace BrataRen.MenuSystem
{
    public class MainMenu : Menu, IThemeListener, ILevelScoresListener
    {
        [SerializeField]
        private Button playButton;
        [SerializeField]
        private Button settingsButton;
        [SerializeField]
        private Button removeAdsButton;
        [SerializeField]
        private Button themeButton;
        [SerializeField]
        private Image themeIcon;
        [SerializeField]
        private TextMeshProUGUI hiscore;

        private PlayerContext playerContext;

        protected override void InitBeforeEnable()
        {
            base.InitBeforeEnable();
            playButton.onClick.AddListener(OnClickPlayButton);
            settingsButton.onClick.AddListener(OnClickSettingsButton);
            themeButton.onClick.AddListener(OnClickThemeButton);
            removeAdsButton.onClick.AddListener(OnClickRemoveAdsButton);

            playerContext = Contexts.sharedInstance.player;
            PlayerEntity entity = playerContext.CreateEntity();
            entity.AddThemeListener(this);
            entity.AddLevelScoresListener(this);
        }

        void Awake()
        {
            GameServices.StoreManager.OnStoreUpdate += UpdateUI;
        }

        /// <summary>
        /// Hides the remove-ads button once the store reports the purchase. The event arguments are
        /// ignored, which lets the menu call it directly with nulls.
        /// </summary>
        void UpdateUI(object sender, System.EventArgs e)
        {
            removeAdsButton.gameObject.SetActive(!GameServices.StoreManager.hasRemoveAds);
        }

        /// <summary>
        /// Also called on reveal, so the remove-ads button is rechecked in that path as well as on
        /// appearance.
        /// </summary>
        protected override void OnBeforeReveal()
        {
            base.OnBeforeReveal();
            UpdateUI(null, null);
        }

        private void OnClickRemoveAdsButton()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            menuManager.Present<RemoveAdsPopup>();
            AnalyticsUtils.SendUIEvent("remove_ads", GetType().Name);
            AnalyticsUtils.SendStoreFunnelEvent("store_open", GetType().Name, "com.brataren.tentencolor.removeads", "remove_ads");
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            UpdateHiScore();
            UpdateIcon();
            UpdateUI(null, null);
        }

        private void OnClickThemeButton()
        {
            // Does not set the theme directly: it adds a change-theme command entity for the next
            // theme, and the icon updates when OnTheme is called.
            playerContext.CreateEntity().AddChangeThemeCommand(PlayerUtils.GetNextTheme());
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            AnalyticsUtils.SendUIEvent("theme_change", GetType().Name);
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
        }

        /// <summary>
        /// The icon shows the next theme, the one the theme button would switch to, not the current
        /// one. It is left unchanged until the player context has a theme.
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

        private void OnClickPlayButton()
        {
            GameServices.Audio.PlayEffect("play", 1f, 1f);
            // The level is started before the in-game menu is presented.
            Main.Instance.Play(PlayerUtils.GetCurrentLevel());
            menuManager.Present<InGameMenu>();
            AnalyticsUtils.SendUIEvent("play", GetType().Name);
            // If settings is the popup currently presented, it is closed so it does not stay open
            // over the game.
            var currentPopup = menuManager.GetPresentingPopup();
            if (currentPopup != null && currentPopup.GetType() == typeof(SettingsMenu))
            {
                menuManager.Close<SettingsMenu>();
            }
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
        }

        private void OnClickSettingsButton()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            menuManager.Present<SettingsMenu>();
            AnalyticsUtils.SendUIEvent("settings", GetType().Name);
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
        }

        private void OnDestroy()
        {
            playButton.onClick.RemoveAllListeners();
            settingsButton.onClick.RemoveAllListeners();
            removeAdsButton.onClick.RemoveAllListeners();
            themeButton.onClick.RemoveAllListeners();
            // Pairs with the subscription made in Awake.
            GameServices.StoreManager.OnStoreUpdate -= UpdateUI;
        }

        public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
        {
            UpdateIcon();
        }

        public void OnLevelScores(PlayerEntity entity, Dictionary<string, long> values)
        {
            UpdateHiScore();
        }

        private void UpdateHiScore()
        {
            hiscore.text = PlayerUtils.GetHiScore().ToString();
        }
    }
}
