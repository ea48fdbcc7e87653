/*
 * Exercises the game's other features through Player scripts built from the GameTests constants:
 * the pause and settings menus, theme switching, the remove-ads purchase, the rate-us popup, the
 * rewarded video, the guided tutorial, debug options and the ad simulator. Each test checks the
 * Screens captured at its show commands, along with the player's Log and its Replies, where
 * refused commands and option answers appear. Several tests make a second Run or Last on the same
 * Player to check that a choice was kept.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Game.Tests.GameTests;

namespace Game.Tests
{
    /// <summary>The game's other jobs: menus, purchases, ads, tutorial and debug options.</summary>
    public class MenuJobsTests
    {
        /// <summary>
        /// Opens the pause menu and waits for it to appear.
        /// </summary>
        const string PauseAndWait = "tap pause;frames 30";

        [Fact]
        public void PauseResumesRestartsGoesHomeAndSwitchesThemeSoundAndHaptics()
        {
            using Player player = new Player();
            // Five shows follow. The first is the pause menu over a game with one placed piece;
            // the second comes after toggling theme, sound and haptics. The third follows resume,
            // the fourth retry, and the fifth comes after skipping the ad and going home.
            List<Screen> screens = player.Run(StartGame + ";" + RowToBoard + ";" + PauseAndWait + ";show;tap themeButton;tap soundButton;tap hapticButton;frames 5;show"
                + ";tap resumeButton;frames 30;show;" + PauseAndWait + ";tap retryButton;frames 60;show"
                + ";tap skipWithSuccessButton;frames 5;" + PauseAndWait + ";tap homeButton;frames 30;show");
            Assert.Equal(new[] { "InGameMenu", "PauseMenu" }, screens[0].Menus);
            Assert.Equal("[soundSprites0]", screens[0].Text("PauseMenu/soundIcon"));
            // The icon's sprite index changes from 0 to 1 once sound is toggled.
            Assert.Equal("[soundSprites1]", screens[1].Text("PauseMenu/soundIcon"));
            Assert.Equal("[hapticSprites1]", screens[1].Text("PauseMenu/hapticIcon"));
            // The theme toggle changes the colour of the board's tiles.
            Assert.NotEqual(screens[0].Board("NormalTile")[0].color, screens[1].Board("NormalTile")[0].color);
            Assert.Equal(new[] { "InGameMenu" }, screens[2].Menus);
            Assert.Equal(3, screens[2].Board().Count);
            // Retry empties the board and resets the score, while resume kept the three placed
            // blocks.
            Assert.Empty(screens[3].Board());
            Assert.Equal("0", screens[3].Text("InGameMenu/score"));
            Assert.Equal(new[] { "MainMenu" }, screens[4].Menus);
            // The retry is reported in the log as a game ended by restart.
            Assert.Contains("endgame type=restart", player.Log);
        }

        [Fact]
        public void SettingsTogglesAreKeptAndLinkToPrivacySupportAndCredits()
        {
            using Player player = new Player();
            // Every settings button is tapped in one run. The restore-purchase button is refused
            // because it is not active, as the Replies assertion shows. The info button leaves the
            // credits menu open on top of settings.
            Screen screen = player.Last("frames 30;tap settingsButton;frames 30;tap soundButton;tap hapticButton;tap restorePurchaseButton"
                + ";tap privacyPolicyButton;tap supportButton;tap infoButton;frames 30");
            Assert.Equal(new[] { "MainMenu", "SettingsMenu", "CreditsMenu" }, screen.Menus);
            Assert.StartsWith("Game design", screen.Text("CreditsMenu/credits"));
            Assert.Contains("? no active button restorePurchaseButton", player.Replies);
            Assert.Contains("[open-url] http://m.wellezo.com/privacy/policy", player.Log);
            Assert.Contains("Consent Status Changed To : NO_RESPONSE", player.Log);
            // The support mail carries a 32-digit hex user id and the app version, URL-encoded
            // into the link.
            Assert.Matches(@"\[open-url\] mailto:support@mail.example\?subject=.*User%20ID:%20[0-9a-f]{32}%0AVersion:%201.0", player.Log);

            // The second Run reopens settings and finds sound and haptics still at their toggled
            // sprites.
            List<Screen> screens = player.Run("frames 30;tap settingsButton;frames 30;show;tap closeButton;frames 30;show");
            Assert.Equal("[soundSprites1]", screens[0].Text("SettingsMenu/soundIcon"));
            Assert.Equal("[hapticSprites1]", screens[0].Text("SettingsMenu/hapticIcon"));
            Assert.Equal(new[] { "MainMenu" }, screens[1].Menus);
        }

        [Fact]
        public void TheThemeButtonSwitchesColoursAndTheChoiceIsKept()
        {
            using Player player = new Player();
            Screen light = player.Last(StartGame);
            Screen dark = player.Last("frames 30;tap pause;frames 30;tap themeButton;frames 5");
            Assert.NotEqual(light.Board("NormalTile")[0].color, dark.Board("NormalTile")[0].color);
            // Sorting the tray colours compares the sets of colours in the two themes, whatever
            // their order in the tray.
            Assert.NotEqual(light.Tray.Select(b => b.color).OrderBy(c => c), dark.Tray.Select(b => b.color).OrderBy(c => c));
            Assert.Equal("[theme_light]", dark.Text("PauseMenu/themeIcon"));
            // A later call still shows the dark theme's tile colour, so the choice was kept.
            Assert.Equal(dark.Board("NormalTile")[0].color, player.Last("frames 60").Board("NormalTile")[0].color);
        }

        [Fact]
        public void BuyingRemoveAdsEndsInAStoreErrorAndAdsStay()
        {
            using Player player = new Player();
            // The first okButton tap starts the purchase, which fails with a store error. The
            // second tap is refused because the button is no longer interactable.
            List<Screen> screens = player.Run("frames 30;tap removeAdsButton;frames 30;show;tap okButton;tap okButton;frames 5;show;frames 150;tap mainMenuButton;frames 30;tap playButton;frames 60;show");
            Assert.Equal("2.99 USD", screens[0].Text("RemoveAdsPopup/priceText"));
            Assert.Equal("Something went wrong with the purchase. Please try again later.", screens[1].Text("RemoveAdsPopup/priceText"));
            Assert.Contains("? button okButton is not interactable", player.Replies);
            // After the failed purchase the remove-ads button is still offered, and the next game
            // still shows the banner.
            Assert.Contains("removeAdsButton", screens[1].Buttons);
            Assert.Equal("Test banner ad", screens[2].Text("BannerContainer/bannerText"));
        }

        [Fact]
        public void RateUsComesOnceAfterTheThirtyFirstGame()
        {
            using Player player = new Player();
            string games = string.Concat(Enumerable.Repeat("option Inc_Games_Played;", 30));
            // Thirty Inc_Games_Played options come before the first game, which shows no popup.
            // After that game, one more increment brings the count to 31, and the next game opens
            // the rate-us popup. Approving it opens the store page. The game after that shows no
            // popup again.
            List<Screen> screens = player.Run(games + StartGame + ";show;" + PauseAndWait + ";tap homeButton;frames 30;tap skipWithSuccessButton;option Inc_Games_Played"
                + ";tap playButton;frames 60;show;tap approveButton;frames 30;show;" + PauseAndWait + ";tap homeButton;frames 30;tap playButton;frames 60;show");
            Assert.DoesNotContain("RateUsPopup", screens[0].Menus);
            Assert.Equal(new[] { "InGameMenu", "RateUsPopup" }, screens[1].Menus);
            Assert.Equal(new[] { "InGameMenu" }, screens[2].Menus);
            Assert.Contains("[open-url] market://details?id=", player.Log);
            Assert.DoesNotContain("RateUsPopup", screens[3].Menus);
        }

        [Fact]
        public void TheRewardedVideoClearsOneColourAndSkippingClearsNothing()
        {
            using Player player = new Player();
            // skipWuthFailureButton ends the first video without a reward; skipWithSuccessButton
            // ends the second with one.
            List<Screen> screens = player.Run(StartGame + ";" + RowToBoard + ";tap rewardedButton;frames 30;show;tap watchButton;frames 10;tap skipWuthFailureButton;frames 90;show"
                + ";tap watchButton;frames 10;tap skipWithSuccessButton;frames 60;show;" + PauseAndWait + ";tap homeButton;frames 30");
            Assert.Equal(new[] { "InGameMenu", "ClearColorRewardedPopup" }, screens[0].Menus);
            // The failed video leaves the three placed blocks untouched.
            Assert.Equal(3, screens[1].Board().Count);
            Assert.Equal(new[] { "InGameMenu" }, screens[2].Menus);
            // The successful video clears the row's two blue blocks, as the log reports: 3 - 2 = 1
            // block remains.
            Assert.Single(screens[2].Board());
            // Once used, the rewarded button is no longer offered.
            Assert.DoesNotContain("rewardedButton", screens[2].Buttons);
            Assert.Contains("block_destroyed_with_rv=2", player.Log);
        }

        [Fact]
        public void TheGuidedTutorialShowsItsStepAdvancesOnPlacementAndIsDoneAfterThreeMoves()
        {
            using Player player = new Player();
            // SetTutorial starts the guided tutorial. The first drop at 3.85 3 misses the
            // highlighted cells. The second places the 2-block column, and two more placements
            // follow before retry.
            List<Screen> screens = player.Run("frames 30;option SetTutorial;tap playButton;frames 60;show"
                + ";touch -3.6 -7;drag 3.85 3;release 3.85 3;frames 30;show"
                + ";touch -3.6 -7;drag 0 0.1;release 0 0.1;frames 60;show"
                + ";touch 0 -7;drag 1.65 0.1;release 1.65 0.1;frames 60;touch 3.6 -7;drag 0 -2;release 0 -2;frames 60"
                + ";" + PauseAndWait + ";tap retryButton;frames 60;show");
            Assert.Equal("Drag the piece onto the board", screens[0].Text("TutorialPanel/popup/texts0"));
            // Outside the highlighted cells the piece goes back.
            Assert.Empty(screens[1].Board());
            Assert.Equal(2, screens[2].Board().Count);
            // After the first placement the tutorial's step text is gone.
            Assert.Null(screens[2].Text("TutorialPanel/popup/texts0"));
            Assert.Null(screens[3].Text("TutorialPanel/popup/texts0"));
            // After the third move and a retry, the text stays absent and the tray holds an
            // ordinary set of three pieces.
            Assert.Equal(3, screens[3].Tray.Select(b => System.Math.Round(b.x / 3.6)).Distinct().Count());
        }

        [Fact]
        public void DebugOptionsDoWhatTheirBodiesSay()
        {
            using Player player = new Player();
            // All options run at the main menu except the last FillBoard, which comes during a
            // game. An unknown option name gets a refusal reply.
            List<Screen> screens = player.Run("frames 30;option FillBoard;option Haptic_Heavy;option Inc_Games_Played;option Inc_Games_Played;option Games_Played_Count"
                + ";option Set_Rate_Us_Not_Shown;option Rate_Us_Shown;option ClearTutorialData;option NoSuchOption;show;tap playButton;frames 60;option FillBoard;frames 5;show");
            // FillBoard given at the main menu puts nothing on the board that the first show sees.
            Assert.Empty(screens[0].Board());
            Assert.Contains("Haptic: HeavyImpact", player.Log);
            // Two Inc_Games_Played calls make Games_Played_Count answer 2.
            Assert.Contains("Games_Played_Count = 2", player.Replies);
            // Rate_Us_Shown answers with the flag's value, False after Set_Rate_Us_Not_Shown.
            Assert.Contains("Rate_Us_Shown = False", player.Replies);
            Assert.Contains("? no option NoSuchOption", player.Replies);
            // FillBoard during a game covers all 100 cells.
            Assert.Equal(100, screens[1].Board().Count);
        }

        [Fact]
        public void TheAdSimulatorShowsTheBannerInGameAndEndsAnInterstitialByItsButtons()
        {
            using Player player = new Player();
            // Going home shows an interstitial. The closeButton tap right after it is made while
            // the button is not offered (screens[1]). After 180 frames the button appears, and
            // tapping it ends the ad.
            List<Screen> screens = player.Run(StartGame + ";show;" + PauseAndWait + ";tap homeButton;frames 30;tap closeButton;show;frames 180;show;tap closeButton;frames 5;show");
            Assert.Equal("Test banner ad", screens[0].Text("BannerContainer/bannerText"));
            // Outside the game the banner text is not shown.
            Assert.Null(screens[1].Text("BannerContainer/bannerText"));
            Assert.Equal("interstitial", screens[1].Text("videoTypeText"));
            Assert.DoesNotContain("closeButton", screens[1].Buttons);
            Assert.Contains("closeButton", screens[2].Buttons);
            Assert.Null(screens[3].Text("videoTypeText"));
        }
    }
}
