/*
 * Drives the level editor with command scripts that Player runs in its editor mode, and checks the
 * Screens captured along the way. The tests cover which editor menus the main-menu buttons open,
 * adding and removing elements on the grid with the colour-weight list, and play-testing a level
 * with Control A and returning with Control S. Each show in a script captures one Screen, so the
 * indices below follow the order of the shows.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    /// <summary>The level editor's jobs, from `play editor`.</summary>
    public class EditorTests
    {
        /// <summary>
        /// Opens the empty level grid from the editor's main menu. The frames steps give each menu
        /// time to appear before the next tap.
        /// </summary>
        const string OpenLevelGrid = "frames 5;tap levelEditorButton;frames 2;tap createLevelButton;frames 2";

        [Fact]
        public void TheMainMenuButtonsShowAndHideTheEditorMenus()
        {
            using Player player = new Player();
            // Each pair of taps on the two editor buttons toggles their menus. The first show sees
            // neither menu, the second sees both, and the third sees both closed again.
            List<Screen> screens = player.Run("frames 5;show;tap levelEditorButton;tap pieceEditorButton;frames 1;show;tap levelEditorButton;tap pieceEditorButton;frames 1;show", "editor");
            Assert.Equal(new[] { "LevelEditorMainMenu" }, screens[0].Menus);
            Assert.Equal(new[] { "LevelEditorMainMenu", "LevelEditorMenu", "PieceEditorMenu" }, screens[1].Menus);
            Assert.Equal(new[] { "LevelEditorMainMenu" }, screens[2].Menus);
        }

        [Fact]
        public void ElementsAreAddedAndRemovedOnTheGridAndColourWeightsListed()
        {
            using Player player = new Player();
            // Picks the first category and element, then touches three cells. The second touch on
            // 4 3 still leaves a single block there, as screens[0] shows. The remove tool then
            // clears 3 3, and touching the empty 7 7 changes nothing. Typing "-" as a weight is
            // the last step.
            List<Screen> screens = player.Run(OpenLevelGrid + ";tap CategoryList/Item0;frames 2;tap ElementList/Item0;frames 2;touch 3 3;touch 4 3;touch 4 3;show"
                + ";tap View(Clone)/removeButton;touch 3 3;touch 7 7;frames 2;type colorField 2;tap addColorButton;frames 2;show;type ColorWeight0/weight -", "editor");
            Assert.Equal("normal_block", screens[0].Text("ElementList/Item0/Label"));
            // The grid has 100 tiles when empty (as the play-test below shows), and two of them
            // are covered by blocks: 100 - 2 = 98.
            Assert.Equal(98, screens[0].Sprites.Count(s => s.name == "Tile"));
            Assert.Equal(new[] { (3f, 3f), (4f, 3f) }, screens[0].Sprites.Where(s => s.name == "Block").Select(s => (s.x, s.y)));
            Assert.Equal(new[] { (4f, 3f) }, screens[1].Sprites.Where(s => s.name == "Block").Select(s => (s.x, s.y)));
            Assert.Equal("Remove", screens[1].Text("currentTool"));
            Assert.Equal("2", screens[1].Text("ColorWeight0/id"));
            // The "-" typed into the weight field ends up shown as 0.
            Assert.Equal("0", screens[1].Text("ColorWeight0/weight"));
        }

        [Fact]
        public void ControlAPlayTestsTheLevelAndControlSReturnsToTheEditor()
        {
            using Player player = new Player();
            // The first Control A names a level that does not exist, so screens[0] is still the
            // editor grid. The second uses the default level, and RowToBoard then drops one piece
            // of three blocks.
            List<Screen> screens = player.Run(OpenLevelGrid + ";type levelIdField nosuchlevel;key LeftControl A;frames 5;show"
                + ";type levelIdField default;key LeftControl A;frames 60;" + GameTests.RowToBoard + ";show;key LeftControl S;frames 5;show", "editor");
            Assert.Equal(100, screens[0].Sprites.Count(s => s.name == "Tile"));
            Assert.DoesNotContain(screens[0].Sprites, s => s.name == "NormalTile");
            Assert.NotEmpty(screens[1].Board("NormalTile"));
            Assert.Equal(3, screens[1].Board().Count);
            Assert.DoesNotContain("LevelEditorMenu", screens[1].Menus);
            Assert.Contains("LevelEditorMenu", screens[2].Menus);
            Assert.Equal(100, screens[2].Sprites.Count(s => s.name == "Tile"));
            // After Control S the blocks placed during the play test are gone from the editor's
            // grid.
            Assert.DoesNotContain(screens[2].Sprites, s => s.name == "NormalBlock");
        }
    }
}
