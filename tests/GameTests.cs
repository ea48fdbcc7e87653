/*
 * Plays the game's core loop as a player would, through Player command scripts with seed 1. The
 * tests cover the splash and main menu, loading the default level, dropping tray pieces onto the
 * board, clearing joined blocks, refilling the tray, the failed popup and resuming a saved game.
 * StartGame, RowToBoard and ColumnOnRow are meant to run in that order, because each drop depends
 * on the tray and board the previous step left. MenuJobsTests reuses them through a static import.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>The core jobs, played from the start program as a player would (seed 1).</summary>
    public class GameTests
    {
        // With seed 1 the first tray holds: a 2-block column (x -3.6), a 3-block column whose two
        // lower blocks are blue (x 0) and a 3-block row whose two right blocks are blue (x 3.6).
        public const string StartGame = "frames 30;tap playButton;frames 60";
        /// <summary>
        /// Picks up the 3-block row in the right tray slot and drops it at -3.85 -1. The test below
        /// shows it landing as three blocks at y 1.1, for a score of 3.
        /// </summary>
        public const string RowToBoard = "touch 3.6 -7;drag -3.85 -1;release -3.85 -1;frames 30";
        /// <summary>
        /// Picks up the middle column and drops it at -3.85 0, just above the row RowToBoard
        /// placed, so its two blue blocks join the row's two blue ones.
        /// </summary>
        public const string ColumnOnRow = "touch 0 -7;drag -3.85 0;release -3.85 0;frames 60";

        [Fact]
        public void StartShowsTheSplashThenTheMainMenu()
        {
            using Player player = new Player();
            // Only the second show, after 30 frames, finds the splash gone and the main menu
            // alone, with a high score of 0 on a first run.
            List<Screen> screens = player.Run("show;frames 30;show");
            Assert.Contains("LaunchMenu", screens[0].Menus);
            Assert.Equal(new[] { "MainMenu" }, screens[1].Menus);
            Assert.Equal("0", screens[1].Text("MainMenu/hiscore"));
        }

        [Fact]
        public void PlayLoadsTheDefaultLevelWithThreePiecesAndABanner()
        {
            using Player player = new Player();
            Screen screen = player.Last(StartGame);
            Assert.Equal(new[] { "InGameMenu" }, screen.Menus);
            Assert.Equal(100, screen.Board("NormalTile").Count);
            Assert.Empty(screen.Board());
            // Dividing a tray block's x by the 3.6 slot spacing and rounding gives -1, 0 or 1 per
            // slot. Three distinct values therefore mean three pieces: for example, x -3.6, 0 and
            // 3.6 give -1, 0 and 1.
            Assert.Equal(3, screen.Tray.Select(b => System.Math.Round(b.x / 3.6)).Distinct().Count());
            Assert.Equal("0", screen.Text("InGameMenu/score"));
            Assert.Equal("Test banner ad", screen.Text("BannerContainer/bannerText"));
            // The configs, level, theme and prefabs all load: no error but the device id's.
            Assert.DoesNotContain(player.Log.Split('\n'), l => l.StartsWith("[error]") && !l.Contains("IDFA"));
        }

        [Fact]
        public void ADroppedPieceIsPlacedOnFreeCellsAndGoesBackWhereItDoesNotFit()
        {
            using Player player = new Player();
            // Three attempts follow: the row is dropped onto the board, the middle column onto the
            // same cells, and the column again at y -12, below the board.
            List<Screen> screens = player.Run(StartGame + ";" + RowToBoard + ";show;touch 0 -7;drag -3.85 -1;release -3.85 -1;frames 30;show"
                + ";touch 0 -7;drag 0 -12;release 0 -12;frames 30;show");
            Assert.Equal(3, screens[0].Board().Count);
            Assert.All(screens[0].Board(), b => Assert.Equal(1.1f, b.y));
            Assert.Equal("3", screens[0].Text("InGameMenu/score"));
            // On the occupied row, and then below the board: both times the column goes back.
            Assert.Equal(screens[0].Board(), screens[1].Board());
            Assert.Equal(screens[0].Tray, screens[1].Tray);
            Assert.Equal(screens[0].Tray, screens[2].Tray);
        }

        [Fact]
        public void ThreeOrMoreJoinedBlocksOfOneColourClearAndScore()
        {
            using Player player = new Player();
            List<Screen> screens = player.Run(StartGame + ";" + RowToBoard + ";" + ColumnOnRow + ";show;tap pause;frames 30;tap homeButton;frames 30;show");
            // 3 + 3 placed blocks, then the 4 joined blues clear: (4 - 2) * 3 = 6 more.
            Assert.Equal("12", screens[0].Text("InGameMenu/score"));
            // Six blocks were placed and the four joined blues cleared: 6 - 4 = 2 remain.
            Assert.Equal(2, screens[0].Board().Count);
            // Going home through the pause menu carries the score of 12 into the main menu's high
            // score.
            Assert.Equal("12", screens[1].Text("MainMenu/hiscore"));
        }

        [Fact]
        public void ThreeNewPiecesComeWhenTheTrayIsEmpty()
        {
            using Player player = new Player();
            // After the row and the column, the last piece, the 2-block column, is dropped at 4.95
            // 0. The first show finds the tray empty, and 60 frames later a new set of three
            // pieces is in place.
            List<Screen> screens = player.Run(StartGame + ";" + RowToBoard + ";" + ColumnOnRow + ";touch -3.6 -7;drag 4.95 0;release 4.95 0;frames 5;show;frames 60;show");
            Assert.Empty(screens[0].Tray);
            Assert.Equal(3, screens[1].Tray.Select(b => System.Math.Round(b.x / 3.6)).Distinct().Count());
        }

        [Fact]
        public void WhenNoPieceFitsTheFailedPopupComesAndRetryOrHomeFollow()
        {
            using Player player = new Player();
            // FillBoard leaves no room for any piece, which brings up the failed popup.
            // skipWithSuccessButton ends the interstitial ad shown with it (screens[0] reports its
            // video type). Then retry starts a fresh game, or close goes back to the main menu.
            List<Screen> screens = player.Run(StartGame + ";option FillBoard;frames 120;show;tap skipWithSuccessButton;frames 5;tap retryButton;frames 60;show"
                + ";option FillBoard;frames 120;tap skipWithSuccessButton;frames 5;tap closeButton;frames 60;show");
            Assert.Equal(new[] { "InGameMenu", "FailedPopup" }, screens[0].Menus);
            Assert.Equal("interstitial", screens[0].Text("videoTypeText"));
            Assert.Equal(new[] { "InGameMenu" }, screens[1].Menus);
            Assert.Empty(screens[1].Board());
            Assert.Equal(3, screens[1].Tray.Select(b => System.Math.Round(b.x / 3.6)).Distinct().Count());
            Assert.Equal(new[] { "MainMenu" }, screens[2].Menus);
        }

        [Fact]
        public void AGameInProgressComesBackAfterARestartButAFinishedOneDoesNot()
        {
            using Player player = new Player();
            // The second Last, per the test's name, plays after a restart. It matches the board,
            // tray and score of the game in progress against the first call.
            Screen before = player.Last(StartGame + ";" + RowToBoard);
            Screen after = player.Last("frames 60");
            Assert.Equal(new[] { "InGameMenu" }, after.Menus);
            Assert.Equal(before.Board(), after.Board());
            Assert.Equal(before.Tray, after.Tray);
            Assert.Equal("3", after.Text("InGameMenu/score"));

            using Player other = new Player();
            // A game ended by a full board is not resumed: a later call lands on the main menu.
            other.Run(StartGame + ";option FillBoard;frames 120");
            Assert.Equal(new[] { "MainMenu" }, other.Last("frames 60").Menus);
        }
    }
}
