/*
 * Opens the build list on a played map after giving the solar panel two level icons, and checks
 * that a row shows the name and icon of its level.
 */
using UnityEngine.AddressableAssets;
using Xunit;

namespace Tests.Game
{
    /// <summary>G4, G6, G7: the rows of the build, upgrade and research lists.</summary>
    public class ListTests
    {
        [Fact]
        public void A_row_of_the_build_list_shows_the_icon_of_its_level()
        {
            using var game = new GameRun().Play();
            FSM.instance.database.buildings.FindById("SolarPanel").levelIcons = new[] { new AssetReference("SolarPanelIcon1"), new AssetReference("SolarPanelIcon2") };

            game.Run.Do("call SharedUI.OnOpenBuildingClick", "wait 0.2");

            var row = UnityEngine.Object.FindObjectsOfType<BusBuildingItem>()[6];
            Assert.Equal("Solar panel 2", row.nameText.text);
            // The second icon reference names the sprite that the row must show for level 2.
            Assert.Equal("SolarPanelIcon2", row.icon.icon.sprite.name);
        }
    }
}
