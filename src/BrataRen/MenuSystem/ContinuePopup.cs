/*
 * Shows the current session score when the popup appears. Closing it swaps it for the failed
 * popup, so dismissing it leads on to the end-of-game screen rather than back to play.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using BrataRen.Framework.Services;

namespace BrataRen.MenuSystem
{
    public class ContinuePopup : Menu
    {
        [SerializeField]
        private Button closeButton;
        [SerializeField]
        private TextMeshProUGUI score;

        private void Awake()
        {
            closeButton.onClick.AddListener(OnClickCloseButton);
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            // The score is read fresh from the shared game session entity each time the popup
            // appears.
            score.text = Contexts.sharedInstance.game.gameSessionEntity.score.value.ToString();
        }

        private void OnClickCloseButton()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendUIEvent("close", GetType().Name);
            menuManager.Close<ContinuePopup>();
            menuManager.Present<FailedPopup>();
        }
    }
}
