/*
 * Heads-up display during play. It keeps the score and hi-score texts current through score and
 * level-score listener entities. After each "turn_completed" event it recomputes whether the
 * rewarded button shows, its tint and whether its icon animates. The pause and rewarded buttons
 * open their own popups on top, and the game and player contexts cached in InitBeforeEnable serve
 * every later method.
 */
using BrataRen.Framework.Core.EventSystem;
using BrataRen.Framework.Services;
using Entitas;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BrataRen.MenuSystem
{
    public class InGameMenu : Menu, IGameScoreListener, ILevelScoresListener
    {
        [SerializeField]
        private Button pause;
        [SerializeField]
        private TextMeshProUGUI score;
        [SerializeField]
        private TextMeshProUGUI hiscore;
        [SerializeField]
        private Button rewardedButton;
        [SerializeField]
        private Image rewardedIcon;
        [SerializeField]
        private Animator rewardedIconAnimator;

        private GameContext gameContext;
        private PlayerContext playerContext;

        protected override void InitBeforeEnable()
        {
            gameContext = Contexts.sharedInstance.game;
            playerContext = Contexts.sharedInstance.player;

            GameEntity entity = gameContext.CreateEntity();
            entity.AddGameScoreListener(this);

            playerContext.CreateEntity().AddLevelScoresListener(this);

            // The rewarded button is refreshed only on this event, so it reflects the board after
            // the last completed turn.
            EventDispatcher.AddEventListener("turn_completed", (string type, Dictionary<string, System.Object> payload) => {
                UpdateRewardedButton();
            });
        }

        private void UpdateRewardedButton()
        {
            // The icon is tinted with the current theme's piece color at the index returned by
            // BoardUtils.GetMaxBlockColorIndex.
            rewardedIcon.color = GameServices.ThemeData.GetCurrentThemeData().pieceColors[BoardUtils.GetMaxBlockColorIndex()].color;
            // The icon animates only when the board is at least half full: a fill ratio of 0.5
            // turns the animator on, while 0.45 leaves it off.
            rewardedIconAnimator.enabled = BoardUtils.GetBoardFillRatio() >= 0.5f;
            rewardedButton.gameObject.SetActive(CanShowRewarded());
        }

        /// <summary>
        /// Returns false when lastRVMoveCount equals movesCount or the tutorial is running.
        /// Otherwise it returns true as soon as one live block sits on a grid marked as the board.
        /// For example, with both counts at 7 it is false; after the next move movesCount is 8 and
        /// the check goes on to the blocks.
        /// </summary>
        private bool CanShowRewarded()
        {
            var isTutorialRunning = gameContext.isTutorialEnabled;
            if ((gameContext.gameSession.data.lastRVMoveCount == gameContext.gameSession.data.movesCount) || isTutorialRunning)
            {
                return false;
            }
            
            // The matcher filters out blocks that were removed from the grid or destroyed. Blocks
            // with health at or below zero are skipped in the loop, while blocks without a health
            // component count as live.
            var blocks = gameContext.GetEntities(GameMatcher.AllOf(GameMatcher.Block, GameMatcher.ParentGrid)
                .NoneOf(GameMatcher.RemovedFromGrid, GameMatcher.Destroyed));
            bool found = false;
            foreach (GameEntity block in blocks)
            {
                if (block.hasHealth && block.health.value <= 0)
                {
                    continue;
                }
                if (block.parentGrid.value.isBoard)
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        void Start()
        {
            pause.onClick.AddListener(OnClickPauseButton);
            rewardedButton.onClick.AddListener(OnClickRewardedButton);
        }

        private void OnClickRewardedButton()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendUIEvent("clear_color_rewarded", GetType().Name);
            AnalyticsUtils.SendRewardedEvent("destroy_block", "click");
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            menuManager.Present<ClearColorRewardedPopup>();
        }

        protected override void OnBeforeAppear()
        {
            base.OnBeforeAppear();
            // The score is written only when a session entity with a score exists; otherwise the
            // previous text stays.
            if (gameContext.hasGameSession && gameContext.gameSessionEntity.hasScore)
            {
                score.text = gameContext.gameSessionEntity.score.value.ToString();
            }
            UpdateHiScore();
        }

        private void OnDestroy()
        {
            pause.onClick.RemoveAllListeners();
        }

        private void OnClickPauseButton()
        {
            GameServices.Audio.PlayEffect("ui_tap", 1f, 1f);
            AnalyticsUtils.SendUIEvent("pause", GetType().Name);
            GameServices.Haptic.TriggerHaptic(HapticService.HapticType.LightImpact);
            menuManager.Present<PauseMenu>();
        }


        /// <summary>
        /// Called through the score listener registered in InitBeforeEnable.
        /// </summary>
        public void OnScore(GameEntity entity, long value)
        {
            score.text = value.ToString();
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
