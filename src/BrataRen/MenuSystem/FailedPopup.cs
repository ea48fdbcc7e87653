/*
 * End-of-game popup: on each appearance it shows the session score, applies the theme background
 * and counts one more game played. Retry closes it, returns to the in-game menu and restarts the
 * game. Close ends the game and returns to the main menu. It registers itself as a theme listener
 * on a new player entity, so theme changes recolor it while it exists.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using BrataRen.Framework.Services;

namespace BrataRen.MenuSystem
{
    public class FailedPopup : Menu, IThemeListener
    {
        [SerializeField]
        private TextMeshProUGUI scoreText;
        [SerializeField]
        private Button retryButton;
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private Image backgroundImage;

        protected override void InitBeforeEnable()
        {
            closeButton.onClick.AddListener(OnCloseButtonClicked);
            retryButton.onClick.AddListener(OnRetryButtonClicked);
            Contexts.sharedInstance.player.CreateEntity().AddThemeListener(this);

        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            scoreText.text = Contexts.sharedInstance.game.gameSessionEntity.score.value.ToString();
            UpdateTheme();
            // Runs on every appearance, so each showing of this popup adds one to the games-played
            // count.
            PlayerUtils.IncGamesPlayed();
        }

        private void OnRetryButtonClicked()
        {
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            AnalyticsUtils.SendUIEvent("retry", GetType().Name);
            GameServices.Audio.PlayEffect("play", 1f, 1f);
            menuManager.Close<FailedPopup>();
            menuManager.Present<InGameMenu>();
            Main.Instance.Restart();
        }

        private void OnCloseButtonClicked()
        {
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendUIEvent("close", GetType().Name);
            // The game is ended before the popup closes and the main menu is presented.
            Main.Instance.EndGame();
            menuManager.Close<FailedPopup>();
            menuManager.Present<MainMenu>();
        }

        private void UpdateTheme()
        {
            // Looks up the theme by the player's current theme id; OnTheme runs this same path
            // when the theme changes.
            ThemeData themeData = GameServices.ThemeData.GetThemeDataWithId(Contexts.sharedInstance.player.theme.current);
            backgroundImage.color = themeData.popupBackgroundColor;
        }

        public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
        {
            UpdateTheme();
        }
    }
}
