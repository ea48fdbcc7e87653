using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BrataRen.Framework.Services;

namespace BrataRen.MenuSystem
{
    /// <summary>
    /// Offers to clear every board block of the most common colour in exchange for a rewarded video.
    /// </summary>
    public class ClearColorRewardedPopup : Menu, IThemeListener
    {
        [SerializeField]
        private Button watchButton;
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private Image colorIcon;
        [SerializeField]
        private Image backgroundImage;

        private int colorIndex;

        protected override void InitBeforeEnable()
        {
            watchButton.onClick.AddListener(OnWatchButtonClicked);
            closeButton.onClick.AddListener(OnCloseButtonClicked);
            Contexts.sharedInstance.player.CreateEntity().AddThemeListener(this);
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            // The colour is fixed when the offer opens, the same one InGameMenu's icon shows.
            colorIndex = BoardUtils.GetMaxBlockColorIndex();
            watchButton.interactable = true;
            UpdateTheme();
        }

        private void OnWatchButtonClicked()
        {
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendRewardedEvent("destroy_block", "watch");
            watchButton.interactable = false;
            GameServices.AdManager.ShowRewardedVideo(OnRewardedVideoComplete);
        }

        private void OnRewardedVideoComplete(bool isRewarded)
        {
            // Without the reward the offer stays open, so the player can try again or close it.
            if (!isRewarded)
            {
                watchButton.interactable = true;
                return;
            }
            GameContext gameContext = Contexts.sharedInstance.game;
            // One offer per move: InGameMenu hides its button while these counts are equal.
            gameContext.gameSession.data.lastRVMoveCount = gameContext.gameSession.data.movesCount;
            gameContext.CreateEntity().AddRemoveBlocksByColorCommand(colorIndex);
            menuManager.Close<ClearColorRewardedPopup>();
        }

        private void OnCloseButtonClicked()
        {
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendRewardedEvent("destroy_block", "close");
            menuManager.Close<ClearColorRewardedPopup>();
        }

        private void UpdateTheme()
        {
            ThemeData themeData = GameServices.ThemeData.GetThemeDataWithId(Contexts.sharedInstance.player.theme.current);
            backgroundImage.color = themeData.popupBackgroundColor;
            colorIcon.color = themeData.pieceColors[colorIndex].color;
        }

        public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
        {
            UpdateTheme();
        }
    }
}
